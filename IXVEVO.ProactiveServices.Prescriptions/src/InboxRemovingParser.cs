/*
 * Rewrites an inbox XML document without the prescriptions of one solution, or only those for one
 * device, and copies everything else. The base parser feeds start tags, end tags and text to the
 * three Parse overrides. A single m_state field, shared by all of them, records where the reader
 * is and whether the current element is being copied or skipped. Some states are reached with ++
 * and --, so the FileTags order matters.
 */
using System;
using System.Xml;

namespace IXVEVO.ProactiveServices.Prescriptions
{
    internal class InboxRemovingParser : InboxParser
    {
        private string m_solutionID;     
        private string m_deviceID;

        /// <summary>
        /// False while the matching Sol has been read but no Sol start tag has been written for it.
        /// WriteDeviceIDElement reopens the Sol on the first kept Pres, and ParseEndElement closes
        /// it only when this is set.
        /// </summary>
        private bool m_isSolWritten;
        /// <summary>
        /// Set once any Pres is dropped. At the root end tag it becomes both the element save flag
        /// and NeedSave, so a document with nothing removed ends with NeedSave false.
        /// </summary>
        private bool m_isPresRemoved;

        internal InboxRemovingParser(string solutionID, string deviceID, string filePath) : base(filePath, false)
        {
            m_state = FileTags.StartRoot;
            m_isSolWritten = true;

            m_solutionID = solutionID;
            NeedSave = true;
            if (!String.IsNullOrEmpty(deviceID))
            {
                // Lowercased once here and then compared as-is with the DID text. A null or empty
                // argument leaves it null, which means every Pres of the solution is removed.
                m_deviceID = deviceID.ToLowerInvariant();
            }
        }

        /// <summary>
        /// Start tags move the state forward. Elements of other solutions and of kept Pres entries
        /// are written, while those of the target solution are only tracked until its DID is read.
        /// </summary>
        protected override bool ParseStartElement(XmlTextReader reader, XmlTextWriter writer)
        {
            switch (m_state)
            {
                case FileTags.StartRoot:
                    if (InboxConstants.RootNodeName == reader.Name)
                    {
                        m_state = FileTags.StartRootElement;
                        VerifyPrinterModel(reader);
                        writer.WriteStartElement(reader.Name);
                        WriteElementAttributes(reader, writer);
                    }
                    break;
                case FileTags.StartRootElement:
                    if (InboxConstants.SolutionNodeName == reader.Name)
                    {
                        m_state = FileTags.StartSolution;
                    }
                    break;
                case FileTags.StartSolution:
                    if (InboxConstants.SolutionIDNodeName == reader.Name)
                    {
                        m_state = FileTags.StartSID;
                    }
                    break;
                // Inside the matching Sol, each Pres is held back until its DID text decides
                // whether it is kept.
                case FileTags.EndSolution:                    
                    if (InboxConstants.PrescriptionNodeName == reader.Name)
                    {
                        m_state = FileTags.StartPres;
                    }
                    break;
                case FileTags.EndSID:
                    if (InboxConstants.PrescriptionNodeName == reader.Name)
                    {
                        m_state = FileTags.StartCurrentPres;
                        writer.WriteStartElement(reader.Name);
                    }
                    break;
                // Inside a copied or kept Pres, each child start tag is written and the state
                // steps to the next FileTags value. Only V elements get their attributes copied.
                case FileTags.StartCurrentPres:                    
                case FileTags.EndCurrentPres3:
                    m_state++;
                    writer.WriteStartElement(reader.Name);    
                    if (InboxConstants.VariableNodeName == reader.Name)
                    {
                        WriteElementAttributes(reader, writer);
                    }
                    break;
                case FileTags.StartPres:
                    if (InboxConstants.DeviceIDNodeName == reader.Name)
                    {
                        m_state = FileTags.StartDID;
                    }
                    break;
                // A child of a dropped Pres is skipped. Its end tag, seen in EndDevice, returns
                // the state here.
                case FileTags.EndCurrentPres2:
                    m_state = FileTags.EndDevice;
                    break;
            }
            return true;
        }

