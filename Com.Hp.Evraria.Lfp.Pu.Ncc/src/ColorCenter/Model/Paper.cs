using System;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model
{
    /// <summary>
    /// Enumerator for Calibration Type
    /// </summary>
    public enum CalibrationType
    {
        /// <summary>
        /// It's not supported now, then there is no calibration to do
        /// </summary>
        NotSupported,

        /// <summary>
        /// "Ok" calibration exists, still valid, but there is a more recent calibration that
        /// could be performed and give slightly better results - two weeks before it becomes "obsolete"
        /// </summary>
        Obsolete,

        /// <summary>
        /// New calibration proposed
        /// </summary>
        Recommended,

        /// <summary>
        /// Calibration is in good state - between new and obsolete
        /// </summary>
        Ok
    }


    /// <summary>
    /// Enumerator for Dry type
    /// </summary>
    public enum DryTimePresetType
    {
        /// <summary>
        /// Not Used
        /// </summary>
        Reduced,

        /// <summary>
        /// Not used
        /// </summary>
        Extended,

        /// <summary>
        /// Auto and Manual carry no comments of their own; Manual is the preset under which
        /// DryingSeconds is meant to apply, going by the constructor's parameter notes.
        /// </summary>
        Auto,

        /// <summary>
        /// The five members here follow the same order as DryTimePreset (DT_R, DT_E, DT_A, DT_M,
        /// DT_N), so any conversion by ordinal depends on keeping both orders aligned.
        /// </summary>
        Manual,

        /// <summary>
        /// Indicates if the preset type is none
        /// </summary>
        None
    }

    /// <summary>
    /// Enumerator for Gloss enhancer type
    /// </summary>
    public enum GlossEnhancerType
    {
        /// <summary>
        /// Off = Ge true = -1
        /// </summary>
        Off,

        /// <summary>
        /// InkArea = Ge true = 0
        /// </summary>
        InkArea,

        /// <summary>
        /// FullPage = Ge true =1
        /// </summary>
        FullPage
    }



    /// <summary>
    /// Enumerator for paper thickness.
    /// </summary> 
    public enum PaperThicknessType
    {
        /// <summary>
        /// Low paper thickness
        /// </summary>
        Low,

        /// <summary>
        /// High paper thickness
        /// </summary>
        High
    }


    /// <summary>
    /// Enumerator containig the posible values.
    /// </summary>
    public enum StarwheelType
    {
        /// <summary>
        /// Low level
        /// </summary>
        Low,

        /// <summary>
        /// Intermediate level
        /// </summary>
        Intermediate,

        /// <summary>
        /// High level
        /// </summary>
        High

    }

    /// <summary>
    /// Class to model a Paper information.
    /// </summary>
    public class Paper
    {
        /// <summary>
        /// Plain backing fields with no validation; every property below stores whatever it is
        /// given, including null strings and negative numbers.
        /// </summary>
        string paperId;
        string paperCategory;
        string paperCategoryId;
        string paperType;
        bool xCutterCanChange;
        bool yCutterCanChange;
        bool xCutter;
        bool yCutter;
        bool xCutterSupported;
        bool yCutterSupported;
        /// <summary>
        /// dryTime and dryingSeconds are separate fields with no link enforced between them, so
        /// setting one leaves the other unchanged.
        /// </summary>
        int dryTime;
        int globalInkLimit;
        int paperAdvance;
        /// <summary>
        /// This flag pairs with paperAdvance; a zero advance cannot be told apart from an unset one
        /// unless the flag is checked.
        /// </summary>
        bool paperAdvanceSpecified;
        /// <summary>
        /// A Paper built with the default constructor starts as NotSupported, because that is the
        /// enum's first member and value 0.
        /// </summary>
        CalibrationType calibrationType;
        /// <summary>
        /// This stays at DateTime.MinValue until it is set, so a missing calibration reads as a
        /// date, not as null.
        /// </summary>
        DateTime calibrationDate;
        bool profilingSupported;
        int vacuumLevel;
        /// <summary>
        /// This pairs with vacuumLevel in the same way PaperAdvanceSpecified pairs with
        /// paperAdvance.
        /// </summary>
        bool vacuumLevelSpecified;
        int dryingSeconds;
        DryTimePresetType dryTimePresetType;
        string version;
        /// <summary>
        /// Only the default constructor relies on this empty collection; the parameterized
        /// constructor replaces it with the caller's reference, which may be null.
        /// </summary>
        Collection<PaperProfile> profile = new Collection<PaperProfile>();
        string donorId;
        bool glossEnhancerSupported;

        /// <summary>
        /// paperThickness defaults to Low (0), so paperThicknessSpecified is the only way to tell
        /// "not given" from Low.
        /// </summary>
        PaperThicknessType paperThickness;
        bool paperThicknessSpecified;

        /// <summary>
        /// StarwheelType follows the LOW, MEDIUM, HIGH order of StarWheels; the sheet values have
        /// no Specified flags, unlike the roll values.
        /// </summary>
        StarwheelType starwheelLowerSheet;
        StarwheelType starwheelHigherSheet;
        StarwheelType starwheelLowerRoll;
        StarwheelType starwheelHigherRoll;
        bool starwheelLowerRollSpecified;
        bool starwheelHigherRollSpecified;
        /// <summary>
        /// loaded changes only when a caller sets it; nothing in this class derives it.
        /// </summary>
        bool loaded;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public Paper()
        {
        }

        /// <summary>
        /// Parameterized constructor.
        /// </summary>
        /// <param name="paperId">Identifier of the media</param>
        /// <param name="paperCategory">Category the medium is assigned to, e.g. user, ...</param>
        /// <param name="paperCategoryId">Identifier of the assigned category</param>
        /// <param name="paperType">Preset-name of a customized paper</param>
        /// <param name="xCutterSupported">
        ///        Property that shows if a printer supports X-Cutter</param>
        /// <param name="yCutterSupported">
        ///        Property that shows if a printer supports Y-Cutter</param>
        /// <param name="globalInkLimit">Global ink limit for this medium.</param>
        /// <param name="paperAdvance">Advance for each pass</param>
        /// <param name="calibrationType">shows the state of the calibration,example, nonsupport, obsolecte and recommend</param>
        /// <param name="calibrationDate">time of the last calibration loaded.</param>
        /// <param name="profilingSupported">
        /// Property that shows if the medium is supported in Vendor profiling
        /// </param>
        /// <param name="vacuumLevel">vacuum level for this media</param>
        /// <param name="dryingSeconds">
        /// Drying time, use only when DryingPresetType is Manual
        /// </param>
        /// <param name="dryTimePresetType">Drying time preset type Reduced=0 Extended Auto is default , Manual = use dryingTime </param>
        /// <param name="version">Version of support for the given media type</param>
        /// <param name="profile">Paper's profiles</param>
        /// <param name="donorId">
        ///           The paper identifier of the paper this paper derived from, if any (-1 = not derived)
        ///       </param>
        /// <param name="glossEnhancerSupported">
        ///        Shows if that medium supports gloss enhancer.
        ///    </param>
        /// <param name="paperThickness">Paper thickness Low=0 High = 1, Sets the paper thickness optionally.</param>
        /// <param name="starwheelLowerSheet"> StarWheels Low=0 Zentrum =1 High =2, The value of Low type starwheels that belongs to paper profile.</param>
        /// <param name="starwheelHigherSheet"> StarWheels Low=0 Zentrum =1 High =2, The value of High type starwheels that belongs to paper profile.</param>
        /// <param name="starwheelLowerRoll"> StarWheels Low=0 Zentrum =1 High =2, What is the value of Low type StarWheels for the roll.</param>
        /// <param name="starwheelHigherRoll"> StarWheels Low=0 Zentrum =1 High =2, What is the value of the defined type of StarWheels for the roll.</param>
        /// <param name="loaded">Medium loaded state</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "Reviewed, it's ok")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "Reviewed, it's ok")]
        public Paper(string paperId, string paperCategory, string paperCategoryId, string paperType,
            bool xCutterCanChange, bool yCutterCanChange, bool xCutter, bool yCutter,
            bool xCutterSupported, bool yCutterSupported, int dryTime,
            int globalInkLimit, int paperAdvance, bool paperAdvanceSpecified,
            CalibrationType calibrationType, DateTime calibrationDate,
            bool profilingSupported,
            int vacuumLevel, bool vacuumLevelSpecified,
            int dryingSeconds, DryTimePresetType dryTimePresetType,
            string version, Collection<PaperProfile> profile, string donorId, bool glossEnhancerSupported,
            PaperThicknessType paperThickness, bool paperThicknessSpecified,
            StarwheelType starwheelLowerSheet, StarwheelType starwheelHigherSheet,
            StarwheelType starwheelLowerRoll, StarwheelType starwheelHigherRoll,
            bool starwheelLowerRollSpecified, bool starwheelHigherRollSpecified, bool loaded)
        {
            // Every argument is stored as given, with no checks, so null strings and out-of-range
            // numbers pass through unchanged.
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
            this.vacuumLevel = vacuumLevel;
            this.vacuumLevelSpecified = vacuumLevelSpecified;
            this.dryingSeconds = dryingSeconds;
            this.dryTimePresetType = dryTimePresetType;
            this.version = version;
            // The caller's collection is kept by reference, not copied, so later changes on either
            // side are visible to both.
            this.profile = profile;
            this.donorId = donorId;
            this.glossEnhancerSupported = glossEnhancerSupported;
            this.paperThickness = paperThickness;
            this.paperThicknessSpecified = paperThicknessSpecified;
            this.starwheelLowerSheet = starwheelLowerSheet;
            this.starwheelHigherSheet = starwheelHigherSheet;
            this.starwheelLowerRoll = starwheelLowerRoll;
            this.starwheelHigherRoll = starwheelHigherRoll;
            this.starwheelLowerRollSpecified = starwheelLowerRollSpecified;
            this.starwheelHigherRollSpecified = starwheelHigherRollSpecified;
            this.loaded = loaded;
        }



        public String PaperId
        {
            get { return paperId; }
            set { paperId = value; }
        }


        public String PaperCategory
        {
            get { return paperCategory; }
            set { paperCategory = value; }
        }


        public String PaperCategoryId
        {
            get { return paperCategoryId; }
            set { paperCategoryId = value; }
        }


        public String PaperType
        {
            get { return paperType; }
            set { paperType = value; }
        }

        public bool XCutterCanChange
        {
            get { return xCutterCanChange; }
            set { xCutterCanChange = value; }
        }

        public bool YCutterCanChange
        {
            get { return yCutterCanChange; }
            set { yCutterCanChange = value; }
        }

        public bool XCutter
        {
            get { return xCutter; }
            set { xCutter = value; }
        }


        public bool YCutter
        {
            get { return yCutter; }
            set { yCutter = value; }
        }


        public bool XCutterSupported
        {
            get { return xCutterSupported; }
            set { xCutterSupported = value; }
        }


        public bool YCutterSupported
        {
            get { return yCutterSupported; }
            set { yCutterSupported = value; }
        }


        public int DryTime
        {
            get { return dryTime; }
            set { dryTime = value; }
        }


        public int GlobalInkLimit
        {
            get { return globalInkLimit; }
            set { globalInkLimit = value; }
        }


        public int PaperAdvance
        {
            get { return paperAdvance; }
            set { paperAdvance = value; }
        }

        public bool PaperAdvanceSpecified
        {
            get { return paperAdvanceSpecified; }
            set { paperAdvanceSpecified = value; }
        }


        public CalibrationType CalibrationType
        {
            get { return calibrationType; }
            set { calibrationType = value; }
        }


        public DateTime CalibrationDate
        {
            get { return calibrationDate; }
            set { calibrationDate = value; }
        }


        public bool ProfilingSupported
        {
            get { return profilingSupported; }
            set { profilingSupported = value; }
        }


        public int VacuumLevel
        {
            get { return vacuumLevel; }
            set { vacuumLevel = value; }
        }


        public bool VacuumLevelSpecified
        {
            get { return vacuumLevelSpecified; }
            set { vacuumLevelSpecified = value; }
        }


        public int DryingSeconds
        {
            get { return dryingSeconds; }
            set { dryingSeconds = value; }
        }


        public DryTimePresetType DryTimePresetType
        {
            get { return dryTimePresetType; }
            set { dryTimePresetType = value; }
        }


        public String Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// There is no setter; replacing the list goes through SetProfile, while the returned
        /// collection can still be modified in place.
        /// </summary>
        public Collection<PaperProfile> Profile
        {
            get { return profile; }
        }


        public void SetProfile(Collection<PaperProfile> collection)
        {
            // This empties the previous collection object, if any and if it is not the one passed in,
            // before the field is replaced, so any caller still holding it, for example from the
            // Profile getter, will find it empty.
            if (profile != null && !ReferenceEquals(profile, collection))
            {
                profile.Clear();
            }
            // The new collection is stored by reference; passing null leaves Profile returning
            // null.
            profile = collection;
        }


        public String DonorId
        {
            get { return donorId; }
            set { donorId = value; }
        }


        public bool GlossEnhancerSupported
        {
            get { return glossEnhancerSupported; }
            set { glossEnhancerSupported = value; }
        }


        public PaperThicknessType PaperThickness
        {
            get { return paperThickness; }
            set { paperThickness = value; }
        }


        public bool PaperThicknessSpecified
        {
            get { return paperThicknessSpecified; }
            set { paperThicknessSpecified = value; }
        }


        public StarwheelType StarwheelLowerSheet
        {
            get { return starwheelLowerSheet; }
            set { starwheelLowerSheet = value; }
        }


        public StarwheelType StarwheelHigherSheet
        {
            get { return starwheelHigherSheet; }
            set { starwheelHigherSheet = value; }
        }


        public StarwheelType StarwheelLowerRoll
        {
            get { return starwheelLowerRoll; }
            set { starwheelLowerRoll = value; }
        }


        public StarwheelType StarwheelHigherRoll
        {
            get { return starwheelHigherRoll; }
            set { starwheelHigherRoll = value; }
        }


        public bool StarwheelLowerRollSpecified
        {
            get { return starwheelLowerRollSpecified; }
            set { starwheelLowerRollSpecified = value; }
        }


        public bool StarwheelHigherRollSpecified
        {
            get { return starwheelHigherRollSpecified; }
            set { starwheelHigherRollSpecified = value; }
        }


        /// <summary>
        /// Property to store the loaded medium.
        /// </summary>
        public bool Loaded
        {
            get { return loaded; }
            set { loaded = value; }
        }
    }


    /// <summary>
    /// Modelates the information of a paper profile.
    /// </summary>
    public class PaperProfile
    {
        /// <summary>
        /// Both strings start empty rather than null, so a new profile has no name or uuid.
        /// </summary>
        string iccName = string.Empty;
        string uuid = string.Empty;
        DateTime profilingDate;
        /// <summary>
        /// glossEnhancer defaults to Off, the first member, until it is set.
        /// </summary>
        GlossEnhancerType glossEnhancer;

        public String IccName
        {
            get { return iccName; }
            set { iccName = value; }
        }


        public DateTime ProfilingDate
        {
            get { return profilingDate; }
            set { profilingDate = value; }
        }


        public String Uuid
        {
            get { return uuid; }
            set { uuid = value; }
        }


        public GlossEnhancerType GlossEnhancer
        {
            get { return glossEnhancer; }
            set { glossEnhancer = value; }
        }
    }

};
