using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.DataAdaptors.Exceptions
{
    /// <summary>
    /// The exception that is thrown when we know there is a locale
    /// incompatibility
    /// </summary>
    [Serializable]
    public sealed class LanguageNotCompatibleException : Exception
    {
        /// <summary>
        /// Construction (serialization)
        /// </summary>
        private LanguageNotCompatibleException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Construction (no param)
        /// </summary>
        public LanguageNotCompatibleException()
        {
        }

        /// <summary>
        /// Construction (message)
        /// </summary>
        public LanguageNotCompatibleException(String message) : base(message)
        {
        }

        /// <summary>
        /// Construction (message, internal exception)
        /// </summary>
        public LanguageNotCompatibleException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Construction (message, internal exception, os language)
        /// </summary>
        public LanguageNotCompatibleException(String message, Exception innerException, String osLanguage)
            : base(message, innerException)
        {
            // add os language
            this.Data.Add("osLanguage", osLanguage);
        }
    }
}
