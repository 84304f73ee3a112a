using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettingsLocalization;
using System.Xml;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettings
{
    /// <summary>
    /// This class provide the root of the installer configuration xml file
    /// </summary>
    [XmlRoot("IntegratedInstallerConfiguration", Namespace = "", IsNullable = false)]
    public class ConfigData
    {
        /// <summary>
        /// Public property to get/set Version property <see cref="Version" />
        /// </summary>
        [XmlElement("Installer_Version")]
        public string Version
        {
            // Kept as a string, so the text is used exactly as written and is never parsed as a
            // number.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set Title property <see cref="Title" />
        /// </summary>
        [XmlElement("Installer_Title")]
        public string Title
        {
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set Product property <see cref="Product" />
        /// </summary>
        [XmlElement("Installer_Product")]
        public string Product
        {
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set Flavor property <see cref="Flavor" />
        /// </summary>
        [XmlElement("Installer_Flavor")]
        public string Flavor
        {
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set Languages property <see cref="Languages" />
        /// </summary>
        [XmlElement("Languages")]
        public Languages Languages
        {
            // Languages section; left null when the Languages element is missing.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set SupportedSKUsList property <see cref="SupportedSKUsList" />
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [XmlArray("SupportedSKUsList")]
        [XmlArrayItem("SKU_Name", typeof(string))]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        public List<string> SupportedSKUsList
        {
            // Plain SKU names, one per SKU_Name element under SupportedSKUsList.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set SKUConfigurationList property <see cref="SKUConfigurationList" />
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [XmlArray("SKUConfigurationList")]
        [XmlArrayItem("SKU_ID", typeof(SKUConfigurationData))]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        public List<SKUConfigurationData> SKUConfigurationList
        {
            // Each SKU_ID element gives one SKU with references to the apps and drivers it
            // supports.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set DriverList property <see cref="DriverList" />
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [XmlArray("DriverConfigurationList")]
        [XmlArrayItem("Driver_ID", typeof(Driver))]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        public List<Driver> DriverList
        {
            // Drivers read from DriverConfigurationList; SKUs point to them through
            // RefSupportedDrivers.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set DriverListV4 property <see cref="DriverListV4" />
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [XmlArray("DriverConfigurationListV4")]
        [XmlArrayItem("Driver_ID", typeof(Driver))]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        public List<Driver> DriverListV4
        {
            // A separate driver list read from DriverConfigurationListV4 and matched by
            // RefSupportedDriversV4, so ids in the two lists are resolved on their own.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set AppList property <see cref="AppList" />
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [XmlArray("AppConfigurationList")]
        [XmlArrayItem("App_ID", typeof(App))]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        public List<App> AppList
        {
            // Applications from AppConfigurationList, matched by RefSupportedApplications ids.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set PublicityConfiguration property <see cref="PublicityConfiguration" />
        /// </summary>
        [XmlElement("PublicityConfiguration")]
        public PublicityConfiguration PublicityConfiguration
        {
            // Publicity settings for the Model.AppSettings type, not the localization class of the
            // same name.
            get;
            set;
        }
    }
}
