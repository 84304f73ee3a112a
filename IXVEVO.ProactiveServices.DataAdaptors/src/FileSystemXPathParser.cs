/*
 * Rewrites each parsed step for file-system paths: descendant steps pass unchanged, named steps
 * may only be '*' or 'child', and attribute-only steps are dropped. A '*' or 'child' step keeps
 * its predicate only when it is a name test with a value, such as "*[@name='foo']". Any other form
 * collapses to a bare '*' step at the same level, with the same descendant flag.
 */
namespace IXVEVO.ProactiveServices.DataAdaptors
{
    /// <summary>
    /// To parse the following type XPath,
    /// "/*/*[@name+'"]
    /// "/*/*/*[@name+='"]
    /// </summary>
    internal class FileSystemXPathParser:LimitedXPathParser
    {
        #region Ctor

        public FileSystemXPathParser()
        {
        }

        #endregion

        #region private member fields

        private const string cChild = "child";
        private const string cName = "name";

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
                // Any other element name, such as 'folder', rejects the whole path rather than
                // just this step.
                if ((inPutXPathStep.NameTest != "*")
                    && (inPutXPathStep.NameTest != cChild)
                    && (inPutXPathStep.NameTest.Length != 0))
                {
                    throw new Exceptions.UnsupportedXPathException();
                }
                else
                {
                    // An empty NameTest comes from an attribute-only segment such as '@size'.
                    // Returning null leaves it out of the collection.
                    if (inPutXPathStep.NameTest.Length == 0)
                    {
                        outPutXPathStep = null;
                    }
                    else
                    {
                        if ((inPutXPathStep.NameTest == "*")
                            || (inPutXPathStep.NameTest == cChild))
                        {
                            outPutXPathStep = null;
                            // Both "*[@size='3']" and '*[@name]' (a predicate with no value)
                            // become a new plain '*' step. By contrast, "child[@name='a']" is
                            // returned as it is.
                            if ((inPutXPathStep.PrimaryExpr == null)
                                    || ((inPutXPathStep.AttributeExpr != cName)
                                    && (inPutXPathStep.PrimaryExpr != null)))
                            {
                                outPutXPathStep = new XPathStep();
                                outPutXPathStep.NameTest = "*";
                                outPutXPathStep.AttributeExpr = null;
                                outPutXPathStep.PrimaryExpr = null;
                                outPutXPathStep.Level = inPutXPathStep.Level;
                                outPutXPathStep.IsDescendantOrSelfLocationPath = inPutXPathStep.IsDescendantOrSelfLocationPath;
                            }
                            else
                            {
                                outPutXPathStep = inPutXPathStep;
                            }
                        }
                        else
                        {
                            outPutXPathStep = inPutXPathStep;
                        }
                    }
                }
            }

            return outPutXPathStep;
        }
        #endregion
        #endregion
    }
}
