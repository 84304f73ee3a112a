using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettings
{
    /// <summary>
    /// Defines a LanguageConfigData.
    /// </summary>
    public class LanguageConfigData
    {
        /// <summary>
        /// Property to get/set Name - property <see cref="Name" />
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            // Read from the name attribute of a Lang_ID element.
            get;
            set;
        }

        /// <summary>
        /// Property to get/set Code - property <see cref="Code" />
        /// </summary>
        [XmlAttribute("code")]
        public string Code
        {
            // Read from the code attribute; it identifies the language.
            get;
            set;
        }

        /// <summary>
        /// Property to get/set LocaleDescription - property <see cref="LocaleDescription" />
        /// </summary>
        [XmlAttribute("locale_description")]
        public string LocaleDescription
        {
            // Read from the locale_description attribute.
            get;
            set;
        }
    }
}
