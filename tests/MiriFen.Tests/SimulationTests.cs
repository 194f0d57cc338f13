/*
 * Tests that run MiriFen with the Simulate option, so no instrument is contacted. They check
 * option parsing, identity values taken from the driver's own models and settings, and the
 * defaults that simulated calls return: 0 for measurements, -1 for step counts, empty text and
 * "Version123". They also cover disposal, which makes later calls throw, and locking. Locks are
 * shared between AppDomain sessions with the same access key, and OnOtherThread tests them from a
 * second thread.
 */
using System;
using System.Threading;
using Ivi.Driver;
using Xunit;

namespace Torvalio.MiriFen.Tests;

public class SimulationTests
{
    /// <summary>
    /// Passed as the options argument, which comes after the lock type and access key when those
    /// are given.
    /// </summary>
    const string Simulate = "Simulate=true";

    [Fact]
    public void OpenSession_AllConstructorsOpenAndCloseEndsTheSession ()
    {
        using (var plain = new MiriFen ("TCPIP0::127.0.0.1::5025::SOCKET", true, true, Simulate))
            Assert.Equal ("SFL 120-60-300", plain.Identity.InstrumentModel);
        // The lock type and access key come before the options string.
        using var withLock = new MiriFen ("TCPIP0::127.0.0.1::5025::SOCKET", true, true, LockType.AppDomain, "open", Simulate);
        Assert.True (withLock.DriverOperation.Simulate);
        // Without options the driver is not simulated and must open a session on the resource.
        Assert.Throws<ArgumentException> (() => new MiriFen ("GPIB0::5::INSTR", false, false));

        withLock.Close ();
        Assert.Throws<ObjectDisposedException> (() => withLock.Identity);
    }

    [Fact]
    public void Identity_ComesFromAssemblyAndInstrumentModels ()
    {
        using var driver = new MiriFen ("TCPIP0::127.0.0.1::5025::SOCKET", false, false, Simulate);
        var identity = driver.Identity;
        Assert.Equal ("SFL 120-60-300", identity.InstrumentModel);
        // The supported list is fixed, and the simulated model is its first entry.
        Assert.Equal (new [] { "SFL 120-60-300", "SFL 500-12-300", "SFL 120-180-1K", "SFL 500-36-1K" }, identity.GetSupportedInstrumentModels ());
        Assert.Empty (identity.GetGroupCapabilities ());
        Assert.Equal ("MiriFen", identity.Identifier);
        Assert.Equal ("Torvalio", identity.Vendor);
        Assert.Equal ("1.0.0.0", identity.Revision);
        Assert.Contains ("SFL", identity.Description);
        Assert.Equal ((0, 0), (identity.SpecificationMajorVersion, identity.SpecificationMinorVersion));
    }

    [Fact]
    public void DriverOperation_FlagsAndSetupComeFromTheOptions ()
    {
        // Option names and values are matched without regard to case. DriverSetup takes the rest
        // of the string, so Trace=on belongs to it and is not parsed as a separate option.
        using var driver = new MiriFen ("TCPIP0::127.0.0.1::5025::SOCKET", false, false,
            "simulate=True, RangeCheck=false, QueryInstrumentStatus=true, DriverSetup=Model=SFL 500-12-300, Trace=on");
        var operation = driver.DriverOperation;
        Assert.Equal ("", operation.LogicalName);
        Assert.Equal ("TCPIP0::127.0.0.1::5025::SOCKET", operation.IOResourceDescriptor);
        Assert.Equal ("Model=SFL 500-12-300, Trace=on", operation.DriverSetup);
        // Cache was not given, so it keeps its default of true.
        Assert.Equal ((true, false, true, true), (operation.Cache, operation.RangeCheck, operation.QueryInstrumentStatus, operation.Simulate));
        operation.Cache = false;
        Assert.False (operation.Cache);

        // The event accessors accept adding and removing handlers, and the calls that follow must
        // not throw.
        EventHandler<WarningEventArgs> warning = (s, e) => { };
        operation.Warning += warning;
        operation.Warning -= warning;
        operation.Coercion += (s, e) => { };
        operation.InterchangeCheckWarning += (s, e) => { };
        operation.ResetInterchangeCheck ();
        operation.InvalidateAllAttributes ();
    }

    [Theory]
    [InlineData ("Simulate=true, Speed=fast")]
    [InlineData ("Simulate=yes")]
    public void Options_UnknownNameOrValueThrows (string options)
    {
        Assert.Throws<ArgumentException> (() => new MiriFen ("TCPIP0::127.0.0.1::5025::SOCKET", false, false, options));
    }

