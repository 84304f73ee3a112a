using System;
using System.Xml;
using System.Globalization;
using System.Text;
using System.IO;
using IXVEVO.ProactiveServices.Metrics;
using System.Collections.Generic;

namespace IXVEVO.ProactiveServices.Solutions.PES
{
	/// <summary>
	/// Base class for creating XML PES Request Messages
	/// </summary>
	internal abstract class Request
	{
		/// <summary>
		/// Time stamp format should match this specific request format
		/// </summary>
        protected const string TimeFormatConstant = "yyyyMMddHHmmss+0000";

		/// <summary>
		/// The message id is temporarily set to one, in IXVEVO PES object code
		/// it informs about the count of all request sent to MP Server.
		/// </summary>
		protected const string MessageIdDummyValue = "1";

		/// <summary>
		/// Service Id 
		/// </summary>
        protected const string ServiceDescriptor_ServiceID = "Solutions.PES";

		/// <summary>
		/// MAJOR VERSION
		/// </summary>
		protected const string ServiceDescriptor_MajorVersion = "B";

		/// <summary>
		/// MINOR VERSION
		/// </summary>
		protected const string ServiceDescriptor_MinorVersion = "00.00";

		/// <summary>
		/// Security User Name
		/// </summary>
		protected const string Security_UserName = "pes_client";
      
		/// <summary>
		/// Security Password
		/// </summary>
        protected const string Security_UserPassword = "<PES_PASSWORD>";


        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_PreemptiveSupportMessage = "PreemptiveSupportMessage";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_MessageHeader = "MessageHeader";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_MessageType = "MessageType";
        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_request = "request";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_MessageId = "MessageId";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_TimeStamp = "TimeStamp";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_ServiceDescriptor = "ServiceDescriptor";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_ServiceId = "ServiceId";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_MajorVersion = "MajorVersion";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_MinorVersion = "MinorVersion";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_Security = "Security";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_UserName = "UserName";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_UserPassword = "UserPassword";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_MessageBody = "MessageBody";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_RequestSection = "RequestSection";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_RequestType = "RequestType";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_ClientRequestSettings = "ClientRequestSettings";

        /// <summary>
        /// Constant for request
        /// </summary>
		protected const string REQ_Severities = "Severities";
		/// <summary>
		/// Constant for request
		/// </summary>
        protected const string REQ_Languages = "Languages";
		/// <summary>
		/// Constant for request
        /// </summary>
        protected const string REQ_Models = "Models";

		/// <summary>
		/// Constant for request
		/// </summary>
        protected const string REQ_Products = "Products";

		/// <summary>
		/// Constant for request
        /// </summary>
        protected const string REQ_OperatingSystems = "OperatingSystems";

		/// <summary>
		/// Constant for request
		/// </summary>
        protected const string REQ_Targets = "Targets";

		/// <summary>
		/// Constant for request
		/// </summary>
        protected const string REQ_Value = "Value";

		/// <summary>
		/// Constant for request
		/// </summary>
		protected const string REQ_Parameters = "Parameters";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_SolutionId = "SolutionId";
        /// <summary>
        /// Constant for request
        /// </summary>

        protected const string REQ_CollectionId = "CollectionId";
        /// <summary>
        /// Constant for request
        /// </summary>

        protected const string REQ_FromDate = "FromDate";
        /// <summary>
        /// Constant for request
        /// </summary>

        protected const string REQ_LocalizationFallback = "LocalizationFallback";
        /// <summary>
        /// Constant for request
        /// </summary>

        protected const string REQ_DisclosureLevel = "DisclosureLevel";
        /// <summary>
        /// Constant for request
        /// </summary>

        protected const string REQ_AdditionalParameters = "AdditionalParameters";

		/// <summary>
		/// Constant for request
		/// </summary>
        protected const string REQ_Parameter = "Parameter";

		/// <summary>
		/// Constant for request
		/// </summary>
        protected const string REQ_name = "name";

		/// <summary>
		/// Constant for request
		/// </summary>
        protected const string REQ_ClientSection = "ClientSection";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_EventLog = "EventLog";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_Event = "Event";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_Type = "Type";
        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_Model = "Model";
        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_Language = "Language";
        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_Target = "Target";
        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_OperatingSystem = "OperatingSystem";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_EventData = "EventData";
        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_ErrorCode = "error_code";
        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_StepFailure = "failure_step";

        /// <summary>
        /// Constant for request
        /// </summary>
        protected const string REQ_MessageTrailer = "MessageTrailer";

