#region

using System.Diagnostics.CodeAnalysis;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;

#endregion

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    ///     Form Bar Title class to manage the title used by every Utility form
    /// </summary>
    public sealed class FormBarTitle
    {
        #region Constructor

        /// <summary>
        /// The private constructor stops instances; only the static method is used.
        /// </summary>
        private FormBarTitle()
        {
        }

        #endregion

        #region Functions

        /// <summary>
        ///     Gets the form bar title.
        /// </summary>
        /// <param name="locator">The locator.</param>
        /// <param name="withSuffix">if set to <c>true</c> [with suffix].</param>
        /// <returns>The form bar title dependin on the suffix</returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Is necessary in this case.")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "textAfterApplicationName", Justification = "The text is no invalid, represents the name of the parameter.")]
        public static string GetFormBarTitle(string textAfterApplicationName, ILiteralStringLocator locator, bool withSuffix = false)
        {
            // Application name plus " - " and the localized suffix, added only when the lookup
            // gives text.
            string bar_title = ConfigurationManager.ApplicationName;

            string suffix = null;

            if (locator != null && !string.IsNullOrEmpty(textAfterApplicationName))
            {
                suffix = locator.GetStringNames(textAfterApplicationName);
                if (!string.IsNullOrEmpty(suffix))
                {
                    bar_title += " - ";
                    bar_title += suffix;
                }
            }

            // When withSuffix is false, only the localized text is returned, which may be null,
            // and not the application name.
            if (!withSuffix)
            {
                return suffix;
            }

            return bar_title;
        }

        #endregion
    }
}
