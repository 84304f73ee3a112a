#region

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Security;
using System.Security.Permissions;

#endregion

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    ///     The DownloadMgr class contains all methods to manage download
    ///     of "smart" printerdrivers for Microsoft Windows clients
    /// </summary>
    public class DownloadMgr
    {
        #region Constants

        /// <summary>
        ///     The maximum security errors
        /// </summary>
        private int maxSecurityRetries = 6;

        #endregion

        #region Atributes

        /// <summary>
        ///     Event raised when a download file finishes
        /// </summary>
        private AsyncCompletedEventHandler downloadEndEventHandler;

        /// <summary>
        ///     Event raised when a download progress is updated
        /// </summary>
        private DownloadProgressChangedEventHandler downloadProgressEventHandler;

        /// <summary>
        ///     The download folder path
        /// </summary>
        private string downloadFolderPath = Path.GetTempPath();

        /// <summary>
        ///     The file that has been downloaded
        /// </summary>
        private string fileDownloadedPath = string.Empty;

        /// <summary>
        ///     The web client object that manages the download
        /// </summary>
        private WebClient webClient;

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets a value indicating whether max security retries.
        /// </summary>
        /// <value>
        ///     The max security retries.
        /// </value>
        public int MaxSecurityRetries
        {
            // A value of 0 or less means the first permission check is the only one made; a
            // failure there leaves the counter at 0, and when the limit is below 0 that 0 differs
            // from the limit, so the download still starts.
            get { return maxSecurityRetries; }

            set { maxSecurityRetries = value; }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether or not the driver folder path.
        /// </summary>
        /// <value>
        ///     The driver folder path.
        /// </value>
        public string DownloadFolderPath
        {
            get { return downloadFolderPath; }

            set { downloadFolderPath = value; }
        }

        /// <summary>
        ///     Gets the downloaded file path.
        /// </summary>
        /// <value>
        ///     The downloaded file path.
        /// </value>
        public string FileDownloadedPath
        {
            get { return fileDownloadedPath; }
        }

        /// <summary>
        ///     Gets a value indicating whether or not the manager is downloading a file.
        /// </summary>
        /// <value>
        ///     True if it is downloading, False otherwise.
        /// </value>
        public bool IsDownloading
        {
            // The client reference is cleared only when a download finishes without being
            // cancelled, so after a cancel this stays true.
            get { return webClient != null; }
        }

        #endregion

        #region public Functions

        /// <summary>
        ///     Downloads the file at the specified Uri
        /// </summary>
        /// <param name="downloadUri">The Uri where the file is located</param>
        /// <param name="userAgent">The userAgent (for logging)</param>
        /// <returns> True if the download has started, false otherwise</returns>
        public bool Download(Uri downloadUri, string userAgent)
        {
            if (downloadUri != null)
            {
                bool downloadSuccess = false;

                int nTimesSecurityPermission = 0;
                // The file name is the last URI segment added straight onto the folder path, so
                // the folder path must end with a separator; Path.GetTempPath does.
                string downloadPath = GetTempDownloadPath(downloadUri);

                // we try to add permission before starting the download. it should fail siletly just one time because it could be already saved
                while (!AddWriteAccessPermissionToFile(downloadPath) && (nTimesSecurityPermission < maxSecurityRetries))
                {
                    // Each failed permission check switches to a new random .exe name in the same
                    // folder.
                    downloadPath = RandomTempPath;
                    ++nTimesSecurityPermission;
                }

                // if there is no security exception
                if (nTimesSecurityPermission != maxSecurityRetries)
                {
                    // Overwrites any earlier client without disposing it or cancelling its
                    // download.
                    webClient = ConfigureWebClient(userAgent);
                    fileDownloadedPath = downloadPath;
                    // Returns true as soon as the asynchronous download is queued; the result
                    // arrives later through the end handler.
                    downloadSuccess = StartDownload(webClient, downloadUri, downloadPath);
                }

                return downloadSuccess;
            }

            // Only a null URI throws; failures of permission or start return false.
            throw new ArgumentNullException("downloadUri");
        }

        /// <summary>
        ///     Cancels the download.
        /// </summary>
        public void CancelDownload()
        {
            if (webClient != null)
            {
                // Completion with Cancelled set follows; the client is not disposed or cleared on
                // that path.
                webClient.CancelAsync();
            }
        }

        /// <summary>
        ///     Sets the download progress change event handler.
        /// </summary>
        /// <param name="eventHandler">The event handler to trigger.</param>
        public void SetDownloadProgressEventHandler(DownloadProgressChangedEventHandler eventHandler)
        {
            downloadProgressEventHandler = eventHandler;
        }

        /// <summary>
        ///     Sets the download end event handler.
        /// </summary>
        /// <param name="eventHandler">The event handler to trigger (it can be null to delete the trigger).</param>
        public void SetDownloadEndEventHandler(AsyncCompletedEventHandler eventHandler)
        {
            downloadEndEventHandler = eventHandler;
        }

        #endregion

        #region Protected Functions

        /// <summary>
        ///     Gets the temporal fila path of a Uri
        /// </summary>
        /// <param name="downloadUri">The Uri where the file is located</param>
        /// <returns> The temporal file path</returns>
        protected string GetTempDownloadPath(Uri downloadUri)
        {
            // Example: folder "C:\Temp\" and URI ".../drivers/setup.exe" give "C:\Temp\setup.exe".
            return downloadUri != null
                       ? downloadFolderPath + downloadUri.Segments[downloadUri.Segments.Length - 1]
                       : RandomTempPath;
        }

        /// <summary>
        ///     Gets the random temporal file path.
        /// </summary>
        /// <returns>A random temporal path</returns>
        protected string RandomTempPath
        {
            get { return downloadFolderPath + Path.GetRandomFileName() + ".exe"; }
        }

        /// <summary>
        ///     Adds the write access permission to file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns> True if write permission was added, false otherwise</returns>
        protected static bool AddWriteAccessPermissionToFile(string filePath)
        {
            bool permissionGranted = false;

            if (!string.IsNullOrEmpty(filePath))
            {
                var fileIOPermission = new FileIOPermission(FileIOPermissionAccess.Write, filePath);

                var permissionSet = new PermissionSet(PermissionState.None);
                permissionSet.AddPermission(fileIOPermission);

                // This checks Code Access Security for write access in the current AppDomain; it
                // does not touch the file system or check NTFS rights.
                permissionGranted = permissionSet.IsSubsetOf(AppDomain.CurrentDomain.PermissionSet);
            }

            return permissionGranted;
        }

        /// <summary>
        ///     Configures the web client.
        /// </summary>
        /// <param name="userAgent">The user agent.</param>
        /// <returns>The web client object</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "The process must work in sillent mode, all exceptions must be catched.")]
        protected WebClient ConfigureWebClient(string userAgent)
        {
            WebClient webClientConfigured = null;

            try
            {
                webClientConfigured = new WebClient();
                if (!string.IsNullOrEmpty(userAgent))
                {
                    webClientConfigured.Headers.Add("user-agent", userAgent);
                }

                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - WebClient.DownloadFileCompleted");

                // The internal handler is attached first, so it runs before the caller's end
                // handler.
                webClientConfigured.DownloadFileCompleted += InternalDownloadFileCompleted;
                if (downloadEndEventHandler != null)
                {
                    HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - WebClient.DownloadFileCompleted");

                    // Handlers are read when the client is built, so setting them after Download
                    // starts has no effect on that download.
                    webClientConfigured.DownloadFileCompleted += downloadEndEventHandler;
                }

                if (downloadProgressEventHandler != null)
                {
                    HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - WebClient.DownloadProgressChanged");

                    webClientConfigured.DownloadProgressChanged += downloadProgressEventHandler;
                }
            }
            catch (Exception)
            {
                // On any exception the client is discarded and null returned; StartDownload then
                // throws ArgumentNullException for "webClient".
                if (webClientConfigured != null)
                {
                    webClientConfigured.Dispose();
                    webClientConfigured = null;
                }
            }

            return webClientConfigured;
        }

        /// <summary>
        ///     Starts the download to a specific path.
        /// </summary>
        /// <param name="webClient">The web client.</param>
        /// <param name="downloadUri">The download URI.</param>
        /// <param name="downloadPath">The download path.</param>
        /// <returns> True if download could start, false otherwise</returns>
        protected static bool StartDownload(WebClient webClient, Uri downloadUri, string downloadPath)
        {
            if ((webClient != null) && (downloadUri != null) && !string.IsNullOrEmpty(downloadPath))
            {
                bool downloadOk = false;

                try
                {
                    webClient.DownloadFileAsync(downloadUri, downloadPath);
                    downloadOk = true;
                }
                catch (WebException e)
                {
                    string msg = "Download progress fails: " + e.Message;

                    HPDesignjetUtilityLogger.Logger.Error(msg);

                    if (webClient != null)
                    {
                        webClient.Dispose();
                        // Clears only the parameter; the manager's field still points at the
                        // disposed client.
                        webClient = null;
                    }

                    downloadOk = false;
                }

                return downloadOk;
            }

            throw new ArgumentNullException(
                webClient == null ? "webClient" : (downloadUri == null ? "downloadUri" : "downloadPath"));
        }

        #endregion

        #region Private Functions

        /// <summary>
        ///     Downloads the file completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="AsyncCompletedEventArgs" /> instance containing the event data.</param>
        private void InternalDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Cancelled downloads keep the client so IsDownloading stays true.
            if (!e.Cancelled && (webClient != null))
            {
                webClient.Dispose();
                webClient = null;
            }
        }

        #endregion
    }
}
