using System;
using System.Xml;

namespace IXVEVO.ProactiveServices.Solutions.PES
{
	/// <summary>
	/// Base Class for Server Response XML
	/// </summary>
	internal abstract class Response
	{
		/// <summary>
		/// Service Id 
		/// </summary>
		protected const string ServiceDescriptor_ServiceID = "PES";

		/// <summary>
		/// Data Member for <see cref="responseMessage" /> Property.
		/// </summary>
		private string m_responseMessage;

		/// <summary>
		/// Data Member for <see cref="xmlDOM" /> Property.
		/// </summary>
		private XmlDocument m_xmlDOM;

        /// <summary>
        /// Parsing Response
		/// </summary>
		/// <returns>Method returns true if Response was parsed</returns>
		internal virtual bool Parse()
		{
			bool result = false;

			try
			{
				// Load Response in XmlDocument
				this.m_xmlDOM = new XmlDocument();
				// Malformed XML makes Parse return false; other exceptions propagate. The document
				// is replaced on each call.
				this.m_xmlDOM.LoadXml(this.m_responseMessage);
				result = CheckMessageHeader();
			}
			catch(XmlException)
			{
				result = false;
			}

			return result;
		}

		/// <summary>
        /// Constructor 
		/// </summary>
		/// <param name="responseMessage">Property value for <see cref="responseMessage" /> property</param>
		protected Response(string responseMessage)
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

			this.m_responseMessage = responseMessage;
		}

		/// <summary>
		/// returns Xml Dom
		/// </summary>
		protected XmlDocument xmlDOM
		{
			get
			{
				return m_xmlDOM;
			}
		}

		/// <summary>
		/// Returns Response Message XML
		/// </summary>
		protected string responseMessage
		{
			get
			{
				return m_responseMessage;
			}

			set
			{
				m_responseMessage = value;
			}
		}

		/// <summary>
		/// Checking Message Header of Server Response
		/// </summary>
		/// <returns>
		/// Returns true if message header corresponding to PES’s message was found
		/// </returns>
		private bool CheckMessageHeader()
		{
			bool bResult = false;
			// ServiceId must equal "PES" exactly, compared ordinally and case-sensitively.
			if (this.FindNodeText("/PreemptiveSupportMessage/MessageHeader/ServiceDescriptor/ServiceId", ServiceDescriptor_ServiceID))
			{
				XmlNode xTempFindNode = this.m_xmlDOM.SelectSingleNode("/PreemptiveSupportMessage/MessageHeader/ServiceDescriptor/MajorVersion");
				// MajorVersion must be exactly one character.
				if(xTempFindNode !=null && 1 == xTempFindNode.InnerText.Length)
				{
					xTempFindNode = this.m_xmlDOM.SelectSingleNode("/PreemptiveSupportMessage/MessageHeader/ServiceDescriptor/MinorVersion");
					// MinorVersion must be five characters with a single '.' at index 2. For
					// example "01.05" passes, while "1.5" and "01.0.5" fail.
					if(xTempFindNode !=null && 5 == xTempFindNode.InnerText.Length && 2 == xTempFindNode.InnerText.IndexOf(@"."[0]) && 2 == xTempFindNode.InnerText.LastIndexOf(@"."[0]))
					{
						bResult = true;
					}
				}
			}
			return bResult;
		}

		/// <summary>
		/// Check that <c>xpath</c> requested exists in <see cref="xmlDOM" /> 
		/// Document and the <c>comparison</c> is equal to InnerText value found. 
		/// </summary>
		/// <param name="xPath">xPath requested to find in <see cref="xmlDOM" /> document.</param>
		/// <param name="comparison">Value that should compare against found xPath node InnerText value.</param>
		/// <returns>Return value for comparison check.</returns>
		protected bool FindNodeText(string xPath, string comparison)
		{
			System.Reflection.ParameterInfo[] parms;
			parms = System.Reflection.MethodInfo.GetCurrentMethod().GetParameters();
			if (xPath == null)
			{
				throw new ArgumentNullException(parms[0].Name);
			}

			if (xPath.Length == 0)
			{
				throw new ArgumentOutOfRangeException(parms[0].Name);
			}

			// Parse must have loaded the document before this is called. Only the first matching
			// node is compared.
			XmlNode xPathNode = this.m_xmlDOM.SelectSingleNode(xPath);
			bool bResult = false;
			if(xPathNode != null)
			{
				string xmlNodeValue = xPathNode.InnerText;
				// The comparison is ordinal. A missing node or a null comparison gives false.
				bResult = (0 == string.CompareOrdinal(comparison, xmlNodeValue));
			}
			return bResult;
		}
	}
}
