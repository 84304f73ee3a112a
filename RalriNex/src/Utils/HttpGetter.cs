/*
 * Performs a single HTTP GET and returns the response body stream, or null when the request fails.
 * The caller owns the returned stream and must dispose it, as UpgradeService does with a using
 * block.
 */
using System;
using System.IO;
using System.Net;

namespace RalriNex.Utils
{
    internal class HttpGetter
    {
        #region Fields
        private HttpWebRequest webRequest;
        #endregion

        #region Properties
        public Uri URL { get; set; }
        #endregion

        #region Private Methods
        #endregion

        #region Constructors & Destructors
        private HttpGetter()
        {
            this.URL = null;
            this.webRequest = null;
        }

        public HttpGetter(string url) : this()
        {
            this.URL = new Uri(url);
            this.webRequest = null;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// No exception propagates from this method. Both catch branches return null, because
        /// response is assigned only after every step has succeeded, so callers must null-check the
        /// result.
        /// </summary>
        public Stream Get()
        {
            Stream response = null;
            WebResponse res = null;
            try
            {
                webRequest = (HttpWebRequest)WebRequest.Create(URL);
                webRequest.ContentType = "Content-Type: application/soap+xml; charset=utf-8";
                webRequest.Method = "GET";
                webRequest.KeepAlive = true;
                res = webRequest.GetResponse();
                response = res.GetResponseStream();
            }
            catch (IOException)
            {
                return response;
            }
            catch(Exception)
            {
                // Closes a response obtained before a later step failed.
                if(res != null)
                {
                    res.Close();
                    res = null;
                }

                return response;
            }
            finally
            {
                this.webRequest = null;
            }

            return response;
        }
        #endregion
    }
}
