/*
 * Reads an error reply. The constructor keeps the message text. After the base parse succeeds,
 * Parse copies the error code and error message found under
 * /PreemptiveSupportMessage/MessageBody/ErrorSection into the fields behind ErrorCode and
 * ErrorMessage. Until Parse has run, both properties return null.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

using IXVEVO.ProactiveServices.Ccl;


namespace IXVEVO.ProactiveServices.Solutions.PES
{
	/// <summary>
	/// Summary description for ResponseError.
	/// </summary>
	internal class ResponseError : Response
	{
        #region Member Variables
		private string m_errorMessage;
		private string m_errorCode;
		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		internal ResponseError(string inputResponseMessage) : base(inputResponseMessage)
		{
            // The base constructor has already received the argument before these checks run. Null
            // or empty text is rejected, and the parameter's name is read by reflection.
            if (inputResponseMessage == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }

            if (inputResponseMessage.Length == 0)
            {
                throw new ArgumentOutOfRangeException(System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }

            responseMessage = inputResponseMessage;
		}
        #endregion Constructor

		#region Internal Methods		
		internal override bool Parse()
		{
			bool returnStatus = false;

			if(base.Parse())
			{
				// The result is true only when both nodes exist. If ErrorCode is found but
				// ErrorMessage is not, m_errorCode stays set while Parse returns false.
				XmlNode errorSectionNode = xmlDOM.SelectSingleNode("/PreemptiveSupportMessage/MessageBody/ErrorSection/ErrorCode");

				if(errorSectionNode != null)
				{
					m_errorCode = errorSectionNode.InnerText;

					errorSectionNode = xmlDOM.SelectSingleNode("/PreemptiveSupportMessage/MessageBody/ErrorSection/ErrorMessage");

					if(errorSectionNode != null)
					{
						m_errorMessage = errorSectionNode.InnerText;
						
						returnStatus = true;
					}
				}
			}

			return returnStatus;				
		}

		/// <summary>
		/// Gets the error code.
		/// </summary>
		/// <value>
		/// The eror code from the pes server.
		/// </value>
		internal string ErrorCode
		{
			get
			{
				return m_errorCode;
			}
		}

        /// <summary>
        /// Gets the error message.
        /// </summary>
		/// <value>
		/// The eror message from the pes server.
		/// </value>
		internal string ErrorMessage
		{
			get
			{
				return m_errorMessage;
			}
		}
		#endregion Internal Methods		
	}
}
