/*
 * Runs a solution check for one application on a worker thread. ThreadProc first calls CheckDevice
 * with no device, then once per device in the collection, and polls cancellation between devices.
 * CheckDevice sets the folder, device and metadata variables, then evaluates each enabled cached
 * solution for the device's model. The fields act as shared state: ThreadProc and CheckDevice
 * write the progress counters and the current device and solution, and ReportProgressChanged reads
 * them. ThreadProc must set totalDevices before CheckDevice runs, or the progress division divides
 * by zero.
 */
namespace IXVEVO.ProactiveServices.Session
{
  using System;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.Reflection;
  using System.Resources;
  using System.Threading;
  using IXVEVO.ProactiveServices.Engine;
  using IXVEVO.ProactiveServices.Rha;
  using IXVEVO.ProactiveServices.Solutions;
  using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

  /// <summary>
  ///   This class encapsulates a check thread.
  /// </summary>
  internal class CheckThread
  {
    #region Fields

    private AutomatedSupportManager sessionManager;
    private IRadarHostingApplicationFacade rha;
    private string applicationName;
    private DevicesCollection devicesToCheck;
    private bool runningInBackground;

    private int currentDevice;
    private int totalDevices;
    private int currentSolution;
    private int totalSolutions;

    private Device deviceToCheck;
    private Solution solutionToCheck;

    #endregion

    #region Constructors

    /// <summary>
    ///   Initializes a new instance of the CheckThread class.
    /// </summary>
    /// <param name="sessionManager">Session Manager.</param>
    /// <param name="rha">Radar Hosting Application.</param>
    /// <param name="applicationName">Application name.</param>
    /// <param name="devicesToCheck">List of devices to check.</param>
    /// <param name="runningInBackground">Boolean to check whether we are running from background.</param>
    internal CheckThread(
      AutomatedSupportManager sessionManager, 
      IRadarHostingApplicationFacade rha, 
      string applicationName, 
      DevicesCollection devicesToCheck, 
      bool runningInBackground)
    {
      // The names come from reflection by position, so the indices below must follow the
      // constructor's parameter order, or the exceptions will name the wrong parameter.
      ParameterInfo[] parameterInfoArray = MethodBase.GetCurrentMethod().GetParameters();

      if (sessionManager == null)
      {
        throw new ArgumentNullException(parameterInfoArray[0].Name);
      }

      if (rha == null)
      {
        throw new ArgumentNullException(parameterInfoArray[1].Name);
      }

      if (applicationName == null)
      {
        throw new ArgumentNullException(parameterInfoArray[2].Name);
      }

      if (devicesToCheck == null)
      {
        throw new ArgumentNullException(parameterInfoArray[3].Name);
      }

      // The length check comes after the null check, so a null name throws ArgumentNullException
      // and an empty one ArgumentOutOfRangeException.
      if (applicationName.Length == 0)
      {
        throw new ArgumentOutOfRangeException(parameterInfoArray[2].Name);
      }

      this.sessionManager = sessionManager;
      this.rha = rha;
      this.applicationName = applicationName;
      this.devicesToCheck = devicesToCheck;
      this.runningInBackground = runningInBackground;
    }

    #endregion

    #region Methods

    #region Threads

    /// <summary>
    ///   Worker thread procedure.
    /// </summary>
    internal void ThreadProc()
    {
      DevicesCollection.Enumerator enumerator = this.devicesToCheck.GetEnumerator();
      bool wasCancelled = false;

      this.currentDevice = 0;
      // The extra one counts the device-less pass below. For example, three devices give
      // totalDevices 4.
      this.totalDevices = this.devicesToCheck.Count + 1;

      // The name of the wait handle comes from AutomatedSupportManager.EventName for this
      // application and the Checking state.
      EventWaitHandle checkingState = new EventWaitHandle(true, EventResetMode.ManualReset, AutomatedSupportManager.EventName(applicationName, ApplicationState.Checking));
      checkingState.Set();

      wasCancelled = AutomatedSupportManager.CancellationPending(applicationName, ApplicationState.Checking);

      // The first pass has a null device, so SetDeviceVariables clears the printer variables and
      // solutions are looked up for the model that NormalizedDeviceModel derives from null.
      this.deviceToCheck = null;
      this.CheckDevice();
      
      wasCancelled = AutomatedSupportManager.CancellationPending(applicationName, ApplicationState.Checking);
      // Cancellation is seen only after a whole device finishes. A pending request before the
      // first device skips the loop entirely.
      while (enumerator.MoveNext() && wasCancelled == false)
      {
        this.deviceToCheck = enumerator.Current;
        this.CheckDevice();

        if (this.runningInBackground == true)
        {
          // Background checks pause 250 ms between devices.
          Thread.Sleep(250);
        }

        wasCancelled = AutomatedSupportManager.CancellationPending(applicationName, ApplicationState.Checking);
      }

      // The state goes back to Idle before the completed event is raised.
      this.sessionManager.SetState(applicationName, ApplicationState.Idle);

      this.ReportCompleted(wasCancelled);
    }
    #endregion

