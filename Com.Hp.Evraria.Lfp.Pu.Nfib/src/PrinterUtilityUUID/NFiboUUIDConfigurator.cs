namespace Com.Hp.Evraria.Lfp.Pu.Nfib.PrinterUtilityUUID
{
    using System.Collections.Generic;
    using System.Configuration;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator;

    /// <summary>
    /// Configurator for the UUID module.
    /// </summary>
    public class NFiboUUIDConfigurator : NFiboConfigurator
    {
        private Dictionary<string, string> defaultPrinterUtilityUUIDConfig;

        /// <summary>
        /// Initializes a new instance of the <see cref="NFiboUUIDConfigurator"/> class.
        /// </summary>
        public NFiboUUIDConfigurator()
        {
            this.Module = FiboModule.UUID;
            // The only item with a default is PrinterUtilityUUID.
            this.defaultPrinterUtilityUUIDConfig = NFiboUUIDConfigurator.GetDefaultPrinterUtilityUUIDConfig();
        }

        /// <summary>
        /// Gets the default configuration value.
        /// </summary>
        /// <param name="item">Name of the default configuration.</param>
        /// <returns> The default value for the parameter configuration.
        /// </returns>
        protected override string GetDefaultConfigValue(string item)
        {
            // Any other item throws KeyNotFoundException.
            return this.defaultPrinterUtilityUUIDConfig[item];
        }

        /// <summary>
        /// Sets the default configuration.
        /// </summary>
        /// <param name="item">Name of the default configuration.</param>
        /// <param name="value">The default value.</param>
        protected override void SetDefaultConfigValue(string item, string value)
        {
            this.defaultPrinterUtilityUUIDConfig[item] = value;
        }

        /// <summary>
        /// Gets the default configuration.
        /// </summary>
        /// <param name="item">The default item for get configuration.</param>
        /// <param name="collection">The collection name.</param>
        /// <returns>The default collection.</returns>
        protected override Dictionary<string, string> GetDefaultConfigCollection(string item, string collection)
        {
            // This module has no collections with defaults, so every collection lookup throws.
            throw new SettingsPropertyNotFoundException("item=" + item + " collection=" + collection);
        }

        private static Dictionary<string, string> GetDefaultPrinterUtilityUUIDConfig()
        {
            // A new dictionary is built per call, so each instance's SetDefaultConfigValue stays
            // local to that instance.
            Dictionary<string, string> configuration = new Dictionary<string, string>() 
            {
                {"PrinterUtilityUUID", string.Empty}
            };

            return configuration;
        }
    }
}
