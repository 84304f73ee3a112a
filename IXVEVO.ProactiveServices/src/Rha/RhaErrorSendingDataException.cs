/*
 * Declares a sealed, serializable exception whose constructors pass an optional message, inner
 * exception or serialization data on to the base Exception and add no state of their own.
 */
namespace IXVEVO.ProactiveServices.Rha
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Класс описывает ошибку, возникающую при отправке данных RHA в облако
    /// </summary>
    [Serializable]
    public sealed class RhaErrorSendingDataException : Exception
    {
        /// <summary>
        /// This is private because the class is sealed, and the formatter-based serializer still
        /// finds it by reflection when it rebuilds the exception from stored data.
        /// </summary>
        private RhaErrorSendingDataException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public RhaErrorSendingDataException()
        {
        }

        public RhaErrorSendingDataException(string message) : base(message)
        {
        }

        public RhaErrorSendingDataException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