    #region Check
    /// <summary>
    ///   Check for a device.
    /// </summary>
    internal void CheckDevice()
    {
      NormalizedDeviceModel normalizedDevice = new NormalizedDeviceModel(this.deviceToCheck, false);
      SolutionsEngine engine = new SolutionsEngine();
      SolutionsManager solutionsManager = new SolutionsManager(applicationName);
      solutionsManager.SetAppVersion(rha.AppVersion);

      // totalSolutions counts every cached solution, disabled ones included, while currentSolution
      // advances only for enabled ones.
      SolutionsDictionary solutions = solutionsManager.GetSolutionsInCache(normalizedDevice.DeviceModel);

      IEnumerator<Solution> solutionsNotDisabled = this.SolutionsNotDisabled(solutions);
      bool wasCancelled = false;
      
      AutomatedSupportVariablesSetter.SetFolderVariables();
      AutomatedSupportVariablesSetter.SetDeviceVariables(this.deviceToCheck);
      AutomatedSupportVariablesSetter.SetMetadataVariables(applicationName, this.deviceToCheck);

      // Starting at 1 makes the report for the first solution count that solution as already in
      // progress.
      this.currentSolution = 1;
      this.totalSolutions = solutions.Count;

      wasCancelled = AutomatedSupportManager.CancellationPending(applicationName, ApplicationState.Checking);
      
      this.solutionToCheck = null;
            
      while (solutionsNotDisabled.MoveNext() && wasCancelled == false)
      {
        this.solutionToCheck = solutionsNotDisabled.Current;
        AutomatedSupportVariablesSetter.SetSolutionVariables(this.solutionToCheck);

        this.ReportProgressChanged(false);

        // These exception types are swallowed so that one incompatible or malformed solution does
        // not end the check. Any other exception escapes the loop.
        try
        {
          engine.EvaluateSolution(rha, applicationName, this.deviceToCheck, this.solutionToCheck);
        }
        catch (ArgumentNullException)
        {
        }
        catch (ArgumentOutOfRangeException)
        {
        }
        catch (IXVEVO.ProactiveServices.DataAdaptors.Exceptions.LanguageNotCompatibleException)
        {
        }
        catch (IXVEVO.ProactiveServices.DataAdaptors.Exceptions.OperatingSystemNotCompatibleException)
        {
        }
        catch (IXVEVO.ProactiveServices.DataAdaptors.Exceptions.ModelNotCompatibleException)
        {
        }
        catch (IXVEVO.ProactiveServices.DataAdaptors.Exceptions.ProductNumberNotCompatibleException)
        {
        }
        catch (IXVEVO.ProactiveServices.DataAdaptors.Exceptions.WrongSchemaVersionException)
        {
        }
        catch (IXVEVO.ProactiveServices.DataAdaptors.Exceptions.HostApplicationNotTargettedException)
        {
        }

        this.currentSolution++;
        wasCancelled = AutomatedSupportManager.CancellationPending(applicationName, ApplicationState.Checking);
      }

      // A cancelled device reports unfinished progress, yet currentDevice is still advanced below.
      if (wasCancelled)
      {
        this.ReportProgressChanged(false);
      }
      else
      {
        this.ReportProgressChanged(true);
      }

      this.currentDevice++;
    }

    /// <summary>
    ///   Forward iterator that yields all the enabled solutions.
    /// </summary>
    /// <param name="solutions">Solutions to iterate over.</param>
    /// <returns>A Solution enumerator.</returns>
    private IEnumerator<Solution> SolutionsNotDisabled(SolutionsDictionary solutions)
    {
      // The iterator is deferred, so the disabled list is read at the first MoveNext and not when
      // this method is called.
      StringCollection disabledSolutions = this.sessionManager.DisabledSolutions(this.applicationName);

      foreach (KeyValuePair<string, Solution> pair in solutions)
      {
        if (!disabledSolutions.Contains(pair.Key))
        {
          yield return pair.Value;
        }
      }

      yield break;
    }
    #endregion

    #region Events

    /// <summary>
    ///   Reports that a solution has been checked.
    /// </summary>
    /// <param name="finished">Value to identify if the check of the current device has finished.</param>
    private void ReportProgressChanged(bool finished)
    {
      int percentProgress;
      // The value uses integer division. For example, with totalDevices 4, currentDevice 1,
      // totalSolutions 5 and currentSolution 2, the unfinished case gives 25 + 200/20 = 35.
      // Finishing that device gives 100*2/4 = 50.
      int current = finished ? this.currentDevice + 1 : this.currentDevice;

      // With no cached solutions the per-solution term is skipped, which also avoids dividing by
      // zero.
      if (this.totalSolutions == 0 || finished == true)
      {
        percentProgress = 100 * current / this.totalDevices;
      }
      else
      {
        percentProgress = (100 * current / this.totalDevices) + (100 * this.currentSolution / (this.totalDevices * this.totalSolutions));
      }

      CheckProgressChangedEventArgs args = new CheckProgressChangedEventArgs(this.applicationName, this.deviceToCheck, this.solutionToCheck, finished, percentProgress, null);
      this.sessionManager.OnCheckProgressChanged(args);
    }

    /// <summary>
    ///   Reports that the check has been completed or cancelled.
    /// </summary>
    /// <param name="wasCancelled">Value to identify if the check was cancelled.</param>
    private void ReportCompleted(bool wasCancelled)
    {
      // Completion carries only the cancellation flag. The two null arguments mean no device and
      // no error are reported.
      CheckCompletedEventArgs args = new CheckCompletedEventArgs(this.applicationName, null, wasCancelled, null);
      this.sessionManager.OnCheckCompleted(args);
    }
    #endregion
    #endregion
  }
}
