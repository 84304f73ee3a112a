namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// The alert settings of each printer, by its driver name, kept in the user's settings file.
    /// </summary>
    [System.Serializable]
    public class ConfigurationManagerInfoItemAlertSettings : ConfigurationManagerInfoItemBase
    {
        private static int currentVersion = 1;

        private Dictionary<string, AlertSettings> deviceAlertSettings;

        /// <summary>
        /// Initializes a new instance of the ConfigurationManagerInfoItemAlertSettings class.
        /// </summary>
        public ConfigurationManagerInfoItemAlertSettings()
        {
            this.Version = ConfigurationManagerInfoItemAlertSettings.currentVersion;
            this.RestoreDefaultValues();
        }

        /// <summary>
        /// Gets the alert settings of a printer. A printer seen for the first time gets the
        /// defaults of its SKU, kept from then on, so changes made to the settings returned are saved.
        /// </summary>
        /// <param name="driverName">The printer's driver name.</param>
        /// <param name="printerSkuConf">The printer's SKU configuration, or null.</param>
        /// <returns>The alert settings of the printer.</returns>
        public AlertSettings GetDeviceAlertSetting(string driverName, PrinterSKUConf printerSkuConf)
        {
            string key = driverName ?? string.Empty;
            AlertSettings settings;

            lock (this.deviceAlertSettings)
            {
                if (!this.deviceAlertSettings.TryGetValue(key, out settings))
                {
                    settings = new AlertSettings(printerSkuConf);
                    this.deviceAlertSettings.Add(key, settings);
                }
            }

            return settings;
        }

        /// <summary>
        /// Restores the default values: no printer has settings of its own.
        /// </summary>
        public override void RestoreDefaultValues()
        {
            this.deviceAlertSettings = new Dictionary<string, AlertSettings>();
        }
    }
}
