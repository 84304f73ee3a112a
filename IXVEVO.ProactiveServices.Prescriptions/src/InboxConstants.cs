/*
 * Holds the element and attribute names used by the inbox XML parsers, and also a directory name
 * prefix and a timestamp format.
 */
namespace IXVEVO.ProactiveServices.Prescriptions
{
    internal struct InboxConstants
    {
        internal const string DirectoryNamePrefix = "soldeno";
        /// <summary>
        /// The format runs from year to second with no separators, and HH gives a 24-hour clock, so
        /// the text is always fourteen digits.
        /// </summary>
        internal const string DateFormat = "yyyyMMddHHmmss";

        internal const string RootNodeName = "In";
        internal const string ApplicationAttributeName = "app";
        internal const string PrinterModelAttributeName = "PM"; 
        internal const string SolutionNodeName = "Sol";
        internal const string SolutionIDNodeName = "SID";
        internal const string PrescriptionNodeName = "Pres";
        internal const string DeviceIDNodeName = "DID";
        internal const string IDTypeNodeName = "DIDT";
        internal const string FoundTSNodeName = "TS";
        internal const string VariableNodeName = "V";        
        internal const string NameAttributeName = "n";
        internal const string ValueAttributeName = "v";
    }
}
