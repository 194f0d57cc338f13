/*
 * The public driver surface for an instrument. IMiriFen is the root, and each of its get-only
 * properties returns a subsystem interface, which may nest further interfaces, as in
 * Load.Protection or DynamicMode.Time.Step3. Most settings are write-only properties, so callers
 * cannot read back what they wrote through this API. Readings come back as doubles from Measure
 * methods, and sweep results come back as strings. In every enum here, each member's Command
 * attribute string is the decimal form of its integer value; for example, CurrentRange.Low = 3
 * carries "3".
 */
namespace Torvalio.MiriFen
{
	/// <summary>
	/// The members start at 1, so default(BandLimit), which is 0, matches no declared member and no
	/// command token.
	/// </summary>
	public enum BandLimit
	{
		[MindWorks.Nimbus.Command("1")]
		Full = 1,
		[MindWorks.Nimbus.Command("2")]
		Limit20MHz = 2,
	}
}
namespace Torvalio.MiriFen
{
	/// <summary>
	/// Like BandLimit, this enum has no zero member, so an uninitialised field holds an undeclared
	/// value.
	/// </summary>
	public enum ConstantCurrentVoltageRange
	{
		[MindWorks.Nimbus.Command("1")]
		High = 1,
		[MindWorks.Nimbus.Command("2")]
		Low = 2,
	}
}
namespace Torvalio.MiriFen
{
	/// <summary>
	/// Auto is the zero member, so an uninitialised CurrentRange means Auto. The same enum is
	/// passed to MeasureCurrentAtRange and MeasureSimplifiedCurrent and assigned to
	/// Load.CurrentRange.
	/// </summary>
	public enum CurrentRange
	{
		[MindWorks.Nimbus.Command("0")]
		Auto = 0,
		[MindWorks.Nimbus.Command("1")]
		High = 1,
		[MindWorks.Nimbus.Command("2")]
		Medium = 2,
		[MindWorks.Nimbus.Command("3")]
		Low = 3,
	}
}
namespace Torvalio.MiriFen
{
	/// <summary>
	/// Only Noise.MeasureDCVoltage takes this enum. Auto is zero and therefore the default.
	/// </summary>
	public enum DCVoltageRange
	{
		[MindWorks.Nimbus.Command("0")]
		Auto = 0,
		[MindWorks.Nimbus.Command("1")]
		Range6Volt = 1,
		[MindWorks.Nimbus.Command("2")]
		Range60V = 2,
		[MindWorks.Nimbus.Command("3")]
		Range500V = 3,
	}
}
namespace Torvalio.MiriFen
{
	/// <summary>
	/// Assigned only through the write-only Measurement.DisplayPosition. Top is zero.
	/// </summary>
	public enum DisplayPosition
	{
		[MindWorks.Nimbus.Command("0")]
		Top = 0,
		[MindWorks.Nimbus.Command("1")]
		Middle = 1,
		[MindWorks.Nimbus.Command("2")]
		Bottom = 2,
	}
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// This root only navigates. Every member is a getter that returns a subsystem, so all device
    /// work happens on the returned objects.
    /// </summary>
    public interface IMiriFen
    {
        IMiriFenSystem System { get; }
        IMiriFenDynamicMode DynamicMode { get; }
        IMiriFenLoad Load { get; }
        IMiriFenMeasurement Measurement { get; }
        IMiriFenSequence Sequence { get; }
        IMiriFenStatus Status { get; }
        IMiriFenSweep Sweep { get; }
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// Start, StartSingle, StartFrequencyMode and Abort take no arguments. The per-step values are
    /// written separately through the Frequency and Time properties.
    /// </summary>
    public interface IMiriFenDynamicMode
    {
        void Abort();
        void Start();
        void StartSingle();
        void StartFrequencyMode();
        IMiriFenDynamicModeFrequency Frequency { get; }
        IMiriFenDynamicModeTime Time { get; }
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// Period and DutyCycle are write-only doubles with no units stated in this interface. Each of
    /// the two steps has a load value and a slew rate.
    /// </summary>
    public interface IMiriFenDynamicModeFrequency
    {
        double Period { set; }
        double DutyCycle { set; }
        IMiriFenDynamicModeFrequencyStep1 Step1 { get; }
        IMiriFenDynamicModeFrequencyStep2 Step2 { get; }
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// Step1 and Step2 have the same members but are distinct types, so one cannot be passed where
    /// the other is expected.
    /// </summary>
    public interface IMiriFenDynamicModeFrequencyStep1
    {
        double Load { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenDynamicModeFrequencyStep2
    {
        double Load { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// There are sixteen step properties, each of its own interface type. Members are looked up by
    /// name, not by declaration order, so Step12 appearing before Step11 has no effect on callers.
    /// </summary>
    public interface IMiriFenDynamicModeTime
    {
        IMiriFenDynamicModeTimeStep1 Step1 { get; }
        IMiriFenDynamicModeTimeStep2 Step2 { get; }
        IMiriFenDynamicModeTimeStep3 Step3 { get; }
        IMiriFenDynamicModeTimeStep4 Step4 { get; }
        IMiriFenDynamicModeTimeStep5 Step5 { get; }
        IMiriFenDynamicModeTimeStep6 Step6 { get; }
        IMiriFenDynamicModeTimeStep7 Step7 { get; }
        IMiriFenDynamicModeTimeStep8 Step8 { get; }
        IMiriFenDynamicModeTimeStep9 Step9 { get; }
        IMiriFenDynamicModeTimeStep10 Step10 { get; }
        IMiriFenDynamicModeTimeStep12 Step12 { get; }
        IMiriFenDynamicModeTimeStep11 Step11 { get; }
        IMiriFenDynamicModeTimeStep13 Step13 { get; }
        IMiriFenDynamicModeTimeStep14 Step14 { get; }
        IMiriFenDynamicModeTimeStep15 Step15 { get; }
        IMiriFenDynamicModeTimeStep16 Step16 { get; }
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// All sixteen time-step interfaces declare the same three write-only members (Load, Dwell,
    /// SlewRate) and share no common base interface in this code. A helper that fills any step
    /// therefore needs one overload per step type or late binding.
    /// </summary>
    public interface IMiriFenDynamicModeTimeStep1
    {
        double Load { set; }
        double Dwell { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenDynamicModeTimeStep10
    {
        double Load { set; }
        double Dwell { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenDynamicModeTimeStep11
    {
        double Load { set; }
        double Dwell { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenDynamicModeTimeStep12
    {
        double Load { set; }
        double Dwell { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenDynamicModeTimeStep13
    {
        double Load { set; }
        double Dwell { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenDynamicModeTimeStep14
    {
        double Load { set; }
        double Dwell { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenDynamicModeTimeStep15
    {
        double Load { set; }
        double Dwell { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenDynamicModeTimeStep16
    {
        double Load { set; }
        double Dwell { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenDynamicModeTimeStep2
    {
        double Load { set; }
        double Dwell { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenDynamicModeTimeStep3
    {
        double Load { set; }
        double Dwell { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenDynamicModeTimeStep4
    {
        double Load { set; }
        double Dwell { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenDynamicModeTimeStep5
    {
        double Load { set; }
        double Dwell { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenDynamicModeTimeStep6
    {
        double Load { set; }
        double Dwell { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenDynamicModeTimeStep7
    {
        double Load { set; }
        double Dwell { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenDynamicModeTimeStep8
    {
        double Load { set; }
        double Dwell { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenDynamicModeTimeStep9
    {
        double Load { set; }
        double Dwell { set; }
        double SlewRate { set; }
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// Every setting here is write-only. CurrentRange accepts Auto (zero), while VoltageRange uses
    /// ConstantCurrentVoltageRange, whose members start at 1.
    /// </summary>
    public interface IMiriFenLoad
    {
        double ConstantCurrent { set; }
        double ConstantPower { set; }
        double ConstantResistance { set; }
        double ConstantVoltage { set; }
        double CurrentAt10V { set; }
        double CurrentLimit { set; }
        CurrentRange CurrentRange { set; }
        bool Enabled { set; }
        double ResponseTime { set; }
        double SlewRate { set; }
        ConstantCurrentVoltageRange VoltageRange { set; }
        IMiriFenLoadSwitching Switching { get; }
        IMiriFenLoadProtection Protection { get; }
        /// <summary>
        /// Takes no parameters, unlike the value-carrying setters above it.
        /// </summary>
        void SetShortCircuit();
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// Two write-only switches, one for current-limit protection and one for power-limit
    /// protection.
    /// </summary>
    public interface IMiriFenLoadProtection
    {
        bool CurrentLimitProtectionEnabled { set; }
        bool PowerLimitProtectionEnabled { set; }
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// Mode takes ModeSwitching, where Disabled is zero and the default; PreconditionVoltage is a
    /// write-only double.
    /// </summary>
    public interface IMiriFenLoadSwitching
    {
        ModeSwitching Mode { set; }
        double PreconditionVoltage { set; }
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// Of the current readings, MeasureCurrentAtRange and MeasureSimplifiedCurrent take a
    /// CurrentRange, while MeasureCurrent does not. Mode and SampleRate are write-only.
    /// </summary>
    public interface IMiriFenMeasurement
    {
        DisplayPosition DisplayPosition { set; }
        double MeasureCurrentAtRange(CurrentRange range);
        double MeasureCurrent();
        double MeasurePower();
        double MeasureSimplifiedCurrent(CurrentRange range);
        double MeasureSimplifiedPower();
        double MeasureVoltage();
        MeasurementMode Mode { set; }
        SampleRate SampleRate { set; }
        IMiriFenMeasurementNoise Noise { get; }
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// The range enums differ by reading: MeasureDCVoltage takes DCVoltageRange, while
    /// MeasureNoiseVoltage and MeasureRippleVoltage share NoiseVoltageRange. MeasurePower takes no
    /// range.
    /// </summary>
    public interface IMiriFenMeasurementNoise
    {
        MeasurementAveraging Averaging { set; }
        BandLimit BandLimit { set; }
        double MeasureDCVoltage(DCVoltageRange range);
        NoiseFilter Filter { set; }
        double MeasureNoiseVoltage(NoiseVoltageRange range);
        double MeasureRippleVoltage(NoiseVoltageRange range);
        double MeasurePower();
        double Ratio { set; }
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// Configure takes four plain ints, so nothing in the signature stops arguments from being
    /// swapped. A caller using named arguments must spell the first one repititions, exactly as
    /// declared.
    /// </summary>
    public interface IMiriFenSequence
    {
        void Initialize();
        void Configure(int repititions, int startIndex, int numberOfDataPoints, int stepTime);
        /// <summary>
        /// Each data point is addressed by an integer index and carries a slew rate followed by a
        /// load value, in that parameter order.
        /// </summary>
        void SetLoadData(int index, double slewRate, double loadValue);
        void Start();
        void Stop();
    }
}
namespace Torvalio.MiriFen
{
    public interface IMiriFenStatus
    {
        IMiriFenStatusQuestionable Questionable { get; }
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// ConditionRegister is a signed 16-bit value, so when bit 15 is set the result reads as
    /// negative; bit 15 alone gives -32768. Cast to ushort or mask with 0xFFFF before testing bits.
    /// </summary>
    public interface IMiriFenStatusQuestionable
    {
        short ConditionRegister { get; }
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// Groups three sweep kinds. Each kind is configured, started, and then read back per step.
    /// </summary>
    public interface IMiriFenSweep
    {
        IMiriFenSweepConductance Conductance { get; }
        IMiriFenSweepCurrent Current { get; }
        IMiriFenSweepPower Power { get; }
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// Unlike the Current and Power sweeps, this one has ConfigureFine and no pass/fail result.
    /// GetStepResult returns a string that the caller must parse.
    /// </summary>
    public interface IMiriFenSweepConductance
    {
        void Configure(double startConductance, double endConductance, double endVoltage, double conductanceStep, int stepTime);
        void ConfigureFine(double startVoltage, double conductanceStep);
        int EndStepCount { get; }
        string GetStepResult(int step);
        void Start();
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// ConfigureTest takes the maximum before the minimum, so swapped limits compile without any
    /// error.
    /// </summary>
    public interface IMiriFenSweepCurrent
    {
        void Configure(double startCurrent, double endCurrent, double endVoltage, double currentStep, int stepTime);
        void ConfigureTest(double maximumCurrent, double minimumCurrent);
        int EndStepCount { get; }
        string GetPassFailResult();
        string GetStepResult(int step);
        void Start();
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// Has the same shape as the current sweep, with ConfigureTest ordered maximum first and then
    /// minimum.
    /// </summary>
    public interface IMiriFenSweepPower
    {
        void Configure(double startPower, double endPower, double endVoltage, double powerStep, int stepTime);
        void ConfigureTest(double maximumPower, double minimumPower);
        int EndStepCount { get; }
        string GetPassFailResult();
        string GetStepResult(int step);
        void Start();
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// FirmwareVersion and SerialNumber are read-only strings. LxiIdentifyEnabled, MasterSlaveMode
    /// and UserDefinedOutputEnabled are write-only.
    /// </summary>
    public interface IMiriFenSystem
    {
        IMiriFenSystemIO IO { get; }
        void Clear();
        string FirmwareVersion { get; }
        bool LxiIdentifyEnabled { set; }
        void Initialize();
        void ResetAlarm();
        MasterSlaveMode MasterSlaveMode { set; }
        string SerialNumber { get; }
        bool UserDefinedOutputEnabled { set; }
        IMiriFenSystemLan Lan { get; }
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// Raw byte and string access sits alongside DirectIO, which exposes the VISA formatted I/O
    /// object. IOTimeout is the only readable and writable member here.
    /// </summary>
    public interface IMiriFenSystemIO
    {
        Ivi.Driver.PrecisionTimeSpan IOTimeout { get; set; }
        byte[] ReadBytes();
        string ReadString();
        /// <summary>
        /// The parameter is capitalised as Buffer, and WriteString's parameter as Data; named
        /// arguments must match this spelling.
        /// </summary>
        void WriteBytes( byte[] Buffer);
        void WriteString( string Data);
        Ivi.Visa.IMessageBasedFormattedIO DirectIO { get; }
    }
}
namespace Torvalio.MiriFen
{
    /// <summary>
    /// Offers three read-only identity strings (IPAddress, MACAddress, Hostname) and two
    /// parameterless actions.
    /// </summary>
    public interface IMiriFenSystemLan
    {
        void RestoreFactorySettings();
        string IPAddress { get; }
        string MACAddress { get; }
        string Hostname { get; }
        void Reset();
    }
}
namespace Torvalio.MiriFen
{
	/// <summary>
	/// Off is zero and therefore the default value.
	/// </summary>
	public enum MasterSlaveMode
	{
		[MindWorks.Nimbus.Command("0")]
		Off = 0,
		[MindWorks.Nimbus.Command("1")]
		Master = 1,
		[MindWorks.Nimbus.Command("2")]
		Multi = 2,
	}
}
namespace Torvalio.MiriFen
{
	/// <summary>
	/// The command tokens are 0 and 1, not the sample counts; ThreeTimesSample sends "1".
	/// </summary>
	public enum MeasurementAveraging
	{
		[MindWorks.Nimbus.Command("0")]
		OneTimeSample = 0,
		[MindWorks.Nimbus.Command("1")]
		ThreeTimesSample = 1,
	}
}
namespace Torvalio.MiriFen
{
	/// <summary>
	/// FreeRun is zero and therefore the default.
	/// </summary>
	public enum MeasurementMode
	{
		[MindWorks.Nimbus.Command("0")]
		FreeRun = 0,
		[MindWorks.Nimbus.Command("1")]
		Single = 1,
	}
}
namespace Torvalio.MiriFen
{
	/// <summary>
	/// Disabled is zero and the default even though it is declared second. Values 1 to 4 cover
	/// voltage rising and 5 to 8 cover voltage falling.
	/// </summary>
	public enum ModeSwitching
	{
		/// <summary>
		/// Constant resistance during voltage rising
		/// </summary>
		[MindWorks.Nimbus.Command("1")]
		ConstantResistanceDuringVoltageRising = 1,
		[MindWorks.Nimbus.Command("0")]
		Disabled = 0,
		/// <summary>
		/// Constant Voltage during voltage rising
		/// </summary>
		[MindWorks.Nimbus.Command("2")]
		ConstantVoltageDuringVoltageRising = 2,
		/// <summary>
		/// Constant Power during voltage rising
		/// </summary>
		[MindWorks.Nimbus.Command("3")]
		ConstantPowerDuringVoltageRising = 3,
		/// <summary>
		/// Load Off during voltage rising
		/// </summary>
		[MindWorks.Nimbus.Command("4")]
		LoadOffDuringVoltageRising = 4,
		/// <summary>
		/// Constant resistance during voltage falling
		/// </summary>
		[MindWorks.Nimbus.Command("5")]
		ConstantResistanceDuringVoltageFalling = 5,
		/// <summary>
		/// Constant Voltage during voltage falling
		/// </summary>
		[MindWorks.Nimbus.Command("6")]
		ConstantVoltageDuringVoltageFalling = 6,
		/// <summary>
		/// Constant Power during voltage falling
		/// </summary>
		[MindWorks.Nimbus.Command("7")]
		ConstantPowerDuringVoltageFalling = 7,
		/// <summary>
		/// Load Off during voltage falling
		/// </summary>
		[MindWorks.Nimbus.Command("8")]
		LoadOffDuringVoltageFalling = 8,
	}
}
namespace Torvalio.MiriFen
{
	/// <summary>
	/// The members start at 1, so the zero default matches no declared filter or token.
	/// </summary>
	public enum NoiseFilter
	{
		[MindWorks.Nimbus.Command("1")]
		Thru50Hz = 1,
		[MindWorks.Nimbus.Command("2")]
		HighPass = 2,
		[MindWorks.Nimbus.Command("3")]
		LowPass = 3,
		[MindWorks.Nimbus.Command("4")]
		HighPassAndLowPass = 4,
	}
}
namespace Torvalio.MiriFen
{
	/// <summary>
	/// Auto is zero. Range300mV sends "1" and Range3V sends "2".
	/// </summary>
	public enum NoiseVoltageRange
	{
		[MindWorks.Nimbus.Command("0")]
		Auto = 0,
		[MindWorks.Nimbus.Command("1")]
		Range300mV = 1,
		[MindWorks.Nimbus.Command("2")]
		Range3V = 2,
	}
}
namespace Torvalio.MiriFen
{
	/// <summary>
	/// The token is an index, not the frequency: Hz50 sends "0" and Hz60 sends "1".
	/// </summary>
	public enum SampleRate
	{
		[MindWorks.Nimbus.Command("0")]
		Hz50 = 0,
		[MindWorks.Nimbus.Command("1")]
		Hz60 = 1,
	}
}
