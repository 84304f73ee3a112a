using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using IXVEVO.ProactiveServices.Rha;

namespace IXVEVO.ProactiveServices.Ccl.DataFile
{
    /// <summary>
    /// Parses the entire file removing elements according to defined criteria.
    /// </summary>
    public class DataFileRemovingParser : DataFileParser
	{
		string m_rootNodeName;
		string m_itemNodeName;
		ConditionsCollection m_conditions;

		/// <summary>
		/// States: 0 before the root, 1 inside the root, 3 inside an item, 4 inside a child with
		/// text expected, 5 after its text, 2 after the root ends, -1 after a parse error.
		/// </summary>
		int m_state;
		bool elementWasRemoved;
		bool m_removeItem;
		string m_name;
		string m_value;

        /// <summary>
        /// Child elements of the current item are held here until its end tag, because whether the
        /// item is kept is known only then; a repeated child name in one item throws
        /// ArgumentException.
        /// </summary>
        Dictionary<string, string> m_pendingElements;

        /// <summary>
        /// Removes specified elements in Xml content.
        /// </summary>
        /// <param name="rootName">Root node name.</param>
        /// <param name="itemName">Node where conditions are written.</param>
        public DataFileRemovingParser(string rootName, string itemName)
        {
     		ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();

            if (rootName == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }
            else if (itemName == null)
            {
                throw new ArgumentNullException(parameters[1].Name);
            }
            else if (rootName.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameters[0].Name);
            }
            else if (itemName.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameters[1].Name);
            }

            m_rootNodeName = rootName;
            m_itemNodeName = itemName;
			m_conditions = new ConditionsCollection();

