/*
 * Two public integer timeout constants: a negative marker and 2000.
 */
namespace MindWorks.Nimbus
{
	public static class IOConstants
	{
		public const int CurrentTimeout = -1;
		public const int DefaultTimeout = 2000;
	}
}