        // The member that references the Events that need to be sent to the Server
        private MetricEventsCollection events;
		/// <summary>
		/// XmlWriter Data Member.
		/// </summary>
		private XmlTextWriter m_writer;

		/// <summary>
		/// Data Member for <see cref="RenderedRequest" /> Property.
		/// </summary>
		private StringBuilder m_renderedRequest;

		/// <summary>
		/// String Writer Data Member.
		/// </summary>
		private StringWriter m_stringWriter;

		/// <summary>
		/// Property <see cref="RequestType"/> is overrided by child classes
		/// </summary>
		internal abstract string RequestType
		{
			get;
		}

		/// <summary>
		/// Method <see cref="RenderClientRequestSettings"/> 
		/// is overrided by child classes
		/// </summary>
		/// <returns><b>true</b> if <see cref="RenderClientRequestSettings"/> succeeded.</returns>
		protected abstract bool RenderClientRequestSettings();

		/// <summary>
		/// Method <see cref="RenderParameters"/> 
		/// is overrided by child classes
		/// </summary>
		/// <returns><b>true</b> if <see cref="RenderParameters"/> succeeded.</returns>
		protected abstract bool RenderParameters();

		/// <summary>
		/// Set Request document to a string
		/// </summary>
		/// <returns><b>true</b> Render was succesful</returns>
		internal virtual bool Render()
		{
			bool bResult = false;
			// Initialize member elements

			if (m_renderedRequest == null)
			{
				m_renderedRequest = new StringBuilder();
			}

			this.m_stringWriter = new StringWriter(m_renderedRequest);
			using (this.m_stringWriter)
			{
				this.m_writer = new XmlTextWriter(this.m_stringWriter);
				using(this.m_writer)
				{
					// Clear string reference
                    m_renderedRequest.Remove(0, m_renderedRequest.Length);

					this.m_writer.WriteStartDocument();
					this.m_writer.WriteStartElement(REQ_PreemptiveSupportMessage);

					// Render Message Header and Message Body
                    if (RenderHeader() && RenderBody())
                    {
						// Render Message Trailer
						bResult = RenderTrailer();
                    }
	
					this.m_writer.WriteEndElement();
					this.m_writer.WriteEndDocument();
				}
			}

			return bResult;
		}

		/// <summary>
		/// Gets the Request message String
		/// </summary>
		internal virtual string RenderedRequest
		{
			get
			{
				// Implment like a virtual property. Add encoding part
				//	utf-8 to the xmldeclaration node. 
				
				// if the render method failed, the object and
				// the data it contains will be disposed as soon as we return
				// from the method in which the error occured. 
				// As a result accessing RenderedRequest property
				// will result in crash. 
				// For this reason we immediately create a second xmldocument object
				// that refers to the content in the buffer. The new object
				// is the one that will be accessed first when we access
				// the RenderedRequest property
				XmlDocument tempDoc = new XmlDocument();

				tempDoc.PreserveWhitespace = true;
				tempDoc.LoadXml(m_renderedRequest.ToString());

				XmlDeclaration decx = tempDoc.FirstChild as XmlDeclaration;
				decx.Encoding = "utf-8";

				return tempDoc.OuterXml;
			}
		}

		/// <summary>
		/// Creates a new instance of the Request class.
		/// </summary>
        /// <param name="events">
        /// Reference to the collection of metric events the solution needs
        /// </param>
        protected Request(MetricEventsCollection events)
		{
			this.events = events;
        }

        /// <summary>
        /// Gets a reference to the metric events that needs to be sent to the server
        /// </summary>
        protected MetricEventsCollection Events
        {
            get
            {
                return this.events;
            }
        }

		/// <summary>
		/// Gets a reference to the XML writer
		/// </summary>
        protected XmlTextWriter writer
        {
			get 
			{
                return this.m_writer;
            }
        }

