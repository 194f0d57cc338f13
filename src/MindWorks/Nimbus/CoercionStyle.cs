/*
 * A public enum for coercion direction: None (the zero default), Up or Down.
 */
namespace MindWorks.Nimbus
{
	public enum CoercionStyle
	{
		None = 0,
		Up = 1,
		Down = 2,
	}
}