        /// <summary>
        /// End tags close what the matching start tag wrote and move the state back. The return
        /// value is true except at the root end tag, where it follows m_isPresRemoved.
        /// </summary>
        protected override bool ParseEndElement(XmlTextReader reader, XmlTextWriter writer)
        {
            bool needElementSave = true;

            switch (m_state)
            {
                case FileTags.StartRootElement:
                    if (InboxConstants.RootNodeName == reader.Name)
                    {
                        // Closing the root finishes the output. After this, NeedSave is true only
                        // if some Pres was dropped.
                        m_state = FileTags.StartRoot;
                        writer.WriteFullEndElement(); 
                        //wait for "pres" node removing while returning of stack
                        needElementSave = m_isPresRemoved;
                        NeedSave = m_isPresRemoved;
                    }
                    break;
                case FileTags.EndCurrentPres:
                    if (InboxConstants.SolutionIDNodeName == reader.Name)
                    {
                        m_state = FileTags.EndSID;
                        writer.WriteFullEndElement();                        
                    }
                    break;
                case FileTags.EndSolution:
                    if (InboxConstants.SolutionNodeName == reader.Name)
                    {
                        m_state = FileTags.StartRootElement;
                        // Example: removing S1/d1 from a Sol S1 that holds Pres d1 and Pres d2
                        // drops the first Pres. It reopens Sol with SID S1 for d2 and closes it
                        // here. If every Pres was dropped, no Sol is written at all.
                        if (m_isSolWritten)
                        {
                            writer.WriteFullEndElement();
                        }
                    }
                    break;
                case FileTags.EndSID:
                    if (InboxConstants.SolutionNodeName == reader.Name)
                    {
                        m_state = FileTags.StartRootElement; 
                        writer.WriteFullEndElement();
                    }
                    break;
                case FileTags.StartCurrentPres:
                case FileTags.EndCurrentPres2:
                case FileTags.EndCurrentPres3:
                    ParseEndPresElement(reader, writer);
                    break;
                case FileTags.StartCurVariable:
                case FileTags.EndVariable2:
                    // Closing a child of a copied Pres undoes the ++ made on its start tag.
                    if (isSubNodeInPesElement(reader))
                    {
                        m_state--;
                        writer.WriteFullEndElement();
                    }
                    break;
                case FileTags.StartDID:
                case FileTags.StartPresDevice:
                case FileTags.EndPresDevice:
                    ParseEndDIDElement(reader, writer);
                    break;
                case FileTags.EndDevice:
                    m_state = FileTags.EndCurrentPres2;
                    break;
            }
            return needElementSave;
        }

        /// <summary>
        /// Text is handled only for the SID, for DID, and in the states under a copied or kept
        /// Pres. Text in other states, including inside skipped elements, is not written.
        /// </summary>
        protected override bool ParseText(XmlTextReader reader, XmlTextWriter writer)
        {
            switch (m_state)
            {
                case FileTags.StartSID:
                    // A matching SID suppresses the Sol and SID output and switches to per-Pres
                    // filtering. Any other SID is written at once after a new Sol start tag, since
                    // the Sol start tag was not copied when it was read.
                    if (reader.Value == m_solutionID)
                    {
                        m_isSolWritten = false;
                        m_state = FileTags.EndSolution;
                    }
                    else
                    {
                        m_state = FileTags.EndCurrentPres;
                        writer.WriteStartElement(InboxConstants.SolutionNodeName);
                        writer.WriteStartElement(InboxConstants.SolutionIDNodeName);
                        writer.WriteString(reader.Value);
                    }
                    break;
                case FileTags.StartCurVariable:
                    writer.WriteString(reader.Value);
                    break;
                case FileTags.StartDID:
                    // No device given or an exact match drops the Pres; a different device rewrites
                    // the Pres and DID, reopening the Sol first if needed.
                    if (String.IsNullOrEmpty(m_deviceID) || reader.Value == m_deviceID)
                    {
                        m_isPresRemoved = true;
                        m_state = FileTags.StartPresDevice;
                    }
                    else
                    {
                        m_state = FileTags.EndPresDevice;
                        WriteDeviceIDElement(reader, writer);
                    }
                    break;
                case FileTags.EndVariable2:
                    writer.WriteString(reader.Value);
                    break;
                case FileTags.StartPres:
                    break;
            }
            return true;
        }
        
