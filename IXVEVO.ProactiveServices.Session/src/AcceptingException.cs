namespace IXVEVO.ProactiveServices.Session {
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Summary description for AcceptingException.
    /// </summary>
    [Serializable]
    public sealed class AcceptingException : Exception {
        /// <summary>
        /// Ctor for AcceptingException. Needed as Exception's serialization ctor is protected.
        /// </summary>
        private AcceptingException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        public AcceptingException(String message) : base(message) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the base Exception class.
        /// </summary>
        public AcceptingException() {
        }
        
        /// <summary>
        /// Creates an instance of this class and initializes the base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        /// <param name="innerException"> An inner exception to wrap </param>
        public AcceptingException(String message, Exception innerException) : base(message, innerException) {
        }
    } // end of AcceptingException
}
