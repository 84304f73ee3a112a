/*
 * Stands in for printer discovery by returning in-memory data instead of searching for devices.
 * Queue discovery returns a printer collection that the constructor creates empty and that
 * AddPrinter and AddPrinterNoAlerts fill with fixed sample printers. Net discovery returns a
 * second collection, created on its first call. IP discovery builds one LAN address entry from the
 * id it is given. The printers come from the Add methods, so a caller adds them to get a non-empty
 * queue result.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using HostIo = Com.Hp.Evraria.Lfp.HostIO;
    using Model = Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Services = Com.Hp.Evraria.Lfp.Pu.Axl.Services;

    /// <summary>
    /// Mock for Discovery class.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "no needed for the momment.")]
    public class DiscoveryMock : Model.DiscoveryBase
    {
        /// <summary>
        /// Gets or sets the printers.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "it's just a mock")]
        protected Collection<Model.DevicePrinter> Printers
        {
            // The protected setter lets a subclass swap in another collection, which then becomes
            // what RunQueuesDiscovery returns and what the Add methods append to.
            get; set;
        }

        /// <summary>
        /// Gets or sets the printers discovered by net.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "it's just a mock")]
         protected Collection<Model.DeviceDiscoveryNetInfo> PrintersDiscoveredByNet
         {
             // Unlike Printers, this is not set by the constructor and stays null until
             // RunNetDiscovery first runs, unless a subclass assigns it earlier.
             get; set;
         }

         /// <summary>
         /// Initializes a new instance of the <see cref="DiscoveryMock" /> class.
         /// </summary>
        public DiscoveryMock()
        {
            // Must be set here because AddPrinter and AddPrinterNoAlerts call Add on it directly;
            // without it they would throw a NullReferenceException.
            this.Printers = new Collection<Model.DevicePrinter>();
        }

        /// <summary>
        /// Run the queues discovery.
        /// </summary>
        /// <param name="printerSKUList">The printer SKU list.</param>
        /// <param name="printerClassDriverList">The available printer class driver list.</param>
        /// <returns>ICollection of DevicePrinter</returns>
        public override ICollection<Model.DevicePrinter> RunQueuesDiscovery(ICollection<Model.PrinterSKUConf> printerSKUList, ICollection<string> printerClassDriverList)
        {
            // The collection is created by the constructor, so printers can be added before the
            // first discovery call. Every call returns the same instance, so printers added in
            // between show up in the next result.
            return this.Printers;
        }

        /// <summary>
        /// Runs the net discovery.
        /// </summary>
        /// <param name="printerSupportedList">The printer supported list.</param>
        /// <returns>ICollection of DeviceDiscoveryNetInfo</returns>
        public override ICollection<Model.DeviceDiscoveryNetInfo> RunNetDiscovery(ICollection<Model.PrinterSKUConf> printerSupportedList)
        {
            // Lazy creation: the first call makes an empty collection, and later calls return that
            // same instance, so entries a subclass puts in it persist across calls. The argument
            // is never read.
            if (this.PrintersDiscoveredByNet == null)
            {
                this.PrintersDiscoveredByNet = new Collection<Com.Hp.Evraria.Lfp.Pu.Axl.Model.DeviceDiscoveryNetInfo>();
            }

            return this.PrintersDiscoveredByNet;
        }

        /// <summary>
        /// Runs the ip discovery.
        /// </summary>
        /// <param name="printerSKUList">The printer SKU list.</param>
        /// <param name="printerId">The printer id.</param>
        /// <returns>DeviceDiscoveryNetInfo instance</returns>
        public override Model.DeviceDiscoveryNetInfo RunIPDiscovery(ICollection<Model.PrinterSKUConf> printerSKUList, string printerId)
        {
            // Both arguments are only null-checked; the contents of the SKU list are never read.
            if (printerSKUList == null || printerId == null)
            {
                return null;
            }

            Model.DeviceDiscoveryNetInfo deviceDiscoveryNetInfo = new Model.DeviceDiscoveryNetInfo();
            HostIo.Address address = new HostIo.Address();
            address.Name = printerId;
            address.Type = HostIo.AddressType.Lan;
            address.UID = "tcp://" + printerId;

            // The device info carries exactly one address, the LAN entry built above.
            HostIo.DeviceInfo deviceInfo = new HostIo.DeviceInfo(new Collection<HostIo.Address>() { address }); 
            if (deviceInfo != null)
            {
                deviceDiscoveryNetInfo.DeviceInformation = deviceInfo;
            }
           
            // A new object is built on each call and is not cached or added to either collection.
            return deviceDiscoveryNetInfo;
        }
        
        /// <summary>
        /// Adds the printer.
        /// </summary>
        public void AddPrinter()
        {
            List<Com.Hp.Evraria.Lfp.Pu.Axl.Utils.AlertNotification> colAlerts = new List<Com.Hp.Evraria.Lfp.Pu.Axl.Utils.AlertNotification>();

            // This printer gets three alerts. The first is an Error-severity alert built with the
            // five-argument constructor, and the next two are Warning-severity alerts built from
            // only a text and a severity.
            colAlerts.Add(
                new Com.Hp.Evraria.Lfp.Pu.Axl.Utils.AlertNotification(
                    "alertID1",
                    "Example of critical notification",
                    string.Empty,
                    "This is a description example of an alert",
                    Utils.Severity.Error));

            colAlerts.Add(new Com.Hp.Evraria.Lfp.Pu.Axl.Utils.AlertNotification("Paper Required", Utils.Severity.Warning));
            colAlerts.Add(new Com.Hp.Evraria.Lfp.Pu.Axl.Utils.AlertNotification("Alingment Required", Utils.Severity.Warning));

            // Apart from the alerts, the model strings and the sixth boolean passed to
            // PrinterSKUConf (false here, true in AddPrinterNoAlerts), the arguments match those
            // used by AddPrinterNoAlerts.
            DevicePrinterMock newPrinter = new DevicePrinterMock(
                "HP Designjet T520 24in",
                "HP Designjet AmpereXL24 HPGL2",
                "CM115A",
                "KLW9QAR28N",
                "MES.0.0.1",
                "IP(203.0.113.25)",
                Model.ConnectionType.IP,
                Model.ConnectionStatus.Ready,
                new Utils.Notification("Printer Ready", Utils.Severity.Ok),
                new Collection<Utils.AlertNotification>(colAlerts),
                new Model.PrinterSKUConf(
                    "HP Designjet T520 24in",
                    "HP Designjet T520 24in",
                    "HP Designjet T520 24-in ePrinter",
                    Utils.CommunicationMode.LEDM,
                    new Model.UIConfiguration(
                        "HP_Designjet_T120.png",
                        new Model.AdminViewConfSiriusBasic(),
                        new Model.SupportViewConfSirius(),
                        new Model.SuppliesViewConfSirius(),
                        new Model.ColorCenterViewConf(),
                        new Model.AlertsViewConfSirius(false)),
                    false,
                    false,
                    false,
                    false,
                    false,
                    false,
                    true,
                    "T520",
                    Model.DriverType.V3),
                    null);

            // There is no duplicate check: each call appends another printer with the same data,
            // so two calls make RunQueuesDiscovery report two identical entries.
            this.Printers.Add(newPrinter);
        }

         /// <summary>
         /// Adds the printer without alerts.
         /// </summary>
        public void AddPrinterNoAlerts()
        {
            // The list stays empty, so this printer's alert collection has no items, while its
            // status notification is still "Printer Ready" with Ok severity.
            List<Com.Hp.Evraria.Lfp.Pu.Axl.Utils.AlertNotification> colAlerts = new List<Com.Hp.Evraria.Lfp.Pu.Axl.Utils.AlertNotification>();

            DevicePrinterMock newPrinter = new DevicePrinterMock(
                "HP Designjet T120",
                "HP Designjet AmpereXL24 HPGL2",
                "CM115A",
                "KLW9QAR28N",
                "MES.0.0.1",
                "IP(203.0.113.25)",
                Model.ConnectionType.IP,
                Model.ConnectionStatus.Ready,
                new Utils.Notification("Printer Ready", Utils.Severity.Ok),
                new Collection<Utils.AlertNotification>(colAlerts),
                new Model.PrinterSKUConf(
                    "HP Designjet T120",
                    "HP Designjet T120",
                    "HP Designjet T120 24-in ePrinter",
                    Utils.CommunicationMode.LEDM,
                    new Model.UIConfiguration(
                         "HP_Designjet_T120.png",
                        new Model.AdminViewConfSiriusBasic(),
                        new Model.SupportViewConfSirius(),
                        new Model.SuppliesViewConfSirius(),
                        new Model.ColorCenterViewConf(),
                        new Model.AlertsViewConfSirius(false)),
                    false,
                    false,
                    false,
                    false,
                    false,
                    true,
                    true,
                    "T120",
                    Model.DriverType.V3),
                    null);

            // Appends to the same collection as AddPrinter, so mixing calls gives a result holding
            // both kinds of printer in call order.
            this.Printers.Add(newPrinter);
        }
    }
}
