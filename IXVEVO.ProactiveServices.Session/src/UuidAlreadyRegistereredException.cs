namespace IXVEVO.ProactiveServices.Session {
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception thrown when a uuid is already registered
    /// </summary>
    [Serializable]
    public sealed class UuidAlreadyRegistereredException : Exception {
        /// <summary>
        /// Uuid that caused the exception
        /// </summary>
        private String uuid;

        /// <summary>
        /// Ctor for UuidAlreadyRegistereredException. Needed as
        /// Exception's serialization ctor is protected. This
        /// constructor is required by the [Serializable] attribute.
        /// </summary>
        /// <param name="info"> An object containing the serialized
        /// object data </param>
        /// <param name="context"> Contains contextual information
        /// about the source or destination </param>
        private UuidAlreadyRegistereredException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class.
        /// </summary>
        public UuidAlreadyRegistereredException() {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        public UuidAlreadyRegistereredException(String message) : base(message) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        /// <param name="innerException">
        /// An inner exception to wrap
        /// </param>
        public UuidAlreadyRegistereredException(String message, Exception innerException) : base(message, innerException) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        /// <param name="innerException">
        /// An inner exception to wrap
        /// </param>
        /// <param name="uuid"> The uuid that caused the error </param>
        /// <exception cref="System.ArgumentNullException">
        /// uuid is a null reference (Nothing in Visual Basic)
        /// </exception>
        public UuidAlreadyRegistereredException(String message, Exception innerException, String uuid) : base(message, innerException) {
            // Reflection gets this constructor's parameter list so the error can name the argument
            // without a hard-coded string. This runs on every call, even when uuid is set.
            ParameterInfo[] pi = MethodBase.GetCurrentMethod().GetParameters();               
            // The base constructor has already run by this point, so a null uuid throws here and
            // no instance is returned.
            if(uuid == null) {
                // Index 2 is the third parameter, uuid. Reordering the parameters or adding one
                // before it would name the wrong argument.
                throw new ArgumentNullException(pi[2].Name);
            }                
            
            this.uuid = uuid;
        }           
                                
        /// <summary>
        /// The uuid that caused the error
        /// </summary>
        public String Uuid {
            // Null when any constructor other than the three-argument one built this instance.
            get { return uuid;}
        }
    } // end of UuidAlreadyRegistereredException
}
