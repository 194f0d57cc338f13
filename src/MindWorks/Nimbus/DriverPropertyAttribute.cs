/*
 * Marks a property with the same two flags as methods get: Lock defaults to true,
 * SuppressPollInstrumentErrors to false.
 */
namespace MindWorks.Nimbus
{
	[System.AttributeUsage( System.AttributeTargets.Property)]
	sealed class DriverPropertyAttribute : System.Attribute
	{
		public bool Lock { get; set; } = true;
		public bool SuppressPollInstrumentErrors { get; set; }
	}
}
