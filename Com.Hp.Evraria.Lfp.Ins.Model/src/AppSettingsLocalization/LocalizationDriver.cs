using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettingsLocalization
{
    /// <summary>
    /// This class provide the driver information.
    /// </summary>
    public class LocalizationDriver
    {
        /// <summary>
        /// Public property to get/set Name property <see cref="Name" />
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            // Read from the name attribute of a Driver element in the localization file.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set StringList property <see cref="StringList" />
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        [XmlElement("S")]
        public List<AppSettings.LocalizationString> StringList
        {
            // Translated texts for this driver, one per S element; null when none are present.
            get;
            set;
        }
    }
}
