using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettings
{
    /// <summary>
    /// Define a element in configuration file.
    /// </summary>
    public class RefSupportedDriver
    {
        /// <summary>
        /// Public property to get/set IdRefSupportedDriver property <see cref="IdRefSupportedDriver" />
        /// </summary>
        [XmlAttribute("idRefSupportedDriver")]
        public string IdRefSupportedDriver
        {
            // Must equal a Driver id in the driver list it is resolved against.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set DriverName property <see cref="DriverName" />
        /// </summary>
        [XmlAttribute("driverName")]
        public string DriverName
        {
            // A second attribute next to the id reference, read from driverName.
            get;
            set;
        }
    }
}
