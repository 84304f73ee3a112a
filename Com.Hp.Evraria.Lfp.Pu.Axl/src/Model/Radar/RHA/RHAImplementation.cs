#define CODE_ANALYSIS

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar.RHA
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Config;
    using IXVEVO.ProactiveServices.Prescriptions;
    using IXVEVO.ProactiveServices.Rha;
    using ApplicationNotRegisteredException = IXVEVO.ProactiveServices.Session.ApplicationNotRegisteredException;
    using IXVEVO.ProactiveServices.Session;
    using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

    /// <summary>
    /// Class that implements the external RHA calls and adds RHA methods
    /// </summary>
    internal class RHAImplementation : IRadarHostingApplicationFacade, IDisposable
    {
        #region Fields

        /// <summary>
        /// Update callback class
        /// </summary>
        private IHPPSUpdateCallback updateCallback;

        /// <summary>
        /// Check callback class
        /// </summary>
        private IHPPSCheckCallback checkCallback;

        /// <summary>
        /// Accept callback class 
        /// </summary>
        private IHPPSAcceptPrescriptionCallback acceptCallback;

        /// <summary> Number of executed actions in a prescription </summary>
        private int executedActions;

        /// <summary>Radar automated support manager instance</summary>
        private AutomatedSupportManager hppsmanager = new AutomatedSupportManager();

        /// <summary>
        /// This stores the last model being scanned so that when the next one is started, 
        /// we know what the previous one was
        /// </summary>
        private string lastCheckModel = string.Empty;
        #endregion

        #region Constructors and destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RHAImplementation" /> class.
        /// </summary>
        public RHAImplementation()
        {
            this.hppsmanager.UpdateSolutionsCompleted += this.OnUpdateSolutionsCompleted;           
            this.hppsmanager.UpdateSolutionsProgressChanged += this.OnUpdateSolutionsProgressChanged;
            this.hppsmanager.CheckCompleted += this.OnCheckSolutionsCompleted;
            this.hppsmanager.CheckProgressChanged += this.OnCheckSolutionsProgressChanged;
            this.hppsmanager.AcceptPrescriptionProgressChanged += this.OnAcceptPrescriptionProgressChanged;
            this.hppsmanager.AcceptPrescriptionCompleted += this.OnAcceptPrescriptionCompleted;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="RHAImplementation" /> class.
        /// </summary>
        ~RHAImplementation()
        {
            this.hppsmanager.UpdateSolutionsCompleted -= this.OnUpdateSolutionsCompleted;
            this.hppsmanager.UpdateSolutionsProgressChanged -= this.OnUpdateSolutionsProgressChanged;
            this.hppsmanager.CheckCompleted -= this.OnCheckSolutionsCompleted;
            this.hppsmanager.CheckProgressChanged -= this.OnCheckSolutionsProgressChanged;
            this.hppsmanager.AcceptPrescriptionProgressChanged -= this.OnAcceptPrescriptionProgressChanged;
            this.hppsmanager.AcceptPrescriptionCompleted -= this.OnAcceptPrescriptionCompleted;
            this.Dispose(false);
        }

        #endregion

        #region Public properties

        /// <summary>Gets the application version.</summary>
        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1650:ElementDocumentationMustBeSpelledCorrectly",
            Justification = "dll has been reviewed. It is OK")]
        public string AppVersion
        {
            get { return RHADataSingleton.ApplicationVersion; }
        }

        /// <summary>Gets the managed devices.</summary>
        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1650:ElementDocumentationMustBeSpelledCorrectly",
            Justification = "dll has been reviewed. It is OK")]
        public DevicesCollection ManagedDevices
        {
            get
            {
                // A new collection is built from the shared device list on every read. Id lookups
                // through this property always see the current list, and each lookup pays for a
                // full rebuild.
                DevicesCollection managedDevices = new DevicesCollection();

                foreach (BELNERELDevice dev in RHADataSingleton.Instance.DeviceList)
                {
                    managedDevices.Add(ToInternalDevice(dev));
                }

                return managedDevices;
            }
        }
        #endregion

        #region SendJobToDeviceProgress  events

        /// <summary>The send job to device progress event.</summary>
        public event EventHandler<SendJobToDeviceEventArgs> SendJobToDeviceProgress;
        #endregion

        #region Public Methods

        /// <summary>
        /// Alert notifies the front-end application of necessity to display a message that
        /// is asynchronous and does not require any response.
        /// </summary>
        /// <param name="message">Dictionary of Message elements.</param>
        public void Alert(Dictionary<string, string> message)
        {
            HPDesignjetUtilityLogger.Logger.Warn("BELNEREL - Alert received from engine");

            // Alerts reach the UI only during an accept. Outside one they are only logged and then
            // dropped.
            if (this.acceptCallback != null)
            {
                this.acceptCallback.OnAlertEvent(message);
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Warn("BELNEREL - Alert received outside acceptance loop");
            }
        }

        /// <summary>Returns a device ticket (LEDM or XDM).</summary>
        /// <param name="ticketType">Type of the ticket.</param>
        /// <param name="device">The device.</param>
        /// <returns>Device Ticket.</returns>
        public string DeviceTicketGet(IXVEVO.ProactiveServices.Rha.DeviceTicketType ticketType, IXVEVO.ProactiveServices.Rha.Device device)
        {
            string retVal = null;

            // Device tickets are answered only while a check is running, because the reply comes
            // from the check callback. Every path that leaves retVal null ends in
            // RhaErrorGettingDataException instead of a null return. That covers no check in
            // progress, no device, a ticket type other than Xdm or Ledm, and a null answer from
            // the callback.
            if (this.checkCallback == null)
            {
                HPDesignjetUtilityLogger.Logger.Error("BELNEREL - Unexpected device query for ticket");
            }
            else
            {
                // GetDeviceFromId never returns null for a non-empty id, because an unknown id
                // gets a placeholder device. The "Unknown Device" branch below is therefore
                // reached only when the engine passes no device or an id that is null or empty.
                BELNERELDevice belnerelDevice = device == null ? null : this.GetDeviceFromId(device.Id);

                BELNERELDeviceQueryType queryType = BELNERELDeviceQueryType.Unknown;

                switch (ticketType)
                {
                    case IXVEVO.ProactiveServices.Rha.DeviceTicketType.Xdm:
                        queryType = BELNERELDeviceQueryType.XDM;
                        break;

                    case IXVEVO.ProactiveServices.Rha.DeviceTicketType.Ledm:
                        queryType = BELNERELDeviceQueryType.LEDM;
                        break;
                }

                if (belnerelDevice == null)
                {
                    HPDesignjetUtilityLogger.Logger.Error("BELNEREL - Query device: Unknown Device");
                }
                else if (queryType == BELNERELDeviceQueryType.Unknown)
                {
                    HPDesignjetUtilityLogger.Logger.Error("BELNEREL - Query device: Unknown query type");
                }
                else
                {
                    retVal = this.checkCallback.OnDeviceQuery(queryType, null, belnerelDevice);
                }
            }

            if (retVal == null)
            {
                throw new RhaErrorGettingDataException();
            }

            return retVal;
        }

        /// <summary>The get device entitlement response.</summary>
        /// <param name="device">The device.</param>
        /// <exception cref="NotImplementedException">Call get device entitlement response is not supported.</exception>
        /// <returns>The <see cref="string"/>.</returns>
        public string GetDeviceEntitlementResponse(IXVEVO.ProactiveServices.Rha.Device device)
        {
            HPDesignjetUtilityLogger.Logger.Error("BELNEREL - Call to unimplemented function GetDeviceEntitlementResponse()");
            throw new NotImplementedException();
        }

        /// <summary>The returns the proxy settings.</summary>
        /// <param name="uri">The uri.</param>
        /// <returns>The <see cref="IWebProxy"/>.</returns>
        public IWebProxy GetProxySettings(Uri uri)
        {
            // Null is returned for every uri.
            HPDesignjetUtilityLogger.Logger.Warn("BELNEREL - Engine query for Proxy Settings... Returning default");
            return null;
        }

        /// <summary>Returns a PML data result for a single OID</summary>
        /// <param name="device">The device.</param>
        /// <param name="oid">The OID.</param>
        /// <param name="isSnmpOid">if set to <c>true</c> [is SNMP oid].</param>
        /// <exception cref="NotImplementedException">single oid pml get is not supported.</exception>
        /// <returns>The <see cref="PmlValue"/>.</returns>
        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1650:ElementDocumentationMustBeSpelledCorrectly",
            Justification = "Pv, Reviewed. It is OK")]
        public PmlValue PmlGet(IXVEVO.ProactiveServices.Rha.Device device, string oid, bool isSnmpOid)
        {
            HPDesignjetUtilityLogger.Logger.Error("BELNEREL - Call to unimplemented function PmlGet()");
            throw new NotImplementedException();
        }

        /// <summary>Returns PML data result for a series of like OIDs</summary>
        /// <param name="device">The device.</param>
        /// <param name="startingOid">The starting oid.</param>
        /// <param name="isSnmpOid">if set to <c>true</c> [is SNMP oid].</param>
        /// <exception cref="NotImplementedException">Multi Oid PML Walk is not supported.</exception>
        /// <returns>The <see cref="PmlValue[]"/> not implemented.</returns>
        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1650:ElementDocumentationMustBeSpelledCorrectly",
            Justification = "Pv, reviewed. It is OK")]
        public PmlValue[] PmlWalk(IXVEVO.ProactiveServices.Rha.Device device, string startingOid, bool isSnmpOid)
        {
            HPDesignjetUtilityLogger.Logger.Error("BELNEREL - Call to unimplemented function PmlWalk()");
            throw new NotImplementedException();
        }

        /// <summary>Called by the engine whenever a message has to be generated under certain circumstances (e.g.
        /// a problem is found with a device and a message has to be generated
        /// to ask the user for appropriate action).</summary>
        /// <param name="message">Message message</param>
        /// <param name="options">The options.</param>
        /// <returns>The <see cref="PromptReplyData" />.</returns>
        public PromptReplyData Prompt(Dictionary<string, string> message, Dictionary<string, PromptOptionsCollection> options)
        {
            HPDesignjetUtilityLogger.Logger.Warn("BELNEREL - Prompt event received from engine");

            // Prompts are answered only during an accept. Outside one the engine is told the
            // prompt was canceled.
            if (this.acceptCallback != null)
            {
                Dictionary<string, BELNERELPromptOptionCollection> belnerelOptions = null;
                string selection = null;

                // When the engine sends no options, the UI receives null rather than an empty
                // dictionary.
                if (options != null)
                {
                    belnerelOptions = new Dictionary<string, BELNERELPromptOptionCollection>();

                    foreach (KeyValuePair<string, PromptOptionsCollection> keyValuePair in options)
                    {
                        BELNERELPromptOptionCollection optionsCollection = new BELNERELPromptOptionCollection();

                        // for every option in options call ToBELNERELFormat
                        foreach (PromptOption po in keyValuePair.Value)
                        {
                            optionsCollection.Add(new BELNERELPromptOption(po));
                        }

                        belnerelOptions.Add(keyValuePair.Key, optionsCollection);
                    }
                }

                // call OnPromptEvent with given data
                selection = this.acceptCallback.OnPromptEvent(message, belnerelOptions);

                // return PromptReplyData with valid response / cancel
                if (selection == null)
                {
                    return new PromptReplyData(false, null);
                }
                else
                {
                    return new PromptReplyData(true, selection);
                }
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Warn("BELNEREL - Prompt event received outside acceptance loop");
                return new PromptReplyData(false, null);
            }
        }

        /// <summary>
        /// Send Firmware Image to device using Embedded LEDM
        /// </summary>
        /// <param name="device">Device to send job to</param>
        /// <param name="job">Job data</param>
        /// <param name="isFirmwareUpdateJob">Flag signaling if this is a firmware update job, or another job, like supplies</param>
        public void SendJobToDevice(IXVEVO.ProactiveServices.Rha.Device device, Stream job, bool isFirmwareUpdateJob)
        {
            HPDesignjetUtilityLogger.Logger.Info("BELNEREL - Send Job To Device");
            // The event is raised only when a handler is attached. It carries 0 with both cancel
            // flags false.
            if (this.SendJobToDeviceProgress != null)
            {
                IXVEVO.ProactiveServices.Rha.SendJobToDeviceEventArgs a =
                    new SendJobToDeviceEventArgs(0);
                a.Cancel = false;
                a.FinishedByCancel = false;
                this.SendJobToDeviceProgress.Invoke(this, a);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Convert BELNERELDevice to an internal Device
        /// </summary>
        /// <param name="dev">Device to convert</param>
        /// <returns>An internal device</returns>
        private static IXVEVO.ProactiveServices.Rha.Device ToInternalDevice(BELNERELDevice dev)
        {
            // The device id is always declared as a serial number, so the ids in the device list
            // must be serial numbers.
            return new IXVEVO.ProactiveServices.Rha.Device() { FriendlyName = dev.Name, DeviceModel = dev.Model, Id = dev.Id, IdType = DeviceIdType.SerialNumber };
        }
     
        /// <summary>
        /// Translate a severity enumeration to its equivalent BELNEREL severity
        /// </summary>
        /// <param name="severity">Severity to translate</param>
        /// <returns>An internal severity</returns>
        private static BELNERELSeverity TranslateSeverity(Severity severity)
        {
            // Any value not listed maps to None. NonCritical becomes Noncritical; the others keep
            // their names.
            BELNERELSeverity ret = BELNERELSeverity.None;

            switch (severity)
            {
                case Severity.None:
                    ret = BELNERELSeverity.None;
                    break;
                case Severity.Optimization:
                    ret = BELNERELSeverity.Optimization;
                    break;
                case Severity.Information:
                    ret = BELNERELSeverity.Information;
                    break;
                case Severity.NonCritical:
                    ret = BELNERELSeverity.Noncritical;
                    break;
                case Severity.Critical:
                    ret = BELNERELSeverity.Critical;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Retrieves the prescription based on the solution information.
        /// </summary>
        /// <param name="solution">The solution.</param>
        /// <returns>A new prescription filled with the solution information</returns>
        private static BELNERELPrescription GetPrescriptionData(Solution solution)
        {
            // A null solution gives a null prescription, and callers skip null prescriptions.
            BELNERELPrescription prescription = null;
            HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - RHAImplementation:GetPrescriptionData(BySolution) ");
            if (solution != null)
            {
                HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - RHAImplementation:GetPrescriptionData(BySolution) Id is: " + solution.Id);
                prescription = new BELNERELPrescription();
                prescription.SolutionId = solution.Id;
                prescription.Title = solution.Information.Title;
                prescription.Summary = solution.Information.Summary;
                prescription.Action = solution.HasAction;
                prescription.Severity = TranslateSeverity(solution.MetaData.Severity);
            }

            HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - RHAImplementation:GetPrescriptionData(BySolution) Ended");
            return prescription;
        }

        /// <summary>
        /// Retrieves the prescription based on the solution information.
        /// </summary>
        /// <param name="solutionId">Solution Id</param>
        /// <returns>A new prescription filled with the solution information</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Info error in the logger")]
        private BELNERELPrescription GetPrescriptionData(string solutionId)
        {
            HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - RHAImplementation:GetPrescriptionData(ById) ---> Start");
            HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - RHAImplementation:GetPrescriptionData(ById) ---> ApplicationName: " + RHADataSingleton.ApplicationName);
            HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - RHAImplementation:GetPrescriptionData(ById) ---> SolutionId: " + solutionId);
            Solution solution = null;

            // Any exception from GetSolution is swallowed and only logged, so a solution that
            // cannot be loaded becomes a null prescription. List callers drop nulls, and accept
            // progress events then carry a null Prescription.
            try
            {
                solution = this.hppsmanager.GetSolution(RHADataSingleton.ApplicationName, solutionId);
            }
            catch (Exception)
            {
                HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - RHAImplementation:GetPrescriptionData(ById) ---> Exception!");
            }

            HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - RHAImplementation:GetPrescriptionData(ById) ---> Ended");
            return GetPrescriptionData(solution);
        }

        /// <summary>
        /// Helper function to set the update delegate and atomically set the status
        /// </summary>
        /// <param name="eventDelegate">Delegate to use during updates</param>
        /// <returns>Success if the delegate was set, or an error if the engine is already busy</returns>
        private BELNERELError SetUpdate(IHPPSUpdateCallback eventDelegate)
        {
            BELNERELError retVal = BELNERELError.Success;
            // The lock makes the idle test and the assignment one step, so two callers starting at
            // once cannot both take the engine. At most one of the three callbacks is set, and
            // that callback doubles as the busy flag.
            lock (this)
            {
                if (this.IsIdle())
                {
                    // A null delegate still returns Success but leaves the instance idle.
                    // UpdateNow catches this case by checking updateCallback right after the call.
                    this.updateCallback = eventDelegate;
                }
                else
                {
                    retVal = BELNERELError.NotIdle;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Helper method to set the check callback and atomically set the status
        /// </summary>
        /// <param name="eventDelegate">The delegate to use for checks</param>
        /// <returns>Success if the delegate was set, or an error if the engine is already busy</returns>
        private BELNERELError SetCheck(IHPPSCheckCallback eventDelegate)
        {
            BELNERELError retVal = BELNERELError.Success;
            lock (this)
            {
                if (this.IsIdle())
                {
                    this.checkCallback = eventDelegate;
                }
                else
                {
                    retVal = BELNERELError.NotIdle;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Sets the accept delegate and atomically verifies that the engine is currently free
        /// </summary>
        /// <param name="eventDelegate">The delegate to use for accept events</param>
        /// <returns>Success if the accept worked, or an error if the engine is already busy</returns>
        private BELNERELError SetAccept(IHPPSAcceptPrescriptionCallback eventDelegate)
        {
            BELNERELError retVal = BELNERELError.Success;
            lock (this)
            {
                if (this.IsIdle())
                {
                    this.acceptCallback = eventDelegate;
                }
                else
                {
                    retVal = BELNERELError.NotIdle;
                }
            }

            return retVal;
        }

        #endregion

        #region Callbacks

        #region Public Methods

        /// <summary>
        /// Implementation of the IDisposable protocol public method
        /// </summary>
        public virtual void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns the state of the Radar Core.
        /// Called by the service to determine when a stop can be done to the engine
        /// (no pending notifications to sent to UIs end callbacks delegate should have been unloaded).
        /// </summary>
        /// <returns>True if the Radar BELNEREL is Idle.</returns>
        public bool IsIdle()
        {
            // Idle means no update, check or accept callback is set. Each operation sets its own
            // callback when it starts and clears it when it completes or fails to start, so only
            // one operation runs at a time.
            return (this.updateCallback == null) && (this.checkCallback == null) && (this.acceptCallback == null);
        }

        /// <summary>
        /// Returns a list of Prescriptions that have been disabled for this application using the Session API
        /// </summary>
        /// <returns>list of all disabled prescriptions accessible to the engine</returns>
        public IList<BELNERELPrescription> GetDisabledPrescriptions()
        {
            // Disabled solutions that can no longer be loaded are left out of the list rather than
            // returned empty.
            StringCollection disabled = this.hppsmanager.DisabledSolutions(RHADataSingleton.ApplicationName);
            List<BELNERELPrescription> prescriptions = new List<BELNERELPrescription>();

            foreach (string solutionId in disabled)
            {
                BELNERELPrescription prescription = this.GetPrescriptionData(solutionId);
                if (prescription != null)
                {
                    prescriptions.Add(prescription);
                }
            }

            return prescriptions;
        }

        /// <summary>
        /// Returns a list of prescriptions in the inbox (available for this application) using the Session API
        /// </summary>
        /// <returns>A list of all the inbox prescriptions</returns>
        public IList<BELNERELPrescription> GetPrescriptions()
        {
            HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - RHAImplementation:GetPrescriptions() BEGIN");
            IXVEVO.ProactiveServices.Prescriptions.PrescriptionsInbox inbox = this.hppsmanager.GetPrescriptionsInbox(RHADataSingleton.ApplicationName);
            List<BELNERELPrescription> prescriptions = new List<BELNERELPrescription>();
            HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - RHAImplementation:GetPrescriptions()--->GetPrescriptionsInbox");
            foreach (Prescription prescription in inbox.Prescriptions(null))
            {
                // A prescription without a device is logged as the printer system, and its Device
                // stays null below.
                if (prescription.Device == null)
                {
                    HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - RHAImplementation:GetPrescriptions()--->DEVICE: Printer System");
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - RHAImplementation:GetPrescriptions()--->DEVICE:" + prescription.Device.Id);
                }

                BELNERELPrescription p = this.GetPrescriptionData(prescription.SolutionId);
                if (p != null)
                {
                    HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - RHAImplementation:GetPrescriptions()--->SolutionID:" + p.SolutionId);
                    HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - RHAImplementation:GetPrescriptions()--->Prescription Title: " + p.Title);
                    // The timestamp comes from the inbox entry, not from the solution.
                    p.Timestamp = prescription.FoundTimeStamp;
                    // For a device id that is no longer managed this is a placeholder device with
                    // empty name and model, not null.
                    p.Device = prescription.Device == null ? null : GetDeviceFromId(prescription.Device.Id);
                    prescriptions.Add(p);
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Error("BELNEREL - RHAImplementation:GetPrescriptions()--->OBJ is NULL");
                }
            }

            HPDesignjetUtilityLogger.Logger.Debug("BELNEREL - RHAImplementation:GetPrescriptions() END");
            return prescriptions;
        }

        /// <summary>
        /// Given device ID, returns the internal device object
        /// </summary>
        /// <param name="deviceid">The ID of the device to find</param>
        /// <returns>The device with the id deviceid, or null if not found</returns>
        private IXVEVO.ProactiveServices.Rha.Device GetInternalDevice(string deviceid)
        {
            IXVEVO.ProactiveServices.Rha.Device device = null;
            foreach (IXVEVO.ProactiveServices.Rha.Device dev in this.ManagedDevices)
            {
                // Ids are compared ordinally and case-insensitively, and the first match wins.
                if (string.Compare(dev.Id, deviceid, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    device = dev;
                    break;
                }
            }

            return device;
        }
        
        /// <summary>
        /// Get a BELNERELDevice for a given prescription Id
        /// </summary>
        /// <param name="prescriptionId">The Id of the prescription</param>
        /// <returns>The BELNERELDevice for the pricription</returns>
        private BELNERELDevice GetDeviceForPrescription(string prescriptionId)
        {
            IXVEVO.ProactiveServices.Prescriptions.PrescriptionsInbox inbox = this.hppsmanager.GetPrescriptionsInbox(RHADataSingleton.ApplicationName);
            BELNERELDevice device = null;

            foreach (Prescription prescription in inbox.Prescriptions(null))
            {
                // The first inbox entry with an exactly equal solution id wins. The result is null
                // both when no entry matches and when the entry has no device.
                if (prescription.SolutionId == prescriptionId)
                {
                    if (prescription.Device == null)
                    {
                        device = null;
                    }
                    else
                    {
                        device = new BELNERELDevice(prescription.Device);
                    }

                    break;
                }
            }

            return device;
        }

        /// <summary>
        /// Get an internal device for a given prescription Id
        /// </summary>
        /// <param name="prescriptionId">The Id of the prescription</param>
        /// <returns>The device for the presciprion, or null of not available</returns>
        private IXVEVO.ProactiveServices.Rha.Device GetInternalDeviceForPrescription(string prescriptionId)
        {
            IXVEVO.ProactiveServices.Prescriptions.PrescriptionsInbox inbox = this.hppsmanager.GetPrescriptionsInbox(RHADataSingleton.ApplicationName);
            IXVEVO.ProactiveServices.Rha.Device device = null;

            foreach (Prescription prescription in inbox.Prescriptions(null))
            {
                // The first inbox entry with an exactly equal id wins. The result is null when no
                // entry matches, when the entry has no device, or when its device is not in the
                // managed list.
                if (prescription.SolutionId == prescriptionId)
                {
                    if (prescription.Device == null)
                    {
                        device = null;
                    }
                    else
                    {
                        device = this.GetInternalDevice(prescription.Device.Id);
                    }

                    break;
                }
            }

            return device;
        }

        /// <summary>
        /// Used to enable a solution
        /// </summary>
        /// <param name="prescriptionId">solution to enable/disable</param>
        /// <param name="enable">true to enable, false to disable</param>
        /// <returns>error message</returns>
        public BELNERELError EnablePrescription(string prescriptionId, bool enable = true)
        {
            // Only the listed engine exceptions are turned into error codes, and any other
            // exception reaches the caller.
            BELNERELError error = BELNERELError.Success;
            string appName = RHADataSingleton.ApplicationName;
            try
            {
                if (enable)
                {
                    this.hppsmanager.EnableSolution(appName, prescriptionId);
                }
                else
                {
                    this.hppsmanager.DisableSolution(appName, prescriptionId);
                }
            }
            catch (ArgumentNullException)
            {
                error = BELNERELError.InvalidParameters;
            }
            catch (ArgumentOutOfRangeException)
            {
                error = BELNERELError.InvalidParameters;
            }
            catch (ApplicationNotRegisteredException)
            {
                error = BELNERELError.NotRegistered;
            }
            catch (SolutionNotInCacheException)
            {
                error = BELNERELError.InvalidParameters;
            }
            catch (ObjectDisposedException)
            {
                error = BELNERELError.InvalidEngineStatus;
            }

            return error;
        }

        /// <summary>
        /// Retrieve the contents (paragraphs) of a particular prescription in the inbox
        /// </summary>
        /// <param name="solutionId">Which prescription to verify (the caller should have asked the engine for the inbox earlier in this session).</param>
        /// <returns>A list of all BELNERELParahraphs in the prescription (application paragraphs only).</returns>
        public IList<BELNERELParagraph> GetPrescriptionContents(string solutionId)
        {
            // Unlike GetPrescriptionData, engine exceptions here are not caught and reach the
            // caller. Only the paragraphs addressed to this application name are returned.
            IEnumerable<Paragraph> paragraphs = this.hppsmanager.GetSolution(RHADataSingleton.ApplicationName, solutionId).Information.GetApplicationParagraphs(RHADataSingleton.ApplicationName);
            List<BELNERELParagraph> retParagraphs = new List<BELNERELParagraph>();

            foreach (Paragraph p in paragraphs)
            {
                retParagraphs.Add(new BELNERELParagraph(p));
            }

            return retParagraphs;
        }

        /// <summary>
        /// Query the current devices for updates on the firmware and the BELNEREL service itself
        /// </summary>
        /// <param name="eventDelegate">A delegate for reporting progress</param>
        /// <returns>Success if the update started, or an error if something goes wrong</returns>
        public BELNERELError CheckNow(IHPPSCheckCallback eventDelegate)
        {
            RHADataSingleton settings = RHADataSingleton.Instance;
            BELNERELError ret = this.SetCheck(eventDelegate);
            bool checkSet = ret == BELNERELError.Success;

            // A null eventDelegate passes SetCheck with Success but leaves checkCallback null.
            // That case is reported as InvalidEngineStatus, and the engine is not started.
            if (this.checkCallback == null)
            {
                ret = BELNERELError.InvalidEngineStatus;
            }

            if (ret == BELNERELError.Success)
            {
                DevicesCollection devices = new DevicesCollection();

                foreach (BELNERELDevice dev in settings.DeviceList)
                {
                    devices.Add(ToInternalDevice(dev));
                }

                try
                {
                    // A Scanning event with no device goes to the UI before the engine is asked to
                    // check, so the UI shows that scanning started before any per-device progress.
                    BELNERELCheckEvent callback = new BELNERELCheckEvent();
                    callback.Device = null;
                    callback.Status = BELNERELCheckStatus.Scanning;
                    this.checkCallback.OnCheckEvent(callback);
                    // Engine refusals because another operation is running map to NotIdle. A
                    // missing registration maps to NotRegistered.
                    this.hppsmanager.CheckAsync(this, RHADataSingleton.ApplicationName, devices, null, false);
                }
                catch (ApplicationNotRegisteredException)
                {
                    ret = BELNERELError.NotRegistered;
                }
                catch (UpdatingException)
                {
                    ret = BELNERELError.NotIdle;
                }
                catch (CheckingException)
                {
                    ret = BELNERELError.NotIdle;
                }
                catch (AcceptingException)
                {
                    ret = BELNERELError.NotIdle;
                }
            }

            if (ret != BELNERELError.Success && checkSet)
            {
                this.checkCallback = null;
            }

            return ret;
        }

        /// <summary>
        /// Cancel a patch check
        /// </summary>
        /// <returns>The error that occured (or Success)</returns>
        public BELNERELError CancelCheck()
        {
            BELNERELError ret = BELNERELError.InvalidEngineStatus;

            // hppsmanager is null only after Dispose. Cancelling does not clear checkCallback,
            // which stays set until the completed handler runs.
            if (this.hppsmanager != null)
            {
                ret = BELNERELError.Success;
                try
                {
                    this.hppsmanager.CheckAsyncCancel(RHADataSingleton.ApplicationName);
                }
                catch (NotCheckingException)
                {
                    ret = BELNERELError.InvalidEngineStatus;
                }
            }

            return ret;
        }

        /// <summary>
        /// Update callback from the engine.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Progress event args</param>
        private void OnCheckSolutionsProgressChanged(object sender, CheckProgressChangedEventArgs e)
        {
            if (this.checkCallback != null)
            {
                BELNERELCheckEvent callback = new BELNERELCheckEvent();
                // A progress event without a device maps to the empty string. That is also the
                // initial lastCheckModel, so such an event raises no Scanning by itself.
                string model = e.Device == null ? string.Empty : e.Device.Id;
                callback.Device = e.Device == null ? null : new BELNERELDevice(e.Device);

                // The device id is the key here, despite the field name. A Scanning event goes out
                // only when the id differs from the one in the previous progress event, and
                // Finished adds DeviceCompleted. Progress for A, A (finished), then B gives
                // Scanning A, DeviceCompleted A, Scanning B.
                if (this.lastCheckModel != model)
                {
                    callback.Status = BELNERELCheckStatus.Scanning;
                    this.checkCallback.OnCheckEvent(callback);
                    this.lastCheckModel = model;
                }

                if (e.Finished)
                {
                    // The same event object is sent twice when a new device finishes in a single
                    // progress event, with only Status changed. A receiver that keeps the
                    // reference sees the later status.
                    callback.Status = BELNERELCheckStatus.DeviceCompleted;
                    this.checkCallback.OnCheckEvent(callback);
                    this.lastCheckModel = model;
                }
            }
        }

        /// <summary>
        /// Handles completion of a patch check 
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Completed event args</param>
        private void OnCheckSolutionsCompleted(object sender, CheckCompletedEventArgs e)
        {
            if (this.checkCallback != null)
            {
                BELNERELCheckEvent callback = new BELNERELCheckEvent();
                callback.Device = null;
                callback.Canceled = e.Cancelled;
                callback.Failed = e.Error != null;
                callback.Status = BELNERELCheckStatus.CheckCompleted;
                this.checkCallback.OnCheckEvent(callback);
                // The callback is cleared only after OnCheckEvent returns. Until then the instance
                // is not idle, so a new update, check or accept started from inside that handler
                // is refused.
                this.checkCallback = null;
            }
        }

        /// <summary>
        /// Update the prescriptions in the cache
        /// </summary>
        /// <param name="eventDelegate">The delegate for callbacks</param>
        /// <returns>Success if the update started, or an error if something goes wrong</returns>
        public BELNERELError UpdateNow(IHPPSUpdateCallback eventDelegate)
        {
            RHADataSingleton settings = RHADataSingleton.Instance;
            BELNERELError ret = this.SetUpdate(eventDelegate);
            bool updateSet = ret == BELNERELError.Success;

            // A null eventDelegate leaves updateCallback null after SetUpdate. It is reported as
            // InvalidEngineStatus so that no update starts without a receiver for its events.
            if (this.updateCallback == null)
            {
                ret = BELNERELError.InvalidEngineStatus;
            }

            if (ret == BELNERELError.Success)
            {
                DevicesCollection devices = new DevicesCollection();
                foreach (BELNERELDevice dev in settings.DeviceList)
                {
                    devices.Add(ToInternalDevice(dev));
                }

                try
                {
                    // The UI gets a Connecting event at 0 percent before the download is
                    // requested, so it has a state to show until the first engine progress
                    // arrives.
                    BELNERELUpdateEvent callback = new BELNERELUpdateEvent();
                    callback.Canceled = false;
                    callback.Failed = false;
                    callback.Percent = 0;
                    callback.Status = BELNERELUpdateStatus.Connecting;
                    this.updateCallback.OnUpdateEvent(callback);
                    this.hppsmanager.UpdateSolutionsAsync(this, RHADataSingleton.ApplicationName, devices, false);
                }
                catch (ApplicationNotRegisteredException)
                {
                    ret = BELNERELError.NotRegistered;
                }
                catch (UpdatingException)
                {
                    ret = BELNERELError.NotIdle;
                }
                catch (CheckingException)
                {
                    ret = BELNERELError.NotIdle;
                }
                catch (AcceptingException)
                {
                    ret = BELNERELError.NotIdle;
                }
            }

            if (ret != BELNERELError.Success && updateSet)
            {
                this.updateCallback = null;
            }

            return ret;
        }

        /// <summary>
        /// Cancels a prescription update
        /// </summary>
        /// <returns>The error that occured (or Success)</returns>
        public BELNERELError CancelUpdate()
        {
            BELNERELError ret = BELNERELError.InvalidEngineStatus;

            // hppsmanager is null only after Dispose. updateCallback stays set here and is cleared
            // by the update completed handler.
            if (this.hppsmanager != null)
            {
                ret = BELNERELError.Success;
                try
                {
                    this.hppsmanager.UpdateSolutionsAsyncCancel(RHADataSingleton.ApplicationName);
                }
                catch (NotUpdatingException)
                {
                    ret = BELNERELError.InvalidEngineStatus;
                }
            }

            return ret;
        }

        /// <summary>
        /// Update callback from the engine.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Progress event args</param>
        private void OnUpdateSolutionsProgressChanged(object sender, UpdateSolutionsProgressChangedEventArgs e)
        {
            if (this.updateCallback != null)
            {
                BELNERELUpdateEvent callback = new BELNERELUpdateEvent();
                callback.Canceled = false;
                callback.Failed = false;
                // The percentage is passed on as the engine reports it, and every progress event
                // counts as Downloading.
                callback.Percent = e.ProgressPercentage;
                callback.Status = BELNERELUpdateStatus.Downloading;
                this.updateCallback.OnUpdateEvent(callback);
            }
        }

        /// <summary>
        /// Handles completion of an update 
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Completed event args</param>
        private void OnUpdateSolutionsCompleted(object sender, UpdateSolutionsCompletedEventArgs e)
        {
            if (this.updateCallback != null)
            {
                BELNERELUpdateEvent callback = new BELNERELUpdateEvent();
                callback.Canceled = e.Cancelled;
                callback.Failed = e.Error != null;
                // Completion always reports 100 percent, even when the update was canceled or
                // failed. Canceled and Failed must be read to tell these cases apart.
                callback.Percent = 100;
                callback.Status = BELNERELUpdateStatus.Completed;
                this.updateCallback.OnUpdateEvent(callback);
                // The callback is cleared only after the completion event has been delivered. An
                // operation started from inside OnUpdateEvent is refused because the instance is
                // still busy.
                this.updateCallback = null;
            }
        }
        
        /// <summary>
        /// Starts accepting a prescription
        /// </summary>
        /// <param name="eventDelegate">The IHPPSAcceptCallback used by the caller</param>
        /// <param name="prescriptionId">Identifier of the prescription to accept</param>
        /// <returns>Success or an error if something goes wrong</returns>
        public BELNERELError AcceptPrescription(IHPPSAcceptPrescriptionCallback eventDelegate, string prescriptionId)
        {
            // The device is taken from the inbox entry for this prescription, so a prescription
            // without a device is accepted with no device.
            IXVEVO.ProactiveServices.Rha.Device device = this.GetInternalDeviceForPrescription(prescriptionId);
            return this.AcceptPrescription(eventDelegate, prescriptionId, device);
        }

        /// <summary>
        /// Starts accepting a prescription, with a given device
        /// </summary>
        /// <param name="eventDelegate">The IHPPSAcceptCallback used by the caller</param>
        /// <param name="prescriptionId">Identifier of the prescription to accept</param>
        /// <param name="device">The device to use</param>
        /// <returns>Success or an error if something goes wrong</returns>
        public BELNERELError AcceptPrescription(IHPPSAcceptPrescriptionCallback eventDelegate, string prescriptionId, BELNERELDevice device)
        {
            IXVEVO.ProactiveServices.Rha.Device internalDevice = device == null ? null : this.GetInternalDevice(device.Id);
            return this.AcceptPrescription(eventDelegate, prescriptionId, internalDevice);
        }

        /// <summary>
        /// Starts accepting a prescription
        /// </summary>
        /// <param name="eventDelegate">The IHPPSAcceptCallback used by the caller</param>
        /// <param name="prescriptionId">Identifier of the prescription to accept</param>
        /// <param name="device">The device to accept for, or null for no device</param>
        /// <returns>Success or an error if something goes wrong</returns>
        private BELNERELError AcceptPrescription(IHPPSAcceptPrescriptionCallback eventDelegate, string prescriptionId, IXVEVO.ProactiveServices.Rha.Device device)
        {
            BELNERELError error = this.SetAccept(eventDelegate);
            bool acceptSet = error == BELNERELError.Success;

            // A null eventDelegate leaves acceptCallback null after SetAccept, and it is reported
            // as InvalidEngineStatus before the engine is called.
            if (this.acceptCallback == null)
            {
                error = BELNERELError.InvalidEngineStatus;
            }

            if (error == BELNERELError.Success)
            {
                // executedActions is the 1-based number of the action being reported. It rises
                // only after an ActionExecuted event has gone out, so ExecutingAction and
                // ActionExecuted for the same action carry the same CurrentStep. For a solution
                // with 3 statements the steps run 1, 1, 2, 2, 3, 3.
                this.executedActions = 1;

                try
                {
                    // A Start event at 0 percent is sent before the engine begins, so the UI is in
                    // the accept state before any Prompt or Alert can arrive.
                    BELNERELAcceptPrescriptionEvent callback = new BELNERELAcceptPrescriptionEvent();
                    callback.Canceled = false;
                    callback.Failed = false;
                    callback.Percent = 0;
                    callback.Status = BELNERELAcceptPrescriptionStatus.Start;
                    this.acceptCallback.OnAcceptEvent(callback);
                    this.hppsmanager.AcceptPrescriptionAsync(this, RHADataSingleton.ApplicationName, prescriptionId, device);
                }
                catch (ArgumentNullException)
                {
                    error = BELNERELError.InvalidParameters;
                }
                catch (ArgumentOutOfRangeException)
                {
                    error = BELNERELError.InvalidParameters;
                }
                catch (ApplicationNotRegisteredException)
                {
                    error = BELNERELError.NotRegistered;
                }
                catch (SolutionNotPrescribedException)
                {
                    error = BELNERELError.InvalidParameters;
                }
                catch (ObjectDisposedException)
                {
                    error = BELNERELError.InvalidEngineStatus;
                }
                catch (UpdatingException)
                {
                    error = BELNERELError.NotIdle;
                }
                catch (CheckingException)
                {
                    error = BELNERELError.NotIdle;
                }
                catch (AcceptingException)
                {
                    error = BELNERELError.NotIdle;
                }
            }

            if (error != BELNERELError.Success && acceptSet)
            {
                this.acceptCallback = null;
            }

            return error;
        }

        /// <summary>
        /// Cancel a prescription accept
        /// </summary>
        /// <returns>The error that occured (or Success)</returns>
        public BELNERELError CancelAccept()
        {
            BELNERELError ret = BELNERELError.InvalidEngineStatus;

            // hppsmanager is null only after Dispose. acceptCallback stays set here and is cleared
            // by the accept completed handler.
            if (this.hppsmanager != null)
            {
                ret = BELNERELError.Success;
                try
                {
                    this.hppsmanager.AcceptPrescriptionAsyncCancel(RHADataSingleton.ApplicationName);
                }
                catch (NotAcceptingException)
                {
                    ret = BELNERELError.InvalidEngineStatus;
                }
            }

            return ret;
        }

        /// <summary>
        /// Update callback from the engine.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Progress event args</param>
        public void OnAcceptPrescriptionCompleted(object sender, AcceptPrescriptionCompletedEventArgs e)
        {
            // The completion event carries no prescription and always reports 100 percent.
            // Canceled and Failed tell the receiver how the accept ended.
            BELNERELAcceptPrescriptionEvent callback = new BELNERELAcceptPrescriptionEvent();
            callback.Status = BELNERELAcceptPrescriptionStatus.Completed;
            callback.Prescription = null;
            callback.Percent = 100;
            callback.Canceled = e.Cancelled;
            callback.Failed = e.Error != null;
            if (this.acceptCallback != null)
            {
                this.acceptCallback.OnAcceptEvent(callback);
            }

            // The callback is cleared even when it was already null, so a completion always leaves
            // the instance idle with respect to accepts. Alert and Prompt stop reaching the UI
            // from this point on.
            this.acceptCallback = null;
        }

        /// <summary>
        /// Update callback from the engine.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Progress event args</param>
        public void OnAcceptPrescriptionProgressChanged(object sender, AcceptPrescriptionProgressChangedEventArgs e)
        {
            if (this.acceptCallback != null)
            {
                BELNERELAcceptPrescriptionEvent callback = new BELNERELAcceptPrescriptionEvent();
                switch (e.State)
                {
                    case AcceptPrescriptionState.ActionExecuted:
                        callback.Status = BELNERELAcceptPrescriptionStatus.ActionExecuted;
                        break;
                    case AcceptPrescriptionState.ExecutingAction:
                        callback.Status = BELNERELAcceptPrescriptionStatus.ExecutingAction;
                        break;
                    case AcceptPrescriptionState.Reevaluating:
                        callback.Status = BELNERELAcceptPrescriptionStatus.Reevaluating;
                        break;

                    // Any engine state not listed is reported as InProgress, so new engine states
                    // do not break the mapping.
                    default:
                        callback.Status = BELNERELAcceptPrescriptionStatus.InProgress;
                        break;
                }

                // The prescription is looked up again by id for every progress event. It is null
                // when the solution cannot be loaded.
                callback.Prescription = this.GetPrescriptionData(e.Solution.Id);
                callback.Percent = e.ProgressPercentage;
                callback.Canceled = false;
                callback.Failed = false;
                // TotalSteps counts the statements in the solution's actions, so CurrentStep runs
                // from 1 up to this value.
                callback.TotalSteps = e.Solution.SolutionActions.StatementsCollection.Count;
                callback.CurrentStep = this.executedActions;
                // The action text is localized for the configured culture, with en-US passed as
                // the second culture.
                callback.Description = e.GetLocalizedActionStatusMessage(FuturamaConfiguration.CurrentCulture, new CultureInfo("en-US"));
                this.acceptCallback.OnAcceptEvent(callback);
                // The increment comes after OnAcceptEvent so that the ActionExecuted event still
                // reports the step that just finished, not the next one.
                if (e.State == AcceptPrescriptionState.ActionExecuted)
                {
                    this.executedActions++;
                }
            }
        }

        /// <summary>
        /// Implementation of the IDisposable protocol non-virtual method
        /// </summary>
        /// <param name="disposing">When disposing don't destroy the static members</param>
        protected virtual void Dispose(bool disposing)
        {
            // Called from the finalizer with disposing false, the manager is left alone because it
            // is another managed object. After Dispose(true) the manager is null, and the Cancel
            // methods then return InvalidEngineStatus.
            if (disposing && this.hppsmanager != null)
            {
                this.hppsmanager.Dispose();
                this.hppsmanager = null;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Get a BELNERELDevice for the given deviceId, or null if not found
        /// </summary>
        /// <param name="deviceId">The ID of the device to search for</param>
        /// <returns>The BELNERELDevice or null</returns>
        public BELNERELDevice GetDeviceFromId(string deviceId)
        {
            BELNERELDevice internaldev = null;
            foreach (IXVEVO.ProactiveServices.Rha.Device dev in this.ManagedDevices)
            {
                // Ids are compared ordinally and case-insensitively. A managed device found here
                // keeps its name and model.
                if (string.Compare(deviceId, dev.Id, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    internaldev = new BELNERELDevice(dev);
                    break;
                }
            }

            // A non-empty id that no managed device matches still yields a device, built from
            // empty strings and that id, so callers always get an object to show. Only a null or
            // empty id returns null.
            if ((internaldev == null) && !string.IsNullOrEmpty(deviceId))
            {
                internaldev = new BELNERELDevice(string.Empty, string.Empty, deviceId);
            }

            return internaldev;
        }
    }
}
