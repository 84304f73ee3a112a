using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.DataAdaptors.Exceptions
{
    /// <summary>
    /// The exception that is thrown  when a unsupported xpath is found
    /// </summary>
    [Serializable]
    public sealed class UnsupportedXPathException : Exception
    {
        /// <summary>
        /// Construction (serialization)
        /// </summary>
        private UnsupportedXPathException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Construction (no param)
        /// </summary>
        public UnsupportedXPathException()
        {
        }

        /// <summary>
        /// Construction (message)
        /// </summary>
        public UnsupportedXPathException(String message) : base(message)
        {
        }

        /// <summary>
        /// Construction (message, internal exception)
        /// </summary>
        public UnsupportedXPathException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Construction (message, internal exception, data adaptor name, 
        /// xpath expression string)
        /// </summary>
        public UnsupportedXPathException(String message, Exception innerException, String dataAdaptorName, String xpath)
            : base(message, innerException)
        {

            // add source data adaptor name
            this.Data.Add("dataAdaptorName", dataAdaptorName);

            // add xpath expression
            this.Data.Add("xpath", xpath);
        }
    }
}
