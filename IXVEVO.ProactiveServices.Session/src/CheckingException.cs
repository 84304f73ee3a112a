/*
 * A sealed, serializable exception type whose constructors each pass their arguments straight to
 * Exception.
 */
using System;

namespace IXVEVO.ProactiveServices.Session
{
    /// <summary>
    /// Throws exception for checking operation
    /// </summary>
    [Serializable]
    public sealed class CheckingException : Exception
    {
        /// <summary>
        /// Private because the class is sealed; the serialization runtime calls it when rebuilding
        /// a serialized instance, and the base constructor restores the stored message and inner
        /// exception from info.
        /// </summary>
        private CheckingException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
        public CheckingException() { }
        public CheckingException(String message) : base(message) { }
        public CheckingException(String message, Exception innerException) : base(message, innerException) { }
    }
}
