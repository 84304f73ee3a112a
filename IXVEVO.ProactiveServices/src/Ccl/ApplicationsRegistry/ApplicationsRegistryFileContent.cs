/*
 * Ties the applications registry to one encrypted data file, keyed by a fixed identifier and
 * located through ApplicationsRegistryPath.
 */
using System.IO;
using IXVEVO.ProactiveServices.Ccl.DataFile;

namespace IXVEVO.ProactiveServices.Ccl.ApplicationsRegistry
{
    internal class ApplicationsRegistryFileContent : DataFileContent
    {
        internal const string UUIDConstant = "{F3778731-750C-4164-B869-48B32E0BCDCA}";

        internal ApplicationsRegistryFileContent()
            : base(UUIDConstant)
        {
            ApplicationsRegistryPath registryPath = new ApplicationsRegistryPath();
            // Without a path, Content reads empty and writes nothing.
            PathToFile = registryPath.Path;
        }
    }
}
