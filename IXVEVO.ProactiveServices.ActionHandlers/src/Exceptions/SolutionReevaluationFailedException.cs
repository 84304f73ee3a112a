/*
 * Declares a sealed, serializable exception type with the usual public constructors plus a
 * deserialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.ActionHandlers.Exceptions
{
    /// <summary>
    /// A wrapper for exceptions that are unhandled when reevaluating satisfied solutions.
    /// </summary>
    [Serializable]
    public sealed class SolutionReevaluationFailedException : Exception
    {
        public SolutionReevaluationFailedException()
        {
        }

        public SolutionReevaluationFailedException(String message): base(message)
        {
        }

        /// <summary>
        /// Pass the caught exception here so it stays reachable through InnerException with its own
        /// stack trace.
        /// </summary>
        public SolutionReevaluationFailedException(String message, Exception innerException): base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization calls this constructor when restoring an instance; the base class rebuilds
        /// the message and inner exception from the info.
        /// </summary>
        private SolutionReevaluationFailedException(SerializationInfo info, StreamingContext context): base (info, context)
        {
        }
    }
}
