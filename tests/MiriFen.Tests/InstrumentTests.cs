/*
 * Tests that drive a MiriFen session against an in-process Instrument, which listens on a socket
 * resource, answers queries and records each line it receives. Most tests call Open, which queries
 * identity and resets, so every session begins with *IDN? and INI. The test then uses one driver
 * interface and checks the exact command lines that arrived, in order. Sent skips those two
 * start-up lines, and Received waits because lines can arrive after the driver call returns. Each
 * test builds a new instance, so the instrument and driver fields start fresh, and Dispose closes
 * both afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Ivi.Driver;
using InstrumentStandIn;
using Xunit;

namespace Torvalio.MiriFen.Tests;

/// <summary>
/// Disposable so that each test's driver and instrument are shut down after it runs, even when an
/// assertion fails.
/// </summary>
public sealed class InstrumentTests : IDisposable
{
    /// <summary>
    /// The instrument's properties, such as Model, can be changed before Open to alter its identity
    /// reply.
    /// </summary>
    readonly Instrument instrument = new Instrument ();
    /// <summary>
    /// Set only by Open; it stays null when a test never opens a session or the constructor throws.
    /// </summary>
    MiriFen driver;

    /// <summary>
    /// The two true flags make the constructor send *IDN? and then INI, as
    /// OpenSession_QueriesIdentityResetsAndCloses checks. The driver is kept in the field so that
    /// Dispose can close it.
    /// </summary>
    MiriFen Open () => driver = new MiriFen (instrument.ResourceName, true, true);

    // The lines the instrument received, once it has count of them.
    string[] Received (int count)
    {
        // Waits up to 2000 ms and then returns whatever has arrived; an array that is too short
        // makes the assertion fail instead of hanging the test.
        SpinWait.SpinUntil (() => instrument.Received.Length >= count, 2000);
        return instrument.Received;
    }

    // The lines the instrument received after start-up (*IDN? and INI).
    string[] Sent (int count) => Received (2 + count).Skip (2).ToArray ();

    public void Dispose ()
    {
        // Null-conditional, because in IdnReplyNotFourTokens_Throws and similar tests the
        // constructor throws before the field is assigned.
        driver?.Dispose ();
        // The driver is closed first, while the instrument is still present.
        instrument.Dispose ();
    }

    [Fact]
    public void OpenSession_QueriesIdentityResetsAndCloses ()
    {
        // After Close, any further call on the session throws ObjectDisposedException.
        Open ().Close ();
        Assert.Equal (new [] { "*IDN?", "INI" }, Received (2));
        Assert.Throws<ObjectDisposedException> (() => driver.System.Clear ());
        // A second session with a machine lock, no identity query and no reset can still read the
        // model.
        using var locked = new MiriFen (instrument.ResourceName, false, false, LockType.Machine, "instrument", "");
        Assert.Equal ("SFL 120-60-300", locked.Identity.InstrumentModel);
    }

    [Fact]
    public void Identity_ComesFromTheIdnReply ()
    {
        var identity = Open ().Identity;
        // The identity reply used here is "SFL 120-60-300 120603017 V1.07"; its model and firmware
        // tokens fill these properties.
        Assert.Equal (("PRIROVEX-Torvalio", "SFL 120-60-300", "V1.07"),
            (identity.InstrumentManufacturer, identity.InstrumentModel, identity.InstrumentFirmwareRevision));
    }

    [Fact]
    public void DriverOperation_DescribesTheSession ()
    {
        var operation = Open ().DriverOperation;
        Assert.Equal (instrument.ResourceName, operation.IOResourceDescriptor);
        // No options string was given, so the session is not simulated.
        Assert.False (operation.Simulate);
    }

    [Fact]
    public void Utility_DisableClearsThenSwitchesOffAndResetSendsIni ()
    {
        var utility = Open ().Utility;
        utility.Disable ();
        utility.ResetWithDefaults ();
        // Disable sends CL before SW False, and ResetWithDefaults sends only INI.
        Assert.Equal (new [] { "CL", "SW False", "INI" }, Sent (3));
    }

    [Fact]
    public void System_SendsCommandsAndReadsReplies ()
    {
        var system = Open ().System;
        system.Clear ();
        system.ResetAlarm ();
        system.MasterSlaveMode = MasterSlaveMode.Master;
        system.LxiIdentifyEnabled = true;
        system.UserDefinedOutputEnabled = false;
        Assert.Equal ("V1.07", system.FirmwareVersion);
        Assert.Equal ("120603017", system.SerialNumber);
        system.Initialize ();
        // Enum values go out by name and booleans as True or False. UserDefinedOutputEnabled
        // prefixes channel index 0. FirmwareVersion and SerialNumber send V and CALSRALG, and
        // Initialize resends INI.
        Assert.Equal (new [] { "CL", "AC", "BS Master", "SYST:COMM:LAN:IDLED True", "UDO 0,False", "V", "CALSRALG", "INI" }, Sent (8));
    }

    [Fact]
    public void Lan_ReadsAddressesAndResets ()
    {
        var lan = Open ().System.Lan;
        Assert.Equal ("127.0.0.1", lan.IPAddress);
        Assert.Equal ("02:00:20:60:30:17", lan.MACAddress);
        Assert.Equal ("SFL-120603017", lan.Hostname);
        lan.Reset ();
        lan.RestoreFactorySettings ();
        // The three getters each send their own query; Reset and RestoreFactorySettings send
        // commands without replies.
        Assert.Equal (new [] { "SYST:COMM:LAN:IP?", "SYST:COMM:LAN:MAC?", "SYST:COMM:LAN:HOST?", "SYST:COMM:LAN:RES", "DIAG:COMM:LAN:FAC" }, Sent (5));
    }

    [Fact]
    public void IO_RawAndDirectIOAndTimeout ()
    {
        var io = Open ().System.IO;
        // Raw writes need the caller's newline, and ReadString returns the reply with its newline.
        // DirectIO.WriteLine adds the terminator and ReadLine strips it.
        io.WriteString ("V\n");
        Assert.Equal ("V1.07\n", io.ReadString ());
        io.WriteBytes (Encoding.ASCII.GetBytes ("CALSRALG\n"));
        Assert.Equal ("120603017\n", Encoding.ASCII.GetString (io.ReadBytes ()));
        io.DirectIO.WriteLine ("*IDN?");
        Assert.Equal ("SFL 120-60-300 120603017 V1.07", io.DirectIO.ReadLine ());

        // Nothing is pending now, so ReadString gives up after 200 ms with TimeoutException.
        io.IOTimeout = PrecisionTimeSpan.FromMilliseconds (200);
        Assert.Equal (200, io.IOTimeout.TotalMilliseconds);
        Assert.Throws<TimeoutException> (() => io.ReadString ());
        Assert.Throws<ArgumentNullException> (() => io.WriteBytes (null));
    }

    [Fact]
    public void Load_SettingsReachTheInstrument ()
    {
        var load = Open ().Load;
        // Numbers are written with '.' decimals. CurrentRange.Medium goes out as RC 2 and
        // ConstantCurrentVoltageRange.Low as RV 2, so these are sent as codes, while
        // Switching.Mode below is sent by name.
        load.ConstantPower = 100; load.ConstantResistance = 23.9; load.ConstantVoltage = 47.9; load.ConstantCurrent = 2.5;
        load.CurrentAt10V = 1.5; load.CurrentLimit = 60; load.CurrentRange = CurrentRange.Medium; load.ResponseTime = 3;
        load.SlewRate = 0.25; load.VoltageRange = ConstantCurrentVoltageRange.Low; load.SetShortCircuit ();
        load.Switching.Mode = ModeSwitching.LoadOffDuringVoltageFalling; load.Switching.PreconditionVoltage = 12;
        load.Protection.CurrentLimitProtectionEnabled = true; load.Protection.PowerLimitProtectionEnabled = false;
        load.Enabled = true;
        Assert.Equal (new [] { "CP 100", "CR 23.9", "CV 47.9", "CC 2.5", "CX 1.5", "LS 60", "RC 2", "GV 3", "GC 0.25", "RV 2", "CS",
            "LM LoadOffDuringVoltageFalling", "LV 12", "ALMCOFF True", "ALMPOFF False", "SW True" }, Sent (16));
        // The last setpoint is CC 2.5, so the instrument reports 2.5 A drawn once the load is
        // switched on.
        Assert.Equal (2.5, driver.Measurement.MeasureCurrent ());
    }

    [Fact]
    public void Measurement_ReadsWhatTheLoadDraws ()
    {
        Open ();
        driver.Load.ConstantResistance = 23.9;
        driver.Load.Enabled = true;
        var measurement = driver.Measurement;
        measurement.DisplayPosition = DisplayPosition.Bottom;
        measurement.Mode = MeasurementMode.Single;
        measurement.SampleRate = SampleRate.Hz60;
        // At this load the instrument answers 47.8 V. The current is 47.8 / 23.9 = 2 A and the
        // power is 47.8 × 2 = 95.6 W.
        Assert.Equal (2, measurement.MeasureCurrent ());
        Assert.Equal (2, measurement.MeasureCurrentAtRange (CurrentRange.High));
        Assert.Equal (2, measurement.MeasureSimplifiedCurrent (CurrentRange.Auto));
        Assert.Equal (47.8, measurement.MeasureVoltage ());
        Assert.Equal (95.6, measurement.MeasurePower ());
        Assert.Equal (95.6, measurement.MeasureSimplifiedPower ());
        // Each measurement call sends its own query: MCFR for plain current, MC or BMC with the
        // range name, and MV, MW and BMW for the rest.
        Assert.Equal (new [] { "CR 23.9", "SW True", "DS Bottom", "MF Single", "HZ Hz60", "MCFR", "MC High", "BMC Auto", "MV", "MW", "BMW" }, Sent (11));
    }

    [Fact]
    public void Noise_SettingsAndMeasurements ()
    {
        Open ();
        driver.Load.ConstantCurrent = 10;
        driver.Load.Enabled = true;
        var noise = driver.Measurement.Noise;
        noise.Averaging = MeasurementAveraging.ThreeTimesSample; noise.BandLimit = BandLimit.Limit20MHz;
        noise.Filter = NoiseFilter.HighPass; noise.Ratio = 10;
        // At 10 A the instrument answers 47 V, so the noise power reading is 47 × 10 = 470 W.
        Assert.Equal (47, noise.MeasureDCVoltage (DCVoltageRange.Range60V));
        Assert.Equal (0.005, noise.MeasureNoiseVoltage (NoiseVoltageRange.Range300mV));
        Assert.Equal (0.02, noise.MeasureRippleVoltage (NoiseVoltageRange.Range3V));
        Assert.Equal (470, noise.MeasurePower ());
        Assert.Equal (new [] { "CC 10", "SW True", "MS ThreeTimesSample", "FH Limit20MHz", "FL HighPass", "RF 10",
            "MD Range60V", "MN Range300mV", "MR Range3V", "MP" }, Sent (10));
    }

    [Fact]
    public void DynamicMode_StepsAndRuns ()
    {
        var dynamic = Open ().DynamicMode;
        // Time-mode steps are numbered 1 to 16, and each write becomes one line: DP with the step
        // number, then DC, DT or DR with the value.
        dynamic.Time.Step1.Load = 1.5; dynamic.Time.Step1.Dwell = 0.01; dynamic.Time.Step16.SlewRate = 2;
        dynamic.Time.Step11.Load = 3; dynamic.Time.Step12.Load = 4;
        dynamic.Frequency.Period = 0.002; dynamic.Frequency.DutyCycle = 25;
        // Frequency steps are sent as FDC or FDR with the step number and value joined by a comma.
        dynamic.Frequency.Step1.Load = 5; dynamic.Frequency.Step2.SlewRate = 0.5;
        // The four calls map to CD 1, CD 2, CD 3 and CD 0, in that order.
        dynamic.Start (); dynamic.StartSingle (); dynamic.StartFrequencyMode (); dynamic.Abort ();
        Assert.Equal (new [] { "DP 1 DC 1.5", "DP 1 DT 0.01", "DP 16 DR 2", "DP 11 DC 3", "DP 12 DC 4", "FDT 0.002", "FDD 25",
            "FDC 1,5", "FDR 2,0.5", "CD 1", "CD 2", "CD 3", "CD 0" }, Sent (13));
    }

    [Fact]
    public void Sequence_ConfiguresAndRuns ()
    {
        var sequence = Open ().Sequence;
        sequence.Initialize ();
        // The four arguments are joined by commas in parameter order after SQU.
        sequence.Configure (repititions: 3, startIndex: 1, numberOfDataPoints: 2, stepTime: 100);
        sequence.SetLoadData (1, 0.5, 2.25);
        sequence.Start ();
        sequence.Stop ();
        Assert.Equal (new [] { "SQI", "SQU 3,1,2,100", "SQD 1,0.5,2.25", "SQC 1", "SQC 0" }, Sent (5));
    }

    /// <summary>
    /// A current limit of 1 A with a 2 A setpoint sets bit 0 of the questionable register. Enabling
    /// current-limit protection clears that bit again.
    /// </summary>
    [Fact]
    public void Status_ConditionRegisterFlagsOverCurrent ()
    {
        Open ();
        driver.Load.CurrentLimit = 1;
        driver.Load.ConstantCurrent = 2;
        driver.Load.Enabled = true;
        Assert.Equal (1, driver.Status.Questionable.ConditionRegister);
        driver.Load.Protection.CurrentLimitProtectionEnabled = true;
        Assert.Equal (0, driver.Status.Questionable.ConditionRegister);
        // Index 3 comes after LS, CC and SW, so the first register read is the QUES query.
        Assert.Equal ("QUES", Sent (7) [3]);
    }

    [Fact]
    public void Sweep_ResultsFollowTheConfiguration ()
    {
        var sweep = Open ().Sweep;
        sweep.Current.Configure (1, 10, 47.5, 1, 100);
        sweep.Current.ConfigureTest (6, 4);
        sweep.Current.Start ();
        // Reading EndStepCount sends SWCRESSTP. GetStepResult and GetPassFailResult send SWCRES
        // and SWCTRES and pass the reply text through unchanged.
        Assert.Equal (5, sweep.Current.EndStepCount);
        Assert.Equal ("2,47.8,2", sweep.Current.GetStepResult (2));
        Assert.Equal ("PASS", sweep.Current.GetPassFailResult ());

        sweep.Power.Configure (100, 1000, 40, 100, 50);
        sweep.Power.ConfigureTest (200, 150);
        sweep.Power.Start ();
        // The power sweep from 100 to 1000 in steps of 100 reports (1000 − 100) / 100 + 1 = 10
        // steps.
        Assert.Equal (10, sweep.Power.EndStepCount);
        Assert.Equal ("FAIL", sweep.Power.GetPassFailResult ());

        sweep.Conductance.Configure (0.01, 0.1, 47, 0.01, 20);
        sweep.Conductance.ConfigureFine (47.5, 0.001);
        // Before Start the conductance sweep reports 0 steps; after it, 0.01 to 0.1 in 0.01 steps
        // gives 10.
        Assert.Equal (0, sweep.Conductance.EndStepCount);
        sweep.Conductance.Start ();
        Assert.Equal (10, sweep.Conductance.EndStepCount);
        // The third field is the product of the first two: 0.01 × 47.952048 ≈ 0.47952.
        Assert.Equal ("0.01,47.952048,0.47952", sweep.Conductance.GetStepResult (1));
        // Sent may return lines from later sweeps too, so Take(6) keeps only the current-sweep
        // commands.
        Assert.Equal (new [] { "SWCSET 1,10,47.5,1,100", "SWCTSET 6,4", "SWCSTART", "SWCRESSTP", "SWCRES 2", "SWCTRES" }, Sent (6).Take (6));
        // Contains is used because the fine-configuration line arrives after the power-sweep
        // lines, not at a fixed index.
        Assert.Contains ("SWRFSET 47.5,0.001", instrument.Received);
    }

    [Fact]
    public void IdnReplyNotFourTokens_Throws ()
    {
        // Without the space, the reply "SFL120-60-300 120603017 V1.07" splits into three tokens
        // instead of four, so opening fails.
        instrument.Model = "SFL120-60-300";
        Assert.Throws<InvalidDataException> (() => Open ());
    }

    [Fact]
    public void UnsupportedModel_ThrowsWithIdQueryAndOpensWithout ()
    {
        // A model outside the supported list is rejected only when the identity query is on.
        instrument.Model = "SFL 80-60-300";
        Assert.Throws<NotSupportedException> (() => Open ());
        using var unchecked_ = new MiriFen (instrument.ResourceName, false, false);
        Assert.Equal ("SFL 80-60-300", unchecked_.Identity.InstrumentModel);
    }

    [Fact]
    public void RepliesThatDoNotFit_ThrowOrGiveMinusOne ()
    {
        var io = Open ().System.IO;
        // The hostname reply is left unread, so MeasureVoltage reads "SFL-…" instead of a number
        // and throws FormatException.
        io.WriteString ("SYST:COMM:LAN:HOST?\n");
        Assert.Throws<FormatException> (() => driver.Measurement.MeasureVoltage ());
        // Drains the reply to MeasureVoltage's own query, so that the next read lines up with V.
        io.DirectIO.ReadLine ();
        io.WriteString ("V\n");
        // EndStepCount then reads "V1.07" and yields -1 instead of throwing.
        Assert.Equal (-1, driver.Sweep.Power.EndStepCount);
    }

    [Fact]
    public void ResourceThatIsNotATcpipSocket_Throws ()
    {
        // Only TCPIP ::SOCKET resources are accepted; an INSTR resource is rejected in the
        // constructor.
        Assert.Throws<ArgumentException> (() => new MiriFen ("TCPIP0::127.0.0.1::inst0::INSTR", false, false));
    }
}
