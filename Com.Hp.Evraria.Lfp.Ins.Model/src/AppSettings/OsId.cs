using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettings
{
    /// <summary>
    /// Define a OS ID.
    /// </summary>
    public class OsIdDriver
    {
        /// <summary>
        /// Property to get/set OSType - property <see cref="OSType" />
        /// </summary>
        [XmlAttribute("OS_Type")]
        public string OSType
        {
            get;
            set;
        }

        /// <summary>
        /// Property to get/set FilePath - property <see cref="FilePath" />
        /// </summary>
        [XmlElement("File_Path")]
        public string FilePath
        {
            get;
            set;
        }

        /// <summary>
        /// Property to get/set Version Number - property <see cref="VersionNumber" />
        /// </summary>
        [XmlElement("Version_Number")]
        public string VersionNumber
        {
            // A string, so comparing versions needs parsing that is not done here.
            get;
            set;
        }

        /// <summary>
        /// Property to get/set Mandatory - property <see cref="Mandatory" />
        /// </summary>
        [XmlElement("Mandatory")]
        public bool Mandatory
        {
            get;
            set;
        }

        /// <summary>
        /// Property to get/set IsSelected - property <see cref="IsSelected" />
        /// </summary>
        [XmlElement("Is_Selected")]
        public bool IsSelected
        {
            get;
            set;
        }

        /// <summary>
        /// Property to get/set FeatureSizeMB - property <see cref="FeatureSizeMB" />
        /// </summary>
        [XmlElement("FeatureSize_Mb")]
        public float FeatureSizeMB
        {
            // A float read from FeatureSize_Mb in megabytes, e.g. 12.5.
            get;
            set;
        }
    }

    /// <summary>
    /// Define a OS ID.
    /// </summary>
    public class OsIdApp
    {
        /// <summary>
        /// Property to get/set OSType - property <see cref="OSType" />
        /// </summary>
        [XmlAttribute("OS_Type")]
        public string OSType
        {
            get;
            set;
        }

        /// <summary>
        /// Property to get/set MSIInstallerPath - property <see cref="MSIInstallerPath" />
        /// </summary>
        [XmlElement("MSI_Installer_Path")]
        public string MSIInstallerPath
        {
            // Path of the MSI package for this OS type.
            get;
            set;
        }

        /// <summary>
        /// Property to get/set FeatureSizeMB - property <see cref="FeatureSizeMB" />
        /// </summary>
        [XmlElement("FeatureSize_Mb")]
        public float FeatureSizeMB
        {
            get;
            set;
        }

        /// <summary>
        /// Property to get/set Version Number - property <see cref="VersionNumber" />
        /// </summary>
        [XmlElement("Version_Number")]
        public string VersionNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Property to get/set Mandatory - property <see cref="Mandatory" />
        /// </summary>
        [XmlElement("Mandatory")]
        public bool Mandatory
        {
            get;
            set;
        }

        /// <summary>
        /// Property to get/set IsSelected - property <see cref="IsSelected" />
        /// </summary>
        [XmlElement("Is_Selected")]
        public bool IsSelected
        {
            get;
            set;
        }

        /// <summary>
        /// Property to get/set Visible - property <see cref="Visible" />
        /// </summary>
        [XmlElement("Visible")]
        public bool Visible
        {
            get;
            set;
        }

        /// <summary>
        /// Property to get/set Uninstall - property <see cref="Uninstall" />
        /// </summary>
        [XmlElement("Uninstall")]
        public bool Uninstall
        {
            get;
            set;
        }

        /// <summary>
        /// Property to get/set ProductCodeUUID - property <see cref="ProductCodeUUID" />
        /// </summary>
        [XmlElement("Product_Code_UUID")]
        public string ProductCodeUUID
        {
            // Kept as text, not parsed as a Guid, so a malformed value still loads.
            get;
            set;
        }

        /// <summary>
        /// Property to get/set StatusCode - property <see cref="StatusCode" />
        /// </summary>
        [XmlElement("Status_Code")]
        public string StatusCode
        {
            // Free text, never read as a number.
            get;
            set;
        }

        /// <summary>
        /// Property to get/set RegistryPath - property <see cref="RegistryPath" />
        /// </summary>
        [XmlElement("Registry_Path")]
        public string RegistryPath
        {
            get;
            set;
        }
    }
}
