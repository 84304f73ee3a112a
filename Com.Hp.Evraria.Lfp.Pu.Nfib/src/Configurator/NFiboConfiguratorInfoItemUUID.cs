/*
 * Holds the UUID section: a stored version number that defaults to 1, and the PrinterUtilityUUID
 * string, which stays empty until NFiboConfiguratorInfo.CheckNewVersionFile fills it with a new
 * GUID.
 */
using System.Xml;
using System.Xml.Serialization;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator
{
    public class NFiboConfiguratorInfoItemUUID
    {
        [XmlElement("version")]
        public int Version
        {
            get { return this.currentVersion; }
            set { this.currentVersion = value; }
        }

        [XmlElement("PrinterUtilityUUID")]
        public string ValueUUID
        {
            get { return this.valueUUID; }
            set { this.valueUUID = value; }
        }


        /// <summary>
        /// With no setter, this property is neither written nor read by XmlSerializer and always
        /// reports 2, the value CheckNewVersionFile compares Version against.
        /// </summary>
        public int LastVersion
        {
            get { return this.lastVersion; }
        }


        private int currentVersion = 1;

        private int lastVersion = 2;

        private string valueUUID = string.Empty;


        public NFiboConfiguratorInfoItemUUID()
        {
        }
    
    }
}
