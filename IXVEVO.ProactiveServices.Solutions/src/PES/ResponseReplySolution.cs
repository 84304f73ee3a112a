using System;
using System.Xml;
using System.Security.Cryptography;
using System.Text;

namespace IXVEVO.ProactiveServices.Solutions.PES
{
    /// <summary>
    /// ResponseReplySolution class populates solutions cache by
    /// parsing SolutionReply.xml document that the Server wrote to Tools
    /// Directory
    /// </summary>
    internal class ResponseReplySolution : ResponseReply
    {
        /// <summary>
        /// Solution Property Data Member.
        /// </summary>
        protected string m_solution;

        /// <summary>
        /// <see cref="SolutionMD5Checksum"/> Property Data Member.
        /// </summary>
        protected string m_MD5Checksum;

        /// <summary>
        /// <see cref="ResponseReplySolution"/> Constructor
        /// </summary>
        /// <param name="responseMessage">
        /// The content of the PESSolutionReply.xml
		/// </param>
        internal ResponseReplySolution(string responseMessage)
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
		/// Parsing Response
		/// </summary>
		/// <returns>Method returns true if Response was parsed</returns>
        internal override bool Parse()
        {
            bool result = false;

            // Parse Base Messages and get solution and verify solution checksum
            if (base.Parse())
            {
                // Both Solution and its checksum are required. The solution text is kept even when
                // the checksum node is missing and Parse returns false.
                XmlNode xTempFindNode = this.xmlDOM.SelectSingleNode("/PreemptiveSupportMessage/MessageBody/ResponseSection/ResponseData/Solution");

                if (xTempFindNode != null)
                {
                    // Get encoded solution component
                    this.m_solution = xTempFindNode.InnerText;

                    xTempFindNode = this.xmlDOM.SelectSingleNode("/PreemptiveSupportMessage/MessageBody/ResponseSection/ResponseData/SolutionMD5Checksum");

                    if (xTempFindNode != null)
                    {
                        // Get MD5 Checksum of the solution
                        this.m_MD5Checksum = xTempFindNode.InnerText;
                        // Once both nodes are present, the result depends only on the checksum
                        // match.
                        result = IsSolutionIntegral();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns base64 encoded solution string
        /// </summary>
		internal string Solution
        {
            get
            {
                return m_solution;
            }
        }

        /// <summary>
        /// Returns MD5 checksum of the solution
        /// </summary>
		internal string SolutionMD5Checksum
        {
            get
            {
                return m_MD5Checksum;
            }
        }

        /// <summary>
        /// Verifies solution integrity using <see cref="SolutionMD5Checksum"/>
        /// property
        /// </summary>
        /// <returns><b>true</b> if verification works out.</returns>
        protected bool IsSolutionIntegral()
        {
            string strCompMD5Checksum = string.Empty;
            MD5CryptoServiceProvider MD5Provider = new MD5CryptoServiceProvider();
            // The hash is computed over the UTF-8 bytes of the text exactly as received, without
            // decoding it.
            byte[] encData = Encoding.UTF8.GetBytes(this.m_solution);
            byte[] dataHash = MD5Provider.ComputeHash(encData);

            for (int i = 0; i < dataHash.Length; i++)
            {
                // "X2" gives two uppercase hex digits per byte, so 0x0A becomes "0A" and the full
                // hash is 32 characters.
                strCompMD5Checksum += dataHash[i].ToString("X2");
            }

			// The ordinal comparison is case-sensitive, so a lowercase checksum never matches.
			return (0 == string.CompareOrdinal(strCompMD5Checksum, m_MD5Checksum));
        }
    }
}
