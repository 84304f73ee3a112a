using IXVEVO.ProactiveServices.Ccl.DataFile;

namespace IXVEVO.ProactiveServices.Ccl.ApplicationsRegistry
{
    /// <summary>
    /// The path of the file where the hosting applications are registered.
    /// </summary>
    internal class ApplicationsRegistryPath
    {
        internal const string FileNameConstant = "registry";

        private string path;

        internal ApplicationsRegistryPath()
        {
            path = new DataFilePath().Append(FileNameConstant, true);
        }

        internal string Path
        {
            get { return path; }
        }
    }
}
