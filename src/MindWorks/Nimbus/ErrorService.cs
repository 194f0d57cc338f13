namespace MindWorks.Nimbus
{
	/// <summary>
	/// Builds the exceptions that the driver throws; the caller throws them.
	/// </summary>
	static class ErrorService
	{
		public static System.Exception UnexpectedResponse( string message) => new System.IO.InvalidDataException( message);

		public static System.Exception OperationNotAvailableInSimulationMode( string name) =>
			new System.NotSupportedException( $"{name} is not available in simulation mode.");
	}
}
