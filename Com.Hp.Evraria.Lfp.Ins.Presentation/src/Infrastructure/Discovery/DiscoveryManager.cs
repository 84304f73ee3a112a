/*
 * Filters what TrinityDiscovery reports down to printers whose model is in the list given at
 * construction: the network search keeps every match, and the single-address lookup returns the
 * printer or null. A printer with no model never passes.
 */
namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Discovery
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;

    /// <summary>
    /// Looks for printers through the discovery and keeps those whose model the installer
    /// supports.
    /// </summary>
    public class DiscoveryManager
    {
        private readonly TrinityDiscovery discovery;
        private readonly ICollection<string> supportedModels;

        public DiscoveryManager(TrinityDiscovery discovery, ICollection<string> supportedModels)
        {
            if (discovery == null)
            {
                throw new ArgumentNullException("discovery");
            }

            // An empty list would reject every printer, so construction fails at once.
            if (supportedModels == null || supportedModels.Count == 0)
            {
                throw new ArgumentException("The list of supported models is empty.", "supportedModels");
            }

            this.discovery = discovery;
            this.supportedModels = supportedModels;
        }

        public ICollection<DevicePrinter> DiscoverPrintersByNet()
        {
            HPDIntegratedInstallerLogger.Logger.Info("DiscoveryManager:DiscoverPrintersByNet() ---> BEGIN");
            // ToList runs the filter now, so the returned collection is a fixed snapshot.
            return new Collection<DevicePrinter>(this.discovery.DiscoverPrinters().Where(this.IsSupported).ToList());
        }

        public DevicePrinter DiscoverPrintersByIP(string hostNameOrIP)
        {
            HPDIntegratedInstallerLogger.Logger.Info("DiscoveryManager:DiscoverPrintersByIP() ---> " + hostNameOrIP);
            DevicePrinter printer = this.discovery.DiscoverPrinter(hostNameOrIP);
            return printer != null && this.IsSupported(printer) ? printer : null;
        }

        private bool IsSupported(DevicePrinter printer)
        {
            // Contains compares as the supplied collection does, so a model name must match an
            // entry by that collection's own equality.
            return printer.Model != null && this.supportedModels.Contains(printer.Model);
        }
    }
}
