namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// The proactive support settings kept in the user's settings file.
    /// </summary>
    [System.Serializable]
    public class ConfigurationManagerInfoItemProactiveSupport : ConfigurationManagerInfoItemBase
    {
        private static int currentVersion = 1;

        private bool isPSFirstStart;

        /// <summary>
        /// Initializes a new instance of the ConfigurationManagerInfoItemProactiveSupport class.
        /// </summary>
        public ConfigurationManagerInfoItemProactiveSupport()
        {
            this.Version = ConfigurationManagerInfoItemProactiveSupport.currentVersion;
            this.RestoreDefaultValues();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user has not yet answered the proactive support offer.
        /// </summary>
        public bool IsPSFirstStart
        {
            get { return this.isPSFirstStart; }
            set { this.isPSFirstStart = value; }
        }

        /// <summary>
        /// Restores the default values.
        /// </summary>
        public override void RestoreDefaultValues()
        {
            this.isPSFirstStart = true;
        }
    }
}
