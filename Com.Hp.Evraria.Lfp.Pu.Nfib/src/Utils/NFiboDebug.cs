using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;

using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Logger;
using log4net;

using SpecialFolder = System.Environment.SpecialFolder;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Utils
{
    /// <summary>
    /// The debug mode class for the NFibo library
    /// </summary>
    public static class NFiboDebug
    {
        private static readonly ILog logger = NFiboLogger.Log4NetLogger;

        /// <summary>
        /// Together with companyName and applicationName, this folder name forms the debug folder
        /// under the roaming application data folder.
        /// </summary>
        private static string folderDebug = "CIP";

        private static string companyName = "HP";

        private static string applicationName = "HP DesignJet Utility";

        /// <summary>
        /// Gets a value indicating whether the debug mode folder exist
        /// </summary>
        public static bool IsDebug
        {
            // Every read touches the file system and also reassigns DebugCompletePath as a side
            // effect.
            get
            {
                return GetDebugMode();
            }
        }

        /// <summary>
        /// Gets or sets the debug folder path.
        /// </summary>
        public static string DebugCompletePath { get; set; }

        /// <summary>
        /// Get the path where the application stores the data.
        /// </summary>
        /// <param name="companyName">
        /// Company name (intended for parental directories) for application data.
        /// </param>
        /// <param name="name">
        /// Default application name for application data.
        /// </param>
        /// <returns>
        /// The path for application data.
        /// </returns>
        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1650:ElementDocumentationMustBeSpelledCorrectly",
            Justification = "appdata has been reviewed. It is OK")]
        public static string MakeApplicationDataPath(string companyName, string name)
        {
            // The trailing backslash lets a folder name be appended directly, as GetDebugMode does
            // with folderDebug.
            string appData = Environment.GetFolderPath(SpecialFolder.ApplicationData);
            string appPath = companyName + @"\" + name + @"\";

            return Path.Combine(appData, appPath);
        }

        /// <summary>
        /// The save content to local path.
        /// </summary>
        /// <param name="device">
        /// The device.
        /// </param>
        /// <param name="fiboContentLocalPath">
        /// The file with path where will be sent.
        /// </param>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Exception is required because we don't know the type of the exception.")]
        public static void SaveContentToLocalPath(IFiboDevice device, string fiboContentLocalPath)
        {
            // The stream is declared outside the try block so that the finally block can close it
            // even when the write throws.
            Stream fileStream = null;
            if (device == null)
            {
                logger.Info("Device object is null.");
                return;
            }

            // Every failure, including a bad path or denied access, is logged and swallowed. A
            // failed debug copy never stops or fails a dispatch.
            try
            {
                logger.Info("Starting saving packet.");
                // A null or empty path, or empty content, writes no file at all. File.Create
                // overwrites any existing file with the same name.
                if (!string.IsNullOrEmpty(fiboContentLocalPath) && !string.IsNullOrEmpty(device.Content))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(device.Content);
                    fileStream = File.Create(fiboContentLocalPath);

                    fileStream.Write(bytes, 0, bytes.Length);
                    logger.Info("Packet was saved.");
                }
                else
                {
                    logger.Error("There was an error while trying to create the path.");
                }
            }
            catch (Exception ex)
            {
                logger.Info("Writing process fails. " + ex.Message);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Returns if the required folder to be in debug mode exists
        /// </summary>
        /// <returns>
        /// Returns true if the debug folder exists.
        /// </returns>
        private static bool GetDebugMode()
        {
            bool isDebug = false;
            // The folder's existence alone switches debug mode on. Nothing is created here, so the
            // user must create the folder to enable it.
            DebugCompletePath = MakeApplicationDataPath(NFiboDebug.companyName, NFiboDebug.applicationName) + folderDebug;
            
            if (Directory.Exists(DebugCompletePath))
            {
                isDebug = true;
            }

            return isDebug;
        }
    }
}
