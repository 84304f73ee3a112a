namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Installation
{
    /// <summary>
    /// The port a driver's queue is created on. The wizards give a discovered printer "Local" and
    /// a model chosen by hand for printing to a file "Network"; the driver component creates a
    /// TCP/IP port or a file port, so Local shares the TCP/IP value and Network the file value.
    /// </summary>
    public enum HPDIIPortType
    {
        NONE,
        TcpIpPort,
        File,
        Local = TcpIpPort,
        Network = File
    }
}
