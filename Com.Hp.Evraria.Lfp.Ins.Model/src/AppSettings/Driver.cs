using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettings
{
    /// <summary>
    /// Defines a Driver.
    /// </summary>
    public class Driver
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
            // Referenced from RefSupportedDriver idRefSupportedDriver in the SKU lists, so the
            // value must match those references.
            get;
            set;
        }

        /// <summary>
        /// Property to get/set OsList - property <see cref="OSList" />
        /// </summary>
        [XmlArray("OS_List")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [XmlArrayItem("OS_ID", typeof(OsIdDriver))]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        public List<OsIdDriver> OSList
        {
            // One entry per OS_ID element under OS_List with the file path and version for one OS
            // type; null when OS_List is absent.
            get;
            set;
        }
    }
}
