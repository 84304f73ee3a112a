namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Services
{
    using System;
    using System.Globalization;
    using System.Threading;
    using System.Windows;

    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;

    /// <summary>
    /// Class to handle the acces to literral strings for resources and return the equivalent strings
    /// according to the resource file and locale identification requested
    /// </summary>
    public class LiteralStringLocatorService : ILiteralStringLocator
    {
        /// <summary>
        /// member used to know if the resource dictionary is initialized
        /// </summary>
        private bool initialized;

        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="LiteralStringLocatorService"/> class
        /// </summary>
        /// <param name="currentCulture">Tme culture form the current running OS</param>
        public LiteralStringLocatorService(string currentCulture)
        {
            // Held as a name and only turned into a CultureInfo on the first lookup, so an invalid
            // name throws there and not here.
            this.currentUICulture = currentCulture;
        }
        #endregion constructor

        /// <summary>
        /// member to store the current CultureInfo for UI of the OS
        /// </summary>
        private string currentUICulture = string.Empty;

        #region ILiteralStringLocator implementation

        /// <summary>
        /// Method to access the resource files defined in the application and return 
        /// the corresponding string for the UI to show in the current CultureInfo for UI
        /// warning: this method suppose that the UI present it self as a WPF application and the
        /// method ResourceDictionary.MergedDictionary is availabe
        /// </summary>
        /// <param name="idValue">identifier name inside any resource file</param>
        /// <returns>The string relationed with the identifier name</returns>
        public string GetStringNames(string idValue)
        {
            string resultingString = string.Empty;

            // Return empty string if we are in a testing environment.
            if (Application.Current != null)
            {
                // Locks the instance so that two first calls cannot both set the culture and add
                // the dictionary twice.
                lock (this)
                {
                    // First time calll to this method
                    if (!this.initialized)
                    {
                        // Read just once
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo(this.currentUICulture);
                        // The culture is set on the calling thread before the dictionary loads, so
                        // the merged strings follow that culture.
                        HPDIntegratedInstallerLogger.Logger.Debug(
                            "LiteralStringLocatorService.GetStringNames() --> CurrentUICulture: "
                            + CultureInfo.CurrentUICulture);
                        ResourceDictionary resdic =
                            new ResourceDictionary { Source = new Uri("/Resources/LocStringDic.xaml", UriKind.Relative) };
                        // Merged into the application resources so that FindResource below can
                        // reach these keys.
                        Application.Current.Resources.MergedDictionaries.Add(resdic);
                        this.initialized = true;
                    }
                }

                // Find string without look up culture locals, must find to be shown in the current dictionary for UI
                try
                {
                    // The "as" cast gives null when the key holds something other than a string,
                    // so the result is null, not empty.
                    resultingString = Application.Current.FindResource(idValue) as string;
                }
                catch (ResourceReferenceKeyNotFoundException)
                {
                    // A missing key is logged and the empty string is returned instead of failing
                    // the caller.
                    string errorText = "Key <" + idValue + "> not found!!! Return empty string";
                    HPDIntegratedInstallerLogger.Logger.Error(errorText);
                }
            }

            // Stays empty when there is no current Application, so no dictionary is loaded and
            // nothing is looked up.
            return resultingString;
        }

        #endregion ILiteralStringLocator implementation
    }
}
