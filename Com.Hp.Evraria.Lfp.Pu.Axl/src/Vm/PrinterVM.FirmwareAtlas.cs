namespace Com.Hp.Evraria.Lfp.Pu.Axl.Vm
{
    using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
    using RalriNex;
    using RalriNex.Utils;

    /// <summary>
    /// The part of PrinterVM that uploads a firmware file to a printer of Atlas upgrade mode through
    /// the firmware upload library, and shows its progress in the wizard that started it.
    /// </summary>
    public partial class PrinterVM : IPrinterInterface
    {
        /// <summary>
        /// Gets or sets the wizard that shows the progress of the firmware upgrade.
        /// </summary>
        public ShowWizardVM ProgressWindow { get; set; }

        /// <summary>
        /// Gets or sets the address the firmware is uploaded to.
        /// </summary>
        public string Ip { get; set; }

        /// <summary>
        /// Gets or sets the firmware file uploaded.
        /// </summary>
        public string FirmwareFilePath { get; set; }

        /// <summary>
        /// Uploads the firmware file to the printer.
        /// </summary>
        /// <param name="firmwareFileName">The firmware file.</param>
        public void DoFirmwareAtlasUpgrade(string firmwareFileName)
        {
            this.Ip = this.NetworkConnection;
            this.FirmwareFilePath = firmwareFileName;
            this.SendUpgrade();
        }

        /// <summary>
        /// Stops the firmware upload.
        /// </summary>
        public void CancelFirmwareAtlasUpgrade()
        {
            this.CancelUpgrade();
        }

        /// <summary>
        /// Shows the upload progress (in tenths of percent) and its end in the wizard.
        /// </summary>
        public void OnStatusChange(float percentage, HttpSenderStatus status, string errorMessage)
        {
            if (this.ProgressWindow == null)
            {
                return;
            }

            this.ProgressWindow.Percentage = (int)(percentage * 10);
            switch (status)
            {
                case HttpSenderStatus.Error:
                    HPDesignjetUtilityLogger.Logger.Error("Firmware upgrade error: " + errorMessage);
                    this.ProgressWindow.IsErroneousUpgrade = true;
                    break;
                case HttpSenderStatus.Stopped:
                    this.ProgressWindow.IsCanceled = true;
                    break;
                case HttpSenderStatus.End:
                    this.ProgressWindow.SelectTab(SelectTabWizard.FirmwareUpgradeStep2);
                    break;
            }
        }
    }
}
