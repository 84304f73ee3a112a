namespace IXVEVO.ProactiveServices.Session {

    using System;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception class for SolutionNotPrescribedException and expected to be used to throw device solution not perscribed 
    /// errors by session manager
    /// </summary>
    [Serializable()]
    public sealed class SolutionNotPrescribedException : Exception {

        /// <summary>
        /// Only the five-argument constructor sets these fields; the other public constructors
        /// leave them null, so ApplicationName, SolutionId and DeviceId can return null.
        /// </summary>
        private string applicationName;
        private string solutionId;
        private string deviceId;

        /// <summary>
        /// Create SolutionNotPrescribedException object
        /// </summary>
        /// <param name="info">An object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        private SolutionNotPrescribedException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Initializes a new instance of the SolutionNotPrescribedException class
        /// </summary>
        public SolutionNotPrescribedException() : base() { }

        /// <summary>
        /// Initializes a new instance of the SolutionNotPrescribedException class with message
        /// </summary>
        /// <param name="message">Exception Message</param>
        public SolutionNotPrescribedException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the SolutionNotPrescribedException class with message, innerException
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner Exception for Current Exception </param>
        public SolutionNotPrescribedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Initializes a new instance of the SolutionNotPrescribedException class with message, innerException, applicationName, solutionId, deviceId
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner Exception for Current Exception</param>
        /// <param name="applicationName">Name of the application</param>
        /// <param name="solutionId">Id of the solution that was not prescribed</param>
        /// <param name="deviceId">Id of the device</param>
        public SolutionNotPrescribedException(string message, Exception innerException,
                                              string applicationName, string solutionId, string deviceId)
            : base(message, innerException) {
            // The parameter names come from reflection on this constructor, so indices 2, 3 and 4
            // must match the positions of applicationName, solutionId and deviceId in the
            // signature. Reordering or inserting parameters would make the exceptions report the
            // wrong name.
            ParameterInfo[] infos = MethodInfo.GetCurrentMethod().GetParameters();

            // Only null is rejected; empty strings are accepted. The checks run in declaration
            // order, so when several arguments are null only the first one is reported.
            if (applicationName == null) {
                throw new ArgumentNullException(infos[2].Name);
            }
            if (solutionId == null) {
                throw new ArgumentNullException(infos[3].Name);
            }
            if (deviceId == null) {
                throw new ArgumentNullException(infos[4].Name);
            }

            this.applicationName = applicationName;
            this.solutionId = solutionId;
            this.deviceId = deviceId;
        }

        /// <summary>
        /// Property which gets the Application name
        /// </summary>
        public string ApplicationName { get { return applicationName; } }

        /// <summary>
        /// Property which gets the Id
        /// </summary>
        public string SolutionId { get { return solutionId; } }

        /// <summary>
        /// Property which gets the device id
        /// </summary>
        public string DeviceId { get { return deviceId; } }
    }
}
