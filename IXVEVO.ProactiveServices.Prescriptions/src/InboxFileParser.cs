/*
 * Reads and edits an XML inbox document whose root In element carries app and PM attributes and
 * holds Sol elements, each with a SID and Pres elements that have DID, DIDT, TS and V children.
 * Every parser derives from InboxParser, which checks that the root's attributes, passed through
 * InboxFilePath, rebuild the same path the parser was created for. Each parser walks the document
 * with the shared integer m_state, which its start, text and end element callbacks advance.
 * InboxQueryParser and its time-range subclass turn matching Pres elements into Prescription
 * objects, InboxQuerySIDsParser gathers distinct SIDs, and InboxAddingParser copies the document
 * through a writer while splicing in one new prescription. InboxFileContent binds a data file to
 * the path that InboxFilePath computes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using IXVEVO.ProactiveServices.Rha;

namespace IXVEVO.ProactiveServices.Prescriptions
{
    /// <summary>
    /// Base for the inbox parsers. It holds the expected file path, the printer model read from the
    /// root and the NeedSave flag, and gives subclasses the root check and the Pres child test.
    /// </summary>
    internal abstract class InboxParser : IXVEVO.ProactiveServices.Ccl.DataFile.DataFileParser
    {
        /// <summary>
        /// Position in a subclass's state machine. Each subclass sets its own start value in its
        /// constructor and gives the numbers its own meaning.
        /// </summary>
        protected int m_state;
        /// <summary>
        /// Compared by VerifyPrinterModel against the path rebuilt from the root's attributes.
        /// </summary>
        string m_inboxFilePath;     //long file name with device model
        /// <summary>
        /// Set from the root's PM attribute by VerifyPrinterModel. It keeps the read value even
        /// when the check then throws.
        /// </summary>
        string m_printerModel;
        /// <summary>
        /// Cleared by the exception handlers below and by InboxAddingParser when the new
        /// prescription is already present; only InboxAddingParser sets it to true.
        /// </summary>
        bool m_needSave;
        /// <summary>
        /// The query parsers pass true for isReadOnlyParser and InboxAddingParser passes false; the
        /// value goes to the base parser unchanged.
        /// </summary>
        internal InboxParser( string filePath,bool isReadOnlyParser):base(isReadOnlyParser)
        {
            m_inboxFilePath=filePath;
        }
        internal bool NeedSave
        {
            get{ return m_needSave; }
            set{ m_needSave=value; }
        }

        internal string PrinterModel
        {
            get{ return m_printerModel; }
        }

        /// <summary>
        /// Called on the In start tag. Throws InvalidDataException when app is missing or empty,
        /// when PM is missing, or when the path built from them differs from the one this parser
        /// was made for, so content that belongs to another application or model is refused.
        /// </summary>
        protected void VerifyPrinterModel( XmlTextReader r)
        {
            string applicationName=null;
            m_printerModel=null;
            if( r.HasAttributes )
            {
                applicationName=r.GetAttribute( "app");
                m_printerModel=r.GetAttribute( "PM");
            }

            if (!string.IsNullOrEmpty(applicationName) && m_printerModel != null)
            {

                // An empty PM passes the null test, and InboxFilePath also accepts it, since it
                // refuses only a null model.
                InboxFilePath filepath = new InboxFilePath(applicationName, m_printerModel);
                // Ordinal comparison, so a path that differs only in letter case also fails the
                // check.
                if (m_inboxFilePath != filepath.Path)
                {
                    throw new InvalidDataException();
                }
            }
            else
            {
                throw new InvalidDataException();
            }
        }
        
        /// <summary>
        /// True only for the four Pres child names DID, DIDT, TS and V, matched exactly and
        /// case-sensitively.
        /// </summary>
        protected bool isSubNodeInPesElement( XmlTextReader r )
        {
            bool ret=false;

            if(("DID"==r.Name) ||("DIDT"==r.Name) ||("TS"==r.Name) ||("V"==r.Name))
            {
                ret=true;
            }
            
            return ret;
        }
        
        /// <summary>
        /// A malformed document stops saving and returns null. InboxAddingParser overrides this to
        /// return fresh content instead.
        /// </summary>
        protected override string OnXmlException( XmlException e)
        {
            m_needSave=false;
            
            return null;
        }

        /// <summary>
        /// Same handling for InvalidDataException, which includes the one VerifyPrinterModel throws
        /// on a path mismatch.
        /// </summary>
        protected override string OnInvalidDataException( InvalidDataException e)
        {
            m_needSave=false;
            
            return null;
        }
    }

    /// <summary>
    /// Collects Prescription objects from Pres elements in one of three modes. With a null node
    /// name it takes every Pres of every Sol. With "SID" it takes only the Pres of a Sol whose SID
    /// text equals the value. With any other name it keeps a Pres only if its child of that name
    /// has the given text. States 3 to 10 serve the first two modes and 11 to 17 the third.
    /// </summary>
    internal class InboxQueryParser : InboxParser
    {
        string m_comparedNodeName;
        string m_comparedNodeValue;
        /// <summary>
        /// Replaced on each GetPrescriptions call and filled by ParseEndPreslElement.
        /// </summary>
        PrescriptionsCollection m_prescriptions;
        /// <summary>
        /// Holds the n and v attributes of the last element that had them, kept until another
        /// element supplies new ones.
        /// </summary>
        string m_varName;
        string m_varValue;
        string m_solutionID;
        /// <summary>
        /// Text of the element being read, which the end tag handlers store.
        /// </summary>
        string m_currentChars;
        Prescription m_prescription;
        IXVEVO.ProactiveServices.Rha.Device m_device;
        PrescriptionVariable m_variable;
        /// <summary>
        /// Starts in state 0, outside the In root, as a read-only parser.
        /// </summary>
        internal InboxQueryParser( string nodeName,string nodeValue,string filePath):base(filePath,true)
        {
            m_state=0;
            m_comparedNodeName=nodeName;
            m_comparedNodeValue=nodeValue;
        }

        /// <summary>
        /// m_state is set only in the constructor and returns to 0 when the In element closes.
        /// </summary>
        public PrescriptionsCollection GetPrescriptions(string content )
        {   
            m_prescriptions=new PrescriptionsCollection();
            Parse( content );
            
            return m_prescriptions;
        }

        /// <summary>
        /// Advances the state machine on an opening tag. With a null node name, In gives 1, Sol
        /// gives 2 and SID gives 10; after SID closes, a Pres gives 6. With node name "DID", SID
        /// gives 11; after it closes, Pres gives 13 and DID gives 14.
        /// </summary>
        protected override bool ParseStartElement(XmlTextReader reader, XmlTextWriter writer)
        {
            switch(m_state)
            {
                case 0: 
                    if("In"==reader.Name)
                    {
                        m_state=1;
                        VerifyPrinterModel(reader);
                    }
                    break;
                case 1: 
                    if("Sol"==reader.Name)
                    {
                            m_state=2;
                    }
                break;
                case 2:
                    if("SID"==reader.Name)
                    {
                        // The mode is chosen here. State 10 takes every prescription, 3 tests this
                        // SID's text, and 11 leaves the test to each Pres.
                        if(m_comparedNodeName==null)
                        {
                            m_state=10;
                        }
                        else if("SID"==m_comparedNodeName)
                        {
                            m_state=3;
                        }
                        else
                        {
                            m_state=11;
                        }
                    }
                    break;
                // Both modes enter a Pres the same way. m_state++ turns 5 into 6 and 12 into 13,
                // and ParseEndPreslElement steps it back.
                case 5:
                case 12:

                    if("Pres"==reader.Name)
                    {
                        m_state++;
                        // A fresh Prescription and Device for each Pres. The device gets the
                        // root's PM as its model, while its Id and IdType come from the children.
                        m_prescription=new Prescription();
                        m_device=new IXVEVO.ProactiveServices.Rha.Device();   
                        m_prescription.SetSolutionId(m_solutionID);
                        m_device.DeviceModel=PrinterModel;                                
                    }
                    break;
                // Any of the four child names moves to 7 so that its end tag stores the value;
                // other elements leave the state at 6.
                case 6:
                    if(isSubNodeInPesElement(reader))
                    {
                        m_state=7;
                    }
                    break;
                 
                // In filter mode, the element named like the compared node goes to 14 to be
                // tested. Every other element goes to 17 so that its end tag stores its value.
                case 13:

                    if(m_comparedNodeName==reader.Name)
                    {
                        m_state=14;
                    }
                    else
                    {
                        m_state=17;
                    }
                    break; 
                case 3:
                    break;
                case 4:
                    break;   
            }

            // Runs for every element, so the n and v of a V start tag are captured before its end
            // tag creates the variable.
            ReadVariableAttributes( reader );
            // Cleared here so that the end tag of an element with no text stores an empty string
            // rather than an earlier element's text.
            m_currentChars=string.Empty;
            
            return true;
        }

        /// <summary>
        /// Only states 3 and 14 test text. An exact, case-sensitive match with the compared value
        /// keeps the element (4 or 15); anything else skips it (8 or 16).
        /// </summary>
        protected override bool ParseText(XmlTextReader reader, XmlTextWriter writer)
        {           
            switch(m_state)
            {
                case 3:
                    if(m_comparedNodeValue==reader.Value)
                    {
                        m_state=4;   
                    }
                    else
                    {
                        m_state=8; 
                    }                    
                    break;
                case 14: 
                    if(m_comparedNodeValue==reader.Value)
                    {
                        m_state=15;   
                    }
                    else
                    {
                        m_state=16; 
                    }    
                    break;                    
            }
            
            // Recorded in every state so the following end tag can store it.
            m_currentChars=reader.Value;
            return true;
        }

        /// <summary>
        /// Dispatches by state to the helpers below, grouped by the element whose end tag is
        /// awaited: Sol, Pres, a Pres child or SID.
        /// </summary>
        protected override bool ParseEndElement(XmlTextReader reader, XmlTextWriter writer)
        {
            switch(m_state)
            {
               case 1:
               if("In"==reader.Name)
               {
                   m_state=0;             
               }
               break;
               case 2:
               case 5:
               case 9:
               case 12:
               ParseEndSolElement( reader);
               break;
               case 6:
               case 13:
               case 16:
               ParseEndPreslElement( reader);
               break;
               case 7:
               case 17:
               StoreValuesInPesElement(reader);
               break;
               case 4:
               case 8:
               case 10:
               case 11:
               ParseEndSIDlElement( reader);
               break;
               
               // An empty compared element yields no text node, so its end tag arrives while still
               // in state 14. For DID with an empty compared value this counts as a match and the
               // Id becomes empty.
               case 14: 
                   if("DID"==reader.Name)
                   {
                       if(string.IsNullOrEmpty(m_comparedNodeValue))
                       {
                           m_state=13;
                           m_device.Id=string.Empty;
                       }
                       else
                       {
                           m_state=16;
                       }
                   }
                   break;  
               // The compared child matched: a DID or TS value is stored here, and the state
               // returns to 13 for the next child.
               case 15: 
                   if("DID"==reader.Name)
                   {
                       m_state=13;
                       m_device.Id=m_currentChars;
                   }

                   if ("TS" == reader.Name)
                   {
                       m_state=13;
                       // Expects fourteen digits from year to second, read with the invariant
                       // culture; other text makes ParseExact throw a FormatException.
                       m_prescription.SetFoundTimeStamp(DateTime.ParseExact(m_currentChars, "yyyyMMddHHmmss", CultureInfo.InvariantCulture));
                   }

                   break;
                                    
            }

            return true;

        }

        /// <summary>
        /// Runs on a child's end tag in state 7 or 17, returns to 6 or 13 respectively and stores
        /// the value by element name. Elements that are not Pres children are ignored and leave the
        /// state unchanged.
        /// </summary>
        void StoreValuesInPesElement(XmlTextReader reader)
        {
            if(isSubNodeInPesElement(reader))
            {
                if(7==m_state )
                {
                    m_state=6;
                }
                else
                {
                    m_state=13;
                }

                if("DID"==reader.Name)
                {
                    m_device.Id=m_currentChars;
                }
                else if("DIDT"==reader.Name)
                {
                    // Enum.Parse takes a member name, as InboxAddingParser writes it through
                    // ToString, or a numeric string; other text throws an ArgumentException.
                    m_device.IdType=(DeviceIdType)Enum.Parse(typeof(DeviceIdType),m_currentChars);
                }
                else if("TS"==reader.Name)
                {
                    m_prescription.SetFoundTimeStamp(DateTime.ParseExact(m_currentChars, "yyyyMMddHHmmss", CultureInfo.InvariantCulture));
                }
                else
                {
                    // A V end tag builds its variable from the attributes read at its start tag,
                    // not from its text.
                    m_variable=new PrescriptionVariable();
                    m_variable.Name=m_varName;
                    m_variable.Value=m_varValue;
                    m_prescription.Variables.Add(m_variable);
                }                                                       
            }
        }

        /// <summary>
        /// Walks the attributes, then MoveToElement puts the reader back on the element itself
        /// before the caller continues.
        /// </summary>
        void ReadVariableAttributes( XmlTextReader reader )
        {
            if( reader.HasAttributes )
            {
                while (reader.MoveToNextAttribute())
                {
                    if ( "n"==reader.Name )
                    {
                        m_varName = reader.Value;
                    }
                    if ( "v"==reader.Name )
                    {
                        m_varValue = reader.Value;
                    }
                }
                reader.MoveToElement();
            }
        }

        /// <summary>
        /// Each Sol-level state (2, 5, 9, 12) returns to 1 when Sol closes. State 9 is how a Sol
        /// with a non-matching SID is skipped whole.
        /// </summary>
        void ParseEndSolElement( XmlTextReader reader )
        {
            switch(m_state)
            {
                case 2:
                    if("Sol"==reader.Name)
                    {
                            m_state=1;     
                    }
                    break;
                case 5:
                    if("Sol"==reader.Name)
                    {
                            m_state=1;     
                    }
                    break;
                case 9:
                    if("Sol"==reader.Name)
                    {
                            m_state=1;     
                    }
                    break;

                case 12:
                    if("Sol"==reader.Name)
                    {
                        m_state=1;     
                    }
                    break;
            }         
        }

        /// <summary>
        /// On the SID end tag, a match (4) or take-all mode (10) moves to 5, a mismatch (8) moves
        /// to 9, and filter mode (11) moves to 12. The SID text becomes the solution ID given to
        /// each following Pres.
        /// </summary>
        void ParseEndSIDlElement( XmlTextReader reader )
        {
            switch(m_state)
            {
                case 8:
                    if("SID"==reader.Name)
                    {
                        m_state=9;
                    }
                    break;
                case 4:
                    if( "SID" == reader.Name)
                    {                          
                        m_state=5;
                        m_solutionID=m_currentChars;

                    }
                    break;
                case 10:
                    if("SID"==reader.Name)
                    {
                        m_state=5;
                        m_solutionID=m_currentChars;
                    }
                    break;
                case 11:
                    if("SID"==reader.Name)
                    {
                        m_state=12;
                        m_solutionID=m_currentChars;
                    }
                    break;  
            }         
        }
        
        /// <summary>
        /// On the Pres end tag, states 6 and 13 step back to 5 and 12 and add the prescription.
        /// State 16 means the compared child did not match, so the prescription is dropped and the
        /// state goes to 12.
        /// </summary>
        void ParseEndPreslElement( XmlTextReader reader)
        {
            switch(m_state)
            {
                case 6:
                    if("Pres"==reader.Name)
                    {                        
                        m_state--;
                        // An empty Id together with the zero IdType counts as no device and is
                        // stored as null, so a Pres written without a device reads back with none.
                        if(string.IsNullOrEmpty(m_device.Id)&&((DeviceIdType)0==m_device.IdType))
                        {
                            m_prescription.SetDevice(null);
                        }
                        else
                        {
                            m_prescription.SetDevice(m_device);
                        }
                        m_prescriptions.Add(m_prescription);
                    }
                    break;
                case 13:
                    if("Pres"==reader.Name)
                    {                       
                        m_state--;    
                        if(string.IsNullOrEmpty(m_device.Id)&&((DeviceIdType)0==m_device.IdType))
                        {
                            m_prescription.SetDevice(null);
                        }
                        else
                        {
                            m_prescription.SetDevice(m_device);
                        }
                        m_prescriptions.Add(m_prescription);
                    }
                    break; 
                case 16:
                    if("Pres"==reader.Name)
                    {
                        m_state=12;   
                    }
                    break; 
            }         
        }      
    }

    /// <summary>
    /// Filters by a TS range. It passes "TS" with an empty value so the base enters state 14 on
    /// each TS child, then replaces the equality test with a range test.
    /// </summary>
    class InboxQueryByTSParser : InboxQueryParser
    {
        DateTime m_startTime;
        DateTime m_endTime;
        internal InboxQueryByTSParser( DateTime startTime,DateTime endTime,string filePath) 
            :base("TS", "",filePath)
        {
            m_startTime=startTime;
            m_endTime=endTime;
        }

        protected override bool ParseText(XmlTextReader reader, XmlTextWriter writer)
        {           
            if(14==m_state)
            {         
                // Both bounds are formatted to the same 14-digit pattern, so string order follows
                // time order. The range is inclusive: a TS equal to either bound compares as 0 and
                // is kept.
                if((string.Compare(m_startTime.ToString("yyyyMMddHHmmss",DateTimeFormatInfo.InvariantInfo)
                    , reader.Value,true, CultureInfo.InvariantCulture)>0)
                    ||(string.Compare(reader.Value,m_endTime.ToString("yyyyMMddHHmmss",DateTimeFormatInfo.InvariantInfo)
                    ,true, CultureInfo.InvariantCulture)>0))
                {
                    m_state=16; 
                }
                else
                {
                    m_state=15; 
                }
                   
            }
            // Called after the state change, so the base sees 15 or 16 rather than 14 and only
            // records the text.
            base.ParseText(reader,writer);
           
            return true;          
        }

    }

    /// <summary>
    /// Collects distinct SID texts into the caller's collection. State 0 is outside a SID, 1 is
    /// inside a SID not yet read, and 2 is inside a newly added one.
    /// </summary>
    class InboxQuerySIDsParser : InboxParser
    {
        private System.Collections.Specialized.StringCollection m_solutionIDs;
        internal InboxQuerySIDsParser( string filePath)
            :base(filePath, true)
        {
            m_state=0;
        }

        protected override bool ParseStartElement(XmlTextReader reader, XmlTextWriter writer)
        {
            // Checked for every In element, whatever the state.
            if("In"==reader.Name)
            {
                VerifyPrinterModel(reader);
            }

            switch(m_state)
            {
                case 0:
                   if("SID"==reader.Name)
                   {
                        m_state=1;
                   }               
                break;
            }
            return true;
        }

        protected override bool ParseEndElement(XmlTextReader reader, XmlTextWriter writer)
        {
            switch(m_state)
            {
                case 2:
                    if("SID"==reader.Name)
                    {
                        m_state=0;                   
                    }                    
                    break;

            }

            return true;        
        }

        protected override bool ParseText(XmlTextReader reader, XmlTextWriter writer)
        {           
            switch(m_state)
            {
                case 1:
                    // StringCollection compares case-sensitively, so IDs that differ only in case
                    // are both kept.
                    if(m_solutionIDs.Contains( reader.Value ))
                    {
                        m_state=0;
                    }
                    else
                    {
                        m_state=2; 
                        m_solutionIDs.Add( reader.Value );
                    }
                    break;                       
            }
            return true;
        }

        /// <summary>
        /// IDs already in solutionIDs are treated as seen, so calls over several files build one
        /// list without repeats.
        /// </summary>
        public void GetIDs(string content, System.Collections.Specialized.StringCollection solutionIDs )
        {
            if( solutionIDs==null )
            {
               solutionIDs=new System.Collections.Specialized.StringCollection();
            }

            m_solutionIDs=solutionIDs;
            Parse( content );
        }
    }


    
    /// <summary>
    /// Builds the inbox path as a "soldeno.&lt;application&gt;" folder, followed by the normalized
    /// device model.
    /// </summary>
    class InboxFilePath
    {
        private string m_path;
        /// <summary>
        /// A null application or model throws ArgumentNullException and an empty application throws
        /// ArgumentOutOfRangeException; an empty model is allowed. Parameter names come from
        /// reflection, so p[0] is application and p[1] is printerModel.
        /// </summary>
        internal InboxFilePath(string application, string printerModel)
        {
            System.Reflection.ParameterInfo[] p = System.Reflection.MethodInfo.GetCurrentMethod().GetParameters();

            if (application == null)
            {
                throw new ArgumentNullException(p[0].Name);
            }

            if (application.Length == 0)
            {
                throw new ArgumentOutOfRangeException(p[0].Name);
            }

            if (printerModel == null)
            {
                throw new ArgumentNullException(p[1].Name);
            }
            NormalizedDeviceModel m = new NormalizedDeviceModel(printerModel);

            // For an application "x", the folder name is "soldeno.x".
            string folder = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", "soldeno", application);
            
            IXVEVO.ProactiveServices.Ccl.DataFile.DataFilePath dataFilePath = new IXVEVO.ProactiveServices.Ccl.DataFile.DataFilePath();
            dataFilePath.Append(folder, true);
            // The normalized model, not the raw PM text, names the file, and the value returned by
            // the second Append is kept as the path.
            m_path = dataFilePath.Append(m.DeviceModel, true);
           
        }
        
        internal string Path
        {
            get
            {
                return m_path;
            }
        }
    }


    /// <summary>
    /// Copies the inbox document through the writer while inserting one new prescription: into the
    /// Sol with the same SID, or else as a new Sol at the end of In. A Pres in that Sol with the
    /// same DID (case-insensitive), or both sides lacking a device, counts as a duplicate: the
    /// parser returns false and clears NeedSave.
    /// </summary>
    internal class InboxAddingParser : InboxParser
    {
        private NewElementData m_newData;
        internal InboxAddingParser(NewElementData newData,string filePath):base(filePath, false)
        {
            m_newData=newData;
            // -1 means before the In root. NeedSave starts true and is cleared only when a
            // duplicate is found.
            m_state=-1;
            NeedSave=true;
        }

        /// <summary>
        /// PM is written empty when the prescription has no device, which VerifyPrinterModel
        /// accepts on a later read since it refuses only null.
        /// </summary>
        private void WriteNewRootElement(XmlTextWriter writer)
        {
            writer.WriteStartElement("In");
            writer.WriteAttributeString("app",m_newData.applicationName);
            writer.WriteAttributeString("PM", m_newData.prescription.Device==null?(string.Empty): m_newData.prescription.Device.DeviceModel);

            WriteNewSolElement(writer);
            writer.WriteFullEndElement();

        }

        private void WriteNewSolElement(XmlTextWriter writer)
        {
            writer.WriteStartElement("Sol");
            writer.WriteElementString("SID",m_newData.prescription.SolutionId);
            WriteNewPresElement(writer);
            writer.WriteFullEndElement();
        }

        private void WriteNewPresElement(XmlTextWriter writer)
        {
            writer.WriteStartElement("Pres");
            if (m_newData.prescription.Device==null)
            {
                writer.WriteStartElement("DID");
                writer.WriteFullEndElement();
            }
            else
            {
                // The Id is written in lower case; the duplicate check compares
                // case-insensitively, so it matches either way.
                writer.WriteElementString("DID",m_newData.prescription.Device.Id.ToLowerInvariant());
            }
            
            // Without a device, DIDT gets the zero member's name. With the empty DID, the query
            // parser reads this back as no device.
            writer.WriteElementString("DIDT",m_newData.prescription.Device==null? 
                ((DeviceIdType)0).ToString()
                : m_newData.prescription.Device.IdType.ToString());
            writer.WriteElementString("TS",m_newData.prescription.FoundTimeStamp.ToString("yyyyMMddHHmmss",CultureInfo.InvariantCulture));
            // Variables come from m_newData.variables, not from the prescription's own Variables,
            // and null writes none.
            if (m_newData.variables!=null)
            {
                foreach(PrescriptionVariable v in m_newData.variables.Values)
                {
                    writer.WriteStartElement("V");
                    writer.WriteAttributeString("n",v.Name);
                    writer.WriteAttributeString("v",v.Value);
                    writer.WriteFullEndElement();
                }
            }
            writer.WriteFullEndElement();
        }
        
        /// <summary>
        /// Unlike the base handlers, returns a fresh document holding only the new prescription and
        /// leaves NeedSave as it was.
        /// </summary>
        protected override string OnXmlException( XmlException e)
        {
            StringWriter writer=new StringWriter( CultureInfo.InvariantCulture);
            XmlTextWriter textWriter=new XmlTextWriter( writer );
       
            WriteNewRootElement(textWriter);
            return writer.ToString();
        }

        /// <summary>
        /// Same replacement for the InvalidDataException raised by the root check.
        /// </summary>
        protected override string OnInvalidDataException( InvalidDataException e)
        {
            StringWriter writer=new StringWriter( CultureInfo.InvariantCulture);
            XmlTextWriter textWriter=new XmlTextWriter( writer );

            WriteNewRootElement(textWriter);
            return writer.ToString();
        }

        /// <summary>
        /// Advances the state, then copies the start tag and all its attributes to the writer so
        /// the output keeps the input's structure.
        /// </summary>
        protected override bool ParseStartElement(XmlTextReader reader, XmlTextWriter writer)
        {
            switch(m_state)
            {
                case -1:
                  if("In"==reader.Name)
                  {
                      m_state=0;
                      VerifyPrinterModel(reader);
                  }
                  break;
                case 0:
                  if("SID"==reader.Name)
                  {
                      m_state=1;
                  }
                  break;
                case 2:
                  if("DID"==reader.Name)
                  {
                      m_state=3;
                  }
                  break;
            }
            writer.WriteStartElement(reader.Name);
            if(reader.HasAttributes)
            {
                while( reader.MoveToNextAttribute())
                {
                    writer.WriteAttributeString(reader.Name,reader.Value);
                }

                reader.MoveToElement();
            }
            return true;
        }

        /// <summary>
        /// Copies the text, then tests it. In state 1 the SID text picks this Sol (2) or keeps
        /// looking (0); in state 3 a DID equal to the new device's Id marks a duplicate (4) and
        /// returns false.
        /// </summary>
        protected override bool ParseText(XmlTextReader reader, XmlTextWriter writer)
        {           
            bool ret=true;

            writer.WriteString(reader.Value);
            switch (m_state)
            {
                case 1:
                   if (m_newData.prescription.SolutionId == reader.Value)
                   {
                       m_state = 2;
                   }
                   else
                   {
                       m_state = 0;
                   }
                   break;
                case 3:
                   if (m_newData.prescription.Device != null && string.Compare(m_newData.prescription.Device.Id, reader.Value,
                       true, CultureInfo.InvariantCulture) == 0)
                   {
                       m_state = 4; 
                       ret=false ;
                       NeedSave=ret;
                   }
                   else
                   {
                       m_state = 2;             
                   }
                   break;                    
            }

            return ret;

        }

        /// <summary>
        /// New content is written before the current end tag so that it becomes the last child: a
        /// whole Sol before the In closes when no SID matched (0 to 6), or a Pres before the
        /// matching Sol closes (2 to 5). States 5 and 6 insert nothing more. An empty DID is a
        /// duplicate only when the new prescription also lacks a device.
        /// </summary>
        protected override bool ParseEndElement(XmlTextReader reader, XmlTextWriter writer)
        {
            bool ret=true;
            switch(m_state)
            {
                case 0:
                  if("In"==reader.Name)
                  {
                      m_state=6; 
                      WriteNewSolElement(writer);
                  }
                  break;
                case 2:
                  if("Sol"==reader.Name)
                  {
                      m_state=5;
                      WriteNewPresElement(writer);
                  }
                  break;
                case 3:
                  if("DID"==reader.Name)
                  {
                      if(m_newData.prescription.Device==null)
                      {
                          m_state=4; 
                          ret=false;
                          NeedSave=ret;
                      }
                      else
                      {
                          m_state=2;    
                      }
                  }
                  break;
                    
            }
            // WriteFullEndElement writes an explicit closing tag even for an element with no
            // content.
            writer.WriteFullEndElement();
            return ret;
        }
        
        /// <summary>
        /// Returns the base Parse result unchanged; NeedSave afterwards tells whether a duplicate
        /// was found.
        /// </summary>
        public string GetParsedContent(string content)
        {
            string parsedString= Parse(content);
            return parsedString;
        }

        
    }

    /// <summary>
    /// Keys variables by Name, so each name appears once. The protected constructor supports
    /// deserialization.
    /// </summary>
    [Serializable]
    public class PrescriptionVariablesDictionary : Dictionary<string, PrescriptionVariable>
    {
        public PrescriptionVariablesDictionary()
            : base()
        {
        }

        protected PrescriptionVariablesDictionary(
            System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// A null variable throws ArgumentNullException. A Name already present makes
        /// Dictionary.Add throw ArgumentException, and a null Name throws ArgumentNullException.
        /// </summary>
        public void Add(PrescriptionVariable variable)
        {
            System.Reflection.ParameterInfo[] p = System.Reflection.MethodInfo.GetCurrentMethod().GetParameters();

            if(null==variable)
            {
                throw new ArgumentNullException(p[0].Name);
            }
            Add(variable.Name, variable);
        }
    }

    /// <summary>
    /// Prescription variable.
    /// </summary>
    public class PrescriptionVariable
    {
        private string m_name;
        private string m_value;

        /// <summary>
        /// Name.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Value.
        /// </summary>
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
    }

    /// <summary>
    /// A collection of Prescriptions.
    /// </summary>
    public  class PrescriptionsCollection:List<Prescription>
    {
        /// <summary>
        /// The constructor is internal, so code outside the assembly receives these collections
        /// from the parsers but cannot create them.
        /// </summary>
        internal PrescriptionsCollection():base()
        {
        }
    }
    
    /// <summary>
    /// Inbox data file content. The fixed identifier goes to the base, and the second constructor
    /// sets PathToFile to the same path the parsers check against.
    /// </summary>
    class InboxFileContent : IXVEVO.ProactiveServices.Ccl.DataFile.DataFileContent
    {
        const string UUID = "{0E89535F-AA1D-4157-A40B-06043BED4701}";

        internal InboxFileContent() : base(UUID) 
        {
        }

        internal InboxFileContent(string application, string printerModel) : base(UUID)
        {           
            // Repeats InboxFilePath's argument checks so that invalid arguments fail here,
            // reported under this constructor's parameter names.
            System.Reflection.ParameterInfo[] p = System.Reflection.MethodInfo.GetCurrentMethod().GetParameters();

            if (application == null)
            {
                throw new ArgumentNullException(p[0].Name);
            }

            if (application.Length == 0)
            {
                throw new ArgumentOutOfRangeException(p[0].Name);
            }

            if (printerModel == null)
            {
                throw new ArgumentNullException(p[1].Name);
            }

            //get the inbox file path
            InboxFilePath inboxPath=new InboxFilePath(application, printerModel);          
            base.PathToFile=inboxPath.Path;
        }
    }
}
