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

        /// <summary>
        /// Appends a name to the path and returns the new path. With <paramref name="checkName"/>
        /// the name must be a valid file name.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The name is checked and is not a valid file name.</exception>
        public string Append(string name, bool checkName)
        {
            if (checkName && (name.Length == 0 || name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0))
            {
                throw new ArgumentOutOfRangeException("name");
            }
            path = System.IO.Path.Combine(path, name);
            return path;
        }
    }
}
