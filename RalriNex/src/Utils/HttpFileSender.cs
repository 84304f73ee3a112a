/*
 * Uploads one local file to a device with an HTTP POST on a long-running background task and
 * reports progress. SendFile streams the file in 32 KB chunks, raises a status event whenever the
 * rounded whole percentage changes, and sets the final status from the response text. A timer
 * started by Send re-raises the current status at the configured interval until the task completes
 * or a terminal status is set. Cancel signals the token that the worker checks between chunks.
 */
using RalriNex.Utils.Events;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

namespace RalriNex.Utils
{
    internal class HttpFileSender
    {
        #region Fields
        private HttpWebRequest webRequest;
        private HttpSenderStatus status;
        private System.Timers.Timer timer;
        #endregion

        #region Properties
        private Uri URL { get; set; }
        private string FilePath { get; set; }
        private float PreviousPercentage { get; set; }
        private float Percentage { get; set; }
        private double TotalMilliseconds { get; set; }
        private string ErrorMessage { get; set; }
        /// <summary>
        /// The setter raises the event only on a real change. The constructor writes the field
        /// directly, so the initial ReadyForSend raises nothing.
        /// </summary>
        private HttpSenderStatus Status
        {
            get { return this.status; }
            set
            {
                bool changed = value != this.status;
                this.status = value;
                if (changed) { OnStatusChange(); }
            }
        }
        #endregion

        #region Events
        public event StatusEventHandler StatusChange;

        private void OnStatusChange()
        {
            if (this.StatusChange != null)
            {
                // Raised both on the worker task and on timer threads, so handlers run off the
                // caller's thread and may overlap.
                this.StatusChange(this, new StatusEventArgs(this.Percentage, Status, ErrorMessage));
            }
        }
        #endregion

        #region Private Methods
        #endregion

        #region Constructors & Destructors
        private HttpFileSender()
        {
            this.URL = null;
            this.FilePath = string.Empty;
            this.webRequest = null;
        }

        public HttpFileSender(string ip, string path, TimeSpan refresTime) : this()
        {
            this.URL = new Uri("http://" + ip + "/LFPWebServices/PI/PM/Upload.xml");
            this.FilePath = path;
            this.webRequest = null;
            // Timer.Interval takes milliseconds and rejects zero or negative values, which Send
            // assigns from this value.
            this.TotalMilliseconds = refresTime.TotalMilliseconds;
            this.timer = new System.Timers.Timer();
            this.status = HttpSenderStatus.ReadyForSend;
        }
        #endregion

        #region Public Methods      
        public void Send()
        {
            // Cts is created only here, so Cancel works only after Send has run.
            this.Cts = new CancellationTokenSource();
            var ct = this.Cts.Token;
            // The token is passed both for scheduling and as the task's state argument, which
            // SendFile unpacks and checks between chunks.
            this.Task = new Task(SendFile, ct, TaskCreationOptions.LongRunning);
            this.Task.Start();
            this.timer.Interval = TotalMilliseconds;
            // Each tick re-announces the current percentage and status even if they are unchanged.
            // The handler then stops the timer once the task has finished or a terminal status has
            // been set.
            this.timer.Elapsed += (o,ev) =>
                {
                    this.OnStatusChange();

                    if(this.Task.IsCompleted)
                    {
                        this.timer.Stop();
                    }
                    else if (this.Status == HttpSenderStatus.End || 
                         this.Status == HttpSenderStatus.Error || 
                         this.Status == HttpSenderStatus.Stopped)
                    {
                        this.timer.Stop();
                    }
                };
            this.timer.Start();
        }

        private void SendFile(object obj)
        {
            WebResponse response = null;
            CancellationToken ct = (CancellationToken)obj;
            try
            {
                // This first change raises the Sending event that moves UpgradeService into its
                // Sending state.
                Status = HttpSenderStatus.Sending;
                webRequest = (HttpWebRequest)WebRequest.Create(URL);
                webRequest.ContentType = "Content-Type: application/soap+xml; charset=utf-8";
                webRequest.Method = "POST";
                webRequest.KeepAlive = true;
                // 7,200,000 ms is two hours.
                webRequest.Timeout = 7200000;

                //Add the basic authentication credentials to the http Web Request
                //Currently assuming the default IFDS credentials
                string username = "admin";
                string password = "<password>";
                // For Basic authentication, the user name and password are joined by a colon,
                // encoded as ISO-8859-1 bytes and then Base64-encoded.
                string encoded = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(username + ":" + password));
                webRequest.Headers.Add("Authorization", "Basic " + encoded);

                //Extract name of file
                string name = new FileInfo(FilePath).Name;

                //Create the content disposition header
                string cd = "Content-Disposition: ; filename=\"" + name + "\"";
                FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read);

                // With an exact length and buffering turned off, the request streams the file
                // rather than holding it in memory. Because of this, the bytes written must match
                // ContentLength.
                webRequest.ContentLength = fs.Length;
                webRequest.AllowWriteStreamBuffering = false;
                webRequest.Headers.Add(cd);
                Stream streamO = webRequest.GetRequestStream();
                byte[] buffer = new byte[32768];
                long totalBytes = 0;
                int read;
                while ((read = fs.Read(buffer, 0, buffer.Length)) != 0)
                {
                    // Cancellation is seen only between chunks, so a chunk already being written
                    // completes first. Returning here skips the response, and the finally block
                    // still clears the request and stops the timer.
                    if(ct.IsCancellationRequested)
                    {
                        Status = HttpSenderStatus.Stopped;
                        Thread.Sleep(1000); 
                        return;
                    }

                    streamO.Write(buffer, 0, read);
                    
                    totalBytes += read;             
                    PreviousPercentage = Percentage;
                    // Example: 65,536 of 200,000 bytes gives 32.768, formatted as "033" against
                    // the previous "016", so an event fires. An empty file never enters the loop,
                    // so this division is never reached.
                    Percentage = ((float)totalBytes / (float)webRequest.ContentLength) * 100;
                    if (PreviousPercentage.ToString("000") != Percentage.ToString("000"))
                    {
                        OnStatusChange();
                    }
                    streamO.Flush();
                }
                fs.Close();
                streamO.Close();
                response = webRequest.GetResponse();
                string responseStr = new StreamReader(response.GetResponseStream()).ReadToEnd();

                // Success is judged only by whether the response body mentions the status
                // document's name; any other body becomes the error message.
                if (responseStr.Contains("PackageManagerStatus.xml"))
                {
                    Status = HttpSenderStatus.End;
                }
                else
                {
                    ErrorMessage = responseStr;
                    Status = HttpSenderStatus.Error;
                }
            }
            catch (IOException ex)
            {
                // File and stream I/O failures end as Error with the exception's message.
                this.ErrorMessage = ex.Message;
                Status = HttpSenderStatus.Error;
            }
            catch (Exception ex)
            {
                // Other failures, including the WebException that GetResponse throws for HTTP
                // error statuses, also end as Error.
                ErrorMessage = ex.Message;
                Status = HttpSenderStatus.Error;
                if (response != null)
                {
                    response.Close();
                    response = null;
                }                
            }
            finally
            {
                this.webRequest = null;
                // Runs whatever the outcome, so periodic reports stop once the worker finishes.
                this.timer.Stop();
            }
        }
        #endregion

        internal void Cancel()
        {
            // This only requests cancellation; the worker notices it at its next chunk and reports
            // Stopped.
            this.Cts.Cancel();
        }

        #region Tasks
        private Task Task { get; set; }
        private CancellationTokenSource Cts { get; set; }
        #endregion

    }
}
