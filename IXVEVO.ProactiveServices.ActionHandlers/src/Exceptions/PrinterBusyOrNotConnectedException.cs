/*
 * Sealed exception carrying only a message and an optional inner exception, with the usual public
 * constructors plus a private one for deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.ActionHandlers.Exceptions
{
    /// <summary>
    /// Serializable works with the private info/context constructor so the runtime can rebuild the
    /// exception.
    /// </summary>
    [Serializable]
    public sealed class PrinterBusyOrNotConnectedException : Exception
    {

        /// <summary>
        /// Ensure the constructor can be accessed through serialization.
        /// </summary>
        private PrinterBusyOrNotConnectedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }



        #region Construnctors

        /// <summary>
        /// Message falls back to the base Exception default text.
        /// </summary>
        public PrinterBusyOrNotConnectedException()
        { }

        public PrinterBusyOrNotConnectedException(string message) : base(message)
        {

        }
        /// <summary>
        /// Keeps the underlying failure as InnerException so its stack trace survives.
        /// </summary>
        public PrinterBusyOrNotConnectedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        #endregion




    }
}
