/*
 * Runs one update-solutions pass for an application. ThreadProc signals the Updating event, wires
 * handlers onto a SolutionsManager, and requests solutions first with an empty device model, then
 * for each model returned by SetOfDeviceModels, checking for cancellation between requests. The
 * handlers record the current model, solution number, solution ID and event kind in fields, and
 * ReportProgressChanged turns those fields into progress arguments passed to the session manager.
 * At the end the state is set to Idle and a completed event reports whether cancellation was
 * pending.
 */
namespace IXVEVO.ProactiveServices.Session {
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Security.Permissions;
using System.Threading;
using IXVEVO.ProactiveServices.Prescriptions;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Ccl;
using IXVEVO.ProactiveServices.Solutions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;




// *****************************************************************************
//
//      The UpdateSolutionsThread class is in charge of executing the 
//      operation of updating product solutions. 
//
// *****************************************************************************
internal class UpdateSolutionsThread {
  //
  // Constants
  //
  private const string HttpsUrlConstant = "https://solutions.example/pes/PesRequestListener";
  /// <summary>
  /// Placeholder 0 takes the error code and 1 the error message.
  /// </summary>
  private const string UpdateEventDetailsFormatConstant = "Error Code:{0}. Error Message: {1}.";

  //
  // Private Fields
  //
  private AutomatedSupportManager sessionManager;
  private IRadarHostingApplicationFacade rha;
  private string applicationName;
  private DevicesCollection devicesToUpdate;
  /// <summary>
  /// When true, a 250 ms pause follows each device model request.
  /// </summary>
  private bool runningInBackground;

  /// <summary>
  /// Index 0 is the empty-model request; real models start at 1.
  /// </summary>
  private int currentDeviceModelIndex;
  /// <summary>
  /// Set to the model count plus one for the extra empty-model request.
  /// </summary>
  private int totalDeviceModels;
  private string currentDeviceModel;
  /// <summary>
  /// Reset for each model and set by the error handlers; reported inverted as Succeeded.
  /// </summary>
  private bool updateFailed;
  private string currentSolutionId;
  private SolutionUpdateEvent currentUpdateEvent;
  private string currentUpdateEventDetail;
  /// <summary>
  /// Solution counters are reset for each model and by the catalogue handlers; zero totals switch
  /// progress to whole-step percentages.
  /// </summary>
  private int currentSolution;
  private int totalSolutions;




  // **********************************************************************************   */
  /// <summary>
  ///   constructor of the <see cref="UpdateSolutionsThread"/> class.
  /// </summary>
  /// <param name="sessionManager"></param>
  /// <param name="rha"></param>
  /// <param name="applicationName"></param>
  /// <param name="devicesToUpdate"></param>
  /// <param name="runningInBackground"></param>
  // **********************************************************************************   
  internal UpdateSolutionsThread(AutomatedSupportManager sessionManager, IRadarHostingApplicationFacade rha, string applicationName, DevicesCollection devicesToUpdate, bool runningInBackground) {
    // pi indexes follow the declared parameter order.
    ParameterInfo[] pi = MethodInfo.GetCurrentMethod().GetParameters();
    if (sessionManager == null) {
      throw new ArgumentNullException(pi[0].Name);
    }
    if (rha == null) {
      throw new ArgumentNullException(pi[1].Name);
    }
    if (applicationName == null) {
      throw new ArgumentNullException(pi[2].Name);
    }
    if (devicesToUpdate == null) {
      throw new ArgumentNullException(pi[3].Name);
    }
    if (applicationName.Length == 0) {
      throw new ArgumentOutOfRangeException(pi[2].Name);
    }
    this.sessionManager = sessionManager;
    this.rha = rha;
    this.applicationName = applicationName;
    this.devicesToUpdate = devicesToUpdate;
    this.runningInBackground = runningInBackground;
    // Start values give progress reports non-null strings before any handler runs.
    this.currentDeviceModel = string.Empty;
    this.currentUpdateEvent = SolutionUpdateEvent.Added;
    this.currentUpdateEventDetail = string.Empty;
  }



