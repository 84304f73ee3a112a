namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System;

    /// <summary>
    /// This class defines the structure that will describes the global
    /// configuration for a Application to serialize or deserialize it.
    /// </summary>
    [Serializable]
    public class ConfigurationManagerInfo
    {
        /// <summary>
        /// Configuration info object version.
        /// </summary>
        private Version configurationInfoVersion = new Version("1.1.0.0");

        /// <summary>
        /// Alert settings configuration info object.
        /// </summary>
        private ConfigurationManagerInfoItemAlertSettings alertSettingsConfig;

        /// <summary>
        /// Aplication configuration info object.
        /// </summary>
        private ConfigurationManagerInfoItemApplication applicationConfig;

        /// <summary>
        /// Auto Update configuration info object.
        /// </summary>
        private ConfigurationManagerInfoItemAutoUpdate autoUpdateConfig;

        /// <summary>
        /// NFibonacci configuration info object.
        /// </summary>
        private ConfigurationManagerInfoItemNFibonacci fibonacciConfig;

        /// <summary>
        /// Proactive support configuration info object.
        /// </summary>
        private ConfigurationManagerInfoItemProactiveSupport proactiveSupportConfig;

        /// <summary>
        /// Initializes a new instance of the ConfigurationManagerInfo class.
        /// </summary>
        public ConfigurationManagerInfo()
        {
        }

        /// <summary>
        /// Gets the configuration info for the Alert settings.
        /// </summary>
        /// <value>The configuration info for the Alert settings.</value>
        public ConfigurationManagerInfoItemAlertSettings AlertSettingsConfig
        {
            // The constructor creates no items, so this and the other item getters return null
            // until PreventInvalidDefaultValues has run.
            get { return this.alertSettingsConfig; }
        }

        /// <summary>
        /// Gets the configuration info for the application.
        /// </summary>
        /// <value>The configuration info for the application.</value>
        public ConfigurationManagerInfoItemApplication ApplicationConfig
        {
            get { return this.applicationConfig; }
        }

        /// <summary>
        /// Gets the configuration info for the Auto Update.
        /// </summary>
        /// <value>The configuration info for the Auto Update.</value>
        public ConfigurationManagerInfoItemAutoUpdate AutoUpdateConfig
        {
            get { return this.autoUpdateConfig; }
        }

        /// <summary>
        /// Gets the configuration info for the NFibonacci.
        /// </summary>
        /// <value>The configuration info for the NFibonacci.</value>
        public ConfigurationManagerInfoItemNFibonacci FibonacciConfig
        {
            get { return this.fibonacciConfig; }
        }

        /// <summary>
        /// Gets the configuration info for the proactive support.
        /// </summary>
        /// <value>The configuration info for the proactive support.</value>
        public ConfigurationManagerInfoItemProactiveSupport ProactiveSupportConfig
        {
            get { return this.proactiveSupportConfig; }
        }

        /// <summary>
        /// Gets the configuration info object version.
        /// </summary>
        /// <value>The configuration info object version.</value>
        public Version ConfigurationInfoVersion
        {
            // This version is never compared in PreventInvalidDefaultValues; only each item's own
            // Version decides whether that item is replaced.
            get { return this.configurationInfoVersion; }
        }

        /// <summary>
        /// Create new config info objects for each config item if the deserialized object
        /// is null or if it's an older version. This method must be called right after 
        /// deserialize a new object from the data file.
        /// </summary>
        public void PreventInvalidDefaultValues()
        {
            // A fresh instance of every item type is built up front, even if it goes unused,
            // because it supplies both the current default values and the Version to compare
            // against.
            ConfigurationManagerInfoItemApplication applicationConfigTemp = new ConfigurationManagerInfoItemApplication();
            ConfigurationManagerInfoItemAlertSettings alertSettingsConfigTemp = new ConfigurationManagerInfoItemAlertSettings();
            ConfigurationManagerInfoItemAutoUpdate autoUpdateConfigTemp = new ConfigurationManagerInfoItemAutoUpdate();
            ConfigurationManagerInfoItemNFibonacci fibonacciConfigTemp = new ConfigurationManagerInfoItemNFibonacci();
            ConfigurationManagerInfoItemProactiveSupport proactiveSupportConfigTemp = new ConfigurationManagerInfoItemProactiveSupport();

            // A missing item, or one whose Version is lower than that of a freshly built item, is
            // replaced wholesale by defaults. Values read from the file for that item are
            // discarded, not merged. Items with an equal or higher Version are kept as they are.
            if (this.applicationConfig == null || 
                this.applicationConfig.Version < applicationConfigTemp.Version)
            {
                this.applicationConfig = applicationConfigTemp;
            }

            if (this.alertSettingsConfig == null || 
                this.alertSettingsConfig.Version < alertSettingsConfigTemp.Version)
            {
                this.alertSettingsConfig = alertSettingsConfigTemp;
            }

            if (this.autoUpdateConfig == null || 
                this.autoUpdateConfig.Version < autoUpdateConfigTemp.Version)
            {
                this.autoUpdateConfig = autoUpdateConfigTemp;
            }

            if (this.fibonacciConfig == null || 
                this.fibonacciConfig.Version < fibonacciConfigTemp.Version)
            {
                this.fibonacciConfig = fibonacciConfigTemp;
            }

            // The five checks are independent, so one outdated item is reset without touching the
            // others. A new item type needs its own field, getter and check here, or it stays null
            // after loading.
            if (this.proactiveSupportConfig == null ||
                this.proactiveSupportConfig.Version < proactiveSupportConfigTemp.Version)
            {
                this.proactiveSupportConfig = proactiveSupportConfigTemp;
            }
        }
    }
}
