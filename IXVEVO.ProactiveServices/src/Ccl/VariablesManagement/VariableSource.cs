namespace IXVEVO.ProactiveServices.Ccl.VariablesManagement
{
	/// <summary>
	/// One of the possible sources for a given variable's value
	/// </summary>
	/// <remarks>
	/// <para>Each variable may have a value available for it coming from any of the 
	/// sources listed here.  Other sources are possible, but are ignored.</para>
	/// <para>This enum is NOT decorated with <see cref="System.FlagsAttribute"/> deliberately.
	/// It is assumed that a single value is being dealt with.  See also 
	/// <see cref="VariableSources"/>.</para>
	/// </remarks>
	public enum VariableSource
	{
		/// <summary>
		/// Sentinel value
		/// </summary>
		None			= 0x00,
		/// <summary>
		/// Value is determined programatically
		/// </summary>
		Hardcoded		= 0x01,
		/// <summary>
		/// Value is part of the message being dealt with
		/// </summary>
		Metadata		= 0x02,
		/// <summary>
		/// Value is part of the prescription provided
		/// </summary>
		Prescription	= 0x04,
		/// <summary>
		/// Value is part of a message response received
		/// </summary>
		Messages		= 0x08,
		/// <summary>
		/// Value was returned by a step handler
		/// </summary>
		Action			= 0x10,
		// The names below are the ones other parts of the library use for the same sources.
		/// <summary>Same as <see cref="Hardcoded"/></summary>
		HardCoded		= Hardcoded,
		/// <summary>Folder and device values set by the library: same as <see cref="Hardcoded"/></summary>
		Environment		= Hardcoded,
		/// <summary>Same as <see cref="Metadata"/></summary>
		MetaData		= Metadata,
		/// <summary>Metadata set by the session: same as <see cref="Metadata"/></summary>
		Internal		= Metadata,
		/// <summary>Solution messages: same as <see cref="Messages"/></summary>
		MetaHardcoded	= Messages,
		/// <summary>Solution messages: same as <see cref="Messages"/></summary>
		RhaDefaults		= Messages,
		/// <summary>Prescription variables: same as <see cref="Prescription"/></summary>
		FunctionInfo	= Prescription,
		/// <summary>Input given by the user to an action: same as <see cref="Action"/></summary>
		USER			= Action
	}
}
