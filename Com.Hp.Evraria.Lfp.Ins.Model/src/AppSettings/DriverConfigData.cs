using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettings
{
    /// <summary>
    /// Define Print Driver Config Data.
    /// </summary>
    public class DriverConfigData
    {
        /// <summary>
        /// Property to get/set FilePath - property <see cref="FilePath" />
        /// </summary>
        [XmlElement("FilePath")]
        public string FilePath
        {
            get;
            set;
        }

        /// <summary>
        /// Property to get/set VersionNumber - property <see cref="VersionNumber" />
        /// </summary>
        [XmlElement("VersionNumber")]
        public int VersionNumber
        {
            // Parsed as an int, so a non-integer element value makes deserialization fail.
            get;
            set;
        }

        /// <summary>
        /// Property to get/set FeatureSize - property <see cref="FeatureSize" />
        /// </summary>
        [XmlElement("FeatureSize")]
        public int FeatureSize
        {
            // Also an int, unlike the float FeatureSize_Mb on the OS entries.
            get;
            set;
        }
    }
}
