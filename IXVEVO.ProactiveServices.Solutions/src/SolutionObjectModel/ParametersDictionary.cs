using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Reflection;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// Summary description for ParametersDictionary.
	/// </summary>
	[Serializable]
	public class ParametersDictionary : Dictionary<string, Parameter>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		internal ParametersDictionary()
		{
		}

		/// <summary>
		/// Constructor : Serialization
		/// </summary>
		protected ParametersDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Adds a value into the collections
		/// </summary>
		/// <param name="parameter">The parameter to add.</param>
		public void Add(Parameter parameter)
		{
			if (parameter == null)
			{
				ParameterInfo[] info = MethodInfo.GetCurrentMethod().GetParameters();

				throw new ArgumentNullException(info[0].Name);
			}
			
			// The key is parameter.Name, and a duplicate name makes the dictionary Add throw.
			this.Add(parameter.Name, parameter);
		}
	}
}
