using System.Collections.ObjectModel;
using System.IO;
using System.Xml;

using IXVEVO.ProactiveServices.Ccl.DataFile;

namespace IXVEVO.ProactiveServices.Solutions.Cache
{
    /// <summary>
    /// Summary description for LastUpdateDateQueryingParser.
    /// </summary>
    internal class LastUpdateDateQueryingParser : DataFileParser
    {
		#region Member Variables
		/// <summary>
		/// A state machine over PELUD, then LUD, then the PM text followed by the date text. A LUD
		/// is added only on "/LUD" once its date has been read.
		/// </summary>
		private Collection<UpdateDate>   m_updateDates;
		
		private	const int			INVALID					= -1;
		private	const int			IDLE					= 0;
		private	const int			LUDELEMENT				= 1;
		private	const int			PARSINGPRINTERMODEL	= 2;
        private const int           PARSINGDATE            = 3;
		private	const int			IGNORINGPRINTERMODEL   = 4;
		private	const int			DATED				    = 5;
		
		protected int					m_state;
		
        private UpdateDate m_updateDate;

        /// <summary>
        /// When this is null, every LUD entry is collected.
        /// </summary>
        protected string					m_printerModel;
		#endregion Member Variables
        
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="printerModule">The printer model. "null" means not checking the printer model.</param>
        internal LastUpdateDateQueryingParser(
            string                  printerModule)
            : base(true)
        {
            m_printerModel = printerModule;
            m_updateDates = new Collection<UpdateDate>();
        }
        #endregion Constructor
 
        #region Internal Methods
        /// <summary>
        /// Returns the update dates that match the printer model set in the constructor.
        /// </summary>
        /// <param name="content">XML document in a string format.</param>
        /// <returns>A collection of update dates.</returns>
        internal Collection<UpdateDate> GetUpdateDates(string content)
        {
            Parse(content);

            return m_updateDates;
        }
         #endregion Internal Methods
      
 		#region Protected methods
		/// <summary>
		/// Parse start element.
		/// </summary>
		/// <param name="reader">Xml text reader.</param>
		/// <returns>"true" if parsing was successfull.</returns>
		protected override bool ParseStartElement(XmlTextReader reader, XmlTextWriter writer)
		{
			switch(m_state)
			{
				case IDLE:
					if(reader.Name == "PELUD")
					{
						m_state = LUDELEMENT;
					}
					break;
				case LUDELEMENT:
                    if(reader.Name == "LUD")
					{
						m_state = PARSINGPRINTERMODEL;
					}
					break;
			}
			return true;
		}


		/// <summary>
		/// Parse text.
		/// </summary>
		/// <param name="reader">Xml text reader.</param>
		/// <returns>"true" if parsing was successfull.</returns>
		protected override bool ParseText(XmlTextReader reader, XmlTextWriter writer)
		{
			switch(m_state)
			{
				case PARSINGPRINTERMODEL:
					// Only the first text node inside LUD is taken as the model. The next one is
					// taken as the date.
					if(m_printerModel != null && m_printerModel != reader.Value)
					{
						m_state = IGNORINGPRINTERMODEL;
					}
					else
                    {
                        m_updateDate = new UpdateDate(); 
                        m_updateDate.PrinterModel = reader.Value;

						m_state = PARSINGDATE;
					}
					break;

                case PARSINGDATE:
                    m_updateDate.Date = reader.Value;

					m_state = DATED;
					break;
            }

			return true;
		}
        
		/// <summary>
		/// Parse end element.
		/// </summary>
		/// <param name="reader">Xml text reader.</param>
		/// <returns>"true" if parsing was successfull.</returns>
		protected override bool ParseEndElement(XmlTextReader reader, XmlTextWriter writer)
		{
			switch(m_state)
			{
				case LUDELEMENT:  
					if(reader.Name == "PELUD")
					{
						m_state = IDLE;
					}
					break;
				case IGNORINGPRINTERMODEL:
				case PARSINGDATE:
					if(reader.Name == "LUD")
					{
						m_state = LUDELEMENT;
					}
					break;

                case DATED:
                    if (reader.Name == "LUD")
                    { 
                        // This adds the entry only if a date text was seen. A LUD with no date is
                        // dropped.
                        m_updateDates.Add(m_updateDate);

                        m_state = LUDELEMENT;
                    }
					break;
			}

			return true;
		}
        
        /// <summary>
        /// Gets called when an XmlException has been thrown. XmlException is thrown when a badly formatted Xml file has been
        /// detected.
        /// </summary>
        /// <param name="e">XmlException.</param>
        /// <returns>The document type string. "null" should be returned.</returns>
        protected override string OnXmlException(XmlException e)
        {
            // Malformed XML puts the parser into INVALID, which matches no case, so the rest of
            // the input is ignored and the result is empty.
            m_state = INVALID;
            m_updateDates.Clear();

            return null;
        }

        /// <summary>
        /// Gets called when an InvalidDataException has been thrown. InvalidDataException is thrown when 
        /// a matching value has not been found.
        /// </summary>
        /// <param name="e">InvalidDataException.</param>
        /// <returns>The document type string. "null" should be returned.</returns>
        protected override string OnInvalidDataException(InvalidDataException e)
        {
            // Unlike OnXmlException, this leaves the dates gathered so far in place.
            return null;
        }
        #endregion Protected methods
	}
}
