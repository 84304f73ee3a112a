/*
 * Adds a Sol entry holding the given solution id to the DisSol list of a data file, unless an
 * entry with that id is already there. The base parser reads the content and calls the overridden
 * hooks below. m_state records progress: 0 before any Sol start tag, 2 after one, 3 once a
 * matching SID was found, and 4 after the DisSol end tag. ParseText keeps the latest text so the
 * SID end tag can compare it with solutionId.
 */
using System.Xml;
using IXVEVO.ProactiveServices.Ccl;
using IXVEVO.ProactiveServices.Ccl.DataFile;

namespace IXVEVO.ProactiveServices.Session
{
    internal class DisabledSolutionsAddingParser : DataFileAddingParser
    {
        #region Members
        private string solutionId;
        private bool m_isElementAdded;
        private int m_state;
        private bool isSolutionAlreadyDisabled;
        private string currentText;
        #endregion

        #region Constructors
        internal DisabledSolutionsAddingParser(string solutionId)
            : base("DisSol")
        {
            this.solutionId = solutionId;
        }
        #endregion

        #region Properties
        internal bool IsSolutionAlreadyDisabled
        {
            get
            {
                return isSolutionAlreadyDisabled;
            }
        }

        #endregion

        #region DataFileAddingParser
        /// <summary>
        /// A null result means nothing was written, either because the id was already listed or
        /// because no DisSol end tag was reached, so the caller has nothing to save.
        /// </summary>
        internal string GetParsedContent(string content)
        {
            string parsedContent = base.GetParsedContent(content);
            if (!m_isElementAdded)
            {
                parsedContent = null;
            }

            return parsedContent;
        }

        /// see <see cref="DataFileAddingParser.ParseStartElement"/>
        protected override bool ParseStartElement(XmlTextReader reader, XmlTextWriter writer)
        {
            bool continueReading = base.ParseStartElement(reader, writer);
            if (continueReading)
            {
                switch (m_state)
                {
                    // Only the first Sol start tag matters. Later ones leave the state at 2 or 3.
                    case 0:
                        if (reader.Name == "Sol")
                        {
                            m_state = 2;
                        }
                        break;
                }
            }

            return continueReading;
        }

        /// see <see cref="DataFileAddingParser.ParseText"/>
        protected override bool ParseText(XmlTextReader reader, XmlTextWriter writer)
        {
            // Stored before the base call so that the next SID end tag can compare this value.
            currentText = reader.Value;
            bool continueReading = base.ParseText(reader, writer);

            return continueReading;
        }

        /// see <see cref="DataFileAddingParser.ParseEndElement"/>
        protected override bool ParseEndElement(XmlTextReader reader, XmlTextWriter writer)
        {
            bool continueReading = true;
            // Example: the list holds SID "A" and we add "B". The state goes 0, then 2, and stays
            // 2 at the SID end tag because "A" differs from "B". At the DisSol end tag the new Sol
            // entry is written. If we add "A" instead, the state becomes 3, and DisSol closes
            // without a write.
            switch (m_state)
            {
                case 0:
                    if (reader.Name == "DisSol")
                    {
                        m_state = 4;
                        WriteNewElement(writer);
                    }
                    break;

                case 2:
                    if (reader.Name == "DisSol")
                    {
                        m_state = 4;
                        WriteNewElement(writer);
                    }
                    else if (reader.Name == "SID" && solutionId == currentText)
                    {
                        m_state = 3;
                        isSolutionAlreadyDisabled = true;
                    }
                    break;

                case 3:
                    if (reader.Name == "DisSol")
                    {
                        m_state = 4;
                    }
                    break;
            }

            // The new entry is written before this line, so it ends up inside DisSol.
            writer.WriteEndElement();

            return continueReading;
        }
        #endregion

        #region Private methods
        protected override void WriteNewElement(XmlTextWriter writer)
        {
            // This flag lets GetParsedContent tell whether the content changed.
            m_isElementAdded = true;
            writer.WriteStartElement("Sol");
            writer.WriteElementString("SID", solutionId);
            writer.WriteEndElement();
        }

        /// <summary>
        /// This override ignores the attributes of each element.
        /// </summary>
        protected override void ParseElementAttribute(XmlTextReader reader)
        {
            ;
        }
        #endregion
    }
}
