using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Policy;
using System.Threading;

using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Ccl;
using IXVEVO.ProactiveServices.Ccl.ApplicationsRegistry;
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;
using IXVEVO.ProactiveServices.Prescriptions;
using IXVEVO.ProactiveServices.Solutions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace IXVEVO.ProactiveServices.Session {
    /// <summary>
    /// Manages updating the repository and prescriptions, checking devices's status and accepting prescriptions.
    /// Provides events to notify update, check or acceptance progress.
    /// </summary>
    public class AutomatedSupportManager : IAutomatedSupportManager, IDisposable {
        /// <summary>
        /// These formats build the names of the state, cancel and stop events. Changing them breaks
        /// coordination with any other instance or process that builds the names with the old
        /// formats.
        /// </summary>
        private const string EventNameFormatConstant = "{0}_{1}";
        private const string CancelEventNameFormatConstant = "{0}_Cancel_{1}";
        private const string StopEventNameFormatConstant = "RadarInfrastructure_StopAction_{0}";
        private const string DebugNotificationConstant = "You are using the debug version of Proactive Support Services";

        /// <summary>
        /// This holds the last application that entered a busy state. Dispose uses only this name
        /// to decide whether the shared handles may be closed.
        /// </summary>
        private static string actingApplicationName;
        /// <summary>
        /// These fields are static, so they are shared by every AutomatedSupportManager in the
        /// process. Disposing one instance can close handles another instance opened. The
        /// dictionary is keyed by application name and holds the open handle of the state event,
        /// which keeps that named event alive.
        /// </summary>
        private static Dictionary<string, EventWaitHandle> actingEvents;
        /// <summary>
        /// This holds the last cancel or stop event set by this process. Keeping a handle open
        /// keeps the named event alive until the worker has polled it.
        /// </summary>
        private static EventWaitHandle cancelEvent;
        private bool isDisposed;

        /// <summary>
        /// Occurs when the progress has changed in a UpdateSolutionsAsync action
        /// </summary>
        public event EventHandler<UpdateSolutionsProgressChangedEventArgs> UpdateSolutionsProgressChanged;

        /// <summary>
        /// Occurs when a UpdateSolutionsAsync action has completed or has been cancelled
        /// </summary>
        public event EventHandler<UpdateSolutionsCompletedEventArgs> UpdateSolutionsCompleted;

        /// <summary>
        /// Occurs when the progress has changed in a CheckAsync action
        /// </summary>
        public event EventHandler<CheckProgressChangedEventArgs> CheckProgressChanged;

        /// <summary>
        /// Occurs when a CheckAsync operation has completed or has been cancelled
        /// </summary>
        public event EventHandler<CheckCompletedEventArgs> CheckCompleted;

        /// <summary>
        /// Occurs when the progress has changed in a AcceptPrescriptionAsync action
        /// </summary>
        public event EventHandler<AcceptPrescriptionProgressChangedEventArgs> AcceptPrescriptionProgressChanged;

        /// <summary>
        /// Occurs when a AcceptPrescriptionAsync operation has completed or has been cancelled
        /// </summary>
        public event EventHandler<AcceptPrescriptionCompletedEventArgs> AcceptPrescriptionCompleted;


        /// <summary>
        /// Initializes a new instance of the AutomatedSupportManager class
        /// </summary>
        public AutomatedSupportManager() {
            // The constructor does nothing. All coordination state lives in static fields and
            // named events.
            return;
        }


        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// AutomatedSupportManager is reclaimed by garbage collection
        /// </summary>
        ~AutomatedSupportManager() {
            // Dispose(false) releases nothing, so a manager that is only finalized leaves the
            // shared handles open.
            this.Dispose(false);
        }


        /// <summary>
        /// Informs the infrastructure that a hosting application is about to start using it
        /// </summary>
        /// <param name="applicationName">
        /// The name of the hosting application that is about to start using the infrastructure
        /// </param>
        /// <param name="applicationUuid">
        /// The unique identifier of the hosting application that is about to start using the infrastructure
        /// </param>
        /// <param name="className">The name of the class implementing the
        /// IXVEVO.ProactiveServices.Rha.IRadarHostingApplicationFacade interface for the application</param>
        /// <param name="assemblyName">
        /// The name of the assembly implementing the
        /// IXVEVO.ProactiveServices.Rha.IRadarHostingApplicationFacade interface for the application
        /// </param>
        /// <exception cref="IXVEVO.ProactiveServices.Session.ApplicationAlreadyRegisteredException">
        /// <para></para><para>The hosting application is already registered</para><para
        /// xml:space="preserve"> </para><para>Recovery action: Change the name of the hosting application</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.AssemblyNotFoundException"><para></para><para>The assembly
        /// containing the class implementing IXVEVO.ProactiveServices.Rha.IRadarHostingApplicationFacade is not
        /// found</para><para xml:space="preserve"> </para><para>Recovery action: Ensure the assembly is present in the
        /// application folder</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.InvalidAssemblyException"><para></para><para>The assembly
        /// containing the class implementing IXVEVO.ProactiveServices.Rha.IRadarHostingApplicationFacade does not have a
        /// valid IXVEVO strong name</para><para xml:space="preserve"> </para><para>Recovery action: Ensure the assembly is
        /// signed with an IXVEVO valid strong name</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.InvalidClassNameException"><para></para><para>The class
        /// implementing IXVEVO.ProactiveServices.Rha.IRadarHostingApplicationFacade is not found, or does not extend the
        /// class</para><para xml:space="preserve"> </para><para>Recovery action: Ensure the class implements the
        /// appropriate interface</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.UuidAlreadyRegistereredException"><para></para><para>The unique
        /// identifier of the hosting application is already registered</para><para xml:space="preserve">
        /// </para><para>Recovery action: Change the unique identifier of the hosting application</para></exception>
        /// <exception cref="System.ObjectDisposedException">The AutomatedSupportManager instance has been
        /// disposed</exception>
        /// <exception cref="System.ArgumentNullException">At least one argument is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException"><para>At least one argument is out of range</para><para
        /// xml:space="preserve"> - applicationName</para><para xml:space="preserve"> - applicationUuid</para><para
        /// xml:space="preserve"> - className</para><para xml:space="preserve"> - assemblyName</para></exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// <para>Access to the local storage is denied</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Ensure the program has administrator privileges</para></exception>
        public void RegisterApplication(string applicationName, string applicationUuid, string className, string assemblyName) {
            if (this.isDisposed) {
                throw new ObjectDisposedException(this.ToString());
            }
            // Parameter names are read by reflection, so the indices used below must follow the
            // declaration order of the parameters.
            ParameterInfo[] parameterInfo = MethodBase.GetCurrentMethod().GetParameters();
            if (applicationName == null) {
                throw new ArgumentNullException(parameterInfo[0].Name);
            }
            if (applicationUuid == null) {
                throw new ArgumentNullException(parameterInfo[1].Name);
            }
            if (className == null) {
                throw new ArgumentNullException(parameterInfo[2].Name);
            }
            if (assemblyName == null) {
                throw new ArgumentNullException(parameterInfo[3].Name);
            }
            if (applicationName.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[0].Name);
            }
            if (applicationUuid.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[1].Name);
            }
            if (className.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[2].Name);
            }
            if (assemblyName.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[3].Name);
            }
            Assembly assembly;
            Type type;
            bool hasStrongName = false;
            bool isPublisher = false;
            try {
                // The assembly name is passed to Assembly.Load as a display name. A missing file,
                // a file that cannot be loaded and an invalid image are all reported as
                // AssemblyNotFoundException.
                assembly = Assembly.Load(assemblyName);
            } catch (FileNotFoundException fileNotFound) {
                throw new AssemblyNotFoundException(fileNotFound.Message, fileNotFound, assemblyName);
            } catch (FileLoadException fileLoad) {
                throw new AssemblyNotFoundException(fileLoad.Message, fileLoad, assemblyName);
            } catch (BadImageFormatException badImageFormat) {
                throw new AssemblyNotFoundException(badImageFormat.Message, badImageFormat, assemblyName);
            }
            // Registration requires both strong-name evidence and publisher evidence whose
            // certificate subject contains the string tested below. If reading the subject throws
            // a CryptographicException, that publisher is treated as not matching.
            Evidence evidence = assembly.Evidence;
            IEnumerator evidenceEnumerator = evidence.GetEnumerator();
            while (evidenceEnumerator.MoveNext()) {
                object obj = evidenceEnumerator.Current;
                if (obj is Publisher) {
                    Publisher publisher = obj as Publisher;
                    try {
                        // Each publisher found overwrites isPublisher, so the last publisher
                        // evidence decides the result.
                        isPublisher = publisher.Certificate.Subject.Contains("MellaDor");
                    } catch (System.Security.Cryptography.CryptographicException) {}
                }
                if (obj is StrongName) {
                    hasStrongName = true;
                }
            }
            // Both conditions must hold, a strong name and a matching publisher, or the assembly
            // is rejected.
            if (!hasStrongName || !isPublisher) {
                throw new InvalidAssemblyException(null, null, assemblyName);
            }
            try {
                // With throwOnError set, a missing type throws TypeLoadException and never returns
                // null.
                type = assembly.GetType(className, true);
            } catch (TypeLoadException typeLoad) {
                throw new InvalidClassNameException(typeLoad.Message, typeLoad, className);
            } catch (ReflectionTypeLoadException reflectionTypeLoad) {
                throw new InvalidClassNameException(reflectionTypeLoad.Message, reflectionTypeLoad, className);
            }
            // The interface is matched by its simple name.
            Type interfaceType = type.GetInterface("IRadarHostingApplicationFacade");
            if (interfaceType == null) {
                throw new InvalidClassNameException(null, null, className);
            }
            // The probe runs before registration. If the inbox can already be opened, the existing
            // inbox and cache are kept and not initialized again. An
            // ApplicationNotRegisteredException here only means there is no data yet.
            bool existsDataFolder = false;
            try {
                PrescriptionsInbox prescriptionsInbox = this.GetPrescriptionsInbox(applicationName);
                existsDataFolder = true;
            } catch (ApplicationNotRegisteredException) {

            }
            bool isAlreadyRegistered;
            bool isUuidAlreadyRegistered;
            // Conflicts come back through the out flags and are turned into exceptions afterwards.
            // A name conflict is reported before a UUID conflict when both flags are set.
            RegistryOfApplications.Register(applicationName, applicationUuid, className, assemblyName, out isAlreadyRegistered, out isUuidAlreadyRegistered);
            if (isAlreadyRegistered) {
                throw new ApplicationAlreadyRegisteredException();
            }
            if (isUuidAlreadyRegistered) {
                throw new UuidAlreadyRegistereredException();
            }
            // Only data created by this registration is initialized. An application that is
            // registered again keeps its existing prescriptions and cached solutions.
            if (!existsDataFolder) {
                PrescriptionsInbox prescriptionsInbox = this.GetPrescriptionsInbox(applicationName);
                prescriptionsInbox.InitializeInbox();

                SolutionsManager solutionsManager = new SolutionsManager(applicationName);
                solutionsManager.InitializeCache();
            }
            return;
        }


        // Workflow functions

        /// <summary>
        /// Informs the infrastructure that a hosting application is about to stop using it
        /// </summary>
        /// <param name="applicationName">
        /// The name of the hosting application that is about to stop using the infrastructure
        /// </param>
        /// <param name="applicationUuid">
        /// The unique identifier of the hosting application that is about to stop using the infrastructure
        /// </param>
        /// <exception cref="IXVEVO.ProactiveServices.Session.ApplicationNotRegisteredException">
        /// <para></para><para>The hosting application is not registered</para><para xml:space="preserve">
        /// </para><para>Recovery action: Change the name of the hosting application</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.WrongUuidException"><para></para><para>The unique identifier of
        /// the hosting application is not correct</para><para xml:space="preserve"> </para><para>Recovery action: Change
        /// the unique identifier of the hosting application</para></exception>
        /// <exception cref="System.ObjectDisposedException">The AutomatedSupportManager instance has been
        /// disposed</exception>
        /// <exception cref="System.ArgumentNullException">At least one argument is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>At least one argument is out of range</para><para xml:space="preserve"> - applicationName</para><para
        /// xml:space="preserve"> - applicationUuid</para></exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// <para>Access to the local storage is denied</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Ensure the program has administrator privileges</para></exception>
        public void UnregisterApplication(string applicationName, string applicationUuid) {
            if (this.isDisposed) {
                throw new ObjectDisposedException(this.ToString());
            }
            ParameterInfo[] parameterInfo = MethodBase.GetCurrentMethod().GetParameters();
            if (applicationName == null) {
                throw new ArgumentNullException(parameterInfo[0].Name);
            }
            if (applicationUuid == null) {
                throw new ArgumentNullException(parameterInfo[1].Name);
            }
            if (applicationName.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[0].Name);
            }
            if (applicationUuid.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[1].Name);
            }
            // The inbox and the solutions manager are obtained before deregistering. An unknown
            // application therefore fails here, before the registry is touched, and the objects
            // still exist for the finalization steps after the registry entry is gone.
            PrescriptionsInbox prescriptionsInbox = this.GetPrescriptionsInbox(applicationName);
            SolutionsManager solutionsManager = new SolutionsManager(applicationName);
            bool isRemoved;
            bool isUuidWrong;
            RegistryOfApplications.DeRegister(applicationName, applicationUuid, out isRemoved, out isUuidWrong);
            // A true isRemoved flag is reported as ApplicationNotRegisteredException, and a true
            // isUuidWrong flag as WrongUuidException.
            if (isRemoved) {
                throw new ApplicationNotRegisteredException();
            }
            if (isUuidWrong) {
                throw new WrongUuidException();
            }
            // Local data is finalized only after the registry accepted the deregistration, the
            // inbox first and then the cache.
            prescriptionsInbox.FinalizeInbox();

            solutionsManager.FinalizeCache();
            return;
        }
        

        /// <summary>
        /// Updates the local repository and the prescriptions related to a hosting application asynchronously
        /// </summary>
        /// <param name="rha">
        /// An object implementing the IXVEVO.ProactiveServices.Rha.IRadarHostingApplicationFacade interface to interact with
        /// the Radar Hosting Application
        /// </param>
        /// <param name="applicationName">
        /// The name of the application to update its local repository and the prescriptions
        /// </param>
        /// <param name="devicesToUpdate"><para>
        /// The list of the devices managed by the Radar Hosting Application to update its repository and the prescriptions
        /// in order to contain only those that apply to actual devices
        /// </para><para>
        /// The list must contain the solution specifier or nothing to update all the managed devices in the targeted
        /// Radar Hosting Application</para></param>
        /// <param name="silentUpdate">
        /// true for background (silent) update; false for foreground (non-silent) update
        /// </param>
        /// <exception cref="IXVEVO.ProactiveServices.Session.ApplicationNotRegisteredException">
        /// <para></para><para>The hosting application is not registered</para><para xml:space="preserve">
        /// </para><para>Recovery action: Change the name of the hosting application</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.UpdatingException"><para></para><para>Another instance is
        /// updating the local repository and the processed prescriptions for the same application</para><para
        /// xml:space="preserve"> </para><para>Recovery action: Wait until the update has finished</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.CheckingException"><para></para><para>Another instance is
        /// checking the state of managed devices for the same application</para><para xml:space="preserve">
        /// </para><para>Recovery action: Wait until the check has finished</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.AcceptingException"><para></para><para>Another instance is
        /// accepting prescriptions for the same application</para><para xml:space="preserve"> </para><para>Recovery
        /// action: Wait until the acceptance has finished</para></exception>
        /// <exception cref="System.ObjectDisposedException">The AutomatedSupportManager instance has been
        /// disposed</exception>
        /// <exception cref="System.ArgumentNullException">At least one argument is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>At least one argument is out of range</para><para xml:space="preserve"> - applicationName</para><para
        /// xml:space="preserve"> - rha</para><para xml:space="preserve"> - devicesToUpdate</para></exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// <para>Access to the local storage is denied</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Ensure the program has administrator privileges</para></exception>
        public void UpdateSolutionsAsync(IRadarHostingApplicationFacade rha, string applicationName, DevicesCollection devicesToUpdate, bool silentUpdate) {
            if (this.isDisposed) {
                throw new ObjectDisposedException(this.ToString());
            }
            ParameterInfo[] parameterInfo = MethodBase.GetCurrentMethod().GetParameters();
            if (rha == null) {
                throw new ArgumentNullException(parameterInfo[0].Name);
            }
            if (applicationName == null) {
                throw new ArgumentNullException(parameterInfo[1].Name);
            }
            if (devicesToUpdate == null) {
                throw new ArgumentNullException(parameterInfo[2].Name);
            }
            // An empty device collection is accepted. Only null is rejected.
            if (applicationName.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[1].Name);
            }   
            // Following exceptions could have been raised
            if (!RegistryOfApplications.IsRegistered(applicationName)) {
                throw new ApplicationNotRegisteredException(null, null, applicationName);
            }
            // The state check and the state change are two separate calls. Each one reads the
            // named events again.
            this.CheckStateIsIdle(applicationName);
            this.SetState(applicationName, ApplicationState.Updating);
            UpdateSolutionsThread updateSolutionsThread = new UpdateSolutionsThread(this, rha, applicationName, devicesToUpdate, silentUpdate);
            Thread updateSolutionsThreadImpl = new Thread(new ThreadStart(updateSolutionsThread.ThreadProc));
            // A silent update runs on a background thread and does not keep the process alive. A
            // non-silent update keeps the process running until the thread ends.
            updateSolutionsThreadImpl.IsBackground = silentUpdate;
            // Worker threads take the caller's culture and UI culture, so the text and formatting
            // they produce match the calling thread.
            updateSolutionsThreadImpl.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            updateSolutionsThreadImpl.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            updateSolutionsThreadImpl.Start();
        }


        /// <summary>
        /// Requests cancellation of a UpdateSolutionsAsync action
        /// </summary>
        /// <param name="applicationName">The name of the Radar Hosting Application targeted by the update action</param>
        /// <exception cref="IXVEVO.ProactiveServices.Session.ApplicationNotRegisteredException">
        /// <para></para><para>The hosting application is not registered</para><para xml:space="preserve">
        /// </para><para>Recovery action: Change the name of the hosting application</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.NotUpdatingException"><para></para><para>Another instance is
        /// not updating the local repository and the processed prescriptions for the same application</para><para
        /// xml:space="preserve"> </para><para>Recovery action: None</para></exception>
        /// <exception cref="System.ObjectDisposedException">The AutomatedSupportManager instance has been
        /// disposed</exception>
        /// <exception cref="System.ArgumentNullException">At least one argument is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>At least one argument is out of range</para><para xml:space="preserve"> - applicationName</para></exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// <para>Access to the local storage is denied</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Ensure the program has administrator privileges</para></exception>
        public void UpdateSolutionsAsyncCancel(string applicationName) {
            if (this.isDisposed) {
                throw new ObjectDisposedException(this.ToString());
            }
            ParameterInfo[] parameterInfo = MethodBase.GetCurrentMethod().GetParameters();
            if (applicationName == null) {
                throw new ArgumentNullException(parameterInfo[0].Name);
            }
            if (applicationName.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[0].Name);
            }   
            // Following exceptions could have been raised
            if (!RegistryOfApplications.IsRegistered(applicationName)) {
                throw new ApplicationNotRegisteredException(null, null, applicationName);
            }
            // CheckStateIsIdle is used here to probe the state. Returning normally means Idle,
            // which is reported as NotUpdatingException. UpdatingException is the only outcome
            // that continues to the cancellation below. Checking and Accepting are wrapped as
            // NotUpdatingException.
            try {
                this.CheckStateIsIdle(applicationName);
                throw new NotUpdatingException();
            } catch (UpdatingException) {

            } catch (CheckingException checkingException) {
                throw new NotUpdatingException(checkingException.Message, checkingException);
            } catch (AcceptingException acceptingException) {
                throw new NotUpdatingException(acceptingException.Message, acceptingException);
            }
            // The cancel event is created here if it does not exist yet. The running update
            // detects it by polling CancellationPending.
            Cancel(applicationName, ApplicationState.Updating);
        }

        /// <summary>
        /// Checks a set of devices for a hosting application to determine if they meet the criteria for the prescriptions
        /// stored in the local inbox, and update the local cache data,
        /// </summary>
        /// <param name="rha">
        /// An object implementing the IXVEVO.ProactiveServices.Rha.IRadarHostingApplicationFacade interface to interact with
        /// the Radar Hosting Application
        /// </param>
        /// <param name="applicationName">
        /// The name of the Radar Hosting Application processing the check
        /// </param>
        /// <param name="devicesToCheck"><para>
        /// The set of the devices managed by the Radar Hosting Application (a member of the set of managed devices of
        /// the input collection in UpdateSolutionsAsync) to check if they meet the criteria for the prescriptions stored
        /// in the local inbox
        /// </para><para>
        /// The set must contain the solution specifier or nothing to check all the managed devices in the targeted
        /// Radar Hosting Application</para></param>
        /// <param name="computerName">The name of the computer (if applicable) where the devices are hosted</param>
        /// <param name="silentCheck">
        /// true for background (silent) check; false for foreground (non-silent) check
        /// </param>
        /// <exception cref="IXVEVO.ProactiveServices.Session.ApplicationNotRegisteredException">
        /// <para></para><para>The hosting application is not registered</para><para xml:space="preserve">
        /// </para><para>Recovery action: Change the name of the hosting application</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.UpdatingException"><para></para><para>Another instance is
        /// updating the local repository and the processed prescriptions for the same application</para><para
        /// xml:space="preserve"> </para><para>Recovery action: Wait until the update has finished</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.CheckingException"><para></para><para>Another instance is
        /// checking the state of managed devices for the same application</para><para xml:space="preserve">
        /// </para><para>Recovery action: Wait until the check has finished</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.AcceptingException"><para></para><para>Another instance is
        /// accepting prescriptions for the same application</para><para xml:space="preserve"> </para><para>Recovery
        /// action: Wait until the acceptance has finished</para></exception>
        /// <exception cref="System.ObjectDisposedException">The AutomatedSupportManager instance has been
        /// disposed</exception>
        /// <exception cref="System.ArgumentNullException">At least one argument is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>At least one argument is out of range</para><para xml:space="preserve"> - devicesToCheck</para><para
        /// xml:space="preserve"> - applicationName</para><para xml:space="preserve"> - rha</para></exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// <para>Access to the local storage is denied</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Ensure the program has administrator privileges</para></exception>
        public void CheckAsync(IRadarHostingApplicationFacade rha, string applicationName, DevicesCollection devicesToCheck, string computerName, bool silentCheck) {
            if (this.isDisposed) {
                throw new ObjectDisposedException(this.ToString());
            }
            ParameterInfo[] parameterInfo = MethodBase.GetCurrentMethod().GetParameters();
            if (rha == null) {
                throw new ArgumentNullException(parameterInfo[0].Name);
            }
            if (applicationName == null) {
                throw new ArgumentNullException(parameterInfo[1].Name);
            }
            if (devicesToCheck == null) {
                throw new ArgumentNullException(parameterInfo[2].Name);
            }
            // As with updates, an empty device collection is accepted and only null is rejected.
            if (applicationName.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[1].Name);
            }   
            // Following exceptions could have been raised
            if (!RegistryOfApplications.IsRegistered(applicationName)) {
                throw new ApplicationNotRegisteredException(null, null, applicationName);
            }
            this.CheckStateIsIdle(applicationName);
            this.SetState(applicationName, ApplicationState.Checking);
            CheckThread checkThread = new CheckThread(this, rha, applicationName, devicesToCheck, silentCheck);
            Thread checkThreadImpl = new Thread(new ThreadStart(checkThread.ThreadProc));
            // A silent check runs on a background thread. A non-silent check keeps the process
            // alive until it ends.
            checkThreadImpl.IsBackground = silentCheck;
            checkThreadImpl.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            checkThreadImpl.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            checkThreadImpl.Start();
        }

        /// <summary>
        /// Requests cancellation of a CheckAsync action
        /// </summary>
        /// <param name="applicationName">The name of the hosting application targeted by the check action</param>
        /// <exception cref="IXVEVO.ProactiveServices.Session.ApplicationNotRegisteredException">
        /// <para></para><para>The hosting application is not registered</para><para xml:space="preserve">
        /// </para><para>Recovery action: Change the name of the hosting application</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.NotCheckingException"><para></para><para>Another instance is
        /// not checking the state of managed devices for the same application</para><para xml:space="preserve">
        /// </para><para>Recovery action: None</para></exception>
        /// <exception cref="System.ObjectDisposedException">The AutomatedSupportManager instance has been
        /// disposed</exception>
        /// <exception cref="System.ArgumentNullException">At least one argument is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>At least one argument is out of range</para><para xml:space="preserve"> - applicationName</para></exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// <para>Access to the local storage is denied</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Ensure the program has administrator privileges</para></exception>
        public void CheckAsyncCancel(string applicationName) {
            if (this.isDisposed) {
                throw new ObjectDisposedException(this.ToString());
            }
            ParameterInfo[] parameterInfo = MethodBase.GetCurrentMethod().GetParameters();
            if (applicationName == null) {
                throw new ArgumentNullException(parameterInfo[0].Name);
            }
            if (applicationName.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[0].Name);
            }   
            // Following exceptions could have been raised
            if (!RegistryOfApplications.IsRegistered(applicationName)) {
                throw new ApplicationNotRegisteredException(null, null, applicationName);
            }
            // The same state probe as in UpdateSolutionsAsyncCancel applies here. Only
            // CheckingException continues to the cancellation. Idle and the other busy states
            // become NotCheckingException.
            try {
                this.CheckStateIsIdle(applicationName);
                throw new NotCheckingException();
            } catch (UpdatingException updatingException) {
                throw new NotCheckingException(updatingException.Message, updatingException);
            } catch (CheckingException) {

            } catch (AcceptingException acceptingException) {
                throw new NotCheckingException(acceptingException.Message, acceptingException);
            }
            // As with updates, the running check detects the cancel event by polling.
            Cancel(applicationName, ApplicationState.Checking);
        }

        /// <summary>
        /// Accepts a prescription stored in the local inbox, and update the local cache data, asynchronously
        /// </summary>
        /// <param name="rha">
        /// An object implementing the IXVEVO.ProactiveServices.Rha.IRadarHostingApplicationFacade interface to interact with
        /// the Radar Hosting Application
        /// </param>
        /// <param name="applicationName">
        /// The name of the Radar Hosting Application processing the prescription acceptance
        /// </param>
        /// <param name="solutionId">The ID of the solution for the prescription to accept</param>
        /// <param name="device"><para>
        /// The device (member of the set of managed devices of the input collection in UpdateSolutionsAsync)
        /// for the prescription to accept
        /// </para><para>
        /// The device must contain the device specifier or nothing to accept the prescription (if applicable in RHA)</para></param>
        /// <exception cref="IXVEVO.ProactiveServices.Session.ApplicationNotRegisteredException">
        /// <para></para><para>The hosting application is not registered</para><para xml:space="preserve">
        /// </para><para>Recovery action: Change the name of the hosting application</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.SolutionNotPrescribedException"><para></para><para>The
        /// requested solution has not been prescribed</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Select another solution</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.SolutionNotInCacheException"><para></para><para>The requested
        /// solution has not been cached</para><para xml:space="preserve"> </para><para>Recovery action: Repository is
        /// corrupted.  Reinstall repository</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.UpdatingException"><para></para><para>Another instance is
        /// updating the local repository and the processed prescriptions for the same application</para><para
        /// xml:space="preserve"> </para><para>Recovery action: Wait until the update has finished</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.CheckingException"><para></para><para>Another instance is
        /// checking the state of managed devices for the same application</para><para xml:space="preserve">
        /// </para><para>Recovery action: Wait until the check has finished</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.AcceptingException"><para></para><para>Another instance is
        /// accepting prescriptions for the same application</para><para xml:space="preserve"> </para><para>Recovery
        /// action: Wait until the acceptance has finished</para></exception>
        /// <exception cref="System.ObjectDisposedException">The AutomatedSupportManager instance has been
        /// disposed</exception>
        /// <exception cref="System.ArgumentNullException">At least one argument is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>At least one argument is out of range</para><para xml:space="preserve"> - applicationName</para><para
        /// xml:space="preserve"> - rha</para><para xml:space="preserve"> - solutionId</para><para xml:space="preserve">
        /// - device</para></exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// <para>Access to the local storage is denied</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Ensure the program has administrator privileges</para></exception>
        public void AcceptPrescriptionAsync(IRadarHostingApplicationFacade rha, string applicationName, string solutionId, Device device) {
            if (this.isDisposed) {
                throw new ObjectDisposedException(this.ToString());
            }
            ParameterInfo[] parameterInfo = MethodBase.GetCurrentMethod().GetParameters();
            if (rha == null) {
                throw new ArgumentNullException(parameterInfo[0].Name);
            }
            if (applicationName == null) {
                throw new ArgumentNullException(parameterInfo[1].Name);
            }
            if (solutionId == null) {
                throw new ArgumentNullException(parameterInfo[2].Name);
            }
            if (applicationName.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[1].Name);
            }
            if (solutionId.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[2].Name);
            }
            // A null device is accepted for prescriptions that are not tied to a device. When a
            // device is given, its id, id type, model and friendly name must all be set.
            if (device != null) {
                if (String.IsNullOrEmpty(device.Id) || device.IdType == DeviceIdType.None || String.IsNullOrEmpty(device.DeviceModel) || String.IsNullOrEmpty(device.FriendlyName)) {
                    throw new ArgumentOutOfRangeException(parameterInfo[3].Name);
                }
            }
            // Following exceptions could have been raised
            NormalizedDeviceId normalizedDeviceId = new NormalizedDeviceId(device);
            Solution solution = this.GetSolutionForPrescription(applicationName, solutionId, device);
            Prescription prescription = this.GetPrescription(applicationName, normalizedDeviceId.Id, solutionId);
            this.CheckStateIsIdle(applicationName);
            this.SetState(applicationName, ApplicationState.Accepting);
            AcceptPrescriptionThread acceptPrescriptionThread = new AcceptPrescriptionThread(this, rha, applicationName, solution, device, prescription);
            // IsBackground is not set, so the acceptance thread is a foreground thread and keeps
            // the process alive until it finishes.
            Thread acceptPrescriptionThreadImpl = new Thread(new ThreadStart(acceptPrescriptionThread.ThreadProc));
            acceptPrescriptionThreadImpl.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            acceptPrescriptionThreadImpl.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            acceptPrescriptionThreadImpl.Start();
        }

        /// <summary>
        /// Requests cancellation of a AcceptPrescriptionAsync action
        /// </summary>
        /// <param name="applicationName">The name of the hosting application targeted by the accept action</param>
        /// <exception cref="IXVEVO.ProactiveServices.Session.ApplicationNotRegisteredException">
        /// <para></para><para>The hosting application is not registered</para><para xml:space="preserve">
        /// </para><para>Recovery action: Change the name of the hosting application</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.NotAcceptingException"><para></para><para>Another instance is
        /// not accepting prescriptions for the same application</para><para xml:space="preserve"> </para><para>Recovery
        /// action: None</para></exception>
        /// <exception cref="System.ObjectDisposedException">The AutomatedSupportManager instance has been
        /// disposed</exception>
        /// <exception cref="System.ArgumentNullException">At least one argument is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>At least one argument is out of range</para><para xml:space="preserve"> - applicationName</para></exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// <para>Access to the local storage is denied</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Ensure the program has administrator privileges</para></exception>
        public void AcceptPrescriptionAsyncCancel(string applicationName) {
            if (this.isDisposed) {
                throw new ObjectDisposedException(this.ToString());
            }
            ParameterInfo[] parameterInfo = MethodBase.GetCurrentMethod().GetParameters();
            if (applicationName == null) {
                throw new ArgumentNullException(parameterInfo[0].Name);
            }
            if (applicationName.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[0].Name);
            }   
            // Following exceptions could have been raised
            if (!RegistryOfApplications.IsRegistered(applicationName)) {
                throw new ApplicationNotRegisteredException(null, null, applicationName);
            }
            // The same state probe applies here. Only AcceptingException continues, and Idle,
            // Updating and Checking become NotAcceptingException.
            try {
                this.CheckStateIsIdle(applicationName);
                throw new NotAcceptingException();
            } catch (UpdatingException updatingException) {
                throw new NotAcceptingException(updatingException.Message, updatingException);
            } catch (CheckingException checkingException) {
                throw new NotAcceptingException(checkingException.Message, checkingException);
            } catch (AcceptingException) {

            }
            // Acceptance is cancelled through the stop event, whose name carries no state, and not
            // through the state cancel event used by the other two actions. Storing the handle in
            // the static field keeps the named event alive. The local variable hides the static
            // field, so the assignment must be qualified.
            EventWaitHandle cancelEvent = new EventWaitHandle(false, EventResetMode.ManualReset, EventStopName(applicationName));
            cancelEvent.Set();
            AutomatedSupportManager.cancelEvent = cancelEvent;
        }


        // Configuration functions

        /// <summary>
        /// Disables a solution for a hosting application
        /// </summary>
        /// <param name="applicationName">
        /// The name of the Radar Hosting Application disabling a solution
        /// </param>
        /// <param name="solutionId">The ID of the solution to be disabled</param>
        /// <exception cref="IXVEVO.ProactiveServices.Session.ApplicationNotRegisteredException">
        /// <para></para><para>The hosting application is not registered</para><para xml:space="preserve">
        /// </para><para>Recovery action: Change the name of the hosting application</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.SolutionNotInCacheException"><para></para><para>The solution is
        /// not in cache and it may be not allowed to disable it</para><para xml:space="preserve"> </para><para>Recovery
        /// action: Check solution id</para></exception>
        /// <exception cref="System.ObjectDisposedException">The AutomatedSupportManager instance has been
        /// disposed</exception>
        /// <exception cref="System.ArgumentNullException">At least one argument is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>At least one argument is out of range</para><para xml:space="preserve"> - applicationName</para><para
        /// xml:space="preserve"> - solutionId</para></exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// <para>Access to the local storage is denied</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Ensure the program has administrator privileges</para></exception>
        public void DisableSolution(string applicationName, string solutionId) {
            if (this.isDisposed) {
                throw new ObjectDisposedException(this.ToString());
            }
            ParameterInfo[] parameterInfo = MethodBase.GetCurrentMethod().GetParameters();
            if (applicationName == null) {
                throw new ArgumentNullException(parameterInfo[0].Name);
            }
            if (solutionId == null) {
                throw new ArgumentNullException(parameterInfo[1].Name);
            }
            if (applicationName.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[0].Name);
            }
            if (solutionId.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[1].Name);
            }   
            // Following exceptions could have been raised
            if (!RegistryOfApplications.IsRegistered(applicationName)) {
                throw new ApplicationNotRegisteredException(null, null, applicationName);
            }

            SolutionsManager solutionsManager;
            try {
                // The solution must be in the cache before it can be disabled. An unknown id fails
                // here and the disabled list stays unchanged.
                solutionsManager = new SolutionsManager(applicationName);
                solutionsManager.GetSolutionInCache(solutionId);                
            } catch (SolutionNotFoundException solutionNotFound) {
                throw new SolutionNotInCacheException(solutionNotFound.Message, solutionNotFound, solutionId);
            }

            DisabledSolutionsFileContent fileContent = new DisabledSolutionsFileContent(applicationName);
            DisabledSolutionsAddingParser addingParser = new DisabledSolutionsAddingParser(solutionId);
            string fileParsedContent = addingParser.GetParsedContent(fileContent.Content);
            // The parser returns the whole new file content. It is written only when the solution
            // was not already disabled, so disabling twice neither rewrites the file nor touches
            // the inbox.
            if (!addingParser.IsSolutionAlreadyDisabled) {
                fileContent.Content = fileParsedContent;
                // Disabling also removes the solution's existing prescriptions from the inbox for
                // every device. Each one is addressed by solution id and normalized device id.
                PrescriptionsInbox prescriptionsInbox = this.GetPrescriptionsInbox(applicationName);
                PrescriptionsCollection prescriptions = prescriptionsInbox.PrescriptionsBySolutionId(solutionId);
                foreach (Prescription prescription in prescriptions) {
                    NormalizedDeviceId normalizedDeviceId = new NormalizedDeviceId(prescription.Device);
                    prescriptionsInbox.RemovePrescription(solutionId, normalizedDeviceId.Id);
                }
            }
            return;
        }

        /// <summary>
        /// Enables a solution for a hosting application
        /// </summary>
        /// <param name="applicationName">
        /// The name of the Radar Hosting Application enabling a solution
        /// </param>
        /// <param name="solutionId">The ID of the solution to be enabled</param>
        /// <exception cref="IXVEVO.ProactiveServices.Session.ApplicationNotRegisteredException">
        /// <para></para><para>The hosting application is not registered</para><para xml:space="preserve">
        /// </para><para>Recovery action: Change the name of the hosting application</para></exception>
        /// <exception cref="System.ObjectDisposedException">The AutomatedSupportManager instance has been
        /// disposed</exception>
        /// <exception cref="System.ArgumentNullException">At least one argument is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>At least one argument is out of range</para><para xml:space="preserve"> - applicationName</para><para
        /// xml:space="preserve"> - solutionId</para></exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// <para>Access to the local storage is denied</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Ensure the program has administrator privileges</para></exception>
        public void EnableSolution(string applicationName, string solutionId) {
            if (this.isDisposed) {
                throw new ObjectDisposedException(this.ToString());
            }
            ParameterInfo[] parameterInfo = MethodBase.GetCurrentMethod().GetParameters();
            if (applicationName == null) {
                throw new ArgumentNullException(parameterInfo[0].Name);
            }
            if (solutionId == null) {
                throw new ArgumentNullException(parameterInfo[1].Name);
            }
            if (applicationName.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[0].Name);
            }
            if (solutionId.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[1].Name);
            }   
            // Following exceptions could have been raised
            if (!RegistryOfApplications.IsRegistered(applicationName)) {
                throw new ApplicationNotRegisteredException(null, null, applicationName);
            }
            SolutionsManager solutionsManager = new SolutionsManager(applicationName);
            // Unlike DisableSolution, a solution not in the cache is ignored here without error,
            // and the disabled list is left as it is.
            try {
                solutionsManager.GetSolutionInCache(solutionId);                
                DisabledSolutionsFileContent fileContent = new DisabledSolutionsFileContent(applicationName);
                DisabledSolutionsRemovingParser removingParser = new DisabledSolutionsRemovingParser(solutionId);
                string fileParsedContent = removingParser.GetParsedContent(fileContent.Content);
                // The file is rewritten only when the id was actually in the disabled list.
                if (removingParser.WasRemoved) {
                    fileContent.Content = fileParsedContent;
                }
            } catch (SolutionNotFoundException) {
            }
            return;
        }

        /// <summary>
        /// Gets the set of disabled solutions that are available in the product repository
        /// </summary>
        /// <param name="applicationName">The name of the application querying for its list of disabled solutions</param>
        /// <returns>
        /// The set (without repeated elements, ordered in a case-insensitive ascending way) of disabled solutions
        /// that are available in the product repository
        /// </returns>
        /// <exception cref="IXVEVO.ProactiveServices.Session.ApplicationNotRegisteredException">
        /// <para></para><para>The hosting application is not registered</para><para xml:space="preserve">
        /// </para><para>Recovery action: Change the name of the hosting application</para></exception>
        /// <exception cref="System.ObjectDisposedException">The AutomatedSupportManager instance has been
        /// disposed</exception>
        /// <exception cref="System.ArgumentNullException">At least one argument is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>At least one argument is out of range</para><para xml:space="preserve"> - applicationName</para></exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// <para>Access to the local storage is denied</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Ensure the program has administrator privileges</para></exception>
        public StringCollection DisabledSolutions(string applicationName) {
            if (this.isDisposed) {
                throw new ObjectDisposedException(this.ToString());
            }
            ParameterInfo[] parameterInfo = MethodBase.GetCurrentMethod().GetParameters();
            if (applicationName == null) {
                throw new ArgumentNullException(parameterInfo[0].Name);
            }
            if (applicationName.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[0].Name);
            }   
            // Following exceptions could have been raised
            if (!RegistryOfApplications.IsRegistered(applicationName)) {
                throw new ApplicationNotRegisteredException(null, null, applicationName);
            }
            DisabledSolutionsFileContent fileContent = new DisabledSolutionsFileContent(applicationName);
            DisabledSolutionsQueryParser queryParser = new DisabledSolutionsQueryParser();
            return queryParser.GetSolutions(fileContent.Content);
        }

        // Query functions

        /// <summary>
        /// Gets an object that represents the prescription tray to work with its prescriptions
        /// </summary>
        /// <param name="applicationName">The name of the application querying for its prescriptions</param>
        /// <returns>An object that represents the prescription tray</returns>
        /// <exception cref="IXVEVO.ProactiveServices.Session.ApplicationNotRegisteredException">
        /// <para></para><para>The hosting application is not registered</para><para xml:space="preserve">
        /// </para><para>Recovery action: Change the name of the hosting application</para></exception>
        /// <exception cref="System.ObjectDisposedException">The AutomatedSupportManager instance has been
        /// disposed</exception>
        /// <exception cref="System.ArgumentNullException">At least one argument is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>At least one argument is out of range</para><para xml:space="preserve"> - applicationName</para></exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// <para>Access to the local storage is denied</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Ensure the program has administrator privileges</para></exception>
        public PrescriptionsInbox GetPrescriptionsInbox(string applicationName) {
            if (this.isDisposed) {
                throw new ObjectDisposedException(this.ToString());
            }
            ParameterInfo[] parameterInfo = MethodBase.GetCurrentMethod().GetParameters();
            if (applicationName == null) {
                throw new ArgumentNullException(parameterInfo[0].Name);
            }
            if (applicationName.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[0].Name);
            }   
            // Following exceptions could have been raised
            try {
                // Registration is not checked against the registry here. Opening the inbox decides
                // it, which is also why RegisterApplication can use this method to test whether
                // data already exists.
                return new PrescriptionsInbox(applicationName);
            } catch (Prescriptions.ApplicationNotRegisteredException) {
                throw new ApplicationNotRegisteredException();
            }
        }

        /// <summary>
        /// Determines the state of an application indicating if it is updating the local repository and the
        /// processed prescriptions, or if it is checking the state of managed devices, or if it is accepting
        /// prescriptions, or if it is doing nothing
        /// </summary>
        /// <param name="applicationName">The name of the Radar Hosting Application to determine its state</param>
        /// <returns>A value indicating its state</returns>
        /// <exception cref="IXVEVO.ProactiveServices.Session.ApplicationNotRegisteredException">
        /// <para></para><para>The hosting application is not registered</para><para xml:space="preserve">
        /// </para><para>Recovery action: Change the name of the hosting application</para></exception>
        /// <exception cref="System.ObjectDisposedException">The AutomatedSupportManager instance has been
        /// disposed</exception>
        /// <exception cref="System.ArgumentNullException">At least one argument is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>At least one argument is out of range</para><para xml:space="preserve"> - applicationName</para></exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// <para>Access to the local storage is denied</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Ensure the program has administrator privileges</para></exception>
        public ApplicationState WhichStateIsIt(string applicationName) {
            if (this.isDisposed) {
                throw new ObjectDisposedException(this.ToString());
            }
            ParameterInfo[] parameterInfo = MethodBase.GetCurrentMethod().GetParameters();
            if (applicationName == null) {
                throw new ArgumentNullException(parameterInfo[0].Name);
            }
            if (applicationName.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[0].Name);
            }   
            // Following exceptions could have been raised
            if (!RegistryOfApplications.IsRegistered(applicationName)) {
                throw new ApplicationNotRegisteredException(null, null, applicationName);
            }
            ApplicationState actualState = ApplicationState.Idle;
            // Each busy state is a named event called "<State>_<application>", for example
            // "Checking_Foo". Because the event is named, the state is seen by every
            // AutomatedSupportManager instance and by other processes using the same name, not
            // just this object.
            ApplicationState[] states = new ApplicationState[] { ApplicationState.Updating, ApplicationState.Checking, ApplicationState.Accepting };
            // If more than one state event is signaled, the last one signaled in the order
            // Updating, Checking, Accepting is reported.
            foreach (ApplicationState state in states) {
                try {
                    // Read and synchronize rights are enough to test the event. A missing event
                    // means the application is not in that state.
                    EventWaitHandle nameEvent = EventWaitHandle.OpenExisting(AutomatedSupportManager.EventName(applicationName, state), EventWaitHandleRights.ReadPermissions | EventWaitHandleRights.Synchronize);
                    // A zero timeout polls the event without blocking.
                    if (nameEvent.WaitOne(0, false)) {
                        actualState = state;
                    }
                } catch (WaitHandleCannotBeOpenedException) {}
            }
            return actualState;
        }

        /// <summary>
        /// Gets the solution information with the variables needed to accept a prescription
        /// </summary>
        /// <param name="applicationName">The name of the Radar Hosting Application accepting a prescription</param>
        /// <param name="solutionId">The ID of the solution with prescription to be accepted</param>
        /// <param name="device">The device associated with the solution with prescription to be accepted (if applicable in RHA)
        /// </param>
        /// <returns>
        /// The solution with the variables needed to build the prescription summary and the following steps
        /// </returns>
        /// <exception cref="IXVEVO.ProactiveServices.Session.ApplicationNotRegisteredException">
        /// <para></para><para>The hosting application is not registered</para><para xml:space="preserve">
        /// </para><para>Recovery action: Change the name of the hosting application</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.SolutionNotPrescribedException"><para></para><para>The
        /// requested solution has not been prescribed</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Select another solution</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.SolutionNotInCacheException"><para></para><para>The requested
        /// solution has not been cached</para><para xml:space="preserve"> </para><para>Recovery action: Repository is
        /// corrupted.  Reinstall repository</para></exception>
        /// <exception cref="System.ObjectDisposedException">The AutomatedSupportManager instance has been
        /// disposed</exception>
        /// <exception cref="System.ArgumentNullException">At least one argument is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>At least one argument is out of range</para><para xml:space="preserve"> - applicationName</para><para
        /// xml:space="preserve"> - solutionId</para><para xml:space="preserve"> - device</para></exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// <para>Access to the local storage is denied</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Ensure the program has administrator privileges</para></exception>
        public Solution GetSolutionForPrescription(string applicationName, string solutionId, Device device) {
            if (this.isDisposed) {
                throw new ObjectDisposedException(this.ToString());
            }
            ParameterInfo[] parameterInfo = MethodBase.GetCurrentMethod().GetParameters();
            if (applicationName == null) {
                throw new ArgumentNullException(parameterInfo[0].Name);
            }
            if (solutionId == null) {
                throw new ArgumentNullException(parameterInfo[1].Name);
            }
            if (applicationName.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[0].Name);
            }
            if (solutionId.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[1].Name);
            }
            // The device rules are the same as in AcceptPrescriptionAsync: null is allowed, and a
            // given device needs all four fields.
            if (device != null) {
                if (String.IsNullOrEmpty(device.Id) || device.IdType == DeviceIdType.None || String.IsNullOrEmpty(device.DeviceModel) || String.IsNullOrEmpty(device.FriendlyName)) {
                    throw new ArgumentOutOfRangeException(parameterInfo[2].Name);
                }
            }
            // Following exceptions could have been raised
            NormalizedDeviceId normalizedDeviceId = new NormalizedDeviceId(device);
            // The prescription is looked up first, so a solution that was never prescribed for
            // this device fails before any variable is set.
            Prescription prescription = this.GetPrescription(applicationName, normalizedDeviceId.Id, solutionId);
            Solution solution;
            try {
                // GetSolution sets the folder, language, target, operating system and solution
                // variables. The device, metadata and prescription variables are then set on top
                // of them. All of these go to the shared VariablesManager instance, so each call
                // changes the values the next reader sees.
                solution = this.GetSolution(applicationName, solutionId);

                AutomatedSupportVariablesSetter.SetDeviceVariables(device);
                AutomatedSupportVariablesSetter.SetMetadataVariables(applicationName, device);
                AutomatedSupportVariablesSetter.SetPrescriptionVariables(prescription);
            } catch (SolutionNotInCacheException solutionNotInCache) {
                // A solution missing from the cache is reported to callers of this method as not
                // prescribed, with the normalized device id.
                throw new SolutionNotPrescribedException(solutionNotInCache.Message, solutionNotInCache, applicationName, solutionId, normalizedDeviceId.Id);
            }
            return solution;
        }

        /// <summary>
        /// Gets the solution information with the variables needed to analyze events
        /// </summary>
        /// <param name="applicationName">The name of the Radar Hosting Application analyzing events</param>
        /// <param name="solutionId">The ID of the solution to be analyzed</param>
        /// <returns>
        /// The solution with the variables needed to analyze events
        /// </returns>
        /// <exception cref="IXVEVO.ProactiveServices.Session.ApplicationNotRegisteredException">
        /// <para></para><para>The hosting application is not registered</para><para xml:space="preserve">
        /// </para><para>Recovery action: Change the name of the hosting application</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.SolutionNotInCacheException"><para></para><para>The requested
        /// solution has not been cached</para><para xml:space="preserve"> </para><para>Recovery action: Repository is
        /// corrupted.  Reinstall repository</para></exception>
        /// <exception cref="System.ObjectDisposedException">The AutomatedSupportManager instance has been
        /// disposed</exception>
        /// <exception cref="System.ArgumentNullException">At least one argument is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>At least one argument is out of range</para><para xml:space="preserve"> - applicationName</para><para
        /// xml:space="preserve"> - solutionId</para></exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// <para>Access to the local storage is denied</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Ensure the program has administrator privileges</para></exception>
        public Solution GetSolution(string applicationName, string solutionId) {
            if (this.isDisposed) {
                throw new ObjectDisposedException(this.ToString());
            }
            ParameterInfo[] parameterInfo = MethodBase.GetCurrentMethod().GetParameters();
            if (applicationName == null) {
                throw new ArgumentNullException(parameterInfo[0].Name);
            }
            if (solutionId == null) {
                throw new ArgumentNullException(parameterInfo[1].Name);
            }
            if (applicationName.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[0].Name);
            }
            if (solutionId.Length == 0) {
                throw new ArgumentOutOfRangeException(parameterInfo[1].Name);
            }   
            // Following exceptions could have been raised
            SolutionsManager solutionsManager;
            try {
                // The solutions-layer exception for an unknown application is mapped to this
                // namespace's ApplicationNotRegisteredException.
                solutionsManager = new SolutionsManager(applicationName);
            } catch (Solutions.ApplicationNotRegisteredException applicationNotRegistered) {               
                throw new ApplicationNotRegisteredException(applicationNotRegistered.Message, applicationNotRegistered, applicationName);
            }
            Solution solution;
            try {
                // A solution id not found in the cache becomes SolutionNotInCacheException before
                // any variable is set.
                solution = solutionsManager.GetSolutionInCache(solutionId);

                AutomatedSupportVariablesSetter.SetFolderVariables();
                // The language is the two-letter code of the installed UI culture, for example
                // "en", and not the current thread's UI culture.
                VariablesManager.Instance.SetVariable("Languages", CultureInfo.InstalledUICulture.TwoLetterISOLanguageName, VariableSource.Internal);
                VariablesManager.Instance.SetVariable("Targets", applicationName, VariableSource.Internal);
                try {
                    // When the operating system version cannot be determined, this call does not
                    // set OperatingSystems and the solution is still returned.
                    VariablesManager.Instance.SetVariable("OperatingSystems", MiscellaneousFunctions.GetOSVersion(), VariableSource.Internal);
                } catch (NotSupportedException) {}
                AutomatedSupportVariablesSetter.SetSolutionVariables(solution);
            } catch (SolutionNotFoundException solutionNotFound) {
                throw new SolutionNotInCacheException(solutionNotFound.Message, solutionNotFound, solutionId);
            }
            return solution;
        }

        /// <summary>
        /// Gets the set of device models for a device list
        /// </summary>
        /// <param name="devices">A device list</param>
        /// <returns>The set of device models for the input device list</returns>
        /// <exception cref="System.ObjectDisposedException">The AutomatedSupportManager instance has been
        /// disposed</exception>
        /// <exception cref="System.ArgumentNullException">At least one argument is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para>At least one argument is out of range</para><para xml:space="preserve"> - devices</para></exception>
        public StringCollection SetOfDeviceModels(DevicesCollection devices) {
            if (this.isDisposed) {
                throw new ObjectDisposedException(this.ToString());
            }
            ParameterInfo[] parameterInfo = MethodBase.GetCurrentMethod().GetParameters();
            if (devices == null) {
                throw new ArgumentNullException(parameterInfo[0].Name);
            }
            StringCollection setOfDeviceModels = new StringCollection();
            foreach (Device device in devices) {
                // Devices with a null or empty model are skipped. An empty device list returns an
                // empty collection.
                if (!String.IsNullOrEmpty(device.DeviceModel) && !setOfDeviceModels.Contains(device.DeviceModel)) {
                    setOfDeviceModels.Add(device.NormalizedDeviceModel);
                }
            }
            // The adapter wraps the StringCollection itself, so sorting it orders the returned
            // collection in place using the default comparer.
            ArrayList modelsAdapter = ArrayList.Adapter(setOfDeviceModels);
            modelsAdapter.Sort();
            return setOfDeviceModels;
        }

        /// <summary>
        /// Releases all resources used by the AutomatedSupportManager
        /// </summary>
        public void Dispose() {
            // GC.SuppressFinalize follows because Dispose(true) has already done all the cleanup
            // this class performs.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the AutomatedSupportManager and optionally releases the managed
        /// resources
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources
        /// </param>
        private void Dispose(bool disposing) {
            if (disposing) {
                ApplicationState actualState = ApplicationState.Idle;
                if (!String.IsNullOrEmpty(actingApplicationName)) {
                    // Neither an unregistered application nor a second Dispose is allowed to stop
                    // disposal. In either case the state is treated as Idle.
                    try {
                        actualState = this.WhichStateIsIt(actingApplicationName);
                    } catch (ApplicationNotRegisteredException) {
                    } catch (ObjectDisposedException) {
                    }
                }
                // Handles are closed only when the acting application is Idle. Closing the last
                // handle of a state event during a running action would destroy the named event,
                // and the state would then read as Idle.
                if (actualState == ApplicationState.Idle) {
                    if (actingEvents != null) {
                        foreach (WaitHandle closingWaitHandle in actingEvents.Values) {
                            closingWaitHandle.Close();
                        }                        
                    }
                    if (cancelEvent != null) {
                        cancelEvent.Close();
                    }
                }
                // The instance is marked disposed even when the handles are left open because an
                // action is still running.
                this.isDisposed = true;
            }
            return;
        }


        /// <summary>
        /// Raises the UpdateSolutionsProgressChanged event
        /// </summary>
        /// <param name="eventArgs">
        /// An UpdateSolutionsProgressChangedEventArgs that contains the event data
        /// </param>
        internal void OnUpdateSolutionsProgressChanged(UpdateSolutionsProgressChangedEventArgs eventArgs) {
            // Handlers run on whichever thread calls this method, not necessarily the thread that
            // started the action.
            if (this.UpdateSolutionsProgressChanged != null) {
                this.UpdateSolutionsProgressChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Raises the UpdateSolutionsCompleted event
        /// </summary>
        /// <param name="eventArgs">
        /// An UpdateSolutionsCompletedEventArgs that contains the event data
        /// </param>
        internal void OnUpdateSolutionsCompleted(UpdateSolutionsCompletedEventArgs eventArgs) {
            if (this.UpdateSolutionsCompleted != null) {
                this.UpdateSolutionsCompleted(this, eventArgs);
            }
        }

        /// <summary>
        /// Raises the CheckProgressChanged event
        /// </summary>
        /// <param name="eventArgs">
        /// A CheckProgressChangedEventArgs that contains the event data
        /// </param>
        internal void OnCheckProgressChanged(CheckProgressChangedEventArgs eventArgs) {
            if (this.CheckProgressChanged != null) {
                this.CheckProgressChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Raises the CheckCompleted event
        /// </summary>
        /// <param name="eventArgs">
        /// A CheckCompletedEventArgs that contains the event data
        /// </param>
        internal void OnCheckCompleted(CheckCompletedEventArgs eventArgs) {
            if (this.CheckCompleted != null) {
                this.CheckCompleted(this, eventArgs);
            }
        }

        /// <summary>
        /// Raises the AcceptPrescriptionProgressChanged event
        /// </summary>
        /// <param name="eventArgs">
        /// An AcceptPrescriptionProgressChangedEventArgs that contains the event data
        /// </param>
        internal void OnAcceptPrescriptionProgressChanged(AcceptPrescriptionProgressChangedEventArgs eventArgs) {
            if (this.AcceptPrescriptionProgressChanged != null) {
                this.AcceptPrescriptionProgressChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Raises the AcceptPrescriptionCompleted event
        /// </summary>
        /// <param name="eventArgs">
        /// An AcceptPrescriptionCompletedEventArgs that contains the event data
        /// </param>
        internal void OnAcceptPrescriptionCompleted(AcceptPrescriptionCompletedEventArgs eventArgs) {
            if (this.AcceptPrescriptionCompleted != null) {
                this.AcceptPrescriptionCompleted(this, eventArgs);
            }
        }


        /// <summary>
        /// Builds the action name an application is performing with a specific state
        /// </summary>
        /// <param name="applicationName">The name of an application</param>
        /// <param name="state">The state indicating the action the application is performing</param>
        /// <returns>The name of the action the application is performing</returns>
        internal static string EventName(string applicationName, ApplicationState state) {
            // The name is "<State>_<application>", for example Updating and "Foo" give
            // "Updating_Foo". The invariant culture keeps the name the same whatever the caller's
            // culture, so every process builds the same name.
            return String.Format(CultureInfo.InvariantCulture, EventNameFormatConstant, state.ToString(), applicationName);
        }
        
        /// <summary>
        /// Builds the cancellation event name for a hosting application executing specific actions
        /// </summary>
        /// <param name="applicationName">The name of the hosting application</param>
        /// <param name="state">
        /// The state of the hosting application executing actions that could be cancelled
        /// </param>
        /// <returns>The name of the cancellation event name for the hosting application</returns>
        internal static string EventCancelName(string applicationName, ApplicationState state) {
            // The cancel name is "<State>_Cancel_<application>", for example
            // "Updating_Cancel_Foo".
            return String.Format(CultureInfo.InvariantCulture, CancelEventNameFormatConstant, state.ToString(), applicationName);
        }
        
        /// <summary>
        /// Builds the stop event name for a hosting application executing specific actions
        /// </summary>
        /// <param name="applicationName">The name of the hosting application</param>
        /// <returns>The name of the stop event name for the hosting application</returns>
        internal static string EventStopName(string applicationName) {
            // The stop name carries only the application name, so a single stop event is shared by
            // all actions of the application.
            return String.Format(CultureInfo.InvariantCulture, StopEventNameFormatConstant, applicationName);
        }

        /// <summary>
        /// Checks if a hosting application is performing an exclusive action or not before executing a new one, and
        /// raises a blocking exception if it is
        /// </summary>
        /// <param name="applicationName">The name of the Radar Hosting Application</param>
        internal void CheckStateIsIdle(string applicationName) {
            // This returns normally only for Idle. Every busy state throws the exception that
            // names it.
            ApplicationState actualState = this.WhichStateIsIt(applicationName);
            switch (actualState) {
                case ApplicationState.Updating:
                    throw new UpdatingException();
                case ApplicationState.Checking:
                    throw new CheckingException();
                case ApplicationState.Accepting:
                    throw new AcceptingException();
                default:
                    break;
            }
            return;
        }

        /// <summary>
        /// Sets a new state for an application and releases the previous one
        /// </summary>
        /// <param name="applicationName">The name of the application</param>
        /// <param name="newState">The new state for the hosting application</param>
        internal void SetState(string applicationName, ApplicationState newState) {
            ApplicationState actualState = this.WhichStateIsIt(applicationName);
            // A transition is made only from Idle or to Idle. A request to go from one busy state
            // straight to another is ignored without error, so callers must check for Idle first,
            // as the async methods do.
            if (actualState == ApplicationState.Idle || newState == ApplicationState.Idle) {
                // Leaving a busy state resets the state event and also the cancel and stop events
                // for the application. Otherwise a later action of the same kind would read the
                // old cancellation request on its first poll and stop at once.
                if (actualState != ApplicationState.Idle) {
                    // This event was open when the state was read just above, so it is opened
                    // without a fallback.
                    EventWaitHandle nameEvent = EventWaitHandle.OpenExisting(AutomatedSupportManager.EventName(applicationName, actualState), EventWaitHandleRights.Modify | EventWaitHandleRights.ReadPermissions);
                    nameEvent.Reset();
                    try {
                        EventWaitHandle nameCancelEvent = EventWaitHandle.OpenExisting(AutomatedSupportManager.EventCancelName(applicationName, actualState), EventWaitHandleRights.Modify | EventWaitHandleRights.ReadPermissions);
                        nameCancelEvent.Reset();
                    } catch (WaitHandleCannotBeOpenedException) {}
                    try {
                        EventWaitHandle nameStopEvent = EventWaitHandle.OpenExisting(EventStopName(applicationName), EventWaitHandleRights.Modify | EventWaitHandleRights.ReadPermissions);
                        nameStopEvent.Reset();
                    } catch (WaitHandleCannotBeOpenedException) {}
                    if (AutomatedSupportManager.actingEvents != null && AutomatedSupportManager.actingEvents.ContainsKey(applicationName)) {
                        AutomatedSupportManager.actingEvents.Remove(applicationName);
                    }
                    // The stored cancel handle is released when leaving a busy state, so the next
                    // action starts without a reference to the old event.
                    AutomatedSupportManager.cancelEvent = null;
                }
                if (newState != ApplicationState.Idle) {
                    // The event is created, or opened if another handle already holds it, as a
                    // manual-reset event. It stays signaled until SetState resets it, so every
                    // WhichStateIsIt poll sees the state and not only the first one.
                    EventWaitHandle nameEvent = new EventWaitHandle(false, EventResetMode.ManualReset, AutomatedSupportManager.EventName(applicationName, newState));
                    nameEvent.Set();
                    // The handle is kept in a static dictionary because a named event lives only
                    // while some handle to it is open. If this handle were dropped, the state
                    // could disappear and WhichStateIsIt would report Idle during a running
                    // action.
                    if (AutomatedSupportManager.actingEvents == null) {
                        AutomatedSupportManager.actingEvents = new Dictionary<string, EventWaitHandle>();
                    }
                    // Only the first handle stored for an application is kept. A handle created
                    // while an entry already exists is not added.
                    if (!AutomatedSupportManager.actingEvents.ContainsKey(applicationName)) {
                        AutomatedSupportManager.actingEvents.Add(applicationName, nameEvent);
                    } 
                    // This records the last application that entered a busy state. Dispose
                    // consults only this name when deciding whether the shared handles may be
                    // closed.
                    AutomatedSupportManager.actingApplicationName = applicationName;
                }
            }
            return;
        }

        /// <summary>
        /// Determines if a hosting application must be cancelled for a long operation or not
        /// </summary>
        /// <param name="applicationName">The name of the Radar Hosting Application executing a long operation</param>
        /// <param name="state">A value indicating the long operation being executed</param>
        /// <returns>
        /// true if the long operation being executed by the hosting application must be cancelled; false otherwise
        /// </returns>
        internal static bool CancellationPending(string applicationName, ApplicationState state) {
            bool cancellationPending = false;
            // Idle has no cancel event, so it never reports a pending cancellation.
            if (state != ApplicationState.Idle) {
                try {
                    // Cancellation is seen only through the "<State>_Cancel_<application>" event.
                    // If no one has created that event, no cancellation is pending.
                    EventWaitHandle nameCancelEvent = EventWaitHandle.OpenExisting(AutomatedSupportManager.EventCancelName(applicationName, state), EventWaitHandleRights.ReadPermissions | EventWaitHandleRights.Synchronize);
                    cancellationPending = nameCancelEvent.WaitOne(0, false);
                    // Closing this polling handle does not remove the event while the handle
                    // stored by Cancel stays open.
                    nameCancelEvent.Close();
                } catch (WaitHandleCannotBeOpenedException) {}
            }
            return cancellationPending;
        }

        /// <summary>
        /// Requests cancellation of a long operation for a hosting application
        /// </summary>
        /// <param name="applicationName">The name of the Radar Hosting Application to process a long operation</param>
        /// <param name="state">A value indicating the long operation being processed</param>
        internal static void Cancel(string applicationName, ApplicationState state) {
            if (state != ApplicationState.Idle) {
                // The cancel event is manual-reset, so it stays signaled for every
                // CancellationPending poll until SetState resets it when the action ends. The
                // stored handle keeps the named event alive and replaces any handle stored before.
                EventWaitHandle nameCancelEvent = new EventWaitHandle(false, EventResetMode.ManualReset, AutomatedSupportManager.EventCancelName(applicationName, state));
                nameCancelEvent.Set();
                AutomatedSupportManager.cancelEvent = nameCancelEvent;
            }
            return;
        }

        /// <summary>
        /// Gets the prescription with the input parameters
        /// </summary>
        /// <param name="applicationName">The name of the Radar Hosting Application</param>
        /// <param name="deviceId">The ID of the device to accept the prescription (if applicable in RHA)</param>
        /// <param name="solutionId">The ID of the solution to be prescribed on the device</param>
        /// <returns>The prescription to be accepted on the device for the solution</returns>
        /// <exception cref="IXVEVO.ProactiveServices.Session.ApplicationNotRegisteredException">
        /// <para></para><para>The hosting application is not registered</para><para xml:space="preserve">
        /// </para><para>Recovery action: Change the name of the hosting application</para></exception>
        /// <exception cref="IXVEVO.ProactiveServices.Session.SolutionNotPrescribedException"><para></para><para>The
        /// requested solution has not been prescribed</para><para xml:space="preserve"> </para><para>Recovery action:
        /// Select another solution</para></exception>
        internal Prescription GetPrescription(string applicationName, string deviceId, string solutionId) {
            PrescriptionsInbox prescriptionsInbox = this.GetPrescriptionsInbox(applicationName);
            PrescriptionsCollection prescriptions = prescriptionsInbox.Prescriptions(deviceId);
            // The collection is cast to List<Prescription> for its enumerator. A
            // PrescriptionsCollection that is not a List<Prescription> would fail the cast with
            // InvalidCastException.
            List<Prescription>.Enumerator prescriptionEnumerator = ((List<Prescription>)prescriptions).GetEnumerator();
            Prescription prescriptionFound = null;
            bool isFound = false;
            // The search stops at the first prescription for the device whose solution id matches
            // with ordinal, case-sensitive string equality. An empty collection or no match gives
            // SolutionNotPrescribedException.
            while (!isFound && prescriptionEnumerator.MoveNext()) {
                prescriptionFound = prescriptionEnumerator.Current;
                isFound = prescriptionFound.SolutionId == solutionId;

            }
            if (!isFound) {
                // The exception carries the application, solution and device ids that were
                // searched.
                throw new SolutionNotPrescribedException(null, null, applicationName, solutionId, deviceId);
            }
            return prescriptionFound;
        }
    }
}
