using System.Collections.Generic;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// Represents a collection of rule elements
	/// </summary>
	public class RuleElementsCollection : List<RuleElement>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		internal RuleElementsCollection(){}
	}
}
