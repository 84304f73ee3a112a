/*
 * Defines the sealed, serializable exceptions that actions throw for an invalid or missing
 * parameter, a missing message, a missing source, too little disk space or no Internet connection.
 * Each has the usual three constructors and a private one for deserialization. The parameter,
 * message and source exceptions add overloads that store the offending name or value in
 * Exception.Data under fixed keys, so handlers can read the values back from Data.
 */
using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.ActionHandlers.Exceptions
{
    /// <summary>
    /// A parameter of an action has a value the action cannot use.
    /// </summary>
    [Serializable]
    public sealed class ParameterInvalidException : Exception
    {
        /// <summary>
        /// The runtime reaches this private constructor through reflection when it deserializes the
        /// exception.
        /// </summary>
        private ParameterInvalidException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ParameterInvalidException() { }
        public ParameterInvalidException(string message) : base(message) { }
        public ParameterInvalidException(string message, Exception innerException) : base(message, innerException) { }
        public ParameterInvalidException(string message, Exception innerException, string parameterName, string parameterValue)
            : base(message, innerException)
        {
            // Data is new at this point, so neither key can clash; a null name or value is stored
            // as null.
            Data.Add("parameterName", parameterName);
            Data.Add("parameterValue", parameterValue);
        }
        /// <summary>
        /// Element 0 is the name and element 1, when present, the value. For example, {"Source"}
        /// stores a null value and elements past index 1 are ignored, while an empty array throws
        /// IndexOutOfRangeException before the base constructor runs.
        /// </summary>
        public ParameterInvalidException(string message, Exception innerException, string[] parameterNameAndValue)
            : this(message, innerException, parameterNameAndValue[0], parameterNameAndValue.Length > 1 ? parameterNameAndValue[1] : null)
        {
        }
    }

    /// <summary>
    /// A parameter that the action requires is missing.
    /// </summary>
    [Serializable]
    public sealed class ParameterMissingException : Exception
    {
        private ParameterMissingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ParameterMissingException() { }
        public ParameterMissingException(string message) : base(message) { }
        public ParameterMissingException(string message, Exception innerException) : base(message, innerException) { }
        public ParameterMissingException(string message, Exception innerException, string parameterName)
            : base(message, innerException)
        {
            // Stores the name of the missing parameter under "parameterName", the same key that
            // ParameterInvalidException uses.
            Data.Add("parameterName", parameterName);
        }
    }

    /// <summary>
    /// A message that the action shows is missing from the solution.
    /// </summary>
    [Serializable]
    public sealed class MessageMissingException : Exception
    {
        private MessageMissingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public MessageMissingException() { }
        public MessageMissingException(string message) : base(message) { }
        public MessageMissingException(string message, Exception innerException) : base(message, innerException) { }
        public MessageMissingException(string message, Exception innerException, string messageName)
            : base(message, innerException)
        {
            // Handlers find the missing message's name under "messageName".
            Data.Add("messageName", messageName);
        }
    }

    /// <summary>
    /// The source (file, folder or URL) of an action does not exist.
    /// </summary>
    [Serializable]
    public sealed class SourceNotFoundException : Exception
    {
        private SourceNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public SourceNotFoundException() { }
        public SourceNotFoundException(string message) : base(message) { }
        public SourceNotFoundException(string message, Exception innerException) : base(message, innerException) { }
        public SourceNotFoundException(string message, Exception innerException, string source)
            : base(message, innerException)
        {
            // Stores the missing file, folder or URL under "source".
            Data.Add("source", source);
        }
    }

    /// <summary>
    /// There is not enough disk space to complete the action.
    /// </summary>
    [Serializable]
    public sealed class NotEnoughHardDiskException : Exception
    {
        private NotEnoughHardDiskException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Has no overload that fills Data; only a message and an inner exception can be given.
        /// </summary>
        public NotEnoughHardDiskException() { }
        public NotEnoughHardDiskException(string message) : base(message) { }
        public NotEnoughHardDiskException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// The action needs an Internet connection and there is none.
    /// </summary>
    [Serializable]
    public sealed class NoInternetConnectionException : Exception
    {
        private NoInternetConnectionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public NoInternetConnectionException() { }
        public NoInternetConnectionException(string message) : base(message) { }
        public NoInternetConnectionException(string message, Exception innerException) : base(message, innerException) { }
    }
}
