/*
 * Serves as the NPrintersCfg XML root of a printers configuration. It holds a list of
 * DevicePrinter entries, written as Printer elements inside a Printers element.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;    
    
    /// <summary>
    /// Printers configuration File
    /// </summary>
    [XmlRoot("NPrintersCfg", Namespace = "", IsNullable = false)]
    [Serializable]
    public partial class ConfigurationPrintersDriverlessInfo
    {
        /// <summary>The list of printers.</summary>
        private Collection<DevicePrinter> printers = new Collection<DevicePrinter>();

        /// <summary>Gets the list of printers</summary>
        [XmlArrayItem("Printer", typeof(DevicePrinter))]
        [XmlArray("Printers")]
        public Collection<DevicePrinter> Printers
        {
            // There is only a getter. XmlSerializer fills a read-only collection property by
            // adding items to the instance this returns.
            get
            {
                return this.printers;
            }
        }        
    }
}
