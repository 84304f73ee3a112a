/*
 * Picks which Response subclass a raw XML service message becomes. The constructor rejects null or
 * empty text. Each read of ServiceResponse parses the stored text again and checks MessageType,
 * then ResponseType for replies, and passes the whole original string to the chosen subclass.
 */
using System;
using System.Xml;
using System.Reflection;

namespace IXVEVO.ProactiveServices.Solutions.PES
{
	internal class ResponseReader
	{
		protected string m_responseMessage;

		internal ResponseReader(string responseMessage)
		{
			if (responseMessage == null)
			{
				ParameterInfo[] info = MethodInfo.GetCurrentMethod().GetParameters();

				throw new ArgumentNullException(info[0].Name);
			}

			if (responseMessage.Length == 0)
			{
				ParameterInfo[] info = MethodInfo.GetCurrentMethod().GetParameters();

				throw new ArgumentOutOfRangeException(info[0].Name);
			}

			this.m_responseMessage = responseMessage;
		}

		internal Response ServiceResponse
		{
			get
			{
				Response response = null;
				XmlDocument responseDocument = new XmlDocument();
               
				// LoadXml throws on malformed XML, and nothing here catches it, so the exception
				// reaches the caller of ServiceResponse.
				responseDocument.LoadXml(m_responseMessage);
               
				XmlNode messageType = responseDocument.SelectSingleNode("/PreemptiveSupportMessage/MessageHeader/MessageType");

				if (messageType != null)
				{
					if (messageType.InnerText == "reply")
					{
						messageType = responseDocument.SelectSingleNode("/PreemptiveSupportMessage/MessageBody/ResponseSection/ResponseType");

						if (messageType != null)
						{
							if (messageType.InnerText == "solution")
							{
								response = new ResponseReplySolution(m_responseMessage);           
							}					
							else if (messageType.InnerText == "catalogue")
							{
								response = new ResponseReplyCatalogue(m_responseMessage);           
							}										
							else if (messageType.InnerText == "publicKey")
							{
								response = new ResponseReplyPublicKey(m_responseMessage);
							}
						}
					}
					else if (messageType.InnerText == "error")
					{
						response = new ResponseError(m_responseMessage);           
					}
				}
			
				// Null comes back when MessageType is missing or is neither "reply" nor "error",
				// or when a reply has no ResponseType or a value other than solution, catalogue or
				// publicKey.
				return response;
			}
		}
	}
}
