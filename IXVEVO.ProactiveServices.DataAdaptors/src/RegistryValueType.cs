/*
 * Registry value kinds carrying the Windows registry API's numeric codes, from REG_NONE (0) to
 * REG_QWORD (11), so raw type numbers cast directly to members.
 */
using System;

namespace IXVEVO.ProactiveServices.DataAdaptors
{
    #region Registry value type
    /// <summary>
    /// Registry value type description, including value names.
    /// </summary>
    internal enum RegistryValueType
    {
        None = 0x0000,
        String = 0x0001,
        ExpandString = 0x0002,
        Binary = 0x0003,
        DWord = 0x0004,
        DwordBigEndian = 0x0005,
        Link = 0x0006,
        MultiString = 0x0007,
        ResourceList = 0x0008,
        FullResourceDescriptor = 0x0009,
        ResourceRequirementsList = 0x000a,
        QWord = 0x000b
    }
    #endregion
}
