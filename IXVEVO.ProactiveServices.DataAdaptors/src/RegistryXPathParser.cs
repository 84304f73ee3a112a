/*
 * Validates registry paths step by step. The first step must be root[@key=...]. Later steps must
 * be 'key' with an optional name predicate, or 'value', '*' or an attribute-only step with an
 * optional name or type predicate. Descendant steps pass unchecked, and attribute-only steps are
 * checked and then dropped. Any failed check rejects the whole path with
 * UnsupportedXPathException.
 */
using System;

namespace IXVEVO.ProactiveServices.DataAdaptors
{
    /// <summary>
    /// To parse the following type XPath,
    /// "/root[@key='HKEY_LOCAL_MACHINE']/key[@name='SOFTWARE']/key[@name='Classes']/key[@name='Msxml2.DOMDocument']/key[@name='CurVer']/value[@*='Msxml2.DOMDocument.6.0']"
    /// </summary>
    internal class RegistryXPathParser : LimitedXPathParser
    {
        #region Members Definition

        private const string cRoot = "root";
        private const string cKey = "key";
        private const string cValue = "value";
        private const string cName = "name";
        private const string cType = "type";
        private const string backSlashConstant = @"\";

        #endregion
        #region Ctor

        public RegistryXPathParser()
        {
        }

        #endregion

        #region LimitedXPathParser member override

        #region OnStep
        internal override XPathStep OnStep(XPathStep inPutXPathStep, int count)
        {
            XPathStep outPutXPathStep;
            if (inPutXPathStep.IsDescendantOrSelfLocationPath)
            {
                outPutXPathStep = inPutXPathStep;
            }
            else
            {
                if (!CheckStepNameAttributePair(inPutXPathStep))
                {
                    throw new Exceptions.UnsupportedXPathException();
                }

                // Attribute-only segments such as '@name' pass the pair check but are left out of
                // the collection.
                if (inPutXPathStep.NameTest.Length == 0)
                {
                    outPutXPathStep = null;
                }
                else
                {
                    outPutXPathStep = inPutXPathStep;
                }
            }

            return outPutXPathStep;
        }

        private static bool CheckStepNameAttributePair(XPathStep inPutXPathStep)
        {
            bool result = true;
            string nameTest = inPutXPathStep.NameTest;
            string attributeExpr = inPutXPathStep.AttributeExpr;
            string primaryExpr = inPutXPathStep.PrimaryExpr;
            // Level 0 must read like "root[@key='HKEY_LOCAL_MACHINE']". A bare 'root', or one with
            // a 'name' predicate, fails.
            if (inPutXPathStep.Level == 0)
            {
                // level 0
                if ((nameTest != cRoot)
                    || (attributeExpr != cKey))
                {
                    result = false;
                }
            }
            else if (inPutXPathStep.IsDescendantOrSelfLocationPath)
            {
                result = true;
            }
            else if (nameTest == cKey)
            {
                if ((attributeExpr != null)
                    && (attributeExpr != cName))
                {
                    result = false;
                }
            }
            else if ((nameTest == cValue)
                || (nameTest == "*")
                || (nameTest == string.Empty))
            {
                if ((attributeExpr != null)
                    && (attributeExpr != cName)
                    && (attributeExpr != cType))
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }

            // A key name holding a backslash, such as 'SOFTWARE\Classes', fails, so each key level
            // needs its own step.
            if ((nameTest == cKey) && (primaryExpr != null) && (primaryExpr.Contains(backSlashConstant)))
            {
                result = false;
            }

            return result;
        }

        #endregion

        #endregion
    }
}
