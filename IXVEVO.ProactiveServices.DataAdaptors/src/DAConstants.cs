namespace IXVEVO.ProactiveServices.DataAdaptors
{
    /// <summary>
    /// To declare the constant which is the DA xpath grammar constant
    /// </summary>
    internal struct DAConstants
    {
        /// <summary>
        /// Separator that marks a descendant-or-self step.
        /// </summary>
        internal const string DADoubleSlash = "//";
        internal const string DAStar = "*";
    }
}
