using System;
using System.IO;

namespace IXVEVO.ProactiveServices.Ccl.DataFile
{
    /// <summary>
    /// Builds paths under the folder where the proactive services keep their local data files
    /// (the common application data folder). Each call to <see cref="Append"/> extends the path.
    /// </summary>
    public class DataFilePath
    {
        internal const string DataFolderConstant = "IXVEVO ProactiveServices";

        private string path;

        /// <summary>
        /// Starts at the data folder, creating it when it does not exist yet.
        /// </summary>
        public DataFilePath()
        {
            path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), DataFolderConstant);
            Directory.CreateDirectory(path);
        }

        /// <summary>The path built so far.</summary>
        public string Path
        {
            get { return path; }
        }

        /// <summary>
        /// Appends a name to the path and returns the new path; a name that is not a file ends
        /// with a directory separator.
        /// </summary>
        public string Append(string name, bool isFile)
        {
            path = System.IO.Path.Combine(path.TrimEnd(System.IO.Path.DirectorySeparatorChar), name);
            if (!isFile)
            {
                path += System.IO.Path.DirectorySeparatorChar;
            }
            return path;
        }
    }
}
