/*
 * Declares the value sets the model layer uses for alerts, drivers, file formats, color-center
 * calibration, supply and print-head condition, output bins, media, printer state and embedded web
 * links. Enums marked [Flags] give each member its own bit, so one value can hold several
 * conditions at once and is tested with bitwise AND or HasFlag. The other enums hold exactly one
 * choice. A member without an explicit number takes the previous value plus one, starting at zero,
 * so inserting a member in the middle renumbers every later member and changes any stored or cast
 * numeric value.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Alert Status.
    /// </summary>
    public enum AlertStatus
    {
        /// <summary>
        /// The explicit zero makes ShowAlways the value of an unassigned field or of
        /// default(AlertStatus).
        /// </summary>
        ShowAlways = 0,
        ShowNever,
        ShowWhilePrinting
    }

    /// <summary>
    /// Printer DriverType.
    /// </summary>
    public enum DriverType
    {
        /// <summary>
        /// Implicit numbering runs from Unknown = 0 to Windows43 = 6.
        /// </summary>
        Unknown,
        ClassDriver,
        V3,
        V3XPS,
        V4,
        V4XPS,
        Windows43
    }

    /// <summary>
    /// Save file format.
    /// </summary>
    public enum FormatFile
    {
        Binary = 0,
        Xml,
        EncryptedXml,
        /// <summary>
        /// Counting on from the explicit Binary = 0, Json is 3 and INI is 4.
        /// </summary>
        Json,
        INI
    }

    /// <summary>
    /// HPCC type of Color Center calibration printed with the printer.
    /// </summary>
    public enum HPCCCalibrationType
    {
        /// <summary>
        /// Every value is fixed explicitly, so reordering the members does not change their
        /// numbers.
        /// </summary>
        NotSupported = 0,
        Obsolete = 1,
        Recommended = 2,
        Ok = 3
    }

    /// <summary>
    /// HPCC Dry Time Preset.
    /// </summary>
    public enum HPCCDryTimePreset
    {
        /// <summary>
        /// Numbered 0 to 4, so an unassigned dry-time preset reads as DryTimeReduced.
        /// </summary>
        DryTimeReduced = 0,
        DryTimeExtended,
        DryTimeAutomatic,
        DryTimeManual,
        DryTimeNone
    }

    /// <summary>
    /// HPCC Gloss Enhancer Type.
    /// </summary>
    public enum HPCCGlossEnhancerType
    {
        /// <summary>
        /// Off is 0, so the default gloss-enhancer setting is Off.
        /// </summary>
        Off = 0,
        InkArea,
        FullPage
    }

    /// <summary>
    /// HPCC Paper Thickness Type.
    /// </summary>
    public enum HPCCPaperThicknessType
    {
        Normal = 0,
        Thick
    }

    /// <summary>
    /// Current HPCC Process Status.
    /// </summary>
    public enum HPCCProcessStatus
    {
        /// <summary>
        /// Numbered 0 to 12 in declaration order, so the end states Canceled, Finished and Failed
        /// are 10, 11 and 12.
        /// </summary>
        Unknown = 0,
        PreparingToPrint,
        Starting,
        Printing,
        Drying,
        PreparingToScan,
        Scanning,
        Canceling,
        Finishing,
        Calculating,
        Canceled,
        Finished,
        Failed
    }

    /// <summary>
    /// HPCC Starwheel Type.
    /// </summary>
    public enum HPCCStarwheelType
    {
        /// <summary>
        /// Explicit values 0 to 2 keep the numbers stable if the members are reordered.
        /// </summary>
        Down = 0,
        Center = 1,
        Up = 2
    }

    /// <summary>
    /// InkStatus.
    /// </summary>
    [Flags]
    [SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1516:ElementsMustBeSeparatedByBlankLine", Scope = "member", Target = "Com.Hp.Evraria.Lfp.Pu.Axl.Model#InkStatus", Justification = "In this case it is necessary for readability.")]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Shaid, Reviewed. It is OK")]
    public enum InkStatus : long
    {
        /// <summary>
        /// The enum is backed by long because its last members use bits 31 to 34, which lie beyond
        /// a 32-bit int. Bits 0 to 30 are written as int shifts; they are positive, so they widen
        /// to long unchanged.
        /// </summary>
        Unknown = 0,
        Working = 1 << 0,
        NotPresent = 1 << 1,
        Empty = 1 << 2,
        Reseat = 1 << 3,
        Error = 1 << 4,
        LowLevel = 1 << 5,
        VeryLowLevel = 1 << 6,
        IncompatibleConsumable = 1 << 7,
        InWrongSlot = 1 << 8,
        AntiTheftEnabledSupport = 1 << 9,
        UpgradableSupply = 1 << 10,
        SupplyUpgradeSuccess = 1 << 11,
        SupplyUpgradeFailed = 1 << 12,
        ShaidFailure = 1 << 13,
        NonHP = 1 << 14,
        NewGenuineHP = 1 << 15,
        RefilledBlack = 1 << 16,
        RefilledColor = 1 << 17,
        Used = 1 << 18,
        InkLowToStartUp = 1 << 19,
        MisInstalled = 1 << 20,
        CounterfeitBlack = 1 << 21,
        CounterfeitColor = 1 << 22,
        Refilled = 1 << 23,
        Expired = 1 << 24,
        IncorrectConsumable = 1 << 25,
        InvalidStatus = 1 << 26,
        WrongRegion = 1 << 27,
        PendingReplace = 1 << 28,
        PendingReseat = 1 << 29,

        SafeStopMode = 1 << 30, // 1073741824 -> Same value as PrintHeadStatus.PendingRemove
        /// <summary>
        /// The (long) cast matters here. In int, 1 &lt;&lt; 31 is int.MinValue, which widens to a
        /// negative long with bits 31 to 63 set. An int shift of 32 or more also wraps, because C#
        /// masks the shift count to five bits, so 1 &lt;&lt; 32 would equal 1.
        /// </summary>
        ReservedMode = ((long)1) << 31, // 2147483648 -> Same value as PrintHeadStatus.ReservedMode
        AlmostFull = ((long)1) << 32,
        Full = ((long)1) << 33,
        /// <summary>
        /// EmptyToStartUp is 17179869184. A combined status such as Empty | LowLevel is 4 | 32 =
        /// 36.
        /// </summary>
        EmptyToStartUp = ((long)1) << 34
    }

    /// <summary>
    /// Type of Job Alert.
    /// </summary>
    public enum JobAlertType
    {
        Undefined,
        Finished,
        OnHold
    }

    /// <summary>
    /// Manufacturer Authenticity Type.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames", Justification = "It must be indicated one of the data types.")]
    [Flags]
    public enum ManufacturerType : long
    {
        Unknown = 1,
        Hp = 2,
        ApprovedOem = 3,
        NonApprovedOem = 4,
        Clone = 5,
        Refill = 6,
        Unauthorized = 7
    }

    /// <summary>
    /// Output Bin Status.
    /// </summary>
    [Flags]
    public enum OutputBinStatus
    {
        /// <summary>
        /// None is zero, so HasFlag(None) is true for every value. An empty bin status can only be
        /// detected by equality with None.
        /// </summary>
        None = 0,
        Ready = 1 << 0,
        Error = 1 << 1,
        Full = 1 << 2,
        Attended = 1 << 3,
        Closed = 1 << 4,
        Open = 1 << 5,
        PaperDetached = 1 << 6
    }

    /// <summary>
    /// Output Bin Type.
    /// </summary>
    public enum OutputBinType
    {
        /// <summary>
        /// OutputBinType and OutputDestinationType list the same members in the same order, so a
        /// numeric cast between them keeps the name; for example, TakeUpReel is 4 in both.
        /// </summary>
        Unknown,
        Stacker,
        Basket,
        Folder,
        TakeUpReel,
        HighCapacityStacker,
        TopStacker,
        RearStacker,
        GenericAccessory,
        InnerBasket
    }

    /// <summary>
    /// Output Destination Type.
    /// </summary>
    public enum OutputDestinationType
    {
        Unknown,
        Stacker,
        Basket,
        Folder,
        TakeUpReel,
        HighCapacityStacker,
        TopStacker,
        RearStacker,
        GenericAccessory,
        InnerBasket
    }

    /// <summary>
    /// PHAlignStatus.
    /// </summary>
    public enum PHAlignStatus
    {
        /// <summary>
        /// Printing is 0, so an unassigned PHAlignStatus reads as Printing rather than as a
        /// calibration result.
        /// </summary>
        Printing = 0,
        CalibrationValid,
        CalibrationRequired
    }

    /// <summary>
    /// PHCleanLevel.
    /// </summary>
    public enum PHCleanLevel
    {
        /// <summary>
        /// Each level is followed by its verification step, so the levels take the even values 0, 2
        /// and 4 and the verifications take the odd values 1, 3 and 5.
        /// </summary>
        Level1,
        Level1Verification,
        Level2,
        Level2Verification,
        Level3,
        Level3Verification
    }

    /// <summary>
    /// PHJobStatus.
    /// </summary>
    public enum PHJobStatus
    {
        /// <summary>
        /// Processing is 0, so a freshly declared job status reads as still processing.
        /// </summary>
        Processing = 0,
        Completed,
        Canceled,
        Error
    }

    /// <summary>
    /// PrintHeadStatus.
    /// </summary>
    [Flags]
    [SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1516:ElementsMustBeSeparatedByBlankLine", Scope = "member", Target = "Com.Hp.Evraria.Lfp.Pu.Axl.Model#PrintHeadSatus", Justification = "In this case it is necessary for readability.")]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Shaid, Reviewed. It is OK")]
    public enum PrintHeadStatus : long
    {
        /// <summary>
        /// After Reseat, members that share a name with InkStatus sit on different bits. For
        /// example, IncompatibleConsumable is bit 6 here and bit 7 in InkStatus. A status therefore
        /// cannot be carried between the two enums by casting its number.
        /// </summary>
        Unknown = 0,
        Working = 1 << 0,
        NotPresent = 1 << 1,
        Replace = 1 << 2,

        Reseat = 1 << 3,
        Remove = 1 << 4,
        Failed = 1 << 5,
        IncompatibleConsumable = 1 << 6,
        InWrongSlot = 1 << 7,
        AntiTheftEnabledSupport = 1 << 8,
        UpgradableSupply = 1 << 9,
        SupplyUpgradeSuccess = 1 << 10,
        SupplyUpgradeFailed = 1 << 11,
        ShaidFailure = 1 << 12,
        NonHP = 1 << 13,
        NewGenuineHP = 1 << 14,
        RefilledBlack = 1 << 15,
        RefilledColor = 1 << 16,
        Used = 1 << 17,
        Low = 1 << 18,
        VeryLow = 1 << 19,
        InkLowToStartUp = 1 << 20,
        MisInstalled = 1 << 21,
        CounterfeitBlack = 1 << 22,
        CounterfeitColor = 1 << 23,
        Refilled = 1 << 24,
        Expired = 1 << 25,
        IncorrectConsumable = 1 << 26,
        InvalidStatus = 1 << 27,
        PendingReplace = 1 << 28,
        PendingReseat = 1 << 29,
        PendingRemove = 1 << 30,
        /// <summary>
        /// This member needs the long cast for the same reason as InkStatus.ReservedMode: in int, 1
        /// &lt;&lt; 31 is negative.
        /// </summary>
        ReservedMode = ((long)1) << 31  // 2147483648 -> Same value as InkStatus.ReservedMode
    }

    /// <summary>
    /// Printer Media Status.
    /// </summary>
    [Flags]
    public enum PrinterMediaStatus
    {
        /// <summary>
        /// Each media condition has its own bit, so a loaded and ready roll is Loaded | Ready = 2 |
        /// 4 = 6.
        /// </summary>
        None = 0,
        OutOfPaper = 1 << 0,
        Loaded = 1 << 1,
        Ready = 1 << 2,
        NearToEnd = 1 << 3,
        Default = 1 << 4,
        Protected = 1 << 5
    }

    /// <summary>
    /// Printer Media Type.
    /// </summary>
    public enum PrinterMediaType
    {
        Unknown = 0,
        Roll,
        Sheet,
        Multisheet,
        SheetFeeder
    }

    /// <summary>
    /// Printer Status State.
    /// </summary>
    public enum PrinterStatusState
    {
        /// <summary>
        /// This is a single-choice enum numbered 0 to 31. OpenedDoor and DoorOpen are separate
        /// values, 21 and 26, so a check for one does not match the other.
        /// </summary>
        Unknown = 0,
        Ready,
        Idle,
        Sleeping,
        Receiving,
        Processing,
        Parsing,
        PreparingToPrint,
        Printing,
        Spooling,
        Drying,
        Finishing,
        Ejecting,
        Laminating,
        CheckingPrinter,
        Canceling,
        Error,
        Calibrating,
        Scanning,
        Upgrading,
        Warning,
        OpenedDoor,
        ActivityFinished,
        ActivityStarted,
        ActivityStopped,
        Busy,
        DoorOpen,
        Maintenance,
        PowerSave,
        Running,
        ScannerProcessing,
        UpgradingFirmware
    }

    /// <summary>
    /// LinksEWSType.
    /// </summary>
    public enum LinksEWSType
    {
        /// <summary>
        /// The values are sequential, from Home = 0 to ExportPaperPresetJaguar = 21.
        /// </summary>
        Home,
        Index,
        NetworkSettings,
        NetworkSettingsJuno,
        AdvancedPrinterSettings,
        SecuritySettingsJuno,
        JobCenter,
        JobCenterJuno,
        PaperManagement,
        PaperManagementJuno,
        PantoneEmulation,
        PantoneEmulationJaguar,
        FWUpdate,
        FWUpdateJuno,
        ScanToNetwork,
        ScanToNetworkFolder,
        PrintQualityTroubleshooting,
        JobCenterStoredJobs,
        JobCenterSubmitJob,
        JobCenterAccounting,
        ExportPaperPreset,
        ExportPaperPresetJaguar
    }

    /// <summary>
    /// Printhead persitent state.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames", Justification = "It must be indicated one of the data types.")]
    [Flags]
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "Unknown is valid.")]
    public enum PrintheadPersistentMarkerState : long
    {
        /// <summary>
        /// Unknown is zero and carries no bit. HasFlag(Unknown) is true for any value, and a marker
        /// with no bits set equals Unknown.
        /// </summary>
        Unknown = 0 << 0,
        Expired = 1 << 0,
        Refilled = 1 << 1,
        NonHP = 1 << 2,
        Unsupported = 1 << 3
    }

    /// <summary>
    /// Refresh Mode.
    /// </summary>
    public enum RefreshMode
    {
        /// <summary>
        /// This enum is not marked [Flags], but its values are single bits, so modes still combine
        /// with |; RefreshStatus | RefreshMedia is 1 | 8 = 9.
        /// </summary>
        None = 0 << 0,
        RefreshStatus = 1 << 0,
        RefreshInfo = 1 << 1,
        RefreshAlerts = 1 << 2,
        RefreshMedia = 1 << 3,
        RefreshSupplies = 1 << 4,
        RefreshOutputBin = 1 << 5,
        /// <summary>
        /// ~0 has all bits set. Shifting it left by 16 clears the low 16 bits, and the outer ~
        /// leaves only those bits set. The result is 0xFFFF, or 65535, which covers refresh bits 0
        /// to 5 and the ten unused bits above them.
        /// </summary>
        RefreshAll = ~(~0 << 16)
    }

    /// <summary>
    /// Supply Colors.
    /// In MFP, LF Ranier servicing kit use Red, Green, Blue colors but they are not "colors" that can be rendered.
    /// </summary>
    [Flags]
    public enum SuppliesColors
    {
        Unknown = 0 << 0,
        /// <summary>
        /// Each color has its own bit, so a set of supplies combines by OR; for example, Cyan |
        /// Magenta | Yellow | Black = 1 + 2 + 4 + 8 = 15.
        /// </summary>
        Cyan = 1 << 0,
        Magenta = 1 << 1,
        Yellow = 1 << 2,
        Black = 1 << 3,

        Red = 1 << 4,
        Green = 1 << 5,
        Blue = 1 << 6,

        LightCyan = 1 << 7,
        LightMagenta = 1 << 8,

        Orange = 1 << 9,
        Gray = 1 << 10,
        LightGray = 1 << 11,

        PhotoBlack = 1 << 12,
        MatteBlack = 1 << 13,

        DarkGray = 1 << 14,
        GlossEnhancer = 1 << 15,
        Violet = 1 << 16,
        B1 = 1 << 17,
        B2 = 1 << 18,
        ChromaticRed = 1 << 19,
        ChromaticGreen = 1 << 20,
        ChromaticBlue = 1 << 21,
        /// <summary>
        /// Sirius, on bit 22, is 4194304, well inside the int range this enum uses.
        /// </summary>
        Sirius = 1 << 22
    }

    /// <summary>
    /// Supply Type.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames", Justification = "It must be indicated one of the data types.")]
    [Flags]
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "Unknown is valid.")]
    public enum SupplyType : long
    {
        /// <summary>
        /// The enum is long-backed even though every value here fits in an int. Unknown is zero and
        /// carries no bit.
        /// </summary>
        Unknown = 0 << 0,
        Printhead = 1 << 0,
        Ink = 1 << 1,
        InkCartridge = 1 << 2,
        MaintenanceKit = 1 << 3,
        Cleaner = 1 << 4,
        InkCollectionUnit = 1 << 5,
        MaintenanceCartridge = 1 << 6,
        AirflowKit = 1 << 7
    }

    /// <summary>
    /// Printer Warranty Status.
    /// </summary>
    public enum WarrantyStatus
    {
        /// <summary>
        /// None is 0 and Unknown is 1, so default(WarrantyStatus) is None, which differs from a
        /// status reported as unknown.
        /// </summary>
        None,
        Unknown,
        OnWarranty,
        NotOnWarranty
    }

    /// <summary>
    /// Window Severity.
    /// </summary>
    public enum WindowSeverity
    {
        /// <summary>
        /// Numbered 0 to 3 in rising order, with None lowest and Error highest.
        /// </summary>
        None,
        Info,
        Warning,
        Error
    }
}
