using System.Collections.Generic;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettingsLocalization
{
    /// <summary>
    /// This class provide the Publicity strings configuration data.
    /// </summary>
    public class PublicityConfiguration
    {
        /// <summary>
        /// Public property to get/set Name property <see cref="Name" />
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            // The name comes from the name attribute, so two publicity blocks can be told apart by
            // name.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set StringList property <see cref="StringList" />
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [XmlElement("S")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        public List<AppSettings.LocalizationString> StringList
        {
            // Each S child element becomes one entry; with no S elements the serializer leaves
            // this null rather than an empty list.
            get;
            set;
        }
    }
}