        /// <summary>
        /// Runs the base Parse over the content and returns its result unchanged. The solution and
        /// device filters were already fixed by the constructor.
        /// </summary>
        public string GetParsedContent(string content) 
        {
            string returnValue;

            returnValue = Parse(content);

            return returnValue;
        }

        /// <summary>
        /// Opens a kept Pres. On the first kept Pres of the matching solution it first writes Sol
        /// and an SID holding m_solutionID. It then writes Pres and DID start tags and the current
        /// reader value, and leaves both open for later end tags.
        /// </summary>
        private void WriteDeviceIDElement(XmlTextReader reader, XmlTextWriter writer)
        {
            if (!m_isSolWritten)
            {
                m_isSolWritten = true;
                writer.WriteStartElement(InboxConstants.SolutionNodeName);
                writer.WriteElementString(InboxConstants.SolutionIDNodeName, m_solutionID);
            }
            writer.WriteStartElement(InboxConstants.PrescriptionNodeName);
            writer.WriteStartElement(InboxConstants.DeviceIDNodeName);
            writer.WriteString(reader.Value);
        }

        private void WriteElementAttributes(XmlTextReader reader, XmlTextWriter writer)
        {
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    writer.WriteAttributeString(reader.Name, reader.Value);
                }
                // Moving back to the element keeps reader.Name on it for the state checks that
                // follow.
                reader.MoveToElement();
            }
        }

        /// <summary>
        /// Handles the Pres end tag. A Pres copied from another solution closes and returns to
        /// EndSID, a dropped one writes nothing, and a kept one closes. The last two return to
        /// EndSolution, ready for the next Pres.
        /// </summary>
        private void ParseEndPresElement(XmlTextReader reader, XmlTextWriter writer)
        {
        switch (m_state)
        {
            case FileTags.StartCurrentPres:
                if (InboxConstants.PrescriptionNodeName == reader.Name)
                {
                    m_state = FileTags.EndSID;
                    writer.WriteFullEndElement();
                }
                break;
            case FileTags.EndCurrentPres2:
                if (InboxConstants.PrescriptionNodeName == reader.Name)
                {
                    m_state = FileTags.EndSolution;
                }
                break;
            case FileTags.EndCurrentPres3:
                if (InboxConstants.PrescriptionNodeName == reader.Name)
                {
                    m_state = FileTags.EndSolution;
                    writer.WriteFullEndElement();
                }
                break;
        }
        }

        private void ParseEndDIDElement(XmlTextReader reader, XmlTextWriter writer)
        {
            switch (m_state)
            {
                case FileTags.StartDID:
                    if (InboxConstants.DeviceIDNodeName == reader.Name)
                    {
                        if (String.IsNullOrEmpty(m_deviceID))
                        {
                            m_isPresRemoved = true;
                            m_state = FileTags.EndCurrentPres2;
                        }
                        else
                        {
                            // With a device filter, a DID that had no text is kept. It is written
                            // from the end tag's value and closed at once.
                            m_state = FileTags.EndCurrentPres3;
                            WriteDeviceIDElement(reader, writer);
                            writer.WriteFullEndElement();
                        }
                    }
                    break;
                case FileTags.StartPresDevice:
                    if (InboxConstants.DeviceIDNodeName == reader.Name)
                    {
                        m_state = FileTags.EndCurrentPres2;
                    }
                    break;
                case FileTags.EndPresDevice:
                    if (InboxConstants.DeviceIDNodeName == reader.Name)
                    {
                        m_state = FileTags.EndCurrentPres3;
                        writer.WriteFullEndElement();
                    }
                    break;
            }
        }
    }
}
