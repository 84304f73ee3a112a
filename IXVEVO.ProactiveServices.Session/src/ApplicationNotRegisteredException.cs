namespace IXVEVO.ProactiveServices.Session {
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception thrown when an application is not registered
    /// </summary>
    [Serializable]
    public sealed class ApplicationNotRegisteredException : Exception {
        /// <summary>
        /// The application name that caused the exception
        /// </summary>
        private String applicationName;

        /// <summary>
        /// Ctor for ApplicationNotRegisteredException. Needed as
        /// Exception's serialization ctor is protected. This
        /// constructor is required by the [Serializable] attribute.
        /// </summary>
        /// <param name="info"> An object containing the serialized
        /// object data </param>
        /// <param name="context"> Contains contextual information
        /// about the source or destination </param>
        private ApplicationNotRegisteredException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class.
        /// </summary>
        public ApplicationNotRegisteredException() {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        public ApplicationNotRegisteredException(String message) : base(message) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        /// <param name="innerException">
        /// An inner exception to wrap
        /// </param>
        public ApplicationNotRegisteredException(String message, Exception innerException) : base(message, innerException) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        /// <param name="innerException">
        /// An inner exception to wrap
        /// </param>
        /// <param name="applicationName"> The element that caused the
        /// error 
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// applicationName is a null reference (Nothing in Visual Basic)
        /// </exception>
        public ApplicationNotRegisteredException(String message, Exception innerException, String applicationName) : base(message, innerException) {
            // Reflection gets this constructor's parameter list so the error can name the argument
            // without a hard-coded string. This runs on every call, even when applicationName is
            // set.
            ParameterInfo[] pi = MethodBase.GetCurrentMethod().GetParameters();               
            // Message and innerException have already gone to the base constructor, so a null
            // applicationName throws here and no instance is returned.
            if(applicationName == null) {
                // Index 2 is the third parameter, applicationName. Reordering the parameters or
                // adding one before it would name the wrong argument.
                throw new ArgumentNullException(pi[2].Name);
            }                
            
            this.applicationName = applicationName;
        }           
                          
        /// <summary>
        /// The application name that caused the error
        /// </summary>
        public String ApplicationName {
            // Null when any constructor other than the three-argument one built this instance, so
            // callers must allow for no name.
            get { return applicationName;}
        }
    } // end of ApplicationNotRegisteredException
}
