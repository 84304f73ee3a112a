namespace IXVEVO.ProactiveServices.Session {
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Summary description for NotAcceptingException.
    /// </summary>
    [Serializable]
    public sealed class NotAcceptingException : Exception {
        /// <summary>
        /// Ctor for NotAcceptingException. Needed as Exception's serialization ctor is protected.
        /// </summary>
        private NotAcceptingException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the base Exception class.
        /// </summary>
        public NotAcceptingException() {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        public NotAcceptingException(String message) : base(message) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        /// <param name="innerException"> An inner exception to wrap </param>
        public NotAcceptingException(String message, Exception innerException) : base(message, innerException) {
        }
    } // end of NotAcceptingException
}
