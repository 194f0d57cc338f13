namespace MindWorks.Nimbus
{
	/// <summary>
	/// Sets a session's timeout for the life of this object and puts the old one back on Dispose.
	/// </summary>
	sealed class VisaTimeoutManager : System.IDisposable
	{
		readonly Ivi.Visa.IVisaSession session;
		readonly int previousTimeout;

		public VisaTimeoutManager( Ivi.Visa.IVisaSession session, int milliseconds)
		{
			this.session = session;
			previousTimeout = session.TimeoutMilliseconds;
			session.TimeoutMilliseconds = milliseconds;
		}

		public void Dispose() => session.TimeoutMilliseconds = previousTimeout;
	}
}
