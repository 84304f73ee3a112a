namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Definition for Configuration Manager Item Base.
    /// In some cases the object can't be saved in file, because the previous version
    /// was not include that property and we the file should be incompatible.
    /// This happens with C# simple's types. The version is to avoid that problem.
    /// </summary>
    [System.Serializable]
    public abstract class ConfigurationManagerInfoItemBase
    {
        private int version = 1; // Default value used in first version and in files saved before add that feature.
        private bool hasVersion = true; // if the file is pre-version project, haveVersion will set to false in the deserialization.

        /// <summary>Gets or sets the version. It's splitted in two properties, one to get and set and one just to set. That's necessary because the serializable. The field's attributes are not persisted. <see cref="https://msdn.microsoft.com/en-us/library/83y7df3e%28v=vs.110%29.aspx"/></summary>
        public int Version
        {
            get
            {
                // -1 never comes from a stored version, so it marks an object read without version
                // data; the version field keeps its value but is not reported while hasVersion is
                // false.
                if (this.hasVersion == false)
                {
                    return -1; // Older version file with no version.
                }
                else
                {
                    return this.version;
                }
            }

            protected set
            {
                this.version = value;
                // Any explicit set also marks the object as versioned, so from then on the getter
                // returns the value set here rather than -1.
                this.hasVersion = true;
            }
        }

        /// <summary>Restore default values.</summary>
        public abstract void RestoreDefaultValues();
    }
}
