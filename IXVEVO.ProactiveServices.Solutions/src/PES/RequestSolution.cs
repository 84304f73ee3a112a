using System;
using System.Reflection;

namespace IXVEVO.ProactiveServices.Solutions.PES
{
	internal class RequestSolution : Request
	{
		#region Constant(s) :

		/// <summary>
		/// Every solution request is sent with collection id "1", whatever the solution.
		/// </summary>
		private const string CollectionIdConstant 			 = "1";
		private const string solutionConstant 				 = "solution";
		#endregion

		#region Private member(s) :

		private string m_solutionID;
		#endregion

		/// <summary>
		/// Constructor : Initializes a request solution instance.
		/// </summary>
		/// <param name="solutionID">The soltion ID.</param>
		public RequestSolution(string solutionID) : base(null)
		{
			if (solutionID == null)
			{
				ParameterInfo[] info = MethodInfo.GetCurrentMethod().GetParameters();

				throw new ArgumentNullException(info[0].Name);
			}

			if (solutionID.Length == 0)
			{
				ParameterInfo[] info = MethodInfo.GetCurrentMethod().GetParameters();

				throw new ArgumentOutOfRangeException(info[0].Name);
			}

			m_solutionID = solutionID;
		}

		/// <summary>
		/// Returns the type of the request.
		/// </summary>
		internal override string RequestType
		{
			get { return RequestSolution.solutionConstant; }
		}

		/// <summary>
		/// Render the request settings.
		/// </summary>
		/// <returns>True if succeeds, False otherwise.</returns>
		protected override Boolean RenderClientRequestSettings()
		{
			return true;
		}

		/// <summary>
		/// Render the parameter section.
		/// </summary>
		/// <returns>True if succeeds, False otherwise.</returns>
		protected override Boolean RenderParameters()
		{
			// Writes Parameters containing SolutionId, which carries the CollectionId attribute
			// and the Id as its text.
			writer.WriteStartElement(RequestSolution.REQ_Parameters);
				writer.WriteStartElement(RequestSolution.REQ_SolutionId);
				writer.WriteAttributeString(RequestSolution.REQ_CollectionId, CollectionIdConstant);					
				writer.WriteString(m_solutionID);					
				writer.WriteEndElement();
			writer.WriteEndElement();
		
			return true;
		}
	}
}
