/*
 * Defines a sealed, serializable exception that carries only a message and an optional inner
 * exception, with no extra Data entries.
 */
using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.DataAdaptors.Exceptions
{
    /// <summary>
    /// The device model is not one the data source applies to.
    /// </summary>
    [Serializable]
    public sealed class ModelNotCompatibleException : Exception
    {
        public ModelNotCompatibleException()
        { }
        public ModelNotCompatibleException(string message)
            : base(message)
        { }
        public ModelNotCompatibleException(string message, Exception innerException)
            : base(message, innerException)
        { }
        /// <summary>
        /// The runtime reaches this private constructor through reflection when it deserializes the
        /// exception.
        /// </summary>
        private ModelNotCompatibleException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
