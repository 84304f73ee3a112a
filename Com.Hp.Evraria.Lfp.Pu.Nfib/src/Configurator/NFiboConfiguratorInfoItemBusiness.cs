/*
 * Holds three free-form business strings written as the business_size, business_type and
 * business_region elements. Each reads "none" until a file or caller sets it, and an element
 * missing from the file leaves that "none" in place.
 */
using System.Xml;
using System.Xml.Serialization;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator
{
    public class NFiboConfiguratorInfoItemBusiness
    {
        [XmlElement("business_size")]
        public string BusinessSize
        {
            get { return this.businessSize; }
            set { this.businessSize = value; }
        }

        [XmlElement("business_type")]
        public string BusinessType
        {
            get { return this.businessType; }
            set { this.businessType = value; }
        }

        [XmlElement("business_region")]
        public string BusinessRegion
        {
            get { return this.businessRegion; }
            set { this.businessRegion = value; }
        }

        /// <summary>
        /// "none" is also what gets written back when nothing was set.
        /// </summary>
        private string businessSize = "none";

        private string businessType = "none";

        private string businessRegion = "none";

        public NFiboConfiguratorInfoItemBusiness()
        {
        }
    }
}
