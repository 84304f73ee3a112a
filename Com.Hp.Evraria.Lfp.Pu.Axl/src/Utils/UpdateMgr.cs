namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System;
    using System.IO;
    using System.Net;
    using System.Xml;
    using System.Xml.Linq;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

    /// <summary>
    /// Asks the update server whether a newer version of the application is offered. The server
    /// answers with a document such as
    /// <c>&lt;UpdateInformation&gt;&lt;Version&gt;2.1.0.0&lt;/Version&gt;&lt;News&gt;...&lt;/News&gt;&lt;UpdateAddress&gt;http://.../setup.exe&lt;/UpdateAddress&gt;&lt;/UpdateInformation&gt;</c>.
    /// </summary>
    public sealed class UpdateMgr
    {
        private static readonly UpdateMgr instance = new UpdateMgr();

        private UpdateMgr()
        {
        }

        public static UpdateMgr Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Reads the update offer of the server and returns it when its version is newer than the
        /// version running; null when it is not, or when the server cannot be read.
        /// </summary>
        /// <param name="serverAddress">The update server address.</param>
        /// <param name="userAgent">The user agent sent to the server and with the download.</param>
        /// <returns>The update offered, or null.</returns>
        public ParsedUpdateInformation IsNewVersionAvailable(Uri serverAddress, string userAgent)
        {
            if (serverAddress == null)
            {
                throw new ArgumentNullException("serverAddress");
            }

            string answer;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(serverAddress);
                request.UserAgent = userAgent;
                request.Timeout = 30000;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    answer = reader.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                HPDesignjetUtilityLogger.Logger.Error("UpdateMgr: the update server cannot be read: " + ex.Message);
                return null;
            }

            XElement offer;
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                using (XmlReader xmlReader = XmlReader.Create(new StringReader(answer), settings))
                {
                    offer = XDocument.Load(xmlReader).Root;
                }
            }
            catch (XmlException ex)
            {
                HPDesignjetUtilityLogger.Logger.Error("UpdateMgr: the update information is not valid: " + ex.Message);
                return null;
            }

            string version = (string)offer.Element("Version");
            if (!HPDesignjetVersion.IsNewVersionAvailable(ConfigurationManager.CurrentVersion.ToString(), version))
            {
                return null;
            }

            return new ParsedUpdateInformation(version.Trim(), (string)offer.Element("News") ?? string.Empty, ((string)offer.Element("UpdateAddress") ?? string.Empty).Trim(), userAgent);
        }
    }
}
