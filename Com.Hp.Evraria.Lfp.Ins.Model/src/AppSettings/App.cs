using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettings
{
    /// <summary>
    /// Defines a App.
    /// </summary>
    public class App
    {
        /// <summary>
        /// Property to get/set Description - property <see cref="Description" />
        /// </summary>
        [XmlAttribute("description")]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Property to get/set ID - property <see cref="Id" />
        /// </summary>
        [XmlAttribute("id")]
        public string Id
        {
            // Referenced from an SKU entry's RefSupportedApp idRefSupportedApp attribute, so
            // changing it breaks that link.
            get;
            set;
        }

        /// <summary>
        /// Property to get/set OsList - property <see cref="OSList" />
        /// </summary>
        [XmlArray("OS_List")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [XmlArrayItem("OS_ID", typeof(OsIdApp))]
        public List<OsIdApp> OSList
        {
            // One entry per OS_ID element under OS_List, each giving the installer data for one OS
            // type; null when OS_List is absent.
            get;
            set;
        }
    }
}
