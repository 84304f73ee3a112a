using IXVEVO.ProactiveServices.Ccl.DataFile;

namespace IXVEVO.ProactiveServices.Solutions.Cache
{
	/// <summary>
	/// Summary description for SolutionCacheFileContent.
	/// </summary>
	internal class SolutionCacheFileContent : DataFileContent
	{
        /// <summary>
        /// Every solution cache file is built with this same identifier passed to DataFileContent.
        /// </summary>
        internal const string UUIDConstant = "{4B967803-822D-40AD-8E8A-3FD1B17DE8E0}";

        #region Constructor
        /// <summary>
        /// Constructor that takes the file name, 
        /// </summary>
        /// <param name="name">The name of the file.</param>
        /// <param name="directoryCategory">The category of the directory.</param>
        internal SolutionCacheFileContent(string name, SolutionCachePath.DirectoryCategory directoryCategory)
            : base(UUIDConstant)
        {
            // The name is resolved to a full path under the given category directory.
            SolutionCachePath path = new SolutionCachePath(name, directoryCategory);
            PathToFile = path.Path;
        }

        /// <summary>
        /// Constructor that takes the file path and name, 
        /// </summary>
        /// <param name="filePath">The complete file path and name including extention. </param>
        internal SolutionCacheFileContent(string filePath)
            : base(UUIDConstant)
        {
            PathToFile = filePath;
        }
        #endregion Constructor
	}
}
