/*
 * Built like the other exception type: sealed, with no added fields, and each constructor forwards
 * the message or inner exception to Exception.
 */
using System;

namespace IXVEVO.ProactiveServices.ActionHandlers.Exceptions
{
    [Serializable]
    public sealed class SpoolerNotRunningException : Exception
    {
        /// <summary>
        /// Lets the [Serializable] type be restored from SerializationInfo; only base state is read
        /// back.
        /// </summary>
        private SpoolerNotRunningException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public SpoolerNotRunningException()
        {
        }

        public SpoolerNotRunningException(string message)
            : base(message)
        {
        }

        public SpoolerNotRunningException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