  // **********************************************************************************   */
  /// <summary>
  ///   Thread entry point
  /// </summary>
  // ********************************************************************************** 
  internal void ThreadProc() {
    // Sets the update event
    EventWaitHandle updateEvent = new EventWaitHandle(true, EventResetMode.ManualReset, AutomatedSupportManager.EventName(applicationName, ApplicationState.Updating));
    // If a handle with this name already exists, the initialState argument is ignored, so Set
    // makes sure it is signaled either way.
    updateEvent.Set();

    // Gets the proxy settings
    IWebProxy webProxy = rha.GetProxySettings(new Uri(HttpsUrlConstant));
    // Creates a solutions manager
    SolutionsManager solutionsManager = new SolutionsManager(applicationName);
    // Sets the set of device models 
    StringCollection setOfDeviceModels = sessionManager.SetOfDeviceModels(devicesToUpdate);
    StringEnumerator iterator = setOfDeviceModels.GetEnumerator();

    // Sets the cancellation check flag
    bool cancellationPending = false;

    // Sets the application version
    solutionsManager.SetAppVersion(rha.AppVersion);

    // Registers the event handlers
    solutionsManager.CatalogueError += new EventHandler<CatalogueRequestErrorEventArgs>(this.SolutionsManager_CatalogueError);
    // All handlers are attached before the first GetSolutionsInServer call, so events raised
    // during the requests update the progress fields.
    solutionsManager.SolutionError += new EventHandler<SolutionRequestErrorEventArgs>(this.SolutionsManager_SolutionError);
    solutionsManager.SolutionObsoleted += new EventHandler<SolutionRequestEventArgs>(this.SolutionsManager_SolutionObsoleted);
    solutionsManager.RequestingCatalogue += new EventHandler<RequestEventArgs>(this.SolutionsManager_RequestingCatalogue);
    solutionsManager.RequestingSolution += new EventHandler<SolutionRequestEventArgs>(this.SolutionsManager_RequestingSolution);
    solutionsManager.SolutionRequested += new EventHandler<SolutionRequestEventArgs>(this.SolutionsManager_SolutionRequested);
    solutionsManager.CatalogueRequested += new EventHandler<RequestEventArgs>(this.SolutionsManager_CatalogueRequested);

    // ---------------
    // Query solutions
    // ---------------
    this.currentDeviceModelIndex = 0; 
    // With 3 models, totalDeviceModels is 4 and each request covers a quarter of the bar.
    this.totalDeviceModels = setOfDeviceModels.Count + 1; 
    this.updateFailed = false;
    this.currentDeviceModel = string.Empty;
    // Index 0, not finished: 100*0/4 gives 0%.
    this.ReportProgressChanged(false);

    // Gets the solutions in the server
    solutionsManager.GetSolutionsInServer(this.currentDeviceModel, webProxy);
    // Finished counts this request as done: i becomes 1, giving 100*1/4 = 25%.
    this.ReportProgressChanged(true);

    this.currentDeviceModelIndex++;

    // Cancellation is only checked between requests; a request in progress runs to its end.
    cancellationPending = AutomatedSupportManager.CancellationPending(applicationName, ApplicationState.Updating);
    while (iterator.MoveNext() && !cancellationPending) {
      this.updateFailed = false;
      this.currentDeviceModel = iterator.Current;
      // Zeroed so this model reports whole-step progress until its catalogue size arrives.
      this.totalSolutions = 0;
      this.currentSolution = 0;
      this.ReportProgressChanged(false);

      // Gets the solutions in the server
      solutionsManager.GetSolutionsInServer(this.currentDeviceModel, webProxy);
      this.ReportProgressChanged(true);

      if (this.runningInBackground) {
        Thread.Sleep(250);
      }
      this.currentDeviceModelIndex++;
      cancellationPending = AutomatedSupportManager.CancellationPending(applicationName, ApplicationState.Updating);
    }
    
    // Idle is set before the completed event, so its handlers already see the new state.
    this.sessionManager.SetState(applicationName, ApplicationState.Idle);
    // True whenever the last check found cancellation pending, even if every model had already
    // been requested.
    this.ReportCompleted(cancellationPending);
  }



