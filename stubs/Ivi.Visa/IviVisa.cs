// Stand-in for the IVI Foundation's Ivi.Visa shared component, which no registry here serves.
// It holds only the interfaces that the MiriFen driver names.
using System;

namespace Ivi.Visa
{
	public interface IVisaSession : IDisposable
	{
		int TimeoutMilliseconds { get; set; }
	}

	public interface IMessageBasedSession : IVisaSession
	{
		IMessageBasedFormattedIO FormattedIO { get; }
		IMessageBasedRawIO RawIO { get; }
	}

	public interface ITcpipSocketSession : IMessageBasedSession
	{
		byte TerminationCharacter { get; set; }
		bool TerminationCharacterEnabled { get; set; }
	}

	public interface IMessageBasedFormattedIO
	{
		void PrintfAndFlush( string format, params object[] args);
		void Scanf<T>( string format, out T result);
		void WriteLine( string data);
		string ReadLine();
	}

	public interface IMessageBasedRawIO
	{
		void Write( byte[] buffer);
		void Write( string buffer);
		byte[] Read();
		string ReadString();
	}
}
