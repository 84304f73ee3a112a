using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettings
{
    /// <summary>
    /// Refs Supported App element in config file.
    /// </summary>
    public class RefSupportedApp
    {
        /// <summary>
        /// Public property to get/set IdRefSupportedApp property <see cref="IdRefSupportedApp" />
        /// </summary>
        [XmlAttribute("idRefSupportedApp")]
        public string IdRefSupportedApp
        {
            // Must equal an App id in AppConfigurationList.
            get;
            set;
        }
    }
}
