namespace IXVEVO.ProactiveServices.Rha
{
    /// <summary>
    /// Requested type of device ticket
    /// </summary>
    public enum DeviceTicketType
    {
        /// <summary>
        /// Sentinel value
        /// </summary>
        None    = 0,
        /// <summary>
        /// An XDM device ticket is requested
        /// </summary>
        Xdm     = 1,
        /// <summary>
        /// An LEDM device ticket is requested
        /// </summary>
        Ledm    = 2,
        // The generic device ticket.
        /// <summary>
        /// The device's own ticket
        /// </summary>
        Device  = 3
    }
}
