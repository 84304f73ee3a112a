using System;
using System.Xml;

namespace IXVEVO.ProactiveServices.Solutions.PES
{
    /// <summary>
    /// Abstract ResponseReply class populates solutions cache by parsing
    /// GetSolutionsReply.xml document expected to be returned by the server
    /// </summary>
    internal abstract class ResponseReply : Response
    {
        /// <summary>
        /// <see cref="FromDate"/> Property data member.
        /// </summary>
        protected string m_fromDate;

        /// <summary>
        /// <see cref="EventLogProcessed"/> Property data member.
        /// </summary>
        protected bool m_eventLogProcessed;

        /// <summary>
        /// <see cref="ResponseReply"/> Constructor
        /// </summary>
        /// <param name="responseMessage">
        /// The content of the PESGetSolutionsReply.xml
        /// </param>
		internal ResponseReply(string responseMessage)
            : base(responseMessage)
        {
            System.Reflection.ParameterInfo[] parms;
            parms = System.Reflection.MethodInfo.GetCurrentMethod().GetParameters();
            if (responseMessage == null)
            {
                throw new ArgumentNullException(parms[0].Name);
            }

            if (responseMessage.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parms[0].Name);
            }
        }

        /// <summary>
        /// Parsing Solutions Update Reply
        /// </summary>
        /// <returns>true if Update Reply was parsed.</returns>
		internal override bool Parse()
        {
            bool result = false;

            // Parse Base Messages and get event log processed element 
            if (base.Parse())
            {
                // Without ServerSection the reply is rejected.
                XmlNode xTempNode = this.xmlDOM.SelectSingleNode("/PreemptiveSupportMessage/MessageBody/ServerSection");

                if (xTempNode != null)
                {
                    // Determine the event log has been processed or not 
                    result = FindNodeText("/PreemptiveSupportMessage/MessageBody/ServerSection/EventLogProcessed", "true");

                    if (result == false)
                    {
                        result = FindNodeText("/PreemptiveSupportMessage/MessageBody/ServerSection/EventLogProcessed", "false");
                    }
                    else
                    {
                        // The flag is set only for "true" and otherwise stays false.
                        this.m_eventLogProcessed = true;
                    }

                    // If the EventLogProcessed is false, get FromDate for second request is needed.
                    if (result == true)
                    {
                        // FromDate is optional: if the node is absent, the parse still succeeds
                        // and FromDate stays null. If the node is present but empty, the parse
                        // fails.
                        xTempNode = this.xmlDOM.SelectSingleNode("/PreemptiveSupportMessage/MessageBody/ServerSection/FromDate");

                        if (xTempNode != null)
                        {
                            if(string.IsNullOrEmpty(xTempNode.InnerText))
                            {
                                result = false;
                            }
                            else
                            {
                                this.m_fromDate = xTempNode.InnerText;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Informs about whether event log was processed
        /// </summary>
		internal bool WasEventLogProcessed
        {
            get
            {
                return this.m_eventLogProcessed;
            }
        }

        /// <summary>
        /// Server date/time of when it has pulled/parsed client's event logs.
        /// This date/time is used in PESGetSolutionRequest2 as the starting date/
        /// time of the period interval from which solution should be pulled.
        /// </summary>
		internal string FromDate
        {
            get
            {
                return this.m_fromDate;
            }
        }
    }
}
