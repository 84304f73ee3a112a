#region

using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;

#endregion

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    ///     Generic class to process long jobs
    /// </summary>
    internal abstract class GenericJobProcessor
    {
        /// <summary>
        ///     exeuctes a job procedure
        /// </summary>
        public abstract void Procedure();

        #region Functions

        /// <summary>
        ///     Run a Thread with job procedure
        /// </summary>
        /// <param name="device">printer device</param>
        public void Run(PrinterVM device)
        {
            // Set before the thread starts so Procedure sees the device.
            CurrentPrinter = device;
            // It launches a thread for running the job procedure
            var readingProcess = new Thread(Procedure);
            // Procedure runs on a new foreground thread, so the wizard updates in the handlers
            // come from that thread, and the process stays alive until it ends.
            readingProcess.Start();
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets the show wizard view model
        /// </summary>
        public ShowWizardVM ProgressWindow { get; set; }

        /// <summary>
        ///     Gets or sets the current printer device to run the job
        /// </summary>
        public PrinterVM CurrentPrinter { get; set; }

        #endregion
    }
}
