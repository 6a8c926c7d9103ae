/*
 * An exception for data-access failures that can carry the object being processed when the failure
 * happened, alongside the standard message, inner-exception and serialization constructors.
 */
using System;

namespace EntLibRepositoryGen.Data
{
    public class SqlDataException : Exception
    {
        /// <summary>
        /// Set only by the message-and-object constructor or the property setter; every other
        /// constructor leaves it null.
        /// </summary>
        private object failedObject;

        public object FailedObject
        {
            get => failedObject;
            set => failedObject = value;
        }

        public SqlDataException()
        {
        }

        public SqlDataException(string message) : base(message)
        {
        }

        public SqlDataException(string message, object failedObject) : base(message)
        {
            this.failedObject = failedObject;
        }

        public SqlDataException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        public SqlDataException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
