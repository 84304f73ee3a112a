/*
 * Declares a sealed, serializable exception carrying an optional message and an optional causing
 * exception.
 */
namespace IXVEVO.ProactiveServices.Rha
{
    /// <summary>
    /// Generic exception thrown during GetData<> functions.
    /// </summary>
    [System.Serializable]
    public sealed class RhaErrorGettingDataException : System.Exception
    {
        /// <summary>
        /// Called by the runtime when deserializing; it can be private because the class is sealed,
        /// so no subclass needs it.
        /// </summary>
        private RhaErrorGettingDataException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
            : base(info, context)
        {
        }

        public RhaErrorGettingDataException()
        {
        }

        public RhaErrorGettingDataException(string message) 
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception as InnerException so callers can inspect the original
        /// failure.
        /// </summary>
        public RhaErrorGettingDataException(string message, System.Exception innerException) 
            : base(message, innerException)
        {
        }
    }
}
