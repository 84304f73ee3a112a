namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators
{
    /// <summary>
    /// The icon kind of the installer's message box.
    /// </summary>
    public enum HPDIIMessageBoxType
    {
        Info,
        Warning,
        Error
    }
}
