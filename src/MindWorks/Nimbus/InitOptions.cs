/*
 * Parses the options string one comma-separated entry at a time and sets four flags, stopping at
 * DriverSetup. An unknown name or a value that is not a boolean throws ArgumentException.
 */
namespace MindWorks.Nimbus
{
	/// <summary>
	/// The options string, IVI style: "Simulate=true, RangeCheck=false, Cache=true,
	/// QueryInstrumentStatus=false, DriverSetup=..." with names in any case. DriverSetup takes the
	/// rest of the string, commas included.
	/// </summary>
	sealed class InitOptions
	{
		public InitOptions( string options)
		{
			var rest = options ?? string.Empty;
			while (true)
			{
				int comma = rest.IndexOf( ',');
				var entry = comma < 0 ? rest : rest.Substring( 0, comma);
				int equals = entry.IndexOf( '=');
				var name = (equals < 0 ? entry : entry.Substring( 0, equals)).Trim();
				if (equals >= 0 && name.Equals( "DriverSetup", System.StringComparison.OrdinalIgnoreCase))
				{
					// equals counts from the start of entry, which is also the start of rest, so
					// it points past the '=' in rest too. For "Cache=true, DriverSetup=a,b", the
					// second pass has rest " DriverSetup=a,b", and DriverSetup becomes "a,b".
					DriverSetup = rest.Substring( equals + 1).Trim();
					return;
				}
				// Blank entries, from an empty string or a trailing comma, are skipped. A name
				// with no '=' reaches Set with a null value, and Flag rejects it.
				if (equals >= 0 || name.Length > 0)
					Set( name, equals < 0 ? null : entry.Substring( equals + 1));
				if (comma < 0)
					return;
				rest = rest.Substring( comma + 1);
			}
		}

		public bool SimulationEnabled { get; private set; }
		public bool Cache { get; private set; } = true;
		public bool RangeCheck { get; private set; } = true;
		public bool QueryInstrumentStatus { get; private set; }
		public string DriverSetup { get; private set; } = string.Empty;

		void Set( string name, string value)
		{
			switch (name.ToLowerInvariant())
			{
				case "simulate": SimulationEnabled = Flag( name, value); break;
				case "cache": Cache = Flag( name, value); break;
				case "rangecheck": RangeCheck = Flag( name, value); break;
				case "queryinstrumentstatus": QueryInstrumentStatus = Flag( name, value); break;
				default: throw new System.ArgumentException( $"Unknown option '{name}'.", "options");
			}
		}

		/// <summary>
		/// bool.TryParse ignores case and surrounding spaces, so " TRUE " is accepted.
		/// </summary>
		static bool Flag( string name, string value) => bool.TryParse( value, out bool flag) ? flag
			: throw new System.ArgumentException( $"The option '{name}' takes true or false, not '{value}'.", "options");
	}
}