    [Fact]
    public void Utility_RunsInSimulation ()
    {
        using var driver = new MiriFen ("TCPIP0::127.0.0.1::5025::SOCKET", false, false, Simulate);
        var utility = driver.Utility;
        utility.Reset ();
        utility.ResetWithDefaults ();
        utility.Disable ();
        // Each method is called twice because the tuple reads Code and Message from separate
        // calls.
        Assert.Equal ((0, "No error."), (utility.ErrorQuery ().Code, utility.ErrorQuery ().Message));
        Assert.Equal ((0, "Passed."), (utility.SelfTest ().Code, utility.SelfTest ().Message));
        // The nested Lock on the same thread succeeds within 10 ms, so the owning thread can take
        // the lock again.
        using (utility.Lock ())
        using (utility.Lock (PrecisionTimeSpan.FromMilliseconds (10))) {
            driver.Load.Enabled = true;
        }
    }

    [Fact]
    public void Simulation_EveryCallRunsWithoutAnInstrument ()
    {
        using var driver = new MiriFen ("TCPIP0::127.0.0.1::5025::SOCKET", true, true, Simulate);
        var system = driver.System;
        system.Clear (); system.Initialize (); system.ResetAlarm ();
        // Simulated reads return fixed values: "Version123" for firmware and empty text for the
        // serial number and LAN values.
        Assert.Equal ("Version123", system.FirmwareVersion);
        Assert.Equal ("", system.SerialNumber);
        system.MasterSlaveMode = MasterSlaveMode.Master; system.LxiIdentifyEnabled = true; system.UserDefinedOutputEnabled = false;
        Assert.Equal ("", system.Lan.IPAddress + system.Lan.MACAddress + system.Lan.Hostname);
        system.Lan.Reset (); system.Lan.RestoreFactorySettings ();

        var load = driver.Load;
        load.ConstantCurrent = 1; load.ConstantPower = 2; load.ConstantResistance = 3; load.ConstantVoltage = 4;
        load.CurrentAt10V = 5; load.CurrentLimit = 6; load.CurrentRange = CurrentRange.Low; load.Enabled = true;
        load.ResponseTime = 7; load.SlewRate = 8; load.VoltageRange = ConstantCurrentVoltageRange.Low; load.SetShortCircuit ();
        load.Switching.Mode = ModeSwitching.Disabled; load.Switching.PreconditionVoltage = 9;
        load.Protection.CurrentLimitProtectionEnabled = true; load.Protection.PowerLimitProtectionEnabled = false;

        var measurement = driver.Measurement;
        measurement.DisplayPosition = DisplayPosition.Middle; measurement.Mode = MeasurementMode.Single; measurement.SampleRate = SampleRate.Hz60;
        var noise = measurement.Noise;
        noise.Averaging = MeasurementAveraging.ThreeTimesSample; noise.BandLimit = BandLimit.Limit20MHz; noise.Filter = NoiseFilter.LowPass; noise.Ratio = 10;
        Assert.All (new [] { measurement.MeasureCurrent (), measurement.MeasureCurrentAtRange (CurrentRange.High), measurement.MeasurePower (),
            measurement.MeasureSimplifiedCurrent (CurrentRange.Auto), measurement.MeasureSimplifiedPower (), measurement.MeasureVoltage (),
            noise.MeasureDCVoltage (DCVoltageRange.Auto), noise.MeasureNoiseVoltage (NoiseVoltageRange.Auto),
            noise.MeasureRippleVoltage (NoiseVoltageRange.Range3V), noise.MeasurePower () }, value => Assert.Equal (0, value));

        var dynamic = driver.DynamicMode;
        dynamic.Time.Step1.Load = 1; dynamic.Time.Step16.Dwell = 2; dynamic.Time.Step11.SlewRate = 3;
        dynamic.Frequency.Period = 4; dynamic.Frequency.DutyCycle = 50; dynamic.Frequency.Step1.Load = 5; dynamic.Frequency.Step2.SlewRate = 6;
        dynamic.Start (); dynamic.StartSingle (); dynamic.StartFrequencyMode (); dynamic.Abort ();

        var sequence = driver.Sequence;
        sequence.Initialize (); sequence.Configure (1, 2, 3, 4); sequence.SetLoadData (1, 2, 3); sequence.Start (); sequence.Stop ();
        Assert.Equal (0, driver.Status.Questionable.ConditionRegister);

        var sweep = driver.Sweep;
        sweep.Conductance.Configure (0.1, 1, 40, 0.1, 100); sweep.Conductance.ConfigureFine (45, 0.01); sweep.Conductance.Start ();
        sweep.Current.Configure (1, 10, 40, 1, 100); sweep.Current.ConfigureTest (10, 1); sweep.Current.Start ();
        sweep.Power.Configure (10, 100, 40, 10, 100); sweep.Power.ConfigureTest (100, 10); sweep.Power.Start ();
        // Simulated sweeps report -1 steps, and their results are empty text.
        Assert.Equal ((-1, -1, -1), (sweep.Conductance.EndStepCount, sweep.Current.EndStepCount, sweep.Power.EndStepCount));
        Assert.Equal ("", sweep.Conductance.GetStepResult (1) + sweep.Current.GetStepResult (1) + sweep.Current.GetPassFailResult ()
            + sweep.Power.GetStepResult (1) + sweep.Power.GetPassFailResult ());
    }

