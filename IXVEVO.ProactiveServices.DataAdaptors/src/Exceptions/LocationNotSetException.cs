/*
 * Defines the sealed, serializable exception a data adaptor throws when asked for data before its
 * location is set; one overload also stores the adaptor's name in Exception.Data.
 */
using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.DataAdaptors.Exceptions
{
    /// <summary>
    /// The data adaptor was asked for data before its location was set.
    /// </summary>
    [Serializable]
    public sealed class LocationNotSetException : Exception
    {
        public LocationNotSetException()
        { }
        public LocationNotSetException(string message)
            : base(message)
        { }
        public LocationNotSetException(string message, Exception innerException)
            : base(message, innerException)
        { }
        public LocationNotSetException(string message, Exception innerException, string adaptorName)
            : base(message, innerException)
        {
            // The name goes under "adaptorName" in the new Data dictionary, so the key cannot
            // clash; null is allowed.
            Data.Add("adaptorName", adaptorName);
        }
        private LocationNotSetException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
