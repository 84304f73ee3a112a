/*
 * Restricts parsing to WMI paths. OnStep rejects '//' and '*' steps, and after Parse the static
 * CheckWMIUnsupportedXPath demands 'WMI', then one class step, then at most a trailing
 * attribute-only step.
 */
using System;
using System.Reflection;
using System.Xml.XPath;

namespace IXVEVO.ProactiveServices.DataAdaptors
{
    internal class MinimalXPathParser:LimitedXPathParser
    {
        internal override XPathStep OnStep(XPathStep xPathStep, int count)
        {
            // WMI does't support "*"
            if (xPathStep.IsDescendantOrSelfLocationPath)
            {
                throw new Exceptions.UnsupportedXPathException();
            }
            if (xPathStep.NameTest == "*")
            {
                throw new Exceptions.UnsupportedXPathException();
            }

            return xPathStep;
        }

        #region CheckWMIUnsupportedXPath
        /// <summary>
        ///  WMIDA doesn’t support below minimal xpaths
        /// </summary>
        /// <param name="xPathStepCol"></param>
        internal static void CheckWMIUnsupportedXPath(XPathStepCollection xPathStepCol)
        {
            ParameterInfo[] currentMethodParameters = MethodBase.GetCurrentMethod().GetParameters();
            if (xPathStepCol == null)
            {
                throw new ArgumentNullException(currentMethodParameters[0].Name);
            }

            if (xPathStepCol.Count == 0)
            {
                throw new ArgumentOutOfRangeException(currentMethodParameters[0].Name);
            }

            // Only steps with a NameTest count. 'WMI/Win32_Process/@Name' passes with two, while
            // 'WMI/a/b' fails with three and 'WMI/@a' fails with one.
            int validStepCount = 0;
            for (int i = 0; i < xPathStepCol.Count; i++)
            {
                if (!string.IsNullOrEmpty(xPathStepCol[i].NameTest))
                {
                    validStepCount++;
                }
            }

            if (validStepCount != 2)
            {
                throw new Exceptions.UnsupportedXPathException();
            }
            if (xPathStepCol[0].NameTest != "WMI")
            {
                throw new Exceptions.UnsupportedXPathException();
            }
            if (xPathStepCol[1].IsDescendantOrSelfLocationPath || xPathStepCol[1].NameTest == "*")
            {
                throw new Exceptions.UnsupportedXPathException();
            }
        }
        #endregion
    }
}