    [Fact]
    public void Simulation_DirectIOThrows ()
    {
        using var driver = new MiriFen ("TCPIP0::127.0.0.1::5025::SOCKET", false, false, Simulate);
        var io = driver.System.IO;
        // Raw and direct IO need a real session, so in simulation each member throws
        // NotSupportedException.
        Assert.Throws<NotSupportedException> (() => io.DirectIO);
        Assert.Throws<NotSupportedException> (() => io.IOTimeout);
        Assert.Throws<NotSupportedException> (() => io.ReadString ());
        Assert.Throws<NotSupportedException> (() => io.WriteBytes (new byte [1]));
    }

    [Fact]
    public void Dispose_EveryLaterCallThrows ()
    {
        var driver = new MiriFen ("TCPIP0::127.0.0.1::5025::SOCKET", false, false, Simulate);
        var load = driver.Load;
        var utility = driver.Utility;
        driver.Dispose ();
        // A second Dispose does not throw, but Close after disposal does.
        driver.Dispose ();
        // Interfaces fetched before disposal stop working too.
        Assert.Throws<ObjectDisposedException> (() => load.ConstantCurrent = 1);
        Assert.Throws<ObjectDisposedException> (() => driver.Measurement);
        Assert.Throws<ObjectDisposedException> (() => driver.Identity);
        Assert.Throws<ObjectDisposedException> (() => utility.Lock ());
        Assert.Throws<ObjectDisposedException> (() => ((IIviDriverIdentity) driver).InstrumentModel);
        Assert.Throws<ObjectDisposedException> (() => driver.Close ());
    }

    [Fact]
    public void Lock_SharedPerAccessKeyInAppDomainButNotWithNone ()
    {
        using var first = new MiriFen ("TCPIP0::127.0.0.1::5025::SOCKET", false, false, LockType.AppDomain, "shared", Simulate);
        using var second = new MiriFen ("TCPIP0::127.0.0.1::5025::SOCKET", false, false, LockType.AppDomain, "shared", Simulate);
        // LockType.None gives this session its own lock, even though the access key matches.
        using var own = new MiriFen ("TCPIP0::127.0.0.1::5025::SOCKET", false, false, LockType.None, "shared", Simulate);
        var maxTime = PrecisionTimeSpan.FromMilliseconds (100);
        IIviDriverUtility secondUtility = second.Utility, ownUtility = own.Utility;

        using (first.Utility.Lock ()) {
            // A second thread is needed, because the owning thread could take the lock again, as
            // shown in Utility_RunsInSimulation. While the first session holds the shared key, the
            // second session times out after 100 ms.
            Assert.IsType<TimeoutException> (OnOtherThread (() => secondUtility.Lock (maxTime)));
            Assert.Null (OnOtherThread (() => ownUtility.Lock (maxTime).Dispose ()));
        }
        // Once the first lock is released, the second session gets it.
        Assert.Null (OnOtherThread (() => secondUtility.Lock (maxTime).Dispose ()));
    }

    /// <summary>
    /// Runs the action on a new thread and waits for it to end. It returns the exception thrown, or
    /// null when none was thrown.
    /// </summary>
    static Exception OnOtherThread (Action action)
    {
        Exception error = null;
        var thread = new Thread (() => { try { action (); } catch (Exception e) { error = e; } });
        thread.Start ();
        thread.Join ();
        return error;
    }
}
