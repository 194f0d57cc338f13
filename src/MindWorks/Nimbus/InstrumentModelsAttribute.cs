namespace MindWorks.Nimbus
{
	/// <summary>
	/// Marks the class whose non-empty string constants are the supported models. The model given
	/// here is the one a simulated session reports.
	/// </summary>
	[System.AttributeUsage( System.AttributeTargets.Class)]
	sealed class InstrumentModelsAttribute : System.Attribute
	{
		public InstrumentModelsAttribute( string defaultModel) => DefaultModel = defaultModel;

		public string DefaultModel { get; }
	}
}
