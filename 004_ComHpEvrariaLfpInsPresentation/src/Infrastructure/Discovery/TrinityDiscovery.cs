// Stand-in for the printer discovery. The real discovery talks to the printers through the
// device communication library, which the installer does not carry; this plain stand-in finds
// no printer, so the wizards go on to the connection type page (address or print to file).
namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Discovery
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public class TrinityDiscovery
    {
        public virtual ICollection<DevicePrinter> DiscoverPrinters()
        {
            return new Collection<DevicePrinter>();
        }

        public virtual DevicePrinter DiscoverPrinter(string hostNameOrIP)
        {
            return null;
        }
    }
}
