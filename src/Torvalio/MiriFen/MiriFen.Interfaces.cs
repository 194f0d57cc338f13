/*
 * Gives callers one driver object for a message-based instrument on a VISA session. Most group
 * interfaces are implemented explicitly on that one class. Members come in three kinds: IVI
 * inherent members that lock and forward to DefaultImplementation.Inherent, group accessors that
 * lock and return this typed as a narrower interface, and instrument members that format a text
 * command with PrintfAndFlush and, for queries, parse the reply with Scanf. When
 * Session.InitOptions.SimulationEnabled is set, instrument writes are skipped and queries return
 * fixed values, while the raw I/O members and IOTimeout throw instead. Each instrument member
 * calls PollInstrumentErrors after its I/O, and each member runs CheckDisposed inside the driver
 * lock unless it is marked Lock = false.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using MindWorks.Nimbus;
using Ivi.Driver;
using Ivi.Visa;

using static System.Math;
using static System.Convert;
using static System.Double;
using static System.AttributeTargets;

namespace Torvalio.MiriFen;

public sealed partial class MiriFen : MindWorks.Nimbus.Driver, IMiriFen, IMiriFenDynamicMode, IMiriFenDynamicModeFrequency,
    IMiriFenDynamicModeFrequencyStep1, IMiriFenDynamicModeFrequencyStep2, IMiriFenDynamicModeTime,
    IMiriFenDynamicModeTimeStep1, IMiriFenDynamicModeTimeStep10, IMiriFenDynamicModeTimeStep12,
    IMiriFenDynamicModeTimeStep13, IMiriFenDynamicModeTimeStep14, IMiriFenDynamicModeTimeStep15,
    IMiriFenDynamicModeTimeStep16, IMiriFenDynamicModeTimeStep11, IMiriFenDynamicModeTimeStep2,
    IMiriFenDynamicModeTimeStep3, IMiriFenDynamicModeTimeStep4, IMiriFenDynamicModeTimeStep5,
    IMiriFenDynamicModeTimeStep6, IMiriFenDynamicModeTimeStep7, IMiriFenDynamicModeTimeStep8,
    IMiriFenDynamicModeTimeStep9, IMiriFenLoad, IMiriFenLoadProtection, IMiriFenLoadSwitching,
    IMiriFenMeasurement, IMiriFenMeasurementNoise, IMiriFenSequence, IMiriFenStatus,
    IMiriFenStatusQuestionable, IMiriFenSweep, IMiriFenSweepConductance, IMiriFenSweepCurrent,
    IMiriFenSweepPower, IIviDriver, IServiceProvider, IDisposable, IIviDriverOperation, IIviDriverIdentity,
    IIviComponentIdentity, IIviDriverUtility, IMiriFenSystem, IMiriFenSystemIO, IMiriFenSystemLan
{
    #region IIviDriver

    /// <summary>
    /// Forwards to the base class's inherent operation object while holding the driver lock. The
    /// lock is taken even for this plain reference read, so the getter is serialized with every
    /// other locked call, including a long one such as Initialize.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    public new IIviDriverOperation DriverOperation {
        [NimbusCompilerModified]
        get {
            // The using statement releases the lock when the block exits, whether by the return or
            // by an exception from CheckDisposed or the delegate, so no path out of the getter
            // leaves the lock held.
            using (AcquireLock ()) {
                // CheckDisposed comes first inside the lock in every locked member of this class,
                // so a call it rejects reaches neither the inherent implementation nor the
                // instrument.
                CheckDisposed ();
                return DefaultImplementation.Inherent.DriverOperation;
            }
        }
    }

    /// <summary>
    /// Uses the same locked forwarding as DriverOperation and returns whatever identity object the
    /// inherent implementation provides.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    public new IIviDriverIdentity Identity {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return DefaultImplementation.Inherent.Identity;
            }
        }
    }

    /// <summary>
    /// Returns the inherent utility object under the lock. This class's own explicit
    /// IIviDriverUtility members further down are a separate entry point, reached by casting the
    /// driver itself to IIviDriverUtility.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    public new IIviDriverUtility Utility {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return DefaultImplementation.Inherent.Utility;
            }
        }
    }
    
    /// <summary>
    /// Close is declared with new, so the lock and disposal check here wrap it only when the call
    /// is made through a MiriFen-typed reference. A call made through a base-class reference binds
    /// to the base member instead.
    /// </summary>
    [DriverMethod (SuppressPollInstrumentErrors = true)]
    [NimbusCompilerModified]
    public new void Close ()
    {
        // Holding the lock across Close keeps it from running in the middle of another thread's
        // command-and-reply exchange, because every instrument member below also holds the lock
        // for its whole exchange.
        using (AcquireLock ()) {
            CheckDisposed ();
            DefaultImplementation.Inherent.Close ();
        }
    }

    // IIviDriverIdentity -----------------------------------------------------

    [DriverProperty (Lock = false, SuppressPollInstrumentErrors = true)]
    string IIviDriverIdentity.InstrumentManufacturer {
        // Reads the value without AcquireLock, matching Lock = false on the property, so this read
        // is not held up by another caller that owns the driver lock. Only the disposal check
        // guards it.
        [NimbusCompilerModified]
        get {
            CheckDisposed ();
            return DefaultImplementation.Inherent.InstrumentManufacturer;
        }
    }

    [DriverProperty (Lock = false, SuppressPollInstrumentErrors = true)]
    string IIviDriverIdentity.InstrumentModel {
        // Uses the same unlocked read as InstrumentManufacturer. The model string comes straight
        // from the inherent implementation, with no instrument I/O in this member.
        [NimbusCompilerModified]
        get {
            CheckDisposed ();
            return DefaultImplementation.Inherent.InstrumentModel;
        }
    }

    [DriverProperty (Lock = false, SuppressPollInstrumentErrors = true)]
    string IIviDriverIdentity.InstrumentFirmwareRevision {
        // Reads the firmware revision unlocked, forwarded as is. No query is sent from here, so
        // the value reflects whatever the inherent implementation already holds.
        [NimbusCompilerModified]
        get {
            CheckDisposed ();
            return DefaultImplementation.Inherent.InstrumentFirmwareRevision;
        }
    }

    [DriverProperty (Lock = false, SuppressPollInstrumentErrors = true)]
    string IIviDriverIdentity.Identifier {
        // Forwards the identifier unlocked, in the same way as the other identity strings.
        [NimbusCompilerModified]
        get {
            CheckDisposed ();
            return DefaultImplementation.Inherent.Identifier;
        }
    }

    [DriverProperty (Lock = false, SuppressPollInstrumentErrors = true)]
    int IIviDriverIdentity.SpecificationMajorVersion {
        // Reads the integer unlocked and forwards it unchanged. Together with
        // SpecificationMinorVersion below, it is one of two numeric identity values in this group.
        [NimbusCompilerModified]
        get {
            CheckDisposed ();
            return DefaultImplementation.Inherent.SpecificationMajorVersion;
        }
    }

    [DriverProperty (Lock = false, SuppressPollInstrumentErrors = true)]
    int IIviDriverIdentity.SpecificationMinorVersion {
        // Forwarded like the major version, without the lock.
        [NimbusCompilerModified]
        get {
            CheckDisposed ();
            return DefaultImplementation.Inherent.SpecificationMinorVersion;
        }
    }

    /// <summary>
    /// Unlike the identity properties above, these two methods take the driver lock even though
    /// they only forward. The array is returned exactly as the inherent implementation gives it.
    /// </summary>
    [DriverMethod (SuppressPollInstrumentErrors = true)]
    [NimbusCompilerModified]
    string[] IIviDriverIdentity.GetSupportedInstrumentModels ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            return DefaultImplementation.Inherent.GetSupportedInstrumentModels ();
        }
    }

    /// <summary>
    /// Uses the same locked forwarding as GetSupportedInstrumentModels, and has no instrument I/O.
    /// </summary>
    [DriverMethod (SuppressPollInstrumentErrors = true)]
    [NimbusCompilerModified]
    string[] IIviDriverIdentity.GetGroupCapabilities ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            return DefaultImplementation.Inherent.GetGroupCapabilities ();
        }
    }

    // IIviDriverOperation ----------------------------------------------------
    
    [DriverEvent (SuppressPollInstrumentErrors = true)]
    event EventHandler<WarningEventArgs> IIviDriverOperation.Warning {
        // Subscribing through IIviDriverOperation attaches the handler, under the lock, to the
        // same Warning event that a direct subscription on the class would use.
        [NimbusCompilerModified]
        add {
            using (AcquireLock ()) {
                CheckDisposed ();
                this.Warning += value;
            }
        }
        // Removal mirrors add. As with any C# event, the handler is removed only if it compares
        // equal to one already attached, meaning the same method and target; otherwise nothing
        // changes.
        [NimbusCompilerModified]
        remove {
            using (AcquireLock ()) {
                CheckDisposed ();
                this.Warning -= value;
            }
        }
    }

    [DriverEvent (SuppressPollInstrumentErrors = true)]
    event EventHandler<CoercionEventArgs> IIviDriverOperation.Coercion {
        // Coercion subscriptions go to the class's own Coercion event in the same locked way as
        // Warning.
        [NimbusCompilerModified]
        add {
            using (AcquireLock ()) {
                CheckDisposed ();
                this.Coercion += value;
            }
        }
        // Locked removal from the Coercion event. A handler that was never attached is left as is,
        // with no error.
        [NimbusCompilerModified]
        remove {
            using (AcquireLock ()) {
                CheckDisposed ();
                this.Coercion -= value;
            }
        }
    }

    [DriverEvent (SuppressPollInstrumentErrors = true)]
    event EventHandler<InterchangeCheckWarningEventArgs> IIviDriverOperation.InterchangeCheckWarning {
        // Interchange-check warnings are wired to the class's InterchangeCheckWarning event,
        // following the same lock-then-check pattern as the other two events.
        [NimbusCompilerModified]
        add {
            using (AcquireLock ()) {
                CheckDisposed ();
                this.InterchangeCheckWarning += value;
            }
        }
        // Detaches the handler under the lock, just as the Warning and Coercion removers do.
        [NimbusCompilerModified]
        remove {
            using (AcquireLock ()) {
                CheckDisposed ();
                this.InterchangeCheckWarning -= value;
            }
        }
    }

    /// <summary>
    /// This property is read-only here: the getter forwards under the lock and no setter is
    /// offered, so the logical name is whatever the inherent implementation holds.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    string IIviDriverOperation.LogicalName {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return DefaultImplementation.Inherent.LogicalName;
            }
        }
    }
    
    /// <summary>
    /// Returns the inherent implementation's resource descriptor under the lock. Nothing in this
    /// class reads or changes it.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    string IIviDriverOperation.IOResourceDescriptor {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return DefaultImplementation.Inherent.IOResourceDescriptor;
            }
        }
    }
    
    /// <summary>
    /// Both accessors forward under the lock. None of the instrument members in this class read
    /// Cache, and the set-only properties keep no local copy of what they send.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    bool IIviDriverOperation.Cache {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return DefaultImplementation.Inherent.Cache;
            }
        }
        // Stores the flag in the inherent implementation only. The setters in this class write to
        // the instrument every time, whatever this value is.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
                DefaultImplementation.Inherent.Cache = value;
            }
        }
    }

    /// <summary>
    /// Forwarded like Cache. The instrument members here call PollInstrumentErrors unconditionally
    /// rather than consulting this flag.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    bool IIviDriverOperation.QueryInstrumentStatus {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return DefaultImplementation.Inherent.QueryInstrumentStatus;
            }
        }
        // Writes the flag through to the inherent implementation under the lock.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
                DefaultImplementation.Inherent.QueryInstrumentStatus = value;
            }
        }
    }

    /// <summary>
    /// Forwarded under the lock. The setters in this class contain no bounds checks of their own
    /// and pass each value to the format string as given.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    bool IIviDriverOperation.RangeCheck {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return DefaultImplementation.Inherent.RangeCheck;
            }
        }
        // Sets the inherent implementation's flag and nothing else.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
                DefaultImplementation.Inherent.RangeCheck = value;
            }
        }
    }

    /// <summary>
    /// Forwarded under the lock. The instrument members in this class decide whether to touch I/O
    /// by reading Session.InitOptions.SimulationEnabled, not this property.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    bool IIviDriverOperation.Simulate {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return DefaultImplementation.Inherent.Simulate;
            }
        }
        // Passes the new value to the inherent implementation while the lock is held.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
                DefaultImplementation.Inherent.Simulate = value;
            }
        }
    }

    /// <summary>
    /// The setup string is only ever read here, through locked forwarding.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    string IIviDriverOperation.DriverSetup {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return DefaultImplementation.Inherent.DriverSetup;
            }
        }
    }

    /// <summary>
    /// A locked call straight into the inherent implementation, with no instrument I/O.
    /// </summary>
    [DriverMethod (SuppressPollInstrumentErrors = true)]
    [NimbusCompilerModified]
    void IIviDriverOperation.ResetInterchangeCheck ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            DefaultImplementation.Inherent.ResetInterchangeCheck ();
        }
    }

    /// <summary>
    /// Forwarded to the inherent implementation. Because the setters in this class cache nothing
    /// locally, there is no state in this file for this call to clear.
    /// </summary>
    [DriverMethod (SuppressPollInstrumentErrors = true)]
    [NimbusCompilerModified]
    void IIviDriverOperation.InvalidateAllAttributes ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            DefaultImplementation.Inherent.InvalidateAllAttributes ();
        }
    }

    // IIviDriverUtility ------------------------------------------------------

    [DriverMethod (SuppressPollInstrumentErrors = true)]
    [NimbusCompilerModified]
    ErrorQueryResult IIviDriverUtility.ErrorQuery ()
    {
        // Builds a fixed result with code 0 without any instrument I/O, so every call reports the
        // same outcome whatever state the instrument is in.
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Do not poll instrument errors in this method.
            return new ErrorQueryResult (0, "No error.");
        }
    }

    /// <summary>
    /// No self-test command is sent. The result is always code 0 with the message Passed., created
    /// locally after the disposal check.
    /// </summary>
    [DriverMethod (SuppressPollInstrumentErrors = true)]
    [NimbusCompilerModified]
    SelfTestResult IIviDriverUtility.SelfTest ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            return new SelfTestResult (0, "Passed.");
        }
    }
    
    /// <summary>
    /// Goes through the public System and Load accessors, which both return this driver. It runs
    /// IMiriFenSystem.Clear, which sends CL, and then the IMiriFenLoad.Enabled setter with false,
    /// which sends SW. If Clear throws, the load setter is never reached.
    /// </summary>
    [DriverMethod (SuppressPollInstrumentErrors = true)]
    [NimbusCompilerModified]
    void IIviDriverUtility.Disable ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            // Clear runs first. In simulation both calls skip I/O and only poll, so a simulated
            // Disable changes nothing on any instrument.
            this.System.Clear ();
            // The false value goes through the SW command's %s slot, the same path a caller
            // setting Load.Enabled directly would use.
            this.Load.Enabled = false;
        }
    }
    
    /// <summary>
    /// Adds no defaults of its own. It forwards to this class's explicit Reset, so both entry
    /// points end up sending the same INI command.
    /// </summary>
    [DriverMethod (SuppressPollInstrumentErrors = true)]
    [NimbusCompilerModified]
    void IIviDriverUtility.ResetWithDefaults ()
    {
        // The lock is held across the nested Reset call, which acquires it again through its own
        // using block, and then across Initialize as well.
        using (AcquireLock ()) {
            CheckDisposed ();
            ((IIviDriverUtility)this).Reset ();
        }
    }

    /// <summary>
    /// Reset maps to System.Initialize, which sends INI under a 30000 ms timeout. In simulation
    /// nothing is sent.
    /// </summary>
    [DriverMethod (SuppressPollInstrumentErrors = true)]
    [NimbusCompilerModified]
    void IIviDriverUtility.Reset ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            // Called through the System accessor so that the explicit IMiriFenSystem.Initialize
            // implementation is the one that runs. That method is not reachable by its simple name
            // inside this class.
            this.System.Initialize ();
        }
    }

    /// <summary>
    /// Takes no AcquireLock here. The method returns the lock object from the inherent
    /// implementation for the caller to hold, and the caller releases it by disposing that object.
    /// </summary>
    [DriverMethod (Lock = false, SuppressPollInstrumentErrors = true)]
    [NimbusCompilerModified]
    IIviDriverLock IIviDriverUtility.Lock ()
    {
        CheckDisposed ();
        return DefaultImplementation.Inherent.Lock ();
    }

    /// <summary>
    /// maxTime is passed through unchanged. Like the overload above, this method takes no lock
    /// itself, as Lock = false on the attribute also states.
    /// </summary>
    [DriverMethod (Lock = false, SuppressPollInstrumentErrors = true)]
    [NimbusCompilerModified]
    IIviDriverLock IIviDriverUtility.Lock (PrecisionTimeSpan maxTime)
    {
        CheckDisposed ();
        return DefaultImplementation.Inherent.Lock (maxTime);
    }

    // IIviComponentIdentity --------------------------------------------------------------

    [DriverProperty (Lock = false, SuppressPollInstrumentErrors = true)]
    string IIviComponentIdentity.Description {
        // Unlocked read, guarded only by the disposal check, in the same way as the instrument
        // identity strings.
        [NimbusCompilerModified]
        get {
            CheckDisposed ();
            return DefaultImplementation.Inherent.Description;
        }
    }

    [DriverProperty (Lock = false, SuppressPollInstrumentErrors = true)]
    string IIviComponentIdentity.Revision {
        // Reads the component revision without the lock and forwards it unchanged.
        [NimbusCompilerModified]
        get {
            CheckDisposed ();
            return DefaultImplementation.Inherent.Revision;
        }
    }

    [DriverProperty (Lock = false, SuppressPollInstrumentErrors = true)]
    string IIviComponentIdentity.Vendor {
        // Reads the vendor string unlocked from the inherent implementation.
        [NimbusCompilerModified]
        get {
            CheckDisposed ();
            return DefaultImplementation.Inherent.Vendor;
        }
    }
    #endregion

    #region IMiriFen

    /// <summary>
    /// Returns the driver itself typed as IMiriFenSystem. Every group accessor in this class does
    /// the same, so driver.System, driver.Load and driver.Sweep.Power are all one object sharing
    /// one lock, one session and one simulation flag.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    public IMiriFenSystem System {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    /// <summary>
    /// Also returns this. The Frequency and Time accessors below return this again, so
    /// driver.DynamicMode.Time.Step5 is the same object cast three times, and each hop takes and
    /// releases the lock once.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    public IMiriFenDynamicMode DynamicMode {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    /// <summary>
    /// Returns this as IMiriFenLoad. Disable above uses it to reach the Enabled setter.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    public IMiriFenLoad Load {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    /// <summary>
    /// Returns this. Its Noise accessor returns this again, so measurement and noise settings go to
    /// the same session.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    public IMiriFenMeasurement Measurement {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    /// <summary>
    /// Returns this typed for the sequence commands. No sequence state is held on the object
    /// itself.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    public IMiriFenSequence Sequence {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    /// <summary>
    /// Returns this. The only thing reached through it is the Questionable group, which is this
    /// once more.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    public IMiriFenStatus Status {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    /// <summary>
    /// Returns this. The three sweep kinds (conductance, current, power) each hang off it as
    /// further casts of the same object.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    public IMiriFenSweep Sweep {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }
    #endregion

    #region IMiriFenSystem

    /// <summary>
    /// Returns this typed as IMiriFenSystemIO. Inside this class, the unqualified name IO refers to
    /// another member, the session I/O that every command goes through, and not to this explicit
    /// property, which can only be reached through the interface.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenSystemIO IMiriFenSystem.IO {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }
    
    /// <summary>
    /// Sends CL and reads nothing back. The whole exchange is one write followed by the poll.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSystem.Clear ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                // In simulation the method polls and returns, keeping the same poll-then-return
                // shape as a real call but without touching I/O.
                PollInstrumentErrors ();
                return;
            }
            
            // PrintfAndFlush formats and flushes in one call, so the command has left the write
            // buffer before PollInstrumentErrors runs.
            IO.FormattedIO.PrintfAndFlush ("CL\n");
            
            // Runs after the command. PollInstrumentErrors as overridden in this class has an
            // empty body, so no error query reaches the instrument from here or from any other
            // member.
            PollInstrumentErrors ();
        }
    }

    /// <summary>
    /// Queries with V and returns the first reply line as is, with no trimming or parsing.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="Version123")]
    string IMiriFenSystem.FirmwareVersion {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Query state
                // --------------------
                string result;

                if (this.Session.InitOptions.SimulationEnabled) {
                    // The simulated string is the same Version123 named in the Simulation
                    // attribute. Keep the two in step if either changes.
                    result = "Version123";
                    PollInstrumentErrors ();
                    return result;
                }
                
                // The write and the following read happen under one lock, so no other thread's
                // command can be interleaved between this query and its reply.
                IO.FormattedIO.PrintfAndFlush ("V\n");
                // %[^\n] captures everything up to the first newline into result. %*t then reads
                // and discards the rest of the response through the termination character, so the
                // next query starts clean. A reply of ABC 1.0 followed by a newline yields ABC
                // 1.0.
                IO.FormattedIO.Scanf ("%[^\n]%*t", out result);

                PollInstrumentErrors ();
                return result;
            }
        }
    }
    
    /// <summary>
    /// This property is set-only: there is no getter, and the value is not stored, so the driver
    /// cannot report what it last sent. The bool goes into the %s slot after SYST:COMM:LAN:IDLED.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="True")]
    bool IMiriFenSystem.LxiIdentifyEnabled {
        // In simulation the value is dropped without error, so a simulated session accepts either
        // bool.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("SYST:COMM:LAN:IDLED %s\n", value);
                
                // Reached in both the real and the simulated path, after the optional write.
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Sends INI with a longer timeout. This is the command behind both IIviDriverUtility.Reset and
    /// ResetWithDefaults.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSystem.Initialize ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Returns before the timeout manager is created, so simulation never touches
            // VisaSession.
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }

            // Send command
            // --------------------
            // Use a temporary long timeout for the initialization command
            using (new VisaTimeoutManager (this.VisaSession, 30000)) {
                // Only this write runs under the 30000 ms timeout. The using scope ends right
                // after it, and no reply is read for INI.
                IO.FormattedIO.PrintfAndFlush ("INI\n");
            }
            
            // Runs after the using block has closed, so it falls outside the 30000 ms window.
            PollInstrumentErrors ();
        }
    }
    
    /// <summary>
    /// Sends AC and reads nothing back. In simulation it only polls.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSystem.ResetAlarm ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("AC\n");
            
            PollInstrumentErrors ();
        }
    }
    
    /// <summary>
    /// Set-only. The MasterSlaveMode value is written with %s after BS, is not kept locally, and in
    /// simulation is simply discarded.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="Off")]
    MasterSlaveMode IMiriFenSystem.MasterSlaveMode {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("BS %s\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    /// <summary>
    /// Queries with CALSRALG and returns the first reply line unparsed. Simulation returns an empty
    /// string.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="")]
    string IMiriFenSystem.SerialNumber {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Query state
                // --------------------
                string result;
                
                if (this.Session.InitOptions.SimulationEnabled) {
                    // String.Empty matches the attribute's empty Default, so callers get a
                    // non-null string in both modes.
                    result = String.Empty;
                    PollInstrumentErrors ();
                    return result;
                }
                
                // If the following Scanf throws, the exception leaves the method and the
                // PollInstrumentErrors call below is skipped. The same holds for every query in
                // this class that has no try/catch.
                IO.FormattedIO.PrintfAndFlush ("CALSRALG\n");
                IO.FormattedIO.Scanf ("%[^\n]%*t", out result);
                
                PollInstrumentErrors ();
                return result;
            }
        }
    }

    /// <summary>
    /// Set-only. The format fixes the first argument to 0 and places the bool after the comma, so
    /// only that one entry is ever written through this property.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="True")]
    bool IMiriFenSystem.UserDefinedOutputEnabled {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("UDO 0,%s\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    /// <summary>
    /// Returns this typed for the LAN commands. The IP, MAC and host queries reached through it all
    /// use the same session.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenSystemLan IMiriFenSystem.Lan {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }
    #endregion

    #region IMiriFenSystemIO

    /// <summary>
    /// Reads and writes the session's I/O timeout directly, with no instrument command and no poll.
    /// Both accessors throw in simulation instead of returning a default.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    PrecisionTimeSpan IMiriFenSystemIO.IOTimeout {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                // Throws before touching IO, naming IOTimeout in the error.
                if (this.Session.InitOptions.SimulationEnabled)
                    throw ErrorService.OperationNotAvailableInSimulationMode ("IOTimeout");
                // Converts milliseconds to a span: a TimeoutMilliseconds of 2000 reads back as a
                // two-second PrecisionTimeSpan.
                return PrecisionTimeSpan.FromMilliseconds (this.IO.TimeoutMilliseconds);
            }
        }
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
                // The setter applies the same simulation guard as the getter, also before any I/O.
                if (this.Session.InitOptions.SimulationEnabled)
                    throw ErrorService.OperationNotAvailableInSimulationMode ("IOTimeout");
                // The cast to int drops any fraction, so 1500.9 ms becomes 1500 ms and a
                // sub-millisecond span becomes 0. Only whole milliseconds reach the session.
                this.IO.TimeoutMilliseconds = (int) value.TotalMilliseconds;
            }
        }
    }

    /// <summary>
    /// Reads raw bytes with no formatting and no PollInstrumentErrors call, so the result is
    /// exactly what the raw read delivers.
    /// </summary>
    [DriverMethod (SuppressPollInstrumentErrors = true)]
    [NimbusCompilerModified]
    byte[] IMiriFenSystemIO.ReadBytes ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            // The simulation check comes after the disposal check and before any read, and it
            // throws rather than returning an empty array.
            if (this.Session.InitOptions.SimulationEnabled)
                throw ErrorService.OperationNotAvailableInSimulationMode ("ReadBytes");
            return this.IO.RawIO.Read ();
        }
    }
    
    /// <summary>
    /// The string counterpart of ReadBytes. It goes through RawIO, not FormattedIO, so no Scanf
    /// pattern is applied to the text.
    /// </summary>
    [DriverMethod (SuppressPollInstrumentErrors = true)]
    [NimbusCompilerModified]
    string IMiriFenSystemIO.ReadString ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            if (this.Session.InitOptions.SimulationEnabled)
                throw ErrorService.OperationNotAvailableInSimulationMode ("ReadString");
            return this.IO.RawIO.ReadString ();
        }
    }
    
    /// <summary>
    /// The null check precedes the simulation check, so a null Buffer throws ArgumentNullException
    /// in simulation too, rather than the simulation error.
    /// </summary>
    [DriverMethod (SuppressPollInstrumentErrors = true)]
    [NimbusCompilerModified]
    void IMiriFenSystemIO.WriteBytes (byte[] Buffer)
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            if (Buffer is null)
                throw new ArgumentNullException ("Buffer");
            if (this.Session.InitOptions.SimulationEnabled)
                throw ErrorService.OperationNotAvailableInSimulationMode ("WriteBytes");
            // This call adds nothing to the bytes it is given. The other commands in this class
            // get their trailing newline from their own format strings, so raw callers must supply
            // whatever ending the instrument needs.
            this.IO.RawIO.Write (Buffer);
        }
    }

    /// <summary>
    /// Follows the same order as WriteBytes: null check, then simulation check, then a raw write of
    /// Data as given.
    /// </summary>
    [DriverMethod (SuppressPollInstrumentErrors = true)]
    [NimbusCompilerModified]
    void IMiriFenSystemIO.WriteString (string Data)
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            if (Data is null)
                throw new ArgumentNullException ("Data");
            if (this.Session.InitOptions.SimulationEnabled)
                throw ErrorService.OperationNotAvailableInSimulationMode ("WriteString");
            this.IO.RawIO.Write (Data);
        }
    }
    
    /// <summary>
    /// Hands the caller the formatted I/O that the driver's own commands are written through.
    /// Because driver queries read from the same session, a reply the caller leaves unread would be
    /// consumed by the next driver Scanf.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMessageBasedFormattedIO IMiriFenSystemIO.DirectIO {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                if (this.Session.InitOptions.SimulationEnabled)
                    throw ErrorService.OperationNotAvailableInSimulationMode ("DirectIO");
                return this.IO.FormattedIO;
            }
        }
    }
    #endregion

    #region IMiriFenDynamicMode
    
    /// <summary>
    /// The four dynamic-mode commands differ only in the digit after CD: Abort sends 0, Start 1,
    /// StartSingle 2 and StartFrequencyMode 3.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenDynamicMode.Abort ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            // No reply is read for CD, so the call finishes once the write is flushed and the poll
            // returns.
            IO.FormattedIO.PrintfAndFlush ("CD 0\n");
            
            PollInstrumentErrors ();
        }
    }
    
    /// <summary>
    /// Sends CD 1 with no reply read. The time-step values it relies on are written by separate
    /// setter calls beforehand.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenDynamicMode.Start ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("CD 1\n");
            
            PollInstrumentErrors ();
        }
    }
    
    /// <summary>
    /// Sends CD 2. Apart from that digit it is line for line the same as Start.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenDynamicMode.StartSingle ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("CD 2\n");
            
            PollInstrumentErrors ();
        }
    }
    
    /// <summary>
    /// Sends CD 3. The frequency-mode period, duty cycle and steps are written by the Frequency
    /// group's setters, which are separate calls.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenDynamicMode.StartFrequencyMode ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("CD 3\n");
            
            PollInstrumentErrors ();
        }
    }

    /// <summary>
    /// Returns this typed for the frequency-mode settings. It does no I/O and takes the lock only
    /// for the check.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeFrequency IMiriFenDynamicMode.Frequency {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    /// <summary>
    /// Returns this typed for the time-mode settings, under which the sixteen StepN accessors sit.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTime IMiriFenDynamicMode.Time {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }
    #endregion

    #region IMiriFenDynamicModeFrequency
    
    /// <summary>
    /// Set-only. %0.15g writes the double with up to 15 significant digits and no trailing zeros,
    /// so 0.001 goes out as FDT 0.001 and 1/3 as FDT 0.333333333333333.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeFrequency.Period {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("FDT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Written as FDD with the same 15-digit format. A value of 50 is sent as FDD 50, with no
    /// scaling or range check in the driver.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeFrequency.DutyCycle {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("FDD %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    /// <summary>
    /// Returns this. The step number is not carried by the returned object but is fixed in the
    /// Step1 setters' format strings.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeFrequencyStep1 IMiriFenDynamicModeFrequency.Step1 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    /// <summary>
    /// Step2 is the second of the two steps in frequency mode. Time mode below has sixteen.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeFrequencyStep2 IMiriFenDynamicModeFrequency.Step2 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    // IMiriFenDynamicModeFrequencyStep1 ------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeFrequencyStep1.Load {
        // The step number is fixed in the format: Step1 writes FDC 1, followed by the value, so
        // 2.5 becomes FDC 1,2.5.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("FDC 1,%0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeFrequencyStep1.SlewRate {
        // Writes FDR 1, and then the value, for example FDR 1,0.1 for 0.1. As with every setter
        // here, nothing is stored locally.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("FDR 1,%0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    // IMiriFenDynamicModeFrequencyStep2 ------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeFrequencyStep2.Load {
        // Identical to Step1's Load apart from the 2 after FDC. Keep the two setters' formats
        // aligned when changing either.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("FDC 2,%0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeFrequencyStep2.SlewRate {
        // Sends FDR 2, and then the value. It differs from Step1's SlewRate only in that digit.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("FDR 2,%0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    #endregion

    #region IMiriFenDynamicModeTime

    /// <summary>
    /// Each of the sixteen StepN accessors returns this. The step number lives in each StepN
    /// interface's setter format strings below, not in the returned object.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTimeStep1 IMiriFenDynamicModeTime.Step1 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTimeStep2 IMiriFenDynamicModeTime.Step2 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTimeStep3 IMiriFenDynamicModeTime.Step3 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTimeStep4 IMiriFenDynamicModeTime.Step4 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTimeStep5 IMiriFenDynamicModeTime.Step5 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTimeStep6 IMiriFenDynamicModeTime.Step6 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTimeStep7 IMiriFenDynamicModeTime.Step7 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTimeStep8 IMiriFenDynamicModeTime.Step8 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTimeStep9 IMiriFenDynamicModeTime.Step9 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTimeStep10 IMiriFenDynamicModeTime.Step10 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    /// <summary>
    /// Step12's accessor is declared before Step11's. Declaration order has no effect, because each
    /// explicit implementation is bound to its interface member by name.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTimeStep12 IMiriFenDynamicModeTime.Step12 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }


    /// <summary>
    /// Step11 comes after Step12 in the file. Its setters further down likewise follow Step12's,
    /// and they send DP 11.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTimeStep11 IMiriFenDynamicModeTime.Step11 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTimeStep13 IMiriFenDynamicModeTime.Step13 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTimeStep14 IMiriFenDynamicModeTime.Step14 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTimeStep15 IMiriFenDynamicModeTime.Step15 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    /// <summary>
    /// Step16 is the last time-mode step. Its setters send DP 16.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenDynamicModeTimeStep16 IMiriFenDynamicModeTime.Step16 {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    // IMiriFenDynamicModeTimeStep1 -----------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep1.Load {
        // Time-mode setters all send DP, the step number, then DC, DT or DR, and the value, so
        // Load 3 on Step1 sends DP 1 DC 3. A step's three settings are separate writes, each
        // polled on its own.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 1 DC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep1.Dwell {
        // DT carries the Dwell value: 0.25 goes out as DP 1 DT 0.25. No unit conversion is done
        // here.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 1 DT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep1.SlewRate {
        // DR carries SlewRate through %0.15g, so a very small value such as 1e-7 goes out in
        // exponent form as DP 1 DR 1e-07.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 1 DR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    // IMiriFenDynamicModeTimeStep2 -----------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep2.Load {
        // Step 2 load, sent as DP 2 DC followed by the value. For example, 1.5 becomes DP 2 DC
        // 1.5.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 2 DC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep2.Dwell {
        // Step 2 dwell, written as DP 2 DT and the value, with nothing kept locally.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 2 DT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep2.SlewRate {
        // Step 2 slew rate, written as DP 2 DR and the value.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 2 DR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    // IMiriFenDynamicModeTimeStep3 -----------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep3.Load {
        // Step 3 load: DP 3 DC and the value. In simulation the value is discarded and only the
        // poll runs.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 3 DC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep3.Dwell {
        // Step 3 dwell: DP 3 DT, for example DP 3 DT 0.5 for 0.5.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 3 DT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep3.SlewRate {
        // Step 3 slew rate, sent as DP 3 DR.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 3 DR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    // IMiriFenDynamicModeTimeStep4 -----------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep4.Load {
        // Step 4 load, sent as DP 4 DC. Like the other steps it has no getter, so the value cannot
        // be read back through the driver.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 4 DC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep4.Dwell {
        // Step 4 dwell, sent as DP 4 DT.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 4 DT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep4.SlewRate {
        // Step 4 slew rate, sent as DP 4 DR.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 4 DR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    // IMiriFenDynamicModeTimeStep5 -----------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep5.Load {
        // Step 5 load: DP 5 DC and the value, for example DP 5 DC 10 for 10.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 5 DC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep5.Dwell {
        // Step 5 dwell, sent as DP 5 DT.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 5 DT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep5.SlewRate {
        // Step 5 slew rate, sent as DP 5 DR.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 5 DR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    // IMiriFenDynamicModeTimeStep6 -----------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep6.Load {
        // Step 6 load, sent as DP 6 DC. The write and the poll share one lock hold.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 6 DC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep6.Dwell {
        // Step 6 dwell, sent as DP 6 DT.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 6 DT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep6.SlewRate {
        // Step 6 slew rate, sent as DP 6 DR.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 6 DR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    // IMiriFenDynamicModeTimeStep7 -----------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep7.Load {
        // Step 7 load: DP 7 DC and the value.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 7 DC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep7.Dwell {
        // Step 7 dwell: DP 7 DT, for example DP 7 DT 0.25 for 0.25.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 7 DT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep7.SlewRate {
        // Step 7 slew rate, sent as DP 7 DR.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 7 DR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    // IMiriFenDynamicModeTimeStep8 -----------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep8.Load {
        // Step 8 load, sent as DP 8 DC.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 8 DC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep8.Dwell {
        // Step 8 dwell, sent as DP 8 DT.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 8 DT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep8.SlewRate {
        // Step 8 slew rate, sent as DP 8 DR.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 8 DR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    // IMiriFenDynamicModeTimeStep9 -----------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep9.Load {
        // Step 9 load, sent as DP 9 DC. The step number is a single digit here and two digits from
        // step 10 on, and the format strings carry it literally either way.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 9 DC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep9.Dwell {
        // Step 9 dwell, sent as DP 9 DT.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 9 DT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep9.SlewRate {
        // Step 9 slew rate, sent as DP 9 DR.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 9 DR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    // IMiriFenDynamicModeTimeStep10 -----------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep10.Load {
        // Step 10 load: DP 10 DC and the value, so 4 becomes DP 10 DC 4.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 10 DC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep10.Dwell {
        // Step 10 dwell, sent as DP 10 DT.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 10 DT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep10.SlewRate {
        // Step 10 slew rate, sent as DP 10 DR.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 10 DR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }


    // IMiriFenDynamicModeTimeStep12 -----------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep12.Load {
        // Step 12 load, sent as DP 12 DC. This block sits before Step 11's in the file, but it
        // sends its own number.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 12 DC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep12.Dwell {
        // Step 12 dwell, sent as DP 12 DT.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 12 DT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep12.SlewRate {
        // Step 12 slew rate, sent as DP 12 DR.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 12 DR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    // IMiriFenDynamicModeTimeStep11 -----------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep11.Load {
        // Step 11 load, sent as DP 11 DC, placed after the Step 12 block.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 11 DC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep11.Dwell {
        // Step 11 dwell, sent as DP 11 DT.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 11 DT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep11.SlewRate {
        // Step 11 slew rate, sent as DP 11 DR.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 11 DR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    // IMiriFenDynamicModeTimeStep13 -----------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep13.Load {
        // Step 13 load, sent as DP 13 DC.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 13 DC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep13.Dwell {
        // Step 13 dwell, sent as DP 13 DT.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 13 DT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep13.SlewRate {
        // Step 13 slew rate, sent as DP 13 DR.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 13 DR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    // IMiriFenDynamicModeTimeStep14 -----------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep14.Load {
        // Step 14 load, sent as DP 14 DC.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 14 DC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep14.Dwell {
        // Step 14 dwell, sent as DP 14 DT.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 14 DT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep14.SlewRate {
        // Step 14 slew rate, sent as DP 14 DR.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 14 DR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    // IMiriFenDynamicModeTimeStep15 -----------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep15.Load {
        // Step 15 load, sent as DP 15 DC.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 15 DC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep15.Dwell {
        // Step 15 dwell, sent as DP 15 DT.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 15 DT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep15.SlewRate {
        // Step 15 slew rate, sent as DP 15 DR.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 15 DR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    // IMiriFenDynamicModeTimeStep16 -----------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep16.Load {
        // Step 16 load, sent as DP 16 DC. This is the highest step number any format string in
        // this class uses.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 16 DC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep16.Dwell {
        // Step 16 dwell, sent as DP 16 DT.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 16 DT %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenDynamicModeTimeStep16.SlewRate {
        // Step 16 slew rate, sent as DP 16 DR.
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DP 16 DR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    #endregion

    #region IMiriFenLoad
    
    /// <summary>
    /// Set-only, sending CC and the value. The setter does not switch the load on, which is the
    /// separate Enabled property, and nothing here tracks which constant mode was last written.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenLoad.ConstantCurrent {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("CC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Sends CP and the value with the same 15-digit format. For example, 200 goes out as CP 200.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenLoad.ConstantPower {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("CP %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Sends CR and the value. Nothing in this setter rejects 0 or negative numbers.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenLoad.ConstantResistance {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("CR %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Sends CV and the value. Like the other constant-mode setters, it has no getter.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenLoad.ConstantVoltage {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("CV %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Sends CX and the value through %0.15g.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenLoad.CurrentAt10V {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("CX %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Sends LS and the value. This is a plain write, separate from the protection flags in the
    /// Protection group.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenLoad.CurrentLimit {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("LS %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Takes a CurrentRange value and sends it after RC. The setter stores nothing, so the range in
    /// effect can only be learned from the instrument.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="Auto")]
    CurrentRange IMiriFenLoad.CurrentRange {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("RC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Sends SW with the bool in %s. Disable calls this setter with false after Clear.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="True")]
    bool IMiriFenLoad.Enabled {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("SW %s\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Sends GV and the value.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenLoad.ResponseTime {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("GV %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// This load-wide slew rate is sent as GC. It is separate from the per-step SlewRate setters in
    /// the dynamic-mode groups, which send FDR and DP n DR.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenLoad.SlewRate {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("GC %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Takes a ConstantCurrentVoltageRange value and sends it after RV.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="High")]
    ConstantCurrentVoltageRange IMiriFenLoad.VoltageRange {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("RV %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    /// <summary>
    /// Returns this typed for the switching settings.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenLoadSwitching IMiriFenLoad.Switching {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    /// <summary>
    /// Returns this typed for the two protection flags at the end of the file.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenLoadProtection IMiriFenLoad.Protection {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }
    #endregion

    #region IMiriFenLoadSwitching
    
    /// <summary>
    /// Declared on IMiriFenLoad, although it sits in the switching region. It sends a command with
    /// no argument.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenLoad.SetShortCircuit ()
    {
        // In simulation this method polls and returns without any write.
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            // A single write with no argument and no reply read.
            IO.FormattedIO.PrintfAndFlush ("CS\n");
            
            PollInstrumentErrors ();
        }
    }
    
    /// <summary>
    /// Sends LM with the ModeSwitching value in %s.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="ConstantResistanceDuringVoltageRising")]
    ModeSwitching IMiriFenLoadSwitching.Mode {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("LM %s\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    /// <summary>
    /// Sends LV and the voltage value through %0.15g.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenLoadSwitching.PreconditionVoltage {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("LV %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    #endregion

    #region IMiriFenMeasurement
    
    /// <summary>
    /// Sends DS with the DisplayPosition value in %s. The setter is write-only, like the other
    /// measurement settings.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="Top")]
    DisplayPosition IMiriFenMeasurement.DisplayPosition {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("DS %s\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Sends MC with the range value and parses the reply as a double. The range travels with the
    /// query itself and is not stored.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    double IMiriFenMeasurement.MeasureCurrentAtRange (CurrentRange range)
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Query state
            // --------------------
            double result;
            
            if (this.Session.InitOptions.SimulationEnabled) {
                // Simulation returns 0 for every measurement method in this class. These methods
                // carry no Simulation attribute to take a default from.
                result = 0;
                PollInstrumentErrors ();
                return result;
            }
            
            // The range is formatted with %s in the same write as the query, so the reply that
            // follows belongs to that range.
            IO.FormattedIO.PrintfAndFlush ("MC %s\n", range);
            // %f parses the leading number and %*t discards the rest through the terminator, so a
            // reply of 1.25 followed by a newline returns 1.25. Unlike EndStepCount, there is no
            // try/catch here, so anything Scanf throws leaves the method before
            // PollInstrumentErrors runs.
            IO.FormattedIO.Scanf ("%f%*t", out result);
            
            PollInstrumentErrors ();
            return result;
        }
    }
    
    /// <summary>
    /// MCFR takes no range argument, unlike MeasureCurrentAtRange. Both methods share the same %f
    /// parse.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    double IMiriFenMeasurement.MeasureCurrent ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Query state
            // --------------------
            double result;
            
            if (this.Session.InitOptions.SimulationEnabled) {
                result = 0;
                PollInstrumentErrors ();
                return result;
            }
            
            IO.FormattedIO.PrintfAndFlush ("MCFR\n");
            IO.FormattedIO.Scanf ("%f%*t", out result);
            
            PollInstrumentErrors ();
            return result;
        }
    }
    
    /// <summary>
    /// Queries MW and parses one double. This is the Measurement group's power reading, reached
    /// through driver.Measurement.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    double IMiriFenMeasurement.MeasurePower ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Query state
            // --------------------
            double result;
            
            if (this.Session.InitOptions.SimulationEnabled) {
                result = 0;
                PollInstrumentErrors ();
                return result;
            }
            
            IO.FormattedIO.PrintfAndFlush ("MW\n");
            IO.FormattedIO.Scanf ("%f%*t", out result);
            
            PollInstrumentErrors ();
            return result;
        }
    }
    
    /// <summary>
    /// Sends BMC with the range in %s, then parses a double in the same way as
    /// MeasureCurrentAtRange.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    double IMiriFenMeasurement.MeasureSimplifiedCurrent (CurrentRange range)
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Query state
            // --------------------
            double result;
            
            if (this.Session.InitOptions.SimulationEnabled) {
                result = 0;
                PollInstrumentErrors ();
                return result;
            }
            
            IO.FormattedIO.PrintfAndFlush ("BMC %s\n", range);
            IO.FormattedIO.Scanf ("%f%*t", out result);
            
            PollInstrumentErrors ();
            return result;
        }
    }
    
    /// <summary>
    /// Queries BMW with no argument and returns the parsed double, or 0 in simulation.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    double IMiriFenMeasurement.MeasureSimplifiedPower ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Query state
            // --------------------
            double result;
            
            if (this.Session.InitOptions.SimulationEnabled) {
                result = 0;
                PollInstrumentErrors ();
                return result;
            }
            
            IO.FormattedIO.PrintfAndFlush ("BMW\n");
            IO.FormattedIO.Scanf ("%f%*t", out result);
            
            PollInstrumentErrors ();
            return result;
        }
    }
    
    /// <summary>
    /// Queries MV and returns the parsed double.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    double IMiriFenMeasurement.MeasureVoltage ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Query state
            // --------------------
            double result;
            
            if (this.Session.InitOptions.SimulationEnabled) {
                result = 0;
                PollInstrumentErrors ();
                return result;
            }
            
            IO.FormattedIO.PrintfAndFlush ("MV\n");
            IO.FormattedIO.Scanf ("%f%*t", out result);

            PollInstrumentErrors ();
            return result;
        }
    }
    
    /// <summary>
    /// Sends MF with the MeasurementMode value in %s.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="FreeRun")]
    MeasurementMode IMiriFenMeasurement.Mode {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("MF %s\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Sends HZ with the SampleRate value in %s.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="Hz50")]
    SampleRate IMiriFenMeasurement.SampleRate {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("HZ %s\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }

    /// <summary>
    /// Returns this typed for the noise settings and measurements below.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenMeasurementNoise IMiriFenMeasurement.Noise {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }
    #endregion

    #region IMiriFenMeasurementNoise
    
    /// <summary>
    /// Sends MS with the MeasurementAveraging value in %s.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="OneTimeSample")]
    MeasurementAveraging IMiriFenMeasurementNoise.Averaging {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("MS %s\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Sends FH with the BandLimit value in %s.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="Full")]
    BandLimit IMiriFenMeasurementNoise.BandLimit {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("FH %s\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Sends MD with the DCVoltageRange value and parses one double. In simulation it returns 0.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    double IMiriFenMeasurementNoise.MeasureDCVoltage (DCVoltageRange range)
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Query state
            // --------------------
            double result;
            
            if (this.Session.InitOptions.SimulationEnabled) {
                result = 0;
                PollInstrumentErrors ();
                return result;
            }
            
            IO.FormattedIO.PrintfAndFlush ("MD %s\n", range);
            IO.FormattedIO.Scanf ("%f%*t", out result);
            
            PollInstrumentErrors ();
            return result;
        }
    }
    
    /// <summary>
    /// Sends FL with the NoiseFilter value in %s.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="Thru50Hz")]
    NoiseFilter IMiriFenMeasurementNoise.Filter {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("FL %s\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Sends MN with a NoiseVoltageRange, then parses the reply with %f.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    double IMiriFenMeasurementNoise.MeasureNoiseVoltage (NoiseVoltageRange range)
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Query state
            // --------------------
            double result;
            
            if (this.Session.InitOptions.SimulationEnabled) {
                result = 0;
                PollInstrumentErrors ();
                return result;
            }
            
            IO.FormattedIO.PrintfAndFlush ("MN %s\n", range);
            IO.FormattedIO.Scanf ("%f%*t", out result);
            
            PollInstrumentErrors ();
            return result;
        }
    }
    
    /// <summary>
    /// Shares the NoiseVoltageRange parameter type with MeasureNoiseVoltage but sends MR instead of
    /// MN.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    double IMiriFenMeasurementNoise.MeasureRippleVoltage (NoiseVoltageRange range)
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Query state
            // --------------------
            double result;
            
            if (this.Session.InitOptions.SimulationEnabled) {
                result = 0;
                PollInstrumentErrors ();
                return result;
            }
            
            IO.FormattedIO.PrintfAndFlush ("MR %s\n", range);
            IO.FormattedIO.Scanf ("%f%*t", out result);
            
            PollInstrumentErrors ();
            return result;
        }
    }
    
    /// <summary>
    /// Separate from IMiriFenMeasurement.MeasurePower: same parsing, different command.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    double IMiriFenMeasurementNoise.MeasurePower ()
    {
        // Both MeasurePower methods are explicit implementations, so which one runs depends only
        // on the interface the caller goes through: driver.Measurement or
        // driver.Measurement.Noise.
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Query state
            // --------------------
            double result;
            
            if (this.Session.InitOptions.SimulationEnabled) {
                result = 0;
                PollInstrumentErrors ();
                return result;
            }
            
            IO.FormattedIO.PrintfAndFlush ("MP\n");
            IO.FormattedIO.Scanf ("%f%*t", out result);
            
            PollInstrumentErrors ();
            return result;
        }
    }
    
    /// <summary>
    /// Sends RF and the value through %0.15g.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    double IMiriFenMeasurementNoise.Ratio {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("RF %0.15g\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    #endregion

    #region IMiriFenSequence
    
    /// <summary>
    /// Sends SQI and reads nothing back.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSequence.Initialize ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SQI\n");
            
            PollInstrumentErrors ();
        }
    }
    
    /// <summary>
    /// Each of the four ints goes out with %d in argument order. For example, (3, 1, 10, 50) sends
    /// SQU 3,1,10,50. None of the arguments is validated here.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSequence.Configure (int repititions, int startIndex, 
                                       int numberOfDataPoints, int stepTime)
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            // The argument order in this call must match the parameter order, because the format
            // string has no names and only counts positions.
            IO.FormattedIO.PrintfAndFlush ("SQU %d,%d,%d,%d\n", repititions, startIndex, numberOfDataPoints, stepTime);
            
            PollInstrumentErrors ();
        }
    }
    
    /// <summary>
    /// Index with %d, then slew rate and load value with %0.15g. For example, (2, 0.5, 1.25) sends
    /// SQD 2,0.5,1.25.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSequence.SetLoadData (int index, double slewRate, double loadValue)
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            // Note that slewRate is written before loadValue, which is the reverse of the word
            // order in the method name.
            IO.FormattedIO.PrintfAndFlush ("SQD %d,%0.15g,%0.15g\n", index, slewRate, loadValue);
            
            PollInstrumentErrors ();
        }
    }
    
    /// <summary>
    /// Start and Stop differ only in the digit after SQC: Start sends 1 and Stop sends 0.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSequence.Start ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SQC 1\n");
            
            PollInstrumentErrors ();
        }
    }
    
    /// <summary>
    /// Sends SQC 0 with no reply read. In simulation it only polls.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSequence.Stop ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SQC 0\n");
            
            PollInstrumentErrors ();
        }
    }

    // IMiriFenStatus -------------------------------------------------------------------

    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenStatusQuestionable IMiriFenStatus.Questionable {
        // Returns this typed for the questionable-status register query.
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    // IMiriFenStatusQuestionable -------------------------------------------------------

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="0")]
    short IMiriFenStatusQuestionable.ConditionRegister {
        // Queries QUES and reads the reply with %d into a short, so a reply of 12 returns 12.
        // There is no try/catch here, unlike the sweep EndStepCount getters.
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Query state
                // --------------------
                short result;
                
                if (this.Session.InitOptions.SimulationEnabled) {
                    // Matches the attribute's "0" default, so simulation returns 0.
                    result = 0;
                    PollInstrumentErrors ();
                    return result;
                }
                
                IO.FormattedIO.PrintfAndFlush ("QUES\n");
                // %*t discards anything after the integer through the terminator, leaving nothing
                // for the next query to trip over.
                IO.FormattedIO.Scanf ("%d%*t", out result);
                
                PollInstrumentErrors ();
                return result;
            }
        }
    }
    #endregion

    #region IMiriFenSweep
    
    /// <summary>
    /// Returns this for the conductance sweep commands, which use the SWR prefix.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenSweepConductance IMiriFenSweep.Conductance {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    /// <summary>
    /// Returns this for the current sweep commands, which use the SWC prefix.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenSweepCurrent IMiriFenSweep.Current {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    /// <summary>
    /// Returns this for the power sweep commands, which use the SWP prefix.
    /// </summary>
    [DriverProperty (SuppressPollInstrumentErrors = true)]
    IMiriFenSweepPower IMiriFenSweep.Power {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
                return this;
            }
        }
    }

    // IMiriFenSweepConductance ---------------------------------------------------------
    
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSweepConductance.Configure (double startConductance, double endConductance, double endVoltage, 
                                               double conductanceStep, int stepTime)
    {
        // Sends four %0.15g values and then stepTime as an integer. For example, (0.1, 0.5, 12,
        // 0.05, 200) sends SWRSET 0.1,0.5,12,0.05,200.
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SWRSET %0.15g,%0.15g,%0.15g,%0.15g,%d\n", startConductance, endConductance, endVoltage, conductanceStep, stepTime);
            
            PollInstrumentErrors ();
        }
    }
    
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSweepConductance.ConfigureFine (double startVoltage, double conductanceStep)
    {
        // Sends SWRFSET with two values, so (5, 0.01) becomes SWRFSET 5,0.01.
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SWRFSET %0.15g,%0.15g\n", startVoltage, conductanceStep);
            
            PollInstrumentErrors ();
        }
    }
    
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="-1")]
    int IMiriFenSweepConductance.EndStepCount {
        // Reads the count from SWRRESSTP. A failed read and simulation both yield -1, so callers
        // cannot tell those cases apart from the value alone.
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Query state
                // --------------------
                int result;
                
                if (this.Session.InitOptions.SimulationEnabled) {
                    // Matches the attribute's "-1" default.
                    result = -1;
                    PollInstrumentErrors ();
                    return result;
                }
                
                IO.FormattedIO.PrintfAndFlush ("SWRRESSTP\n");
                try {
                    // %d reads the integer and %*t discards the rest of the line, so a reply of 8
                    // gives 8.
                    IO.FormattedIO.Scanf ("%d%*t", out result);
                }
                catch {
                    // Any exception from Scanf, not only a parse failure, lands here and becomes
                    // -1, after which the poll still runs.
                    result = -1;
                }
                
                PollInstrumentErrors ();
                return result;
            }
        }
    }
    
    [DriverMethod]
    [NimbusCompilerModified]
    string IMiriFenSweepConductance.GetStepResult (int step)
    {
        // Sends SWRRES with the step number, so step 4 sends SWRRES 4. The reply line is returned
        // as raw text for the caller to split, and the step is not checked against EndStepCount.
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Query state
            // --------------------
            string result;
            
            if (this.Session.InitOptions.SimulationEnabled) {
                result = string.Empty;
                PollInstrumentErrors ();
                return result;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SWRRES %d\n", step);
            IO.FormattedIO.Scanf ("%[^\n]%*t", out result);
            
            PollInstrumentErrors ();
            return result;
        }
    }
    
    /// <summary>
    /// Sends SWRSTART only. The driver does not check that Configure or ConfigureFine ran first.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSweepConductance.Start ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SWRSTART\n");
            
            PollInstrumentErrors ();
        }
    }

    // IMiriFenSweepCurrent -------------------------------------------------------------
    
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSweepCurrent.Configure (double startCurrent, double endCurrent, double endVoltage, 
                                           double currentStep, int stepTime)
    {
        // Uses the same five-value layout as the conductance sweep. For example, (1, 10, 2.5, 0.5,
        // 100) sends SWCSET 1,10,2.5,0.5,100.
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SWCSET %0.15g,%0.15g,%0.15g,%0.15g,%d\n", startCurrent, endCurrent, endVoltage, currentStep, stepTime);
            
            PollInstrumentErrors ();
        }
    }
    
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSweepCurrent.ConfigureTest (double maximumCurrent, double minimumCurrent)
    {
        // The maximum is written first, so (10, 2) sends SWCTSET 10,2. Swapping the arguments
        // swaps them on the wire.
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SWCTSET %0.15g,%0.15g\n", maximumCurrent, minimumCurrent);
            
            PollInstrumentErrors ();
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="-1")]
    int IMiriFenSweepCurrent.EndStepCount {
        // Reads SWCRESSTP with the same -1 fallback as the conductance sweep, both for a failed
        // Scanf and in simulation.
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Query state
                // --------------------
                int result;
                
                if (this.Session.InitOptions.SimulationEnabled) {
                    // In simulation the value is -1, which matches the Simulation attribute's
                    // Default of -1.
                    result = -1;
                    PollInstrumentErrors ();
                    return result;
                }
                
                IO.FormattedIO.PrintfAndFlush ("SWCRESSTP\n");
                try {
                    // Only the Scanf sits in the try, so a failure of the SWCRESSTP write itself
                    // is not turned into -1.
                    IO.FormattedIO.Scanf ("%d%*t", out result);
                }
                catch {
                    result = -1;
                }
                
                PollInstrumentErrors ();
                return result;
            }
        }
    }
    
    [DriverMethod]
    [NimbusCompilerModified]
    string IMiriFenSweepCurrent.GetPassFailResult ()
    {
        // Queries SWCTRES and returns the reply line unparsed, or an empty string in simulation.
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Query state
            // --------------------
            string result;
            
            if (this.Session.InitOptions.SimulationEnabled) {
                result = string.Empty;
                PollInstrumentErrors ();
                return result;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SWCTRES\n");
            IO.FormattedIO.Scanf ("%[^\n]%*t", out result);
            
            PollInstrumentErrors ();
            return result;
        }
    }
    
    [DriverMethod]
    [NimbusCompilerModified]
    string IMiriFenSweepCurrent.GetStepResult (int step)
    {
        // Sends SWCRES with the step number and returns the raw reply line.
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Query state
            // --------------------
            string result;
            
            if (this.Session.InitOptions.SimulationEnabled) {
                result = string.Empty;
                PollInstrumentErrors ();
                return result;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SWCRES %d\n", step);
            IO.FormattedIO.Scanf ("%[^\n]%*t", out result);
            
            PollInstrumentErrors ();
            return result;
        }
    }
    
    /// <summary>
    /// Sends SWCSTART and nothing else.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSweepCurrent.Start ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SWCSTART\n");
            
            PollInstrumentErrors ();
        }
    }

    // IMiriFenSweepPower ---------------------------------------------------------------
    
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSweepPower.Configure (double startPower, double endPower, double endVoltage, 
                                         double powerStep, int stepTime)
    {
        // Uses the same layout as the other two sweeps. For example, (50, 150, 12, 10, 500) sends
        // SWPSET 50,150,12,10,500.
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SWPSET %0.15g,%0.15g,%0.15g,%0.15g,%d\n", startPower, endPower, endVoltage, powerStep, stepTime);
            
            PollInstrumentErrors ();
        }
    }
    
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSweepPower.ConfigureTest (double maximumPower, double minimumPower)
    {
        // The maximum comes first, so (100, 20) sends SWPTSET 100,20.
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SWPTSET %0.15g,%0.15g\n", maximumPower, minimumPower);
            
            PollInstrumentErrors ();
        }
    }

    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="-1")]
    int IMiriFenSweepPower.EndStepCount {
        // Reads SWPRESSTP with the same try/catch fallback to -1 as the current and conductance
        // sweeps.
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Query state
                // --------------------
                int result;
                
                if (this.Session.InitOptions.SimulationEnabled) {
                    // The simulated -1 is the same sentinel that the catch below produces.
                    result = -1;
                    PollInstrumentErrors ();
                    return result;
                }
                
                IO.FormattedIO.PrintfAndFlush ("SWPRESSTP\n");
                try {
                    IO.FormattedIO.Scanf ("%d%*t", out result);
                }
                catch {
                    // Any exception from the read becomes -1 here, and the poll below still runs.
                    result = -1;
                }
                
                PollInstrumentErrors ();
                return result;
            }
        }
    }
    
    [DriverMethod]
    [NimbusCompilerModified]
    string IMiriFenSweepPower.GetPassFailResult ()
    {
        // Queries SWPTRES and returns the raw reply line.
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Query state
            // --------------------
            string result;
            
            if (this.Session.InitOptions.SimulationEnabled) {
                result = string.Empty;
                PollInstrumentErrors ();
                return result;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SWPTRES\n");
            IO.FormattedIO.Scanf ("%[^\n]%*t", out result);

            PollInstrumentErrors ();
            return result;
        }
    }
    
    [DriverMethod]
    [NimbusCompilerModified]
    string IMiriFenSweepPower.GetStepResult (int step)
    {
        // Sends SWPRES with the step number and returns the reply line as text.
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Query state
            // --------------------
            string result;
            
            if (this.Session.InitOptions.SimulationEnabled) {
                result = string.Empty;
                PollInstrumentErrors ();
                return result;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SWPRES %d\n", step);
            IO.FormattedIO.Scanf ("%[^\n]%*t", out result);
            
            PollInstrumentErrors ();
            return result;
        }
    }
    
    /// <summary>
    /// Sends SWPSTART only. In simulation it polls and returns.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSweepPower.Start ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SWPSTART\n");
            
            PollInstrumentErrors ();
        }
    }
    #endregion

    #region IMiriFenSystemLan
    
    /// <summary>
    /// Sends DIAG:COMM:LAN:FAC with no reply read.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSystemLan.RestoreFactorySettings ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("DIAG:COMM:LAN:FAC\n");
            
            PollInstrumentErrors ();
        }
    }
    
    /// <summary>
    /// Queries SYST:COMM:LAN:IP? and returns the first reply line unparsed. In simulation it
    /// returns an empty string.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="")]
    string IMiriFenSystemLan.IPAddress {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Query state
                // --------------------
                string result;
                
                if (this.Session.InitOptions.SimulationEnabled) {
                    result = String.Empty;
                    PollInstrumentErrors ();
                    return result;
                }
                
                IO.FormattedIO.PrintfAndFlush ("SYST:COMM:LAN:IP?\n");
                IO.FormattedIO.Scanf ("%[^\n]%*t", out result);
                
                PollInstrumentErrors ();
                return result;
            }
        }
    }
    
    /// <summary>
    /// Queries SYST:COMM:LAN:MAC? and returns the reply line as text, or an empty string in
    /// simulation.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="")]
    string IMiriFenSystemLan.MACAddress {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Query state
                // --------------------
                string result;
                
                if (this.Session.InitOptions.SimulationEnabled) {
                    result = String.Empty;
                    PollInstrumentErrors ();
                    return result;
                }
                
                IO.FormattedIO.PrintfAndFlush ("SYST:COMM:LAN:MAC?\n");
                IO.FormattedIO.Scanf ("%[^\n]%*t", out result);
                
                PollInstrumentErrors ();
                return result;
            }
        }
    }
    
    /// <summary>
    /// Queries SYST:COMM:LAN:HOST? and returns the first reply line unparsed.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="")]
    string IMiriFenSystemLan.Hostname {
        [NimbusCompilerModified]
        get {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Query state
                // --------------------
                string result;
                
                if (this.Session.InitOptions.SimulationEnabled) {
                    result = String.Empty;
                    PollInstrumentErrors ();
                    return result;
                }
                
                IO.FormattedIO.PrintfAndFlush ("SYST:COMM:LAN:HOST?\n");
                IO.FormattedIO.Scanf ("%[^\n]%*t", out result);
                
                PollInstrumentErrors ();
                return result;
            }
        }
    }
    
    /// <summary>
    /// Sends SYST:COMM:LAN:RES and reads nothing back.
    /// </summary>
    [DriverMethod]
    [NimbusCompilerModified]
    void IMiriFenSystemLan.Reset ()
    {
        using (AcquireLock ()) {
            CheckDisposed ();
            
            // Send command
            // --------------------
            if (this.Session.InitOptions.SimulationEnabled) {
                PollInstrumentErrors ();
                return;
            }
            
            IO.FormattedIO.PrintfAndFlush ("SYST:COMM:LAN:RES\n");
            
            PollInstrumentErrors ();
        }
    }
    #endregion

    #region IMiriFenLoadProtection
    
    /// <summary>
    /// Set-only. The bool is formatted with %s after ALMCOFF and is not stored.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="True")]
    bool IMiriFenLoadProtection.CurrentLimitProtectionEnabled {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("ALMCOFF %s\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    
    /// <summary>
    /// Set-only. The bool goes out with %s after ALMPOFF, and in simulation it is dropped.
    /// </summary>
    [DriverProperty]
    [Simulation (SimulationMode.ConstantValue, Default="True")]
    bool IMiriFenLoadProtection.PowerLimitProtectionEnabled {
        [NimbusCompilerModified]
        set {
            using (AcquireLock ()) {
                CheckDisposed ();
            
                // Write value
                // --------------------
                if (!this.Session.InitOptions.SimulationEnabled)
                    IO.FormattedIO.PrintfAndFlush ("ALMPOFF %s\n", value);
                
                PollInstrumentErrors ();
            }
        }
    }
    #endregion 
}
