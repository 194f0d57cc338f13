using System;
using Ivi.Driver;
using Ivi.Visa;

namespace MindWorks.Nimbus
{
	/// <summary>
	/// The base of a driver: start-up, the VISA session, the driver lock and disposal.
	/// </summary>
	public abstract class Driver : IServiceProvider, IDisposable
	{
		System.Threading.Mutex driverLock;
		int ioTimeout;
		int openTimeout;
		int lockTimeout;
		bool disposed;

		internal Driver()
		{
		}

		internal string ResourceName { get; private set; }
		internal DriverSession Session { get; private set; }
		internal DefaultImplementation DefaultImplementation { get; private set; }
		protected IMessageBasedSession IO { get; private set; }
		internal IVisaSession VisaSession => IO;

		internal event EventHandler<WarningEventArgs> Warning;
		internal event EventHandler<CoercionEventArgs> Coercion;
		internal event EventHandler<InterchangeCheckWarningEventArgs> InterchangeCheckWarning;

		/// <summary>
		/// ioTimeout is set on the session, openTimeout bounds opening it, and lockTimeout is the
		/// longest wait for the driver lock. A simulated driver does no I/O.
		/// </summary>
		internal void Initialize( string resourceName, bool idQuery, bool reset, string options, LockType lockType, string accessKey,
			int ioTimeout, int openTimeout, int lockTimeout)
		{
			ResourceName = resourceName;
			this.ioTimeout = ioTimeout;
			this.openTimeout = openTimeout;
			this.lockTimeout = lockTimeout;
			Session = new DriverSession( new InitOptions( options));
			driverLock = DriverLock.Create( lockType, accessKey);
			DefaultImplementation = new DefaultImplementation( this);

			using (AcquireLock())
			{
				if (Session.InitOptions.SimulationEnabled)
				{
					Session.InstrumentModel = DefaultImplementation.Inherent.DefaultInstrumentModel;
					return;
				}
				try
				{
					InitializeIO();
					ClearIO();
					InitializeIdentification();
					if (idQuery && Array.IndexOf( DefaultImplementation.Inherent.GetSupportedInstrumentModels(), Session.InstrumentModel) < 0)
						throw new NotSupportedException( $"The instrument model '{Session.InstrumentModel}' is not supported by this driver.");
					if (reset)
						((IIviDriverUtility) this).Reset();
				}
				catch
				{
					Dispose();
					throw;
				}
			}
		}

		protected virtual void InitializeIO()
		{
			IO = (IMessageBasedSession) GlobalResourceManager.Open( ResourceName, AccessModes.None, openTimeout);
			IO.TimeoutMilliseconds = ioTimeout;
		}

		protected abstract void ClearIO();
		protected abstract void PollInstrumentErrors();
		protected abstract void InitializeIdentification();
		protected abstract void CleanupUnmanagedResources();

		/// <summary>
		/// Waits at most the lock timeout given at start-up, or the time given here, then throws
		/// TimeoutException.
		/// </summary>
		internal DriverLock AcquireLock( int? millisecondsTimeout = null) => new DriverLock( driverLock, millisecondsTimeout ?? lockTimeout);

		internal void CheckDisposed()
		{
			if (disposed)
				throw new ObjectDisposedException( GetType().Name);
		}

		public object GetService( Type serviceType) => serviceType.IsInstanceOfType( this) ? this : null;

		public void Dispose()
		{
			using (AcquireLock())
			{
				if (disposed)
					return;
				disposed = true;
				IO?.Dispose();
				CleanupUnmanagedResources();
			}
		}
	}
}
