using System;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    /// <summary>
    /// The data types an atom can compare
    /// </summary>
    public enum AtomDataType
    {
        /// <summary>
        /// None is the default value; member names keep the spelling used for matching.
        /// </summary>
        None,
        number,
        String,
        binary,
        date,
        version,
        serial,
        any
    }
}
