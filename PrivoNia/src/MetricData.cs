/*
 * Collects one session's usage metrics in a single object that XmlSerializer writes as an HPPU
 * element: system and tool details, per-button click counts, known printers, culture, shutdown
 * cause, support settings, and start and close times. Every setter and both record methods change
 * state and then raise MetricDataChanged through OnMetricsChanged, so a listener sees each change.
 * Calls that fail their argument checks return early and raise nothing. SetSystemInfo fills the
 * fixed parts in order: tool fields, screen values through SetScreenInfo, the ids, then WMI data
 * through SetSystemInfoWithManagement. The constructor runs Initialize, so the collections and
 * nested info objects start non-null.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Windows;

namespace PrivoNia
{
    using System.Xml.Serialization;

    using PrivoNia.Logger;
    using PrivoNia.MetricDatum;

    /// <summary>
    /// PcId, Uuid and CreationTime carry XmlAttribute, so they are written as attributes of this
    /// element, while the other public properties become child elements.
    /// </summary>
    [XmlType(TypeName = "HPPU")]
    public class MetricData : IMetricData, Metrics.IMetricDataProvider
    {        
        [XmlAttribute]
        public string PcId { get; set; }

        [XmlAttribute]
        public string Uuid { get; set; }

        /// <summary>
        /// Initialize sets this to local time. StartupTime, by contrast, keeps its default until
        /// SetStartupTime is called.
        /// </summary>
        [XmlAttribute]
        public DateTime CreationTime { get; set; }

        public DateTime StartupTime { get; set; }

        /// <summary>
        /// Stays null until SetCloseTime stores the current local time.
        /// </summary>
        public DateTime? CloseTime { get; set; }

        public SystemInfo SystemInfo { get; set; }

        public RadarSettingsInfo ProactiveSupportSettings { get; set; }
        
        public GlobalVariables Variables { get; set; }
        
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Is necessary to asign the value")]
        public Collection<PUButton> Actions { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Is necessary to asign the value")]
        public Collection<Device> Devices { get; set; }

        public MetricData()
        {
            Initialize();
        }

        /// <summary>
        /// Public and callable again. It replaces SystemInfo, both collections, Variables and the
        /// support settings, and resets CreationTime. It leaves PcId, Uuid, StartupTime and
        /// CloseTime as they are and raises no change event. ShutdownCause starts as "started" and
        /// changes only through the ShutdownCause method.
        /// </summary>
        public void Initialize()
        {
            SystemInfo = new SystemInfo();
            Actions = new Collection<PUButton>();
            Devices = new Collection<Device>();
            CreationTime = DateTime.Now;
            Variables = new GlobalVariables
            {
                OsCulture = CultureInfo.CurrentCulture,
                AppCulture = CultureInfo.CurrentUICulture,
                ShutdownCause = "started"
            };
            ProactiveSupportSettings = new RadarSettingsInfo();
        }

        /// <summary>
        /// Records a click in two places: on the device whose Id equals printerId, if one exists,
        /// and in the general Actions list, keyed by name, source and target together. A new key
        /// gets a PUButton that starts at numberOfClicks. A key already present once has
        /// numberOfClicks passed to its Click. With the default empty printerId, only a device
        /// whose Id is empty matches.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", MessageId = "System.String.CompareTo(System.String)", Justification = "In this case the culture no affect")]
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "In this case is necessary")]
        public void ButtonClick(string name, string source, string target, int numberOfClicks, string printerId = "")
        {
            // A null or empty name is logged and dropped before any device or action is touched,
            // and no change event is raised.
            if (string.IsNullOrEmpty(name))
            {
                TraceLog.Logger.Error("Null or empty name of button");
                return;
            }

            TraceLog.Logger.Info("Button click detected (" + name + ")");

            var currentDevice = Devices.FirstOrDefault(d => d.Id.CompareTo(printerId) == 0);
            if (currentDevice != null)
            {
                currentDevice.ButtonClick(name, source, target, numberOfClicks);              
            }

            var actions = Actions.Where(btn => btn.Name.Equals(name) && btn.Source.Equals(source) && btn.Target.Equals(target));
            // Where yields a lazy query that is not an IList, so it is materialised once here. Any
            // and Count then read the list instead of re-running the filter.
            var result = actions as System.Collections.Generic.IList<PUButton> ?? actions.ToList();
            // Example: clicks ("Print","Home","Dialog",1) then ("Print","Home","Dialog",2) leave
            // one entry. The first call creates it with Clicks 1, and the second passes 2 to
            // Click. A different source or target makes a separate entry.
            if (!result.Any())
            {
                var action = new PUButton { Name = name, Source = source, Target = target, Clicks = numberOfClicks };
                Actions.Add(action);
                TraceLog.Logger.Info("Button click added (" + name + ") to general actions.");
            }
            else if (result.Count() == 1)
            {
                result.Single().Click(numberOfClicks);
                TraceLog.Logger.Info("Button click added (" + name + ") to general actions.");
            }

            // Raised for every non-empty name, including when more than one action matched and
            // none was updated.
            this.OnMetricsChanged();
        }

        /// <summary>
        /// Matches on Id. A new device is stored as given, with its driver name cleared if it is
        /// driverless. A known device takes only the new driver version, firmware version and four
        /// alert settings, and keeps its other fields such as queue, model and driver name.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", MessageId = "System.String.CompareTo(System.String)", Justification = "In this case the culture no affect")]
        public void AddDevice(Device device)
        {
            // A null device is logged and ignored with no change event.
            if (device == null)
            {
                TraceLog.Logger.Error("Null or empty device");
                return;
            }

            var currentDevice = this.Devices.FirstOrDefault(d => d.Id.CompareTo(device.Id) == 0);
            if (currentDevice == null)
            {
                TraceLog.Logger.Info("Device with id " + device.Id + " added.");
                if (device.InstallationMode == InstallationType.Driverless)
                {
                    // the driver name for driverless device is not the real driver (universal). Should be null in this case.
                    device.DriverName = null;
                }

                // The instance passed in is what gets stored, so later changes the caller makes to
                // it show up in the collected data.
                this.Devices.Add(device);
            }
            else
            {
                currentDevice.DriverVersion = device.DriverVersion;
                currentDevice.FirmwareVersion = device.FirmwareVersion;
                currentDevice.AlertSettings.IsAlertsNotificationActive = device.AlertSettings.IsAlertsNotificationActive;
                currentDevice.AlertSettings.IsJobsAlertsNotificationActive = device.AlertSettings.IsJobsAlertsNotificationActive;
                currentDevice.AlertSettings.CriticalAlertsStatus = device.AlertSettings.CriticalAlertsStatus;
                currentDevice.AlertSettings.UncriticalAlertsStatus = device.AlertSettings.UncriticalAlertsStatus;

                TraceLog.Logger.Info("Device with id " + device.Id + " already exist.");
            }

            this.OnMetricsChanged();
        }

        /// <summary>
        /// isDemoVersion is the only argument not checked. Any other null argument logs the same
        /// error and returns before anything is stored, so SystemInfo, PcId and Uuid keep their
        /// previous values and no event fires.
        /// </summary>
        public void SetSystemInfo(string isDemoVersion, string osPlatform, string toolName, string toolPlatform, string toolVersion, string pcId, string uuid)
        {
            if (osPlatform == null)
            {
                TraceLog.Logger.Error("Invalid system info.");
                return;    
            }

            if (toolName == null)
            {
                TraceLog.Logger.Error("Invalid system info.");
                return;    
            }

            if (toolPlatform == null)
            {
                TraceLog.Logger.Error("Invalid system info.");
                return;    
            }

            if (toolVersion == null)
            {
                TraceLog.Logger.Error("Invalid system info.");
                return;    
            }

            if (pcId == null)
            {
                TraceLog.Logger.Error("Invalid system info.");
                return;
            }

            if (uuid == null)
            {
                TraceLog.Logger.Error("Invalid system info.");
                return;
            }

            this.SystemInfo.IsDemoVersion = isDemoVersion;
            this.SystemInfo.ToolName = toolName;
            this.SystemInfo.ToolPlatform = toolPlatform;
            this.SystemInfo.ToolVersion = toolVersion;
            this.SystemInfo.OSPlatform = osPlatform;
            // Screen values come first and are optional. A load failure inside SetScreenInfo is
            // caught here, so the ids and WMI data are still filled.
            try
            {
                this.SetScreenInfo();
            }
            catch (Exception ex) when (ex is System.IO.FileNotFoundException || ex is TypeLoadException)
            {
                // Without WPF (under Mono, where the tests may bring a PresentationFramework stand-in without these types) the screen values stay empty.
            }

            this.PcId = pcId;
            this.Uuid = uuid;

            // Runs after PcId and Uuid are set, so those stay stored even if a WMI error not
            // caught inside this call escapes SetSystemInfo.
            this.SetSystemInfoWithManagement();

            TraceLog.Logger.Info("System info added");

            this.OnMetricsChanged();
        }

        public void SetUuid(string pcId, string uuid)
        {
            this.PcId = pcId;
            this.Uuid = uuid;

            this.OnMetricsChanged();
        }
        
        public void SetStartupTime(DateTime time)
        {
            this.StartupTime = time;

            this.OnMetricsChanged();
        }
        
        public void SetCloseTime()
        {
            this.CloseTime = DateTime.Now;

            this.OnMetricsChanged();
        }

        public void SetCultureInfo(CultureInfo culture)
        {            
            this.Variables.AppCulture = culture;
            this.OnMetricsChanged();
        }

        public void ShutdownCause(string shutdown)
        {            
            this.Variables.ShutdownCause = shutdown;
            this.OnMetricsChanged();
        }

        public void SetProactiveSupportSettings(bool active, string diagnosticFrequency, string updateFrequency)
        {            
            this.ProactiveSupportSettings.IsActive = active;
            this.ProactiveSupportSettings.DiagnosticScansFrequency = diagnosticFrequency;
            this.ProactiveSupportSettings.UpdateProactiveSupportFrequency = updateFrequency;
            this.OnMetricsChanged();
        } 

        /// <summary>
        /// Apart from SetSystemInfo, so that where PresentationFramework is missing only this
        /// method fails to load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetScreenInfo()
        {
            // Width and height come from the WPF primary-screen values and are formatted
            // invariantly, so 1920 and 1080 give "1920x1080".
            this.SystemInfo.ScreenResolution = string.Format(CultureInfo.InvariantCulture, "{0}x{1}", SystemParameters.PrimaryScreenWidth, SystemParameters.PrimaryScreenHeight);
            this.SystemInfo.HighContrast = SystemParameters.HighContrast;
        }

        /// <summary>
        /// Queries five WMI classes in turn and copies chosen properties into SystemInfo. Each loop
        /// overwrites the same fields, so when a class returns several objects, such as two video
        /// controllers, the last one read wins. A caught failure stops the remaining queries but
        /// keeps what was already written.
        /// </summary>
        private void SetSystemInfoWithManagement()
        {
            try
            {
                /* computer search for memory, cpu, and operating system information */
                using (var mosSearcher = new ManagementObjectSearcher("select * from Win32_OperatingSystem"))
                {
                    foreach (var managementObject in mosSearcher.Get())
                    {
                        this.SystemInfo.OSName = Convert.ToString(managementObject["Caption"], CultureInfo.InvariantCulture);
                        this.SystemInfo.OSVersion = Convert.ToString(managementObject["Version"], CultureInfo.InvariantCulture);
                    }
                }

                /* windows memory and processor information */
                using (var processorSearcher = new ManagementObjectSearcher("Select * From win32_Processor"))
                {
                    foreach (var managementObject in processorSearcher.Get())
                    {
                        this.SystemInfo.NumberOfCores = Convert.ToInt32(managementObject["NumberOfCores"], CultureInfo.InvariantCulture);
					    this.SystemInfo.NumberLogicCpus = Convert.ToInt32(managementObject["NumberOfLogicalProcessors"], CultureInfo.InvariantCulture);
                        // The raw value gets a unit appended, so 3600 gives "3600 MHz".
                        this.SystemInfo.MaxCpuSpeed = string.Format(CultureInfo.InvariantCulture, "{0} MHz", managementObject["MaxClockSpeed"]);
                        this.SystemInfo.ProcessorName = Convert.ToString(managementObject["name"], CultureInfo.InvariantCulture);
                    }
                }

                using (var mcsSearcher = new ManagementObjectSearcher("Select * From win32_ComputerSystem"))
                {
                    foreach (var managementObject in mcsSearcher.Get())
                    {
                        this.SystemInfo.PCModel = Convert.ToString(managementObject["Model"], CultureInfo.InvariantCulture);
                        this.SystemInfo.PCManufacturer = Convert.ToString(managementObject["Manufacturer"], CultureInfo.InvariantCulture);
                        this.SystemInfo.NumberCpus = Convert.ToInt32(managementObject["NumberOfProcessors"], CultureInfo.InvariantCulture);
                        // Convert.ToInt64 turns a null property value into 0, which then prints as
                        // "0 MB".
                        var ramTotalBytes = Convert.ToInt64(managementObject["TotalPhysicalMemory"], CultureInfo.InvariantCulture);
                        // Below 1073741824 bytes the size is shown in MB (bytes / 1048576),
                        // otherwise in GB (bytes / 1073741824), rounded half away from zero. So
                        // 805306368 bytes gives "768 MB", 1610612736 bytes gives 1.5 and so "2
                        // GB", and 17179869184 gives "16 GB".
                        if (ramTotalBytes < 1073741824)
                        {
                            this.SystemInfo.TotalRam = string.Format(CultureInfo.InvariantCulture, "{0} MB", (int)Math.Round((double)ramTotalBytes / 1048576, MidpointRounding.AwayFromZero));
                        }
                        else
                        {
                            this.SystemInfo.TotalRam = string.Format(CultureInfo.InvariantCulture, "{0} GB", (int)Math.Round((double)ramTotalBytes / 1073741824, MidpointRounding.AwayFromZero));
                        }
                    }
                }

                using (var videoCardDescriptionSearcher = new ManagementObjectSearcher("Select * From win32_DisplayConfiguration"))
                {
                    foreach (var managementObject in videoCardDescriptionSearcher.Get())
                    {
                        this.SystemInfo.VideoCardDescription = Convert.ToString(managementObject["Description"], CultureInfo.InvariantCulture);
                    }
                }

                using (var videoControllerSearcher = new ManagementObjectSearcher("Select * From win32_VideoController"))
                {
                    foreach (var managementObject in videoControllerSearcher.Get())
                    {
                        var vramBytes = Convert.ToInt64(managementObject["AdapterRAM"], CultureInfo.InvariantCulture);
                        // Same MB/GB split and rounding as TotalRam: 536870912 bytes gives "512
                        // MB" and 2147483648 gives "2 GB".
                        if (vramBytes < 1073741824)
                        {
                            this.SystemInfo.VideoRam = string.Format(CultureInfo.InvariantCulture, "{0} MB", (int)Math.Round((double)vramBytes / 1048576, MidpointRounding.AwayFromZero));
                        }
                        else
                        {
                            this.SystemInfo.VideoRam = string.Format(CultureInfo.InvariantCulture, "{0} GB", (int)Math.Round((double)vramBytes / 1073741824, MidpointRounding.AwayFromZero));
                        }
                    }
                }
            }
            catch (FormatException exFormat)
            {                
                // Only format, COM and missing-WMI errors are caught. Any other exception reaches
                // the caller of SetSystemInfo, which then logs nothing and raises no change event.
                TraceLog.Logger.Error(exFormat.Message, exFormat);
            }
            catch (System.Runtime.InteropServices.COMException exCom)
            {                
                TraceLog.Logger.Error(exCom.Message, exCom);
            }
            catch (NotImplementedException exWmi)
            {
                // Mono has no WMI: the values read so far are kept.
                TraceLog.Logger.Error(exWmi.Message, exWmi);
            }
        }

        public event EventHandler<EventArgs> MetricDataChanged;

        /// <summary>
        /// Copies the delegate to a local first, so a handler removed on another thread between the
        /// null check and the call cannot cause a null invocation. Listeners get this instance as
        /// sender and a fresh empty EventArgs.
        /// </summary>
        private void OnMetricsChanged()
        {
            var handler = MetricDataChanged;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }
    }
}
