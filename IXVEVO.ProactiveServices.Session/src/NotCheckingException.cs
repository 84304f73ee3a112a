namespace IXVEVO.ProactiveServices.Session {
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Summary description for NotCheckingException.
    /// </summary>
    [Serializable]
    public sealed class NotCheckingException : Exception {
        /// <summary>
        /// Ctor for NotCheckingException. Needed as Exception's serialization ctor is protected.
        /// </summary>
        private NotCheckingException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the base Exception class.
        /// </summary>
        public NotCheckingException() {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        public NotCheckingException(String message) : base(message) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        /// <param name="innerException"> An inner exception to wrap </param>
        public NotCheckingException(String message, Exception innerException) : base(message, innerException) {
        }
    } // end of NotCheckingException
}
