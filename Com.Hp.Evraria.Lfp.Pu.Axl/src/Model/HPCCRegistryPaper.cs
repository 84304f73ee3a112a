namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;

    /// <summary>
    /// Type for contain all information of printers papers list from the registry.
    /// </summary>
    [Serializable]
    public class HPCCRegistryPaper
    {
        /// <summary>
        /// Backing store for HPCCRegistryPaper property Id.
        /// </summary>
        private string id;

        /// <summary>
        /// Backing store for HPCCRegistryPaper property CategoryId.
        /// </summary>
        private string categoryId;

        /// <summary>
        /// Backing store for HPCCRegistryPaper property XCutterSupported.
        /// </summary>
        private int xCutterSupported;

        /// <summary>
        /// Backing store for HPCCRegistryPaper property YCutterSupported.
        /// </summary>
        private int yCutterSupported;

        /// <summary>
        /// Backing store for HPCCRegistryPaper property DefaultProfileName.
        /// </summary>
        private string defaultProfileName;

        /// <summary>
        /// Backing store for HPCCRegistryPaper property Name.
        /// </summary>
        private string name;

        /// <summary>
        /// Backing store for HPCCRegistryPaper property OriginalPaperId.
        /// </summary>
        private string originalPaperId;

        /// <summary>
        /// Backing store for HPCCRegistryPaper property Profile.
        /// </summary>
        private Collection<HPCCRegistryProfile> profile = new Collection<HPCCRegistryProfile>();

        /// <summary>
        /// Backing store for HPCCRegistryPaper property ProfileCount.
        /// </summary>
        private int profileCount;

        /// <summary>
        /// Backing store for HPCCRegistryPaper property Version.
        /// </summary>
        private string version;

        /// <summary>
        /// Backing store for the registry paper in HPCCRegistryPaper.
        /// </summary>
        private string keyRegistryName;

        /// <summary>
        /// Initializes a new instance of the HPCCRegistryPaper class.
        /// </summary>
        public HPCCRegistryPaper()
        {
        }

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [XmlAttribute]
        public string Id
        {
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Gets or sets the CategoryId.
        /// </summary>        
        [XmlElement]
        public string CategoryId
        {
            get
            {
                return this.categoryId;
            }

            set
            {
                this.categoryId = value;
            }
        }

        /// <summary>
        /// Gets or sets the XCutterSupported.
        /// </summary>
        [XmlElement("CutterSupport")]
        public int XCutterSupported
        {
            get
            {
                return this.xCutterSupported;
            }

            set
            {
                this.xCutterSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets the YCutterSupported.
        /// </summary>
        [XmlElement("VCutterSupport")]
        public int YCutterSupported
        {
            get
            {
                return this.yCutterSupported;
            }

            set
            {
                this.yCutterSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets the DefaultProfileName.
        /// </summary>
        [XmlElement]
        public string DefaultProfileName
        {
            get
            {
                return this.defaultProfileName;
            }

            set
            {
                this.defaultProfileName = value;
            }
        }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        [XmlElement]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets or sets the OriginalPaperId.
        /// </summary>
        [XmlElement]
        public string OriginalPaperId
        {
            get
            {
                return this.originalPaperId;
            }

            set
            {
                this.originalPaperId = value;
            }
        }

        /// <summary>
        /// Gets the Profile.        
        /// </summary>
        [XmlArrayItem("Profile")]
        [XmlArray("Profiles")]
        public Collection<HPCCRegistryProfile> Profile
        {
            get
            {
                return this.profile;
            }
        }

        /// <summary>
        /// Gets or sets the ProfileCount.
        /// </summary>
        [XmlElement]
        public int ProfileCount
        {
            get
            {
                return this.profileCount;
            }

            set
            {
                this.profileCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the Version.
        /// </summary>
        [XmlElement]
        public string Version
        {
            get
            {
                return this.version;
            }

            set
            {
                this.version = value;
            }
        }

        /// <summary>
        /// Gets or sets the KeyRegistryName.
        /// </summary>
        [XmlIgnore]
        public string KeyRegistryName
        {
            get
            {
                return this.keyRegistryName;
            }

            set
            {
                this.keyRegistryName = value;
            }
        }

        /// <summary>
        /// Set a object HPCCRegistryProfile collection.
        /// </summary>
        /// <param name="collection">Collection for add to this class.</param>
        public void SetProfile(Collection<HPCCRegistryProfile> collection)
        {
            if (this.profile != null && !ReferenceEquals(this.profile, collection))
            {
                this.profile.Clear();
            }

            this.profile = collection;
        }
    }
}
