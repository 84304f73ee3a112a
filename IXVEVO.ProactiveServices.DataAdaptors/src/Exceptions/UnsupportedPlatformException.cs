/*
 * A sealed, serializable exception whose constructors only forward to the matching Exception
 * constructors and add no state. ReadValues in the engine catches it and treats the variable as
 * unreadable.
 */
using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.DataAdaptors.Exceptions
{
    /// <summary>
    /// The data source is not available on this platform.
    /// </summary>
    [Serializable]
    public sealed class UnsupportedPlatformException : Exception
    {
        public UnsupportedPlatformException()
        { }
        public UnsupportedPlatformException(string message)
            : base(message)
        { }
        public UnsupportedPlatformException(string message, Exception innerException)
            : base(message, innerException)
        { }
        /// <summary>
        /// Private because the class is sealed; it rebuilds the exception from serialized data.
        /// </summary>
        private UnsupportedPlatformException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
