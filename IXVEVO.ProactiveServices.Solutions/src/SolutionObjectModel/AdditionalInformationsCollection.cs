using System.Collections.Generic;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// Represents a collection of additional informations.
	/// </summary>
	public class AdditionalInformationsCollection : List<AdditionalInformation>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		internal AdditionalInformationsCollection(){}
	}
}
