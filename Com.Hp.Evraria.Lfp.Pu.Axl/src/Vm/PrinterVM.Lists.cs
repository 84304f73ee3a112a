namespace Com.Hp.Evraria.Lfp.Pu.Axl.Vm
{
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

    /// <summary>
    /// The part of PrinterVM that keeps the printer's lists, updated by the main window at each refresh.
    /// </summary>
    public partial class PrinterVM
    {
        private readonly ItemsListUpdater<PrinterOutputBinStatus> accessoryListUpdater = new ItemsListUpdater<PrinterOutputBinStatus>();
        private readonly ItemsListUpdater<Ink> monoSuppliesListUpdater = new ItemsListUpdater<Ink>();
        private readonly ItemsListUpdater<Printhead> axlSuppliesListUpdater = new ItemsListUpdater<Printhead>();
        private readonly ItemsListUpdater<AlertNotification> alertsListUpdater = new ItemsListUpdater<AlertNotification>();

        /// <summary>Gets the updater of the printer's accessories: its output devices.</summary>
        public ItemsListUpdater<PrinterOutputBinStatus> AccessoryListUpdater
        {
            get { return this.accessoryListUpdater; }
        }

        /// <summary>Gets the updater of the printer's inks.</summary>
        public ItemsListUpdater<Ink> MonoSuppliesListUpdater
        {
            get { return this.monoSuppliesListUpdater; }
        }

        /// <summary>Gets the updater of the printer's printheads.</summary>
        public ItemsListUpdater<Printhead> AxlSuppliesListUpdater
        {
            get { return this.axlSuppliesListUpdater; }
        }

        /// <summary>Gets the updater of the alerts the printer reports.</summary>
        public ItemsListUpdater<AlertNotification> AlertsListUpdater
        {
            get { return this.alertsListUpdater; }
        }
    }
}
