using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.DataAdaptors.Exceptions
{
    /// <summary>
    /// A data adaptor could not get the data it was asked for.
    /// </summary>
    [Serializable]
    public sealed class ErrorGettingDataException : Exception
    {
        public ErrorGettingDataException()
        { }
        public ErrorGettingDataException(string message)
            : base(message)
        { }
        public ErrorGettingDataException(string message, Exception innerException)
            : base(message, innerException)
        { }
        private ErrorGettingDataException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
