using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettings
{
    /// <summary>
    /// This class provide the publicity information.
    /// </summary>
    public class PublicityConfiguration
    {
        /// <summary>
        /// Public property to get/set IsActivated property <see cref="IsActivated" />
        /// </summary>
        [XmlElement("Is_Activated")]
        public bool IsActivated
        {
            // The element must hold true, false, 1 or 0; other text makes deserialization fail.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set ImagePath property <see cref="ImagePath" />
        /// </summary>
        [XmlElement("Image_Path")]
        public string ImagePath
        {
            // The path is kept exactly as written in the file.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set UrlDownload property <see cref="UrlDownload" />
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "This url must be a string")]
        [XmlElement("URL_Download")]
        public string UrlDownload
        {
            // Kept as a string, so the address is not checked when loading.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set RefPublicityStrings property <see cref="RefPublicityStrings" />
        /// </summary>
        [XmlElement("Ref_Publicity_Strings")]
        public string RefPublicityStrings
        {
            // Names a block of publicity strings kept in the localization data.
            get;
            set;
        }
    }
}
