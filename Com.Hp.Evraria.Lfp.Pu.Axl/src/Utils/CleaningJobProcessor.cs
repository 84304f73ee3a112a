#region

using System;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;

#endregion

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    ///     CleaningJobProcessor class to process cleaning job
    /// </summary>
    internal class CleaningJobProcessor : GenericJobProcessor
    {
        #region Instance Variables

        private PHCleanLevel level;

        #endregion

        #region Functions

        /// <summary>
        ///     Overriden for job cleaning
        /// </summary>
        public override void Procedure()
        {

            // The handler is attached only around CleanPrintheads, so the wizard reacts to the end
            // event only while that call runs.
            HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - PrintheadCleanManager.CleanPH");

            Manager.CleanPH += OnCleanPHEnded;
            CurrentPrinter.CleanPrintheads(Manager, Level);
            Manager.CleanPH -= OnCleanPHEnded;
        }

        /// <summary>
        ///     Handle the Clean Print heads Ended event
        /// </summary>
        /// <param name='sender'>Object that raise the event</param>
        /// <param name='e'>Object that contains event args used in the event</param>
        private void OnCleanPHEnded(object sender, EventArgs e)
        {
            // Only a completed job moves the wizard; a canceled job leaves the current step as it
            // is.
            if (Manager.ResultJob == PHJobStatus.Completed)
            {
                // change step to end level N cleaning wizard
                switch (Manager.CleanLevel)
                {
                    case PHCleanLevel.Level1:
                        ProgressWindow.SelectTab(SelectTabWizard.CleaningLevel1Finish);
                        break;
                    // Verification levels do not change the tab; they only show and enable the
                    // button that leads to the next cleaning level.
                    case PHCleanLevel.Level1Verification:
                        ProgressWindow.IsVisibleNextLevel2Button = true;
                        ProgressWindow.IsEnabledNextLevel2Button = true;
                        break;
                    case PHCleanLevel.Level2:
                        ProgressWindow.SelectTab(SelectTabWizard.CleaningLevel2Finish);
                        break;
                    case PHCleanLevel.Level2Verification:
                        ProgressWindow.IsVisibleNextLevel3Button = true;
                        ProgressWindow.IsEnabledNextLevel3Button = true;
                        break;
                    case PHCleanLevel.Level3:
                        ProgressWindow.SelectTab(SelectTabWizard.CleaningLevel3Finish);
                        break;
                    // After the last verification the button offered is "clean again" instead of a
                    // next level.
                    case PHCleanLevel.Level3Verification:
                        ProgressWindow.IsVisibleCleanAgainButton = true;
                        ProgressWindow.IsEnabledClearAgainButton = true;
                        break;
                }
            }
            else
            {
                // Any status other than Completed or Canceled is treated as a communication error.
                if (Manager.ResultJob != PHJobStatus.Canceled)
                {
                    // change step to communication error wizard
                    ProgressWindow.SelectTab(SelectTabWizard.CommunicationError);
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets the cleaning printheads Manager
        /// </summary>
        public PrintheadCleanManager Manager { get; set; }

        /// <summary>
        ///     Gets or sets the cleaning process level
        /// </summary>
        public PHCleanLevel Level { get { return level; } set { level = value; } }
        #endregion
    }
}
