namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks
{
    using System;
    using System.Windows.Input;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;

    /// <summary>
    /// Mock Object for tests
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1600:ElementsMustBeDocumented",
        Justification = "no needed for the momment.")]
    public class MainWindowVMMock : MainWindowVM
    {
        /// <summary>
        /// The RefreshAlertsAllPrinters <see cref="RelayCommand"/> object.
        /// </summary>
        private RelayCommand refreshAlertsAllPrintersCommand;

        /// <summary>
        /// The command for discoveryPrinters <see cref="RelayCommand"/> object.
        /// </summary>
        private RelayCommand discoveryCommand;

        /// <summary>
        /// The DeletePrinters <see cref="RelayCommand"/> object.
        /// </summary>
        private RelayCommand deletePrintersCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindowVMMock" /> class.
        /// </summary>
        public MainWindowVMMock()
            : base(new PrinterManagerMock())
        {
            // The base constructor may leave PrinterManager unset, so discovery runs only when a
            // manager exists; it discovers and refreshes every printer before the list is copied
            // into the view model.
            if (this.PrinterManager != null)
            {
                // This call blocks until every printer has finished refreshing, so the window
                // starts with a populated printer list.
                this.PrinterManager.DoUpdate(DeviceUpdateMode.DiscoverAndUpdate);
                this.UpdatePrinterListFromManager();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindowVMMock"/> class.
        /// </summary>
        /// <param name="controllerObject"> A service controller for relationship createccion</param>
        public MainWindowVMMock(IViewController controllerObject)
            : base(new PrinterManagerMock(), controllerObject)
        {
        }

        /// <summary>
        /// Gets the Refresh Alerts All Printers Command <see cref="ICommand"/> object.
        /// </summary>
        public ICommand RefreshAlertsAllPrintersCommand
        {
            // The command is created on first access and then reused, so bindings that read the
            // property more than once get the same instance.
            get
            {
                if (this.refreshAlertsAllPrintersCommand == null)
                {
                    this.refreshAlertsAllPrintersCommand = new RelayCommand(
                        param =>
                        {
                            this.RefreshAlertsAllPrinters();
                        });
                }

                return this.refreshAlertsAllPrintersCommand;
            }
        }

        /// <summary>
        /// Gets the Process discovery printers Command <see cref="ICommand"/> object.
        /// </summary>
        public ICommand DiscoveryCommand
        {
            get
            {
                if (this.discoveryCommand == null)
                {
                    this.discoveryCommand = new RelayCommand(
                                                             param =>
                                                             {
                                                                 this.Discovery();
                                                             });
                }

                return this.discoveryCommand;
            }
        }

        /// <summary>
        /// Does a Printers Discovery
        /// </summary>
        private void Discovery()
        {
            (this.PrinterManager as PrinterManagerMock).AddPrinterDiscovery();
            // The mock discovery only records the new printer; DoRefresh is what brings it into
            // the view model's list.
            this.DoRefresh();
        }

        /// <summary>
        /// Gets the Delete Printers Command <see cref="ICommand"/> object.
        /// </summary>
        public ICommand DeletePrintersCommand
        {
            get
            {
                if (this.deletePrintersCommand == null)
                {
                    this.deletePrintersCommand = new RelayCommand(
                                                                  param =>
                                                                  {
                                                                      this.DeletePrinters();
                                                                  });
                }

                return this.deletePrintersCommand;
            }
        }

        /// <summary>
        /// Cler the Printer list
        /// </summary>
        private void DeletePrinters()
        {
            // The manager's Printers getter builds a new filtered collection on every call, so
            // this clears that copy and not the list the manager keeps.
            this.PrinterManager.Printers.Clear();

            // The view model list is refreshed after clearing so the view reflects the manager's
            // current state.
            this.DoRefresh();
        }

        /// <summary>
        /// Refresh alerts for all printers.
        /// </summary>
        private void RefreshAlertsAllPrinters()
        {
            (this.PrinterManager as PrinterManagerMock).RefreshAlertsAllPrinters();
        }
    }
}
