// Stand-in for the IVI Foundation's Ivi.Visa shared component, which no registry here serves:
// a VISA TCP/IP socket session ("TCPIP[board]::host::port::SOCKET") over a plain TCP connection,
// with the formatted and raw I/O that the MiriFen driver calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Ivi.Visa
{
	public enum AccessModes
	{
		None = 0,
	}

	public static class GlobalResourceManager
	{
		public static IVisaSession Open( string resourceName, AccessModes accessModes, int openTimeout)
		{
			var match = Regex.Match( resourceName ?? "", @"^TCPIP\d*::([^:]+)::(\d+)::SOCKET$", RegexOptions.IgnoreCase);
			// Only TCP/IP socket resources open in this stub, while the Ivi.Visa resource manager
			// also opens INSTR and other kinds of resource.
			if (!match.Success)
				throw new ArgumentException( $"'{resourceName}' is not a TCP/IP socket resource (TCPIP[board]::host::port::SOCKET).", nameof( resourceName));

			var socket = new Socket( SocketType.Stream, ProtocolType.Tcp) { NoDelay = true };
			try
			{
				using var timeout = new CancellationTokenSource( openTimeout);
				socket.ConnectAsync( match.Groups[1].Value, int.Parse( match.Groups[2].Value), timeout.Token).AsTask().GetAwaiter().GetResult();
			}
			catch (OperationCanceledException)
			{
				socket.Dispose();
				throw new TimeoutException( $"Opening '{resourceName}' took longer than {openTimeout} ms.");
			}
			catch
			{
				socket.Dispose();
				throw;
			}
			return new TcpipSocketSession( socket) { TimeoutMilliseconds = 2000 };
		}
	}

	sealed class TcpipSocketSession : ITcpipSocketSession, IMessageBasedFormattedIO, IMessageBasedRawIO
	{
		readonly Socket socket;
		readonly List<byte> pending = new List<byte>();

		internal TcpipSocketSession( Socket socket) => this.socket = socket;

		public int TimeoutMilliseconds
		{
			get => socket.ReceiveTimeout;
			set => socket.ReceiveTimeout = socket.SendTimeout = value;
		}

		public byte TerminationCharacter { get; set; } = 0xA;
		public bool TerminationCharacterEnabled { get; set; }
		public IMessageBasedFormattedIO FormattedIO => this;
		public IMessageBasedRawIO RawIO => this;

		public void Dispose() => socket.Dispose();

		// Formatted I/O ---------------------------------------------------------------

		public void PrintfAndFlush( string format, params object[] args)
		{
			int next = 0;
			// Only %s, %d and %0.15g are replaced in this stub, and other specifiers are sent as
			// written, while Ivi.Visa formatted I/O takes the full printf set.
			Write( Regex.Replace( format, @"%(s|d|0\.15g)", m => Format( m.Groups[1].Value, args[next++])));
		}

		static string Format( string specifier, object arg) => specifier switch
		{
			"s" => Convert.ToString( arg, CultureInfo.InvariantCulture),
			"d" => Convert.ToInt64( arg, CultureInfo.InvariantCulture).ToString( CultureInfo.InvariantCulture),
			_ => arg is Enum ? Convert.ToInt64( arg, CultureInfo.InvariantCulture).ToString( CultureInfo.InvariantCulture)
				: Convert.ToDouble( arg, CultureInfo.InvariantCulture).ToString( "G15", CultureInfo.InvariantCulture),
		};

		public void Scanf<T>( string format, out T result)
		{
			var line = ReadLine();
			string text = line;
			if (!format.StartsWith( "%[^\n]", StringComparison.Ordinal))
			{
				var pattern = format.StartsWith( "%d", StringComparison.Ordinal) ? @"^\s*[-+]?\d+" : @"^\s*[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?";
				var match = Regex.Match( line, pattern);
				if (!match.Success)
					throw new FormatException( $"The reply '{line}' does not fit '{format}'.");
				text = match.Value.Trim();
			}
			result = (T) Convert.ChangeType( text, typeof( T), CultureInfo.InvariantCulture);
		}

		public void WriteLine( string data) => Write( data + "\n");

		public string ReadLine() => Encoding.ASCII.GetString( ReadThrough( (byte) '\n')).TrimEnd( '\n');

		// Raw I/O ---------------------------------------------------------------------

		public void Write( byte[] buffer)
		{
			ArgumentNullException.ThrowIfNull( buffer);
			Transfer( () => socket.Send( buffer));
		}

		public void Write( string buffer) => Write( Encoding.ASCII.GetBytes( buffer));

		public byte[] Read() => ReadThrough( TerminationCharacterEnabled ? TerminationCharacter : null);

		public string ReadString() => Encoding.ASCII.GetString( Read());

		// Reads through the terminator, or returns what one receive brings when there is none.
		byte[] ReadThrough( byte? terminator)
		{
			while (true)
			{
				int end = terminator is byte t ? pending.IndexOf( t) : pending.Count - 1;
				if (end >= 0)
				{
					var data = pending.GetRange( 0, end + 1).ToArray();
					pending.RemoveRange( 0, end + 1);
					return data;
				}
				var buffer = new byte[4096];
				int count = Transfer( () => socket.Receive( buffer));
				if (count == 0)
					throw new System.IO.IOException( "The instrument closed the connection.");
				pending.AddRange( new ArraySegment<byte>( buffer, 0, count));
			}
		}

		int Transfer( Func<int> transfer)
		{
			try
			{
				return transfer();
			}
			catch (SocketException e) when (e.SocketErrorCode == SocketError.TimedOut)
			{
				// This stub throws System.TimeoutException, where Ivi.Visa throws its
				// IOTimeoutException.
				throw new TimeoutException( $"The I/O operation did not finish within {TimeoutMilliseconds} ms.", e);
			}
		}
	}
}
