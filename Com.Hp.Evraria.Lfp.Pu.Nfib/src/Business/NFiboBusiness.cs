namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Business
{
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;

    /// <summary>
    /// Class to concentrate all the Fibo Business. 
    /// </summary>
    public class NFiboBusiness
    {
        /// <summary>
        /// Configurator to manage Fibo Business
        /// </summary>
        private NFiboBusinessConfigurator configurator = new NFiboBusinessConfigurator();

        /// <summary>
        /// Initializes a new instance of the NFiboBusiness class.
        /// </summary>
        /// <param name="applicationName">Application name</param>
        public NFiboBusiness(string applicationName)
        {
            // Loads this application's business profile as XML with the XDM profile type. If a
            // setting is not found, the default is "none", supplied by NFiboBusinessConfigurator.
            this.configurator.LoadConfiguration(
                applicationName,
                FiboFormatFile.Xml,
                FiboHelperConfigurationType.XDM);
        }

        /// <summary>
        /// Initializes a new instance of the NFiboBusiness class.
        /// </summary>
        public NFiboBusiness()
        {
            // Same load as the other constructor, but with a null application name.
            this.configurator.LoadConfiguration(null, FiboFormatFile.Xml, FiboHelperConfigurationType.XDM);
        }

        /// <summary>
        /// Gets or sets the Business size
        /// </summary>
        public string BusinessSize
        {
            get
            {
                // These key strings must match the keys in GetDefaultBusinessConfig exactly. The
                // default lookup indexes that dictionary directly, so any other key throws
                // KeyNotFoundException.
                return this.configurator.GetStringConfigValue("business_size");
            }

            set
            {
                this.configurator.SetStringConfigValue("business_size", value);
            }
        }

        /// <summary>
        /// Gets or sets the Business type
        /// </summary>
        public string BusinessType
        {
            get
            {
                return this.configurator.GetStringConfigValue("business_type");
            }

            set
            {
                this.configurator.SetStringConfigValue("business_type", value);
            }
        }

        /// <summary>
        /// Gets or sets the Business region
        /// </summary>
        public string BusinessRegion
        {
            get
            {
                return this.configurator.GetStringConfigValue("business_region");
            }

            set
            {
                this.configurator.SetStringConfigValue("business_region", value);
            }
        }
    }
}
