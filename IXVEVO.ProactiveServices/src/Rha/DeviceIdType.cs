namespace IXVEVO.ProactiveServices.Rha
{
	/// <summary>
	/// Enumeration of supported types of device identification
	/// </summary>
	public enum DeviceIdType
	{
		/// <summary>
		/// Unknown or unknowable type of device identification
		/// </summary>
		Unknown						= 0,
		/// <summary>
		/// One of the printers in the Printers folder
		/// </summary>
		/// <remarks>
        /// i.e., the registry names them as \Printers\PrinterName\...
		/// </remarks>
        PrinterInPrintersFolder     = 1,
		/// <summary>
		/// DNS name
		/// </summary>
		/// <remarks>
		/// Either unqualified or Fully Qualified
		/// </remarks>
		HostName					= 2,
		/// <summary>
		/// Application-designated and supported method of device identification
		/// </summary>
		ApplicationSpecific			= 3,
		// The names below are the ones the other parts of the library use.
		/// <summary>Same as <see cref="Unknown"/></summary>
		None						= Unknown,
		/// <summary>Same as <see cref="Unknown"/></summary>
		NotSet						= Unknown,
		/// <summary>Same as <see cref="PrinterInPrintersFolder"/></summary>
		PrinterName					= PrinterInPrintersFolder,
		/// <summary>Same as <see cref="HostName"/></summary>
		Hostname					= HostName,
		/// <summary>IP address</summary>
		IP							= 4,
		/// <summary>Serial number of the device</summary>
		SerialNumber				= 5
	}
}
