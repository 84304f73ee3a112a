namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System.Diagnostics;

    /// <summary>
    /// Opens a web address in the user's browser.
    /// </summary>
    public class OpenNavigationCommand
    {
        /// <summary>
        /// Opens the address given; nothing is done for an empty one.
        /// </summary>
        /// <param name="url">The address, a string.</param>
        public void DoDisplayUrl(object url)
        {
            string address = url as string;
            if (!string.IsNullOrEmpty(address))
            {
                HPDesignjetUtilityLogger.Logger.Info("Opening " + address);
                Process.Start(address);
            }
        }
    }
}
