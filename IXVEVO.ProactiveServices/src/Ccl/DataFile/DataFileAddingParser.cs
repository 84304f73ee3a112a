using System.Globalization;
using System.IO;
using System.Xml;
using IXVEVO.ProactiveServices.Rha;

namespace IXVEVO.ProactiveServices.Ccl.DataFile
{
    /// <summary>
    /// Adds item to a Data file.
    /// Warning: The derived class must be final (the last one, no further inheritance).
    /// </summary>
    public abstract class DataFileAddingParser : DataFileParser
    {
        string m_rootName;
        bool elementWasAdded;

        /// <summary>
        /// When overridden, allows custom processing on element attributes.
        /// Because this class is the base class of all data file adding parsers, every
        /// derived class will automatically inherit the parsing logic.
        /// </summary>
        /// <param name="reader">The source element where parsing is planned to be done once.</param>
        protected abstract void ParseElementAttribute(XmlTextReader reader);

        /// <summary>
        /// Default constructor. Protected because this class must be inherited.
        /// </summary>
        /// <param name="rootName">
        /// The name of the root node in the data file once it has been parsed.
        /// All content in the file before this root tag is considered to be comments.
        /// </param>
        protected DataFileAddingParser(string rootName)
        {
            // The root name is not checked for null; it is compared with the name of each end tag
            // to find where to append.
            m_rootName = rootName;
        }

        /// <summary>
        /// Parses data file contents adding a new element at the end of
        /// the document.
        /// </summary>
        /// <param name="content">The original data file text content.</param>
        /// <returns>
        /// The new content as plain text to write a new file or
        /// null if no need to write a new file.
        /// </returns>
        public string GetParsedContent(string content)
        {
            // Unlike the removing parser, this never returns null on success, so the file is
            // rewritten on every call.
            string newContent = Parse(content);

            return newContent;
        }

        /// <summary>
        /// Gets a value indicating if the item was added or not.
        /// </summary>
        public bool WasAdded
        {
            get
            {
                return elementWasAdded;
            }
        }

        /// <summary>
        /// Parses Xml start elements tags in data file.
        /// </summary>
        /// <param name="reader">The source data file.</param>
        /// <param name="writer">The destination data file.</param>
        /// <returns>True if no exception, otherwise False.</returns>
        protected override bool ParseStartElement(XmlTextReader reader, XmlTextWriter writer)
        {
            // Every element is copied through with its attributes, and derived classes can inspect
            // each attribute before it is copied.
            writer.WriteStartElement(reader.Name);

            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    ParseElementAttribute(reader);
                    writer.WriteAttributeString(reader.Name, reader.Value);
                }
                reader.MoveToElement();
            }

            if (reader.IsEmptyElement)
            {
                if (m_rootName == reader.Name)
                {
                    WriteNewElement(writer);
                }

                writer.WriteEndElement();
            }

            return true;
        }

        /// <summary>
        /// Parses Xml text in data file.
        /// </summary>
        /// <param name="reader">The source data file.</param>
        /// <param name="writer">The destination data file.</param>
        /// <returns>True if no exception, otherwise False.</returns>
        protected override bool ParseText(XmlTextReader reader, XmlTextWriter writer)
        {
            writer.WriteString(reader.Value);

            return true;
        }

        /// <summary>
        /// Parses Xml end elements in data file.
        /// </summary>
        /// <param name="reader">The source data file.</param>
        /// <param name="writer">The destination data file.</param>
        /// <returns>True if no exception, otherwise False.</returns>
        protected override bool ParseEndElement(XmlTextReader reader, XmlTextWriter writer)
        {
            // The new element is written just before the root closes; if the root name appears on
            // a nested element too, it is added there as well.
            if (m_rootName == reader.Name)
            {
                WriteNewElement(writer);
            }

            writer.WriteFullEndElement();

            return true;
        }

        /// <summary>
        /// Parses Xml exceptions in data file.
        /// </summary>
        /// <param name="e">The exception that occurred while parsing.</param>
        /// <returns>A new content holding only the root node and the new element.</returns>
        protected override string OnXmlException(XmlException e)
        {
            // Unreadable or damaged content is replaced with a new document holding only the root
            // and the new element, so the old entries are lost.
            StringWriter result = new StringWriter(CultureInfo.InvariantCulture);
            XmlTextWriter writer = new XmlTextWriter(result);

            writer.WriteStartElement(m_rootName);

            WriteRootAttributes(writer);

            WriteNewElement(writer);
            writer.WriteFullEndElement();

            return result.ToString();
        }

        /// <summary>
        /// Parses InvalidData exceptions in data file.
        /// </summary>
        /// <param name="e">The exception that occurred while parsing.</param>
        /// <returns>A new content holding only the root node and the new element.</returns>
        protected override string OnInvalidDataException(InvalidDataException e)
        {
            StringWriter result = new StringWriter(CultureInfo.InvariantCulture);
            XmlTextWriter writer = new XmlTextWriter(result);

            writer.WriteStartElement(m_rootName);

            WriteRootAttributes(writer);

            WriteNewElement(writer);
            writer.WriteFullEndElement();

            return result.ToString();
        }

        /// <summary>
        /// Override to write elements, attributes and any other data/values at the
        /// end of the data file. Do not write end node here. This code will be executed
        /// once for all files unsuccessfully parsed.
        /// </summary>
        /// <param name="writer">The destination data file.</param>
        protected virtual void WriteNewElement(XmlTextWriter writer)
        {
            // Overrides must call this base method, or WasAdded stays false.
            elementWasAdded = true;
        }

        /// <summary>
        /// Override to write elements, attributes and any other data/values at the
        /// beginning of the data file. Do not write root nodes here. This code will be executed
        /// once for all files unsuccessfully parsed.
        /// </summary>
        /// <param name="writer">The destination data file.</param>
        protected virtual void WriteRootAttributes(XmlTextWriter writer)
        {
        }
    }
}
