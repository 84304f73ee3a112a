namespace IXVEVO.ProactiveServices.Session {
using System.ComponentModel;
using IXVEVO.ProactiveServices.Solutions;



// **********************************************************************************   
/// <summary>
/// This class provides information about the progress of the update solutions operation. Contains attributes to determine whether the operation was successful and information about the progress of the update.
/// </summary> 
/// <seealso cref="UpdateSolutionsCompletedEventArgs"/>
// ***********************************************************************************  
public class UpdateSolutionsProgressChangedEventArgs: ProgressChangedEventArgs {
  //-------------------------------------------------------------------------
  //                                 FIELDS
  //-------------------------------------------------------------------------

  string applicationName;
  /// <summary>
  /// The model is empty for the first request, which is sent with no model.
  /// </summary>
  string deviceModel; 
  bool finished;
  /// <summary>
  /// False from the first catalogue or solution error until the next model starts, even for later
  /// reports of that model.
  /// </summary>
  bool succeeded;
  /// <summary>
  /// Null after a catalogue error and at the start of each model catalogue, and cleared after each
  /// finished report.
  /// </summary>
  string solutionId; 
  /// <summary>
  /// Added is also the value used when no solution event has happened yet.
  /// </summary>
  SolutionUpdateEvent updateEvent;
  /// <summary>
  /// Empty after a solution request; after an error it holds text such as "Error Code:5. Error
  /// Message: Timeout."; cleared to null after a finished report.
  /// </summary>
  string updateEventDetails;





  //-------------------------------------------------------------------------
  //                              CONSTRUCTORS
  //-------------------------------------------------------------------------

  #region constructors

    // **********************************************************************************   */
    /// <summary>
    /// constructor of the <see cref="UpdateSolutionsProgressChangedEventArgs" /> class.
    /// </summary>
    /// <param name="applicationName"></param>
    /// <param name="deviceModel"></param>
    /// <param name="finished"></param>
    /// <param name="succeeded"></param>
    /// <param name="solutionId"></param>
    /// <param name="updateEvent"></param>
    /// <param name="updateEventDetails"></param>
    /// <param name="progressPercentage"></param>
    /// <param name="userState"></param>
    // **********************************************************************************   
  internal UpdateSolutionsProgressChangedEventArgs(string applicationName, string deviceModel, bool finished, bool succeeded, string solutionId, SolutionUpdateEvent updateEvent, string updateEventDetails, int progressPercentage, object userState): base(progressPercentage, userState) {
    // All values are stored as given, with no checks; the percentage is computed by the caller.
    this.applicationName = applicationName;
    this.deviceModel = deviceModel;
    this.finished = finished;
    this.succeeded = succeeded;
    this.solutionId = solutionId;
    this.updateEvent = updateEvent;
    this.updateEventDetails = updateEventDetails;
  }

  #endregion


  //-------------------------------------------------------------------------
  //                              PUBLIC PROPERTIES
  //-------------------------------------------------------------------------

  #region properties

    // **********************************************************************************   */
    /// <summary>
    /// The name of the application
    /// </summary>
    // **********************************************************************************   
  public string ApplicationName {
    get {
      return this.applicationName;
    }
  }

    // **********************************************************************************   */
    /// <summary>
    /// Device model
    /// </summary>
    // **********************************************************************************   
  public string DeviceModel {
    get {
      return this.deviceModel;
    }
  }

    // **********************************************************************************   */
    /// <summary>
    /// Whether the update of the device model has finished
    /// </summary>
    // **********************************************************************************   
  public bool Finished {
    get {
      return this.finished;
    }
  }

    // **********************************************************************************   */
    /// <summary>
    /// Whether the update succeeded
    /// </summary>
    // **********************************************************************************   
  public bool Succeeded {
    get {
      return this.succeeded;
    }
  }

    // **********************************************************************************   */
    /// <summary>
    /// SolutionId
    /// </summary>
    // **********************************************************************************   
  public string SolutionId {
    get {
      return this.solutionId;
    }
  }

    // **********************************************************************************   */
    /// <summary>
    /// The type of event that happened
    /// </summary>
    // **********************************************************************************   
  public SolutionUpdateEvent UpdateEvent {
    get {
      return this.updateEvent;
    }
  }

    // **********************************************************************************   */
    /// <summary>
    /// The details in case of error
    /// </summary>
    // **********************************************************************************   
  public string UpdateEventDetails {
    get {
      return this.updateEventDetails;
    }
  }



  #endregion
}
}
