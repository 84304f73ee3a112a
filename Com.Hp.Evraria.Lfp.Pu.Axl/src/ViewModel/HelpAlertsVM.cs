/*
 * Supplies the alerts help window's title, formatted once from a localized literal through
 * FormBarTitle and the locator found in ServiceLocator.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    public class HelpAlertsVM
    {
        private string windowTitle;

        public string FormTitle
        {
            get
            {
                // The title is cached after the first read, so later reads skip both lookups.
                if (windowTitle == null)
                {
                    windowTitle = FormBarTitle.GetFormBarTitle("litAlertsHelpTitleLowerCase", ServiceLocator.GetService<ILiteralStringLocator>(), false);
                }
                return windowTitle;
            }

        }

    }
}
