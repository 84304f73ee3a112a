namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators
{
    /// <summary>
    /// The buttons the installer's message box offers.
    /// </summary>
    public enum HPDIIButtonBoxType
    {
        Ok,
        Close,
        OkCancel,
        YesNo,
        YesCancel
    }
}
