namespace IXVEVO.ProactiveServices.Session {
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception thrown when an assembly name is invalid
    /// </summary>
    [Serializable]
    public sealed class InvalidAssemblyException : Exception {
        /// <summary>
        /// The assembly name that caused the exception
        /// </summary>
        private String assemblyName;

        /// <summary>
        /// Ctor for InvalidAssemblyException. Needed as Exception's
        /// serialization ctor is protected. This constructor is
        /// required by the [Serializable] attribute.
        /// </summary>
        /// <param name="info"> An object containing the serialized
        /// object data </param>
        /// <param name="context"> Contains contextual information
        /// about the source or destination
        /// </param>
        private InvalidAssemblyException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class.
        /// </summary>
        public InvalidAssemblyException() {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        public InvalidAssemblyException(String message) : base(message) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        /// <param name="innerException">
        /// An inner exception to wrap
        /// </param>
        public InvalidAssemblyException(String message, Exception innerException) : base(message, innerException) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        /// <param name="innerException">
        /// An inner exception to wrap
        /// </param>
        /// <param name="assemblyName"> The element that caused the
        /// error 
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// assemblyName is a null reference (Nothing in Visual Basic)
        /// </exception>
        public InvalidAssemblyException(String message, Exception innerException, String assemblyName) : base(message, innerException) {
            // Reflection gets this constructor's parameter list so the error can name the argument
            // without a hard-coded string. This runs on every call, even when assemblyName is set.
            ParameterInfo[] pi = MethodBase.GetCurrentMethod().GetParameters();               
            // Message and innerException have already gone to the base constructor, so a null
            // assemblyName throws here and no instance is returned.
            if(assemblyName == null) {
                // Index 2 is the third parameter, assemblyName. Reordering the parameters or
                // adding one before it would name the wrong argument.
                throw new ArgumentNullException(pi[2].Name);
            }                
            
            this.assemblyName = assemblyName;
        }           
                          
        /// <summary>
        /// The assembly name that caused the error
        /// </summary>
        public String AssemblyName {
            // Null when any constructor other than the three-argument one built this instance.
            get { return assemblyName;}
        }
    } // end of InvalidAssemblyException
}
