/*
 * Lists the registry value type names accepted as text and checks a given name against them. The
 * names are compile-time constant strings, so they can be used in comparisons and switch cases,
 * and IsValid accepts exactly these fourteen names and no others.
 */
namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <see cref="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/sysinfo/base/regsetvalueex.asp"/>
    internal struct ValueTypeConstants
    {
        /// <summary>
        /// Each value is the exact spelling that IsValid matches, so changing a constant's text
        /// changes which inputs are accepted.
        /// </summary>
        internal const string stringTypeConstant = "REG_SZ";
        internal const string expandedStringTypeConstant = "REG_EXPAND_SZ";
        internal const string dwordTypeConstant = "REG_DWORD";
        internal const string dwordLittleEndianTypeConstant = "REG_DWORD_LITTLE_ENDIAN";
        internal const string qwordTypeConstant = "REG_QWORD";
        internal const string qwordLittleEndianTypeConstant = "REG_QWORD_LITTLE_ENDIAN";
        internal const string multiStringTypeConstant = "REG_MULTI_SZ";
        internal const string binaryTypeConstant = "REG_BINARY";
        internal const string dwordBigEndianTypeConstant = "REG_DWORD_BIG_ENDIAN";
        internal const string noneTypeConstant = "REG_NONE";
        internal const string linkTypeConstant = "REG_LINK";
        internal const string resourceListConstant = "REG_RESOURCE_LIST";
        internal const string resourceDescriptorConstant = "REG_FULL_RESOURCE_DESCRIPTOR";
        internal const string resourceRequirementListConstant = "REG_RESOURCE_REQUIREMENTS_LIST";

        /// <summary>
        /// Checks if the given <paramref name="type"/> of RegEntry is correct.
        /// </summary>
        internal static bool IsValid(string type)
        {
            // Uses == on strings, which is ordinal and case-sensitive: "REG_SZ" passes, while
            // "reg_sz" or "REG_SZ " with a trailing space fails, and a null type returns false
            // rather than throwing.
            return ((type == stringTypeConstant) || (type == expandedStringTypeConstant) ||
                (type == dwordTypeConstant) || (type == dwordLittleEndianTypeConstant) ||
                (type == qwordTypeConstant) || (type == qwordLittleEndianTypeConstant) ||
                (type == multiStringTypeConstant) || (type == binaryTypeConstant) ||
                (type == dwordBigEndianTypeConstant) || (type == noneTypeConstant) ||
                (type == linkTypeConstant) ||
                (type == resourceListConstant) || (type == resourceDescriptorConstant) ||
                (type == resourceRequirementListConstant));
        }
    }
}
