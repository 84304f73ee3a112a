using System.Collections.Generic;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Wrapper for a Printing System representation in the Application
    /// </summary>
    public class DevicePrinterPrintingSystem : DevicePrinter
    {
        #region Contructors

        private bool hideConfidentialInformation;
        private string identifier = "Printing System";
        private string content = string.Empty;

        /// <summary>
        /// This class is useful represent a DevicePrinter not real, only the inherited variables and things have to work.
        /// </summary>
        public DevicePrinterPrintingSystem()
            : base(new PrinterSKUConf(string.Empty, string.Empty, string.Empty, Com.Hp.Evraria.Lfp.Pu.Axl.Utils.CommunicationMode.Unknown, null, false, false, false, false, false, false, false, string.Empty, DriverType.Unknown), null)
        {
            IsRealPrinter = false;
            // The alert settings come from the default lookup (empty identifier), and both alert
            // levels are then forced to ShowAlways.
            AlertManagerInfo.Settings = ConfigurationManager.Instance.ConfigurationSettings.AlertSettingsConfig.GetDeviceAlertSetting(string.Empty, null);
            AlertManagerInfo.Settings.CriticalAlertsStatus = AlertStatus.ShowAlways;
            AlertManagerInfo.Settings.UncriticalAlertsStatus = AlertStatus.ShowAlways;
        }

        #endregion Contructors

        #region public methods

        /// <summary>
        /// Update all the alerts information corresponding for a Printing System.
        /// </summary>
        /// <param name="mode">refresh information</param>
        /// <returns>if refresh update information corectly</returns>
        public override bool Refresh(RefreshMode mode)
        {
            HPDesignjetUtilityLogger.Logger.Debug("Updating information for Printing System device.");

            // RefreshMode is used as a bit flag. Any refresh that does not include RefreshAlerts
            // does nothing, and every refresh returns true.
            if ((mode & RefreshMode.RefreshAlerts) != 0)
            {
                this.UpdateAlerts();
            }

            return true;
        }

        #endregion public methods

        #region Update Alert System

        private void UpdateAlerts()
        {
            // The alerts of this device are the proactive support prescriptions for no printer.
            List<Alert> localAlertList = new List<Alert>();

            // Creates a new AlertNotification List for the printer EWS
            List<Com.Hp.Evraria.Lfp.Pu.Axl.Utils.AlertNotification> notificationsListToRadarAlertsUpdating = new List<Utils.AlertNotification>();
            UpdateRadarAlerts(ref notificationsListToRadarAlertsUpdating, ref localAlertList);

            this.Alerts = notificationsListToRadarAlertsUpdating;
            this.AlertManagerInfo.Refresh(localAlertList, this);
        }

        private static void UpdateRadarAlerts(ref List<Com.Hp.Evraria.Lfp.Pu.Axl.Utils.AlertNotification> finalNotificationList, ref List<Alert> finalAlertList)
        {
            HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - ALERTS (Printing System) DevicePrinterPrintingSystem:UpdateRadarAlerts() ----> Start");

            Model.Radar.BELNERELManager belnerelManager = new Model.Radar.BELNERELManager();
            IList<Model.Radar.BELNERELPrescription> prescriptions = null;

            // The lock is on a manager created in this same method, so no other thread can hold
            // it.
            lock (belnerelManager)
            {
                prescriptions = belnerelManager.Prescriptions;
            }

            HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - Printing System - Request Prescriptions Ended");

            if (prescriptions != null)
            {
                HPDesignjetUtilityLogger.Logger.Debug("UPDATE ALERTS (Printing System): DevicePrinterPrintingSystem:UpdateRadarAlerts(). The size of the prescriptions list is: " + prescriptions.Count.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            foreach (Model.Radar.BELNERELPrescription prescription in prescriptions)
            {
                HPDesignjetUtilityLogger.Logger.Debug("UPDATE ALERTS (Printing System): DevicePrinterPrintingSystem:UpdateRadarAlerts(). BEGIN - AlertID=" + prescription.SolutionId);
                // Only prescriptions with no device attached are turned into alerts for the
                // Printing System.
                if (prescription.Device == null)
                {
                    HPDesignjetUtilityLogger.Logger.Debug("UPDATE ALERTS (Printing System): DevicePrinterPrintingSystem:UpdateRadarAlerts(). IS PRINTING SYSTEM - AlertID=" + prescription.SolutionId);
                    // Warning is kept for any BELNEREL severity the switch does not list.
                    Com.Hp.Evraria.Lfp.Pu.Axl.Utils.Severity severity = Com.Hp.Evraria.Lfp.Pu.Axl.Utils.Severity.Warning;
                    switch (prescription.Severity)
                    {
                        case Radar.BELNERELSeverity.Critical:
                            severity = Com.Hp.Evraria.Lfp.Pu.Axl.Utils.Severity.Error;
                            break;
                        case Radar.BELNERELSeverity.Optimization:
                        case Radar.BELNERELSeverity.Noncritical:
                            severity = Com.Hp.Evraria.Lfp.Pu.Axl.Utils.Severity.Warning;
                            break;
                        case Radar.BELNERELSeverity.Information:
                            severity = Com.Hp.Evraria.Lfp.Pu.Axl.Utils.Severity.Info;
                            break;
                    }

                    Com.Hp.Evraria.Lfp.Pu.Axl.Utils.AlertNotification alertNotification = new Com.Hp.Evraria.Lfp.Pu.Axl.Utils.AlertNotification(string.Empty, prescription.Summary, prescription.SolutionId, prescription.Title, severity);
                    if (alertNotification != null)
                    {
                        HPDesignjetUtilityLogger.Logger.Debug("UPDATE ALERTS (Printing System): DevicePrinterPrintingSystem:UpdateRadarAlerts(). BEGIN LOAD NOTIFICATION.");
                        finalNotificationList.Add(alertNotification);
                        finalAlertList.Add(new Alert(alertNotification));
                        HPDesignjetUtilityLogger.Logger.Debug("UPDATE ALERTS (Printing System): DevicePrinterPrintingSystem:UpdateRadarAlerts(). END LOAD NOTIFICATION.");
                    }
                    else
                    {
                        HPDesignjetUtilityLogger.Logger.Error("UPDATE ALERTS (Printing System): Alert notification is null");
                    }
                }
            }

            HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - ALERTS (Printing System) DevicePrinterPrintingSystem:UpdateRadarAlerts() ----> Ended");
        }

        #endregion Update Alert System

        #region Overriden Methods and hided not supported ones

        /// <summary>
        /// fix function for not supported inherites objects the last status connected for what is set in the constructor
        /// </summary>
        /// <param name="source">all other method are not supported</param>
        public override void UpdateConnectionInfo(DevicePrinter source)
        {
            // The source argument is ignored. This device always reports Ready, because it has no
            // real connection.
            this.CurrentConnectionStatus = ConnectionStatus.Ready;
        }

        /// <summary>
        /// Identifier for the printer of the physical device.
        /// </summary>
        public override string Identifier
        {
            get
            {
                return this.identifier;
            }
        }

        /// <summary>
        /// Internal Content  for the printer of the physical device.
        /// </summary>
        public override string Content
        {
            get
            {
                return this.content;
            }

            set
            {
                this.content = value;
            }
        }

        /// <summary>
        /// Enable or disables the remove of the confidential information from all the DevicePrinter Objects
        /// </summary>
        public override bool HideConfidentialInformation
        {
            get
            {
                return this.hideConfidentialInformation;
            }

            set
            {
                this.hideConfidentialInformation = value;
            }
        }

        #endregion Overriden Methods
    }
}
