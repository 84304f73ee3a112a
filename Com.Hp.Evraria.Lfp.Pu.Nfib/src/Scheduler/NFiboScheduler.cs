#define CODE_ANALYSIS

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Scheduler
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Threading;
    using System.Timers;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Dispatcher;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Utils;
    using log4net;

    /// <summary>
    /// Class for the scheduling task manager.
    /// </summary>
    public class NFiboScheduler : IDisposable
    {
        private static readonly ILog logger = Nfib.Logger.NFiboLogger.Log4NetLogger;

        /// <summary>
        /// These locks are static, so all scheduler instances in the process share them and
        /// serialise their ticks and registrations against each other.
        /// </summary>
        private static readonly object forceDispatchSync = new object();
        private static readonly object dispatchSync = new object();
        private static readonly object addSync = new object();
        private const int MaxHoursNextSendingDefaultValue = 168;
        private static int lastTaskId;
        private bool isStarted;
        private bool forceDispatch;
        private NFiboSchedulerConfigurator configurator = new NFiboSchedulerConfigurator();
        private Dictionary<string, IFiboDevice> devicesRegistered = new Dictionary<string, IFiboDevice>();
        private NFiboConfiguratorInfoItemFile fiboConfiguratorInfoItemFile;
        private NFiboTaskManager taskManager;
        private string applicationName;
        private string appDataPathName;
        private NFiboDispatcher dispatcher;
        private System.Timers.Timer timer = new System.Timers.Timer();
        private DateTime baseTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="NFiboScheduler"/> class.
        /// </summary>
        public NFiboScheduler()
        {
            this.InitializeScheduler(null);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NFiboScheduler"/> class.
        /// </summary>
        /// <param name="applicationName">The application name.</param>
        /// <remarks>
        /// The application name need to be not null and not empty string.
        /// </remarks>
        public NFiboScheduler(string applicationName)
        {
            this.InitializeScheduler(applicationName);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="NFiboScheduler" /> class.
        /// </summary>
        ~NFiboScheduler()
        {
            // The finalizer passes false, so it never touches the timer. Only Dispose() releases
            // it.
            this.Dispose(false);
        }

        /// <summary>
        /// Gets a value indicating whether this instance is started.
        /// </summary>
        /// <value>
        ///  <c>true</c> if this instance is started; otherwise, <c>false</c>.
        /// </value>
        public bool IsStarted
        {
            get
            {
                return this.isStarted;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [force dispatch].
        /// </summary>
        /// <value>
        /// If it's true, all devices are fires.
        /// </value>
        public bool ForceDispatch
        {
            get
            {
                return this.forceDispatch;
            }

            // A forced dispatch sends every task in the next tick, including tasks not yet due and
            // tasks not marked registered. It is reset when that tick ends.
            set
            {
                lock (forceDispatchSync)
                {
                    this.forceDispatch = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets base time for synchronized the fire tasks.
        /// </summary>
        /// <value>
        /// The base time.
        /// </value>
        public DateTime BaseTime
        {
            get
            {
                return this.baseTime;
            }

            // SchedulerOnFire overwrites this with the tick time, and ConfigureTaskManager
            // overwrites it for new devices. New tasks and reschedules use whatever value it holds
            // at that moment.
            set
            {
                this.baseTime = value;
            }
        }

        /// <summary>
        /// Gets the devices registered.
        /// </summary>
        /// <value>
        /// The devices registered.
        /// </value>
        public int DevicesRegistered
        {
            get
            {
                return this.devicesRegistered.Count;
            }
        }

        /// <summary>
        /// Gets the fibo configurator information.
        /// </summary>
        /// <value>
        /// The fibo configurator information.
        /// </value>
        public NFiboConfiguratorInfoItemFile FiboConfiguratorInfoItemFile
        {
            get
            {
                return this.fiboConfiguratorInfoItemFile;
            }
        }

        /// <summary>
        /// Gets the task manager.
        /// </summary>
        /// <value>
        /// The task manager.
        /// </value>
        protected NFiboTaskManager TaskManager
        {
            get
            {
                return this.taskManager;
            }
        }

        /// <summary>
        /// Gets or sets the application data path name.
        /// </summary>
        /// <value>
        /// The application data path name.
        /// </value>
        protected string AppDataPathName
        {
            get
            {
                return this.appDataPathName;
            }

            set
            {
                this.appDataPathName = value;
            }
        }

        /// <summary>
        /// Registers the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="currentBaseTime">Current base time.</param>
        public void Register(IFiboDevice device, DateTime currentBaseTime)
        {
            if (device != null)
            {
                // Registering the same identifier again replaces the stored device object. Tasks
                // refer to devices by identifier, so they pick up the new object.
                this.devicesRegistered[device.Identifier] = device;
                Collection<string> devicesIdList = new Collection<string>();
                devicesIdList.Add(device.Identifier);
                // Held so that tasks added here do not race with the copy of the task list taken
                // in SchedulerOnFire.
                lock (addSync)
                {
                    this.ConfigureTaskManager(devicesIdList, currentBaseTime);
                }
            }
            else
            {
                throw new ArgumentNullException("device");
            }
        }

        /// <summary>
        /// Unregisters the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        public void Unregister(IFiboDevice device)
        {
            if (device != null)
            {
                lock (addSync)
                {
                    // Only the device entry is dropped. Its tasks stay in the task list with their
                    // flags unchanged.
                    this.devicesRegistered.Remove(device.Identifier);
                }
            }
            else
            {
                throw new ArgumentNullException("device");
            }
        }

        /// <summary>
        /// Determines whether [is device registered] [the specified device].
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        ///   <c>true</c> if [is device registered] [the specified device]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsDeviceRegistered(IFiboDevice device)
        {
            if (device != null)
            {
                return this.devicesRegistered.ContainsKey(device.Identifier);
            }
            else
            {
                throw new ArgumentNullException("device");
            }
        }

        /// <summary>
        /// Starts the NFibonacci timer.
        /// </summary>
        public void Start()
        {
            if (!this.isStarted)
            {
                logger.Info("Starting NFibonacci scheduler.");

                // The interval is in milliseconds. The scheduler default is 60000, which gives one
                // check per minute.
                int scheduleLapse = this.configurator.GetNumericConfigValue("Looping");
                this.StartTimer(scheduleLapse, this.SchedulerOnFire);
                this.isStarted = true;

                logger.Info("NFibonacci scheduler was started.");
            }
        }

        /// <summary>
        /// Stops the NFibonacci timer.
        /// </summary>
        public void Stop()
        {
            if (this.isStarted)
            {
                logger.Info("Stopping NFibonacci scheduler.");

                this.StopTimer();
                // The task list persists between runs only through this save. Dispose does not
                // save it.
                this.taskManager.SaveToDisk();
                this.isStarted = false;

                logger.Info("NFibonacci scheduler was stopping.");
            }
        }

        /// <summary>
        /// If need to be disposed the resource.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Initializes the scheduler.
        /// </summary>
        /// <param name="name">The application name.</param>
        protected void InitializeScheduler(string name)
        {
            this.applicationName = name;
            // This is the folder for the per-device content files written when a dispatch fails.
            this.appDataPathName = NFiboConfigurator.MakeConfigPath(this.applicationName);
            this.dispatcher = new NFiboDispatcher(this.applicationName);
            this.taskManager = new NFiboTaskManager(this.applicationName);
            this.configurator.LoadConfiguration(
                this.applicationName,
                FiboFormatFile.Xml,
                FiboHelperConfigurationType.XDM);

            // This must follow the creation of the task manager. Loading drops expired and dirty
            // tasks and clears IsRegistered on the rest, so saved tasks fire only after their
            // device registers again.
            this.taskManager.LoadFromDisk();

            logger.Info("NFiboScheduler instance created without application name string");
        }

        /// <summary>
        /// Obtains the devices identifier registered.
        /// </summary>
        /// <returns>
        /// Collection with all device identifier list.
        /// </returns>
        protected Collection<string> ObtainDevicesIdRegistered()
        {
            Collection<string> devicesIdList = new Collection<string>();

            // The order follows Dictionary enumeration, which is not guaranteed to be registration
            // order.
            foreach (KeyValuePair<string, IFiboDevice> item in this.devicesRegistered)
            {
                logger.Info("This device was registered: " + item.Key);
                devicesIdList.Add(item.Key);
            }

            return devicesIdList;
        }

        /// <summary>
        /// Configures the task manager.
        /// </summary>
        /// <param name="devicesIdList">The devices identifier list.</param>
        /// <param name="currentBaseTime">Current base time.</param>
        protected void ConfigureTaskManager(Collection<string> devicesIdList, DateTime currentBaseTime)
        {
            // This marks the saved tasks of already known devices as registered. It returns only
            // identifiers that have no task at all, and those get fresh tasks below.
            Collection<string> newDevicesId = this.taskManager.MergeDevicesRegistered(devicesIdList);

            if (newDevicesId.Count > 0)
            {
                // New devices' Main tasks fire at this time, because a non-expiring task's
                // FireDate is BaseTime.
                this.BaseTime = currentBaseTime;
            }

            foreach (string deviceId in newDevicesId)
            {
                logger.Info("This device is not registered and the scheduler creates a new task for id: " + deviceId);

                IFiboDevice device = this.devicesRegistered[deviceId];

                // This must run before the tasks are created. It replaces the shared configuration
                // file, and both the destination list and the Main lapse for this device are read
                // from it.
                this.LoadFibonacciConfigServer(device);

                // One Main task is created per destination URL of the first data sender.
                this.CreateTasksPerServer(device, this.FiboConfiguratorInfoItemFile.JsonConfigurationSettings.DataSenders[0].HttpDestinations);
            }
        }

        /// <summary>
        /// Loads the fibonacci config server.
        /// </summary>
        /// <param name="device">The device.</param>
        protected void LoadFibonacciConfigServer(IFiboDevice device)
        {
            // A null device leaves the previous device's configuration loaded.
            if (device != null)
            {
                this.fiboConfiguratorInfoItemFile = new NFiboConfiguratorInfoItemFile(
                device.ProductNumber,
                device.SerialNumber,
                device.FWVersion);

                this.FiboConfiguratorInfoItemFile.LoadConfiguration(
                    "HP DesignJet Utility",
                    FiboFormatFile.Json,
                    device.ConfigurationProfileType);
            }
        }

        /// <summary>
        /// Creates the tasks per server.
        /// </summary>
        /// <param name="device">The device.</param>
        protected void CreateTasksPerServer(IFiboDevice device)
        {
            if (device != null)
            {
                // The server list comes from the scheduler configuration's URLSequence collection,
                // not from the device's JSON configuration.
                Dictionary<string, string> servers = this.configurator.GetConfigCollection("URLSequence", "url");
                foreach (KeyValuePair<string, string> item in servers)
                {
                    logger.Info("Creating task for device: " + device.Identifier + " and server: " + item.Value);
                    // new Uri throws UriFormatException on a malformed entry, which stops task
                    // creation for the servers after it.
                    Uri server = new Uri(item.Value);

                    NFiboTask task = this.CreateNewTask(device, "Main", server);

                    this.taskManager.AddTask(task);
                }
            }
            else
            {
                throw new ArgumentNullException("device");
            }
        }

        /// <summary>
        /// Creates the tasks per server URL.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="urls">The server URLs.</param>
        protected void CreateTasksPerServer(IFiboDevice device, IList<string> urls)
        {
            if (device != null
                && urls != null)
            {
                foreach (string item in urls)
                {
                    logger.Info("Creating task for device: " + device.Identifier + " and server: " + item);
                    Uri server = new Uri(item);

                    NFiboTask task = this.CreateNewTask(device, "Main", server);

                    this.taskManager.AddTask(task);
                }
            }
            else
            {
                throw new ArgumentNullException("device");
            }
        }

        /// <summary>
        /// Release the unmanaged resource.
        /// </summary>
        /// <param name="disposing">If it's true need to release resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing
                && this.timer != null)
            {
                this.timer.Stop();
                this.timer.Dispose();
                this.timer = null;
            }
        }

        /// <summary>
        /// Starts the internal timer.
        /// </summary>
        /// <param name="lapse">Milliseconds lapse.</param>
        /// <param name="eventHandler">Timer's event handler.</param>
        protected void StartTimer(int lapse, ElapsedEventHandler eventHandler)
        {
            // Timer requires an interval greater than zero and throws ArgumentException otherwise.
            this.timer.Interval = lapse;
            this.timer.Elapsed += new ElapsedEventHandler(eventHandler.Invoke);
            // Elapsed is raised on thread pool threads, so ticks can overlap. SchedulerOnFire
            // guards against that.
            this.timer.Start();
        }

        /// <summary>
        /// Stops the internal timer.
        /// </summary>
        protected void StopTimer()
        {
            this.timer.Stop();
        }

        /// <summary>
        /// Handles event timer: determines which tasks should be launched.
        /// </summary>
        /// <param name="sender">The object that fires the event.</param>
        /// <param name="e">Arguments for the event.</param>
        protected void SchedulerOnFire(object sender, ElapsedEventArgs e)
        {
            // To avoid overload of firings, only allows one send at same time.
            if (Monitor.TryEnter(dispatchSync))
            {
                // A tick that finds another one still running returns at once instead of waiting,
                // so overlapping ticks are dropped, not queued.
                try
                {
                    // This drops expired tasks and tasks marked dirty in the previous tick. It
                    // also swaps in a new list instance, so TaskList is read only after it.
                    this.TaskManager.CleanUpTaskList();
                    Collection<NFiboTask> tasksCopy;
                    // The copy is taken under addSync because dispatching adds error tasks to the
                    // live list and Register may add tasks from another thread. Either would break
                    // a foreach over the live list.
                    lock (addSync)
                    {
                        tasksCopy = new Collection<NFiboTask>();
                        foreach (NFiboTask item in this.taskManager.TaskList)
                        {
                            tasksCopy.Add(item);
                        }
                    }

                    // One timestamp is used for the whole tick, so every task rescheduled now gets
                    // the same base and tasks with equal lapses stay aligned.
                    this.BaseTime = DateTime.Now;
                    foreach (NFiboTask task in tasksCopy)
                    {
                        // A forced dispatch ignores both the due time and the registration flag.
                        if ((task.IsFireTime && task.IsRegistered) || this.ForceDispatch)
                        {
                            this.DispatchTask(task);
                        }
                    }

                    // This runs after the loop so tasks marked dirty in this tick are still in the
                    // list. The next CleanUpTaskList removes them.
                    this.RemoveLocalFiboContent(this.taskManager.TaskList);
                }
                catch (Exception ex)
                {
                    logger.Error("NFiboScheduler:SchedulerOnFire - "+ex.Message);
                    // After a failure, dirty and expired tasks are dropped at once. Tasks not
                    // reached in this tick wait for the next tick.
                    this.TaskManager.CleanUpTaskList();
                }
                finally
                {
                    // The flag is reset in finally so a forced dispatch covers exactly one tick,
                    // even a failing one. A tick skipped by TryEnter leaves the flag set for the
                    // next tick.
                    if (this.ForceDispatch)
                    {
                        lock (forceDispatchSync)
                        {
                            this.ForceDispatch = false;
                        }
                    }

                    Monitor.Exit(dispatchSync);
                }
            }
        }

        /// <summary>
        /// Dispatches the task.
        /// </summary>
        /// <param name="task">The task.</param>
        protected void DispatchTask(NFiboTask task)
        {
            if (task != null)
            {
                bool success = false;
                // The lookup is outside the try, so a task whose device is not registered is
                // skipped without saving content or rescheduling.
                IFiboDevice device;
                if (!this.devicesRegistered.TryGetValue(task.Device, out device))
                {
                    logger.ErrorFormat("NFiboScheduler.DispatchTask() - Task: {0} skipped, the device {1} is not registered.", task.TaskId, task.Device);
                    return;
                }

                try
                {
                    logger.InfoFormat("Dispatching task: {0} for device: {1}", task.TaskId, task.Device);

                    this.dispatcher.Dispatch(task, device);
                    success = true;
                }
                catch (WebException webEx)
                {
                    logger.ErrorFormat("NFiboScheduler.DispatchTask() - The device {0} has not connection with the server. Description: {1}", task.TaskId, webEx.Message);
                }
                catch (ArgumentNullException argEx)
                {
                    logger.Error("NFiboScheduler.DispatchTask() - The device is 'Not Ready' or 'Sleep Mode' status. Content is empty or null. Description: " + argEx.Message);
                }
                finally
                {
                    // This finally block runs for any exception, not only the two caught. The
                    // content is saved and the task rescheduled before the exception continues to
                    // SchedulerOnFire.
                    if (success)
                    {
                        logger.InfoFormat("Dispatching process finish OK to Task: {0} for the device: {1}", task.TaskId, task.Device);
                    }
                    else
                    {
                        logger.ErrorFormat("Dispatching process fails to Task: {0} for the device: {1}", task.TaskId, task.Device);
                        // There is one file name per device, shared by all of its tasks and
                        // servers.
                        NFiboDebug.SaveContentToLocalPath(device, this.CreateFullPathLocalFile(device.Identifier));
                    }

                    this.RescheduleTask(task, success);
                }
            }
            else
            {
                throw new ArgumentNullException("task");
            }
        }

        /// <summary>
        /// Reschedules the task.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="success">if set to <c>true</c> [success].</param>
        protected void RescheduleTask(NFiboTask task, bool success)
        {
            if (task != null)
            {
                // The next run counts from the tick time, not from the old FireDate. Example: a
                // tick at 10:00:30 with Lapse 60 gives 11:00:30, and the task fires on the first
                // tick after that.
                task.FireDate = this.BaseTime.AddMinutes(task.Lapse);
                logger.InfoFormat("Task: {0} for the device: {1} has been rescheduling to fire date: {2} to server: {3}", task.TaskId, task.Device, task.FireDate, task.Server);

                // The Expires flag picks the branch, not the task type.
                if (task.Expires)
                {
                    this.ManageErrorTask(task, success);
                }
                else
                {
                    this.ManageMainTask(task, success);
                }
            }
            else
            {
                throw new ArgumentNullException("task");
            }
        }

        /// <summary>
        /// Manages the main task.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="success">if set to <c>true</c> [success].</param>
        protected void ManageMainTask(NFiboTask task, bool success)
        {
            if (task != null)
            {
                // A Main task is never removed here. A failure adds an error task for the same
                // device and server, while the Main task keeps its normal lapse.
                if (!success)
                {
                   NFiboTask errorTask = this.CreateNewTask(task.Device, "Error", task.Server);
                   this.taskManager.AddTask(errorTask);
                   logger.InfoFormat(
                       "Main task fails, new error task has been created. Task: {0} for the device: {1} has been rescheduling to fire date: {2} to server: {3}",
                       errorTask.TaskId,
                       errorTask.Device,
                       errorTask.FireDate,
                       errorTask.Server);
                }
            }
            else
            {
                throw new ArgumentNullException("task");
            }
        }

        /// <summary>
        /// Manages the error task.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="success">if set to <c>true</c> [success].</param>
        protected void ManageErrorTask(NFiboTask task, bool success)
        {
            if (task != null)
            {
                // An error task stays in the list, retrying every Lapse minutes, until it succeeds
                // or passes ExpirationDate. RemoveTask only marks it dirty.
                if (success || task.IsExpired)
                {
                    this.TaskManager.RemoveTask(task);
                    logger.InfoFormat("The error task: {0} for device: {1} has been removed.", task.TaskId, task.Device);
                }
            }
            else
            {
                throw new ArgumentNullException("task");
            }
        }

        /// <summary>
        /// Creates the new task.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="taskType">Type of the task.</param>
        /// <param name="urlServer">The URL server.</param>
        /// <returns>
        ///   <value>The new <c>NFiboTask</c>.</value>
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "2#", Justification = "The url server must be a string type.")]
        protected NFiboTask CreateNewTask(IFiboDevice device, string taskType, Uri urlServer)
        {
            NFiboTask task = null;
            if (device != null)
            {
                task = this.CreateNewTask(device.Identifier, taskType, urlServer);
            }
            else
            {
                throw new ArgumentNullException("device");
            }

            return task;
        }

        /// <summary>
        /// Creates the new task.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="taskType">Type of the task.</param>
        /// <param name="urlServer">The URL server.</param>
        /// <returns>
        ///   <value>The new <c>NFiboTask</c>.</value>
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "2#", Justification = "The url server must be a string type.")]
        protected NFiboTask CreateNewTask(string deviceId, string taskType, Uri urlServer)
        {
            NFiboTask task = null;

            // create new task
            if (!string.IsNullOrEmpty(deviceId)
                && urlServer != null
                && taskType != null)
            {
                // 10080 minutes is 7 days. It is used when the device configuration gives no
                // MaxHours.
                const int DayLapsed = 10080;
                const int MinutesForHour = 60;
                if (taskType == "Main" || taskType == "Error")
                {
                    logger.Info("Creating new task with the next information: ");
                    task = new NFiboTask();
                    task.TaskId = this.NextTaskId();
                    logger.Info("--TaskId: " + task.TaskId.ToString(CultureInfo.InvariantCulture));
                    task.Device = deviceId;
                    logger.Info("--Device: " + task.Device);
                    task.IsRegistered = true;
                    logger.Info("--IsRegistered: " + task.IsRegistered);
                    task.Server = urlServer;
                    logger.Info("--Server: " + task.Server);
                    task.IsDirty = false;
                    logger.Info("--IsDirty: " + task.IsDirty);

                    if (taskType == "Error")
                    {
                        // The error lapse comes from the scheduler configuration (default 60
                        // minutes), not from the device configuration.
                        task.Lapse = this.configurator.GetNumericConfigCollectionProperty("Lapses", "lapse", taskType);
                    }
                    else
                    {
                        // MaxHours is converted to minutes: MaxHours 24 gives 24 * 60 = 1440. This
                        // reads the configuration last loaded by LoadFibonacciConfigServer.
                        task.Lapse = this.FiboConfiguratorInfoItemFile.JsonConfigurationSettings.NextSending.MaxHours.HasValue ? Convert.ToInt32(this.FiboConfiguratorInfoItemFile.JsonConfigurationSettings.NextSending.MaxHours, CultureInfo.InvariantCulture) * MinutesForHour : DayLapsed;
                    }

                    logger.Info("--Lapses: " + task.Lapse.ToString(CultureInfo.InvariantCulture));

                    task.Expires = this.configurator.GetBooleanConfigCollectionProperty("Caducities", "caducity", taskType);
                    logger.Info("--Expires: " + task.Expires);

                    // A non-expiring task is due at BaseTime, so a new Main task fires on the next
                    // tick. An expiring task waits one lapse first.
                    task.FireDate = task.Expires == true ? this.BaseTime.AddMinutes(task.Lapse) : this.BaseTime;
                    logger.Info("--FireDate: " + task.FireDate.ToLongDateString() + task.FireDate.ToLongTimeString());

                    if (task.Expires)
                    {
                        int retriesNumber = this.configurator.GetNumericConfigCollectionProperty("Retries", "retry", taskType);
                        // Expiration comes after Lapse * retries minutes. With the defaults that
                        // is 60 * 24 = 1440, so an error task keeps retrying for about a day.
                        task.ExpirationDate = this.BaseTime.AddMinutes(task.Lapse * retriesNumber);
                        logger.Info("--ExpirationDate: " + task.ExpirationDate);
                    }
                }
                else
                {
                    throw new ArgumentException("taskType value is not 'Main' or 'Error'.");
                }
            }
            else
            {
                // The parameter named is the first failing check, in order: deviceId, taskType,
                // urlServer.
                throw new ArgumentNullException(string.IsNullOrEmpty(deviceId) ? "deviceId" : taskType == null ? "taskType" : "urlServer");
            }

            return task;
        }

        /// <summary>
        /// Returns a task identifier not used by any task in the list.
        /// </summary>
        /// <returns>The task identifier.</returns>
        private int NextTaskId()
        {
            lock (addSync)
            {
                bool inUse = true;
                while (inUse)
                {
                    lastTaskId++;
                    inUse = false;
                    foreach (NFiboTask item in this.taskManager.TaskList)
                    {
                        if (item.TaskId == lastTaskId)
                        {
                            inUse = true;
                            break;
                        }
                    }
                }

                return lastTaskId;
            }
        }

        /// <summary>
        /// Removes the local fibo content.
        /// </summary>
        /// <param name="taskList">The task list.</param>
        protected void RemoveLocalFiboContent(Collection<NFiboTask> taskList)
        {
            if (taskList != null
                && taskList.Count > 0)
            {
                List<NFiboTask> tasksToVerify = new List<NFiboTask>();
                foreach (NFiboTask task in taskList)
                {
                    tasksToVerify.Add(task);
                }

                foreach (NFiboTask task in tasksToVerify)
                {
                    if (task.IsDirty)
                    {
                        // The content file is shared per device. It is deleted only when no other
                        // pending expiring task of the same device remains that could still need
                        // it.
                        if (!tasksToVerify.Exists(
                            t => t.TaskId != task.TaskId
                            && t.Expires
                            && !t.IsDirty
                            && t.Device == task.Device))
                        {
                            string localFullPath = this.CreateFullPathLocalFile(task.Device);
                            if (File.Exists(localFullPath))
                            {
                                File.Delete(localFullPath);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the full path local file.
        /// </summary>
        /// <param name="identifierDevice">The identifier device.</param>
        /// <returns>The full path local file.</returns>
        protected string CreateFullPathLocalFile(string identifierDevice)
        {
            const string FiboFileFormat = "cip{0}.xml";
            string localFileName = string.Format(CultureInfo.InvariantCulture, FiboFileFormat, identifierDevice);
            // The check is on the parent of AppDataPathName. When that parent is missing, the bare
            // file name is returned and resolves against the current directory. Example:
            // identifier ABC gives cipABC.xml.
            if (Directory.Exists(Path.GetDirectoryName(this.AppDataPathName)))
            {
                return Path.GetFullPath(Path.Combine(this.AppDataPathName, localFileName));
            }
            else
            {
                return localFileName;
            }
        }
    }
}
