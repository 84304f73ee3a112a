/*
 * Dictionary of Message objects keyed by each message's Name, with a protected constructor that
 * lets the base dictionary restore it during serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Reflection;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// Summary description for MessagesDictionary.
	/// </summary>
	[Serializable]
	public class MessagesDictionary : Dictionary<string, Message>
	{		
		/// <summary>
		/// Constructor
		/// </summary>
		internal MessagesDictionary()
		{
		}

		/// <summary>
		/// Constructor : Serialization
		/// </summary>
		protected MessagesDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public void Add(Message message)
		{
			if (message == null)
			{
				ParameterInfo[] info = MethodInfo.GetCurrentMethod().GetParameters();

				throw new ArgumentNullException(info[0].Name);
			}

			// A second message with the same Name makes the base Add throw ArgumentException.
			this.Add(message.Name, message);
		}
	}
}
