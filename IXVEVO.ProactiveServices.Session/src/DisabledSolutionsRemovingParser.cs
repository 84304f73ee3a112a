/*
 * Sets up the base removing parser for DisSol lists of Sol entries, with a single condition: SID
 * equals the given solution id.
 */
using IXVEVO.ProactiveServices.Ccl;
using IXVEVO.ProactiveServices.Ccl.DataFile;

namespace IXVEVO.ProactiveServices.Session
{
    internal class DisabledSolutionsRemovingParser : DataFileRemovingParser
    {
        #region Constructors
        internal DisabledSolutionsRemovingParser(string solutionId)
            : base("DisSol", "Sol")
        {
            Condition cond = new Condition();
            cond.Name = "SID";
            cond.Value = solutionId;
            Conditions.Add(cond);
        }
        #endregion
    }
}
