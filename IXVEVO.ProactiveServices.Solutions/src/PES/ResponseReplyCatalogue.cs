/*
 * Reads a catalogue reply into three lists of solutions: released, updated and obsolete. Parse
 * first lets the base class parse the message, and only then queries the xmlDOM it holds. Each
 * section's SolutionId nodes become SolutionInServer objects pairing the node text with its
 * CollectionId attribute. The sections are looked up in order, and a missing one stops the lookup,
 * so Parse returns true only when all three exist. The enumerator and count properties read the
 * fields directly. A field stays null until Parse has reached its section, so callers should use
 * these properties only after Parse returned true.
 */
using System;
using System.Xml;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;


namespace IXVEVO.ProactiveServices.Solutions.PES
{
    internal class ResponseReplyCatalogue : ResponseReply
    {
        //m_releasedSolutions     contains a list of released    solutions
        private SolutionInServerCollection m_releasedSolutions;

        //m_updatedSolutions      contains a list of update      solutions
        private SolutionInServerCollection m_updatedSolutions;

        //m_obsoleteSolutions     contains a list of obsolete	   solutions
        private SolutionInServerCollection m_obsoleteSolutions;

  
        /// <summary>
        /// The base constructor receives the message before these checks run, so the base
        /// constructor also sees a null or empty message.
        /// </summary>
        internal ResponseReplyCatalogue(string responseMessage): base(responseMessage)
        {
            if (responseMessage == null)
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);

            if(responseMessage.Length == 0)
                throw new ArgumentOutOfRangeException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
        }

        internal override bool Parse()
        {
            bool ret = false;

            if (base.Parse() == true)
            {
                // Sections are checked nested, in order: a reply with ReleasedSolutions and
                // ObsoleteSolutions but no UpdatedSolutions makes Parse return false, and
                // m_obsoleteSolutions stays null.
                XmlNode releasedNode = xmlDOM.SelectSingleNode("/PreemptiveSupportMessage/MessageBody/ResponseSection/ResponseData/Catalogue/ReleasedSolutions");
                if (releasedNode != null)
                {
                    /* Get Release solutions */
                    m_releasedSolutions = GetResponseReplySolutions("/PreemptiveSupportMessage/MessageBody/ResponseSection/ResponseData/Catalogue/ReleasedSolutions/SolutionId");

                    XmlNode updatedNode = xmlDOM.SelectSingleNode("/PreemptiveSupportMessage/MessageBody/ResponseSection/ResponseData/Catalogue/UpdatedSolutions");
                    if (updatedNode != null)
                    {
                        /* Get Update solutions */
                        m_updatedSolutions = GetResponseReplySolutions("/PreemptiveSupportMessage/MessageBody/ResponseSection/ResponseData/Catalogue/UpdatedSolutions/SolutionId");

                        XmlNode obsoleteNode = xmlDOM.SelectSingleNode("/PreemptiveSupportMessage/MessageBody/ResponseSection/ResponseData/Catalogue/ObsoleteSolutions");
                        if (obsoleteNode != null)
                        {
                            m_obsoleteSolutions = GetResponseReplySolutions("/PreemptiveSupportMessage/MessageBody/ResponseSection/ResponseData/Catalogue/ObsoleteSolutions/SolutionId");
                            ret = true;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns an empty collection for a null path or when no node matches. A SolutionId node
        /// without a CollectionId attribute is skipped: &lt;SolutionId
        /// CollectionId="c1"&gt;s1&lt;/SolutionId&gt; yields (s1, c1), while
        /// &lt;SolutionId&gt;s2&lt;/SolutionId&gt; yields nothing.
        /// </summary>
        protected SolutionInServerCollection GetResponseReplySolutions(string xPath)
        {
            SolutionInServerCollection solutions = new SolutionInServerCollection();

            if (xPath != null)
            {
                XmlNodeList solutionIdNodes = xmlDOM.SelectNodes(xPath);
                if (solutionIdNodes.Count != 0)
                {
                    SolutionInServer solution;
                    foreach (XmlNode innerNode in solutionIdNodes)
                    {
                        if (innerNode.Attributes["CollectionId"] != null)
                        {
                            solution = new SolutionInServer(innerNode.InnerText, innerNode.Attributes["CollectionId"].Value);
                            solutions.Add(solution);
                        }
                    }
                }
            }

            return solutions;
        }

        /// <summary>
        /// pairs of Solution ID, collection ID 
        /// </summary>
        internal IEnumerator<SolutionInServer> ReleasedSolutions
        {
            // Throws NullReferenceException if Parse never reached ReleasedSolutions.
            get
            {
                return m_releasedSolutions.GetEnumerator();
            }
        }

        /// <summary>
        /// number of solutions
        /// </summary>
        internal int ReleasedSolutionsNumber
        {
            get
            {
                return m_releasedSolutions.Count;
            }
        }

        /// <summary>
        /// pairs of Solution ID, collection ID 
        /// </summary>
        internal IEnumerator<SolutionInServer> UpdatedSolutions
        {
            get
            {
                // Throws NullReferenceException unless Parse reached UpdatedSolutions.
                return m_updatedSolutions.GetEnumerator();
            }
        }

        /// <summary>
        /// number of solutions
        /// </summary>
        internal int UpdatedSolutionsNumber
        {
            get
            {
                return m_updatedSolutions.Count;
            }
        }

        /// <summary>
        /// pairs of Solution ID, collection ID 
        /// </summary>
        internal IEnumerator<SolutionInServer> ObsoleteSolutions
        {
            get
            {
                // Throws NullReferenceException unless Parse reached ObsoleteSolutions, which
                // happens only when Parse returns true.
                return m_obsoleteSolutions.GetEnumerator();
            }
        }

        /// <summary>
        /// number of solutions
        /// </summary>
        internal int ObsoleteSolutionsNumber
        {
            get
            {
                return m_obsoleteSolutions.Count;
            }
        }
    }
}
