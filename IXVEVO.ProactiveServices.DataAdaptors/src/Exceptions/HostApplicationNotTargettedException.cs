using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.DataAdaptors.Exceptions
{
    /// <summary>
    /// This exception is expected to be thrown when the host application targeted by the bundle is not the one the user is currently using
    /// </summary>
    [Serializable()]
    public sealed class HostApplicationNotTargettedException : Exception
    {
        /// <summary>
        /// Deserialization constructor
        /// </summary>
        private HostApplicationNotTargettedException(SerializationInfo info, StreamingContext context) 
            : base(info, context) { }

        /// <summary>
        /// Default constructor
        /// </summary>
        public HostApplicationNotTargettedException() : base() { }

        /// <summary>
        /// Message constructor
        /// </summary>
        public HostApplicationNotTargettedException(string message) : base(message) { }

        /// <summary>
        /// Message and inner exception constructor
        /// </summary>
        public HostApplicationNotTargettedException(string message, Exception innerException) 
            : base(message, innerException) { }

        /// <summary>
        /// Message, inner exception and host application name constructor
        /// </summary>
        public HostApplicationNotTargettedException(string message, Exception innerException, string hostApplicationName) 
            : base(message, innerException)
        {
            // Handlers must use this exact key to read the host name back. Data is new for each
            // instance, so Add cannot meet a duplicate key here. Exceptions built with the other
            // constructors have no such entry, so a lookup on them yields null.
            Data.Add("hostApplicationName", hostApplicationName);
        }       
    }
}
