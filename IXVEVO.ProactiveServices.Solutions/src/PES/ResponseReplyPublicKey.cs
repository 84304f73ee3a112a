/*
 * Wraps a reply message whose XML carries a public key. The message goes to the base constructor
 * first, and only then is it rejected if null or empty. Parse runs the base parsing and then reads
 * the PublicKeyFile node from the base class's xmlDOM. PublicKey stays null until Parse has
 * returned true.
 */
using System;
using System.Xml;
using System.Reflection;

namespace IXVEVO.ProactiveServices.Solutions.PES
{
    /// <summary>
    /// Represents the response carrying the public key
    /// </summary>
    class ResponseReplyPublicKey : ResponseReply
    {
        #region Members

        string                      m_publicKey;        

        #endregion

        #region Constructors

        /// <summary>
        /// Overloaded constructor
        /// </summary>
        /// <param name="responseMessage">The response message</param>
        internal ResponseReplyPublicKey(string responseMessage) : base(responseMessage)
        {
            // The parameter names are read by reflection so that the exceptions name
            // responseMessage. Index 0 is its only parameter.
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();

            if (responseMessage == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }

            if (responseMessage.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameters[0].Name);
            }                          
        }        

        #endregion

        #region Virtual Methods Overridden

        /// <summary>
        /// Parses the response message returned from the response string passed to the constructor
        /// </summary>
        /// <returns></returns>
        internal override bool Parse()
        {
            bool retVal = false;
            
            if (base.Parse() == true)
            {                
                #region Extract the PublicKey
                // This absolute path must match every element from the root down. If any level is
                // missing, the key stays unset and Parse returns false, even when base parsing
                // succeeded.
                XmlNode publicKey = xmlDOM.SelectSingleNode(@"/PreemptiveSupportMessage/MessageBody/ResponseSection/ResponseData/PublicKeyFile");

                if(publicKey != null)
                {
                    m_publicKey = publicKey.InnerText;
                    retVal = true;
                }           
                #endregion                 
            }

            return retVal;
        }

        #endregion

        #region Internal Properties

        internal string PublicKey
        {
            get
            {
                return m_publicKey;
            }
        }
        #endregion
    }
}
