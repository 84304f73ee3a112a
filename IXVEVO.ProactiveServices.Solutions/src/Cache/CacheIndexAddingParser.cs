using System.Xml;

using IXVEVO.ProactiveServices.Ccl.DataFile;

namespace IXVEVO.ProactiveServices.Solutions.Cache
{
	/// <summary>
	/// Summary description for CacheIndexAddingParser.
	/// </summary>
	internal class CacheIndexAddingParser : DataFileAddingParser
	{
		#region Member Variables
		/// <summary>
		/// The entry that is added unless the file already holds an entry with matching OS, Loc,
		/// PM, App and SID.
		/// </summary>
		private CacheIndexData		m_indexData;
		private bool                m_isElementAdded;
		
		/// <summary>
		/// The parser is a state machine. IDLE moves to CHILDELEMENT on "CI", then to
		/// CONDITIONELEMENT on "CE". Each field start goes to PARSEOSVALUE, its text to
		/// CHECKOSVALUE, and its end is compared. Any mismatch gives OSVALUEINVALID until "/CE".
		/// </summary>
		private	const int			IDLE				= 0;
		private	const int			CHILDELEMENT		= 1;
		private const int           IGNOREELEMENT       = 2; 
		private	const int			CONDITIONELEMENT    = 3;
		private	const int			PARSEOSVALUE	    = 4;
		private	const int			CHECKOSVALUE	    = 5;
		private const int			OSVALUEINVALID	    = 6;
		private const int			READYTOADD		    = 7;       

		private	int					m_state;
		private string				m_value;
		#endregion Member Variables
		
		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
        /// <param name="indexData">Variable to access the index data to check if the soluton is currently in the list or needs to be added.</param>
		internal CacheIndexAddingParser(CacheIndexData indexData) : base("CI")
		{
            m_indexData = indexData;
		}
		#endregion Constructor

        #region Public methods
        /// <summary>
        /// Returns the content to store in the file using the content currently in the data file as a base.
        /// </summary>
        /// <param name="content">The base content.</param>
        /// <returns>If a new element was added the entire new content is returned. If the element already existed "null" is returned.</returns>
        public string GetParsedContent(string content)
        {
            // m_isElementAdded is never reset. A second call on the same instance would not return
            // null for a duplicate, so use one parser per call.
            string parsedContent = base.GetParsedContent(content);

            //If we did not add anything, it was already in the database return null.
            if (m_isElementAdded == false)
            {
                parsedContent = null;
            }

            return parsedContent;
        }
        #endregion Public methods

        #region Protected methods

       /// <summary>
		/// Parse start element.
		/// </summary>
		/// <param name="reader">Xml text reader.</param>
		/// <param name="writer">Xml writer.</param>
		/// <returns>"true" if parsing was successfull.</returns>
		protected override bool ParseStartElement(XmlTextReader reader, XmlTextWriter writer)
		{
			base.ParseStartElement(reader, writer);

			switch(m_state)
			{
				case IDLE:
					if(reader.Name == "CI")
					{
						m_state = CHILDELEMENT;
					}
					break;
				case CHILDELEMENT:

					if (reader.Name == "CE")
					{
						m_state = CONDITIONELEMENT;
					}

					break;
				// Any child start element, not only "OS", is treated as a value to read.
				case CONDITIONELEMENT:		//Next Element should be the OS Name
                    m_state = PARSEOSVALUE;
                    // A field with no text has the empty value; written as <X />, it has no end
                    // tag, so it is compared here.
                    m_value = string.Empty;
                    if (reader.IsEmptyElement)
                    {
                        ParseEndElement(reader, writer);
                    }

					break;
			}

			return true;
		}

        /// <summary>
        /// Parse text.
        /// </summary>
        /// <param name="reader">Xml text reader.</param>
        /// <param name="writer">Xml writer.</param>
        /// <returns>"true" if parsing was successfull.</returns>
        protected override bool ParseText(XmlTextReader reader, XmlTextWriter writer)
        {
            base.ParseText(reader, writer);

            switch (m_state)
            {
                case PARSEOSVALUE:    //We are interested in the text.
                    m_state = CHECKOSVALUE;
                    m_value = reader.Value;

                    break;
            }

            return true;
        }
       

