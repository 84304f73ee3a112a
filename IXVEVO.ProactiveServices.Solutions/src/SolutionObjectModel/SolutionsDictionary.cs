using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Reflection;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// Represents a collection of solutions.
	/// </summary>
	[Serializable]
	public class SolutionsDictionary: Dictionary<string, Solution>
	{
		/// <summary>
		/// Constructor : Serialization
		/// </summary>
		protected SolutionsDictionary(SerializationInfo info, StreamingContext	context) : base(info, context)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SolutionsDictionary()
		{
		}

		/// <summary>
		/// Adds a solution to the dictionary.
		/// </summary>
		/// <param name="solution">Solution to add.</param>
		public void Add(Solution solution)
		{
			if (solution == null)
			{
				ParameterInfo[] info = MethodInfo.GetCurrentMethod().GetParameters();

				throw new ArgumentNullException(info[0].Name);
			}

			// The key is solution.Id; the dictionary Add throws if that Id is null or already
			// present.
			this.Add(solution.Id, solution);
		}
	}
}
