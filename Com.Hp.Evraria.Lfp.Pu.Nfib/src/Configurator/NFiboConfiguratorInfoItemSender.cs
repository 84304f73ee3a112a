/*
 * Holds the HTTP sender section of the configuration as an object mapped by XmlSerializer. Its
 * field initializers supply the request defaults: method, user agent, accept and content types, a
 * servers file name and a set of extra headers. The scalar properties are read/write, so any
 * element present in the file overwrites its default and any absent one leaves it. Headers is
 * get-only and built on the scheduler's DefaultedCollection, so header entries in the file replace
 * the whole default set rather than merging with it by name.
 */
using System.Xml;
using System.Xml.Serialization;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator
{
    /// <summary>
    /// HTTP sender settings; the defaults below apply whenever the Sender element is replaced
    /// during an upgrade.
    /// </summary>
    public class NFiboConfiguratorInfoItemSender
    {
        /// <summary>
        /// Defaults to 1 while LastVersion returns 2, so an instance built in code reports a
        /// Version below LastVersion until a value is read or set.
        /// </summary>
        [XmlElement("version")]
        public int Version
        {
            get { return this.currentVersion; }
            set { this.currentVersion = value; }
        }

        [XmlElement("Active")]
        public int Active
        {
            get { return this.active; }
            set { this.active = value; }
        }

        [XmlElement("ServersFile")]
        public string ServersFile
        {
            get { return this.serversFile; }
            set { this.serversFile = value; }
        }

        /// <summary>
        /// Not initialized, so KeepAlive defaults to 0.
        /// </summary>
        private int keepAlive;

        [XmlElement("KeepAlive")]
        public int KeepAlive
        {
            get { return this.keepAlive; }
            set { this.keepAlive = value;}
        }

        [XmlElement("Method")]
        public string Method
        {
            get { return this.method; }
            set { this.method = value; }
        }

        [XmlElement("UserAgent")]
        public string UserAgent
        {
            get { return this.userAgent; }
            set { this.userAgent = value; }
        }

        [XmlElement("ProtocolVersion")]
        public int ProtocolVersion
        {
            get { return this.protocolVersion; }
            set { this.protocolVersion = value; }
        }

        [XmlElement("Accept")]
        public string Accept
        {
            get { return this.accept; }
            set { this.accept = value; }
        }

        [XmlElement("ContentType")]
        public string ContentType
        {
            get { return this.contentType; }
            set { this.contentType = value; }
        }

        /// <summary>
        /// Matching is by position, not by header name. A file carrying only Cache-Control drops
        /// the other four defaults, while an empty Headers element keeps all five.
        /// </summary>
        [XmlArrayItem("header", typeof(FiboAttributeConfig))]
        [XmlArray("Headers")]
        public System.Collections.ObjectModel.Collection<FiboAttributeConfig> Headers
        {
            get { return this.headers; }
        }
 
        /// <summary>
        /// Not serialized because it has no setter; it marks the layout version that this code
        /// writes.
        /// </summary>
        public int LastVersion
        {
            get { return this.lastVersion; }
        }

        private int currentVersion = 1;

        private int lastVersion = 2;

        private int active = 1;

        private string serversFile = "XMLCipServers.xml";

        private string method = "POST";

        private string userAgent = "NFibonacci for PU/2.0";

        private int protocolVersion = 10;

        private string accept = "*/*";
        
        /// <summary>
        /// Method and ContentType are independent settings, so changing Method away from POST does
        /// not adjust or clear this form-encoded default.
        /// </summary>
        private string contentType = "application/x-www-form-urlencoded";

        /// <summary>
        /// Sent as extra request headers; entries read from the file replace these defaults.
        /// </summary>
        private System.Collections.ObjectModel.Collection<FiboAttributeConfig> headers = new NFiboConfiguratorInfoItemScheduler.DefaultedCollection(
            new FiboAttributeConfig("Cache-Control", "no-cache"),
            new FiboAttributeConfig("Accept-Language", "en-us"),
            new FiboAttributeConfig("Accept-Encoding", "gzip,deflate"),
            new FiboAttributeConfig("Accept-Charset", "ISO-8859-1,utf-8;q=0.66,*;q=0.66"),
            new FiboAttributeConfig("OS_type", "windows")
        );
    }
}
