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
        set,
        // The names below are the ones the engine's comparisons use.
        Equals = equal,
        IsNot = notEqual,
        Smaller = smaller,
        Greater = greater,
        SmallerOrEqual = smallerOrEqual,
        GreaterOrEqual = greaterOrEqual,
        Like = matches,
        NotLike = notMatches,
        Contains = contains,
        BeginsWith = startsWith,
        EndsWith = endsWith,
        HPLastDays = lastDays,
        HPNextDays = nextDays,
        /// <summary>Compared as equal; no solution names it.</summary>
        IS
    }
}
