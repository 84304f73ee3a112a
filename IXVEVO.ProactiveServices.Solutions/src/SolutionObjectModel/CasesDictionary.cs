/*
 * Dictionary of Case objects keyed by their CaseValue that also remembers which added case is the
 * default.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Reflection;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// Summary description for CasesDictionary.
	/// </summary>
	[Serializable]
	public class CasesDictionary : Dictionary<string, Case>
	{
		private Case defaultCase = null;

		/// <summary>
		/// Constructor : Serialization
		/// </summary>
		protected CasesDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		internal CasesDictionary()
		{
		}

		public void Add(Case value)
		{
			if (value == null)
			{
				ParameterInfo[] info = MethodInfo.GetCurrentMethod().GetParameters();

				throw new ArgumentNullException(info[0].Name);
			}

			// The base Add throws ArgumentException on a duplicate CaseValue, and that happens
			// before the default is recorded.
			this.Add(value.CaseValue, value);

			// When several added cases are marked default, the last one added becomes DefaultCase.
			if (value.IsDefault)
			{
				defaultCase = value;
			}
		}

		/// <summary>
		/// Gets the default case.
		/// </summary>
		public Case DefaultCase
		{
			get
			{ 
				return defaultCase;
			}
		}
	}
}
