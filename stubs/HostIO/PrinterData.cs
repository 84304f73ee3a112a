// Stand-in for the outside HostIO library: the data it reads from a printer. Enum values line up
// with the utility's own enums, which cast them by number.
namespace Com.Hp.Evraria.Lfp.HostIO
{
    using System;
    using System.Collections.Generic;

    /// <summary>State of a printer status entry.</summary>
    public enum PrinterStatusState
    {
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

        // The utility turns a state into its own by number: these keep the numbers of its names.
        ActivityFinished = 22,
        ActivityStarted = 23,
        ActivityStopped = 24,
        Busy = 25,
        Maintenance = 27,
        Running = 29,

        // A printer in power save is what the utility shows as sleep mode (State == Idle).
        PowerSave = Idle,
        DoorOpen = OpenedDoor,
        UpgradingFirmware = Upgrading,
        ScannerProcessing = Scanning
    }

    /// <summary>Severity of a printer alert.</summary>
    public enum PrinterAlertSeverity
    {
        Info = 0,
        Information = Info,
        Informational = Info,
        Warning,
        Error,
        Critical,
        Fatal = Critical
    }

    /// <summary>State bits of an ink cartridge or ink system kit (named as in the printer's documents).</summary>
    [Flags]
    public enum CartridgeStatus : long
    {
        Unknown = 0,
        Ok = 1L << 0,
        Missing = 1L << 1,
        Empty = 1L << 2,
        Reseat = 1L << 3,
        Failed = 1L << 4,
        Low = 1L << 5,
        VeryLow = 1L << 6,
        IncompatibleConsumable = 1L << 7,
        InWrongSlot = 1L << 8,
        AntiTheftEnabledSupport = 1L << 9,
        UpgradableSupply = 1L << 10,
        SupplyUpgradeSuccess = 1L << 11,
        SupplyUpgradeFailed = 1L << 12,
        ShaidFailure = 1L << 13,
        NonHP = 1L << 14,
        NewGenuineHP = 1L << 15,
        RefilledBlack = 1L << 16,
        RefilledColor = 1L << 17,
        Used = 1L << 18,
        InkLowToStartUp = 1L << 19,
        Misinstalled = 1L << 20,
        Expired = 1L << 24,
        ReservedMode = 1L << 31
    }

    /// <summary>State bits of a printhead (named as in the printer's documents).</summary>
    [Flags]
    public enum PrintheadStatus : long
    {
        Unknown = 0,
        Ok = 1L << 0,
        Missing = 1L << 1,
        Replace = 1L << 2,
        Reseat = 1L << 3,
        Remove = 1L << 4,
        Failed = 1L << 5,
        IncompatibleConsumable = 1L << 6,
        InWrongSlot = 1L << 7,
        AntiTheftEnabledSupport = 1L << 8,
        UpgradableSupply = 1L << 9,
        SupplyUpgradeSuccess = 1L << 10,
        SupplyUpgradeFailed = 1L << 11,
        ShaidFailure = 1L << 12,
        NonHP = 1L << 13,
        NewGenuineHP = 1L << 14,
        RefilledBlack = 1L << 15,
        RefilledColor = 1L << 16,
        Used = 1L << 17
    }

    /// <summary>Kind of consumable.</summary>
    [Flags]
    public enum ConsumableType : long
    {
        Unknown = 0,
        Printhead = 1L << 0,
        Ink = 1L << 1,
        InkCartridge = 1L << 2,
        MaintenanceKit = 1L << 3,
        Cleaner = 1L << 4,
        InkCollectionUnit = 1L << 5,
        MaintenanceCartridge = 1L << 6,
        AirflowKit = 1L << 7
    }

    /// <summary>Maker of a consumable.</summary>
    public enum Manufacturer : long
    {
        Unknown = 1,
        Hp = 2
    }

    /// <summary>Colour of a consumable.</summary>
    [Flags]
    public enum SuppliesColors
    {
        Unknown = 0,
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
        Violet = 1 << 16
    }

    /// <summary>Warranty of a consumable.</summary>
    public enum WarrantyStatus
    {
        None,
        Unknown,
        OnWarranty,
        NotOnWarranty
    }

    /// <summary>State bits of a media path.</summary>
    [Flags]
    public enum MediaPathState
    {
        None = 0,
        OutOfPaper = 1 << 0,
        Loaded = 1 << 1,
        Ready = 1 << 2,
        NearToEnd = 1 << 3,
        Default = 1 << 4,
        Protected = 1 << 5
    }

    /// <summary>Kind of media path.</summary>
    public enum MediaPathType
    {
        Unknown = 0,
        Roll,
        Sheet,
        Multisheet
    }

