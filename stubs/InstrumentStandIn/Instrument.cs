// Stand-in for an SFL DC electronic load, the instrument the MiriFen driver talks to; there is
// none on these machines. It listens on 127.0.0.1 only, keeps every line it receives, and answers
// each query from what earlier commands set: a load on a fixed source voltage behind a small
// source resistance, and the sweeps that SW?SET / SW?TSET describe.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace InstrumentStandIn;

public sealed class Instrument : IDisposable
{
    public const double SourceVoltage = 48;
    public const double SourceResistance = 0.1;
    const double NoiseVoltsPerAmp = 0.0005;
    const double RippleVoltsPerAmp = 0.002;

    readonly TcpListener listener;
    readonly object gate = new();
    readonly List<string> received = new();

    bool enabled;
    string mode;
    double setpoint;
    double currentLimit;
    bool currentAlarmOff;
    bool powerAlarmOff;
    // Sweep kind ('R' conductance, 'C' current, 'P' power) to its SW?SET values and SW?TSET limits.
    readonly Dictionary<char, double[]> sweeps = new();
    readonly Dictionary<char, double[]> tests = new();
    readonly HashSet<char> started = new();

    public Instrument (int port = 0)
    {
        Reset ();
        listener = new TcpListener (IPAddress.Loopback, port);
        listener.Start ();
        new Thread (Accept) { IsBackground = true }.Start ();
    }

    public string Model { get; set; } = "SFL 120-60-300";
    public string SerialNumber { get; set; } = "120603017";
    public string Firmware { get; set; } = "V1.07";
    public int Port => ((IPEndPoint) listener.LocalEndpoint).Port;
    public string ResourceName => $"TCPIP0::127.0.0.1::{Port}::SOCKET";

    /// <summary>
    /// Every line received so far, in order, without its newline.
    /// </summary>
    public string[] Received { get { lock (gate) return received.ToArray (); } }

    public void Dispose () => listener.Stop ();

    void Accept ()
    {
        while (true) {
            TcpClient client;
            try {
                client = listener.AcceptTcpClient ();
            } catch (Exception e) when (e is SocketException or ObjectDisposedException or InvalidOperationException) {
                return;
            }
            new Thread (() => Serve (client)) { IsBackground = true }.Start ();
        }
    }

