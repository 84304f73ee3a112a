using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

using Com.Hp.Evraria.Lfp.Pu.Nfib.Logger;
using log4net;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Utils
{
    /// <summary>
    /// The NFibo validator class.
    /// </summary>
    public static class NFiboValidator
    {
        private static readonly ILog logger = NFiboLogger.Log4NetLogger;

        /// <summary>
        /// Each entry holds the minimum, maximum and default value for one next-sending limit. For
        /// example, hours run from 1 to 730 with a default of 168, and minutes from 15 to 60 with a
        /// default of 60. Jobs and events have no default.
        /// </summary>
        private static Dictionary<string, RangeNextSending> rangesCollection = new Dictionary<string, RangeNextSending>
        {
            { "max-hours-until-next-sending", new RangeNextSending(1, 730, 168) },
            { "max-jobs-until-next-sending", new RangeNextSending(1, 20, null) },
            { "max-events-until-next-sending", new RangeNextSending(1, 65536, null) },
            { "min-minutes-until-next-sending", new RangeNextSending(15, 60, 60) }
        };

        /// <summary>
        /// Obtains the default value for a NFiboTask
        /// </summary>
        /// <param name="property">
        /// The property to obtain the default value from.
        /// </param>
        /// <returns>
        /// The default value of the property.
        /// </returns>
        public static int? DefaultNextSending(string property)
        {
            // Returns null for an unknown or empty property, and also for a known property that
            // has no default.
            int? defaultValue = null;

            if (!string.IsNullOrEmpty(property) && rangesCollection.ContainsKey(property))
            {
                defaultValue = rangesCollection[property].DefaultValue;
            }

            return defaultValue;
        }

        /// <summary>
        /// Validates a number of for a next sending within a range.
        /// </summary>
        /// <param name="property">The number of next sending to be validated.</param>
        /// <param name="value">The value to be evaluated.</param>
        /// <returns>
        /// Validated number of next sending
        /// </returns>
        public static int? ValidateNextSending(string property, int? value)
        {
            // An unknown or empty property yields 0, not null.
            int? validNextSending = 0;

            if (!string.IsNullOrEmpty(property) && rangesCollection.ContainsKey(property))
            {
                // Values are clamped, not rejected. For example, 1000 hours becomes 730 and 5
                // minutes becomes 15. A null value fails both comparisons, so it is passed through
                // as null.
                if (value < rangesCollection[property].MinimumValue)
                {
                    validNextSending = rangesCollection[property].MinimumValue;
                    logger.Warn(property + @"clamped from " + value + @" to " + validNextSending + @".");
                }
                else if (value > rangesCollection[property].MaximumValue)
                {
                    validNextSending = rangesCollection[property].MaximumValue;
                    logger.Warn(property + @"clamped from " + value + @" to " + validNextSending + @".");
                }
                else
                {
                    validNextSending = value;
                }
            }

            return validNextSending;
        }

        /// <summary>
        /// Validates the URLs belonging to the allowed destination domains.
        /// Source URLs can be "http://localhost/..." only if the logger location URI is set to another external domain
        /// </summary>
        /// <param name="urlValidator">
        /// The URLs validator type to indicate which kind of URLs the collection has.
        /// </param>
        /// <param name="urls">
        /// The collection with URLs to be validated.
        /// </param>
        /// <returns>
        /// A list of validated URLs
        /// </returns>
        public static IList<string> ValidateUrls(HPUrlValidator urlValidator, IList<string> urls)
        {
            IList<String> validUrls = new List<String>();
            // Any other validator value returns an empty list, so every URL is dropped.
            switch (urlValidator)
            {
                case HPUrlValidator.HttpSources:
                    validUrls = ValidateHttpSources(urls);
                    break;
                case HPUrlValidator.HttpDestinations:
                    // In debug mode, destinations are accepted exactly as given and the domain
                    // check is skipped.
                    validUrls = NFiboDebug.IsDebug ? urls : ValidateHttpDestinations(urls);
                    break;
            }

            return validUrls;
        }

        /// <summary>
        /// Removes hostname to a list of sources URLs and log a warning message about
        /// sources using domains different of "localhost".
        /// </summary>
        /// <param name="urls">
        /// List of sources URLs to be validated.
        /// </param>
        /// <returns>
        /// List of sources URLs which the hostname has been removed.
        /// </returns>
        private static IList<string> ValidateHttpSources(IList<string> urls)
        {
            IList<String> sourceValidUrls = new List<String>();
            // Only http or https on the exact host "localhost" followed by a path is accepted. A
            // port, as in "localhost:8080", does not match.
            string localhostRegex = @"^http(s)?\:\/\/localhost\/.*$";
            // A null list throws here, and so does a null element inside it.
            foreach (String url in urls)
            {
                if (Regex.Match(url, localhostRegex).Success)
                {
                    sourceValidUrls.Add(RemoveHostname(url));
                }
                else
                {
                    logger.Warn("Source URI using domain other than \"localhost\" ignored (" + url + ")");
                }
            }

            return sourceValidUrls;
        }

        /// <summary>
        /// Validates a list of destination URLs. URLs using a domain other than the allowed ones
        /// are ignored with a warning message.
        /// </summary>
        /// <param name="urls">
        /// List of URLs to be validated
        /// </param>
        /// <returns>
        /// List of valid URLs with destinations URLs only within the allowed domains
        /// </returns>
        private static IList<string> ValidateHttpDestinations(IList<string> urls)
        {
            IList<String> destinationValidUrls = new List<String>();
            string destinationRegex = @"^http(s)?\:\/\/[^\/?#]+\.(vendor\.example|partner\.example)\/.*$";
            foreach (String url in urls)
            {
                if (Regex.Match(url, destinationRegex).Success)
                {
                    destinationValidUrls.Add(url);
                }
                else
                {
                    logger.Warn("Destination URI using domain other than \"vendor.example\" and \"partner.example\" ignored (" + url + ")");
                }
            }

            return destinationValidUrls;
        }

        /// <summary>
        /// Removes hostname to a URL address.
        /// </summary>
        /// <param name="url">
        /// URL address including hostname. E.g. <code>http://localhost/example.com</code>
        /// </param>
        /// <returns>
        /// URL address without hostname. E.g. <code>/example.com</code>
        /// </returns>
        private static string RemoveHostname(string url)
        {
            return url.Substring(url.IndexOf('/', 8));
        }

        /// <summary>
        /// Protected class to save the collection information for the validator's collection
        /// </summary>
        internal class RangeNextSending
        {
            /// <summary>
            /// The minimum value of the range
            /// </summary>
            private int minimumValue;

            /// <summary>
            /// The maximum value of the range
            /// </summary>
            private int maximumValue;

            /// <summary>
            /// The default value
            /// </summary>
            private int? defaultValue;

            /// <summary>
            /// Initializes a new instance of the <see cref="RangeNextSending" /> class.
            /// </summary>
            /// <param name="minimumValue">
            /// The minimum value allowed for the property
            /// </param>
            /// <param name="maximumValue">
            /// The maximum value allowed for the property
            /// </param>
            /// <param name="defaultValue">
            /// The default value set for the property
            /// </param>
            public RangeNextSending(int minimumValue, int maximumValue, int? defaultValue)
            {
                this.minimumValue = minimumValue;
                this.maximumValue = maximumValue;
                this.defaultValue = defaultValue;
            }

            /// <summary>
            /// Gets the minimum value in the range
            /// </summary>
            public int MinimumValue
            {
                get
                {
                    return this.minimumValue;
                }
            }

            /// <summary>
            /// Gets the maximum value in the range
            /// </summary>
            public int MaximumValue
            {
                get
                {
                    return this.maximumValue;
                }
            }

            /// <summary>
            /// Gets the default value for the range
            /// </summary>
            public int? DefaultValue
            {
                get
                {
                    return this.defaultValue;
                }
            }
        }
    }
}
