namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System;

    /// <summary>
    /// Type for contain all information of printers papers list from the registry.
    /// </summary>
    public class HPCCRegistryPaperList
    {
        /// <summary>
        /// Backing store for HPCCRegistryPaperList property IsUpdated.
        /// </summary>
        private int isUpdated;

        /// <summary>
        /// Backing store for HPCCRegistryPaper property PaperCount.
        /// </summary>
        private int paperCount;

        /// <summary>
        /// Backing store for HPCCRegistryPaper property Version.
        /// </summary>
        private string version;

        /// <summary>
        /// Initializes a new instance of the HPCCRegistryPaperList class.
        /// </summary>
        public HPCCRegistryPaperList()
        {
        }

        /// <summary>
        /// Gets or sets the IsUpdated.
        /// </summary>
        public int IsUpdated
        {
            // Stored as an int rather than a bool, so nothing restricts it to 0 or 1; any value is
            // kept as given.
            get
            {
                return this.isUpdated;
            }

            set
            {
                this.isUpdated = value;
            }
        }

        /// <summary>
        /// Gets or sets the PaperCount.
        /// </summary>
        public int PaperCount
        {
            // Nothing ties this count to an actual list of papers, and negative values are stored
            // unchanged.
            get
            {
                return this.paperCount;
            }

            set
            {
                this.paperCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the Version.
        /// </summary>
        public string Version
        {
            // Unlike the other two properties, this one has no initial value, so it is null until
            // it is set.
            get
            {
                return this.version;
            }

            set
            {
                this.version = value;
            }
        }
    }
}
