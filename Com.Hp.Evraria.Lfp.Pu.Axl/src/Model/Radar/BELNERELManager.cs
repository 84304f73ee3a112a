/*
 * Gives callers one entry point to a data store and an update and check engine. Static members use
 * the shared RHADataSingleton for the saved device list, and use a short-lived
 * AutomatedSupportManager to register or unregister the application. Instance members pass update,
 * check and prescription calls to an RHAImplementation that each manager creates for itself.
 * UpdateNow, CheckNow and the three Cancel methods first check that the singleton is available and
 * return InvalidEngineStatus if it is not. Registration failures come back as BELNERELError values
 * instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar.RHA;
using IXVEVO.ProactiveServices.Session;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar
{
 [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Dispose of the object is done in the destructor")]
 public sealed class BELNERELManager
 {
  /// <summary>
  /// The class has no Dispose method, so rhaimpl is released only when the garbage collector
  /// finalizes this manager.
  /// </summary>
  ~BELNERELManager()
  {
   HPDesignjetUtilityLogger.Logger.Debug("BELNERELManager - Disposing manager");
   this.rhaimpl.Dispose();
  }

  public static IList<BELNERELDevice> DeviceList
  {
   get
   {
    // The returned list is the singleton's own in-memory list, not a copy, so it is null only when
    // Instance is null.
    RHADataSingleton dataSingleton = RHADataSingleton.Instance;
    IList<BELNERELDevice> deviceList = null;
    if (dataSingleton != null)
    {
     deviceList = dataSingleton.DeviceList;
    }

    return deviceList;
   }
  }

  /// <summary>
  /// Returns Success whenever the singleton exists; the singleton's own result is not read, and
  /// that method returns Success on every path that does not throw.
  /// </summary>
  public static BELNERELError UpdateDeviceList(IList<BELNERELDevice> deviceList)
  {
   RHADataSingleton dataSingleton = RHADataSingleton.Instance;
   // This default is returned only when no singleton is available.
   BELNERELError error = BELNERELError.InvalidParameters;
   if (dataSingleton != null)
   {
    dataSingleton.UpdateDeviceList(deviceList);
    error = BELNERELError.Success;
   }

   return error;
  }

  [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Convert exception into error")]
  public static BELNERELError RegisterApplication()
  {
   BELNERELError status = BELNERELError.Success;
   using (AutomatedSupportManager supportManager = new AutomatedSupportManager())
   {
    try
    {
     // The full type name and the assembly full name of RHAImplementation are registered with the
     // support manager alongside the application name and id.
     string handleTypeName = typeof(RHAImplementation).FullName;
     string handleAssemblyName = typeof(RHAImplementation).Assembly.FullName;
     supportManager.RegisterApplication(RHADataSingleton.ApplicationName, RHADataSingleton.ApplicationId, handleTypeName, handleAssemblyName);
    }
    catch (System.Exception)
    {
     // Any exception becomes Error; the using block still disposes the support manager afterwards.
     status = BELNERELError.Error;
    }
   }

   return status;
  }

  [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Convert exception into error")]
  public static BELNERELError UnregisterApplication()
  {
   BELNERELError status = BELNERELError.Success;
   using (AutomatedSupportManager supportManager = new AutomatedSupportManager())
   {
    try
    {
     // Uses the same name and id pair as RegisterApplication, so both calls refer to one
     // registration.
     supportManager.UnregisterApplication(RHADataSingleton.ApplicationName, RHADataSingleton.ApplicationId);
    }
    catch (System.Exception)
    {
     status = BELNERELError.Error;
    }
   }

   return status;
  }

  public BELNERELError UpdateNow(IHPPSUpdateCallback callback)
  {
   BELNERELError status = BELNERELError.InvalidParameters;
   RHADataSingleton dataSingleton = RHADataSingleton.Instance;
   // The callback is checked before the engine, so a null callback returns InvalidParameters even
   // when the singleton is also missing.
   if (callback == null)
   {
    status = BELNERELError.InvalidParameters;
   }
   else if (dataSingleton == null)
   {
    status = BELNERELError.InvalidEngineStatus;
   }
   else
   {
    status = this.rhaimpl.UpdateNow(callback);
   }

   return status;
  }

  public BELNERELError CancelUpdate()
  {
   BELNERELError status = BELNERELError.InvalidParameters;
   if (RHADataSingleton.Instance == null)
   {
    status = BELNERELError.InvalidEngineStatus;
   }
   else
   {
    status = this.rhaimpl.CancelUpdate();
   }

   return status;
  }

  /// <summary>
  /// The checks run in the same order as in UpdateNow, so a null callback is reported before a
  /// missing engine.
  /// </summary>
  public BELNERELError CheckNow(IHPPSCheckCallback callback)
  {
   BELNERELError status = BELNERELError.InvalidParameters;
   RHADataSingleton dataSingleton = RHADataSingleton.Instance;
   if (callback == null)
   {
    status = BELNERELError.InvalidParameters;
   }
   else if (dataSingleton == null)
   {
    status = BELNERELError.InvalidEngineStatus;
   }
   else
   {
    status = this.rhaimpl.CheckNow(callback);
   }

   return status;
  }

  public BELNERELError CancelCheck()
  {
   BELNERELError status = BELNERELError.InvalidParameters;
   if (RHADataSingleton.Instance == null)
   {
    status = BELNERELError.InvalidEngineStatus;
   }
   else
   {
    status = this.rhaimpl.CancelCheck();
   }

   return status;
  }

  /// <summary>
  /// This overload skips the null and engine checks and passes its arguments straight to the
  /// implementation.
  /// </summary>
  public BELNERELError AcceptPrescription(IHPPSAcceptPrescriptionCallback callback, string prescriptionId)
  {
   return this.rhaimpl.AcceptPrescription(callback, prescriptionId);
  }

  public BELNERELError AcceptPrescription(IHPPSAcceptPrescriptionCallback callback, BELNERELPrescription prescription)
  {
   // A null prescription is rejected here, before its SolutionId and Device are read for the
   // implementation call.
   if (prescription == null)
   {
    return BELNERELError.InvalidParameters;
   }

   return this.rhaimpl.AcceptPrescription(callback, prescription.SolutionId, prescription.Device);
  }

  public BELNERELError CancelAccept()
  {
   BELNERELError status = BELNERELError.InvalidParameters;
   if (RHADataSingleton.Instance == null)
   {
    status = BELNERELError.InvalidEngineStatus;
   }
   else
   {
    status = this.rhaimpl.CancelAccept();
   }

   return status;
  }

  public IList<BELNERELPrescription> Prescriptions
  {
   get
   {
    // Each read asks the implementation again, so two reads may return different lists.
    return this.rhaimpl.GetPrescriptions();
   }
  }

  public IList<BELNERELPrescription> DisabledPrescriptions
  {
   get
   {
    return this.rhaimpl.GetDisabledPrescriptions();
   }
  }

  public BELNERELError EnablePrescription(string prescriptionId, bool enable)
  {
   return this.rhaimpl.EnablePrescription(prescriptionId, enable);
  }

  public IList<BELNERELParagraph> GetPrescriptionContents(string solutionId)
  {
   return this.rhaimpl.GetPrescriptionContents(solutionId);
  }

  public BELNERELDevice GetDeviceFromId(string deviceId)
  {
   return this.rhaimpl.GetDeviceFromId(deviceId);
  }

  /// <summary>
  /// Internal class.
  /// </summary>
  private RHAImplementation rhaimpl = new RHAImplementation();
 }
}
