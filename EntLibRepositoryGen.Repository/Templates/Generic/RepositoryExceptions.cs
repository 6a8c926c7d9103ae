/*
 * Declares the repositories' exceptions: a validation failure that carries the entity property
 * name, a concurrency violation, and a general failure that reuses its inner exception's message.
 */
using System;

namespace EntLibRep.DataAccess.Generic
{
	/// <summary>
	/// A procedure rejected a value; PropertyName names the entity property it came from.
	/// </summary>
	public class RepositoryValidationException : Exception
	{
		private string propertyName;

		public string PropertyName
		{
			get { return propertyName; }
		}

		public RepositoryValidationException(string propertyName, string message, Exception innerException)
			: base(message, innerException)
		{
			this.propertyName = propertyName;
		}
	}

	public class ConcurrencyViolationException : Exception
	{
		public ConcurrencyViolationException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}

	public class RepositoryFailureException : Exception
	{
		/// <summary>
		/// innerException must not be null, because its Message is read in the base call.
		/// </summary>
		public RepositoryFailureException(Exception innerException)
			: base(innerException.Message, innerException)
		{
		}
	}
}
