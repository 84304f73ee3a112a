/*
 * Holds one name/value pair that XmlSerializer writes as the attributes "name" and "value" of its
 * element. XmlSerializer builds it through the parameterless constructor, and both strings start
 * empty, so an attribute missing from the input reads back as empty.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator
{
    public class FiboAttributeConfig
    {
        public FiboAttributeConfig()
        { 
        }
        public FiboAttributeConfig(string name, string valueHeader)
        {
            this.name = name;
            this.valueHeader = valueHeader;
        }

        [XmlIgnore]
        private string name = string.Empty;

        [XmlAttribute("name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [XmlIgnore]
        private string valueHeader = string.Empty;

        [XmlAttribute("value")]
        public string ValueHeader
        {
            get { return this.valueHeader; }
            set { this.valueHeader = value; }
        }
    }
}
