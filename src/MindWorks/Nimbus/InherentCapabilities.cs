using System.Linq;
using System.Reflection;
using Ivi.Driver;

namespace MindWorks.Nimbus
{
	/// <summary>
	/// The IVI inherent capabilities: the driver itself as its operation, identity and utility
	/// interfaces, identity from the assembly's metadata and the [InstrumentModels] class, the flags
	/// from the options string, the driver lock and Close.
	/// </summary>
	sealed class InherentCapabilities
	{
		readonly Driver driver;

		public InherentCapabilities( Driver driver)
		{
			this.driver = driver;
			var options = driver.Session.InitOptions;
			Cache = options.Cache;
			QueryInstrumentStatus = options.QueryInstrumentStatus;
			RangeCheck = options.RangeCheck;
			Simulate = options.SimulationEnabled;
		}

		public IIviDriverOperation DriverOperation => (IIviDriverOperation) driver;
		public IIviDriverIdentity Identity => (IIviDriverIdentity) driver;
		public IIviDriverUtility Utility => (IIviDriverUtility) driver;

		public void Close() => driver.Dispose();

		// Identity --------------------------------------------------------------------

		public string InstrumentManufacturer => driver.Session.InstrumentManufacturer;
		public string InstrumentModel => driver.Session.InstrumentModel;
		public string InstrumentFirmwareRevision => driver.Session.InstrumentFirmwareRevision;
		public string Identifier => driver.GetType().Name;
		public int SpecificationMajorVersion => 0;
		public int SpecificationMinorVersion => 0;
		public string Description => Assembly.GetCustomAttribute<AssemblyDescriptionAttribute>()?.Description ?? string.Empty;
		public string Revision => Assembly.GetName().Version.ToString();
		public string Vendor => Assembly.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company ?? string.Empty;

		Assembly Assembly => driver.GetType().Assembly;

		System.Type ModelsClass => Assembly.GetTypes().First( type => type.IsDefined( typeof( InstrumentModelsAttribute)));

		/// <summary>
		/// The model that [InstrumentModels] names, which a simulated session reports.
		/// </summary>
		public string DefaultInstrumentModel => ModelsClass.GetCustomAttribute<InstrumentModelsAttribute>().DefaultModel;

		public string[] GetSupportedInstrumentModels() => ModelsClass
			.GetFields( BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
			.Where( field => field.IsLiteral && field.FieldType == typeof( string))
			.Select( field => (string) field.GetRawConstantValue())
			.Where( model => model.Length > 0)
			.ToArray();

		/// <summary>
		/// None: the driver implements no IVI class.
		/// </summary>
		public string[] GetGroupCapabilities() => new string[0];

		// Operation -------------------------------------------------------------------

		/// <summary>
		/// There is no IVI configuration store, so no logical name.
		/// </summary>
		public string LogicalName => string.Empty;
		public string IOResourceDescriptor => driver.ResourceName;
		public bool Cache { get; set; }
		public bool QueryInstrumentStatus { get; set; }
		public bool RangeCheck { get; set; }
		public bool Simulate { get; set; }
		public string DriverSetup => driver.Session.InitOptions.DriverSetup;

		public void ResetInterchangeCheck()
		{
		}

		public void InvalidateAllAttributes()
		{
		}

		// Utility ---------------------------------------------------------------------

		public IIviDriverLock Lock() => driver.AcquireLock( System.Threading.Timeout.Infinite);

		public IIviDriverLock Lock( PrecisionTimeSpan maxTime) => driver.AcquireLock( (int) maxTime.TotalMilliseconds);
	}
}
