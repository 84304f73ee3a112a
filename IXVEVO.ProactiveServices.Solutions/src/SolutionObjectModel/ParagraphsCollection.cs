using IXVEVO.ProactiveServices.Ccl;
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// ParagraphsCollection class:
    /// This class is a collection of Paragraph objects.
	/// </summary>
    public class ParagraphsCollection : System.Collections.Generic.List <Paragraph>
	{
        #region Consturctor
        /// <summary>
		/// Constructor.
		/// </summary>
		internal ParagraphsCollection()
		{
	    }
	    #endregion Constructor
	}
}
