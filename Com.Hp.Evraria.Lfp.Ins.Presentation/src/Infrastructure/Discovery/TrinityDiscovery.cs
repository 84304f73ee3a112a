// The printer discovery. A printer is read at the address given (port 80, or the port the address
// gives as "host:port") over HTTP: its model is the MakeAndModel of /DevMgmt/ProductConfigDyn.xml,
// as the utility's discovery reads it. The search over the whole network finds no printer, so the
// wizards then go on to the connection type page (address or print to file).
namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Discovery
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Xml;
    using System.Xml.Linq;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;

    public class TrinityDiscovery
    {
        public virtual ICollection<DevicePrinter> DiscoverPrinters()
        {
            return new Collection<DevicePrinter>();
        }

        /// <summary>
        /// The printer answering at the address with its model name; null when nothing answers
        /// there or the answer names no model.
        /// </summary>
        public virtual DevicePrinter DiscoverPrinter(string hostNameOrIP)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + hostNameOrIP + "/DevMgmt/ProductConfigDyn.xml");
                request.Timeout = 3000;
                using (WebResponse response = request.GetResponse())
                using (XmlReader reader = XmlReader.Create(response.GetResponseStream(), new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                {
                    XElement model = XDocument.Load(reader).Descendants().FirstOrDefault(x => x.Name.LocalName == "MakeAndModel");
                    return model == null ? null : new DevicePrinter { Model = model.Value.Trim(), HostName = hostNameOrIP, NetworkConnection = hostNameOrIP };
                }
            }
            catch (Exception ex) when (ex is WebException || ex is IOException || ex is XmlException || ex is UriFormatException)
            {
                (ex as WebException)?.Response?.Close();
                HPDIntegratedInstallerLogger.Logger.Error("TrinityDiscovery:DiscoverPrinter() ---> No printer read at " + hostNameOrIP + ": " + ex.Message);
                return null;
            }
        }
    }
}
