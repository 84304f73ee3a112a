/*
 * Defines the event argument types that carry the outcome and progress of the check and
 * accept-prescription operations. The two completed types derive from AsyncCompletedEventArgs, and
 * their guarded getters call RaiseExceptionIfNecessary, so reading them after a failed or
 * cancelled operation throws instead of returning data. The progress type derives from
 * ProgressChangedEventArgs and exposes its values with no such check. Both check types build a
 * fresh PrescriptionsInbox from the application name on every Inbox read.
 */
namespace IXVEVO.ProactiveServices.Session {
using System;
using System.ComponentModel;
using System.Reflection;
using IXVEVO.ProactiveServices.Prescriptions;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

// *****************************************************************************
//
//      This file contains the declaration of the following classes used by 
//      the SessionManager class : 
//
//      - CheckCompletedEventArgs       :      
//      - AcceptPrescriptionCompletedEventArgs   :      
//      - CheckProgressChangedEventArgs   :
//
// *****************************************************************************


/// <summary>provides the data for the completed check operation</summary>   
public class CheckCompletedEventArgs : AsyncCompletedEventArgs {
  //
  // Private Fields
  //

  private string applicationName;          // name of the app/thread





  //
  // Constructors
  //
  internal CheckCompletedEventArgs(string applicationName, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) {
    
    // No validation here; a null or empty name is stored as given.
    this.applicationName = applicationName;
  }



  //
  // Public Properties
  //
  public string ApplicationName {
    get {
      // Not guarded, so the name stays readable even after an error or cancellation.
      return this.applicationName;
    }
  }

  public PrescriptionsInbox Inbox {
    get {
      // Throws a TargetInvocationException wrapping Error when one is set, or
      // InvalidOperationException when Cancelled is true.
      this.RaiseExceptionIfNecessary();
      // Each read constructs a new inbox object rather than returning a cached one.
      return new PrescriptionsInbox(this.applicationName);
    }
  }
}



/// <summary>provides the data for the completed accept prescription operation</summary>    
public class AcceptPrescriptionCompletedEventArgs : AsyncCompletedEventArgs {
  //
  // Private Fields
  //

  private string applicationName;          // name of the app/thread
  private bool result;                     // the return value of the method
  private Device device;
  private Solution solution;




  //
  // Constructors
  //
  internal AcceptPrescriptionCompletedEventArgs(string applicationName, bool result, Device device, Solution solution, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) {
    // pi[0] is applicationName and pi[3] is solution; device is not checked and may be null.
    ParameterInfo[] pi = MethodInfo.GetCurrentMethod().GetParameters();
    if (applicationName == null) {
      throw new ArgumentNullException(pi[0].Name);
    }
    if (solution == null) {
      throw new ArgumentNullException(pi[3].Name);
    }
    // Runs after the null checks so Length is never read on null.
    if (applicationName.Length == 0) {
      throw new ArgumentOutOfRangeException(pi[0].Name);
    }
    this.applicationName = applicationName;
    this.result = result;
    this.device = device;
    this.solution = solution;
  }



  //
  // Public Properties
  //

  public string ApplicationName {
    get {
      // Unlike CheckCompletedEventArgs, even the name is guarded here and rethrows the stored
      // error.
      this.RaiseExceptionIfNecessary();
      return this.applicationName;
    }
  }

  public bool Result {
    get {
      this.RaiseExceptionIfNecessary();
      return this.result;
    }
  }

  public bool RebootFlagIsSet {
    get {
      this.RaiseExceptionIfNecessary();
      bool reboot = false; 
      // A solution without actions reports false without touching SolutionActions.
      if (this.solution.HasAction) {
        reboot = this.solution.SolutionActions.AttributesCollection.RebootFlagIsSet();
      }
      return reboot;
    }
  }

  public Device Device {
    get {
      this.RaiseExceptionIfNecessary();
      return this.device;
    }
  }

  public Solution Solution {
    get {
      this.RaiseExceptionIfNecessary();
      return this.solution;
    }
  }
}



/// <summary>reports progress on the check for solutions operation</summary>    
public class CheckProgressChangedEventArgs : ProgressChangedEventArgs {
  //
  // Private Fields
  //

  private string applicationName;          // name of the app/thread
  private Device device;
  private Solution solution;
  private bool finished;




  //
  // Constructors
  //

  internal CheckProgressChangedEventArgs(string applicationName, Device device, Solution solution, bool finished, int progressPercentage, object userState): base(progressPercentage, userState) {
    // Stored without checks; any of these may be null.
    this.applicationName = applicationName;
    this.device = device;
    this.solution = solution;
    this.finished = finished;
  }



  //
  // Public Properties
  //

  public string ApplicationName {
    get {
      return this.applicationName;
    }
  }

  public Device Device {
    get {
      return this.device;
    }
  }

  public Solution Solution {
    get {
      return this.solution;
    }
  }

  public bool Finished {
    get {
      return this.finished;
    }
  }

  public PrescriptionsInbox Inbox {
     get {
       // Not guarded and rebuilt on each read, like CheckCompletedEventArgs.Inbox but without the
       // error check.
       return new PrescriptionsInbox(this.applicationName);
     }
  }  
}

}
