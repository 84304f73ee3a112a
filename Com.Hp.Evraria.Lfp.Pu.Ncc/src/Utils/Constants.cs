/*
 * String label prefixes, each ending in a colon and a space so a value can be appended right after
 * it.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Ncc.Utils
{
    /// <summary>
    /// Defines a constant data type.
    /// </summary>
    public static class Constants
    {
        public const string ProfileNameTitle = "ICC Profile Name: ";
        public const string PaperNameTitle = "Paper Name: ";
        public const string PrinterModelTitle = "Printer Model: ";
        public const string UserNameTitle = "Username: ";
        public const string TimestampTitle = "Timestamp: ";
    }
}
