namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    /// <summary>
    /// An element used to contruct a binary atom
    /// </summary>
    public enum BinaryOperator
    {
        /// <summary>
        /// None is the default value for an operator not yet read.
        /// </summary>
        None,
        equal,
        notEqual,
        smaller,
        greater,
        smallerOrEqual,
        greaterOrEqual,
        matches,
        notMatches,
        inList,
        contains,
        startsWith,
        endsWith,
        lastDays,
        nextDays,
        set
    }
}
