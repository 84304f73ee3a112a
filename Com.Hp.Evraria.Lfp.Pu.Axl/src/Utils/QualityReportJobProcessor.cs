#region

using System;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;

#endregion

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    ///     QualityReportJobProcessor class to process the print quality report job
    /// </summary>
    internal class QualityReportJobProcessor : GenericJobProcessor
    {
        #region Functions

        /// <summary>
        ///     Overriden for the print quality report job
        /// </summary>
        public override void Procedure()
        {
            HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - JobManager.EventJob");

            Manager.EventJob += OnQualityReportEnded;
            CurrentPrinter.PrintQualityReport(Manager);
            Manager.EventJob -= OnQualityReportEnded;
        }

        /// <summary>
        ///     Handle the print quality report Ended event
        /// </summary>
        /// <param name='sender'>Object that raise the event</param>
        /// <param name='e'>Object that contains event args used in the event</param>
        private void OnQualityReportEnded(object sender, EventArgs e)
        {
            if (Manager.ResultJob == PHJobStatus.Completed)
            {
                HPDesignjetUtilityLogger.Logger.Info("OnQualityReportEnded --> Report printed");
                ProgressWindow.SelectTab(SelectTabWizard.ReportFinish);
            }
            else if (Manager.ResultJob == PHJobStatus.Canceled)
            {
                HPDesignjetUtilityLogger.Logger.Info("OnQualityReportEnded --> Report canceled");
                ProgressWindow.SelectTab(SelectTabWizard.ReportCancel);
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Info("OnQualityReportEnded --> Communication Error");
                ProgressWindow.SelectTab(SelectTabWizard.CommunicationError);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets the job Manager
        /// </summary>
        public JobManager Manager { get; set; }

        #endregion
    }
}
