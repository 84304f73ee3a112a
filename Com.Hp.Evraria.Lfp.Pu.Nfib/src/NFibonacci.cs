namespace Com.Hp.Evraria.Lfp.Pu.Nfib
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Business;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.ExceptionManager;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Scheduler;
    
    /// <summary>
    /// Facade
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "It is not necessary make this class Disposable.")]
    public sealed class NFibonacci
    {
        /// <summary>
        /// Singleton class synchronization object.
        /// </summary>
        private static object sync = new object();

        /// <summary>
        /// Singleton class instance.
        /// </summary>
        private static volatile NFibonacci instance = null;

        /// <summary>
        /// NFibonacci Scheduler
        /// </summary>
        private NFiboScheduler scheduler;

        /// <summary>
        /// NFibonacci Business
        /// </summary>
        private NFiboBusiness business;

        /// <summary>
        /// Held for the life of the singleton and handed out as is through
        /// FiboConfiguratorInfoItemFile; it is created with the other members in the private
        /// constructor.
        /// </summary>
        private NFiboConfiguratorInfoItemFile fiboConfiguratorInfoItemFile;

        /// <summary>
        /// Prevents a default instance of the <see cref="NFibonacci" /> class from being created. 
        /// </summary>
        private NFibonacci()
        {
            // The same target name goes to both the scheduler and the business object, so they
            // resolve configuration under one application name.
            string targetName = "HP DesignJet Utility";
            this.scheduler = new NFiboScheduler(targetName);
            this.business = new NFiboBusiness(targetName);
            fiboConfiguratorInfoItemFile = new NFiboConfiguratorInfoItemFile();
            
        }

        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        /// <value>singleton instance.</value>
        public static NFibonacci Instance
        {
            // Double-checked locking: the volatile field makes the unlocked first read see a fully
            // built instance, and the second check under the lock stops two threads from both
            // constructing one.
            get
            {
                if (instance == null)
                {
                    lock (sync)
                    {
                        if (instance == null)
                        {
                            // A failing constructor is reported through the exception manager and
                            // rethrown, so instance stays null and the next call tries again.
                            try
                            {
                                instance = new NFibonacci();
                            }
                            catch (Exception ex)
                            {
                                NFiboExceptionManager.ManageException(ex);
                                throw;
                            }
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Reflects the scheduler's own state; a registered device does not start collection until
        /// Start has been called.
        /// </summary>
        public bool IsStarted 
        {
            get { return scheduler.IsStarted; }
        }

        public NFiboBusiness Business 
        {
            get { return this.business; }
        }

        public NFiboConfiguratorInfoItemFile FiboConfiguratorInfoItemFile
        {
            get { return fiboConfiguratorInfoItemFile; }
        }

        /// <summary>
        /// Start Fibonacci Helper.
        /// Methods defined on interface start the fire before running on another thread at background.
        /// It prevents the fire on thread caller has not finished its in progress.
        /// After starting the fire on background thread, the method return to the caller.
        /// </summary>
        public void Start()
        {
            // Every public entry point reports the exception and then rethrows it with "throw;" to
            // keep the original stack, so callers still see the failure.
            try
            {
                scheduler.Start();
            }
            catch (Exception ex)
            {
                NFiboExceptionManager.ManageException(ex);
                throw;
            }
        }

        /// <summary>
        /// Stop Fibonacci
        /// </summary>
        public void Stop()
        {
            try
            {
                scheduler.Stop();
            }
            catch (Exception ex)
            {
                NFiboExceptionManager.ManageException(ex);
                throw;
            }
        }

        /// <summary>
        /// Registers the device in fibonacci. After registered the device, the fibonacci 
        /// is able to start to calculate, after is being started.
        /// If the fibonacci is stopped, even after registered a device it will not start to calculate.
        /// The fibonacci call the device when is possible to fire the device and its dependents.
        /// </summary>
        /// <param name="device">IDF device.</param>
        /// <param name="currentBaseTime">The current base time of device, usually comes from SPM.</param>
        /// <exception cref="ArgumentNullException">
        /// If device object is null.
        /// </exception>
        public void RegisterDevice(IFiboDevice device, DateTime currentBaseTime)
        {
            // A null device is rejected here, before it reaches the scheduler, so scheduler
            // exceptions are never confused with this ArgumentNullException.
            if (device != null)
            {
                try
                {
                    scheduler.Register(device, currentBaseTime);
                }
                catch (Exception ex)
                {
                    NFiboExceptionManager.ManageException(ex);
                    throw;
                }
            }
            else
            {
                throw new ArgumentNullException("device");
            }
        }

        /// <summary>
        /// Unregisters the device from Fibonacci.
        /// </summary>
        /// <param name="device">The IDF to be unregistered.</param>
        /// <exception cref="ArgumentNullException">
        /// If device object is null.
        /// </exception>
        public void UnregisterDevice(IFiboDevice device)
        {
            if (device != null)
            {
                try
                {
                    scheduler.Unregister(device);
                }
                catch (Exception ex)
                {
                    NFiboExceptionManager.ManageException(ex);
                    throw;
                }
            }
            else
            {
                throw new ArgumentNullException("device");
            }
        }

        /// <summary>
        /// Forces Fibonacci to dispatch and ignore current data collect time.
        /// </summary>
        public void ForceDispatch()
        {
            try
            {
                // Only sets a flag; the scheduler acts on it on its own thread, so the dispatch
                // has not happened when this returns.
                scheduler.ForceDispatch = true;
            }
            catch (Exception ex)
            {
                NFiboExceptionManager.ManageException(ex);
                throw;
            }
        }
    }
}
