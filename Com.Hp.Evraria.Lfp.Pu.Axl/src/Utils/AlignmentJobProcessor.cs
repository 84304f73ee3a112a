#region

using System;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;

#endregion

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    ///     AlignmentJobProcessor class to process align job
    /// </summary>
    internal class AlignmentJobProcessor : GenericJobProcessor
    {
        #region Functions

        /// <summary>
        ///     Overriden for job alignment
        /// </summary>
        public override void Procedure()
        {

            // The handler is attached only for the duration of AlignPrintheads, so the wizard step
            // can change only while this call is running; if the event is raised after
            // AlignPrintheads returns, the handler is already detached and the wizard stays where
            // it was.
            HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - PrintheadAlignManager.AligmentPH");

            Manager.AlignmentPH += OnAlignmentPHEnded;
            CurrentPrinter.AlignPrintheads(Manager);
            // Detaching keeps a reused Manager from calling this processor again on a later job.
            Manager.AlignmentPH -= OnAlignmentPHEnded;
        }

        /// <summary>
        ///     Handle the Align Print heads Ended event
        /// </summary>
        /// <param name='sender'>Object that raise the event</param>
        /// <param name='e'>Object that contains event args used in the event</param>
        private void OnAlignmentPHEnded(object sender, EventArgs e)
        {
            // The checks run in order: a communication error wins over cancel, and the alignment
            // result is looked at only when the job was neither an error nor canceled.
            if (Manager.ResultJob == PHJobStatus.Error)
            {
                HPDesignjetUtilityLogger.Logger.Info("OnAlignmentPHEnded --> Communication Error");
                ProgressWindow.SelectTab(SelectTabWizard.CommunicationError);
            }
            else
            {
                // user chooser to cancel the align job
                if (Manager.ResultJob == PHJobStatus.Canceled)
                {
                    HPDesignjetUtilityLogger.Logger.Info("OnAlignmentPHEnded --> Alignment canceled");
                    ProgressWindow.SelectTab(SelectTabWizard.AlignmentCancel);
                }
                else
                {
                    // Any alignment result other than CalibrationValid, including one never set,
                    // leads to the alignment error step.
                    if (Manager.ResultAlign == PHAlignStatus.CalibrationValid)
                    {
                        HPDesignjetUtilityLogger.Logger.Info("OnAlignmentPHEnded --> Alignment success");
                        ProgressWindow.SelectTab(SelectTabWizard.AlignmentSuccess);
                    }
                    else
                    {
                        HPDesignjetUtilityLogger.Logger.Info("OnAlignmentPHEnded --> Alignment error");
                        ProgressWindow.SelectTab(SelectTabWizard.AlignmentError);
                    }
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets the Align printheads Manager
        /// </summary>
        public PrintheadAlignManager Manager { get; set; }

        #endregion
    }
}
