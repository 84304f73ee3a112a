namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Discovery
{
    /// <summary>
    /// How printers are looked for: over the whole network, or at one address. The wizards name
    /// each way in several forms; those names share its value.
    /// </summary>
    public enum HPDiscoveryType
    {
        ByNet,
        ByIP,
        DiscoverConnectedPrintersOnly = ByNet,
        AllDiscovery = ByNet,
        DiscoverNetworkAndUsbPrinters = ByIP,
        WithIP = ByIP
    }
}
