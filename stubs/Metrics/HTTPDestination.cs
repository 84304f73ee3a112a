// Stand-in for the outside Metrics library: the HTTP server that metric files are uploaded to.
namespace Metrics
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;

    public class HTTPDestination
    {
        private readonly string uuid;
        private readonly RealWebRequest request;
        private readonly IMetricsLogger logger;

        /// <summary>
        /// The two flags are passed as false by the callers; what the outside library does with
        /// them is not known here, and this stand-in does a plain upload.
        /// </summary>
        public HTTPDestination(string uuid, RealWebRequest request, IMetricsLogger logger, bool firstOption, bool secondOption)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            this.uuid = uuid;
            this.request = request;
            this.logger = logger;
        }

        /// <summary>
        /// Posts one metric file, named in headers with its uuid; true when the server answers 2xx.
        /// </summary>
        public bool Send(MetricsUploader.MetricInfo metric)
        {
            var headers = new Dictionary<string, string>
            {
                { "Uuid", this.uuid ?? string.Empty },
                { "FileName", metric.FileName ?? string.Empty }
            };

            try
            {
                HttpStatusCode status = this.request.Post(metric.Stream, headers);
                bool sent = (int)status >= 200 && (int)status < 300;
                this.Log(sent, metric.FileName + " sent to " + this.request.Uri + ": " + (int)status);
                return sent;
            }
            catch (WebException ex)
            {
                this.Log(false, metric.FileName + " not sent to " + this.request.Uri + ": " + ex.Message);
                ex.Response?.Close();
            }
            catch (IOException ex)
            {
                this.Log(false, metric.FileName + " not sent to " + this.request.Uri + ": " + ex.Message);
            }

            return false;
        }

        private void Log(bool ok, string message)
        {
            if (this.logger == null)
            {
                return;
            }

            if (ok)
            {
                this.logger.Info(message);
            }
            else
            {
                this.logger.Error(message);
            }
        }
    }
}
