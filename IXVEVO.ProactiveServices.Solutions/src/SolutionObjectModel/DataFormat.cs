namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    /// <summary>
    /// The formats in which compared data can be expressed
    /// </summary>
    public enum DataFormat
    {
        /// <summary>
        /// None is the default value; the rest name text, date and version forms used when
        /// comparing data.
        /// </summary>
        None,
        caseSensitive,
        caseInsensitive,
        UndelimitedDate,
        XDMDate,
        USDate,
        EMEADate,
        EpochSeconds,
        FileTime,
        PMLBinaryDate,
        BornOnDate,
        NoDotVersion,
        OneDotVersion,
        TwoDotVersion,
        ThreeDotVersion,
        RegBinaryVersion,
        // The names below are the ones the engine's comparisons use.
        Normal = caseSensitive,
        NoCase = caseInsensitive
    }
}
