using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettingsLocalization
{
    /// <summary>
    /// This class provide a Localization Language information.
    /// </summary>
    public class LocalizationLanguage
    {
        /// <summary>
        /// Public property to get/set Name property <see cref="Name" />
        /// </summary>
        [XmlAttribute("langID")]
        public string Name
        {
            // Mapped from the langID attribute, not from one called name.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set PrinterSeries property <see cref="PrinterSeries" />
        /// </summary>
        [XmlElement("PrinterSeries")]
        public LocalizationPrinterSeries PrinterSeries
        {
            // Series texts; null when the PrinterSeries element is absent.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set DriverList property <see cref="DriverList" />
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [XmlArray("DriverList")]
        [XmlArrayItem("Driver", typeof(LocalizationDriver))]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        public List<LocalizationDriver> DriverList
        {
            // Driver texts for the DriverList element; it shares the Driver item name with
            // DriverListV4, so each list is told apart only by its parent element.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set DriverListV4 property <see cref="DriverListV4" />
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [XmlArray("DriverListV4")]
        [XmlArrayItem("Driver", typeof(LocalizationDriver))]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        public List<LocalizationDriver> DriverListV4
        {
            // Localized texts for the V4 drivers, read from DriverListV4.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set AppList property <see cref="AppList" />
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [XmlArray("AppList")]
        [XmlArrayItem("App", typeof(LocalizationApp))]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        public List<LocalizationApp> AppList
        {
            // App texts, one per App element under AppList.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set Publicity property <see cref="Publicity" />
        /// </summary>
        [XmlElement("Publicity")]
        public PublicityConfiguration Publicity
        {
            // Uses the localization PublicityConfiguration from this namespace, which holds name
            // and strings rather than the activation settings.
            get;
            set;
        }
    }
}
