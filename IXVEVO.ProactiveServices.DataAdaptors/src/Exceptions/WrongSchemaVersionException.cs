using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.DataAdaptors.Exceptions
{
    /// <summary>
    /// This exception is expected to be thrown when the XML does not use the expected version of the bundle schema
    /// </summary>
    [Serializable()]
    public sealed class WrongSchemaVersionException : Exception
    {
        /// <summary>
        /// Deserialization constructor
        /// </summary>
        private WrongSchemaVersionException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Default constructor
        /// </summary>
        public WrongSchemaVersionException() : base() { }

        /// <summary>
        /// Message constructor
        /// </summary>
        public WrongSchemaVersionException(string message) : base(message) { }

        /// <summary>
        /// Message and inner exception constructor
        /// </summary>
        public WrongSchemaVersionException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Message, inner exception and schema version constructor
        /// </summary>
        public WrongSchemaVersionException(string message, Exception innerException, string schemaVersion) : base(message, innerException)
        {
            // The detail goes into the base Data dictionary, so it is serialized with the
            // exception and restored by the private constructor without extra code. Catchers must
            // read it back with this exact key. A null version is stored as a null entry.
            Data.Add("schemaVersion", schemaVersion);
        }
    }
}
