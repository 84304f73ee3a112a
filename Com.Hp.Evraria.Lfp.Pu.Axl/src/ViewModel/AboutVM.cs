namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Model;

    /// <summary>
    /// View model of about window
    /// </summary>
    public class AboutVM
    {

        /// <summary>
        /// the readonly string of app name
        /// </summary>
        private readonly string appName = ConfigurationManager.ApplicationName;
        
        /// <summary>
        /// the readonly copyright message string
        /// </summary>
        private readonly string copyright = "© Copyright 2022 Example Software Ltd.";

        /// <summary>
        /// the attribute for FormTitle
        /// </summary>
        private string windowTitle;

        /// <summary>
        /// the string for Version
        /// </summary>
        private string version;

        /// <summary>
        /// Initializes a new instance of the AboutVM class.
        /// </summary>
        public AboutVM()
        {
        }


        /// <summary>
        /// Gets title for form
        /// </summary>
        public string FormTitle
        {
            get
            {
                if (this.windowTitle == null)
                {
                    this.windowTitle = FormBarTitle.GetFormBarTitle(
                        "litAbout",
                        ServiceLocator.GetService<ILiteralStringLocator>(),
                        withSuffix: false);
                }

                return this.windowTitle;
            }
        }

        /// <summary>
        /// Gets the application name
        /// </summary>
        public string ApplicationName
        {
            get
            {
              return this.appName;
            }
            
        }

        /// <summary>
        /// Gets the version
        /// </summary>
        public string Version
        {
            get 
            {                
                this.version = ConfigurationManager.CurrentVersion.ToString();
                return this.version;
            }           
        }

        /// <summary>
        /// Gets the copyright message
        /// </summary>
        public string Copyright
        {
            get
            {
                return this.copyright;
            }
        }
    }
}
