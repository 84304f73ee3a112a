/*
 * Exception for an operating system the data adaptors do not support. One overload also stores the
 * offending system under the operatingSystem key of Data.
 */
using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.DataAdaptors.Exceptions
{

    [Serializable]
    public sealed class OperatingSystemNotCompatibleException : Exception
    {
        public OperatingSystemNotCompatibleException()
        { }
        public OperatingSystemNotCompatibleException(string message)
            : base(message)
        { }
        public OperatingSystemNotCompatibleException(string message, Exception innerException)
            : base(message, innerException)
        { }
        public OperatingSystemNotCompatibleException(string message, Exception innerException, string operatingSystem)
            : base(message, innerException)
        {
            Data.Add("operatingSystem", operatingSystem);
        }
        /// <summary>
        /// The serialization runtime calls this to rebuild a deserialized instance. Private access
        /// is enough because the class is sealed, and the base constructor restores the message and
        /// inner exception.
        /// </summary>
        private OperatingSystemNotCompatibleException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }

}
