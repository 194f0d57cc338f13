// Stand-in for the IVI Foundation's Ivi.Driver shared component, which no registry here serves.
// It holds only the types and members that the MiriFen driver calls or implements.
using System;

namespace Ivi.Driver
{
	public enum LockType
	{
		None = 0,
		AppDomain = 1,
		Machine = 2,
	}

	public readonly struct PrecisionTimeSpan
	{
		readonly double milliseconds;

		/// <summary>
		/// Holds only a millisecond count as a double. The IVI.NET PrecisionTimeSpan has more
		/// members than this stub does.
		/// </summary>
		PrecisionTimeSpan( double milliseconds) => this.milliseconds = milliseconds;

		public static PrecisionTimeSpan FromMilliseconds( double milliseconds) => new PrecisionTimeSpan( milliseconds);

		public double TotalMilliseconds => milliseconds;
	}

	public class ErrorQueryResult
	{
		public ErrorQueryResult( int code, string message)
		{
			Code = code;
			Message = message;
		}

		public int Code { get; }
		public string Message { get; }
	}

	public class SelfTestResult
	{
		public SelfTestResult( int code, string message)
		{
			Code = code;
			Message = message;
		}

		public int Code { get; }
		public string Message { get; }
	}

	public class WarningEventArgs : EventArgs
	{
	}

	public class CoercionEventArgs : EventArgs
	{
	}

	public class InterchangeCheckWarningEventArgs : EventArgs
	{
	}

	public interface IIviDriverLock : IDisposable
	{
	}

	public interface IIviDriver
	{
		IIviDriverOperation DriverOperation { get; }
		IIviDriverIdentity Identity { get; }
		IIviDriverUtility Utility { get; }
		void Close();
	}

	public interface IIviComponentIdentity
	{
		string Description { get; }
		string Revision { get; }
		string Vendor { get; }
	}

	public interface IIviDriverIdentity : IIviComponentIdentity
	{
		string InstrumentManufacturer { get; }
		string InstrumentModel { get; }
		string InstrumentFirmwareRevision { get; }
		string Identifier { get; }
		int SpecificationMajorVersion { get; }
		int SpecificationMinorVersion { get; }
		string[] GetSupportedInstrumentModels();
		string[] GetGroupCapabilities();
	}

	public interface IIviDriverOperation
	{
		event EventHandler<WarningEventArgs> Warning;
		event EventHandler<CoercionEventArgs> Coercion;
		event EventHandler<InterchangeCheckWarningEventArgs> InterchangeCheckWarning;
		string LogicalName { get; }
		string IOResourceDescriptor { get; }
		bool Cache { get; set; }
		bool QueryInstrumentStatus { get; set; }
		bool RangeCheck { get; set; }
		bool Simulate { get; set; }
		string DriverSetup { get; }
		void ResetInterchangeCheck();
		void InvalidateAllAttributes();
	}

	public interface IIviDriverUtility
	{
		ErrorQueryResult ErrorQuery();
		SelfTestResult SelfTest();
		void Disable();
		void Reset();
		void ResetWithDefaults();
		IIviDriverLock Lock();
		IIviDriverLock Lock( PrecisionTimeSpan maxTime);
	}
}
