namespace IXVEVO.ProactiveServices.Session {
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception thrown when a class name is invalid
    /// </summary>
    [Serializable]
    public sealed class InvalidClassNameException : Exception {
        /// <summary>
        /// Name of the class that caused the exception
        /// </summary>
        private String className;

        /// <summary>
        /// Ctor for InvalidClassNameException. Needed as Exception's
        /// serialization ctor is protected. This constructor is
        /// required by the [Serializable] attribute.
        /// </summary>
        /// <param name="info"> An object containing the serialized
        /// object data </param>
        /// <param name="context"> Contains contextual information
        /// about the source or destination </param>
        private InvalidClassNameException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class.
        /// </summary>
        public InvalidClassNameException() {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        public InvalidClassNameException(String message) : base(message) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        /// <param name="innerException">
        /// An inner exception to wrap
        /// </param>
        public InvalidClassNameException(String message, Exception innerException) : base(message, innerException) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        /// <param name="innerException">
        /// An inner exception to wrap
        /// </param>
        /// <param name="className"> The class that caused the error </param>
        /// <exception cref="System.ArgumentNullException">
        /// className is a null reference (Nothing in Visual Basic)
        /// </exception>
        public InvalidClassNameException(String message, Exception innerException, String className) : base(message, innerException) {
            // Reflection gets this constructor's parameter list so the error can name the argument
            // without a hard-coded string. This runs on every call, even when className is set.
            ParameterInfo[] pi = MethodBase.GetCurrentMethod().GetParameters();               
            // The base constructor has already run by this point, so a null className throws here
            // and no instance is returned.
            if(className == null) {
                // Index 2 is the third parameter, className. Reordering the parameters or adding
                // one before it would name the wrong argument.
                throw new ArgumentNullException(pi[2].Name);
            }                
            
            this.className = className;
        }           
                          
        /// <summary>
        /// The class name that caused the error
        /// </summary>
        public String ClassName {
            // Null when any constructor other than the three-argument one built this instance.
            get { return className;}
        }
    } // end of InvalidClassNameException
}
