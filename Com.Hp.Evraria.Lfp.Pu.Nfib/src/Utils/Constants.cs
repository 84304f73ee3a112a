/*
 * Holds a relative folder path ending in a backslash, plus an application display name.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Utils
{
    public static class Constants
    {
        public const string CipFilesFolder = @"cipFiles\";
        public const string ApplicationName = "HP DesignJet Utility";
    }
}
