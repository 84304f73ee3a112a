namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Printer Device Update mode.
    /// </summary>
    public enum DeviceUpdateMode
    {
        /// <summary>
        /// Update is 0, so a field left at its default means update only, with no discovery pass.
        /// </summary>
        Update,
        DiscoverAndUpdate,
        DiscoverOnly
    }
}

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    /// Next Wakeup Window.
    /// </summary>
    public enum NextWakeupWindow
    {
        Unknown,
        PaperProperties,
        PaperCalibration,
        PaperManagement,
        ProfileManagement,
        ProfilePaper,
        Synchronize
    }
}
