namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    /// This enum represents all types of Windows Message box types
    /// that might be called from push update process.
    /// </summary>
    public enum MessageBoxView
    {
        /// <summary>
        /// Default Type. It is the type for any implemented use of the message box
        /// that it does not have any other configuration selected.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Auto update Type. Nuance is that it does not show an image at the left size of the window.
        /// </summary>
        AutoUpdate = 1,
        MainView = Default
    }
}
