// Stand-in for the outside HostIO library: its client that sends commands to a printer over HTTP
// or, for WRITE, as raw bytes over TCP.
namespace Com.Hp.Evraria.Lfp.HostIO
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;

    /// <summary>Sends commands to a printer on one port.</summary>
    public class HTTPClient : IDisposable
    {
        private readonly int port;
        private long timeoutMicroseconds = 30000000;
        private AddressType connectionType = AddressType.AT_TCP;
        private string userAgent = string.Empty;

        public HTTPClient(int port)
        {
            this.port = port;
        }

        /// <summary>Gets the result of the last command: 0 when it succeeded, the HTTP status or -1 otherwise.</summary>
        public int LastError { get; private set; }

        /// <summary>Sets the time a command may take, in microseconds.</summary>
        public void SetTimeout(long timeout)
        {
            this.timeoutMicroseconds = timeout;
        }

        public void SetConnectionType(AddressType type)
        {
            this.connectionType = type;
        }

        public void SetUserAgent(string agent)
        {
            this.userAgent = agent ?? string.Empty;
        }

        /// <summary>Sends a command without a body and returns the printer's answer (null on error).</summary>
        public string SendCommand(string method, string target, string path)
        {
            return this.SendCommandEx(method, target, path, null, string.Empty);
        }

        /// <summary>
        /// Sends a command with a body. WRITE sends the bytes as they are on a TCP connection to
        /// the port (a print or firmware job) and returns an empty answer; any other method is an
        /// HTTP request, whose answer is the body (for POST, preceded by the status line and headers). The target is a host or IP address, optionally followed by ":port", which
        /// then replaces the client's port.
        /// </summary>
        public string SendCommandEx(string method, string target, string path, byte[] data, string contentType)
        {
            this.LastError = 0;
            string host;
            int targetPort;
            this.SplitTarget(target, out host, out targetPort);
            int timeout = (int)Math.Min(int.MaxValue, Math.Max(1, this.timeoutMicroseconds / 1000));
            try
            {
                if (string.Equals(method, "WRITE", StringComparison.OrdinalIgnoreCase))
                {
                    using (TcpClient client = new TcpClient())
                    {
                        client.SendTimeout = timeout;
                        client.Connect(host.Trim('[', ']'), targetPort);
                        using (NetworkStream stream = client.GetStream())
                        {
                            stream.Write(data ?? new byte[0], 0, data == null ? 0 : data.Length);
                        }
                    }

                    Log.Write(LogLevel.Normal, "WRITE " + (data == null ? 0 : data.Length) + " bytes to " + host + ":" + targetPort);
                    return string.Empty;
                }

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + host + ":" + targetPort + path);
                request.Method = method;
                request.Timeout = timeout;
                request.ReadWriteTimeout = timeout;
                request.UserAgent = this.userAgent;
                if (data != null)
                {
                    if (!string.IsNullOrEmpty(contentType))
                    {
                        request.ContentType = contentType;
                    }

                    request.ContentLength = data.Length;
                    using (Stream body = request.GetRequestStream())
                    {
                        body.Write(data, 0, data.Length);
                    }
                }

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    string answer = reader.ReadToEnd();
                    Log.Write(LogLevel.Normal, method + " " + request.RequestUri + " -> " + (int)response.StatusCode);
                    if (string.Equals(method, "POST", StringComparison.OrdinalIgnoreCase))
                    {
                        // The answer to a POST (a job sent) starts with its status line and headers.
                        return "HTTP/" + response.ProtocolVersion + " " + (int)response.StatusCode + " " + response.StatusDescription + "\r\n" + response.Headers + answer;
                    }

                    return answer;
                }
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                this.LastError = response != null ? (int)response.StatusCode : -1;
                ex.Response?.Close();
                Log.Write(LogLevel.Error, method + " " + target + path + " failed: " + ex.Message);
            }
            catch (Exception ex) when (ex is SocketException || ex is IOException || ex is UriFormatException)
            {
                this.LastError = -1;
                Log.Write(LogLevel.Error, method + " " + target + path + " failed: " + ex.Message);
            }

            return null;
        }

        public void Dispose()
        {
        }

        private void SplitTarget(string target, out string host, out int targetPort)
        {
            host = target ?? string.Empty;
            targetPort = this.port;
            int colon = host.LastIndexOf(':');
            bool bracketed = host.StartsWith("[", StringComparison.Ordinal);
            if (colon > 0 && (bracketed ? host.IndexOf(']') < colon : host.IndexOf(':') == colon)
                && int.TryParse(host.Substring(colon + 1), out targetPort))
            {
                host = host.Substring(0, colon);
            }
            else
            {
                targetPort = this.port;
            }

            if (this.connectionType == AddressType.AT_TCP6 && !host.StartsWith("[", StringComparison.Ordinal))
            {
                host = "[" + host + "]";
            }
        }
    }
}
