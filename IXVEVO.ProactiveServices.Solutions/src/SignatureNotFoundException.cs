/*
 * An exception type with the standard constructors, raised when a signature is not found; it
 * carries a message and an optional inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.Solutions
{
    [Serializable()]
    public sealed class SignatureNotFoundException : Exception
    {
        /// <summary>
        /// Used by serialization to rebuild the exception.
        /// </summary>
        private SignatureNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public SignatureNotFoundException() : base()
        {
        }

        public SignatureNotFoundException(string message) : base(message) 
        {
        }
    
        public SignatureNotFoundException(string message, Exception innerException) : base(message, innerException) 
        {
        }
    }
}