            m_pendingElements = new Dictionary<string, string>();
		}

        /// <summary>
        /// Gets conditions used to remove elements.
        /// </summary>
        /// <value>The conditions used in removal process.</value>
        public ConditionsCollection Conditions
		{
			get 
			{
				return m_conditions;
			}
        }

        /// <summary>
        /// Parses input data file content according to rules defined.
        /// </summary>
        /// <param name="content">The data file xml content.</param>
        /// <returns>
        /// The new content as plain text to write a new file or
        /// null if no need to write a new file.
        /// </returns>
        public string GetParsedContent(string content)
        {
            string newContent = null;
       
            newContent = Parse(content);
			// Returns null unless at least one item was removed, so callers rewrite the file only
			// when it changed.
			if (!elementWasRemoved)
			{
                newContent = null;
			}
            
            return newContent;
        }

		/// <summary>
		/// Gets a value indicating if the item was removed from data file.
		/// </summary>
		public bool WasRemoved
		{
			get
			{
				return elementWasRemoved;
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
			bool accepted = false;

			switch (m_state)
			{
				case 0: // Root element.
					// Any first element other than the root name is rejected, which stops parsing
					// and gives empty output.
					if (reader.Name == m_rootNodeName)
					{
						accepted = true;

						// Writes root node name.
						writer.WriteStartElement(m_rootNodeName);

						if (reader.HasAttributes)
						{
							while (reader.MoveToNextAttribute())
							{
								writer.WriteAttributeString(reader.Name, reader.Value);
							}
							// Returns the reader to the element node so IsEmptyElement below
							// refers to the root, not the last attribute.
							reader.MoveToElement();
						}

						if(reader.IsEmptyElement)
						{
							writer.WriteEndElement();
						}
						else
						{
							m_state = 1;
						}
					}
					break;
				case 1:	// Item to remove.
					if (reader.Name == m_itemNodeName)
					{
						// Each item starts as removable; any failing condition clears this flag.
						m_removeItem = true;
						accepted = true;

						if (reader.IsEmptyElement)
						{
							// An empty item is written back unchanged and its removal flag is left
							// set, so it never counts as removed.
							writer.WriteElementString(m_itemNodeName, string.Empty);
						}
						else
						{
							m_state = 3;
						}
					}
					break;
				case 3:	// Item attributes.
					// Any start element inside an item is taken as a child, whatever its name.
					m_name = reader.Name;
					accepted = true;

					if (!reader.IsEmptyElement)
					{
						m_pendingElements.Add(m_name, string.Empty);
						m_value = string.Empty;
						m_state = 4;
					}
					else
					{
                        m_pendingElements.Add(m_name, string.Empty); 
                    
                        if (m_removeItem)
						{
							IEnumerator<Condition> i = Conditions.GetEnumerator();

							// Evaluates condition
							while (m_removeItem && i.MoveNext())
							{
								Condition condition = i.Current;
								// An empty child matches only a condition whose value is null or
								// empty; for example, Name="" against an empty Name element keeps
								// the removal flag.
								m_removeItem = (condition.Name != reader.Name || string.IsNullOrEmpty(condition.Value));
							}
						}
					}
					break;

				default:
					break;
			}

			return accepted;
		}
		
		/// <summary>
		/// Parses Xml text in data file.
		/// </summary>
		/// <param name="reader">The source data file.</param>
		/// <param name="writer">The destination data file.</param>
		/// <returns>True if no exception, otherwise False.</returns>
		protected override bool ParseText(XmlTextReader reader, XmlTextWriter writer)
		{
			bool accepted = false;

			switch (m_state)
			{
				case 4:	// If text is not empty.
					m_state = 5;
					m_value = reader.Value;
                    // The child's text replaces the empty placeholder added when the start tag was
                    // read.
                    m_pendingElements[m_name] = m_value;
					accepted = true;
					break;
			}	

			return accepted;
		}

		/// <summary>
		/// Parses Xml end elements in data file.
		/// </summary>
		/// <param name="reader">The source data file.</param>
		/// <param name="writer">The destination data file.</param>
		/// <returns>True if no exception, otherwise False.</returns>
		protected override bool ParseEndElement(XmlTextReader reader, XmlTextWriter writer)
		{
			bool accepted = false;

			switch (m_state)
			{
				case 4:
				case 5:	// Back to item attributes.
					m_state = 3;
					if (m_removeItem)
					{
						IEnumerator<Condition> i = Conditions.GetEnumerator();

						// Evaluates condition only when value is not empty.
                        while (m_removeItem && i.MoveNext())
						{
							Condition condition = i.Current;
							// With several conditions all must match for the item to be removed;
							// for example, the conditions Name=A and Version=2 remove only items
							// that have both.
							m_removeItem = (condition.Name != reader.Name || condition.Value == m_value);
						}
					}
					accepted = true;
					break;

				case 3:
					if (reader.Name == m_itemNodeName)
					{
						m_state = 1;
						if (!m_removeItem)
						{
							writer.WriteStartElement(m_itemNodeName);

                            // Kept items are rewritten from the pending children, so attributes of
                            // the item and of its children are dropped.
                            foreach (string pendingElementKey in m_pendingElements.Keys)
                            {
                                writer.WriteElementString(pendingElementKey, m_pendingElements[pendingElementKey]);
                            }

							writer.WriteFullEndElement();
						}
						else
						{
							// Element was removed when condition was accepted.
						    elementWasRemoved = true;
						}

                        // Clearing here keeps children of one item from leaking into the next.
                        m_pendingElements.Clear();
						accepted = true;
					}
					break;

				case 1:
					if (reader.Name == m_rootNodeName)
					{
						m_state = 2;
						// Only after the root closes does the writer finish the document; text
						// outside an item is not written back.
						writer.WriteFullEndElement();
						accepted = true;
					}
					break;

				default:
					break;
			}

			return accepted;
		}

		/// <summary>
		/// Parses Xml exceptions in data file.
		/// </summary>
		/// <param name="e">The exception xml.</param>
		/// <returns>null.</returns>
        protected override string OnXmlException(XmlException e)
        {
            // On malformed XML the file is left as it is, since null means no new content.
            m_state = -1;
            return null;
        }

		/// <summary>
		/// Parses InvalidData exceptions in data file.
		/// </summary>
		/// <param name="e">The exception.</param>
		/// <returns>null.</returns>
        protected override string OnInvalidDataException(InvalidDataException e)
        {
            m_state = -1;
            return null;
        }
	}
}
