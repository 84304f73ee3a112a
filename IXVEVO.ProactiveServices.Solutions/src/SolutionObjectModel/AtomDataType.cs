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
        any,
        // The names below are the ones the engine and the data adaptors use.
        Number = number,
        Binary = binary,
        Date = date,
        Version = version,
        Serial = serial,
        /// <summary>A type no solution names; the data adaptors refuse it.</summary>
        Unknown
    }
}
