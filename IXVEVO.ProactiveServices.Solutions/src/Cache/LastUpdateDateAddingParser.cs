using System.Xml;
using IXVEVO.ProactiveServices.Ccl.DataFile;

namespace IXVEVO.ProactiveServices.Solutions.Cache
{
	/// <summary>
	/// Summary description for LastUpdateDateAddingParser.
	/// </summary>
	internal class LastUpdateDateAddingParser : DataFileAddingParser
	{
		// Member(s) :
		private PELastUpdateDateData		m_pELUDData;					//last update data

		/// <summary>
		/// State 0 looks for PELUD, 1 for a LUD entry, 3 reads the PM text of that entry, 4
		/// replaces its date, 5 skips a non-matching entry, 6 means the date is written, 2 means
		/// done.
		/// </summary>
		protected int		m_state;		//state machine current state ID

		internal LastUpdateDateAddingParser(PELastUpdateDateData lastUpdateDateData)
			: base("PELUD")
		{
			m_pELUDData		= lastUpdateDateData;
		}

		/// <summary>
		/// Iterate source stream to construct destination stream.
		/// </summary>
		/// <param name="content">source content to be copied into destination stream</param>
		/// <returns>destination stream</returns>
		public string GetParsedContent(string	content)
		{
			return base.GetParsedContent(content);
		}

		/// <summary>
		/// The base writes the start element first, so the state only decides what happens to the
		/// text and end tags that follow.
		/// </summary>
		protected override bool ParseStartElement(XmlTextReader reader, XmlTextWriter writer)
		{
			base.ParseStartElement(reader, writer);

			switch(m_state)
			{
				//PELUD : looking for element name = PELUD
				case 0: 
					if ("PELUD" == reader.Name)
					{
						m_state = 1;
					}
					break;

					//LUD : looking for element name = LUD
				case 1: 
					if ("LUD" == reader.Name)
					{
						m_state = 3;
					}
					break;
			}

			return true;
		}

		protected override bool ParseText(XmlTextReader reader, XmlTextWriter writer)
		{            
			bool copy = true;
           
			switch(m_state)
			{
				// The first text inside a LUD entry is compared with PM; equal text means this
				// entry's date is the one to replace.
				case 3: //CIF : looking for element value = CIF
					if (m_pELUDData.PM == reader.Value)
					{
						m_state = 4;
					}
					else
					{
						m_state = 5;
					}
					break;
				// The old date text is dropped and UD is written in its place, so a matching entry
				// keeps its position and gets the new date.
				case 4: // Last Update
					m_state = 6;
					copy = false;
					//write last update date
					writer.WriteString(m_pELUDData.UD);
					break;
			}

			if(copy)
			{
				base.ParseText(reader, writer);
			}

			return true;
		}

		protected override bool ParseEndElement(XmlTextReader	reader, XmlTextWriter	writer)
		{
			bool copy = true;
            
			switch(m_state)
			{
				// A non-matching entry ends at its own LUD end tag, and the state goes back to
				// look at the next entry.
				case 5:
					if ("LUD" == reader.Name)
					{
						m_state = 1;  //new LUD
					}
					break;
				// Reaching the PELUD end tag while still in state 1 means no entry matched PM.
				case 1:
					if ("PELUD" == reader.Name)
					{
						m_state = 2; // end
					}
					break;
					//new PELUD, work done
				case 6:
					if ("PELUD" == reader.Name)
					{
						copy = false;
						m_state = 2; // end
						writer.WriteEndElement();
						
					}
					break;
            }

			if(copy)
			{
				base.ParseEndElement(reader, writer);
			}

			return true;
		}

		/// <summary>
		/// The new entry has the same PM and UD layout that ParseText reads back.
		/// </summary>
		protected override void WriteNewElement(XmlTextWriter	writer)
		{
			// Write new nodes into surce stream
			writer.WriteStartElement("LUD");
            
			writer.WriteElementString("PM",	m_pELUDData.PM);
			writer.WriteElementString("UD",	m_pELUDData.UD);

			writer.WriteEndElement();
		}

		protected override void ParseElementAttribute(XmlTextReader reader)
		{
		}
	}
}
