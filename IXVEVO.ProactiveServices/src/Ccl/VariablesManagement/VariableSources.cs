using System;

namespace IXVEVO.ProactiveServices.Ccl.VariablesManagement
{
	/// <summary>
	/// Collection of permitted sources of a variable's values
	/// </summary>
	/// <remarks>
	/// This enum is decorated with <see cref="FlagsAttribute"/> so that all 
	/// useful permutations of values are enumerated here for convenience.
	/// </remarks>
	[Flags]
	public enum VariableSources
	{
		/// <summary>
		/// Sentinel value
		/// </summary>
		None						= 0,
		/// <summary>
		/// Sources are determined programatically
		/// </summary>
		Hardcoded					= 0x01,
		/// <summary>
		/// Sources are part of the message being dealt with
		/// </summary>
		Metadata					= 0x02,
		/// <summary>
		/// Sources are part of the prescription provided
		/// </summary>
		Prescription				= 0x04,
		/// <summary>
		/// Sources are part of a message response received
		/// </summary>
		Messages					= 0x08,
		/// <summary>
		/// Sources include step handlers (e.g. return information)
		/// </summary>
		Action						= 0x10,
		/// <summary>
		/// Interpret variables from current prescription, message and local values only
		/// </summary>
		AllButMessagesAndAction		= (Hardcoded | Metadata | Prescription),
		/// <summary>
		/// Return all supported sources
		/// </summary>
		All							= (Hardcoded | Metadata | Prescription | Messages | Action),
		// The names below are the groups of sources that the solution object model names.
		/// <summary>Values given by the user</summary>
		User						= Action,
		/// <summary>Values set by the system</summary>
		System						= (Hardcoded | Metadata),
		/// <summary>Values that come with the solution or the prescription</summary>
		Custom						= (Prescription | Messages),
		/// <summary>Values defined by the library and the solution author</summary>
		HP							= (Hardcoded | Metadata | Messages),
		/// <summary>Values given at run time by the prescription and the actions</summary>
		CCL							= (Prescription | Action),
		/// <summary>Values of the client's settings</summary>
		ClientSettings				= Hardcoded,
		/// <summary>Values set while actions run</summary>
		RuntimeVariables			= Action,
		/// <summary>Values of the rule's metadata</summary>
		RemoteRuleSettings			= Metadata,
		/// <summary>Values of the solution's messages</summary>
		RemoteResponseSettings		= Messages,
		/// <summary>Values of the prescription</summary>
		Coordinator					= Prescription
	}
}