  private void ReportProgressChanged(bool finished) {
    int percentCompleted;
    // A finished report counts the current model as complete.
    int i = finished ? this.currentDeviceModelIndex + 1 : this.currentDeviceModelIndex;
    if ((this.totalSolutions == 0) || finished) {
      // With totals of 4 models, index 2 and finished, i is 3 and 300/4 gives 75%.
      percentCompleted = 100 * i / totalDeviceModels;
    } else {
      // Adds the fraction of the current model's solutions: index 2, 3 of 5 solutions, 4 models
      // gives 200/4 + 300/20 = 50 + 15 = 65%. Integer division truncates each part.
      percentCompleted = (100 * i / this.totalDeviceModels) + ((100 * this.currentSolution) / (this.totalDeviceModels * this.totalSolutions));
    }

    UpdateSolutionsProgressChangedEventArgs progressEventArgs = 
      new UpdateSolutionsProgressChangedEventArgs(this.applicationName, this.currentDeviceModel, finished, !this.updateFailed, this.currentSolutionId, this.currentUpdateEvent, this.currentUpdateEventDetail, percentCompleted, null);

    // The session manager is called directly on this worker thread.
    this.sessionManager.OnUpdateSolutionsProgressChanged(progressEventArgs);

    if (finished) {
      // Solution details are cleared after a finished report so the next model's first report does
      // not carry them over.
      this.currentSolutionId = null;
      this.currentUpdateEvent = SolutionUpdateEvent.Added;
      this.currentUpdateEventDetail = null;
    }
  }
  


  private void ReportCompleted(bool wasCancelled) {
    UpdateSolutionsCompletedEventArgs e = 
      new UpdateSolutionsCompletedEventArgs(this.applicationName, null, wasCancelled, null);
    // Error is always null here; failures travel only through progress reports.
    this.sessionManager.OnUpdateSolutionsCompleted(e);
  }




  internal void SolutionsManager_SolutionObsoleted(object sender, SolutionRequestEventArgs e) {
    ParameterInfo[] pi = MethodInfo.GetCurrentMethod().GetParameters();
    if (sender == null) {
      throw new ArgumentNullException(pi[0].Name);
    }
    if (e == null) {
      throw new ArgumentNullException(pi[1].Name);
    }
    // The prescription is removed with a null device and then once per managed device.
    if (e.SolutionId != null) {
      PrescriptionsInbox pInbox = this.sessionManager.GetPrescriptionsInbox(this.applicationName);
      pInbox.RemovePrescription(e.SolutionId, null);
      DevicesCollection devices = this.rha.ManagedDevices;
      foreach (Device device in devices) {
        pInbox.RemovePrescription(e.SolutionId, device.Id);
      }
    }
    // Reported even when SolutionId is null, in which case nothing was removed.
    this.currentSolutionId = e.SolutionId;
    this.currentUpdateEvent = SolutionUpdateEvent.Obsoleted;
    this.ReportProgressChanged(false);
  }



  internal void SolutionsManager_CatalogueError(object sender, CatalogueRequestErrorEventArgs e) {
    ParameterInfo[] pi = MethodInfo.GetCurrentMethod().GetParameters();
    if (sender == null) {
      throw new ArgumentNullException(pi[0].Name);
    }
    if (e == null) {
      throw new ArgumentNullException(pi[1].Name);
    }
    this.updateFailed = true;
    // The model reported by the event replaces the one set by the loop.
    this.currentDeviceModel = e.DeviceModel;
    this.currentSolutionId = null;
    this.currentUpdateEvent = SolutionUpdateEvent.Error;
    // For example, code 5 with message timeout gives "Error Code:5. Error Message: timeout.".
    this.currentUpdateEventDetail = String.Format(CultureInfo.InvariantCulture, UpdateSolutionsThread.UpdateEventDetailsFormatConstant, ((RequestErrorEventArgs)e).ErrorCode, ((RequestErrorEventArgs)e).ErrorMessage);
    this.ReportProgressChanged(false);
  }



