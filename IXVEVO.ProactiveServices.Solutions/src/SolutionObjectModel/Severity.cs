namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    /// <summary>
    /// The severity of a solution
    /// </summary>
    public enum Severity
    {
        /// <summary>
        /// None is the default; later members are more severe.
        /// </summary>
        None,
        Optimization,
        Information,
        NonCritical,
        Critical
    }
}
