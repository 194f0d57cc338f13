// Stand-in for an SFL DC electronic load: `dotnet run --project stubs/InstrumentStandIn -- PORT`
// serves it on 127.0.0.1:PORT until stopped with Ctrl+C.
using System;
using System.Threading;
using InstrumentStandIn;

int port = args.Length > 0 ? int.Parse (args [0]) : 5025;
using var instrument = new Instrument (port);
Console.WriteLine ($"SFL stand-in listening on {instrument.ResourceName} (Ctrl+C stops it)");
Thread.Sleep (Timeout.Infinite);
