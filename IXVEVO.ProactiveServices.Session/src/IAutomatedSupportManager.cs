namespace IXVEVO.ProactiveServices.Session
{
  using System;
  using System.Collections.Specialized;
  using IXVEVO.ProactiveServices.Prescriptions;
  using IXVEVO.ProactiveServices.Rha;
  using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

  /// <summary>
  ///   Interface implemented by the automated support manager.
  /// </summary>
  public interface IAutomatedSupportManager
  {
    #region Events
    /// <summary>
    ///   Event raised to monitor the update progress.
    /// </summary>
    event EventHandler<UpdateSolutionsProgressChangedEventArgs> UpdateSolutionsProgressChanged;
    
    /// <summary>
    ///   Event raised when an update has been completed or cancelled.
    /// </summary>
    event EventHandler<UpdateSolutionsCompletedEventArgs> UpdateSolutionsCompleted;
    
    /// <summary>
    ///   Event raised to monitor the diagnostic progress.
    /// </summary>
    event EventHandler<CheckProgressChangedEventArgs> CheckProgressChanged;
    
    /// <summary>
    ///   Event raised when a check has been completed or cancelled.
    /// </summary>
    event EventHandler<CheckCompletedEventArgs> CheckCompleted;
    
    /// <summary>
    ///   Event raised to monitor the accept prescription progress.
    /// </summary>
    event EventHandler<AcceptPrescriptionProgressChangedEventArgs> AcceptPrescriptionProgressChanged;
    
    /// <summary>
    ///   Event raised when an accept prescription has been completed or cancelled.
    /// </summary>
    event EventHandler<AcceptPrescriptionCompletedEventArgs> AcceptPrescriptionCompleted;
    #endregion

    #region Methods
    #region Solutions
    /// <summary>
    ///   Disables a solution.
    /// </summary>
    /// <param name="applicationName">Application name.</param>
    /// <param name="solutionId">Id of the solution that we want to disable.</param>
    void DisableSolution(string applicationName, string solutionId);

    /// <summary>
    ///   Enables a solution.
    /// </summary>
    /// <param name="applicationName">Application name.</param>
    /// <param name="solutionId">Id of the solution that we want to enable.</param>
    void EnableSolution(string applicationName, string solutionId);

    /// <summary>
    ///   Gets a collection of all the disabled solutions.
    /// </summary>
    /// <param name="applicationName">Application name.</param>
    /// <returns>StringCollection that contains the ids of the disabled solutions.</returns>
    StringCollection DisabledSolutions(string applicationName);
    #endregion

    #region Register
    /// <summary>
    ///   Registers an RHA in the Automated Support Manager.
    /// </summary>
    /// <param name="applicationName">name of the Rha</param>
    /// <param name="applicationUuid">Application Uuid.</param>
    /// <param name="className">Name of the class associated to the RHA.</param>
    /// <param name="assemblyName">Name of the assembly where the RHA resides.</param>
    void RegisterApplication(string applicationName, string applicationUuid, string className, string assemblyName);
    
    /// <summary>
    ///   Unregisters the context of a particular RHA given its application id.
    /// </summary>
    /// <param name="applicationUuid">application Uuid</param>
    void UnregisterApplication(string applicationName, string applicationUuid);
    #endregion

    #region Checks

    /// <summary>
    ///   Check for solutions in a certain Radar Hosting Application.
    /// </summary>
    /// <param name="rha">Radar Hosting Application.</param>
    /// <param name="applicationName">Application name.</param>
    /// <param name="devicesToCheck">List of devices to check.</param>
    /// <param name="computerName">Name of the computer to check.</param>
    /// <param name="silentCheck">Boolean to check whether it is a silent check.</param>
    void CheckAsync(IRadarHostingApplicationFacade rha, string applicationName, DevicesCollection devicesToCheck, string computerName, bool silentCheck);
    
    /// <summary>
    ///    Cancels an asynchronous check.
    /// </summary>
    /// <param name="applicationName">Application name.</param>
    void CheckAsyncCancel(string applicationName);
    #endregion

    #region Update
    /// <summary>
    ///   Updates the list of solutions for a certain RHA.
    /// </summary>
    /// <param name="rha">Radar Hosting Application.</param>
    /// <param name="applicationName">Application name.</param>
    /// <param name="devicesToUpdate">List of devices to update.</param>
    /// <param name="silentUpdate">true if it is a silent update</param>
    void UpdateSolutionsAsync(IRadarHostingApplicationFacade rha, string applicationName, DevicesCollection devicesToUpdate, bool silentUpdate);
    
    /// <summary>
    ///    Cancels an asynchronous update.
    /// </summary>
    /// <param name="applicationName">Application name.</param>
    void UpdateSolutionsAsyncCancel(string applicationName);
    #endregion

    #region Accept
    /// <summary>
    ///   Resolve solution through manual fix.
    /// </summary>
    /// <param name="rha">Radar Hosting Application.</param>
    /// <param name="applicationName">Application name.</param>
    /// <param name="solutionId">Id of the solution to manually fix.</param>
    /// <param name="device">Device containing the fix.</param>
    void AcceptPrescriptionAsync(
      IRadarHostingApplicationFacade rha,
      string applicationName,
      string solutionId,
      Device device);
      
    /// <summary>
    ///    Cancels an asynchronous accept prescription.
    /// </summary>
    /// <param name="applicationName">Application name.</param>
    void AcceptPrescriptionAsyncCancel(string applicationName);

    /// <summary>
    ///   Gets a new inbox containing the metadata of all the solutions with a fix for a certain device.
    /// </summary>
    /// <param name="applicationName">Application name.</param>
    /// <returns>The inbox with all the prescriptions.</returns>
    PrescriptionsInbox GetPrescriptionsInbox(string applicationName);
    #endregion

    /// <summary>
    ///   Gets the state of the RHA.
    /// </summary>
    /// <param name="applicationName">Application name.</param>
    /// <returns>ApplicationState.</returns>
    ApplicationState WhichStateIsIt(string applicationName);

    /// <summary>
    ///   Gets a solution that is stored in the store for a certain device.
    /// </summary>
    /// <param name="applicationName">Application name.</param>
    /// <param name="solutionId">Solution id.</param>
    /// <param name="device">Device.</param>
    /// <returns>The solution to get. If it does not exist, returns null.</returns>
    Solution GetSolutionForPrescription(string applicationName, string solutionId, Device device);

    /// <summary>
    ///   Gets an solution of the cache.
    /// </summary>
    /// <param name="applicationName">Application name.</param>
    /// <param name="solution">SolutionId to search for.</param>
    /// <returns>Solution if exists, null otherwise.</returns>
    Solution GetSolution(string applicationName, string solutionId);

    /// <summary>
    ///   Gets a collection of device models that contains all the device models of the collection of devices.
    /// </summary>
    /// <param name="devices">Devices.</param>
    /// <returns>A string collection of device models.</returns>
    StringCollection SetOfDeviceModels(DevicesCollection devices);
    #endregion
  }
}
