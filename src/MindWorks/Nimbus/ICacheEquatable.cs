/*
 * An internal interface whose single method compares against an arbitrary object.
 */
namespace MindWorks.Nimbus
{
	interface ICacheEquatable
	{
		bool IsEqualTo( object obj);
	}
}
