namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    /// An update offered by the update server: its version, what it brings, where it is downloaded
    /// from and the user agent to download it with.
    /// </summary>
    public class ParsedUpdateInformation
    {
        /// <summary>
        /// Initializes a new instance of the ParsedUpdateInformation class.
        /// </summary>
        /// <param name="version">The version offered.</param>
        /// <param name="news">What the version brings.</param>
        /// <param name="updateAddress">The address the update is downloaded from.</param>
        /// <param name="userAgent">The user agent sent with the download.</param>
        public ParsedUpdateInformation(string version, string news, string updateAddress, string userAgent)
        {
            this.Version = version;
            this.News = news;
            this.UpdateAddress = updateAddress;
            this.UserAgent = userAgent;
        }

        public string Version { get; private set; }

        public string News { get; private set; }

        public string UpdateAddress { get; private set; }

        public string UserAgent { get; private set; }
    }
}
