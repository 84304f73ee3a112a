/*
 * Declares five sealed, serializable exception types that add no fields or behaviour of their own,
 * so callers can tell the failures apart only by catching a specific type. Each one has the three
 * usual public constructors and a private serialization constructor that passes straight to
 * Exception.
 */
using System;
using System.Runtime.Serialization;


namespace IXVEVO.ProactiveServices.ActionHandlers.Exceptions
{
    /// <summary>
    /// Both this attribute and the private constructor below are needed for formatter-based
    /// serialization; without either one, deserializing the exception throws.
    /// </summary>
    [Serializable]
    public sealed class ExecutionStoppedException : Exception
    {
        /// <summary>
        /// This can be private because the class is sealed; the formatter finds it by reflection
        /// and lets Exception restore its message, stack trace and inner exception.
        /// </summary>
        private ExecutionStoppedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// With no message given, Message returns the default text that Exception supplies.
        /// </summary>
        public ExecutionStoppedException() { }
        public ExecutionStoppedException(string message) : base(message) { }
        /// <summary>
        /// The inner exception is kept as InnerException, which keeps the original stack trace.
        /// </summary>
        public ExecutionStoppedException(string message, Exception innerException) : base(message, innerException) { }
    }

    [Serializable]
    public sealed class InvalidValuesOnCompleteException : Exception
    {
        /// <summary>
        /// Works like the ExecutionStoppedException constructor; there is no extra state to
        /// restore.
        /// </summary>
        private InvalidValuesOnCompleteException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public InvalidValuesOnCompleteException() { }
        public InvalidValuesOnCompleteException(string message) : base(message) { }
        public InvalidValuesOnCompleteException(string message, Exception innerException) : base(message, innerException) { }
    }

    [Serializable]
    public sealed class WrongCountsOnCompleteException : Exception
    {
        /// <summary>
        /// Same base-only restore; if a field is ever added, it must be written and read here too.
        /// </summary>
        private WrongCountsOnCompleteException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public WrongCountsOnCompleteException() { }
        public WrongCountsOnCompleteException(string message) : base(message) { }
        public WrongCountsOnCompleteException(string message, Exception innerException) : base(message, innerException) { }
    }


	[Serializable]
    public sealed class SpoolerRunningException : Exception
    {
        /// <summary>
        /// Passes straight to the base serialization constructor, like the others.
        /// </summary>
        private SpoolerRunningException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public SpoolerRunningException() { }
        public SpoolerRunningException(string message) : base(message) { }
        public SpoolerRunningException(string message, Exception innerException) : base(message, innerException) { }
    }

	[Serializable]
    public sealed class NoAdminRightsException : Exception
    {
        /// <summary>
        /// Same private serialization path, with only base state restored.
        /// </summary>
        private NoAdminRightsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public NoAdminRightsException() { }
        public NoAdminRightsException(string message) : base(message) { }
        public NoAdminRightsException(string message, Exception innerException) : base(message, innerException) { }
    }

}
