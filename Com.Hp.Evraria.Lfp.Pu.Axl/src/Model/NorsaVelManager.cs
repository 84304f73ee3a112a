/*
 * Reads a printer's papers through the paper management service and runs paper operations and
 * remote calibrations or profilings on them. SetupColorCenter must come first: it supplies the
 * printer, both services and the vertical cutter flag that every other call uses. Papers come from
 * the printer as the services' Paper objects and are kept as HPCCPaper copies, with dates turned
 * to dd-MM-yyyy strings and parsed back on the way out. A launched calibration or profiling is
 * followed by a 4 s timer that polls its status and raises ColorCenterProcessStatusChanged until a
 * final state. The papers list for the printer drivers is reloaded from the encrypted settings
 * file before every change and saved after it, one entry per paper id.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Timers;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Interfaces;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;

    /// <summary>
    /// Color center manager: keeps the papers of a printer and runs the color center services
    /// (paper management and remote calibrations) on it.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "The timers live as long as the printer.")]
    public class NorsaVelManager : INorsaVelManager
    {
        /// <summary>
        /// Date format of the paper calibration and profiling dates.
        /// </summary>
        private const string DateFormat = "dd-MM-yyyy";

        /// <summary>
        /// Ms between two status requests of a running calibration or profiling.
        /// </summary>
        private const int BackgroundColorCenterUpdateInterval = 4000;

        /// <summary>
        /// Ms between two printer status notifications.
        /// </summary>
        private const int BackgroundPrinterUpdateInterval = 3000;

        /// <summary>
        /// UpdatePapers replaces this collection with a new one rather than filling it in place, so
        /// a reference taken from Papers before a refresh keeps the old papers.
        /// </summary>
        private Collection<HPCCPaper> papers = new Collection<HPCCPaper>();

        /// <summary>
        /// Left as it was when the category request fails, even if the papers were just replaced.
        /// </summary>
        private Collection<string> paperCategories = new Collection<string>();

        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, so the status handlers run
        /// off the caller's thread. Only StartProcess starts it, after a successful launch, and
        /// UpdateToCurrentStatus stops it on a final state.
        /// </summary>
        private Timer updateColorCenterStatusTimer = new Timer(BackgroundColorCenterUpdateInterval);

        /// <summary>
        /// Started by StartUpdatePrinterStatusTimer; this class never stops it.
        /// </summary>
        private Timer updatePrinterStatusTimer = new Timer(BackgroundPrinterUpdateInterval);

        /// <summary>
        /// Null until SetupColorCenter; GlossEnhancerSupported and the printer status tick test it
        /// before use.
        /// </summary>
        private DevicePrinter printerDevice;

        private IPaperManagement paperManagement;

        private IRemoteManagement remoteManagement;

        /// <summary>
        /// Given by SetupColorCenter; ToRegistryPaper writes a vertical cutter as supported only
        /// when both this flag and the paper allow it.
        /// </summary>
        private bool verticalCutterSupported;

        /// <summary>
        /// Identifier of the running calibration or profiling.
        /// </summary>
        private int operationId;

        /// <summary>
        /// Set by CancelSynchronizationProcess and cleared at the start of each
        /// SynchronizePaperPresets; the loop there reads it once before each paper.
        /// </summary>
        private bool synchronizationCanceled;

        /// <summary>
        /// Initializes a new instance of the <see cref="NorsaVelManager"/> class.
        /// </summary>
        public NorsaVelManager()
        {
            // Wired once here; with the timers' default auto reset, each handler fires every
            // interval while its timer runs.
            this.updateColorCenterStatusTimer.Elapsed += this.UpdateColorCenterStatusTimedEvent;
            this.updatePrinterStatusTimer.Elapsed += this.UpdatePrinterStatusTimedEvent;
        }

        /// <summary>
        /// Raised after each status poll, once ProcessStatus and ProgressPercentage hold the new
        /// values.
        /// </summary>
        public event EventHandler<EventArgs> ColorCenterProcessStatusChanged;

        /// <summary>
        /// Raised every 3 s after StartUpdatePrinterStatusTimer, only while a printer is set; it
        /// carries no data.
        /// </summary>
        public event EventHandler<EventArgs> UpdatePrinterStatusChanged;

        /// <summary>
        /// Raised by every UpdatePapers call, whatever its result.
        /// </summary>
        public event EventHandler<EventArgs> UpdatePapersProcessFinished;

        /// <summary>
        /// Raised once per paper written during synchronization, so listeners can count progress
        /// against NumberOfPapers.
        /// </summary>
        public event EventHandler<EventArgs> SynchronizePaperProcess;

        public Collection<HPCCPaper> Papers
        {
            get { return this.papers; }
        }

        public Collection<string> PaperCategories
        {
            get { return this.paperCategories; }
        }

        /// <summary>
        /// Starting at launch, then the printer's step name parsed on each poll; a name that does
        /// not parse becomes Failed.
        /// </summary>
        public HPCCProcessStatus ProcessStatus { get; private set; }

        public int ProgressPercentage { get; private set; }

        public string CompletePathIccProfile { get; set; }

        public string ProfileName { get; set; }

        public string PrinterModel { get; set; }

        public HPCCProfileType ProfileType { get; set; }

        public string NewPaperName { get; set; }

        public string NewMediaId { get; set; }

        /// <summary>
        /// Set at the start of a synchronization to the number of papers it will write.
        /// </summary>
        public int NumberOfPapers { get; set; }

        public bool GlossEnhancerSupported
        {
            get
            {
                // Tested against the inks of the printer's last refresh; false before
                // SetupColorCenter.
                return this.printerDevice != null && this.printerDevice.Inks.Any(item => item.Label == SuppliesColors.GlossEnhancer);
            }
        }

        public DevicePrinter PrinterDevice
        {
            get { return this.printerDevice; }
        }

        public Timer UpdateColorCenterStatusTimer
        {
            get { return this.updateColorCenterStatusTimer; }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "printerDevice", Justification = "Reviewed, it's okay")]
        public void SetupColorCenter(DevicePrinter printerDevice, IPaperManagement paperManagement, IRemoteManagement remoteManagement, bool verticalCutterSupported)
        {
            // Only keeps the references; it sends nothing to the printer. Calling it again
            // switches the manager to another printer.
            this.printerDevice = printerDevice;
            this.paperManagement = paperManagement;
            this.remoteManagement = remoteManagement;
            this.verticalCutterSupported = verticalCutterSupported;
        }

        /// <summary>
        /// Reads the papers and their categories from the printer, then tells the listeners.
        /// </summary>
        /// <returns>Success or the error of the service.</returns>
        public HPCCError UpdatePapers()
        {
            ICollection<Paper> mediumList = new List<Paper>();
            // The list is passed by ref, so the service fills or replaces it; on failure the
            // manager's papers stay as they were.
            HPCCError result = this.paperManagement.GetMediumList(ref mediumList, null);
            if (result == HPCCError.Success)
            {
                var newPapers = new Collection<HPCCPaper>();
                foreach (Paper medium in mediumList)
                {
                    newPapers.Add(ToHPCCPaper(medium));
                }

                // Replaced only on success, so the count logged below is the old one after a
                // failure.
                this.papers = newPapers;

                ICollection<string> categories = new List<string>();
                // Asked only after the papers succeeded; a category failure makes that error the
                // result although the papers were already replaced.
                result = this.paperManagement.GetMediumCategoryList(ref categories);
                if (result == HPCCError.Success)
                {
                    this.paperCategories = new Collection<string>(categories.ToList());
                }
            }

            HPDesignjetUtilityLogger.Logger.Info("NorsaVelManager.UpdatePapers: " + result + ", " + this.papers.Count + " papers.");
            this.UpdatePapersProcessFinished?.Invoke(this, EventArgs.Empty);
            return result;
        }

        public HPCCPaper GetPaperById(string identifier)
        {
            // LastOrDefault: when two papers share an id the last one wins; null when none
            // matches.
            return this.Papers.LastOrDefault(item => item.PaperId == identifier);
        }

        /// <summary>
        /// Copies an ICC profile file.
        /// </summary>
        public HPCCError SerializeIccProfile(string sourcePath, string endPath)
        {
            try
            {
                // Overwrite is true, so an existing file at the destination is replaced.
                File.Copy(sourcePath, endPath, true);
                return HPCCError.Success;
            }
            catch (Exception exception)
            {
                HPDesignjetUtilityLogger.Logger.Error("NorsaVelManager.SerializeIccProfile: " + exception.Message);
                return HPCCError.ErrorInIOFile;
            }
        }

        /// <summary>
        /// Writes the paper of the given id to the papers list of the printer drivers (medialist.xml).
        /// </summary>
        public HPCCError SavePaperInRegistry(string newMediaId)
        {
            HPCCPaper paper = this.GetPaperById(newMediaId);
            if (paper == null)
            {
                return HPCCError.MediumDoesNotExist;
            }

            // Reloaded before editing so the change starts from the file on disk and not from an
            // older copy in memory.
            ConfigurationManager.Instance.LoadFromDisk(FormatFile.EncryptedXml);
            ConfigurationPaperInfo info = ConfigurationManager.Instance.ConfigurationPapersToWriteSettings;
            // An entry with the same id is taken out first, so the list keeps one entry per id and
            // saving a paper again replaces it.
            HPCCRegistryPaper kept = info.Papers.FirstOrDefault(item => item.Id == newMediaId);
            if (kept != null)
            {
                info.Papers.Remove(kept);
            }

            info.Papers.Add(this.ToRegistryPaper(paper));
            // The header count follows the list: 12 papers with this id already among them become
            // 11 after the removal and 12 after the add.
            info.PaperList.PaperCount = info.Papers.Count;
            ConfigurationManager.Instance.SaveToDisk(FormatFile.EncryptedXml);
            return HPCCError.Success;
        }

        public void StartUpdatePrinterStatusTimer()
        {
            this.updatePrinterStatusTimer.Start();
        }

        public void StopUpdateColorCenterStatusTimer()
        {
            this.updateColorCenterStatusTimer.Stop();
        }

        /// <summary>
        /// Runs a color center service on a paper.
        /// </summary>
        public HPCCError StartColorCenterService(HPCCPaperServiceType service, HPCCPaper paper, bool glossEnhancer = false)
        {
            // Both services come from SetupColorCenter; before it every service gives
            // NotConnected.
            if (this.paperManagement == null || this.remoteManagement == null)
            {
                return HPCCError.NotConnected;
            }

            HPCCError result;
            // Converted before the switch even for services that ignore it; a null paper gives an
            // empty Paper.
            Paper medium = ToPaper(paper);
            switch (service)
            {
                case HPCCPaperServiceType.UpdatePapersList:
                    result = this.UpdatePapers();
                    break;
                case HPCCPaperServiceType.SaveInfoPaperProperties:
                    result = this.paperManagement.SetMediumProperties(medium);
                    break;
                case HPCCPaperServiceType.RestorePaperProperties:
                    // The defaults are restored on the printer, then the papers are reread so the
                    // manager shows them.
                    result = this.paperManagement.SetDefaultPaperPreset(medium);
                    if (result == HPCCError.Success)
                    {
                        result = this.UpdatePapers();
                    }

                    break;
                case HPCCPaperServiceType.LaunchCalibratePaper:
                    // The id is written back by ref; status polls and cancellation use it.
                    result = this.remoteManagement.NewCalibration(medium, ref this.operationId);
                    this.StartProcess(result);
                    break;
                case HPCCPaperServiceType.LaunchProfilePaper:
                    result = this.remoteManagement.NewProfile(medium, ref this.operationId, this.ProfileName, this.PrinterModel, this.ProfileType, glossEnhancer);
                    this.StartProcess(result);
                    break;
                case HPCCPaperServiceType.CancelCurrentProcess:
                    // Cancels the last launched operation; the status timer keeps polling until it
                    // reads a final state.
                    result = this.remoteManagement.CancelCurrentProcess(this.operationId);
                    break;
                case HPCCPaperServiceType.RemoveSelectedPaper:
                    result = this.paperManagement.DeleteCustomMedium(medium);
                    if (result == HPCCError.Success)
                    {
                        // Only after the printer deleted it is the paper removed from memory and
                        // from the drivers' list.
                        this.RemovePaper(medium.PaperId);
                    }

                    break;
                case HPCCPaperServiceType.ExportIccProfileProperties:
                    result = this.paperManagement.GetProfile(medium, this.CompletePathIccProfile, glossEnhancer);
                    break;
                case HPCCPaperServiceType.ImportIccProfileProperties:
                    result = this.ImportProfile(medium, glossEnhancer);
                    break;
                case HPCCPaperServiceType.RestoreGlossEnhancerOnProfileProperties:
                case HPCCPaperServiceType.RestoreGlossEnhancerOffProfileProperties:
                    result = this.paperManagement.DeleteProfile(medium, glossEnhancer);
                    break;
                case HPCCPaperServiceType.CreateNewPaperPreset:
                    // NewMediaId keeps its previous value when the creation fails.
                    string newMediumId = null;
                    result = this.paperManagement.NewCustomMedium(medium, this.NewPaperName, ref newMediumId);
                    if (result == HPCCError.Success)
                    {
                        this.NewMediaId = newMediumId;
                    }

                    break;
                case HPCCPaperServiceType.SynchronizePaperPresets:
                    result = this.SynchronizePaperPresets();
                    break;
                default:
                    result = HPCCError.NotImplemented;
                    break;
            }

            HPDesignjetUtilityLogger.Logger.Info("NorsaVelManager.StartColorCenterService: " + service + " -> " + result);
            return result;
        }

        public void CancelSynchronizationProcess()
        {
            this.synchronizationCanceled = true;
        }

        /// <summary>
        /// Writes the printer's papers to the papers list of the printer drivers (medialist.xml)
        /// when the printer's list version differs from the one written, one paper at a time.
        /// </summary>
        private HPCCError SynchronizePaperPresets()
        {
            // Cleared here, so a cancellation asked before the start is lost.
            this.synchronizationCanceled = false;
            string version = null;
            HPCCError result = this.paperManagement.GetMediumListVersion(ref version);
            if (result != HPCCError.Success)
            {
                return result;
            }

            ConfigurationManager.Instance.LoadFromDisk(FormatFile.EncryptedXml);
            ConfigurationPaperInfo info = ConfigurationManager.Instance.ConfigurationPapersToWriteSettings;
            // Skipped only when the written list is marked updated and has the printer's version:
            // written "7" with IsUpdated 1 and printer "7" give NoNeedToSynchronize; printer "8"
            // rewrites the list.
            if (info.PaperList.IsUpdated == 1 && info.PaperList.Version == version)
            {
                return HPCCError.NoNeedToSynchronize;
            }

            // Reread so the written list matches the printer's current papers.
            result = this.UpdatePapers();
            if (result != HPCCError.Success)
            {
                return result;
            }

            this.NumberOfPapers = this.papers.Count;
            // Built aside, so a cancellation midway leaves the loaded list untouched and saves
            // nothing.
            var written = new ConfigurationPaperInfo();
            foreach (HPCCPaper paper in this.papers)
            {
                if (this.synchronizationCanceled)
                {
                    // Returns before any change: the list and header on disk stay as they were.
                    return HPCCError.SynchronizationCanceled;
                }

                written.Papers.Add(this.ToRegistryPaper(paper));
                this.SynchronizePaperProcess?.Invoke(this, EventArgs.Empty);
            }

            // Version and flag are set only after every paper was converted, so a later call with
            // the same version is skipped.
            info.PaperList.Version = version;
            info.PaperList.PaperCount = written.Papers.Count;
            info.PaperList.IsUpdated = 1;
            // The whole list is replaced: an entry added earlier by SavePaperInRegistry for a
            // paper the printer no longer lists is dropped.
            info.Papers.Clear();
            foreach (HPCCRegistryPaper paper in written.Papers)
            {
                info.Papers.Add(paper);
            }

            ConfigurationManager.Instance.SaveToDisk(FormatFile.EncryptedXml);
            return HPCCError.Success;
        }

        private HPCCError ImportProfile(Paper medium, bool glossEnhancer)
        {
            byte[] contents;
            try
            {
                // The whole file is read into memory; any read error, a missing file included,
                // gives ErrorInIOFile.
                contents = File.ReadAllBytes(this.CompletePathIccProfile);
            }
            catch (Exception exception)
            {
                HPDesignjetUtilityLogger.Logger.Error("NorsaVelManager.ImportProfile: " + exception.Message);
                return HPCCError.ErrorInIOFile;
            }

            // ProfileName is the name the profile gets on the printer.
            return this.paperManagement.SetProfile(medium, this.ProfileName, contents, glossEnhancer);
        }

        private void RemovePaper(string paperId)
        {
            // Removed from memory through GetPaperById, so of two papers with this id only the
            // last goes.
            HPCCPaper paper = this.GetPaperById(paperId);
            if (paper != null)
            {
                this.papers.Remove(paper);
            }

            ConfigurationManager.Instance.LoadFromDisk(FormatFile.EncryptedXml);
            ConfigurationPaperInfo info = ConfigurationManager.Instance.ConfigurationPapersToWriteSettings;
            HPCCRegistryPaper kept = info.Papers.FirstOrDefault(item => item.Id == paperId);
            // The file is saved only when the drivers' list had the paper.
            if (kept != null)
            {
                info.Papers.Remove(kept);
                info.PaperList.PaperCount = info.Papers.Count;
                ConfigurationManager.Instance.SaveToDisk(FormatFile.EncryptedXml);
            }
        }

        /// <summary>
        /// A started calibration or profiling is followed by the status timer.
        /// </summary>
        private void StartProcess(HPCCError result)
        {
            if (result == HPCCError.Success)
            {
                // Reset before the first tick so listeners do not see the state left by the
                // previous process.
                this.ProcessStatus = HPCCProcessStatus.Starting;
                this.ProgressPercentage = 0;
                this.updateColorCenterStatusTimer.Start();
            }
        }

        private void UpdateColorCenterStatusTimedEvent(object sender, ElapsedEventArgs e)
        {
            // Runs on the timer's thread; the event follows the update so handlers read the new
            // values.
            this.UpdateToCurrentStatus();
            this.ColorCenterProcessStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reads the status of the running process: the printer's step name gives the status.
        /// A finished, canceled or failed process stops the timer.
        /// </summary>
        private void UpdateToCurrentStatus()
        {
            string statusMessage = null;
            int percent = 0;
            HPCCProcessStatus status;
            // A failed request and a step name that is no HPCCProcessStatus name, matched without
            // case, both count as Failed, which stops the polling.
            if (this.remoteManagement.GetStatus(this.operationId, ref statusMessage, ref percent) != HPCCError.Success
                || !Enum.TryParse(statusMessage, true, out status))
            {
                status = HPCCProcessStatus.Failed;
            }

            this.ProcessStatus = status;
            this.ProgressPercentage = percent;
            // Any other state keeps the timer running for the next poll.
            if (status == HPCCProcessStatus.Finished || status == HPCCProcessStatus.Canceled || status == HPCCProcessStatus.Failed)
            {
                this.StopUpdateColorCenterStatusTimer();
            }
        }

        private void UpdatePrinterStatusTimedEvent(object sender, ElapsedEventArgs e)
        {
            // Skipped until SetupColorCenter gave a printer.
            if (this.printerDevice != null)
            {
                this.UpdatePrinterStatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private HPCCRegistryPaper ToRegistryPaper(HPCCPaper paper)
        {
            // The cutter flags are stored as 1 or 0.
            var registryPaper = new HPCCRegistryPaper
            {
                Id = paper.PaperId,
                CategoryId = paper.PaperCategoryId,
                XCutterSupported = paper.XCutterSupported ? 1 : 0,
                YCutterSupported = this.verticalCutterSupported && paper.YCutterSupported ? 1 : 0,
                Name = paper.PaperType,
                OriginalPaperId = paper.OriginalPaperId,
                ProfileCount = paper.Profile.Count,
                Version = paper.Version
            };
            // The default profile is the first with gloss enhancer off, else the first of any
            // kind, else none: profiles [On "A", Off "B"] give "B".
            HPCCProfile defaultProfile = paper.Profile.FirstOrDefault(item => item.GlossEnhancer == HPCCGlossEnhancerType.Off) ?? paper.Profile.FirstOrDefault();
            registryPaper.DefaultProfileName = defaultProfile == null ? string.Empty : defaultProfile.IccName;
            foreach (HPCCProfile profile in paper.Profile)
            {
                // The gloss enhancer type is stored as its integer value.
                registryPaper.Profile.Add(new HPCCRegistryProfile { GlossEnhancer = (int)profile.GlossEnhancer, Name = profile.IccName });
            }

            return registryPaper;
        }

        /// <summary>
        /// Dates become invariant strings of two-digit day, two-digit month and four-digit year
        /// with dashes, the form ParseDate reads back.
        /// </summary>
        private static HPCCPaper ToHPCCPaper(Paper medium)
        {
            var profiles = new Collection<HPCCProfile>();
            foreach (PaperProfile profile in medium.Profile)
            {
                profiles.Add(new HPCCProfile
                {
                    IccName = profile.IccName,
                    ProfilingDate = profile.ProfilingDate.ToString(DateFormat, CultureInfo.InvariantCulture),
                    GlossEnhancer = (HPCCGlossEnhancerType)profile.GlossEnhancer
                });
            }

            return new HPCCPaper(
                medium.PaperId,
                medium.PaperCategory,
                medium.PaperCategoryId,
                medium.PaperType,
                medium.XCutterCanChange,
                medium.YCutterCanChange,
                medium.XCutter,
                medium.YCutter,
                medium.XCutterSupported,
                medium.YCutterSupported,
                medium.DryTime,
                medium.GlobalInkLimit,
                medium.PaperAdvance,
                medium.PaperAdvanceSpecified,
                (HPCCCalibrationType)medium.CalibrationType,
                medium.CalibrationDate.ToString(DateFormat, CultureInfo.InvariantCulture),
                medium.ProfilingSupported,
                false,
                medium.VacuumLevel,
                medium.VacuumLevelSpecified,
                medium.DryingSeconds,
                (HPCCDryTimePreset)medium.DryTimePresetType,
                medium.Version,
                profiles,
                medium.DonorId,
                medium.GlossEnhancerSupported,
                (HPCCPaperThicknessType)medium.PaperThickness,
                medium.PaperThicknessSpecified,
                (HPCCStarwheelType)medium.StarwheelLowerSheet,
                (HPCCStarwheelType)medium.StarwheelLowerRoll,
                medium.StarwheelLowerRollSpecified,
                medium.Loaded);
        }

        /// <summary>
        /// The services' paper for a paper of the manager; a null paper gives an empty one.
        /// </summary>
        private static Paper ToPaper(HPCCPaper paper)
        {
            // A null paper gives a Paper with its default values.
            var medium = new Paper();
            if (paper == null)
            {
                return medium;
            }

            medium.PaperId = paper.PaperId;
            medium.PaperCategory = paper.PaperCategory;
            medium.PaperCategoryId = paper.PaperCategoryId;
            medium.PaperType = paper.PaperType;
            medium.XCutterCanChange = paper.XCutterCanChange;
            medium.YCutterCanChange = paper.YCutterCanChange;
            medium.XCutter = paper.XCutter;
            medium.YCutter = paper.YCutter;
            medium.XCutterSupported = paper.XCutterSupported;
            medium.YCutterSupported = paper.YCutterSupported;
            medium.DryTime = paper.DryTime;
            medium.GlobalInkLimit = paper.GlobalInkLimit;
            medium.PaperAdvance = paper.PaperAdvance;
            medium.PaperAdvanceSpecified = paper.PaperAdvanceSpecified;
            medium.CalibrationType = (CalibrationType)paper.CalibrationType;
            medium.CalibrationDate = ParseDate(paper.CalibrationDate);
            medium.ProfilingSupported = paper.ProfilingSupported;
            medium.VacuumLevel = paper.VacuumLevel;
            medium.VacuumLevelSpecified = paper.VacuumLevelSpecified;
            medium.DryingSeconds = paper.DryingSeconds;
            medium.DryTimePresetType = (DryTimePresetType)paper.DryTimePreset;
            medium.Version = paper.Version;
            // The donor id is carried as OriginalPaperId, the field ToHPCCPaper fills from it.
            medium.DonorId = paper.OriginalPaperId;
            medium.GlossEnhancerSupported = paper.GlossEnhancerSupported;
            medium.PaperThickness = (PaperThicknessType)paper.PaperThickness;
            medium.PaperThicknessSpecified = paper.PaperThicknessSpecified;
            // The manager keeps one starwheel value for sheets and one for rolls, so the lower and
            // higher settings get the same value.
            medium.StarwheelLowerSheet = (StarwheelType)paper.StarwheelSheet;
            medium.StarwheelHigherSheet = (StarwheelType)paper.StarwheelSheet;
            medium.StarwheelLowerRoll = (StarwheelType)paper.StarwheelRoll;
            medium.StarwheelHigherRoll = (StarwheelType)paper.StarwheelRoll;
            medium.StarwheelLowerRollSpecified = paper.StarwheelRollSpecified;
            medium.StarwheelHigherRollSpecified = paper.StarwheelRollSpecified;
            medium.Loaded = paper.Loaded;
            foreach (HPCCProfile profile in paper.Profile)
            {
                medium.Profile.Add(new PaperProfile
                {
                    IccName = profile.IccName,
                    ProfilingDate = ParseDate(profile.ProfilingDate),
                    GlossEnhancer = (GlossEnhancerType)profile.GlossEnhancer
                });
            }

            return medium;
        }

        /// <summary>
        /// Reads the strings written by ToHPCCPaper; the TryParseExact result is not checked, so a
        /// null, empty or differently formatted string yields DateTime.MinValue.
        /// </summary>
        private static DateTime ParseDate(string date)
        {
            DateTime parsed;
            DateTime.TryParseExact(date, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed);
            return parsed;
        }
    }
}
