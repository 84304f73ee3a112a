namespace IXVEVO.ProactiveServices.Session {
    using System;
    using System.Reflection;
    using System.Security.Permissions;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception thrown when a uuid is invalid
    /// </summary>
    [Serializable]
    public sealed class WrongUuidException : Exception {
        /// <summary>
        /// The name of the data item used to hold the contents of
        /// uuid
        /// </summary>
        private const String UuidDataConstant = "uuid";

        /// <summary>
        /// Uuid that caused the exception
        /// </summary>
        private String uuid;

        /// <summary>
        /// Ctor for WrongUuidException. Needed as Exception's
        /// serialization ctor is protected. This constructor is
        /// required by the [Serializable] attribute.
        /// </summary>
        /// <param name="info"> An object containing the serialized
        /// object data </param>
        /// <param name="context"> Contains contextual information
        /// about the source or destination </param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand)]
        private WrongUuidException(SerializationInfo info, StreamingContext context) : base(info, context) {
            // Reads back what GetObjectData stored under the same key. Both must use
            // UuidDataConstant, or deserialization finds no value and throws. The value read may
            // be null, because the constructors without a uuid leave the field unset and that null
            // is serialized as is.
            uuid = info.GetString(UuidDataConstant);
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand)]
        public WrongUuidException() {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand)]
        public WrongUuidException(String message) : base(message) {
        }

        /// <summary>
        /// Creates an instance of this class and initializes the
        /// base Exception class
        /// </summary>
        /// <param name="message"> A message describing the error </param>
        /// <param name="innerException">
        /// An inner exception to wrap
        /// </param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand)]
        public WrongUuidException(String message, Exception innerException) : base(message, innerException) {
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
        [SecurityPermissionAttribute(SecurityAction.LinkDemand)]
        public WrongUuidException(String message, Exception innerException, String uuid) : base(message, innerException) {
            // Reflection gets this constructor's parameter list so the error can name the argument
            // without a hard-coded string.
            ParameterInfo[] pi = MethodBase.GetCurrentMethod().GetParameters();               
            // The base constructor has already run, so a null uuid throws here and no instance is
            // returned.
            if(uuid == null) {
                // Index 2 is the third parameter, uuid. Reordering the parameters would name the
                // wrong argument.
                throw new ArgumentNullException(pi[2].Name);
            }                
            
            this.uuid = uuid;
        }           

        /// <summary>
        /// Stores all the data needed to recreate an instance of this exception.
        /// </summary>
        /// <param name="info">
        /// A required System.Runtime.Serialization.SerializationInfo object.
        /// </param>
        /// <param name="context">
        /// A required System.Runtime.Serialization.StreamingContext object.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// Passed-in argument is null.
        /// </exception>
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            // Index 0 of this method's parameters is info. It is used only to name info in the
            // exception below.
            ParameterInfo[]          pa = MethodBase.GetCurrentMethod().GetParameters();

            // Do parameter checks
            if (info == null) {
                // Checked before AddValue, so a null info fails as an ArgumentNullException that
                // names the argument.
                throw new ArgumentNullException(pa[0].Name);
            }

            // Add our error state. Don't catch exceptions, caller handles them.
            info.AddValue(UuidDataConstant,  uuid);

            // Now let the base class serialize itself.
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The uuid that caused the error
        /// </summary>
        public String Uuid {
            // Null for instances built by the constructors that take no uuid. A deserialized
            // instance returns whatever value was serialized.
            get { return uuid;}
        }
    } // end of WrongUuidException
}
