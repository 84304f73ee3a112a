/*
 * Passes the address given as command parameter to the shell, logging instead of throwing when
 * there is none or the start fails.
 */
namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application
{
    using System;
    using System.Diagnostics;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;

    /// <summary>
    /// Opens the address given as command parameter in the user's browser.
    /// </summary>
    public class OpenNavigationCommand
    {
        public void DoDisplayUrl(object parameter)
        {
            string url = parameter as string;
            // A parameter that is not a string becomes null here and counts as no address.
            if (string.IsNullOrEmpty(url))
            {
                HPDIntegratedInstallerLogger.Logger.Error("OpenNavigationCommand:DoDisplayUrl() ---> No address to open.");
                return;
            }

            try
            {
                // UseShellExecute lets the shell choose the handler for an address rather than run
                // it as a file.
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                HPDIntegratedInstallerLogger.Logger.Error("OpenNavigationCommand:DoDisplayUrl() ---> " + ex.Message);
            }
        }
    }
}