  internal void SolutionsManager_SolutionError(object sender, SolutionRequestErrorEventArgs e) {
    ParameterInfo[] pi = MethodInfo.GetCurrentMethod().GetParameters();
    if (sender == null) {
      throw new ArgumentNullException(pi[0].Name);
    }
    if (e == null) {
      throw new ArgumentNullException(pi[1].Name);
    }
    this.updateFailed = true;
    // The device model is left as set by the loop or the last catalogue event.
    this.currentSolutionId = e.SolutionId;
    this.currentUpdateEvent = SolutionUpdateEvent.Error;
    this.currentUpdateEventDetail = String.Format(CultureInfo.InvariantCulture, UpdateSolutionsThread.UpdateEventDetailsFormatConstant, ((RequestErrorEventArgs)e).ErrorCode, ((RequestErrorEventArgs)e).ErrorMessage);
    this.ReportProgressChanged(false);
  }



  internal void SolutionsManager_RequestingCatalogue(object sender, RequestEventArgs e) {
    ParameterInfo[] pi = MethodInfo.GetCurrentMethod().GetParameters();
    if (sender == null) {
      throw new ArgumentNullException(pi[0].Name);
    }
    if (e == null) {
      throw new ArgumentNullException(pi[1].Name);
    }
    // Sets the current solution 
    this.currentSolution = 0;
    // Sets the total number of solutions 
    this.totalSolutions = 0;
  }


 
  /// <summary>
  /// No report is raised here; the next report picks up the new totals.
  /// </summary>
  internal void SolutionsManager_CatalogueRequested(object sender, RequestEventArgs e) {
    ParameterInfo[] pi = MethodInfo.GetCurrentMethod().GetParameters();
    if (sender == null) {
      throw new ArgumentNullException(pi[0].Name);
    }
    if (e == null) {
      throw new ArgumentNullException(pi[1].Name);
    }
    // Sets the device model
    this.currentDeviceModel = e.DeviceModel;
    // Clears any ID from the previous model before this catalogue's solutions arrive.
    this.currentSolutionId = null;
    // Sets the current solution 
    this.currentSolution = 0;
    // Sets the total number of solutions 
    this.totalSolutions = e.TotalNumberOfSolutions;
  }



  internal void SolutionsManager_RequestingSolution(object sender, SolutionRequestEventArgs e) {
    ParameterInfo[] pi = MethodInfo.GetCurrentMethod().GetParameters();
    if (sender == null) {
      throw new ArgumentNullException(pi[0].Name);
    }
    if (e == null) {
      throw new ArgumentNullException(pi[1].Name);
    }
  }



  /// <summary>
  /// Updates the solution fields and reports progress for one fetched solution.
  /// </summary>
  internal void SolutionsManager_SolutionRequested(object sender, SolutionRequestEventArgs e) {
    ParameterInfo[] pi = MethodInfo.GetCurrentMethod().GetParameters();
    if (sender == null) {
      throw new ArgumentNullException(pi[0].Name);
    }
    if (e == null) {
      throw new ArgumentNullException(pi[1].Name);
    }
    // Sets the solution ID
    this.currentSolutionId = e.SolutionId;
    // Sets the solution number 
    this.currentSolution = e.CurrentSolutionNumber;
    // Sets the current update event
    this.currentUpdateEventDetail = string.Empty;
    // Any status other than Updated is reported as Added.
    if (e.SolutionStatus == SolutionStatus.Updated) {
      this.currentUpdateEvent = SolutionUpdateEvent.Updated;
    } else {
      this.currentUpdateEvent = SolutionUpdateEvent.Added;
    }
    this.ReportProgressChanged(false);
  }
}
}
