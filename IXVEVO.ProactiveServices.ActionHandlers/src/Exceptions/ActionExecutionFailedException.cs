/*
 * A sealed exception type with no state of its own; each constructor passes its arguments straight
 * to the base Exception.
 */
using System;

namespace IXVEVO.ProactiveServices.ActionHandlers.Exceptions
{
    [Serializable]
    public sealed class ActionExecutionFailedException : Exception
    {
        /// <summary>
        /// Used when a serializer rebuilds the object from SerializationInfo; private is enough
        /// because the sealed class has no subclasses.
        /// </summary>
        private ActionExecutionFailedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public ActionExecutionFailedException()
        {
        }

        public ActionExecutionFailedException(string message)
            : base(message)
        {
        }

        public ActionExecutionFailedException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
