using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.DataAdaptors.Exceptions
{
    /// <summary>
    /// This exception is expected to be thrown when the location is not part of a task (happens in cases when the location attribute is mistakenly filled in the bundle)
    /// </summary>
    [Serializable()]
    public sealed class LocationMeaningLessException : Exception
    {
        /// <summary>
        /// Deserialization constructor
        /// </summary>
        private LocationMeaningLessException(SerializationInfo info, StreamingContext context) 
            : base(info, context) { }

        /// <summary>
        /// Default constructor
        /// </summary>
        public LocationMeaningLessException() : base() { }

        /// <summary>
        /// Message constructor
        /// </summary>
        public LocationMeaningLessException(string message) : base(message) { }
        
        /// <summary>
        /// Message and inner exception constructor
        /// </summary>
        public LocationMeaningLessException(string message, Exception innerException) 
            : base(message, innerException) { }


        /// <summary>
        /// Message, inner exception and data adaptor name constructor
        /// </summary>
        public LocationMeaningLessException(string message, Exception innerException, string dataAdaptorName) 
            : base(message, innerException)
        {
            // The value kept is the data adaptor name passed by the thrower, not the location
            // itself. Because it lives in Data, the base serialization writes it out and the
            // private deserialization constructor brings it back, so the detail survives
            // serialization.
            Data.Add("dataAdaptorName", dataAdaptorName);
        }

       
    }
}
