/*
 * Parses a restricted slash-separated XPath into an XPathStepCollection. Parse first checks that
 * the string is legal XPath via CheckInvalidXPath, then splits it on '/'. ReBuildXPathSegms
 * rejoins pieces that were cut inside quoted predicate values, and a segment is accepted only if
 * IsSegmentInvalid matches it. Each step then goes through the virtual OnStep, which derived
 * parsers override to keep, rewrite, drop (by returning null) or reject steps. A path left with no
 * steps is rejected.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;

namespace IXVEVO.ProactiveServices.DataAdaptors
{
    /// <summary>
    /// This Parser can parse the limited type of XPaths.
    /// 
    /// The limited XPath is embedded in the provisioning xml as below:
    /// "WMI//root[@name='root']/namespace[@name='cimv2']/MSFT_PhysicalDisk/FriendlyName",
    /// remove the part is head of '//'.
    /// 
    /// The removed part is each xPathStep's content.
    /// </summary>
    internal class LimitedXPathParser
    {
        #region Ctor

        internal LimitedXPathParser()
        {
        }

        #endregion

        #region DA Limited XPath grammar Define
        /*  <xPathSegment>:
                <string> 
                | <string>‘[@‘<string>']’
                | <string>‘[@‘<string>=”<txt>’]’
                | <string>‘[@‘<string>=’<txt>’]’
                | @<string>
                
               <xPath>:
                /<xPathSegment>/<xPathSegment>/<xPathSegment>/…  
                | //<xPathSegment>//<xPathSegment>//<xPathSegment>//… 
         */
        #endregion

        #region Members Definition

        internal const string DASlash = "/";
        internal const string DASingleQuota = "'";

        #endregion

        #region Private utility function
        #region IsSegmentInvalid
        /// <summary>
        /// Is segment invalid
        /// </summary>
        private bool IsSegmentInvalid(string xPathSeg)
        {
            // Accepted forms, with spaces allowed around the parts: a word ('FriendlyName'), an
            // attribute ('@Name'), a word or '*' with a bare attribute predicate ('key[@name]'),
            // or the same with a single- or double-quoted value of any characters
            // ("namespace[@name='cimv2']").
            const string Grammarre1 = "^ {0,}[\\w]+ {0,}$";
            const string Grammarre2 = "^ {0,}@[\\w]+ {0,}$";
            const string Grammarre3 = "^ {0,}[\\w*]+\\[ {0,}@[\\w]+ {0,}\\] {0,}$";
            const string Grammarre4 = "^ {0,}[\\w*]+\\[ {0,}@[\\w]+ {0,}= {0,}(\"|')[\\w\\s\\S]{0,}(\"|') {0,}\\] {0,}$";
            string[] GrammarReArray = { Grammarre1, Grammarre2, Grammarre3, Grammarre4 };
            bool result = false;

            // The loop stops at the first match, and true means some form matched. Segments such
            // as 'a b' or 'a[b]' match none and give false.
            for (int i = 0; i < GrammarReArray.Length && !result; i++)
            {
                Regex gReEx = new Regex(GrammarReArray[i]);
                Match gxMatch = gReEx.Match(xPathSeg);
                if (gxMatch.Success || result)
                {
                    result = true;
                }
            }

            return result;
        }
        #endregion
        #endregion

        #region Abstract Proeprties/Methods
        /// <summary>
        /// When each parsed xPath part is successful, step will be 
        /// extracted from this parth and the extract step will be operated
        /// by this function. 
        /// </summary>
        internal virtual XPathStep OnStep(XPathStep xPathStep, int totalCount)
        {
            // The default keeps the step unchanged. Overrides may return another step, return null
            // to leave it out, or throw to reject the whole path.
            XPathStep outPutXPathStep = xPathStep;

            return outPutXPathStep;
        }

        #endregion

        #region ReBuildXPathSegms
        /// <summary>
        /// Strings that contained "'" or '"' are segmeted by old Split method, 
        /// the rebuild XpathSegms to remove this segmentation.
        /// </summary>
        /// <param name="xPathOriginalSegms"></param>
        /// <returns></returns>
        private Dictionary<int, string> ReBuildXPathSegms(string[] xPathOriginalSegms)
        {
            // Keys run 0, 1, 2 with no gaps, which Parse relies on when it reads segments by
            // level.
            Dictionary<int, string> outPutXPathSegms = new Dictionary<int, string>();
            bool isContinue = false;
            int index = 0;
            int count = 0;
            foreach (string xPathSegment in xPathOriginalSegms)
            {
                // Empty pieces are dropped only at the first and last positions, so '/a/b' gives
                // {0:'a', 1:'b'}. The inner empty piece of 'WMI//root' is kept as the '//' marker.
                if (((count != 0) && (count != (xPathOriginalSegms.Length - 1))) || (xPathSegment.Length != 0))
                {
                    if (!isContinue)
                    {
                        outPutXPathSegms.Add(index, xPathSegment);
                    }
                    else
                    {
                        // Appends the piece to the previous entry with its slash restored. Index
                        // steps back so that the increment below leaves it unchanged.
                        outPutXPathSegms[index - 1] += DASlash + xPathSegment;
                        index -= 1;
                    }

                    index += 1;

                    // To support:  xPath="/foo/bar[@abc='def/ghi'], xPath="/foo/bar[@abc='def/ghi'][@abc='def/ghi']
                    if (xPathSegment.Contains("[@"))
                    {
                        if (xPathSegment.Contains(DASingleQuota) || xPathSegment.Contains("\""))
                        {
                            isContinue = true;
                        }
                    }
                    // A closing quote and bracket after the last "[@" in the same piece ends the
                    // continuation, so a value that is opened and closed within one piece never merges.
                    if (Math.Max(xPathSegment.LastIndexOf("\"]"), xPathSegment.LastIndexOf("']")) > xPathSegment.LastIndexOf("[@"))
                    {
                        // Trace for "/foo/bar[@abc='def/ghi']": the piece "bar[@abc='def" sets the
                        // flag, since no "']" follows its '[@'. Then "ghi']" is appended to that
                        // entry and, because it ends in "']", it clears the flag.
                        isContinue = false;
                    }
                }

                count++;
            }

            return outPutXPathSegms;
        }
        #endregion

        #region Parse
        /// <summary>
        /// Parse xpath to xpathstep collection.
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        internal XPathStepCollection Parse(string xPath)
        {
            ParameterInfo[] currentMethodParameters = MethodBase.GetCurrentMethod().GetParameters();
            if (xPath.Length == 0)
            {
                throw new ArgumentOutOfRangeException(currentMethodParameters[0].Name);
            }

            // Syntax errors surface as InvalidXPathException before any segment rule is applied.
            this.CheckInvalidXPath(xPath);

            XPathStep activeXPathStep;
            XPathStepCollection activeXPathStepCol = new XPathStepCollection();
            string[] tempSplit;
            string[] xPathSegments = Regex.Split(xPath, DASlash, RegexOptions.None);
            Dictionary<int, string> tempxPathSegments = this.ReBuildXPathSegms(xPathSegments);

            for (int level = 0; level < tempxPathSegments.Count; level++)
            {
                string xPathSeg = tempxPathSegments[level];
                activeXPathStep = new XPathStep();
                if ((xPathSeg.Length == 0) || xPathSeg == "*")
                {
                    //  '//'
                    //  '//*'
                    if (level == 0)
                    {
                        throw new Exceptions.UnsupportedXPathException();
                    }

                    if (xPathSeg.Length == 0)
                    {
                        activeXPathStep.IsDescendantOrSelfLocationPath = true;
                    }
                    else
                    {
                        activeXPathStep.NameTest = "*";
                    }
                }
                else if (IsSegmentInvalid(xPathSeg))
                {
                    // DA Customized Limited Xpath Grammer
                    tempSplit = Regex.Split(xPathSeg, "@|\\[@|=\"|='|\"\\]|'\\]|\\]", RegexOptions.None);
                    // The split yields name, attribute and value in order. For example,
                    // "namespace[@name='cimv2']" gives ['namespace','name','cimv2',''], '@Name'
                    // gives ['','Name'], and 'key[@name]' gives ['key','name',''].
                    activeXPathStep.NameTest = tempSplit[0];
                    if ((tempSplit.Length > 1) && !string.IsNullOrEmpty(tempSplit[1]))
                    {
                        activeXPathStep.AttributeExpr = tempSplit[1];

                        // XPath can't be: '//' + '@abc'
                        if ((tempSplit[0].Length == 0) && (level != (tempxPathSegments.Count - 1)))
                        {
                            throw new Exceptions.UnsupportedXPathException();
                        }
                    }
                    else
                    {
                        activeXPathStep.AttributeExpr = null;
                    }

                    // A bare predicate such as 'key[@name]' therefore leaves PrimaryExpr null.
                    if ((tempSplit.Length > 3)
                        || ((tempSplit.Length == 3) && !string.IsNullOrEmpty(tempSplit[2])))
                    {
                        activeXPathStep.PrimaryExpr = tempSplit[2];
                    }
                    else
                    {
                        activeXPathStep.PrimaryExpr = null;
                    }
                }
                else
                {
                    throw new Exceptions.UnsupportedXPathException();
                }

                activeXPathStep.Level = level;
                // Level is set before OnStep so that overrides can judge a step by its position.
                // Because steps may be dropped, Level, not the index in the collection, gives the
                // segment number.
                XPathStep tmpActiveXPathStep = this.OnStep(activeXPathStep, tempxPathSegments.Count);
                if (tmpActiveXPathStep != null)
                {
                    activeXPathStepCol.Add(tmpActiveXPathStep);
                }
            }

            if ((activeXPathStepCol == null) || (activeXPathStepCol.Count < 1))
            {
                throw new Exceptions.UnsupportedXPathException();
            }

            return activeXPathStepCol;
        }
        #endregion

        #region CheckInvalidXPath
        /// <summary>
        /// Check invalid xpath.
        /// </summary>
        internal void CheckInvalidXPath(string xPath)
        {
            this.CheckInvalidXPath(xPath, null);
        }

        /// <summary>
        /// Check invalid xpath.
        /// </summary>
        internal void CheckInvalidXPath(string xPath, XmlNamespaceManager nsmg)
        {
            XmlDocument tempDoc = new XmlDocument();
            try
            {
                // Selecting on an empty document still compiles the expression, so syntax errors
                // raise XPathException here. It is rethrown as InvalidXPathException, with the
                // original as the inner exception.
                tempDoc.SelectNodes(xPath, nsmg);
            }
            catch (System.Xml.XPath.XPathException ex)
            {
                throw new Exceptions.InvalidXPathException(ex.Message, ex);
            }
        }

        #endregion
    }
}
