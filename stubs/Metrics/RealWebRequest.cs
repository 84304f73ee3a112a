// Stand-in for the outside Metrics library: an HTTP POST to the metrics server.
namespace Metrics
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;

    public class RealWebRequest
    {
        private const int TimeoutMilliseconds = 30000;

        public RealWebRequest(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            this.Uri = uri;
        }

        public Uri Uri { get; private set; }

        /// <summary>
        /// Posts the body with the given headers and returns the status code; a status of 400 or
        /// more comes back as a WebException.
        /// </summary>
        public HttpStatusCode Post(Stream body, IDictionary<string, string> headers)
        {
            var request = (HttpWebRequest)WebRequest.Create(this.Uri);
            request.Method = "POST";
            request.ContentType = "text/xml";
            request.Timeout = TimeoutMilliseconds;
            request.ReadWriteTimeout = TimeoutMilliseconds;
            foreach (var header in headers)
            {
                request.Headers[header.Key] = header.Value;
            }

            using (Stream requestStream = request.GetRequestStream())
            {
                body.CopyTo(requestStream);
            }

            using (var response = (HttpWebResponse)request.GetResponse())
            {
                return response.StatusCode;
            }
        }
    }
}
