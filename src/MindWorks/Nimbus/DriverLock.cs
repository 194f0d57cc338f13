using System.Threading;

namespace MindWorks.Nimbus
{
	/// <summary>
	/// One hold on a driver lock, released on Dispose. The lock is a mutex, so the thread that holds
	/// it may take it again. LockType.None gives each driver its own, AppDomain one per access key in
	/// the process, Machine a named system mutex per access key.
	/// </summary>
	sealed class DriverLock : Ivi.Driver.IIviDriverLock
	{
		static readonly System.Collections.Concurrent.ConcurrentDictionary<string, Mutex> appDomainLocks = new System.Collections.Concurrent.ConcurrentDictionary<string, Mutex>();

		readonly Mutex mutex;
		int released;

		public DriverLock( Mutex mutex, int millisecondsTimeout)
		{
			this.mutex = mutex;
			try
			{
				if (!mutex.WaitOne( millisecondsTimeout))
					throw new System.TimeoutException( $"The driver lock was not free within {millisecondsTimeout} ms.");
			}
			catch (AbandonedMutexException)
			{
				// The lock is ours: a thread that held it ended without releasing it.
			}
		}

		public static Mutex Create( Ivi.Driver.LockType lockType, string accessKey) => lockType switch
		{
			Ivi.Driver.LockType.AppDomain => appDomainLocks.GetOrAdd( accessKey ?? string.Empty, _ => new Mutex()),
			Ivi.Driver.LockType.Machine => new Mutex( false, @"Global\MindWorks.Nimbus." + accessKey),
			_ => new Mutex(),
		};

		public void Dispose()
		{
			if (Interlocked.Exchange( ref released, 1) == 0)
				mutex.ReleaseMutex();
		}
	}
}
