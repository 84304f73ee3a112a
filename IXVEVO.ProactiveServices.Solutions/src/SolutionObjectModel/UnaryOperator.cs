namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    /// <summary>
    /// An element used to construct a unary atom
    /// </summary>
    public enum UnaryOperator
    {
        /// <summary>
        /// None is the default; member names match the operator strings in the constants.
        /// </summary>
        None,
        exists,
        isEmpty,
        isNotEmpty,
        isNULL,
        isNotNULL,
        previousMonth,
        previousYear,
        previousWeek,
        nextMonth,
        nextYear,
        nextWeek,
        // The names below are the ones the engine's comparisons use.
        HPPreviousMonth = previousMonth,
        HPPreviousYear = previousYear,
        HPPreviousWeek = previousWeek,
        HPNextMonth = nextMonth,
        HPNextYear = nextYear,
        HPNextWeek = nextWeek
    }
}
