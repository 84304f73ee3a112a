namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System.Globalization;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Interfaces;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Services;

    /// <summary>
    /// The printer's Color Center services.
    /// </summary>
    public abstract partial class DevicePrinter
    {
        /// <summary>
        /// Sets up the Color Center manager with the printer's paper management and calibration
        /// services: paper management 4.7 for the families whose Color Center view is the Juno or
        /// Jaguar one, 4.0 for the others. The service addresses are the services' own settings.
        /// </summary>
        protected void RegisterColorCenterServices()
        {
            ColorCenterViewConf colorCenterView = this.PrinterConfiguration != null && this.PrinterConfiguration.UIConf != null
                ? this.PrinterConfiguration.UIConf.ColorCenterView
                : null;
            IPaperManagement paperManagement;
            if (colorCenterView is JunoColorCenterViewConf || colorCenterView is Jaguar6ColorCenterViewConf)
            {
                paperManagement = new PaperManagementVersion47Service(null, CultureInfo.CurrentUICulture);
            }
            else
            {
                paperManagement = new PaperManagementVersion40Service(null, CultureInfo.CurrentUICulture);
            }

            bool verticalCutterSupported = colorCenterView != null && colorCenterView.VerticalCutterSupported;
            this.ColorCenterManager.SetupColorCenter(this, paperManagement, new RemoteManagementService(null), verticalCutterSupported);
        }
    }
}
