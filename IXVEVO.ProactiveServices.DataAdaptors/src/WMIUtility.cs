using System;
using System.Xml;
using System.Management;
using System.Reflection;
using System.Diagnostics;
using System.Text.RegularExpressions;
using IXVEVO.ProactiveServices.DataAdaptors.Exceptions;

namespace IXVEVO.ProactiveServices.DataAdaptors
{
    /// <summary>
    /// Builds a WQL query from a parsed path and runs it against the local cimv2 namespace,
    /// returning each result instance as an XML element.
    /// </summary>
    internal static class WMIUtility
    {
        #region Constant Fields
        internal const string WMIManagementScope = @"\root\cimv2";
        /// <summary>
        /// The keywords are joined with no other separators, so the leading and trailing spaces are
        /// what keep words apart, as in " select *  from Win32_X".
        /// </summary>
        internal const string WQLSelect = " select * "; //space character before and after is important.
        internal const string WQLFrom = " from ";
        internal const string WQLWhere = " where ";

        internal const string WMIConst = "WMI";
        internal const string WMIOnePointZero = "1.0";
        internal const string WMIUTF8 = "UTF-8";

        internal const string DASingleQuota = @"'";
        internal const string DAEquals = " = ";
        internal const string DAQuota = @"\'";

        #endregion

        #region internal static methods

        /// <summary>Get the WQL from the XPath step collection</summary>
        /// <param name="xPathStepCol">the XPath step collection</param>
        /// <returns>The WQL</returns>
        internal static string GetWQLfromXPathStepCol(XPathStepCollection xPathStepCol)
        {
            // Parameter names come from reflection so the exception reports the real name; index 0
            // is xPathStepCol.
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (xPathStepCol == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }

            //The root element should always exist.
            Debug.Assert(xPathStepCol.Count >= 1);
            // The assert vanishes in release builds, so an empty collection is still rejected
            // here.
            if (xPathStepCol.Count == 0)
            {
                throw new ArgumentOutOfRangeException(parameters[0].Name);
            }

            string wqlValue = string.Empty;
            // Step 1 is read, not step 0, so the class name and filter come from the second step;
            // a collection holding only one step still passes the check above and fails here.
            XPathStep xPathStepValue = xPathStepCol[1];
            string wqlClassName = WQLSelect + WQLFrom + xPathStepValue.NameTest;
            // A where clause is added only when both an attribute and a value are present; with
            // one of them missing every instance of the class is returned.
            if ((xPathStepValue.AttributeExpr != null) && (xPathStepValue.PrimaryExpr != null))
            {
                wqlClassName = wqlClassName + WQLWhere + xPathStepValue.AttributeExpr + DAEquals;

                //Wrap existence string value with single-quotation mark. 
                //Number conditions don't need single-quotation mark.
                //In case '' is found in value string, there need further ecsaping by "\\'"
                Regex reg = new Regex(@"^[0-9]+$");
                // Only plain digit strings go in unquoted: "42" stays 42, while "-1" or "4.2" are
                // quoted as strings.
                Match result = reg.Match(xPathStepValue.PrimaryExpr);

                if (result.Success == true) //This is number value
                {
                    wqlClassName = wqlClassName + xPathStepValue.PrimaryExpr;
                }
                else
                {
                    // Backslashes are doubled before quotes are escaped; the other order would
                    // turn the escape added for a quote into a doubled backslash and end the
                    // literal early. For a\'b the result is 'a\\\'b'.
                    wqlValue = xPathStepValue.PrimaryExpr;
                    //Escape the backslash so it cannot escape the closing quotation mark
                    wqlValue = wqlValue.Replace(@"\", @"\\");
                    //Replace all single-quotation mark ''' with WQL \'
                    if (wqlValue.Contains(DASingleQuota))
                    {
                        //in Regular expressions, \ (the backslash] is a metacharacter, so they use " \\", while in .Net normal string, " \\ " represents the backslash.
                        wqlValue = wqlValue.Replace(DASingleQuota, DAQuota);
                    }
                    // A value with no quote or backslash is only wrapped, so abc gives 'abc'.
                    wqlClassName = wqlClassName + DASingleQuota + wqlValue + DASingleQuota;
                }
            }
            return wqlClassName;
        }

        /// <summary>Get the XmlDocument the XPath step</summary>
        /// <param name="xPathStepCol">the XPath step collection</param>
        /// <returns>The XmlDocument</returns>
        internal static XmlDocument GetXmlDocByXPath(XPathStepCollection xPathStepCol)
        {
            // The result is always one WMI root element with a child per instance, empty when
            // nothing matches.
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xmlchild = xmlDoc.CreateElement(WMIConst);
            xmlDoc.AppendChild(xmlchild);

            //ELEMENT TAG
            XmlAttribute xmlAttriNew;
            XmlNode root = xmlDoc.DocumentElement;
            // The element name is the raw class name from the path, so it must be a valid XML name
            // or CreateElement throws.
            string className = xPathStepCol[1].NameTest;
            // The query is built before the try block, so a bad path surfaces as an argument
            // exception and not as ErrorGettingDataException.
            string queryString = GetWQLfromXPathStepCol(xPathStepCol);
            try
            {
                ConnectionOptions wmiConnectionOpt = new ConnectionOptions();
                ManagementScope wmiManagementScope = new ManagementScope(WMIManagementScope, wmiConnectionOpt);
                wmiManagementScope.Connect();
                ObjectQuery wmiQueryString = new ObjectQuery(queryString);
                ManagementObjectSearcher wmiObjSearcher = new ManagementObjectSearcher(wmiManagementScope, wmiQueryString);
                ManagementObjectCollection wmiFromResult = wmiObjSearcher.Get();

                foreach (ManagementObject forNextInstance in wmiFromResult)
                {
                    xmlchild = xmlDoc.CreateElement(className);
                    foreach (PropertyData forNextProp in forNextInstance.Properties)
                    {
                        // Array and null properties are left out, so a property with no attribute
                        // may exist but be null or multi-valued; the null branch below is
                        // therefore never taken.
                        if (!(forNextProp.Value is Array) && forNextProp.Value != null)
                        {
                            xmlAttriNew = xmlDoc.CreateAttribute(forNextProp.Name);
                            xmlAttriNew.Value = (forNextProp.Value == null) ? string.Empty : forNextProp.Value.ToString();
                            xmlchild.Attributes.Append(xmlAttriNew);
                        }
                    }
                    root.AppendChild(xmlchild);
                }
            }
            catch (ManagementException)
            {
                // Management errors are reported as one data-retrieval failure without the inner
                // detail; errors of other types propagate unchanged.
                throw new ErrorGettingDataException();
            }
            return xmlDoc;
        }
        #endregion

    }
}
