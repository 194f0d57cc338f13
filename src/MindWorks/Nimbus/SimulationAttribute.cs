namespace MindWorks.Nimbus
{
	/// <summary>
	/// Default is the text of the value that a simulated getter returns.
	/// </summary>
	[System.AttributeUsage( System.AttributeTargets.Property | System.AttributeTargets.Method)]
	sealed class SimulationAttribute : System.Attribute
	{
		public SimulationAttribute( SimulationMode mode) => Mode = mode;

		public SimulationMode Mode { get; }
		public string Default { get; set; }
	}
}
