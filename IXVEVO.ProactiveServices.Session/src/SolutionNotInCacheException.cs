namespace IXVEVO.ProactiveServices.Session {
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception thrown when a solution is not into the cache
    /// </summary>
    [Serializable]
    public sealed class SolutionNotInCacheException : Exception {
        /// <summary>
        /// Solution id that caused the exception
        /// </summary>
        private String solutionId;

        /// <summary>
        /// Ctor for SolutionNotInCacheException. Needed as
        /// Exception's serialization ctor is protected. This
        /// constructor is required by the [Serializable] attribute.
        /// </summary>
        /// <param name="info"> An object containing the serialized
        /// object data </param>
        /// <param name="context"> Contains contextual information
        /// about the source or destination </param>
        private SolutionNotInCacheException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class.
        /// </summary>
        public SolutionNotInCacheException() {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        public SolutionNotInCacheException(String message) : base(message) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        /// <param name="innerException">
        /// An inner exception to wrap
        /// </param>
        public SolutionNotInCacheException(String message, Exception innerException) : base(message, innerException) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        /// <param name="innerException">
        /// An inner exception to wrap
        /// </param>
        /// <param name="solutionId"> The solutionId that caused the
        /// error </param>
        /// <exception cref="System.ArgumentNullException">
        /// solutionId is a null reference (Nothing in Visual Basic)
        /// </exception>
        public SolutionNotInCacheException(String message, Exception innerException, String solutionId) : base(message, innerException) {
            // Reflection gets this constructor's parameter list so the error can name the argument
            // without a hard-coded string. This runs on every call, even when solutionId is set.
            ParameterInfo[] pi = MethodBase.GetCurrentMethod().GetParameters();               
            // The base constructor has already run by this point, so a null solutionId throws here
            // and no instance is returned.
            if(solutionId == null) {
                // Index 2 is the third parameter, solutionId. Reordering the parameters or adding
                // one before it would name the wrong argument.
                throw new ArgumentNullException(pi[2].Name);
            }                
            
            this.solutionId = solutionId;
        }           
                          
        /// <summary>
        /// The solutionId that caused the error
        /// </summary>
        public String SolutionId {
            // Null when any constructor other than the three-argument one built this instance.
            get { return solutionId;}
        }
    } // end of SolutionNotInCacheException
}
