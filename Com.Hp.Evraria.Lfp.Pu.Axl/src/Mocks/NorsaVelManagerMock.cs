namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Timers;
    using System.Xml.Serialization;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;
    using CCServices = Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter;

    /// <summary>
    /// Simulated color center manager that returns fixed data and fakes the color center processes.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "It is not necessary make this class Disposable.")]
    public class NorsaVelManagerMock : INorsaVelManager
    {
        /// <summary>
        /// Categories supported by each Service DLL.
        /// </summary>
        private System.Collections.ObjectModel.Collection<string> paperCategories = new Collection<string>();

        /// <summary>
        /// The papers available.
        /// </summary>
        private Collection<HPCCPaper> papers = new Collection<HPCCPaper>();

        /// <summary>
        /// Color center process status.
        /// </summary>
        private HPCCProcessStatus processStatus;

        /// <summary>
        /// Progress percentage, to be shown in case we are notifying 
        /// the UI about the current color center progress status.
        /// </summary>
        private int progressPercentage;

        /// <summary>
        /// It will contain the printer and its supplies.
        /// </summary>
        private DevicePrinter printerDevice;

        /// <summary>
        /// Used to call for finishing the different color center process.
        /// </summary>
        private Timer updateColorCenterStatusTimer = new Timer();

        /// <summary>
        /// Is Updating printer status timer.
        /// </summary>
        private Timer updatePrinterStatusTimer = new Timer();

        /// <summary>
        /// Ms to wait until updating.
        /// </summary>
        private const int BackgroundColorCenterUpdateInterval = 4000;

        /// <summary>
        /// Ms to wait until updating.
        /// </summary>
        private const int BackgroundPrinterUpdateInterval = 3000;

        /// <summary>
        /// Milliseconds elapsed in the simulated wait of a process.
        /// </summary>        
        private int maxMilliseconds;
        /// <summary>
        /// Notify that the color center service is being updated.
        /// </summary>
        public event EventHandler<System.EventArgs> ColorCenterProcessStatusChanged;

        /// <summary>
        /// Notify that the printer has has a different status reported.
        /// </summary>
        public event EventHandler<System.EventArgs> UpdatePrinterStatusChanged;

        /// <summary>
        /// Notify that the paper status update has finished.
        /// </summary>
        public event EventHandler<System.EventArgs> UpdatePapersProcessFinished;

        /// <summary>
        /// Notify that the presets synchronize has finished.
        /// </summary>
        public event EventHandler<System.EventArgs> SynchronizePaperProcess;

        /// <summary>
        /// Gets a value indicating whether the gloss enhancer is supported
        /// </summary>
        public bool GlossEnhancerSupported
        {
            get
            {
                // Support is reported only when the printer device holds a gloss enhancer ink.
                return printerDevice.Inks.Any(item => item.Label == SuppliesColors.GlossEnhancer);
            }
        }

        #region The table of available paper categories.

        /// <summary>
        /// Gets or sets paper categories.
        /// The table of available paper categories (the table is only updated if the paper list is changed).
        /// </summary>
        public Collection<string> PaperCategories
        {
            get
            {
                return this.paperCategories;
            }

            private set
            {
                this.paperCategories = value;
            }
        }
        #endregion The table of available paper categories.

        #region The list of papers

        /// <summary>
        /// Gets or sets Paper.
        /// The list of papers (the list is only updated if InitHPCC is called or SynchronizePaperPresetsList() is called and IsUpdated returns true).
        /// </summary>
        public Collection<HPCCPaper> Papers
        {
            get
            {
                return this.papers;
            }

            private set
            {
                this.papers = value;
            }
        }
        #endregion The list of papers

        /// <summary>
        /// Gets or sets ColorCenterProcessStatus.
        /// Color center process status.
        /// </summary>
        public HPCCProcessStatus ProcessStatus
        {
            get
            {
                return this.processStatus;
            }

            set
            {
                this.processStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets Progress percentage, to be shown in case we are notifying 
        /// the UI about the current color center progress status.
        /// Progress percentage, to be shown in case we are notifying 
        /// the UI about the current color center progress status.
        /// </summary>
        public int ProgressPercentage
        {
            get
            {
                return this.progressPercentage;
            }

            set
            {
                this.progressPercentage = value;
            }
        }

        /// <summary>
        /// Gets PrinterDevice.
        /// It will contain the printer and its supplies.
        /// It will contain the printer and its supplies.
        /// </summary>
        public DevicePrinter PrinterDevice
        {
            get
            {
                return this.printerDevice;
            }
        }

        /// <summary>
        /// Gets UpdateColorCenterStatusTimer.
        /// Used to call for finishing the different color center processes.
        /// Used to call for finishing the different color center process.
        /// </summary>
        public Timer UpdateColorCenterStatusTimer
        {
            get
            {
                return this.updateColorCenterStatusTimer;
            }
        }

        /// <summary>
        /// Gets UpdatePrinterStatusTimer.
        /// It is used to update the printer status every some time using a different frequency than the one used to check the color center process status.
        /// Is Updating printer status timer.
        /// </summary>
        public Timer UpdatePrinterStatusTimer
        {
            get
            {
                return this.updatePrinterStatusTimer;
            }
        }

        /// <summary>
        /// Return the HPCCPaper from Papers which the paperId is equal to identifier.
        /// </summary>
        /// <param name="identifier"> Paper identifier to search for a paper in the paper list. </param>
        /// <returns> Paper with the identifier passed as parameter. </returns>
        public HPCCPaper GetPaperById(string identifier)
        {
            HPCCPaper temp = null;
            // The whole list is scanned without stopping early, so when ids repeat the last match
            // wins. The comparison is ordinal and case-sensitive, and null is returned when no
            // paper matches.
            foreach (HPCCPaper item in this.Papers)
            {
                if (item.PaperId == identifier)
                {
                    temp = item;
                }
            }

            return temp;
        }

        public string CompletePathIccProfile { get; set; }

        public string ProfileName { get; set; }
        public string PrinterModel { get; set; }

        public string NewPaperName { get; set; }

        public string NewMediaId { get; set; }

        public int NumberOfPapers { get; set; }

        public bool SynchronizationCanceled { get;  set; }

        public HPCCProfileType ProfileType { get; set; }

        #region The process as itself, starting and updating.

        /// <summary>
        /// Prepare Color Center to work.
        /// </summary>
        /// <param name="printerDevice">It will contain the printer and its supplies.</param>
        /// <param name="paperManagement">Service interface for the paper management.</param>
        /// <param name="remoteManagement">Service interface for remote control management.</param>
        /// <param name="verticalCutterSupported">Pass field value of HPCCConfiguration.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "printerDevice", Justification = "Reviewed, it's okay")]
        public void SetupColorCenter(DevicePrinter printerDevice, CCServices.Interfaces.IPaperManagement paperManagement, CCServices.Interfaces.IRemoteManagement remoteManagement, bool verticalCutterSupported)
        {
            // The service interfaces and cutter flag are ignored. Only the device is kept for
            // GlossEnhancerSupported and the printer timer.
            this.printerDevice = printerDevice;
        }
        #endregion The process as itself, starting and updating.

        #region Starts Service according to the kind of service required indicating the paper.

        /// <summary>
        /// Starts one the several services.
        /// </summary>
        /// <param name="service">Service to start to perfom.</param>
        /// <param name="paper">Paper to perform the service.</param>
        /// <returns>Gets error info wether the service started.</returns>
        public HPCCError StartColorCenterService(HPCCPaperServiceType service, HPCCPaper paper)
        {
            return this.StartColorCenterService(service, paper, false);
        }

        /// <summary>
        /// Starts one the several services.
        /// </summary>
        /// <param name="service">Service to start to perfom.</param>
        /// <param name="paper">Paper to perform the service.</param>
        /// <param name="glossEnhancer">true if GlossEnhancer is on, false otherwise.</param>
        /// <returns>Gets error info wether the service started.</returns>
        public HPCCError StartColorCenterService(HPCCPaperServiceType service, HPCCPaper paper, bool glossEnhancer)
        {
            HPCCError result = HPCCError.Success;

            // Service types without a case fall through and return Ok without doing anything.
            switch (service)
            {
                case HPCCPaperServiceType.UpdatePapersList:
                    // Papers are loaded before categories. Only the category result is kept, and
                    // both fake steps always return Ok. The caller's thread is blocked for 5000 ms
                    // plus 5000 ms, 10 s in all.
                    result = this.UpdatePapers();
                    result = this.UpdatePapersCategories();
                    break;
                case HPCCPaperServiceType.SaveInfoPaperProperties:
                    result = this.SavePaperProperties(ParserToPaperColorCenter(paper));
                    break;
                case HPCCPaperServiceType.RestorePaperProperties:
                    result = this.RestorePaperProperties(ParserToPaperColorCenter(paper));
                    break;
                case HPCCPaperServiceType.LaunchCalibratePaper:
                    result = this.StartCalibratePaper(ParserToPaperColorCenter(paper));
                    break;
                case HPCCPaperServiceType.LaunchProfilePaper:
                    // Setting Printing before profiling skips the Unknown step. With 4000 ms ticks
                    // the first tick shows Drying at 40, and Finished comes after four ticks,
                    // about 16 s.
                    this.ProcessStatus = HPCCProcessStatus.Printing;
                    result = this.StartProfilePaper(ParserToPaperColorCenter(paper), glossEnhancer);
                    break;
                case HPCCPaperServiceType.CancelCurrentProcess:
                    result = this.CancelCurrentProcess();
                    break;
                case HPCCPaperServiceType.RemoveSelectedPaper:
                    result = this.RemoveSelectedPaper(ParserToPaperColorCenter(paper));
                    break;
                case HPCCPaperServiceType.ExportIccProfileProperties:
                    result = this.ExportProfileProperties(ParserToPaperColorCenter(paper));
                    break;
                case HPCCPaperServiceType.ImportIccProfileProperties:
                    result = this.ImportProfileProperties(ParserToPaperColorCenter(paper));
                    break;
                case HPCCPaperServiceType.RestoreGlossEnhancerOnProfileProperties:
                // Both gloss enhancer restore kinds share one handler. The on or off choice comes
                // only from the glossEnhancer argument, not from the service type.
                case HPCCPaperServiceType.RestoreGlossEnhancerOffProfileProperties:
                    result = this.RestoreProfileProperties(ParserToPaperColorCenter(paper), glossEnhancer);
                    break;
                case HPCCPaperServiceType.SynchronizePaperPresets:
                    result = this.SynchronizePaperPresets();
                    break;
            }

            return result;
        }
        #endregion Starts Service according to the kind of service required indicating the paper.

        #region Service to obtain the categories of all papers.

        /// <summary>
        /// Update paper categories.
        /// </summary>
        /// <returns>Gets error info wether the paper categories were updated.</returns>
        public HPCCError UpdatePapersCategories()
        {
            HPCCError result = HPCCError.Success;
            Collection<string> categories = new Collection<string>();
            categories.Add("Custom Paper");
            categories.Add("Photo Paper");
            categories.Add("Bond and Coated Paper");
            categories.Add("Film");
            categories.Add("Self-Adhesive material");
            // The categories collection is replaced, so earlier references to PaperCategories keep
            // the old table.
            this.PaperCategories = categories;
            
            // The fake wait blocks the calling thread, ten sleeps of 500 ms for 5000 ms in all.
            // Calling it on the UI thread freezes the interface for that time.
            this.maxMilliseconds = 0;
            while (this.maxMilliseconds < 5000)
            {
                System.Threading.Thread.Sleep(500);
                this.maxMilliseconds += 500;
            }

            return result;
        }
        #endregion Service to obtain the categories of all papers.

        #region Service to update the list of papers of color center.

        /// <summary>
        /// Update paper list.
        /// </summary>
        /// <returns>Gets error info wether the paper list was updated.</returns>
        public HPCCError UpdatePapers()
        {
            HPCCError result = HPCCError.Success;
            Collection<HPCCPaper> papers = new Collection<HPCCPaper>();
            papers.Add(new HPCCPaper("1000", "Bond and Coated Paper", "BOND_AND_COATED_PAPER", "Plain paper", true, false, true, false, true, false, 50, 25, 0, false, HPCCCalibrationType.Recommended, "11-11-2011", true, true, 0, false, 0, HPCCDryTimePreset.DryTimeAutomatic, "1", new Collection<HPCCProfile>(), string.Empty, false, HPCCPaperThicknessType.Normal, false, HPCCStarwheelType.Down, HPCCStarwheelType.Down, false, false));
            papers.Add(new HPCCPaper("1121", "Bond and Coated Paper", "BOND_AND_COATED_PAPER", "HP Super Heavyweight Plus Matte Paper", true, false, true, false, true, false, 100, 25, 0, false, HPCCCalibrationType.Ok, "11-04-2013", true, false, 0, false, 0, HPCCDryTimePreset.DryTimeAutomatic, "1", new Collection<HPCCProfile>(), string.Empty, false, HPCCPaperThicknessType.Normal, false, HPCCStarwheelType.Down, HPCCStarwheelType.Down, false, false));
            papers.Add(new HPCCPaper("1221", "Bond and Coated Paper", "BOND_AND_COATED_PAPER", "HP Recycled Bond Paper", true, false, true, false, true, false, 50, 33, 5, true, HPCCCalibrationType.Ok, "11-04-2013", true, false, 0, false, 0, HPCCDryTimePreset.DryTimeAutomatic, "1", new Collection<HPCCProfile>(), string.Empty, false, HPCCPaperThicknessType.Normal, false, HPCCStarwheelType.Down, HPCCStarwheelType.Down, false, false));
            papers.Add(new HPCCPaper("1111", "Bond and Coated Paper", "BOND_AND_COATED_PAPER", "HP Heavyweight Coated Paper Gloss Satin Plus Matte Polypropylene Paper", false, false, false, false, false, false, 100, 68, -5, true, HPCCCalibrationType.Obsolete, "03-11-2010", true, false, 0, false, 0, HPCCDryTimePreset.DryTimeAutomatic, "1", new Collection<HPCCProfile>(), string.Empty, false, HPCCPaperThicknessType.Normal, false, HPCCStarwheelType.Down, HPCCStarwheelType.Down, false, false));
            papers.Add(new HPCCPaper("2000", "Photo Paper", "PHOTO_PAPER", "Photo Gloss Paper", true, false, true, false, true, false, 150, 79, -1, true, HPCCCalibrationType.Recommended, "11-11-2011", true, false, 0, false, 0, HPCCDryTimePreset.DryTimeAutomatic, "1", new Collection<HPCCProfile>(), string.Empty, false, HPCCPaperThicknessType.Normal, false, HPCCStarwheelType.Down, HPCCStarwheelType.Down, false, false));
            papers.Add(new HPCCPaper("2010", "Photo Paper", "PHOTO_PAPER", "Photo Semi-Gloss/Satin Paper", false, false, false, false, false, false, 150, 0, 3, false, HPCCCalibrationType.Obsolete, "03-11-2010", true, false, 0, false, 0, HPCCDryTimePreset.DryTimeAutomatic, "1", new Collection<HPCCProfile>(), string.Empty, false, HPCCPaperThicknessType.Normal, false, HPCCStarwheelType.Down, HPCCStarwheelType.Down, false, false));
            papers.Add(new HPCCPaper("2020", "Photo Paper", "PHOTO_PAPER", "Photo Matte Paper", false, false, false, false, false, false, 50, 99, 1, false, HPCCCalibrationType.NotSupported, "01-01-0001", true, false, 0, false, 0, HPCCDryTimePreset.DryTimeAutomatic, "1", new Collection<HPCCProfile>(), string.Empty, false, HPCCPaperThicknessType.Normal, false, HPCCStarwheelType.Down, HPCCStarwheelType.Down, false, false));
            papers.Add(new HPCCPaper("2011", "Photo Paper", "PHOTO_PAPER", "HP Premium Instant-dry Satin Photo Paper", false, false, false, false, false, false, 50, 99, 1, false, HPCCCalibrationType.NotSupported, "01-01-0001", true, false, 0, false, 0, HPCCDryTimePreset.DryTimeAutomatic, "1", new Collection<HPCCProfile>(), string.Empty, false, HPCCPaperThicknessType.Normal, false, HPCCStarwheelType.Down, HPCCStarwheelType.Down, false, false));
            papers.Add(new HPCCPaper("5110", "Self-Adhesive material", "SELF_ADHESIVE_MATERIAL", "Adhesive Polypropylene Matte", false, false, false, false, false, false, 50, 99, 1, false, HPCCCalibrationType.Obsolete, "03-11-2010", true, false, 0, false, 0, HPCCDryTimePreset.DryTimeAutomatic, "1", new Collection<HPCCProfile>(), string.Empty, false, HPCCPaperThicknessType.Normal, false, HPCCStarwheelType.Down, HPCCStarwheelType.Down, false, false));
            papers.Add(new HPCCPaper("5130", "Self-Adhesive material", "SELF_ADHESIVE_MATERIAL", "Adhesive Vinyl", false, false, false, false, false, false, 50, 99, 1, false, HPCCCalibrationType.Obsolete, "03-11-2010", true, false, 0, false, 0, HPCCDryTimePreset.DryTimeAutomatic, "1", new Collection<HPCCProfile>(), string.Empty, false, HPCCPaperThicknessType.Normal, false, HPCCStarwheelType.Down, HPCCStarwheelType.Down, false, false));
            papers.Add(new HPCCPaper("5120", "Self-Adhesive material", "SELF_ADHESIVE_MATERIAL", "Adhesive Paper", false, false, false, false, false, false, 50, 99, 1, false, HPCCCalibrationType.Recommended, "11-11-2011", true, false, 0, false, 0, HPCCDryTimePreset.DryTimeAutomatic, "1", new Collection<HPCCProfile>(), string.Empty, false, HPCCPaperThicknessType.Normal, false, HPCCStarwheelType.Down, HPCCStarwheelType.Down, false, false));
            papers.Add(new HPCCPaper("5140", "Self-Adhesive material", "SELF_ADHESIVE_MATERIAL", "Adhesive Polypropylene Gloss", false, false, false, false, false, false, 50, 99, 1, false, HPCCCalibrationType.Ok, "11-04-2013", true, false, 0, false, 0, HPCCDryTimePreset.DryTimeAutomatic, "1", new Collection<HPCCProfile>(), string.Empty, false, HPCCPaperThicknessType.Normal, false, HPCCStarwheelType.Down, HPCCStarwheelType.Down, false, false));
            // The whole collection is replaced instead of being edited in place. Anyone holding
            // the old Papers reference keeps the old list.
            this.Papers = papers;

            // Same blocking wait of ten 500 ms sleeps, 5 s, after the list has already been
            // replaced.
            this.maxMilliseconds = 0;
            while (this.maxMilliseconds < 5000)
            {
                System.Threading.Thread.Sleep(500);
                this.maxMilliseconds += 500;
            }

            return result;
        }
        #endregion Service to update the list of papers of color center.

        #region Service to save the paper properties.

        /// <summary>
        /// Save paper properties using the one indicated as parameter.
        /// </summary>
        /// <param name="paper">Parameter to save color center properties.</param>
        /// <returns>Gets error info wether the color center paper properties were saved.</returns>
        public HPCCError SavePaperProperties(Paper paper)
        {
            // A null paper is swapped for an empty one, so the method never fails on null input
            // and always returns Ok.
            if (null == paper)
            {
                paper = new Paper();
            }

            this.maxMilliseconds = 0;
            while (this.maxMilliseconds < 5000)
            {
                System.Threading.Thread.Sleep(500);
                this.maxMilliseconds += 500;
            }

            return HPCCError.Success;
        }

        /// <summary>
        /// Save paper properties in a paper with the id passed as parameter.
        /// </summary>
        /// <param name="newMediaId">Identifier of the paper to save.</param>
        /// <returns>Gets error info wether the color center paper properties were saved.</returns>
        public HPCCError SavePaperInRegistry(string newMediaId)
        {
            // The media id is ignored. The call always blocks for 5 s and returns Ok.
            this.maxMilliseconds = 0;
            while (this.maxMilliseconds < 5000)
            {
                System.Threading.Thread.Sleep(500);
                this.maxMilliseconds += 500;
            }

            return HPCCError.Success;
        }
        #endregion Service to save the paper properties.

        #region Service to restore the paper properties.

        /// <summary>
        /// Restore a paper, to be called in the UI thread.
        /// </summary>
        /// <param name="paper">Parameter to restore color center properties.</param>
        /// <returns>Gets error info wether the color center paper properties were restored.</returns>
        public HPCCError RestorePaperProperties(Paper paper)
        {
            // Despite the summary, nothing here checks which thread is calling. The wait blocks
            // whichever thread calls for 5 s.
            if (null == paper)
            {
                paper = new Paper();
            }

            this.maxMilliseconds = 0;
            while (this.maxMilliseconds < 5000)
            {
                System.Threading.Thread.Sleep(500);
                this.maxMilliseconds += 500;
            }

            return HPCCError.Success;
        }
        #endregion Service to restore the paper properties.

        #region Service to calibrate a paper.

        /// <summary>
        /// Start the paper calibration with the paper.
        /// </summary>
        /// <param name="paper">Paper to calibrate.</param>
        /// <returns>Gets error info wether the color center paper was calibrated.</returns>
        public HPCCError StartCalibratePaper(Paper paper)
        {
            if (null == paper)
            {
                paper = new Paper();
            }

            this.maxMilliseconds = 0;
            // Calibration waits only two sleeps of 500 ms, 1 s, so the call returns quickly and
            // the timer-driven status carries the rest of the simulated progress.
            while (this.maxMilliseconds < 1000)
            {
                System.Threading.Thread.Sleep(500);
                this.maxMilliseconds += 500;
            }

            return HPCCError.Success;
        }
        #endregion Service to calibrate a paper.

        #region Service to profile a paper.

        /// <summary>
        /// Start the paper profiling with the paper.
        /// </summary>
        /// <param name="paper">Paper to profile.</param>
        /// <param name="glossEnhancer">true if GlossEnhancer is on, false otherwise.</param>
        /// <returns>Gets error info wether the color center paper was profiled.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "glossEnhancer", Justification = "It's okay to mantain similarity with the original class.")]
        public HPCCError StartProfilePaper(Paper paper, bool glossEnhancer)
        {
            if (null == paper)
            {
                paper = new Paper();
            }

            this.maxMilliseconds = 0;
            // Profiling waits two sleeps of 500 ms, 1 s. The gloss enhancer flag has no effect on
            // the outcome.
            while (this.maxMilliseconds < 1000)
            {
                System.Threading.Thread.Sleep(500);
                this.maxMilliseconds += 500;
            }

            return HPCCError.Success;
        }
        #endregion Service to profile a paper.

        #region Service to cancel the current running process.

        /// <summary>
        /// Cancel the current running service.
        /// </summary>
        /// <returns>Gets error info wether the color center paper was restored.</returns>
        public HPCCError CancelCurrentProcess()
        {
            this.maxMilliseconds = 0;
            // The fake cancel blocks for four 500 ms sleeps, 2 s. It does not reset ProcessStatus
            // or ProgressPercentage, so timer ticks keep advancing the status.
            while (this.maxMilliseconds < 2000)
            {
                System.Threading.Thread.Sleep(500);
                this.maxMilliseconds += 500;
            }

            return HPCCError.Success;
        }
        #endregion Service to cancel the current running process.

        #region Service to remove a paper.

        /// <summary>
        /// Removes a paper from HPCC papers list and from the registry.
        /// </summary>
        /// <param name="paper">Paper to remove the color center properties.</param>
        /// <returns>Gets error info wether the paper color center paper was removed.</returns>
        public HPCCError RemoveSelectedPaper(Paper paper)
        {
            if (null == paper)
            {
                paper = new Paper();
            }

            this.maxMilliseconds = 0;
            // The paper is not removed from Papers. The call only blocks for four 500 ms sleeps, 2
            // s, and returns Ok.
            while (this.maxMilliseconds < 2000)
            {
                System.Threading.Thread.Sleep(500);
                this.maxMilliseconds += 500;
            }

            return HPCCError.Success;
        }
        #endregion Service to remove a paper.

        #region Service to export the profile properties.

        /// <summary>
        /// Export properties.
        /// </summary>
        /// <param name="paper">Paper from which the properties are to export.</param>
        /// <returns>Gets error info wether the profile properties were exported.</returns>
        public HPCCError ExportProfileProperties(Paper paper)
        {
            if (null == paper)
            {
                paper = new Paper();
            }

            this.maxMilliseconds = 0;
            while (this.maxMilliseconds < 5000)
            {
                System.Threading.Thread.Sleep(500);
                this.maxMilliseconds += 500;
            }

            return HPCCError.Success;
        }
        #endregion Service to export the profile properties.

        #region Service to import the profile properties.

        /// <summary>
        /// Import properties.
        /// </summary>
        /// <param name="paper">Paper from which the properties are to import.</param>
        /// <returns>Gets error info wether the profile properties were imported.</returns>
        public HPCCError ImportProfileProperties(Paper paper)
        {
            if (null == paper)
            {
                paper = new Paper();
            }

            this.maxMilliseconds = 0;
            while (this.maxMilliseconds < 5000)
            {
                System.Threading.Thread.Sleep(500);
                this.maxMilliseconds += 500;
            }

            return HPCCError.Success;
        }
        #endregion Service to import the profile properties.

        #region Service to restore the profile properties.

        /// <summary>
        /// Restore the profile properties according to the gloss enhancer on/off kind of profile.
        /// </summary>
        /// <param name="paper">Paper from which the profile properties are to restore.</param>
        /// <param name="glossEnhancer">true if GlossEnhancer is on, false otherwise.</param>
        /// <returns>Gets error info wether the paper profile properties were restored.</returns>
        public HPCCError RestoreProfileProperties(Paper paper, bool glossEnhancer)
        {
            if (null == paper)
            {
                paper = new Paper();
            }

            this.maxMilliseconds = 0;
            while (this.maxMilliseconds < 5000)
            {
                System.Threading.Thread.Sleep(500);
                this.maxMilliseconds += 500;
            }

            return HPCCError.Success;
        }
        #endregion Service to restore the profile properties.

        #region Service to Serialize an ICC profile.

        /// <summary>
        /// Serialize an ICC profile.
        /// </summary>
        /// <param name="sourcePath">The path from which is to serialize the ICC profile.</param>
        /// <param name="endPath">The path in which to serialize the ICC profile.</param>
        /// <returns>Gets error info wether the ICC profile was serialized.</returns>
        public HPCCError SerializeIccProfile(string sourcePath, string endPath)
        {
            // No file is read or written. Both paths are ignored and the call blocks for 5 s.
            this.maxMilliseconds = 0;
            while (this.maxMilliseconds < 5000)
            {
                System.Threading.Thread.Sleep(500);
                this.maxMilliseconds += 500;
            }

            return HPCCError.Success;
        }
        #endregion Service to Serialize an ICC profile.

        #region Service to synchronize the paper presets.

        /// <summary>
        /// Update the paper list, with the information that should be in the xml but it is not, or it is inconsistent.
        /// </summary>
        /// <returns>Gets error info wether the paper preset was updated.</returns>
        public HPCCError SynchronizePaperPresets()
        {
            // The list is not changed and SynchronizationCanceled is not consulted, so the call
            // always runs the full 5 s.
            this.maxMilliseconds = 0;
            while (this.maxMilliseconds < 5000)
            {
                System.Threading.Thread.Sleep(500);
                this.maxMilliseconds += 500;
            }

            return HPCCError.Success;
        }
        #endregion Service to synchronize the paper presets.

        #region Methods called to generate the correct call to the service to obtain the HPCCError.

        /// <summary>
        /// Parse from TR Paper to Model Paper.
        /// </summary>
        /// <param name="paper"> Object of the type HPCCPaper to know the state of the element to save at the color center. </param>
        /// <returns> Returns the Paper to send at the color center or send null to the color center if paper is null. </returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "dll, reviewed. It is OK")]
        private static CCServices.Model.Paper ParserToPaperColorCenter(HPCCPaper paper)
        {
            // A null paper still yields a new, empty Paper and never null. This is why the
            // paper-taking services always receive an object when called through
            // StartColorCenterService.
            CCServices.Model.Paper pap = new CCServices.Model.Paper();
            if (null != paper)
            {
                pap.PaperId = paper.PaperId;

                pap.PaperCategory = paper.PaperCategory;
                pap.PaperType = paper.PaperType;
                pap.XCutter = paper.XCutter;
                pap.XCutterCanChange = paper.XCutterCanChange;
                pap.XCutterSupported = paper.XCutterSupported;
                pap.YCutter = paper.YCutter;
                pap.YCutterCanChange = paper.YCutterCanChange;
                pap.YCutterSupported = paper.YCutterSupported;
                pap.DryTime = paper.DryTime;
                pap.GlobalInkLimit = paper.GlobalInkLimit;
                pap.PaperAdvance = paper.PaperAdvance;
                pap.PaperAdvanceSpecified = paper.PaperAdvanceSpecified;
                pap.CalibrationType = (CCServices.Model.CalibrationType)paper.CalibrationType;
                // ParseExact needs the date as day-month-year with two-digit day and month and a
                // four-digit year, in the invariant culture. Any other layout throws
                // FormatException and a null date throws ArgumentNullException, so every fixed
                // paper keeps its calibration date in "dd-MM-yyyy".
                pap.CalibrationDate = DateTime.ParseExact(paper.CalibrationDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                if (null != paper.Profile && paper.Profile.Count > 0)
                {
                    CCServices.Model.PaperProfile profile = new CCServices.Model.PaperProfile();
                    // Only the first profile in the list is carried over, and only its profiling
                    // date. That date must follow the same "dd-MM-yyyy" layout as the calibration
                    // date or the parse throws.
                    profile.ProfilingDate = DateTime.ParseExact(paper.Profile[0].ProfilingDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    pap.Profile.Add(profile);
                }
            }

            return pap;
        }
        #endregion Methods called to generate the correct call to the service to obtain the HPCCError.

        /// <summary>
        /// Begin to update constantly the color center status.
        /// </summary>
        public void StartUpdateColorCenterStatusTimer()
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread. The status changes and
            // the events below therefore run off the WPF dispatcher thread, and UI subscribers
            // must marshal back to it themselves.
            this.updateColorCenterStatusTimer.Interval = BackgroundColorCenterUpdateInterval;
            // The Elapsed handler is removed before being added, so repeated calls keep a single
            // handler and every tick advances the status once.
            this.updateColorCenterStatusTimer.Elapsed -= new ElapsedEventHandler(this.UpdateColorCenterStatusTimedEvent);
            this.updateColorCenterStatusTimer.Elapsed += new ElapsedEventHandler(this.UpdateColorCenterStatusTimedEvent);
            this.updateColorCenterStatusTimer.Start();
        }

        /// <summary>
        /// Begin to update constantly the printer status.
        /// </summary>
        public void StartUpdatePrinterStatusTimer()
        {
            // With a 3000 ms interval the printer events arrive on pool threads on a different
            // rhythm from the 4000 ms status ticks.
            this.updatePrinterStatusTimer.Interval = BackgroundPrinterUpdateInterval;
            // The handler is removed before being added, as with the colour center timer, so
            // repeated starts keep a single handler.
            this.updatePrinterStatusTimer.Elapsed -= new ElapsedEventHandler(this.UpdatPrinterStatusTimedEvent);
            this.updatePrinterStatusTimer.Elapsed += new ElapsedEventHandler(this.UpdatPrinterStatusTimedEvent);
            this.updatePrinterStatusTimer.Start();
        }

        /// <summary>
        /// Stop to update the color center process status.
        /// </summary>
        public void StopUpdateColorCenterStatusTimer()
        {
            // Stopping leaves the handler attached, and a later start keeps it as the only one.
            this.updateColorCenterStatusTimer.Stop();
        }

        /// <summary>
        /// Stop to update the printer status.
        /// </summary>
        public void StopUpdatePrinterStatusTimer()
        {
            this.updatePrinterStatusTimer.Stop();
        }

        /// <summary>
        /// Launch the event that indicates that the color center status has updated, calling everyone in the event not null.
        /// </summary>
        public void LaunchColorCenterProcessEvent()
        {
            // Handlers run synchronously on the calling thread. When called from a timer tick,
            // that is a thread-pool thread.
            if (this.ColorCenterProcessStatusChanged != null)
            {
                System.EventArgs e = new System.EventArgs();
                this.ColorCenterProcessStatusChanged(this, e);
            }
        }

        /// <summary>
        /// Launch the event that indicates that the printer information has updated, calling evryone in the event not null.
        /// </summary>
        public void LaunchUpdatePrinterEvent()
        {
            if (this.UpdatePrinterStatusChanged != null)
            {
                System.EventArgs e = new System.EventArgs();
                this.UpdatePrinterStatusChanged(this, e);
            }
        }

        /// <summary>
        /// Launch the event that all the papers have been updated, calling evryone in the event not null.
        /// </summary>
        public void LaunchUpdatePapersProcessFinishedEvent()
        {
            if (this.UpdatePapersProcessFinished != null)
            {
                System.EventArgs e = new System.EventArgs();
                this.UpdatePapersProcessFinished(this, e);
            }
        }

        /// <summary>
        /// Launch the event of the paper synchronization process, calling everyone in the event not null.
        /// </summary>
        public void LaunchSynchronizePaperProcessEvent()
        {
            // Handlers run synchronously on the caller's thread. Nothing in this class calls this
            // method itself.
            if (null != this.SynchronizePaperProcess)
            {
                System.EventArgs e = new System.EventArgs();
                this.SynchronizePaperProcess(this, e);
            }
        }

        /// <summary>
        /// Cancels the paper synchronization.
        /// </summary>
        public void CancelSynchronizationProcess()
        {
            // Only the flag is set. Nothing in this class reads it or clears it again, so it stays
            // true once set.
            this.SynchronizationCanceled = true;
        }

        /// <summary>
        /// This method is called every time the timer interval expires (xx seconds) 
        /// so the status of the process must be verified and the flag changed where appropriate.
        /// </summary>
        /// <param name="sender">Event producer.</param>
        /// <param name="e">Information about the event producer.</param>
        private void UpdateColorCenterStatusTimedEvent(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The status is advanced before subscribers are told, so handlers read the new status
            // and percentage.
            this.UpdateToCurrentStatus();
            this.LaunchColorCenterProcessEvent();
        }

        /// <summary>
        /// Update printer status.
        /// </summary>
        /// <param name="sender">The object that is the source of the event (This object is not used in this method).</param>
        /// <param name="e">The argument that contains the information related to the event.</param>
        private void UpdatPrinterStatusTimedEvent(object sender, ElapsedEventArgs e)
        {
            // Printer events are raised only after SetupColorCenter has provided a device, so
            // early ticks stay silent.
            if (null != this.printerDevice)
            {
                this.LaunchUpdatePrinterEvent();
            }
        }

        /// <summary>
        /// Updates the process status and progress bar if is running any process.
        /// </summary>
        public void UpdateToCurrentStatus()
        {
            // Each tick moves the status one step through Unknown, Printing, Drying,
            // PreparingToScan, Scanning and Finished, raising progress by 20 each time. Starting
            // from Unknown, five ticks of 4000 ms reach Finished and 100 after about 20 s.
            // Finished and any other status are left unchanged, so ticks after completion do
            // nothing.
            switch (this.ProcessStatus)
            {
                case HPCCProcessStatus.Unknown:
                    this.ProcessStatus = HPCCProcessStatus.Printing;
                    this.ProgressPercentage = 20;
                    break;
                case HPCCProcessStatus.Printing:
                    this.ProcessStatus = HPCCProcessStatus.Drying;
                    this.ProgressPercentage = 40;
                    break;
                case HPCCProcessStatus.Drying:
                    this.ProcessStatus = HPCCProcessStatus.PreparingToScan;
                    this.ProgressPercentage = 60;
                    break;
                case HPCCProcessStatus.PreparingToScan:
                    this.ProcessStatus = HPCCProcessStatus.Scanning;
                    this.ProgressPercentage = 80;
                    break;
                case HPCCProcessStatus.Scanning:
                    this.ProcessStatus = HPCCProcessStatus.Finished;
                    this.ProgressPercentage = 100;
                    break;
            }
        }
    }
}
