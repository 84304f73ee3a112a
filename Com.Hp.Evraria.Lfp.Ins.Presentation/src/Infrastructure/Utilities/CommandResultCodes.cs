namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities
{
    /// <summary>
    /// Exit codes of the application setup packages (Windows Installer codes).
    /// </summary>
    public enum CommandResultCodes
    {
        Success = 0,
        InternalError = 1603
    }
}
