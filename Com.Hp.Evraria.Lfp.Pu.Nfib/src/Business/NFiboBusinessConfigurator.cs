namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Business
{
    using System.Collections.Generic;
    using System.Configuration;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator;

    /// <summary>
    /// Class to configure Business Data Configurator
    /// </summary>
    public class NFiboBusinessConfigurator : NFiboConfigurator
    {
        /// <summary>
        /// Default Business configuration
        /// </summary>
        private Dictionary<string, string> defaultBusinessConfig;

        /// <summary>
        /// Initializes a new instance of the NFiboBusinessConfigurator class
        /// </summary>
        public NFiboBusinessConfigurator()
        {
            // Marks this configurator as the business module for the base configurator.
            this.Module = FiboModule.Business;
            // Each instance gets its own dictionary, so SetDefaultConfigValue on one instance
            // never changes another instance's defaults.
            this.defaultBusinessConfig = GetDefaultBusinessConfig();
        }

        /// <summary>
        /// Get default config value
        /// </summary>
        /// <param name="item">field name</param>
        /// <returns>Default value</returns>
        protected override string GetDefaultConfigValue(string item)
        {
            // Only the three keys from GetDefaultBusinessConfig exist here, so any other key
            // throws KeyNotFoundException. A new setting needs an entry there first.
            return this.defaultBusinessConfig[item];
        }

        /// <summary>
        /// Set default config value
        /// </summary>
        /// <param name="item">field name</param>
        /// <param name="value">field value</param>
        protected override void SetDefaultConfigValue(string item, string value)
        {
            // Indexer assignment adds a missing key or overwrites an existing one, unlike the
            // getter, which requires the key to exist.
            this.defaultBusinessConfig[item] = value;
        }

        /// <summary>
        /// Gets default config values
        /// </summary>
        /// <param name="item">Xml itemconfig paht</param>
        /// <param name="collection">Xml collection path</param>
        /// <returns>Returns defaul values</returns>
        protected override Dictionary<string, string> GetDefaultConfigCollection(string item, string collection)
        {
            // The business module has no collection settings, so every collection lookup fails
            // with the requested paths in the message.
            throw new SettingsPropertyNotFoundException("item=" + item + " collection=" + collection);
        }

        /// <summary>
        /// Gets all Business default values
        /// </summary>
        /// <returns>Returns the list</returns>
        private static Dictionary<string, string> GetDefaultBusinessConfig()
        {
            // All three business settings default to "none".
            var configSender = new Dictionary<string, string>()
            {
                { "business_size", "none" },
                { "business_type", "none" },
                { "business_region", "none" }
            };

            return configSender;
        }
    }
}
