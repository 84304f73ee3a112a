namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Definition for Configuration Manager Item to save the NFibonacci values.
    /// </summary>
    [System.Serializable]
    public class ConfigurationManagerInfoItemNFibonacci : ConfigurationManagerInfoItemBase
    {
        /// <summary>Default value for IsFibonacciActive.</summary>
        private static bool isFibonacciActiveDefault = false;

        /// <summary>Default value for IsFibonacciFirstStart.</summary>
        private static bool isFibonacciFirstStartDefault = true;

        /// <summary>Default value for IsFibonacciPrivacyInfoFirstStart.</summary>
        private static bool isFibonacciPrivacyInfoFirstStartDefault = true;

        /// <summary>Default value for IsAnonymousProcess.</summary>
        private static bool isAnonymousProcessDefault = true;

        /// <summary>We need to RestoreDefaultValues for any field added in the newer versions.</summary>
        private static int currentVersion = 3;

        /// <summary>Fields to save the properties values.</summary>
        private bool isFibonacciActive;

        /// <summary>Fields to save the properties values.</summary>
        private bool isAnonymousProcess;

        /// <summary>Fields to save the properties values.</summary>
        private bool isFibonacciFirstStart;

        /// <summary>Fields to save the properties values.</summary>
        private bool isFibonacciPrivacyInfoFirstStart;

        /// <summary>Initializes a new instance of the <see cref="ConfigurationManagerInfoItemNFibonacci"/> class.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "The method to call is not virtual method, it's an abstract method and I know that the call is for it, not for virtual bass clas method.")]
        public ConfigurationManagerInfoItemNFibonacci()
        {
            // New instances carry every field up to version 3, so they report currentVersion. That
            // constant has to rise whenever a field is added, so older items can be told apart by
            // Version.
            this.Version = ConfigurationManagerInfoItemNFibonacci.currentVersion;
            // Called from the constructor. The override only writes this class's own fields, so a
            // new instance starts with IsFibonacciActive false and the other three flags true.
            this.RestoreDefaultValues();
        }

        /// <summary>Gets or sets a value indicating whether is fibonacci activated.</summary>
        public bool IsFibonacciActive
        {
            get
            {
                return this.isFibonacciActive;
            }

            set
            {
                this.isFibonacciActive = value;
            }
        }

        /// <summary>Gets or sets a value indicating whether is activated the anonymous process.</summary>
        /// <remarks>That property was saded in version 2.</remarks>
        public bool IsAnonymousProcess
        {
            get
            {
                return this.isAnonymousProcess;
            }

            set
            {
                this.isAnonymousProcess = value;
            }
        }

        /// <summary>Gets or sets a value indicating whether IsFibonacciFirstStart.</summary>
        public bool IsFibonacciFirstStart
        {
            get
            {
                return this.isFibonacciFirstStart;
            }

            set
            {
                this.isFibonacciFirstStart = value;
            }
        }

        /// <summary>Gets or sets a value indicating whether IsFibonacciPrivacyInfoFirstStart.</summary>
        /// <remarks>That property was saded in version 3.</remarks>
        public bool IsFibonacciPrivacyInfoFirstStart
        {
            get
            {
                return this.isFibonacciPrivacyInfoFirstStart;
            }

            set
            {
                this.isFibonacciPrivacyInfoFirstStart = value;
            }
        }

        /// <summary>Restore default values.</summary>
        public override void RestoreDefaultValues()
        {
            // Resets all four flags, not only those added after an item's version, so values
            // already set for older fields are overwritten too.
            this.isFibonacciActive = ConfigurationManagerInfoItemNFibonacci.isFibonacciActiveDefault; // no train yet.
            // Version 2 field. Its remarks mark it as absent from items saved at version 1.
            this.isAnonymousProcess = ConfigurationManagerInfoItemNFibonacci.isAnonymousProcessDefault;
            this.isFibonacciFirstStart = ConfigurationManagerInfoItemNFibonacci.isFibonacciFirstStartDefault;
            // Version 3 field. Its remarks mark it as absent from items saved at versions 1 and 2.
            this.isFibonacciPrivacyInfoFirstStart = ConfigurationManagerInfoItemNFibonacci.isFibonacciPrivacyInfoFirstStartDefault;
        }
    }
}
