/*
 * Asks a server to renew an account activation for an email address and reads back a JSON reply.
 * SendRequest blocks. It posts the address as a UTF-8 form field with the configured user agent,
 * then deserializes the response into an ePSAccountReactivatorResponse, and network or HTTP errors
 * surface as exceptions. SendRequestAsync runs that same call on a BackgroundWorker. Its
 * completion handler raises ResponseReceived and passes null when the request failed. Callers that
 * use the async path learn of failure only through a null response.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.ComponentModel;

namespace TorleTec.Utils
{
    public class ePSAccountReactivator
    {
        #region Public Event Handler

        /// <summary>
        /// Starts with an empty handler, so raising the event needs no subscriber.
        /// </summary>
        public event EventHandler<ePSAccountReactivatorReponseEventArgs> ResponseReceived = delegate { };

        #endregion // Public Event Handler

        #region Public Instance Methods

        public ePSAccountReactivatorResponse SendRequest()
        {
            // Setup Request Parameters
            HttpWebRequest request = WebRequest.Create(m_serverHostName + "/user/renewActivation") as HttpWebRequest;
            request.Method = "POST";
            // A null email is sent as an empty value. Escaping keeps reserved characters intact,
            // for example "a+b@x" becomes "a%2Bb%40x".
            string postData = "email=" + Uri.EscapeDataString(m_email ?? string.Empty);
            byte[] postBytes = Encoding.UTF8.GetBytes(postData);
            request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8"; 
            // The length is the count of encoded bytes, not characters, so non-ASCII addresses
            // still match the body.
            request.ContentLength = postBytes.Length;
            request.UserAgent = m_userAgent;
            
            // Write Request Parameters
            System.IO.Stream writeStream = request.GetRequestStream();
            writeStream.Write(postBytes, 0, postBytes.Length);
            writeStream.Close();
            
            // Send Request
            WebResponse response = request.GetResponse();

            // Get Response Stream
            Stream readStream = response.GetResponseStream();

            // Read response into object
            DataContractJsonSerializer deserializer = new DataContractJsonSerializer(typeof(ePSAccountReactivatorResponse));
            // The result is null if the deserializer yields another type. Malformed JSON throws.
            ePSAccountReactivatorResponse accountReactivatorResponse = deserializer.ReadObject(readStream) as ePSAccountReactivatorResponse;

            readStream.Close();
            response.Close();

            return accountReactivatorResponse;
        }

        /// <summary>
        /// Each call starts a separate worker, so overlapping calls each raise ResponseReceived
        /// once.
        /// </summary>
        public void SendRequestAsync()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.RunWorkerAsync();
        }

        #endregion // Public Instance Methods
        #region Event Handlers

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is checked first because reading Result after a failure throws. When the async
            // call started on a UI thread, this handler and the event run back on that thread.
            ePSAccountReactivatorResponse response = e.Error == null ? e.Result as ePSAccountReactivatorResponse : null;
            OnResponseReceived(response);
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = SendRequest();
        }

        #endregion // Event Handlers

        #region Constructor

        public ePSAccountReactivator(string email, string serverHostName, string userAgent)
        {
            m_email = email;
            m_serverHostName = serverHostName;
            m_userAgent = userAgent;
        }

        #endregion // Constructor

        #region Event Triggers

        public void OnResponseReceived(ePSAccountReactivatorResponse response)
        {
            if (ResponseReceived != null)
                ResponseReceived(this, new ePSAccountReactivatorReponseEventArgs(response));
        }

        #endregion // Event Triggers
        private string m_email;
        private string m_serverHostName;
        private string m_userAgent;
    }
}
