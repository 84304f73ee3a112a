using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace IXVEVO.ProactiveServices.Prescriptions
{
	// ApplicationNotRegisteredException
	/// <summary>
	/// Represents an exception that is thrown when a
	/// IXVEVO.Prescriptions.PrescriptionsInbox instance creation is tried
	/// with an argument that was not previously registered.
	/// </summary>
	/// <category>Error handling and logging</category>
	[Serializable]
	public sealed class ApplicationNotRegisteredException : Exception
	{
		// Constructors
		/// <summary>
		/// Creates an instance of the ApplicationNotRegisteredException class.
		/// </summary>
		private ApplicationNotRegisteredException(SerializationInfo info, StreamingContext context)
			: base(info, context) {}

		/// <summary>
		/// Creates an instance of the ApplicationNotRegisteredException class.
		/// </summary>
		public ApplicationNotRegisteredException() : base() {}

		/// <summary>
		/// Creates an instance of the ApplicationNotRegisteredException class.
		/// </summary>
		/// <param name="applicationName">The application name responsible for the fault.</param>
		public ApplicationNotRegisteredException(string applicationName) : base()
		{
			// GetCurrentMethod here is this constructor, so parameters[0].Name is
			// "applicationName". That name becomes the Data key, and renaming the parameter
			// changes the key callers look up.
			ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
			this.Data.Add(parameters[0].Name, applicationName);
		}

		/// <summary>
		/// Creates an instance of the ApplicationNotRegisteredException class with
		/// the specified message and inner exception.
		/// </summary>
		/// <param name="message">The text describing the exception.</param>
		/// <param name="innerException">The cause of this exception.</param>
		public ApplicationNotRegisteredException(string message, Exception innerException)
			: base(message, innerException) {}

		/// <summary>
		/// Creates an instance of the ApplicationNotRegisteredException class.
		/// </summary>
		/// <param name="applicationName">The application name responsible for the fault.</param>
		/// <param name="message">The text describing the exception.</param>
		public ApplicationNotRegisteredException(string applicationName, string message)
			: base(message)
		{
			// The same reflection trick keys Data by the first parameter's name, so both
			// constructors store the value under "applicationName".
			ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
			this.Data.Add(parameters[0].Name, applicationName);
		}
	} // End of class ApplicationNotRegisteredException
} // End of namespace IXVEVO.ProactiveServices.Prescriptions