    /// <summary>State bits of an output bin.</summary>
    [Flags]
    public enum PrinterOutputBinState
    {
        None = 0,
        Ready = 1 << 0,
        Error = 1 << 1,
        Full = 1 << 2,
        Attended = 1 << 3,
        Closed = 1 << 4,
        Open = 1 << 5,
        PaperDetached = 1 << 6
    }

    /// <summary>Kind of output bin.</summary>
    public enum PrinterOutputBinType
    {
        Unknown,
        Stacker,
        Basket,
        Folder,
        TakeUpReel,
        HighCapacityStacker,
        TopStacker,
        RearStacker,
        GenericAccessory
    }

    /// <summary>The printer's identity.</summary>
    public class PrinterInfo
    {
        public string ProductName { get; set; }

        public string ProductNumber { get; set; }

        public string SerialNumber { get; set; }

        public string FWVersion { get; set; }

        public string VendorName { get; set; }
    }

    /// <summary>One status entry of the printer.</summary>
    public class PrinterStatus
    {
        public PrinterStatusState State { get; set; }

        public string Category { get; set; }

        public string Text { get; set; }

        public string Description { get; set; }
    }

    /// <summary>What an alert is about.</summary>
    public class AlertDescription
    {
        public string Type { get; set; }

        public string Name { get; set; }

        public int Index { get; set; }

        public string Details { get; set; }
    }

    /// <summary>One alert of the printer.</summary>
    public class PrinterAlert
    {
        public PrinterAlert()
        {
            this.Description = new AlertDescription();
        }

        public string AlertId { get; set; }

        public int Priority { get; set; }

        public PrinterAlertSeverity Severity { get; set; }

        public AlertDescription Description { get; set; }

        public long Timestamp { get; set; }
    }

    /// <summary>The data common to every consumable.</summary>
    public class ConsumableData
    {
        public SuppliesColors Color { get; set; }

        public string ClassNumber { get; set; }

        public string PartNumber { get; set; }

        public string FamilyName { get; set; }

        public string EndWarrantyDate { get; set; }

        public WarrantyStatus WarrantyStatus { get; set; }

        public Manufacturer Manufacturer { get; set; }

        public int Station { get; set; }
    }

    /// <summary>An ink cartridge. Capacity and Consumed are in microlitres.</summary>
    public class Cartridge
    {
        public Cartridge()
        {
            this.Data = new ConsumableData();
        }

        public ConsumableData Data { get; private set; }

        public CartridgeStatus Status { get; set; }

        public CartridgeStatus LevelStatus { get; set; }

        public ConsumableType ConsumableType { get; set; }

        public Manufacturer Brand { get; set; }

        public int Capacity { get; set; }

        public int Consumed { get; set; }

        public bool isRefilled { get; set; }
    }

    /// <summary>A printhead.</summary>
    public class Printhead
    {
        public Printhead()
        {
            this.Data = new ConsumableData();
        }

        public ConsumableData Data { get; private set; }

        public PrintheadStatus Status { get; set; }

        /// <summary>Gets or sets the persistent marker bits; the printer's documents carry none, so it stays 0 (unknown).</summary>
        public long PersistentMarkerState { get; set; }
    }

    /// <summary>Another consumable of the ink system (maintenance kit, cleaner...). Capacity in microlitres, Level in percent.</summary>
    public class InkSysKit
    {
        public InkSysKit()
        {
            this.Data = new ConsumableData();
        }

        public ConsumableData Data { get; private set; }

        public CartridgeStatus Status { get; set; }

        public CartridgeStatus LevelStatus { get; set; }

        public ConsumableType ConsumableType { get; set; }

        public int Level { get; set; }

        public int Capacity { get; set; }
    }

    /// <summary>The consumables of the printer.</summary>
    public class InkSystemStatus
    {
        public InkSystemStatus()
        {
            this.Cartridges = new List<Cartridge>();
            this.Printheads = new List<Printhead>();
            this.InkSysKits = new List<InkSysKit>();
        }

        public ICollection<Cartridge> Cartridges { get; private set; }

        public ICollection<Printhead> Printheads { get; private set; }

        public ICollection<InkSysKit> InkSysKits { get; private set; }
    }

    /// <summary>A media path (roll or sheet input). MediaWidth in micrometres, -1 when not known.</summary>
    public class MediaPathStatus
    {
        public MediaPathState Status { get; set; }

        public MediaPathType Type { get; set; }

        public string MediaId { get; set; }

        public string MediaName { get; set; }

        public int MediaWidth { get; set; }
    }

    /// <summary>An output bin.</summary>
    public class PrinterOutputBinStatus
    {
        public PrinterOutputBinState State { get; set; }

        public PrinterOutputBinType Type { get; set; }

        public string StateDetails { get; set; }

        public string TypeDetails { get; set; }
    }
}
