/*
 * Marks a method with two flags: Lock, true by default, and SuppressPollInstrumentErrors, false by
 * default.
 */
namespace MindWorks.Nimbus
{
	[System.AttributeUsage( System.AttributeTargets.Method)]
	sealed class DriverMethodAttribute : System.Attribute
	{
		public bool Lock { get; set; } = true;
		public bool SuppressPollInstrumentErrors { get; set; }
	}
}
