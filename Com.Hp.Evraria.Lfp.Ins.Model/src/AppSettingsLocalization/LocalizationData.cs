using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettingsLocalization
{
    /// <summary>
    /// This class provide the root of the installer configuration xml file
    /// </summary>
    [XmlRoot("StringCatalog", Namespace = "", IsNullable = false)]
    public class LocalizationData
    {
        /// <summary>
        /// Public property to get/set Languages property <see cref="LocalizationLanguage" />
        /// </summary>
        [XmlElement("Lang")]
        public LocalizationLanguage Lang
        {
            // Only one Lang element is mapped, so a catalog holds the texts of a single language.
            get;
            set;
        }
    }
}
