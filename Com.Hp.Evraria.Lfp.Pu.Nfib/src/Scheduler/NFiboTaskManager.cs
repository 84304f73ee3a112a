/*
 * Keeps the scheduler's list of NFiboTask objects and persists it to one file with
 * DataContractSerializer. LoadFromDisk replaces the list with the file's content, drops expired or
 * dirty tasks and marks every task unregistered. MergeDevicesRegistered then re-marks tasks whose
 * device is registered and reports devices that have no task. Removal is deferred: RemoveTask only
 * flags a task dirty, and CleanExpiredTasks, run by CleanUpTaskList and SaveToDisk, drops it
 * later. The list object is swapped on each clean and load, so callers should read TaskList again
 * rather than keep a reference.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Scheduler
{
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;
using log4net;
using Nfib.Configurator;
using Nfib.Logger;

    /// <summary>
    /// Class for management the device task list.
    /// </summary>
    [Serializable]
    public class NFiboTaskManager
    {
        private static readonly ILog logger = NFiboLogger.Log4NetLogger;
        /// <summary>
        /// This bare file name is used alone, relative to the current directory, when no
        /// application name is given or the configuration directory does not exist.
        /// </summary>
        private static string tasksFileName = "fibomngr.fib";
        private string tasksFilePath;
        /// <summary>
        /// Serialized together with tasksFilePath because the class is marked Serializable.
        /// Deserialize keeps only this list from what it reads.
        /// </summary>
        private Collection<NFiboTask> taskList = new Collection<NFiboTask>();

        /// <summary>
        /// Initializes a new instance of the <see cref="NFiboTaskManager"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        [SuppressMessage(
           "StyleCop.CSharp.DocumentationRules",
           "SA1650:ElementDocumentationMustBeSpelledCorrectly",
           Justification = "appdata has been reviewed. It is OK")]
        public NFiboTaskManager(string name)
        {
            const int PathZeroLength = 0;
            // If the name's config path is an existing directory, the file sits in that directory.
            // If the directory is missing, or the name is null, the bare file name is used. A null
            // or empty config path is kept as it is.
            if (name != null)
            {
                this.tasksFilePath = NFiboConfigurator.MakeConfigPath(name);

                if (this.tasksFilePath != null && this.tasksFilePath.Length > PathZeroLength)
                {
                    this.tasksFilePath = Directory.Exists(this.tasksFilePath) ? Path.GetFullPath(Path.Combine(this.tasksFilePath, tasksFileName)) : tasksFileName;
                }
            }
            else
            {
                this.tasksFilePath = tasksFileName;
            }
        }

        /// <summary>
        /// Gets the task list.
        /// </summary>
        /// <value>
        /// The task list.
        /// </value>
        public Collection<NFiboTask> TaskList
        {
            get
            {
                // Returns the live collection. The scheduler copies it under its own lock before
                // iterating, and an old reference is emptied by the Clear in CleanExpiredTasks or
                // LoadFromDisk.
                return this.taskList;
            }
        }

        /// <summary>
        /// Adds the task.
        /// </summary>
        /// <param name="task">The task.</param>
        public void AddTask(NFiboTask task)
        {
            // There is no null check and no duplicate check, so the same task or device can be
            // added more than once.
            this.taskList.Add(task);
        }

        /// <summary>
        /// Saves to disk.
        /// </summary>
        public void SaveToDisk()
        {
            logger.Info("Saving tasks list to disk.");
            // Cleaning first means expired and dirty tasks are never written. A failure while
            // writing propagates to the caller.
            this.CleanExpiredTasks();
            this.Serialize();
        }

        /// <summary>
        /// Loads from disk.
        /// </summary>
        public void LoadFromDisk()
        {
            logger.Info("Load tasks list from disk.");

            this.taskList.Clear();

            // A missing or unreadable file yields an empty list rather than an exception.
            this.taskList = Deserialize(this.tasksFilePath);

            this.CleanExpiredTasks();
            // Loaded tasks stay unregistered until MergeDevicesRegistered finds their device
            // again. Until then the scheduler fires them only when dispatch is forced.
            this.MismanagementAllTasks();
        }

        /// <summary>
        /// Removes the task.
        /// </summary>
        /// <param name="task">The task.</param>
        public void RemoveTask(NFiboTask task)
        {
            if (task != null)
            {
                logger.Info("Removing task: " + task.TaskId + " for device: " + task.Device);
                // IndexOf compares references, since NFiboTask does not override Equals. A task
                // not in the list gives -1, and the indexer then throws
                // ArgumentOutOfRangeException. The flagged task stays in the list, so the
                // scheduler's RemoveLocalFiboContent can still see it in the same pass.
                int index = this.taskList.IndexOf(task);
                this.taskList[index].IsDirty = true;
            }
            else
            {
                throw new ArgumentNullException("task");
            }
        }

        /// <summary>
        /// Cleans up task list.
        /// </summary>
        public void CleanUpTaskList()
        {
            logger.Info("Cleanning up the tasks list.");
            this.CleanExpiredTasks();
        }

        /// <summary>
        /// Merges the device identifier list.
        /// </summary>
        /// <param name="deviceIdList">The device identifier list.</param>
        /// <returns>Devices which need new task.</returns>
        public Collection<string> MergeDevicesRegistered(Collection<string> deviceIdList)
        {
            Collection<string> newDevicesId = new Collection<string>();

            if (deviceIdList != null)
            {
                if (deviceIdList.Count > 0)
                {
                    foreach (string deviceId in deviceIdList)
                    {
                        // Marks matching tasks registered as a side effect. An empty list returns
                        // an empty result. An id repeated in the input and still unmanaged is
                        // returned once per occurrence.
                        if (!this.RegisterDeviceManaged(deviceId))
                        {
                            logger.Info("This device is not managed jet: " + deviceId);
                            newDevicesId.Add(deviceId);
                        }
                    }
                }
            }
            else
            {
                throw new ArgumentNullException("deviceIdList");
            }

            return newDevicesId;
        }

        /// <summary>
        /// Deserializes the specified file.
        /// </summary>
        /// <param name="tasksFilePath">The file.</param>
        /// <returns>The new set of tasks.</returns>
        protected static Collection<NFiboTask> Deserialize(string tasksFilePath)
        {
            Collection<NFiboTask> newTasks = null;

            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(tasksFilePath, FileMode.Open);
                // The whole manager type is read back, but only its TaskList is taken. The
                // instance's own path stays the one set by the constructor.
                DataContractSerializer serializer = new DataContractSerializer(typeof(NFiboTaskManager));
                newTasks = ((NFiboTaskManager)serializer.ReadObject(fileStream)).TaskList;

                // Closing and then clearing the variable keeps the finally block from disposing
                // the stream a second time. On an exception, the stream is disposed there instead.
                fileStream.Close();
                fileStream = null;
            }
            catch (IOException)
            {
                // A missing file raises FileNotFoundException, which is an IOException, so a first
                // run starts with an empty list. Exceptions of other types propagate.
                newTasks = new Collection<NFiboTask>();
                logger.Info("NFiboTaskManager:Deserialize() - IO Exception.");
            }
            catch (SerializationException)
            {
                newTasks = new Collection<NFiboTask>();
                logger.Info("NFiboTaskManager:Deserialize() - Serialization Exception.");
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }

            return newTasks;
        }

        /// <summary>
        /// Serializes this instance of <see cref="NFiboTaskManager" /> into the tasks file.
        /// </summary>
        protected void Serialize()
        {
            FileStream fileStream = null;
            try
            {
                // FileMode.Create overwrites any existing file, so the file holds exactly the
                // current list.
                fileStream = new FileStream(this.tasksFilePath, FileMode.Create);
                DataContractSerializer serializer = new DataContractSerializer(typeof(NFiboTaskManager));

                serializer.WriteObject(fileStream, this);

                fileStream.Close();
                fileStream = null;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Mismanagements all tasks.
        /// </summary>
        protected void MismanagementAllTasks()
        {
            foreach (NFiboTask task in this.taskList)
            {
                // Clears the flag on every task, whatever its type.
                task.IsRegistered = false;
            }
        }

        /// <summary>
        /// Registers the device managed.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns>true if this device has been found the task list; otherwise, false.</returns>
        protected bool RegisterDeviceManaged(string deviceId)
        {
            bool isDeviceManaged = false;

            if (deviceId != null)
            {
                if (deviceId.Length > 0)
                {
                    // Every task for the id is marked, both Main and Error ones. An empty id
                    // matches nothing and returns false.
                    foreach (NFiboTask task in this.taskList)
                    {
                        if (task.Device == deviceId)
                        {
                            task.IsRegistered = true;
                            isDeviceManaged = true;
                        }
                    }
                }
            }
            else
            {
                throw new ArgumentNullException("deviceId");
            }

            return isDeviceManaged;
        }

        /// <summary>
        /// Cleans the expired tasks.
        /// </summary>
        protected void CleanExpiredTasks()
        {
            Collection<NFiboTask> newTasks = new Collection<NFiboTask>();
            foreach (NFiboTask task in this.taskList)
            {
                // A task is kept only if it is neither dirty nor expired. IsExpired can be true
                // only for tasks with Expires set whose ExpirationDate has passed.
                if (!task.IsExpired && !task.IsDirty)
                {
                    newTasks.Add(task);
                }
                else
                {
                    logger.Info("Cleanning this task because is expired or dirty: " + task.TaskId + " for device: " + task.Device);
                }
            }

            // Clearing before the swap empties the old collection, so anyone holding the previous
            // TaskList reference sees no tasks.
            this.taskList.Clear();
            this.taskList = newTasks;
        }
    }
}