		/// <summary>
		/// Parse end element.
		/// </summary>
		/// <param name="reader">Xml text reader.</param>
		/// <param name="writer">Xml writer.</param>
		/// <returns>"true" if parsing was successfull.</returns>
		protected override bool ParseEndElement(XmlTextReader reader, XmlTextWriter writer)
		{
			bool isBaseParsingRequired = true;
            
			switch(m_state)
			{
				// CID is not compared, so an entry differing only in CID counts as a duplicate.
				case PARSEOSVALUE:
				case CHECKOSVALUE:    
                    if ((reader.Name == "OS"    && m_value != m_indexData.OS)    ||
                        (reader.Name == "Loc"   && m_value != m_indexData.Loc)   ||
                        (reader.Name == "PM"    && m_value != m_indexData.PM)    ||
                        (reader.Name == "App"   && m_value != m_indexData.App)   ||
                        (reader.Name == "SID"   && m_value != m_indexData.SID)) 
                    { 
                        m_state = OSVALUEINVALID; 
                    }
                    else 
                    {
                        m_state = CONDITIONELEMENT;                       
                    }                   
                    break;

				case OSVALUEINVALID:  //We are not interested in the rest of the elements. Wait for the end of Child element to start look again.
					if(reader.Name == "CE")
					{
						m_state = CHILDELEMENT;
                        
					}
					break;
				
				// Once every field has matched up to "/CE", the entry already exists and the
				// parser moves to READYTOADD.
				case CONDITIONELEMENT:  //We have found one with the correct values, nothing has to be added.

					if (reader.Name == "CE")
					{
						m_state = READYTOADD;
					}
                    break;

                case READYTOADD:        //The element is already stored, close the parent element without adding a new one.
                    if (reader.Name == "CI")
                    {
                        m_state = IGNOREELEMENT;

                        // The base end-element handling is skipped here. Presumably that is where
                        // WriteNewElement is called. The root element is closed directly instead.
                        isBaseParsingRequired = false;
                        writer.WriteFullEndElement();   //Since we are not writing anything in this method, the WriteEndElement is not
                                                        //called in the base class, so call the WriteEndElement method here.
                    }
                    break;
                    
                case CHILDELEMENT:      //We are done with this element and we have not found the Element close to what we want to store.
                    if (reader.Name == "CI")
                    {
                        m_state = IGNOREELEMENT;
                    }                    
                    break;
			}

            // The base parser has already closed an element written as <X />.
            if (isBaseParsingRequired == true && !reader.IsEmptyElement)
            {
                base.ParseEndElement(reader, writer);
            }

			return true;
		}
               
        /// <summary>
        /// Write new element.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        protected override void WriteNewElement(XmlTextWriter writer)
        {
            //The solution was not found, I have to write it now.
            m_isElementAdded = true;    //Set the variable to indicate that something was added to the file.

            writer.WriteStartElement("CE");
            
            writer.WriteElementString("OS", m_indexData.OS);
            writer.WriteElementString("Loc", m_indexData.Loc);
            writer.WriteElementString("PM", m_indexData.PM);
            writer.WriteElementString("App", m_indexData.App);
            writer.WriteElementString("SID", m_indexData.SID);
            writer.WriteElementString("CID", m_indexData.CID);

            writer.WriteFullEndElement();
        }

     
        /// <summary>
        /// Overide the method in the base class to handle the scenario where a closing tag is without accompanying end tag.
        /// </summary>
        /// <param name="reader">Xml text reader.</param>
        protected override void ParseElementAttribute(XmlTextReader reader)
        {
            //This method is intentionally left blank. Overriden because of the different behavior than the base class.
        }
		#endregion Protected methods		
	}
}
