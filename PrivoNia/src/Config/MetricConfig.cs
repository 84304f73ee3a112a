namespace PrivoNia.Config
{
    using System;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using Microsoft.Win32;

    /// <summary>
    /// Where metrics are written and sent, and who sends them. The server address is the app
    /// setting "MetricUrl" and the metrics folder the app setting "MetricsPath" (by default
    /// PrivoNia\Metrics under the user's application data).
    /// </summary>
    public class MetricConfig
    {
        /// <summary>
        /// Key of the user's registry that holds the metrics uuid; its Agreement subkey marks that
        /// the data collection agreement was shown.
        /// </summary>
        private const string RegistryKeyPath = @"Software\PrivoNia";

        private const string AgreementKeyName = "Agreement";

        private const string UuidValueName = "Uuid";

        /// <summary>
        /// Used when the app setting is missing, so that nothing leaves this computer.
        /// </summary>
        private const string DefaultMetricUrl = "http://127.0.0.1/metrics/";

        private static MetricConfig instance;

        private MetricConfig()
        {
            this.Looping = 3600;
            this.MetricUrl = ConfigurationManager.AppSettings["MetricUrl"] ?? DefaultMetricUrl;
            string metricsPath = ConfigurationManager.AppSettings["MetricsPath"];
            this.MetricsPath = Path.GetFullPath(string.IsNullOrEmpty(metricsPath)
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PrivoNia", "Metrics")
                : metricsPath);
            this.MetricsDebugPath = this.MetricsPath + "Debug";
            this.PcId = HashOf(Environment.MachineName);
            this.Uuid = ReadOrCreateUuid();
        }

        public static MetricConfig Instance
        {
            get
            {
                instance = instance == null ? new MetricConfig() : instance;
                return instance;
            }
        }

        /// <summary>
        /// Seconds between two uploads.
        /// </summary>
        public int Looping { get; private set; }

        public string MetricUrl { get; private set; }

        public string MetricsPath { get; private set; }

        /// <summary>
        /// Sent files are copied here when the folder exists.
        /// </summary>
        public string MetricsDebugPath { get; private set; }

        public bool IsDebugMode
        {
            get
            {
                return Directory.Exists(this.MetricsDebugPath);
            }
        }

        /// <summary>
        /// This computer, hashed from its name.
        /// </summary>
        public string PcId { get; private set; }

        /// <summary>
        /// This user's installation, kept in the registry from the first run.
        /// </summary>
        public string Uuid { get; private set; }

        public static bool CheckAgreementRegistryKey()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyPath + @"\" + AgreementKeyName))
            {
                return key != null;
            }
        }

        public static void CreateAgreementRegistryKey()
        {
            Registry.CurrentUser.CreateSubKey(RegistryKeyPath + @"\" + AgreementKeyName).Close();
        }

        /// <summary>
        /// A new file name in the metrics folder, from the time and a random part.
        /// </summary>
        public string GenerateFileName()
        {
            string name = string.Format(CultureInfo.InvariantCulture, "metrics_{0:yyyyMMdd_HHmmss}_{1:N}.xml", DateTime.Now, Guid.NewGuid());
            return Path.Combine(this.MetricsPath, name);
        }

        private static string ReadOrCreateUuid()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryKeyPath))
            {
                string uuid = key.GetValue(UuidValueName) as string;
                if (string.IsNullOrEmpty(uuid))
                {
                    uuid = Guid.NewGuid().ToString();
                    key.SetValue(UuidValueName, uuid);
                }

                return uuid;
            }
        }

        private static string HashOf(string text)
        {
            using (var sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }
}
