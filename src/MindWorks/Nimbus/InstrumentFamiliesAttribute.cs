/*
 * Marks a class; the attribute carries no data of its own.
 */
namespace MindWorks.Nimbus
{
	[System.AttributeUsage( System.AttributeTargets.Class)]
	sealed class InstrumentFamiliesAttribute : System.Attribute
	{
	}
}
