namespace MindWorks.Nimbus
{
	/// <summary>
	/// The implementations that a driver inherits from the runtime.
	/// </summary>
	sealed class DefaultImplementation
	{
		public DefaultImplementation( Driver driver) => Inherent = new InherentCapabilities( driver);

		public InherentCapabilities Inherent { get; }
	}
}
