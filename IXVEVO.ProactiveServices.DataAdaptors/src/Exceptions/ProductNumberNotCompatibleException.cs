/*
 * Exception for a product number the data adaptors do not support. It is built like the other
 * adaptor exceptions, and one overload keeps the number under the productNumber key of Data.
 */
using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.DataAdaptors.Exceptions
{
    [Serializable]
    public sealed class ProductNumberNotCompatibleException : Exception
    {
        public ProductNumberNotCompatibleException()
        { }
        public ProductNumberNotCompatibleException(string message)
            : base(message)
        { }
        public ProductNumberNotCompatibleException(string message, Exception innerException)
            : base(message, innerException)
        { }
        public ProductNumberNotCompatibleException(string message, Exception innerException, string productNumber)
            : base(message, innerException)
        {
            // The value travels with the exception, so handlers can read Data["productNumber"]
            // instead of parsing the message.
            Data.Add("productNumber", productNumber);
        }
        private ProductNumberNotCompatibleException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

    }
}
