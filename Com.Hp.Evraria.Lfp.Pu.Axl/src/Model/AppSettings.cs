namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System.Reflection;

    /// <summary>
    /// The application's fixed settings: the names under which its data folder is made.
    /// </summary>
    public sealed class AppSettings
    {
        private static readonly AppSettings DefaultInstance = new AppSettings();

        private AppSettings()
        {
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        public static AppSettings Default
        {
            get { return DefaultInstance; }
        }

        /// <summary>
        /// Gets the company name: the first folder of the application's data.
        /// </summary>
        public string CompanyName
        {
            get { return "IXVEVO"; }
        }

        /// <summary>
        /// Gets the application name: the assembly's name.
        /// </summary>
        public string ApplicationName
        {
            get { return typeof(AppSettings).Assembly.GetName().Name; }
        }
    }
}
