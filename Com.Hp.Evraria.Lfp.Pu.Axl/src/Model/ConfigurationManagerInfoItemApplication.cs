namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// The application settings kept in the user's settings file: the language and the first start.
    /// </summary>
    [System.Serializable]
    public class ConfigurationManagerInfoItemApplication : ConfigurationManagerInfoItemBase
    {
        private static int currentVersion = 1;

        private string configLanguage;

        private bool isApplicationFirstStart;

        /// <summary>
        /// Initializes a new instance of the ConfigurationManagerInfoItemApplication class.
        /// </summary>
        public ConfigurationManagerInfoItemApplication()
        {
            this.Version = ConfigurationManagerInfoItemApplication.currentVersion;
            this.RestoreDefaultValues();
        }

        /// <summary>
        /// Gets or sets the culture name of the language chosen; empty takes the system's.
        /// </summary>
        public string ConfigLanguage
        {
            get { return this.configLanguage; }
            set { this.configLanguage = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the application has not been started yet.
        /// </summary>
        public bool IsApplicationFirstStart
        {
            get { return this.isApplicationFirstStart; }
            set { this.isApplicationFirstStart = value; }
        }

        /// <summary>
        /// Restores the default values.
        /// </summary>
        public override void RestoreDefaultValues()
        {
            this.configLanguage = string.Empty;
            this.isApplicationFirstStart = true;
        }
    }
}
