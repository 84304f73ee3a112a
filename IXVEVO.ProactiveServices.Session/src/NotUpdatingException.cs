namespace IXVEVO.ProactiveServices.Session {
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Summary description for NotUpdatingException.
    /// </summary>
    [Serializable]
    public sealed class NotUpdatingException : Exception {
        /// <summary>
        /// Ctor for NotUpdatingException. Needed as Exception's serialization ctor is protected.
        /// </summary>
        private NotUpdatingException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the base Exception class.
        /// </summary>
        public NotUpdatingException() {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        public NotUpdatingException(String message) : base(message) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        /// <param name="innerException"> An inner exception to wrap </param>
        public NotUpdatingException(String message, Exception innerException) : base(message, innerException) {
        }
    } // end of NotUpdatingException
}
