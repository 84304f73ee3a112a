/*
 * List of XPathStep objects, in segment order, that Parse returns.
 */
using System.Collections.Generic;


namespace IXVEVO.ProactiveServices.DataAdaptors
{
    internal class XPathStepCollection : List<XPathStep>
    {
        internal XPathStepCollection()
        {
        }
    }
}
