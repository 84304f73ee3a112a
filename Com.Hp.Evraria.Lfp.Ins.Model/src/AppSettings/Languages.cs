using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettings
{
    /// <summary>
    /// Define the languages support and languages packs.
    /// </summary>
    public class Languages
    {
        /// <summary>
        /// Property to get/set SupportedLanguagesList - property <see cref="SupportedLanguagesList" />
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        [XmlArray("supported_Langs_List")]
        [XmlArrayItem("Lang_ID", typeof(LanguageConfigData))]
        public List<LanguageConfigData> SupportedLanguagesList
        {
            // One entry per Lang_ID element in supported_Langs_List.
            get;
            set;
        }

        /// <summary>
        /// Property to get/set LangPath - property <see cref="LangPath" />
        /// </summary>
        [XmlElement("lang_Path")]
        public string LangPath
        {
            // Read from the lowercase lang_Path element, where the language files are expected.
            get;
            set;
        }
    }
}
