namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Type for contain all information of printers papers list from file internal.
    /// </summary>
    public class HPCCPaper
    {
        /// <summary>
        /// Accessor to paper ID.
        /// </summary>
        private string paperId;

        /// <summary>
        /// Paper category name.
        /// </summary>
        private string paperCategory;

        /// <summary>
        /// Paper category ID.
        /// </summary>
        private string paperCategoryId;

        /// <summary>
        /// Inner paper type ID.
        /// </summary>
        private string paperType;

        /// <summary>
        /// HPCCPaper X Cut Can Change.
        /// </summary>
        private bool xCutterCanChange;

        /// <summary>
        /// HPCCPaper Y Cut Can Change.
        /// </summary>
        private bool yCutterCanChange;

        /// <summary>
        /// HPCCPaper X Cutter.
        /// </summary>
        private bool xCutter;

        /// <summary>
        /// HPCCPaper Y Cutter.
        /// </summary>
        private bool yCutter;

        /// <summary>
        /// HPCCPaper X Cutter Supported.
        /// </summary>
        private bool xCutterSupported;

        /// <summary>
        /// HPCCPaper Y Cutter Supported.
        /// </summary>
        private bool yCutterSupported;

        /// <summary>
        /// Accessor to drying time in seconds.
        /// </summary>
        /// <remarks>
        /// Accessor to drying time in seconds.
        /// </remarks>
        private int dryTime;

        /// <summary>
        /// HPCCPaper Global Ink Limit.
        /// </summary>
        private int globalInkLimit;

        /// <summary>
        /// HPCCPaper Paper Advance.
        /// </summary>
        private int paperAdvance;

        /// <summary>
        /// HPCCPaper Paper Advance Specified.
        /// </summary>
        private bool paperAdvanceSpecified;

        /// <summary>
        /// HPCCPaper Calibration Type.
        /// </summary>
        private HPCCCalibrationType calibrationType;

        /// <summary>
        /// HPCCPaper Calibration Date.
        /// </summary>
        private string calibrationDate;
        
        /// <summary>
        /// HPCCPaper is Selected.
        /// </summary>
        private bool isSelected;

        /// <summary>
        /// HPCCPaper Vacuum Level.
        /// </summary>
        private int vacuumLevel;

        /// <summary>
        /// HPCCPaper Vacuum Level Specified.
        /// </summary>
        private bool vacuumLevelSpecified;

        /// <summary>
        /// HPCCPaper Drying Seconds.
        /// </summary>
        private int dryingSeconds;

        /// <summary>
        /// HPCCPaper Drying Time Preset.
        /// </summary>
        private HPCCDryTimePreset dryTimePreset;

        /// <summary>
        /// HPCCPaper Version.
        /// </summary>
        private string version;

        /// <summary>
        /// HPCCPaper Profiling Supported.
        /// </summary>
        private bool profilingSupported;

        /// <summary>
        /// HPCCPaper Profile.
        /// </summary>
        private Collection<HPCCProfile> profile = new Collection<HPCCProfile>();

        /// <summary>
        /// HPCCPaper Original Paper Id.
        /// </summary>
        private string originalPaperId;

        /// <summary>
        /// HPCCPaper Gloss Enhancer Supported“.
        /// </summary>
        private bool glossEnhancerSupported;

        /// <summary>
        /// Paper Thickness.
        /// </summary>
        private HPCCPaperThicknessType paperThickness;

        /// <summary>
        /// HPCCPaper Paper Thickness Specified.
        /// </summary>
        private bool paperThicknessSpecified;

        /// <summary>
        /// HPCCPaper Starwheel Sheet.
        /// </summary>
        private HPCCStarwheelType starwheelSheet;

        /// <summary>
        /// HPCCPaper Starwheel Roll.
        /// </summary>
        private HPCCStarwheelType starwheelRoll;

        /// <summary>
        /// HPCCPaper Starwheel Roll Specified.
        /// </summary>
        private bool starwheelRollSpecified;

        /// <summary>
        /// HPCCPaper Loaded.
        /// </summary>
        private bool loaded;

        /// <summary>
        /// Initializes a new instance of the HPCCPaper class.
        /// </summary>
        public HPCCPaper()
        {
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="paper">Object that represent the paper.</param>
        public HPCCPaper(HPCCPaper paper)
        {
            if (paper != null)
            {
                this.paperId = paper.paperId;
                this.paperCategory = paper.paperCategory;
                this.paperCategoryId = paper.paperCategoryId;
                this.paperType = paper.paperType;
                this.xCutterCanChange = paper.xCutterCanChange;
                this.yCutterCanChange = paper.yCutterCanChange;
                this.xCutter = paper.xCutter;
                this.yCutter = paper.yCutter;
                this.xCutterSupported = paper.xCutterSupported;
                this.yCutterSupported = paper.yCutterSupported;
                this.dryTime = paper.dryTime;
                this.globalInkLimit = paper.globalInkLimit;
                this.paperAdvance = paper.paperAdvance;
                this.paperAdvanceSpecified = paper.paperAdvanceSpecified;
                this.calibrationType = paper.calibrationType;
                this.calibrationDate = paper.calibrationDate;
                this.profilingSupported = paper.profilingSupported;
                this.isSelected = paper.isSelected;
                this.vacuumLevel = paper.vacuumLevel;
                this.vacuumLevelSpecified = paper.vacuumLevelSpecified;
                this.dryingSeconds = paper.dryingSeconds;
                this.dryTimePreset = paper.dryTimePreset;
                this.version = paper.version;
                this.profile = paper.profile == null ? null : new Collection<HPCCProfile>(new List<HPCCProfile>(paper.profile));
                this.originalPaperId = paper.originalPaperId;
                this.glossEnhancerSupported = paper.glossEnhancerSupported;
                this.paperThickness = paper.paperThickness;
                this.paperThicknessSpecified = paper.paperThicknessSpecified;
                this.starwheelSheet = paper.starwheelSheet;
                this.starwheelRoll = paper.starwheelRoll;
                this.starwheelRollSpecified = paper.starwheelRollSpecified;
                this.loaded = paper.loaded;
            }
        }

        /// <summary>
        /// Initializes a new instance of the HPCCPaper class.
        /// </summary>
        /// <param name="paperId">Paper Id.</param>
        /// <param name="paperCategory">Paper Category.</param>
        /// <param name="paperCategoryId">Paper Category Id.</param>
        /// <param name="paperType">Paper Type.</param>
        /// <param name="xCutterCanChange">X Cut Can Change.</param>
        /// <param name="yCutterCanChange">Y Cut Can Change.</param>
        /// <param name="xCutter">X Cutter.</param>
        /// <param name="yCutter">Y Cutter.</param>
        /// <param name="xCutterSupported">X Cutter Supported.</param>
        /// <param name="yCutterSupported">Y Cutter Supported.</param>
        /// <param name="dryTime">Drying time.</param>
        /// <param name="globalInkLimit">Global Ink Limit.</param>
        /// <param name="paperAdvance">Paper Advance.</param>
        /// <param name="paperAdvanceSpecified">Paper Advance Specified.</param>
        /// <param name="calibrationType">Paper Calibration Type.</param>
        /// <param name="calibrationDate">Paper Calibration Date.</param>
        /// <param name="profilingSupported">Paper Profiling Supported.</param>
        /// <param name="isSelected">Paper is Selected.</param>
        /// <param name="vacuumLevel">Paper Vacuum Level.</param>
        /// <param name="vacuumLevelSpecified">Paper Vacuum Level Specified.</param>
        /// <param name="dryingSeconds">Paper Drying Seconds.</param>
        /// <param name="dryTimePreset">Paper Drying Time Preset.</param>
        /// <param name="version">Paper Version.</param>
        /// <param name="profile">Paper Profile.</param>
        /// <param name="originalPaperId">Paper Original Paper Id.</param>
        /// <param name="glossEnhancerSupported">Paper Gloss Enhancer Supported.</param>
        /// <param name="paperThickness">Paper Thickness.</param>
        /// <param name="paperThicknessSpecified">Paper Thickness Specified.</param>
        /// <param name="starwheelSheet">Paper Starwheel Sheet.</param>
        /// <param name="starwheelRoll">Paper Starwheel Roll.</param>
        /// <param name="starwheelRollSpecified">Paper Starwheel Roll Specified.</param>
        /// <param name="loaded">If the sheet is loaded.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "Reviewed, it's ok.")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "Reviewed, it's ok.")]
        public HPCCPaper(
            string paperId, 
            string paperCategory, 
            string paperCategoryId, 
            string paperType, 
            bool xCutterCanChange, 
            bool yCutterCanChange, 
            bool xCutter, 
            bool yCutter, 
            bool xCutterSupported, 
            bool yCutterSupported, 
            int dryTime, 
            int globalInkLimit, 
            int paperAdvance, 
            bool paperAdvanceSpecified, 
            HPCCCalibrationType calibrationType, 
            string calibrationDate, 
            bool profilingSupported, 
            bool isSelected, 
            int vacuumLevel, 
            bool vacuumLevelSpecified, 
            int dryingSeconds, 
            HPCCDryTimePreset dryTimePreset,             
            string version, 
            Collection<HPCCProfile> profile, 
            string originalPaperId, 
            bool glossEnhancerSupported, 
            HPCCPaperThicknessType paperThickness, 
            bool paperThicknessSpecified, 
            HPCCStarwheelType starwheelSheet, 
            HPCCStarwheelType starwheelRoll, 
            bool starwheelRollSpecified, 
            bool loaded)
        {
            this.paperId = paperId;
            this.paperCategory = paperCategory;
            this.paperCategoryId = paperCategoryId;
            this.paperType = paperType;
            this.xCutterCanChange = xCutterCanChange;
            this.yCutterCanChange = yCutterCanChange;
            this.xCutter = xCutter;
            this.yCutter = yCutter;
            this.xCutterSupported = xCutterSupported;
            this.yCutterSupported = yCutterSupported;
            this.dryTime = dryTime;
            this.globalInkLimit = globalInkLimit;
            this.paperAdvance = paperAdvance;
            this.paperAdvanceSpecified = paperAdvanceSpecified;
            this.calibrationType = calibrationType;
            this.calibrationDate = calibrationDate;
            this.profilingSupported = profilingSupported;
            this.isSelected = isSelected;
            this.vacuumLevel = vacuumLevel;
            this.vacuumLevelSpecified = vacuumLevelSpecified;
            this.dryingSeconds = dryingSeconds;
            this.dryTimePreset = dryTimePreset;
            this.version = version;
            this.profile = profile;
            this.originalPaperId = originalPaperId;
            this.glossEnhancerSupported = glossEnhancerSupported;
            this.paperThickness = paperThickness;
            this.paperThicknessSpecified = paperThicknessSpecified;
            this.starwheelSheet = starwheelSheet;
            this.starwheelRoll = starwheelRoll;
            this.starwheelRollSpecified = starwheelRollSpecified;
            this.loaded = loaded;
        }

        /// <summary>
        /// Gets or sets the PaperId.
        /// </summary>
        public string PaperId
        {
            get
            {
                return this.paperId;
            }

            set
            {
                this.paperId = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the PaperCategory.
        /// </summary>
        public string PaperCategory
        {
            get
            {
                return this.paperCategory;
            }

            set
            {
                this.paperCategory = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the PaperCategoryId.
        /// </summary>
        public string PaperCategoryId
        {
            get
            {
                return this.paperCategoryId;
            }

            set
            {
                this.paperCategoryId = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the PaperType.
        /// </summary>
        public string PaperType
        {
            get
            {
                return this.paperType;
            }

            set
            {
                this.paperType = value;
            }
        }

        /// <summary>
        /// Gets or sets the XCutterCanChange.
        /// </summary>
        public bool XCutterCanChange
        {
            get
            {
                return this.xCutterCanChange;
            }

            set
            {
                this.xCutterCanChange = value;
            }
        }

        /// <summary>
        /// Gets or sets the YCutterCanChange.
        /// </summary>
        public bool YCutterCanChange
        {
            get
            {
                return this.yCutterCanChange;
            }

            set
            {
                this.yCutterCanChange = value;
            }
        }

        /// <summary>
        /// Gets or sets the XCutter.
        /// </summary>
        public bool XCutter
        {
            get
            {
                return this.xCutter;
            }

            set
            {
                this.xCutter = value;
            }
        }

        /// <summary>
        /// Gets or sets the YCutter.
        /// </summary>
        public bool YCutter
        {
            get
            {
                return this.yCutter;
            }

            set
            {
                this.yCutter = value;
            }
        }

        /// <summary>
        /// Gets or sets the XCutterSupported.
        /// </summary>
        public bool XCutterSupported
        {
            get
            {
                return this.xCutterSupported;
            }

            set
            {
                this.xCutterSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets the YCutterSupported.
        /// </summary>
        public bool YCutterSupported
        {
            get
            {
                return this.yCutterSupported;
            }

            set
            {
                this.yCutterSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets the DryTime.
        /// </summary>
        public int DryTime
        {
            get
            {
                return this.dryTime;
            }

            set
            {
                this.dryTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the GlobalInkLimit.
        /// </summary>
        public int GlobalInkLimit
        {
            get
            {
                return this.globalInkLimit;
            }

            set
            {
                this.globalInkLimit = value;
            }
        }

        /// <summary>
        /// Gets or sets the PaperAdvance.
        /// </summary>
        public int PaperAdvance
        {
            get
            {
                return this.paperAdvance;
            }

            set
            {
                this.paperAdvance = value;
            }
        }

        /// <summary>
        /// Gets or sets the PaperAdvanceSpecified.
        /// </summary>
        public bool PaperAdvanceSpecified
        {
            get
            {
                return this.paperAdvanceSpecified;
            }

            set
            {
                this.paperAdvanceSpecified = value;
            }
        }

        /// <summary>
        /// Gets or sets the CalibrationType.
        /// </summary>
        public HPCCCalibrationType CalibrationType
        {
            get
            {
                return this.calibrationType;
            }

            set
            {
                this.calibrationType = value;
            }
        }

        /// <summary>
        /// Gets or sets the CalibrationDate.
        /// </summary>
        public string CalibrationDate
        {
            get
            {
                return this.calibrationDate;
            }

            set
            {
                this.calibrationDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the ProfilingSupported.
        /// </summary>
        public bool ProfilingSupported
        {
            get
            {
                return this.profilingSupported;
            }

            set
            {
                this.profilingSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets the IsSelected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                this.isSelected = value;
            }
        }

        /// <summary>
        /// Gets or sets the FillColor.
        /// </summary>
        public string FillColor { get; set; }

        /// <summary>
        /// Gets or sets the Status.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the VacuumLevel.
        /// </summary>
        public int VacuumLevel
        {
            get
            {
                return this.vacuumLevel;
            }

            set
            {
                this.vacuumLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets the VacuumLevelSpecified.
        /// </summary>
        public bool VacuumLevelSpecified
        {
            get
            {
                return this.vacuumLevelSpecified;
            }

            set
            {
                this.vacuumLevelSpecified = value;
            }
        }

        /// <summary>
        /// Gets or sets the DryingSeconds.
        /// </summary>
        public int DryingSeconds
        {
            get
            {
                return this.dryingSeconds;
            }

            set
            {
                this.dryingSeconds = value;
            }
        }

        /// <summary>
        /// Gets or sets the DryTimePreset.
        /// </summary>
        public HPCCDryTimePreset DryTimePreset
        {
            get
            {
                return this.dryTimePreset;
            }

            set
            {
                this.dryTimePreset = value;
            }
        }

        /// <summary>
        /// Gets or sets the Version.
        /// </summary>
        public string Version
        {
            get
            {
                return this.version;
            }

            set
            {
                this.version = value;
            }
        }

        /// <summary>
        /// Gets or sets the OriginalPaperId.
        /// </summary>
        public string OriginalPaperId
        {
            get
            {
                return this.originalPaperId;
            }

            set
            {
                this.originalPaperId = value;
            }
        }

        /// <summary>
        /// Gets or sets the GlossEnhancerSupported.
        /// </summary>
        public bool GlossEnhancerSupported
        {
            get
            {
                return this.glossEnhancerSupported;
            }

            set
            {
                this.glossEnhancerSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets the PaperThickness.
        /// </summary>
        public HPCCPaperThicknessType PaperThickness
        {
            get
            {
                return this.paperThickness;
            }

            set
            {
                this.paperThickness = value;
            }
        }

        /// <summary>
        /// Gets or sets the PaperThicknessSpecified.
        /// </summary>
        public bool PaperThicknessSpecified
        {
            get
            {
                return this.paperThicknessSpecified;
            }

            set
            {
                this.paperThicknessSpecified = value;
            }
        }

        /// <summary>
        /// Gets or sets the StarwheelSheet.
        /// </summary>
        public HPCCStarwheelType StarwheelSheet
        {
            get
            {
                return this.starwheelSheet;
            }

            set
            {
                this.starwheelSheet = value;
            }
        }

        /// <summary>
        /// Gets or sets the StarwheelRoll.
        /// </summary>
        public HPCCStarwheelType StarwheelRoll
        {
            get
            {
                return this.starwheelRoll;
            }

            set
            {
                this.starwheelRoll = value;
            }
        }

        /// <summary>
        /// Gets or sets the StarwheelRollSpecified.
        /// </summary>
        public bool StarwheelRollSpecified
        {
            get
            {
                return this.starwheelRollSpecified;
            }

            set
            {
                this.starwheelRollSpecified = value;
            }
        }

        /// <summary>
        /// Gets or sets the Loaded.
        /// </summary>
        public bool Loaded
        {
            get
            {
                return this.loaded;
            }

            set
            {
                this.loaded = value;
            }
        }

        /// <summary>
        /// Gets the Profile.
        /// </summary>
        public Collection<HPCCProfile> Profile
        {
            get
            {
                return this.profile;
            }
        }

        /// <summary>
        /// Set a object HPCCPaperProfile collection.
        /// </summary>
        /// <param name="collection">Collection for add to this class.</param>
        public void SetProfile(Collection<HPCCProfile> collection)
        {
            if (this.profile != null && !ReferenceEquals(this.profile, collection))
            {
                this.profile.Clear();
            }

            this.profile = collection;
        }
    }
}
