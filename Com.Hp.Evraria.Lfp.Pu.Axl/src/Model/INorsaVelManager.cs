using System.Collections.ObjectModel;
using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Interfaces;
using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Color Center manager.
    /// </summary>
    public interface INorsaVelManager
    {
        /// <summary>
        /// Occurs when the manager is changed. For example, when the manager gets new the value from service.
        /// </summary>
        event System.EventHandler<System.EventArgs> ColorCenterProcessStatusChanged;

        /// <summary>
        /// Occurs when the manager is changed. For example, when the manager gets new the value from service.
        /// </summary>
        event System.EventHandler<System.EventArgs> UpdatePrinterStatusChanged;

        /// <summary>
        /// Occurs when paper update process has finished.
        /// </summary>
        event System.EventHandler<System.EventArgs> UpdatePapersProcessFinished;

        /// <summary>
        /// Occurs when fire paper synchronize process.
        /// </summary>
        event System.EventHandler<System.EventArgs> SynchronizePaperProcess;

        /// <summary>
        /// Gets list of papers installed on the printer.
        /// </summary>
        System.Collections.ObjectModel.Collection<HPCCPaper> Papers { get;  }

        /// <summary>
        /// Gets the list of supported papers.
        /// </summary>
        System.Collections.ObjectModel.Collection<string> PaperCategories { get;  }

        /// <summary>
        /// Gets the current process status.
        /// </summary>
        HPCCProcessStatus ProcessStatus { get; }

        /// <summary>
        /// Gets current progress percentage. Set to -1 to display an animation but not the percentage. 255 means marque. This property will be used on second version.
        /// </summary>
        int ProgressPercentage { get; }

        /// <summary>
        /// Gets or sets full path and the filename of an ICC profile file on the computer
        /// that will be used when called calibrate paper service or profile paper service.
        /// </summary>
        string CompletePathIccProfile { get; set; }

        /// <summary>
        /// Gets or sets profile name to use when called calibrate/profile paper services is called.
        /// </summary>
        string ProfileName { get; set; }

        /// <summary>
        /// Gets or sets printer model to update the paper list.
        /// </summary>
        string PrinterModel { get; set; }

        /// <summary>
        /// Gets or sets profile type to use when called calibrate/profile paper services.
        /// </summary>
        HPCCProfileType ProfileType { get; set; }

        /// <summary>
        /// Gets or sets name of the new paper that was created with a profile/calibration service
        /// or with create new paper preset action.
        /// </summary>
        string NewPaperName { get; set; }

        /// <summary>
        /// Gets or sets new Media Id received when profile a paper to allow to redirect calibration web site.
        /// </summary>
        string NewMediaId { get; set; }

        /// <summary>
        /// Gets or sets number of papers. This value will be used for synchronize process.
        /// </summary>
        int NumberOfPapers { get; set; }

        /// <summary>
        /// Gets if gloss enhancer is supported. Return false if the manager is not set up.
        /// </summary>
        bool GlossEnhancerSupported { get; }

        /// <summary>
        /// Gets the printer device.
        /// </summary>
        DevicePrinter PrinterDevice { get; }

        /// <summary>
        /// Gets the timer to update the color center status if any operation is running.
        /// </summary>
        System.Timers.Timer UpdateColorCenterStatusTimer { get; }
        
        /// <summary>
        /// Setups before call any color center service.
        /// The ColorCenterException is exception to setup color center.
        /// </summary>
        /// <param name="printerDevice">Selected printer.</param>
        /// <param name="paperManagement">Paper management reference to call services.</param>
        /// <param name="remoteManagement">Remote management reference to call services.</param>
        /// <param name="verticalCutterSupported">If vertical cutter is supported.</param>
        void SetupColorCenter(DevicePrinter printerDevice, IPaperManagement paperManagement, IRemoteManagement remoteManagement, bool verticalCutterSupported);

        /// <summary>
        /// Updates the paper list using the printer id. Creates an async task. Listen the event to get done this call.
        /// </summary>
        /// <returns>Error value. Success, if it does not have any problem.</returns>
        HPCCError UpdatePapers();

        /// <summary>
        /// Gets a paper by its identifier.
        /// </summary>
        /// <param name="identifier">Identifier of the paper to get.</param>
        /// <returns>Paper or null value if have not been found.</returns>
        HPCCPaper GetPaperById(string identifier);

        /// <summary>
        /// Serializes icc profile from a source into a output path. Do not know the way to validate an icc file.
        /// </summary>
        /// <param name="sourcePath">Full path of source.</param>
        /// <param name="endPath">End path where to save icc.</param>
        /// <returns>Success or exception error.</returns>
        HPCCError SerializeIccProfile(string sourcePath, string endPath);

        /// <summary>
        /// Saves paper in the registry. It saves all papers after a calibration/profiling process
        /// when there is internet connection. The internet connection is necessary to upload calibration data obtained in the printer.
        /// If there is not internet connection, it does not write any value in the registry. Launch a new thread to save the value.
        /// </summary>
        /// <param name="newMediaId">New media id allows to identify a paper in color center registry to upload the paper properties.</param>
        /// <returns>Success or HPCCServiceException value.</returns>
        HPCCError SavePaperInRegistry(string newMediaId);

        /// <summary>
        /// Starts the timer to obtain the printer status when a paper process is working.
        /// </summary>
        void StartUpdatePrinterStatusTimer();

        /// <summary>
        /// Stops the timer to update the color center status if any operation is running.
        /// </summary>
        void StopUpdateColorCenterStatusTimer();

        /// <summary>
        /// Starts a process to call a color center service. Validates first if printer manager or printer id is null.
        /// The process is done by sync call.
        /// </summary>
        /// <param name="service">Service to call.</param>
        /// <param name="paper">Paper used in the selected service.</param>
        /// <param name="glossEnhancer">To select glossEnhancer type.</param>
        /// <returns>Success or HPCCServiceException value.</returns>
        HPCCError StartColorCenterService(HPCCPaperServiceType service, HPCCPaper paper, bool glossEnhancer = false);
        
        /// <summary>
        /// Cancels the synchronization paper process.
        /// </summary>
        void CancelSynchronizationProcess();
    }
}
