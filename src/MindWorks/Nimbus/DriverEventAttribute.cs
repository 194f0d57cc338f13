/*
 * Marks an event with one flag, SuppressPollInstrumentErrors, which defaults to false.
 */
namespace MindWorks.Nimbus
{
	[System.AttributeUsage( System.AttributeTargets.Event)]
	sealed class DriverEventAttribute : System.Attribute
	{
		public bool SuppressPollInstrumentErrors { get; set; }
	}
}
