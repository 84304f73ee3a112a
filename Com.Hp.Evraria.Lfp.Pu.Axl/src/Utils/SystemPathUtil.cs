namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System;
    using System.IO;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

    /// <summary>
    /// The folders where the application keeps its data.
    /// </summary>
    public static class SystemPathUtil
    {
        /// <summary>
        /// Gets the data folder of an application of the company, in the user's application data,
        /// ending with a separator; the folder is made when missing.
        /// </summary>
        /// <param name="applicationName">The application's name.</param>
        /// <returns>The folder's path.</returns>
        public static string GetDataFolderPathForHPApplication(string applicationName)
        {
            string folder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                AppSettings.Default.CompanyName,
                applicationName) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
