/*
 * Runs the process-wide metrics pipeline. One MetricService holds the current MetricData, a Metric
 * wrapper writing to an XML file, and a recurring UploadMetricsTask registered with TaskService.
 * Each upload round closes the current file, sends every non-empty XML file in the metrics folder,
 * deletes files that were sent or are older than ten days, then opens a fresh file with a new
 * MetricData. Record methods forward to the current MetricData only while a writer exists and the
 * inner Metric is enabled. EnableMetrics switches writing and the upload task on or off together.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;


namespace PrivoNia
{
    using Metrics;

    using PrivoNia.Config;
    using PrivoNia.Logger;
    using PrivoNia.MetricDatum;

    public class MetricService : IMetricService, IDisposable
    {
        /// <summary>
        /// Shared by Initialize and Instance: whichever runs first creates the object, and later
        /// calls reuse it.
        /// </summary>
        private static MetricService instance = null;
        private TaskService taskService;
        private MetricConfig metricConfig;
        
        /// <summary>
        /// Path of the file the current writer targets. It is replaced by each CreateMetricWriter
        /// and exposed through FilePath.
        /// </summary>
        private string path;
        private IMetric metricService;
        private IMetricData metricData;
        /// <summary>
        /// Only the constructor and the IsEnabled setter change this flag. EnableMetrics and the
        /// guards on the record methods use the inner Metric's IsEnabled instead.
        /// </summary>
        private bool isEnabled;
        public string FilePath
        {
            get
            {
                return this.path;
            }            
        }

        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }

            set
            {
                isEnabled = value;
            }
        }
        /// <summary>
        /// Returns The Singleton Instance of MetricService.
        /// It is intended that the instance be initialized via the Initialize function and then used through Instance.
        /// If uninitialized it will initalize the Singleton and enable or disable the metrics.
        /// </summary>
        public static MetricService Initialize(bool enableMetrics)
        {
            // Example: reading Instance first creates a disabled service with no writer. A later
            // Initialize(true) reuses it, and EnableMetrics(true) creates the folder and writer
            // and starts the task. If this call itself constructs with true, the writer already
            // exists and is enabled, so EnableMetrics finds nothing to change.
            instance = instance == null ? new MetricService(enableMetrics) : instance;
            instance.EnableMetrics(enableMetrics);
            return instance;
        }

        /// <summary>
        /// Singleton instance of metric service. For using with Intialized
        /// Note: If Initialize was not called previously, a disabled instance is created.
        /// </summary>
        public static MetricService Instance
        {
            get
            {
                instance = instance == null ? new MetricService(false) : instance;
                return instance;
            }
        }

        /// <summary>
        /// Refreshed from MetricConfig each time a writer is created, then passed to SetSystemInfo.
        /// </summary>
        private string pcId = String.Empty;

        private string uuid = String.Empty;

        /// <summary>
        /// Initializes a new instance of the PrivoNia.MetricService class.
        /// </summary>
        private MetricService(bool enableMetrics)
        {            
            this.isEnabled = enableMetrics;
            
            this.taskService = TaskService.Instance;
            this.metricConfig = MetricConfig.Instance;
            
            this.CreateMetricsDir();
            
            // The task is always registered, with a period of metricConfig.Looping seconds, but it
            // is started only when metrics are enabled.
            taskService.AddTask("UploadMetricsTask", UploadMetricsTask, TimeSpan.FromSeconds(this.metricConfig.Looping));
            
            if (enableMetrics)
            {
                // Runs one round at once. With no writer yet, the close step does nothing, files
                // left from earlier runs are sent, and the round ends by creating the first
                // writer.
                this.UploadMetricsTask();
                taskService.Start("UploadMetricsTask");
            }
        }

        private void UploadMetricsTask()
        {            
            TraceLog.Logger.Info("MetricService - UploadMetricsTask: Starting...");
            // Close the file to write
            CloseMetricWriter();

            // Get the files to upload
            List<MetricsUploader.MetricInfo> ficheros = new List<MetricsUploader.MetricInfo>();
            // The list is built after closing, so the just-finished file is included and can be
            // opened for reading. Empty files are skipped and stay on disk.
            var directory = new System.IO.DirectoryInfo(this.metricConfig.MetricsPath);
            if (directory.Exists == true)
            {
                foreach (var file in directory.GetFiles("*.xml"))
                {
                    try
                    {
                        if (file.Length == 0)
                        {
                            continue;
                        }

                        // A file that cannot be opened is logged and left for a later round, while
                        // the other files are still sent.
                        Stream data = new FileStream(file.FullName, FileMode.Open, FileAccess.Read);
                        MetricsUploader.MetricInfo metricInfo = new MetricsUploader.MetricInfo
                        {
                            Stream = data,
                            FileName = Path.GetFileName(file.FullName),
                            CreationTime = file.CreationTime
                        };
                        ficheros.Add(metricInfo);

                    }
                    catch (IOException e)
                    {                        
                        TraceLog.Logger.Error(file.FullName + " file can not be added to sending proccess." + e);
                    }
                }
            }

            // Send
            MetricsUploader uploader = new MetricsUploader(new HTTPDestination(this.metricConfig.Uuid, new RealWebRequest(new Uri(this.metricConfig.MetricUrl)), new TraceLog(), false, false), ficheros.ToArray());
            TraceLog.Logger.Debug("Event Subscription - MetricsUploader.MetricSend");
            // MetricUploaded is attached before Upload so it can delete each handled file. A new
            // uploader and subscription are made every round.
            uploader.MetricSent += MetricUploaded;
            // CreateMetricWriter runs only after this call returns, so data recorded from then on
            // goes into a new file named by GenerateFileName.
            uploader.Upload();

            // Create a new file to write
            CreateMetricWriter();
        }

        /// <summary>
        /// Deletes a file when the event reports success, or when the file is more than ten days
        /// past its CreationTime. A file from 11 days ago that keeps failing is dropped, while one
        /// from 3 days ago is kept for retry. In debug mode a copy goes to MetricsDebugPath first.
        /// </summary>
        private void MetricUploaded(object sender, MetricSentEventArgs e)
        {            
            // If the send was succesful or the file is older than 10 days, we delete the file.
            if (e.SentSuccesfully || DateTime.Now.Subtract(e.CreationTime) > TimeSpan.FromDays(10))
            {
                TraceLog.Logger.Info("MetricService - MetricUploaded: Success.");
                try
                {
                    if (this.metricConfig.IsDebugMode)
                    {              
                        TraceLog.Logger.Info("MetricService - MetricUploaded: Debug mode is enable. Saving persitant copy...");
                        // If this copy throws IOException, for instance because a file of the same
                        // name already exists there, the delete below is skipped too and the file
                        // stays in place.
                        File.Copy(Path.Combine(this.metricConfig.MetricsPath, e.FileName), Path.Combine(this.metricConfig.MetricsDebugPath, e.FileName));
                    }
                  
                    File.Delete(Path.Combine(this.metricConfig.MetricsPath, e.FileName));
                }
                catch (IOException)
                {
                    // if it cannot be deleted, it will be next time
                }
            }          
        }

        /// <summary>
        /// Create a new xml file with a new metric data.
        /// </summary>
        private void CreateMetricWriter()
        {
            // when the file to be created is ready to write the time of startup has already passed. Get STartupTime from last file
            var startupTime = metricData != null ? this.metricData.StartupTime : DateTime.Now;

            // Create a new metricData
            this.metricData = new MetricData();
            // A new MetricData and Metric pair per file means clicks, devices and settings start
            // empty in every file. Only the startup time carries over from the previous data.
            this.metricService = new Metric((IMetricDataProvider)this.metricData)
            {
                IsEnabled = true
            };

            this.path = this.metricConfig.GenerateFileName();

            // FileMode.Create truncates any existing file under the generated name.
            this.metricService.MetricStream = new FileStream(this.path, FileMode.Create);

            // OS and process platforms are checked separately, so a 32-bit process on a 64-bit OS
            // reports "x64" and "x86".
            var osPlatform = Environment.Is64BitOperatingSystem ? "x64" : "x86";
            var toolPlatform = Environment.Is64BitProcess ? "x64" : "x86";
            pcId = this.metricConfig.PcId;
            uuid = this.metricConfig.Uuid;

            // With no entry assembly, the data is marked as demo with tool name "No Application"
            // and version "0.0". Otherwise the product name and version come from the entry
            // assembly's file version info.
            if (Assembly.GetEntryAssembly() != null)
            {
                var fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);                
                this.metricData.SetSystemInfo("false", osPlatform, fileVersionInfo.ProductName, toolPlatform, fileVersionInfo.ProductVersion, pcId, uuid);
            }
            else
            {
                this.metricData.SetSystemInfo("true", osPlatform, "No Application", toolPlatform, "0.0", pcId, uuid);
            }

            // Both this call and SetSystemInfo above raise MetricDataChanged on the new data.
            this.metricData.SetStartupTime(startupTime);
        }

        private void CreateMetricsDir()
        {
            if (!Directory.Exists(this.metricConfig.MetricsPath))
            {
                Directory.CreateDirectory(this.metricConfig.MetricsPath);
            }
        }

        /// <summary>
        /// Acts only on a real change. With an existing writer, enabling recreates the folder,
        /// writer and task, and disabling closes the file and stops the task. With no writer yet,
        /// only enable does anything. Disabling keeps metricData, so later record calls see
        /// IsEnabled false and are dropped.
        /// </summary>
        public void EnableMetrics(bool enable)
        {
            if (metricService != null)
            {
                if (metricService.IsEnabled != enable)
                {
                    metricService.IsEnabled = enable;
                    if (enable)
                    {
                        CreateMetricsDir();
                        CreateMetricWriter();
                        taskService.Start("UploadMetricsTask");
                    }
                    else
                    {
                        CloseMetricWriter();
                        taskService.Stop("UploadMetricsTask");
                    }
                }
            }
            else if(enable)
            {
                CreateMetricsDir();
                CreateMetricWriter();
                taskService.Start("UploadMetricsTask");
            } 
            return;
        }
     
        /// <summary>
        /// Flushes and closes the current stream but leaves metricService and metricData in place.
        /// UploadMetricsTask calls this before it reads the folder.
        /// </summary>
        public void CloseMetricWriter()
        {
            if (metricService != null && metricService.MetricStream != null)
            {
                metricService.MetricStream.Flush();
                metricService.MetricStream.Close();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Is necessary")]
        public void AddButtonClick(string name, string source = "", string target = "", int numberOfClicks = 1, string printerId = "")
        {
            // An empty name is dropped here. The defaults record one click with empty source and
            // target and no printer.
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            // metricData and metricService are assigned together in CreateMetricWriter, so a
            // non-null metricData means metricService is set too.
            if (metricData != null && metricService.IsEnabled)
            {
                metricData.ButtonClick(name, source, target, numberOfClicks, printerId);
            }
        }

        public void AddDevice(string id, string queue, string driverName, string model, string productNumber, string firmwarever, bool isDriverlessPrinter, string driverType, string driverVersion, bool isAlertsNotificationActive, bool isJobsAlertsNotificationActive, AlertStat criticalAlertsStatus, AlertStat uncriticalAlertsStatus)
        {
            // The device is skipped only when id, driver name, model, product number and firmware
            // are all empty. Queue and driver type are not considered.
            if (string.IsNullOrEmpty(id) && 
                string.IsNullOrEmpty(driverName) &&
                string.IsNullOrEmpty(model) &&
                string.IsNullOrEmpty(productNumber) &&
                string.IsNullOrEmpty(firmwarever))
            {
                return;
            }

            if (metricData != null && metricService.IsEnabled)
            {
                // DriverType gets a "v" prefix, so "3" becomes "v3", and an empty value becomes
                // null. The driverless flag selects the InstallationType.
                metricData.AddDevice(new Device
                {
                    Id = id, 
                    Queue = queue, 
                    DriverName = driverName, 
                    FirmwareVersion = firmwarever, 
                    Model = model, 
                    ProductNumber = productNumber, 
                    InstallationMode = isDriverlessPrinter ? InstallationType.Driverless : InstallationType.Driver, 
                    DriverType = string.IsNullOrEmpty(driverType) ? null : "v" + driverType, 
                    DriverVersion = driverVersion,
                    AlertSettings = new AlertsSettingsInfo
                    { 
                        IsAlertsNotificationActive = isAlertsNotificationActive, 
                        IsJobsAlertsNotificationActive = isJobsAlertsNotificationActive, 
                        CriticalAlertsStatus = criticalAlertsStatus, 
                        UncriticalAlertsStatus = uncriticalAlertsStatus
                    }
                });
            }
        }
        
        /// <summary>
        /// SetCloseTime, SetCultureInfo, ShutdownCause and SetProactiveSupportSettings share this
        /// guard, and each is dropped without notice when no writer exists or metrics are disabled.
        /// </summary>
        public void SetCloseTime()
        {
            if (metricData != null && metricService.IsEnabled)
            {
                metricData.SetCloseTime();
            }
        }

        public void SetCultureInfo(CultureInfo culture)
        {
            if (metricData != null && metricService.IsEnabled)
            {
                metricData.SetCultureInfo(culture);
            }
        }

        public void ShutdownCause(string shutdown)
        {
            if (metricData != null && metricService.IsEnabled)
            {
                metricData.ShutdownCause(shutdown);
            }
        }

        public void SetProactiveSupportSettings(bool active, string diagnosticFrequency, string updateFrequency)
        {
            if (metricData != null && metricService.IsEnabled)
            {
                metricData.SetProactiveSupportSettings(active, diagnosticFrequency, updateFrequency);
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only flushes and closes the current stream. The upload task, the singleton field and the
        /// collected data stay as they are.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && this.metricService != null && this.metricService.MetricStream != null)
            {
                this.metricService.MetricStream.Flush();
                this.metricService.MetricStream.Close();
            }
        }

        /// <summary>
        /// EnableMetrics(false) closes the file and stops the task when metrics were on, then the
        /// file at FilePath is deleted. FilePath still holds the deleted path afterwards.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails", Justification = "Only for unit testing.")]
        public void StopAndRemoveFile()
        {
            try
            {
                this.EnableMetrics(false);
                File.Delete(this.FilePath);
            }
            catch (IOException ex)
            {
                throw ex;
            }
        }
    }
}
