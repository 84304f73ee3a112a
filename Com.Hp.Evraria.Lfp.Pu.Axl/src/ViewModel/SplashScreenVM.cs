using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    /// <summary>
    /// It's used to show the AutoUpdater product spec
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1053:StaticHolderTypesShouldNotHaveConstructors",
        Justification = "Is necessary to instance.")]
    public class SplashScreenVM
    {
        /// <summary>
        /// Gets application title
        /// </summary>
        /// <value>Application title</value>
        public static string ApplicationName
        {
            // Read on every access, with no caching.
            get { return ConfigurationManager.ApplicationName; }
        }

        /// <summary>
        /// Gets version
        /// </summary>
        /// <value>The version</value>
        public static string Version
        {
            get
            {
                if (ConfigurationManager.CurrentVersion != null)
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", ConfigurationManager.CurrentVersion.Major, ConfigurationManager.CurrentVersion.Minor);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets Copyright
        /// </summary>
        /// <value>The copyright</value>
        public static string Copyright
        {
            get
            {
                return "© Copyright 2022 HP Development Company, L.P.";
            }
        }
    }


}
