/*
 * Keeps an in-memory device collection that a mock discovery object fills, and refreshes every
 * device in parallel through background workers. DoUpdate either discovers and merges devices or
 * only refreshes them. It then counts the NewAlerts events raised during the refresh, stamps the
 * update time and raises NewAlertsInManager with that count. UpdateWorkerManager starts one
 * UpdateWorker per printer and reports completion once every worker has finished. Driverless
 * printers are stored both in their own list and in the main collection.
 */
#pragma warning restore SA1600 // Elements should be documented
#pragma warning restore SA1600 // Elements should be documented
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Threading;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Config;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

    public class PrinterManagerMock : IPrinterManager
    {
        /// <summary>
        /// Written by DoUpdate after every call, including calls with an unknown mode.
        /// </summary>
        private DateTime lastUpdate;

        public event EventHandler<EventArgs> NewAlertsInManager;

        /// <summary>
        /// Replaced by reference with the discovery result when it is empty during a
        /// discover-and-update, so it can end up being the collection returned by discovery.
        /// </summary>
        private ICollection<DevicePrinter> printers = new Collection<DevicePrinter>();
        private ICollection<DevicePrinter> printersDriverLess = new Collection<DevicePrinter>();
        private DiscoveryBase discovery;

        private ICollection<PrinterSKUConf> modelsToDiscover;

        /// <summary>
        /// Discovery has to be assigned here before any DoUpdate or discovery call, because all of
        /// them go through it.
        /// </summary>
        public PrinterManagerMock()
        {
            this.InitiliazeModels();
            this.discovery = new DiscoveryMockWithPrinters();
            this.InitializeFibonacci();
        }

        private void InitiliazeModels()
        {
            this.modelsToDiscover = FuturamaConfiguration.ModelsSupported;
        }

        private void InitializeFibonacci()
        {
            this.FibonacciActive = false;
            this.IsCipAnonymousProcess = false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Fibonacci Service is active.
        /// </summary>
        public bool FibonacciActive { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the FiboAnonymousProcess is active.
        /// </summary>
        public bool IsCipAnonymousProcess { get; set; }

        public DateTime LastUpdate
        {
            get
            {
                return this.lastUpdate;
            }

            protected set
            {
                this.lastUpdate = value;
            }
        }

        /// <summary>
        /// Gets list of basic printer information with missing fields filled.
        /// </summary>
        public ICollection<DevicePrinter> Printers
        {
            get
            {
                // Builds a new filtered collection on every read, so adding to or clearing it
                // leaves the stored devices unchanged; Devices returns the stored collection
                // itself.
                ICollection<DevicePrinter> devices = new Collection<DevicePrinter>();
                foreach (var printer in this.printers)
                {
                    if (printer.IsRealPrinter)
                    {
                        devices.Add(printer);
                    }
                }

                return devices;
            }
        }

        /// <summary>
        /// Gets the list of all devices.
        /// </summary>
        public ICollection<DevicePrinter> Devices
        {
            get { return this.printers; }
        }

        protected DiscoveryBase Discovery
        {
            get { return this.discovery; }
            set { this.discovery = value; }
        }

        protected void LaunchAlertsChanged(int alertsUpdates)
        {
            HPDesignjetUtilityLogger.Logger.Info("New alerts available in manager!");
            // Logs on every call, but raises the event only when there is a subscriber; the
            // argument carries how many NewAlerts events were counted.
            if (this.NewAlertsInManager != null)
            {
                EventArgs managerAlertsUpdatedEventArgs = new AlertsUpdatesEventArgs(alertsUpdates);
                this.NewAlertsInManager(this, managerAlertsUpdatedEventArgs);
            }
        }

        public void DoUpdate(DeviceUpdateMode mode)
        {
            int alertsUpdates = 0;
            switch (mode)
            {
                case DeviceUpdateMode.DiscoverOnly:
                    {
                        // Refreshes the devices already held without running any discovery.
                        alertsUpdates += this.UpdateDeviceInformation();
                    }

                    break;
                case DeviceUpdateMode.DiscoverAndUpdate:
                    {
                        HPDesignjetUtilityLogger.Logger.Info("Discover devices...");
                        {
                            ICollection<DevicePrinter> printersLive = this.discovery.RunQueuesDiscovery(this.modelsToDiscover, FuturamaConfiguration.GenericDriverModelsSupported);
                            // An empty or null current list takes the live result whole, with null
                            // turned into an empty collection; an empty live result clears the
                            // current list. Only when both sides have items are they merged.
                            if (this.printers == null || this.printers.Count == 0)
                            {
                                this.printers = printersLive ?? new Collection<DevicePrinter>();
                            }
                            else
                            {
                                if (printersLive == null || printersLive.Count == 0)
                                {
                                    this.printers.Clear();
                                }
                                else
                                {
                                    var updater = new DevicePrinterListUpdater();
                                    updater.Update(this.printers, printersLive);
                                    // After the merge, each held printer equal to a live one
                                    // copies that live printer's connection details. This is a
                                    // nested loop, so every held printer is compared with every
                                    // live one.
                                    foreach (var lPrinter in this.printers)
                                    {
                                        foreach (var updaterPrinter in printersLive)
                                        {
                                            if (updaterPrinter.Equals(lPrinter))
                                            {
                                                lPrinter.UpdateConnectionInfo(updaterPrinter);
                                            }
                                        }
                                    }
                                }
                            }

                            alertsUpdates += this.UpdateDeviceInformation();
                        }

                        break;
                    }
                default:
                    {
                        // An unknown mode refreshes nothing, but the update time is still stamped
                        // and the event is still raised with a count of zero.
                        HPDesignjetUtilityLogger.Logger.Error("Unknown update mode");
                    }

                    break;
            }

            this.lastUpdate = DateTime.Now.ToLocalTime();

            // Update alerts
            this.LaunchAlertsChanged(alertsUpdates);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "All objects added to UpdateWorkerManager are automatically disposed")]
        private int UpdateDeviceInformation()
        {
            int alertsUpdates = 0;
            HPDesignjetUtilityLogger.Logger.Info("Updating device information");
            using (UpdateWorkerManager workManager = new UpdateWorkerManager())
            {
                // The handler is a single shared delegate, so the same instance can be removed
                // from each printer after the run. Each NewAlerts event raised during the refresh
                // adds one to the returned count.
                EventHandler<EventArgs> countNewAlerts = (object sender, EventArgs e) => { alertsUpdates++; };
                foreach (DevicePrinter printer in this.printers)
                {
                    printer.AlertManagerInfo.NewAlerts += countNewAlerts;
                    // One worker per printer; nothing starts until Run, so all subscriptions are
                    // in place before any refresh begins.
                    workManager.Add(new UpdateWorker(printer));
                }

                workManager.Run();

                // Polls every 400 ms until each worker has set Completed. A worker whose refresh
                // throws is still marked as completed.
                while (!workManager.IsCompleted)
                {
                    Thread.Sleep(TimeSpan.FromMilliseconds(400));
                }

                // Unsubscribes so later alert events from these printers are not counted by a call
                // that has already returned.
                foreach (var printer in this.printers)
                {
                    printer.AlertManagerInfo.NewAlerts -= countNewAlerts;
                }
            }

            // With no printers the worker list is empty, IsCompleted is at once true (0 of 0), and
            // the result is 0.
            return alertsUpdates;
        }

        public bool RefreshAlertsAllPrinters()
        {
            // Starts false, so an empty printer list returns false.
            bool refreshed = false;
            foreach (var printer in this.printers)
            {
                // Stops at the first printer whose refresh returns false. Example: with three
                // printers where the second returns false, the third is never refreshed and the
                // result is false.
                refreshed = printer.Refresh(RefreshMode.RefreshAlerts);
                if (!refreshed)
                {
                    break;
                }
            }

            return refreshed;
        }

        public void AddPrinterDiscovery()
        {
            (this.Discovery as DiscoveryMock).AddPrinter();
        }

        #region By net
        public ICollection<DeviceDiscoveryNetInfo> DiscoverPrintersByNet()
        {
            return this.Discovery.RunNetDiscovery(this.modelsToDiscover);
        }

        public DeviceDiscoveryNetInfo DiscoverDriverlessPrinter(string printerId)
        {
            // The discovery result is discarded and null is always returned.
            this.Discovery.RunIPDiscovery(this.modelsToDiscover, printerId);
            return null;
        }
        #endregion

        public void AddDriverlessPrinter(DevicePrinter newPrinter)
        {
            // Added to both lists; DeleteDriverlessPrinter removes it from both, so the two stay
            // in step.
            this.printersDriverLess.Add(newPrinter);
            this.printers.Add(newPrinter);
        }

        public void DeleteDriverlessPrinter(DevicePrinter printer)
        {
            this.printersDriverLess.Remove(printer);
            this.printers.Remove(printer);
        }

        internal sealed class UpdateWorker : IDisposable
        {
            /// <summary>
            /// Written on the worker's thread pool thread and read by the polling thread through
            /// UpdateWorkerManager.IsCompleted.
            /// </summary>
            public bool Completed { get; set; }

            private BackgroundWorker worker = new BackgroundWorker();

            DevicePrinter printerObject;

            /// <summary>
            /// The finalizer path passes false, which releases nothing; only an explicit Dispose
            /// disposes the BackgroundWorker.
            /// </summary>
            ~UpdateWorker()
            {
                this.Dispose(false);
            }

            public UpdateWorker(DevicePrinter printer)
            {
                this.Completed = false;
                this.printerObject = printer;
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }

            private void Dispose(bool disposing)
            {
                if (disposing)
                {
                    worker.Dispose();
                }
            }

            public void RunUpdate()
            {
                worker.WorkerReportsProgress = false;
                worker.WorkerSupportsCancellation = false;
                // The handler is attached here rather than in the constructor, so the work is
                // wired only when the update starts.
                worker.DoWork += this.InternalDoWork;
                worker.RunWorkerAsync();
            }

            private void InternalDoWork(object sender, DoWorkEventArgs e)
            {
                try
                {
                    // RefreshAll asks the printer for a full refresh on a background thread; the
                    // printer's own alert events fire from this thread.
                    this.printerObject.Refresh(RefreshMode.RefreshAll);
                }
                finally
                {
                    // Completed is set whether the refresh succeeds or throws.
                    this.Completed = true;
                }
            }
        }

        internal sealed class UpdateWorkerManager : IDisposable
        {
            private List<UpdateWorker> workerList = new List<UpdateWorker>();

            ~UpdateWorkerManager()
            {
                this.Dispose(false);
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }

            private void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // Disposes every worker it holds, which is how the using block in
                    // UpdateDeviceInformation releases each BackgroundWorker.
                    foreach (var worker in this.workerList)
                    {
                        worker.Dispose();
                    }
                }
            }

            public void Add(UpdateWorker worker)
            {
                this.workerList.Add(worker);
            }

            public void Run()
            {
                foreach (var worker in this.workerList)
                {
                    // Starts all workers one after another without waiting, so the printer
                    // refreshes run at the same time.
                    worker.RunUpdate();
                }
            }

            public bool IsCompleted
            {
                get
                {
                    // Counts the finished workers and compares the count with the total; a worker
                    // that never started is never counted as finished.
                    int count = 0;
                    foreach (var worker in this.workerList)
                    {
                        if (worker.Completed)
                        {
                            count++;
                        }
                    }

                    return count == this.workerList.Count;
                }
            }
        }
    }
}
