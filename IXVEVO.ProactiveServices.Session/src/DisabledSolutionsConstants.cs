namespace IXVEVO.ProactiveServices.Session
{
  /// <summary>
  ///   Names used to store the disabled solutions.
  /// </summary>
  internal struct DisabledSolutionsConstants
  {
    /// <summary>
    /// These names are the element names under which disabled solutions are stored; renaming them
    /// changes the stored layout.
    /// </summary>
    internal const string DisabledSolutionsRootConstant = "DisSol";
    internal const string DisabledSolutionElementConstant = "Sol";
    internal const string SolutionIdElementConstant = "SID";
  }
}
