/*
 * Supplies the main help window's title, built from a localized menu literal through FormBarTitle
 * and the ServiceLocator's string locator.
 */
using System.Windows;

using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Threading;

using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    public class HelpVM
    {

        #region Category Variable

        private string windowTitle;
        #endregion


        #region Public Properties
        /// <summary>
        /// FormTitle
        /// </summary>
        public string FormTitle
        {
            get
            {
                // Computed on first read only; the cached string is returned afterwards, even if
                // the UI language changes.
                if (windowTitle == null)
                {
                    windowTitle = FormBarTitle.GetFormBarTitle("litMenuHelp", ServiceLocator.GetService<ILiteralStringLocator>(), false);
                }
                return windowTitle;
            }

        }

        #endregion

    }
}