        /// <summary>
        /// Renders the header of the XML Document
        /// </summary>
        /// <returns><b>true</b> if Header was rendered.</returns>
        private bool RenderHeader()
        {
            this.m_writer.WriteStartElement(REQ_MessageHeader);
            this.m_writer.WriteElementString(REQ_MessageType, REQ_request);
            this.m_writer.WriteElementString(REQ_MessageId, MessageIdDummyValue);

            string sTimeStamp = DateTime.UtcNow.ToString(TimeFormatConstant, CultureInfo.InvariantCulture);
            this.m_writer.WriteElementString(REQ_TimeStamp, sTimeStamp);

            this.m_writer.WriteStartElement(REQ_ServiceDescriptor);
            this.m_writer.WriteElementString(REQ_ServiceId, ServiceDescriptor_ServiceID);
            this.m_writer.WriteElementString(REQ_MajorVersion, ServiceDescriptor_MajorVersion);
            this.m_writer.WriteElementString(REQ_MinorVersion, ServiceDescriptor_MinorVersion);
            this.m_writer.WriteEndElement();

            this.m_writer.WriteStartElement(REQ_Security);
            this.m_writer.WriteElementString(REQ_UserName, Security_UserName);
            this.m_writer.WriteElementString(REQ_UserPassword, Security_UserPassword);
            this.m_writer.WriteEndElement();

            this.m_writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Renders the body of the XML Document
        /// </summary>
        /// <returns><b>true</b> if Body was rendered.</returns>
        private bool RenderBody()
        {
            bool bResult = false;

            this.m_writer.WriteStartElement(REQ_MessageBody);
            // rendering message body
            if (RenderRequestSection())
            {
                // rendering client section, populates the reply with info
	            bResult = RenderClientSection();
            }

			this.m_writer.WriteEndElement();
			return bResult;
		}

        /// <summary>
        /// Renders the Trailer of the XML Document (Not used)
        /// </summary>
        /// <returns><b>true</b> if Trailer was rendered.</returns>
        private bool RenderTrailer()
        {
            this.m_writer.WriteStartElement(REQ_MessageTrailer);

            this.m_writer.WriteEndElement();

            return true;
        }

        /// <summary>
        /// Renders Request Section (Testing doesn't required other fields)
        /// </summary>
        /// <returns><b>true</b> if Request Section was rendered.</returns>
        private bool RenderRequestSection()
        {
            bool bResult = false;
            this.m_writer.WriteStartElement(REQ_RequestSection);
            this.m_writer.WriteElementString(REQ_RequestType, RequestType);

            if (RenderClientRequestSettings())
            {
                bResult = RenderParameters();
            }

            this.m_writer.WriteEndElement();

            return bResult;
        }
		/// <summary>
		/// Renders the client section with the event log of the request.
		/// </summary> 
        /// <returns><b>true</b> if client section render was successful.</returns>
        private bool RenderClientSection()
        {
            bool bResult = false;

            if (this.Events != null) // If there are eventlog information to be sent to server 
            {         
                this.m_writer.WriteStartElement(REQ_ClientSection);

                this.m_writer.WriteStartElement(REQ_EventLog);
                // For each event in the collection do the following:
                foreach (MetricEvent currentEvent in this.Events)
                {
                    this.m_writer.WriteStartElement(REQ_Event);

                    if (currentEvent.Type != null)
                    {
                        this.m_writer.WriteElementString(REQ_Type, currentEvent.Type);
                    }
           
                    // Timestamp of the event being send to Server
                    this.m_writer.WriteElementString(REQ_TimeStamp, currentEvent.TimeStamp);

					if (currentEvent.CollectionId != null)
					{
						this.m_writer.WriteElementString(REQ_CollectionId, currentEvent.CollectionId);
					}

                    if (currentEvent.PrinterModel != null)
                    {
                        this.m_writer.WriteElementString(REQ_Model, currentEvent.PrinterModel);
                    }

                    if (currentEvent.Locale != null)
                    {
                        this.m_writer.WriteElementString(REQ_Language, currentEvent.Locale);
                    }

                    if (currentEvent.Application != null)
                    {
                        this.m_writer.WriteElementString(REQ_Target, currentEvent.Application);
                    }

                    if (currentEvent.OperatingSystem != null)
                    {
                        this.m_writer.WriteElementString(REQ_OperatingSystem, currentEvent.OperatingSystem);
                    }

                    if (currentEvent.EventData != null)
                    {
                        foreach (MetricEventData item in currentEvent.EventData)
                        {
                            // Getting data from MetricEventData
							this.m_writer.WriteStartElement(REQ_EventData);
							this.m_writer.WriteAttributeString(REQ_name, item.Name);
							this.m_writer.WriteString(item.Value);
							this.m_writer.WriteEndElement();
                        }
                    }
                    this.m_writer.WriteEndElement();
                }
                this.m_writer.WriteEndElement();
                this.m_writer.WriteEndElement();
                bResult = true;
            }// End of if(this.Events != null)
            else
            {
                bResult = true;
            }
            return bResult;
        }
    }//class
}//namespace
