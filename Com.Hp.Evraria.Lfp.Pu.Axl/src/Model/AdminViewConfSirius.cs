/*
 * Configures an admin view variant by switching on basic EWS content and select-file-and-send
 * firmware upgrade, and switching off the EWS link and EWS-launch upgrade options.
 */
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;



namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    public class AdminViewConfSirius : AdminViewConf
    {
        public AdminViewConfSirius()
            :base()
        {
            this.EWSContentBasic = true;
            this.FWUpgradeContentSelectFileAndSend = true;
            this.EWSContentLinksToEWS = false;
            this.FWUpgradeContentLaunchEWS = false;
            this.FWUpgradeContentLaunchEwsMFP = false;
        }
    }
}