    void Serve (TcpClient client)
    {
        client.NoDelay = true;
        using (client) {
            try {
                var stream = client.GetStream ();
                var reader = new StreamReader (stream, Encoding.ASCII);
                var writer = new StreamWriter (stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\n" };
                string line;
                while ((line = reader.ReadLine ()) is not null) {
                    string reply;
                    lock (gate) {
                        received.Add (line);
                        try {
                            reply = Answer (line.Trim ());
                        } catch (FormatException) {
                            reply = null;
                        }
                    }
                    if (reply is not null)
                        writer.WriteLine (reply);
                }
            } catch (Exception e) when (e is IOException or ObjectDisposedException) {
            }
        }
    }

    void Reset ()
    {
        enabled = false;
        mode = "CC";
        setpoint = currentLimit = 0;
        currentAlarmOff = powerAlarmOff = false;
        sweeps.Clear ();
        tests.Clear ();
        started.Clear ();
    }

    string Answer (string line)
    {
        int space = line.IndexOf (' ');
        var command = (space < 0 ? line : line.Substring (0, space)).ToUpperInvariant ();
        var argument = space < 0 ? "" : line.Substring (space + 1);
        var (voltage, current) = enabled ? Operate (mode, setpoint) : (SourceVoltage, 0);

        switch (command) {
        case "*IDN?": return $"{Model} {SerialNumber} {Firmware}";
        case "V": return Firmware;
        case "CALSRALG": return SerialNumber;
        case "SYST:COMM:LAN:IP?": return ((IPEndPoint) listener.LocalEndpoint).Address.ToString ();
        case "SYST:COMM:LAN:MAC?": return "02:00:" + string.Join (":", SerialNumber.PadLeft (8, '0') [^8..].Chunk (2).Select (pair => new string (pair)));
        case "SYST:COMM:LAN:HOST?": return "SFL-" + SerialNumber;
        case "INI": Reset (); return null;
        case "CC": case "CR": case "CV": case "CP": mode = command; setpoint = Number (argument); return null;
        case "SW": enabled = bool.Parse (argument); return null;
        case "LS": currentLimit = Number (argument); return null;
        case "ALMCOFF": currentAlarmOff = bool.Parse (argument); return null;
        case "ALMPOFF": powerAlarmOff = bool.Parse (argument); return null;
        case "MC": case "MCFR": case "BMC": return Text (current);
        case "MV": case "MD": return Text (voltage);
        case "MW": case "BMW": case "MP": return Text (voltage * current);
        case "MN": return Text (current * NoiseVoltsPerAmp);
        case "MR": return Text (current * RippleVoltsPerAmp);
        case "QUES": return Text (Questionable (voltage, current));
        case "SWRSET": case "SWCSET": case "SWPSET":
        case "SWCTSET": case "SWPTSET":
            (command.EndsWith ("TSET") ? tests : sweeps) [command [2]] = argument.Split (',').Select (Number).ToArray ();
            started.Remove (command [2]);
            return null;
        case "SWRSTART": case "SWCSTART": case "SWPSTART": started.Add (command [2]); return null;
        case "SWRRESSTP": case "SWCRESSTP": case "SWPRESSTP": return Text (Sweep (command [2]).Count);
        case "SWRRES": case "SWCRES": case "SWPRES": {
            var steps = Sweep (command [2]);
            int step = int.Parse (argument, CultureInfo.InvariantCulture);
            if (step < 1 || step > steps.Count)
                return "";
            var (point, v, i) = steps [step - 1];
            return $"{Text (point)},{Text (v)},{Text (i)}";
        }
        case "SWCTRES": case "SWPTRES": return PassFail (command [2]);
        default: return null;
        }
    }

    // The load on the source: the current that the mode and its setpoint draw, and the voltage left.
    (double voltage, double current) Operate (string mode, double value)
    {
        double current = mode switch {
            "CC" => value,
            "CR" => SourceVoltage / (value + SourceResistance),
            "CV" => Math.Max (0, (SourceVoltage - value) / SourceResistance),
            "G" => value * SourceVoltage / (1 + value * SourceResistance),
            _ => (SourceVoltage - Math.Sqrt (Math.Max (0, SourceVoltage * SourceVoltage - 4 * SourceResistance * value))) / (2 * SourceResistance),
        };
        return (SourceVoltage - current * SourceResistance, current);
    }

    // The steps of a started sweep: from start by step up to end, until the voltage falls below endVoltage.
    List<(double point, double voltage, double current)> Sweep (char kind)
    {
        var steps = new List<(double, double, double)> ();
        if (!started.Contains (kind) || !sweeps.TryGetValue (kind, out var set) || set.Length < 4 || set [3] <= 0)
            return steps;
        var sweepMode = kind == 'R' ? "G" : kind == 'C' ? "CC" : "CP";
        for (double point = set [0]; point <= set [1] + set [3] / 2; point += set [3]) {
            var (voltage, current) = Operate (sweepMode, point);
            if (voltage < set [2])
                break;
            steps.Add ((point, voltage, current));
        }
        return steps;
    }

    // Passes when the current (or power) at the last step lies between the SW?TSET maximum and minimum.
    string PassFail (char kind)
    {
        var steps = Sweep (kind);
        if (steps.Count == 0 || !tests.TryGetValue (kind, out var limits) || limits.Length < 2)
            return "FAIL";
        var (_, voltage, current) = steps [^1];
        double value = kind == 'C' ? current : voltage * current;
        return value <= limits [0] && value >= limits [1] ? "PASS" : "FAIL";
    }

    // Bit 0: the current is over the limit (LS); bit 1: the power is over the model's rating.
    int Questionable (double voltage, double current)
    {
        int register = 0;
        if (!currentAlarmOff && currentLimit > 0 && current > currentLimit)
            register |= 1;
        var rating = Model.Split ('-').Last ().ToUpperInvariant ().Replace ("K", "000");
        if (!powerAlarmOff && double.TryParse (rating, NumberStyles.Float, CultureInfo.InvariantCulture, out double watts) && voltage * current > watts)
            register |= 2;
        return register;
    }

    static double Number (string text) => double.Parse (text, NumberStyles.Float, CultureInfo.InvariantCulture);

    static string Text (double value) => Math.Round (value, 6).ToString (CultureInfo.InvariantCulture);
}
