namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities
{
    /// <summary>
    /// The registry base to open. The installer's callers name HKEY_LOCAL_MACHINE in several ways;
    /// those names share its value.
    /// </summary>
    public enum HPDesignjetTypeOfRegistryBase
    {
        HKeyClassesRoot,
        HKeyCurrentUser,
        HKeyLocalMachine,
        HKeyUsers,
        HKeyCurrentConfig,
        LocalMachine = HKeyLocalMachine,
        Machine = HKeyLocalMachine,
        HKLM32 = HKeyLocalMachine,
        HKLMSoftware = HKeyLocalMachine,
        HpSW = HKeyLocalMachine
    }
}
