namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    /// The type of severities for the logging system.
    /// </summary>
    public enum Severity
    {
        /// <summary>
        /// The OK status.
        /// </summary>
        Ok,

        /// <summary>
        /// The Information status.
        /// </summary>
        Info,

        /// <summary>
        /// The Warning status.
        /// </summary>
        Warning,

        /// <summary>
        /// The Error status.
        /// </summary>
        Error
    }

    /// <summary>
    /// Which type of section we want to show in the help.
    /// </summary>
    public enum SectionHelpType
    {
        /// <summary>
        /// Unknown type.
        /// </summary>
        Unknown,

        /// <summary>
        /// Change paper properties.
        /// </summary>
        ChangePaperProperties,

        /// <summary>
        /// Create paper preset.
        /// </summary>
        CreatePaperPreset,

        /// <summary>
        /// Paper preset management.
        /// </summary>
        PaperPresetsManagement,

        /// <summary>
        /// Profile management.
        /// </summary>
        ProfileManagement,

        /// <summary>
        /// Profile paper.
        /// </summary>
        ProfilePaper,

        /// <summary>
        /// Calibrate paper.
        /// </summary>
        CalibratePaper,

        /// <summary>
        /// Manage other printers.
        /// </summary>
        ManageOtherPrinters
    }

    /// <summary>
    /// It is used to alert details.
    /// </summary>
    public enum AlertDetailValue
    {
        /// <summary>
        /// These are sequential values, not bits. Ink is 3 here but 1 &lt;&lt; 1 (2) in SupplyType,
        /// and MaintenanceCartridge has no counterpart, so map between the two by name.
        /// </summary>
        Unknown = 0,
        Printhead,
        /// <summary>
        /// InkCartridge comes before Ink here, the reverse of the order in SupplyType.
        /// </summary>
        InkCartridge,
        Ink,
        MaintenanceKit,
        Cleaner,
        InkCollectionUnit,
        AirflowKit,
        Drawer,
        JamDoorDrawer,
        OutputBin,
        LabelCartridge,
        PrinterStatus,
        PaperPath,
        Scanner,
        Job,
        Firmware
    }
}
