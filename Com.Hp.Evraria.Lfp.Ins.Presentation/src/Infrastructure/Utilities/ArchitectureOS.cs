namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities
{
    using System;

    /// <summary>
    /// The architecture of the running Windows, in the form the configuration's OS_Type uses.
    /// </summary>
    public static class ArchitectureOS
    {
        /// <summary>
        /// Gets "x64" on a 64-bit system and "x86" otherwise.
        /// </summary>
        public static string ArchitectureValue
        {
            get { return Is64Architecture() ? "x64" : "x86"; }
        }

        public static bool Is64Architecture()
        {
            return Environment.Is64BitOperatingSystem;
        }
    }
}
