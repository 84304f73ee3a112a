/*
 * Runs a firmware upgrade on the thread that GenericJobProcessor.Run starts. The constructor
 * stores the firmware path, and Procedure reads that whole file into memory and hands the bytes to
 * the current printer. The outcome is recorded in a private JobManager's ResultJob. Procedure then
 * calls OnFWUpgradeCompleted directly, which moves the wizard to the communication error tab on
 * Error or to the second firmware upgrade step on Completed.
 */
#region

using System;
using System.IO;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using System.Diagnostics.CodeAnalysis;

#endregion

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    internal class FWUpgradeJobProcessor : GenericJobProcessor
    {
        public FWUpgradeJobProcessor(string firmwareFileName)
        {
            firmwareFile = firmwareFileName;
        }

        private string firmwareFile;
        /// <summary>
        /// Shared by Procedure and OnFWUpgradeCompleted; only its ResultJob is used to pass the
        /// outcome between them.
        /// </summary>
        JobManager manager = new JobManager();

        /// <summary>
        /// Overriden for firmware upgrade job
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Manage filesystem errors wihtout throwing")]
        public override void Procedure()
        {
            byte[] fdata = null;
            // Processing means no step has failed yet; any Error set below skips the printer call.
            manager.ResultJob = PHJobStatus.Processing;
            
            FileStream firmwareReader = null;

            try
            {
                firmwareReader = File.OpenRead(firmwareFile);
                fdata = new byte[firmwareReader.Length];
                // Reads the file in one call. Convert.ToInt32 throws OverflowException for files
                // over int.MaxValue bytes, which the catch turns into Error.
                firmwareReader.Read(fdata, 0, Convert.ToInt32(firmwareReader.Length));
            }
            catch (Exception )
            {
                manager.ResultJob = PHJobStatus.Error;
                fdata = null;
            }
            finally
            {
                if (firmwareReader != null)
                {
                    firmwareReader.Close();
                }
            }

            // Ensures a null buffer always ends as Error, independent of the catch block, so the
            // printer never receives null.
            if(fdata == null)
            {
                manager.ResultJob = PHJobStatus.Error;
            }

            if(manager.ResultJob == PHJobStatus.Processing)
            {
                if(CurrentPrinter.DoFirmwareUpgrade(fdata))
                {
                    manager.ResultJob = PHJobStatus.Error;
                }
                else
                {
                    manager.ResultJob = PHJobStatus.Completed;
                }
            }

            // Called synchronously on the worker thread, not through an event subscription.
            OnFWUpgradeCompleted(this, new System.EventArgs());
        }

        /// <summary>
        /// Handle the Firmware upgrade completion
        /// </summary>
        /// <param name='sender'>Object that raise the event</param>
        /// <param name='e'>Object that contains event args used in the event</param>
        private void OnFWUpgradeCompleted(object sender, EventArgs e)
        {
            if (manager.ResultJob == PHJobStatus.Error)
            {
                ProgressWindow.SelectTab(SelectTabWizard.CommunicationError);
            }
            else
            {
                //Success
                if (manager.ResultJob == PHJobStatus.Completed)
                {
                    ProgressWindow.SelectTab(SelectTabWizard.FirmwareUpgradeStep2);
                }
            }

        }
    }
}
