/*
 * Defines a serializable exception that carries an optional message and inner exception, and can
 * be rebuilt from serialization data.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    [Serializable]
    public class SDK2XmlParserTagDoesNotExistException : Exception
    {
        public SDK2XmlParserTagDoesNotExistException() { }
        public SDK2XmlParserTagDoesNotExistException(string message) : base(message) { }
        public SDK2XmlParserTagDoesNotExistException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Binary serialization calls this constructor to rebuild the exception; base restores
        /// message and inner exception.
        /// </summary>
        protected SDK2XmlParserTagDoesNotExistException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
