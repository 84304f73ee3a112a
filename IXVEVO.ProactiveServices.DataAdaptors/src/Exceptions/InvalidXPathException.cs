using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.DataAdaptors.Exceptions
{
    /// <summary>
    /// The exception that is thrown  when a invalid xpath is handled by 
    /// a dataadaptor.
    /// </summary>
    [Serializable]
    public sealed class InvalidXPathException : Exception
    {
        /// <summary>
        /// Construction (serialization)
        /// </summary>
        private InvalidXPathException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Construction (no param)
        /// </summary>
        public InvalidXPathException()
        {
        }

        /// <summary>
        /// Construction (message)
        /// </summary>
        public InvalidXPathException(String message) : base(message)
        {
        }

        /// <summary>
        /// Construction (message, internal exception)
        /// </summary>
        public InvalidXPathException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Construction (message, internal exception, data adaptor name, 
        /// xpath expression string)
        /// </summary>
        public InvalidXPathException(String message, Exception innerException, String dataAdaptorName, String xpath)
            : base(message, innerException)
        {

            // add source data adaptor name
            this.Data.Add("dataAdaptorName", dataAdaptorName);

            // add xpath expression
            this.Data.Add("xpath", xpath);
        }
    }
}
