namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Discovery
{
    /// <summary>
    /// A printer found by the discovery, as the wizards list and select it.
    /// </summary>
    public class DevicePrinter
    {
        public string Model { get; set; }

        public string HostName { get; set; }

        public string NetworkConnection { get; set; }

        public bool IsSelected { get; set; }
    }
}
