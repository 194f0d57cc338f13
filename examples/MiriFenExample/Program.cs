// Opens an SFL load, prints its identity, draws a constant current and prints what it measures.
// Usage: dotnet run --project examples/MiriFenExample -- RESOURCE [OPTIONS] [CURRENT]
using System;
using System.Globalization;
using Torvalio.MiriFen;

// With no resource name, it prints the usage line to standard error and exits with code 2; a
// failure inside the try below exits with code 1.
if (args.Length < 1) {
    Console.Error.WriteLine ("usage: MiriFenExample RESOURCE [OPTIONS] [CURRENT]   e.g. TCPIP0::127.0.0.1::5025::SOCKET \"Simulate=true\" 2.5");
    return 2;
}
var options = args.Length > 1 ? args [1] : "";
// The current is parsed with the invariant culture, so "2.5" reads the same under any locale; with
// no third argument it is 1.0.
var current = args.Length > 2 ? double.Parse (args [2], CultureInfo.InvariantCulture) : 1.0;

try {
    // The `using` declaration disposes the driver when the program leaves this block, also when a
    // later step throws.
    using var driver = new MiriFen (args [0], true, true, options);
    var identity = driver.Identity;
    Console.WriteLine ($"Manufacturer: {identity.InstrumentManufacturer}");
    Console.WriteLine ($"Model:        {identity.InstrumentModel}");
    Console.WriteLine ($"Firmware:     {identity.InstrumentFirmwareRevision}");

    driver.Load.ConstantCurrent = current;
    driver.Load.Enabled = true;
    Console.WriteLine ($"Current:      {driver.Measurement.MeasureCurrent ()} A");
    Console.WriteLine ($"Voltage:      {driver.Measurement.MeasureVoltage ()} V");
    Console.WriteLine ($"Power:        {driver.Measurement.MeasurePower ()} W");
    driver.Load.Enabled = false;
    driver.Close ();
    return 0;
} catch (Exception e) {
    Console.Error.WriteLine ($"Error: {e.Message}");
    return 1;
}
