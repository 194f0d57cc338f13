namespace MindWorks.Nimbus
{
	/// <summary>
	/// The options a driver was opened with and the identity of the instrument it talks to.
	/// </summary>
	sealed class DriverSession
	{
		public DriverSession( InitOptions initOptions) => InitOptions = initOptions;

		public InitOptions InitOptions { get; }
		public string InstrumentManufacturer { get; set; } = string.Empty;
		public string InstrumentModel { get; set; } = string.Empty;
		public string InstrumentFirmwareRevision { get; set; } = string.Empty;
	}
}
