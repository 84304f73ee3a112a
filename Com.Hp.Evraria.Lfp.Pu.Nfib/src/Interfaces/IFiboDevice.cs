namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces
{
    /// <summary>
    /// Basic implementation for a device object
    /// </summary>
    public interface IFiboDevice
    {
        /// <summary>
        /// Gets the identifier
        /// </summary>
        string Identifier { get; }

        /// <summary>
        /// Gets or sets the content
        /// </summary>
        string Content { get; set; }

        /// <summary>
        /// Indica si se oculta la informacion sensible
        /// </summary>
        bool HideConfidentialInformation { get; set; }

        /// <summary>
        /// Gets the productNumber
        /// </summary>
        string ProductNumber { get; }

        /// <summary>
        /// Gets the serial number
        /// </summary>
        string SerialNumber { get; }

        /// <summary>
        /// Gets the fw number
        /// </summary>
        string FWVersion { get; }

        /// <summary>
        /// Gets the profile type
        /// </summary>
        FiboHelperConfigurationType ConfigurationProfileType { get; }

        /// <summary>
        /// Make a fibo content and Reads and converts the xml file to string.  
        /// </summary>
        /// <returns>Returns a string with a fibo content.</returns>
        string MakeFiboContent();

        /// <summary>
        /// Reads a local fibo content and Reads and converts the xml file to string.  
        /// </summary>
        /// <param name="fiboContentLocalPath">Represents a local Fibo content path.</param>
        /// <returns>Returns a string with a fibo content.</returns>
        string ReadLocalFiboContent(string fiboContentLocalPath);
    }
}
