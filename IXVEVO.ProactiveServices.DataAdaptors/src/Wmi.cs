/*
 * Serves WMI data through IDataAdaptor by turning a restricted XPath into an XmlDocument. GetData
 * and GetDocument validate their arguments first. CreateXmlDocumentFromXPath then parses the path
 * with MinimalXPathParser, checks its WMI shape and passes the steps to
 * WMIUtility.GetXmlDocByXPath. GetData evaluates the same path against that document, while
 * GetDocument returns the document's markup. Location and GetXpath carry no meaning here and throw
 * after their argument checks.
 */
using System;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using System.Xml;
using IXVEVO.ProactiveServices.DataAdaptors.Exceptions;
using System.Reflection;

namespace IXVEVO.ProactiveServices.DataAdaptors
{
    /// <summary>
    /// The Data Adaptor for Windows Management Instrumentation.
    /// </summary>
    public class Wmi : IDataAdaptor
    {
        #region Interface implementaion.

        #region Interface IDataAdaptor define
        /// <summary>
        /// The location is meaningless for this adaptor; get and set always throw.
        /// </summary>
        /// <path>
        /// IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.IDataAdaptor.Location
        /// </path>
        public string Location
        {
            get
            {
                throw new LocationMeaningLessException();
            }
            set
            {
                // Argument checks come first, so null gives ArgumentNullException and an empty
                // string gives ArgumentOutOfRangeException. Any other value still ends in
                // LocationMeaningLessException. In a setter, the reflected parameter is the
                // implicit 'value'.
                ParameterInfo[] currentMethodParameters = MethodBase.GetCurrentMethod().GetParameters();
                if (value == null)
                {
                    throw new ArgumentNullException(currentMethodParameters[0].Name);
                }

                if (value.Length == 0)
                {
                    throw new ArgumentOutOfRangeException(currentMethodParameters[0].Name);
                }

                throw new LocationMeaningLessException();
            }
        }
        #endregion

        #region GetXpath
        /// <summary>
        /// XPath translation is meaningless for this adaptor; always throws.
        /// </summary>
        /// <path>
        /// IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.IDataAdaptor.GetXpath(String)
        /// </path>
        public string GetXpath(string inputValue)
        {
            // Same order as the Location setter: null and empty input are reported before the
            // translation exception.
            ParameterInfo[] currentMethodParameters = MethodBase.GetCurrentMethod().GetParameters();
            if (inputValue == null)
            {
                throw new ArgumentNullException(currentMethodParameters[0].Name);
            }

            if (inputValue.Length == 0)
            {
                throw new ArgumentOutOfRangeException(currentMethodParameters[0].Name);
            }

            throw new MeaninglessXPathTranslationException();
        }
        #endregion

        #region Common define
        private static XmlDocument CreateXmlDocumentFromXPath(string xPath, AtomDataType type)
        {
            // Xpath parser
            MinimalXPathParser minimalXPathParser = new MinimalXPathParser();
            // Parse rejects '//', '*' and malformed segments. The WMI check then requires 'WMI'
            // followed by exactly one named step, so only a path shaped like
            // 'WMI/Win32_Process/@Name' reaches GetXmlDocByXPath.
            XPathStepCollection xPathStepCol = minimalXPathParser.Parse(xPath);
            MinimalXPathParser.CheckWMIUnsupportedXPath(xPathStepCol);
            XmlDocument outPutxmlDoc = WMIUtility.GetXmlDocByXPath(xPathStepCol);

            return outPutxmlDoc;
        }
        #endregion

        #region GetData
        /// <summary>
        /// Get value according to xpath definition.
        /// </summary>
        /// <path>
        /// IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.IDataAdaptor.GetData(IRadarHostingApplicationFacade,
        /// String, AtomDataType, Device)
        /// </path>
        public XmlNodeList GetData(IRadarHostingApplicationFacade rha, String xPath,
            AtomDataType type, IXVEVO.ProactiveServices.Rha.Device device)
        {
            // Checks run in this order, so a null xPath is reported even when type is also bad.
            // Indexes 1 and 2 name xPath and type. Enum.IsDefined catches values cast from
            // integers outside AtomDataType.
            ParameterInfo[] currentMethodParameters = MethodBase.GetCurrentMethod().GetParameters();
            if (xPath == null)
            {
                throw new ArgumentNullException(currentMethodParameters[1].Name);
            }
            
            if (type == AtomDataType.None)
            {
                throw new ArgumentOutOfRangeException(currentMethodParameters[2].Name);
            }
            
            if (xPath.Length == 0)
            {
                throw new ArgumentOutOfRangeException(currentMethodParameters[1].Name);
            }
            
            if (!Enum.IsDefined(typeof(AtomDataType), type))
            {
                throw new ArgumentOutOfRangeException(currentMethodParameters[2].Name);
            }

            XmlDocument outPutxmlDoc = CreateXmlDocumentFromXPath(xPath, type);

            // The original path is run against the generated document, so the result is whatever
            // nodes of that document the path selects.
            return outPutxmlDoc.SelectNodes(xPath);
        }
        #endregion

        #region GetDocument
        /// <summary>
        /// Get Document the device.
        /// </summary>
        /// <path>
        /// IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.IDataAdaptor.GetDocument(IRadarHostingApplicationFacade,
        /// String)
        /// </path>
        public string GetDocument(IRadarHostingApplicationFacade rha, String xPath,
            AtomDataType type, IXVEVO.ProactiveServices.Rha.Device device)
        {
            // Same argument checks, in the same order, as GetData.
            ParameterInfo[] currentMethodParameters = MethodBase.GetCurrentMethod().GetParameters();
            if (xPath == null)
            {
                throw new ArgumentNullException(currentMethodParameters[1].Name);
            }

            if (type == AtomDataType.None)
            {
                throw new ArgumentOutOfRangeException(currentMethodParameters[2].Name);
            }

            if (xPath.Length == 0)
            {
                throw new ArgumentOutOfRangeException(currentMethodParameters[1].Name);
            }

            if (!Enum.IsDefined(typeof(AtomDataType), type))
            {
                throw new ArgumentOutOfRangeException(currentMethodParameters[2].Name);
            }

            XmlDocument outPutxmlDoc = CreateXmlDocumentFromXPath(xPath, type);

            // Returns the markup of the whole generated document rather than only the nodes the
            // path selects.
            return outPutxmlDoc.InnerXml;
        }
        #endregion

        #endregion
    }
}
