namespace Com.Hp.Evraria.Lfp.Pu.Ncc.Sources.Logger.Enums
{
    /// <summary>
    /// Levels of the Color Center log, in the order of log4net's levels.
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }
}
