namespace IXVEVO.ProactiveServices.Session {
using System;
using System.ComponentModel;
using IXVEVO.ProactiveServices.Solutions;



// **********************************************************************************   
/// <summary>
/// This class provides the data for the update solutions operation. Contains attributes to determine whether the operation was canceled, and exception.
/// </summary> 
/// <seealso cref="UpdateSolutionsProgressChangedEventArgs"/>
// ***********************************************************************************  
public class UpdateSolutionsCompletedEventArgs : AsyncCompletedEventArgs {
  //-------------------------------------------------------------------------
  //                                 FIELDS
  //-------------------------------------------------------------------------

  string applicationName;





  //-------------------------------------------------------------------------
  //                              CONSTRUCTORS
  //-------------------------------------------------------------------------

  #region constructors

    // **********************************************************************************   */
    /// <summary>
    /// constructor of the <see cref="UpdateSolutionsCompletedEventArgs" /> class.
    /// </summary>
    /// <param name="applicationName"></param>
    /// <param name="error"></param>
    /// <param name="cancelled"></param>
    /// <param name="userState"></param>
    // **********************************************************************************   
  internal UpdateSolutionsCompletedEventArgs(string applicationName, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) {
    // The name is stored without checks, so it may be null or empty.
    this.applicationName = applicationName;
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
    // Unlike the error and cancel data, this getter never throws, so the application can be known
    // even after a failed or cancelled update.
    get {
      return this.applicationName;
    }
  }

  #endregion
}
}
