using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace IXVEVO.ProactiveServices.Ccl.DataFile
{
	/// <summary>
	/// Base class for data file parser, it contains all rules of Xml parsing.
	/// </summary>
	public abstract class DataFileParser
	{
		bool m_isReadOnlyParser;

		/// <summary>
		/// When overridden, parses specific Xml start elements.
		/// </summary>
		/// <param name="reader">The Xml reader where elements are read.</param>
		/// <param name="writer">The Xml writer where elements are written.</param>
		/// <returns><see cref="True"/> to continue parsing, <see cref="False"/> to stop.</returns>
		protected abstract bool ParseStartElement(XmlTextReader reader, XmlTextWriter writer);

		/// <summary>
		/// When overridden, parses specific Xml text.
		/// </summary>
		/// <param name="reader">The Xml reader where text is read.</param>
		/// <param name="writer">The Xml writer where text is written.</param>
		/// <returns><see cref="True"/> to continue parsing, <see cref="False"/> to stop.</returns>
		protected abstract bool ParseText(XmlTextReader reader, XmlTextWriter writer);

		/// <summary>
		/// When overridden, parses specific Xml end elements.
		/// </summary>
		/// <param name="reader">The Xml reader where elements are read.</param>
		/// <param name="writer">The Xml writer where elements are written.</param>
		/// <returns><see cref="True"/> to continue parsing, <see cref="False"/> to stop.</returns>
		protected abstract bool ParseEndElement(XmlTextReader reader, XmlTextWriter writer);

		/// <summary>
		/// When overridden, allows to manage parse exceptions.
		/// </summary>
		/// <param name="e">The exception that occures when parse.</param>
		/// <returns>The new content according to rules or null if no need to write a new file.</returns>
		protected abstract string OnXmlException(XmlException e);

		/// <summary>
		/// When overridden, allows to manage parse exceptions.
		/// </summary>
		/// <param name="e">The exception that occures when parse.</param>
		/// <returns>The new content according to rules or null if no need to write a new file.</returns>
		protected abstract string OnInvalidDataException(InvalidDataException e);

		/// <summary>
		/// Initializes a new instance of the <see cref="DataFileParser"/> class.
		/// </summary>
        protected DataFileParser()
            :this(false)
            {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataFileParser"/> class.
        /// </summary>
        /// <param name="isReadOnlyParser">
        /// True if in Read Only mode, when True the file is not modified. Default value is <false/>
        /// </param>
        protected DataFileParser(bool isReadOnlyParser)
        {
            m_isReadOnlyParser = isReadOnlyParser;
        }


		/// <summary>
		/// Parses input contents according to rules defined.
		/// </summary>
		/// <param name="content">The xml content.</param>
		/// <returns>The new content according to rules or null if no need to write a new file.</returns>
		protected string Parse(string content)
		{
			// The reader works on the in-memory string only; no file is opened here.
			XmlTextReader reader = new XmlTextReader( new StringReader(content) );
			reader.WhitespaceHandling = WhitespaceHandling.None;
			// A null resolver means no external DTD or entity is fetched while reading.
			reader.XmlResolver = null;
			bool accepted = true;
            StringWriter result = null;
            XmlTextWriter writer = null;
            string newContent = null;
            // In read-only mode no writer exists, so derived parsers must not write when this flag
            // is set, or they get a NullReferenceException.
            if (!m_isReadOnlyParser)
            {
                result = new StringWriter(CultureInfo.InvariantCulture);
                writer = new XmlTextWriter(result);
            }

			try
			{
				// Parsing stops at the first node a derived parser rejects; the partial output is
				// still returned as the new content.
				while( reader.Read() && accepted != false )
				{
					switch(reader.NodeType)
					{
						case XmlNodeType.Element:
							accepted = ParseStartElement( reader, writer );
							break;
						case XmlNodeType.Text:
							accepted = ParseText( reader, writer );
							break;
						case XmlNodeType.EndElement:
							accepted = ParseEndElement( reader, writer );
							break;
						case XmlNodeType.Attribute:
							break;
						default:
							break;
					}
				}

                if (!m_isReadOnlyParser)
                {
                    // This line is skipped when an exception is thrown, so on failure the content
                    // comes only from the exception handlers.
                    newContent = result.ToString();
                }
			}
			catch (XmlException e)
			{
                newContent = OnXmlException(e);
			}
			// Errors with invalid data file characters.
			catch (InvalidDataException e)
			{
                newContent = OnInvalidDataException(e);
			}

			// Any exception type other than the two caught above leaves the reader and writer
			// unclosed.
			reader.Close();
            if (!m_isReadOnlyParser)
            {
                writer.Close();
                result.Close();
            }
			
			return newContent;
		}
	}
}
