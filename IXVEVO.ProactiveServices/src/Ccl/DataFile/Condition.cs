using System.Collections.Generic;

namespace IXVEVO.ProactiveServices.Ccl.DataFile
{
    /// <summary>
    /// A condition on an item of a data file: its child element <see cref="Name"/> holds <see cref="Value"/>.
    /// </summary>
    public class Condition
    {
        /// <summary>Name of the child element.</summary>
        public string Name { get; set; }

        /// <summary>Value the child element must hold.</summary>
        public string Value { get; set; }
    }

    /// <summary>
    /// Conditions that select items of a data file.
    /// </summary>
    public class ConditionsCollection : List<Condition>
    {
    }
}
