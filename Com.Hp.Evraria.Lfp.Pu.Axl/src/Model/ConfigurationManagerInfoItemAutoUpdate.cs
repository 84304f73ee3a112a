namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System;

    /// <summary>
    /// The automatic update settings kept in the user's settings file.
    /// </summary>
    [Serializable]
    public class ConfigurationManagerInfoItemAutoUpdate : ConfigurationManagerInfoItemBase
    {
        private static int currentVersion = 1;

        private static string autoUpdateServerAddressDefault = "http://127.0.0.1/";

        private bool isAutoUpdateActive;

        private DateTime autoUpdateLaunchTime;

        private string autoUpdateServerAddress;

        private string autoUpdateUserAgent;

        /// <summary>
        /// Initializes a new instance of the ConfigurationManagerInfoItemAutoUpdate class.
        /// </summary>
        public ConfigurationManagerInfoItemAutoUpdate()
        {
            this.Version = ConfigurationManagerInfoItemAutoUpdate.currentVersion;
            this.RestoreDefaultValues();
        }

        /// <summary>
        /// Gets or sets a value indicating whether updates are looked for.
        /// </summary>
        public bool IsAutoUpdateActive
        {
            get { return this.isAutoUpdateActive; }
            set { this.isAutoUpdateActive = value; }
        }

        /// <summary>
        /// Gets or sets the time before which no update is looked for ("remind me later").
        /// </summary>
        public DateTime AutoUpdateLaunchTime
        {
            get { return this.autoUpdateLaunchTime; }
            set { this.autoUpdateLaunchTime = value; }
        }

        /// <summary>
        /// Gets or sets the address of the update server.
        /// </summary>
        public string AutoUpdateServerAddress
        {
            get { return this.autoUpdateServerAddress; }
            set { this.autoUpdateServerAddress = value; }
        }

        /// <summary>
        /// Gets or sets the user agent sent to the update server.
        /// </summary>
        public string AutoUpdateUserAgent
        {
            get { return this.autoUpdateUserAgent; }
            set { this.autoUpdateUserAgent = value; }
        }

        /// <summary>
        /// Restores the default values.
        /// </summary>
        public override void RestoreDefaultValues()
        {
            this.isAutoUpdateActive = true;
            this.autoUpdateLaunchTime = DateTime.MinValue;
            this.autoUpdateServerAddress = ConfigurationManagerInfoItemAutoUpdate.autoUpdateServerAddressDefault;
            this.autoUpdateUserAgent = ConfigurationManager.ApplicationName;
        }
    }
}
