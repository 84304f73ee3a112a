using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettings
{
    /// <summary>
    /// This class provide a SKU ID information.
    /// </summary>
    public class SKUConfigurationData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SKUConfigurationData()
        {
        }

        /// <summary>
        /// Property to get/set Id - property <see cref="Id" />
        /// </summary>
        [XmlAttribute("id")]
        public string Id
        {
            // Identifier of the SKU, read from the id attribute of an SKU_ID element.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set SkuName property <see cref="SkuName" />
        /// </summary>
        [XmlAttribute("SKUName")]
        public string SkuName
        {
            // Mapped from the SKUName attribute; it is read independently of the SupportedSKUsList
            // names.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set RefSupportedAppList property <see cref="RefSupportedAppList" />
        /// </summary>
        [XmlArray("RefSupportedApplications")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        [XmlArrayItem("RefSupportedApp", typeof(RefSupportedApp))]
        public List<RefSupportedApp> RefSupportedAppList
        {
            // App references from RefSupportedApplications; null when that element is missing.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set RefSupportedDriverList property <see cref="RefSupportedDriverList" />
        /// </summary>
        [XmlArray("RefSupportedDrivers")]
        [XmlArrayItem("RefSupportedDriver", typeof(RefSupportedDriver))]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        public List<RefSupportedDriver> RefSupportedDriverList
        {
            // References resolved against DriverList (DriverConfigurationList).
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set RefSupportedDriverListV4 property <see cref="RefSupportedDriverListV4" />
        /// </summary>
        [XmlArray("RefSupportedDriversV4")]
        [XmlArrayItem("RefSupportedDriver", typeof(RefSupportedDriver))]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        public List<RefSupportedDriver> RefSupportedDriverListV4
        {
            // References resolved against DriverListV4; the item name is the same as for the
            // non-V4 list, so only the parent element tells them apart.
            get;
            set;
        }
    }
}
