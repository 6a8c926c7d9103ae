namespace EntLibRep.DataAccess.SQLServer
{
	/// <summary>
	/// SQL Server's number for an error raised by RAISERROR, and the states a procedure gives it.
	/// </summary>
	public static class ErrorCodes
	{
		public const int SqlUserRaisedError = 50000;
		public const byte ValidationError = 1;
		public const byte ConcurrencyViolationError = 2;
	}
}
