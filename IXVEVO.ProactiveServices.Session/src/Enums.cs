namespace IXVEVO.ProactiveServices.Session
{
  /// <summary>
  ///   Defines all the possible states of a RHA.
  /// </summary>
  public enum ApplicationState
  {
    /// <summary>
    /// Idle is the first member and so the default value; ThreadProc returns to it after a check.
    /// </summary>
    Idle,
    Updating,
    Checking,
    Accepting
  }

  /// <summary>
  ///   Defines all the possible solution update events.
  /// </summary>
  public enum SolutionUpdateEvent
  {
    Added,
    Updated,
    Obsoleted,
    Error
  }

  // AcceptPrescriptionState stands in AcceptPrescriptionProgressChangedEventArgs.cs.
}
