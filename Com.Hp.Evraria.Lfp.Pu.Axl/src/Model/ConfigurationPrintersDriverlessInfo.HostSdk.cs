namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System.Xml.Serialization;

    /// <summary>
    /// The saved printers list also holds the printers of type DevicePrinterHostSdk.
    /// </summary>
    [XmlInclude(typeof(DevicePrinterHostSdk))]
    public partial class ConfigurationPrintersDriverlessInfo
    {
    }
}
