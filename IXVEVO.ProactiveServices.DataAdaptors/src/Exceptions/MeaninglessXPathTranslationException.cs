/*
 * Exception for an XPath translation that the data adaptor considers meaningless. It offers the
 * usual Exception constructors plus one overload that also records the adaptor's name in Data
 * under the key dataAdaptorName.
 */
using System;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.DataAdaptors.Exceptions
{

    [Serializable]
    public sealed class MeaninglessXPathTranslationException : Exception
    {
        public MeaninglessXPathTranslationException()
        { }
        public MeaninglessXPathTranslationException(string message)
            : base(message)
        { }
        public MeaninglessXPathTranslationException(string message, Exception innerException)
            : base(message, innerException)
        { }
        public MeaninglessXPathTranslationException(string message, Exception innerException, string dataAdaptorName)
            : base(message, innerException)
        {
            // Data is empty on a newly built exception, so this Add cannot collide with an
            // existing key.
            Data.Add("dataAdaptorName", dataAdaptorName);
        }
        private MeaninglessXPathTranslationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

    }

}
