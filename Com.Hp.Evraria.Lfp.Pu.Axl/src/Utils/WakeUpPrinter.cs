namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System;
    using System.Net;

    /// <summary>
    /// Wakes up a printer in sleep mode: a request posted to the printer's web server.
    /// </summary>
    public static class WakeUpPrinter
    {
        private const string WakeUpTree = "/DevMgmt/WakeUp";

        /// <summary>
        /// Asks the printer at the address given to wake up.
        /// </summary>
        /// <param name="address">The printer's network address (host or IP, optionally with ":port").</param>
        /// <returns>The printer's answer to the request: "OK" when it took it; otherwise its status, or null when it did not answer.</returns>
        public static string WakeUp(string address)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Constants.UrlPathShort + address + WakeUpTree);
                request.Method = "POST";
                request.ContentLength = 0;
                request.Timeout = 30000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    return response.StatusCode.ToString();
                }
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                return response != null ? response.StatusCode.ToString() : null;
            }
            catch (UriFormatException)
            {
                return null;
            }
        }
    }
}
