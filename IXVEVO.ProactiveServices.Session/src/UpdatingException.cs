namespace IXVEVO.ProactiveServices.Session {
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Summary description for UpdatingException.
    /// </summary>
    [Serializable]
    public sealed class UpdatingException : Exception {
        /// <summary>
        /// Ctor for UpdatingException. Needed as Exception's serialization ctor is protected.
        /// </summary>
        private UpdatingException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the base Exception class.
        /// </summary>
        public UpdatingException() {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        public UpdatingException(String message) : base(message) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        /// <param name="innerException"> An inner exception to wrap </param>
        public UpdatingException(String message, Exception innerException) : base(message, innerException) {
        }
    } // end of UpdatingException
}
