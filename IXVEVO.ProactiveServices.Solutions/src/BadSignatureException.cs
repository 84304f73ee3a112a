/*
 * A sealed, serializable exception that adds no data of its own and only passes message and inner
 * exception through to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.Solutions
{
    [Serializable()]
    public sealed class BadSignatureException : Exception
    {
        /// <summary>
        /// Deserialization reaches this constructor by reflection, so it can stay private in a
        /// sealed class.
        /// </summary>
        private BadSignatureException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public BadSignatureException() : base()
        {
        }

        public BadSignatureException(string message) : base(message) 
        {
        }
    
        public BadSignatureException(string message, Exception innerException) : base(message, innerException) 
        {
        }
    }
}
