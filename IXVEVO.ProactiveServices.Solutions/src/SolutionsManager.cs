using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Net;
using System.Xml;

using System.Diagnostics.CodeAnalysis;

using IXVEVO.ProactiveServices;
using IXVEVO.ProactiveServices.Solutions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using IXVEVO.ProactiveServices.Solutions.Cache;
using IXVEVO.ProactiveServices.Ccl;
using IXVEVO.ProactiveServices.Ccl.ApplicationsRegistry;
using IXVEVO.ProactiveServices.Metrics;
using IXVEVO.ProactiveServices.Solutions.PES;
using PES = IXVEVO.ProactiveServices.Solutions.PES;
using System.Resources;
using System.CodeDom;

namespace IXVEVO.ProactiveServices.Solutions
{
    /// <summary>
    /// The solutions manager is the class used by a module to interact with the collections of preemptive solutions.
    /// For each application, it provides several methods to manage its local cache and update it with the collection of
    /// solutions stored on the Preemptive Server. In addition, this class defines functions to load solution 
    /// files from specific locations.
    /// </summary>
    /// <seealso cref="SolutionsDictionary" />
    /// <seealso cref="Solution" />
    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public class SolutionsManager
    {

        private string m_applicationName;
        private string m_locale;
        private string m_appVersion;


        /// <value>Name of the module that uses the Solutions Manager</value>
        /// <remarks>This name has to be in the registry.</remarks>
        public string Application
        {
            get { return m_applicationName; }
        }

        #region events definition

        /// <summary>
        /// Occurs just before the solutions manager sends a request for the catalogue of known solutions and obsolete ones to the Preemptive Server 
        /// </summary>
        public event EventHandler<RequestEventArgs> RequestingCatalogue;

        /// <summary>
        /// Occurs when the solutions manager receives the list of solutions from the Preemptive Server
        /// </summary>
        public event EventHandler<RequestEventArgs> CatalogueRequested;

        /// <summary>
        /// Occurs when the solutions manager receives an error message from the Preemptive Server while it is requesting for catalogue
        /// </summary>
        public event EventHandler<CatalogueRequestErrorEventArgs> CatalogueError;

        /// <summary>
        /// Occurs just before the solutions manager sends a request for a new or updated solution based on its unique identifier
        /// </summary>
        public event EventHandler<SolutionRequestEventArgs> RequestingSolution;

        /// <summary>
        /// Occurs when the solutions manager receives a new or updated solution
        /// </summary>
        public event EventHandler<SolutionRequestEventArgs> SolutionRequested;

        /// <summary>
        /// Occurs when the solutions manager receives an error message from the Preemptive Server while it is requesting for a solution
        /// </summary>
        public event EventHandler<SolutionRequestErrorEventArgs> SolutionError;

        /// <summary>
        /// Occurs when the solutions manager receives the notice that a solution is obsolete
        /// </summary>
        public event EventHandler<SolutionRequestEventArgs> SolutionObsoleted;

        #endregion

        /// <summary>
        /// Constructor of the Solutions Manager class. It can throw an exception if the name of the application of different from
        /// the application name specified during the registration.
        /// </summary>
        /// <param name="application">Name of the application</param>
        /// <remarks>
        /// <para>
        /// In order to use preemptive solutions, the caller module must be registered as an Application, thanks to the Registry Of Applications.
        /// The application name specified in parameter must be already known in this registry. Refer to the help of the RegistryOfApplications class
        /// for more details.
        /// </para>
        /// <para>
        /// If this constructor succeeds, you must initialize the cache with the InitializeCache() method, that is to say, to create the cache directory.
        /// </para>
        /// </remarks>
        /// <seealso cref="IXVEVO.ProactiveServices.Ccl.ApplicationsRegistry.RegistryOfApplications"/>
        /// <seealso cref="InitializeCache()"/>
        public SolutionsManager(string application)
        {
            #region check parameters
            System.Reflection.ParameterInfo[] parameterInfos = System.Reflection.MethodBase.GetCurrentMethod().GetParameters();
            if (application == null)
            {
                throw new ArgumentNullException(parameterInfos[0].Name);
            }
            if (application.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameterInfos[0].Name);
            }
            #endregion

            if (!RegistryOfApplications.IsRegistered(application))
            {
                throw new ApplicationNotRegisteredException(application);
            }
            else
            {
                m_applicationName = application;
                m_locale = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            }
        }



        #region Edition of global properties

        /// <summary> Set App version to Solutions Manager instance</summary>
        /// <param name="appVersion">Application's version</param>
        /// <remarks>
        /// If appVersion is an empty or a null string, the application's version in the catalogue will be ignored when matching
        /// application version.
        /// If you don't call this method, as default, appVersion is null. And "matching version" in the solutions index file
        /// will be the application's version at compilation time.
        /// </remarks>
        /// <example>
        /// <code>
        /// Set App version for SolutionsManager instance:
        /// SolutionsManager solutionsManager = new SolutionsManager("SNMP");
        /// solutionsManager.SetAppVersion("14.4");
        /// // the application version in the catalogue will be used to match application version
        /// // and the device model instead of the version at compilation time.
        /// 
        /// Ignore application version in the catalogue
        /// SolutionsManager ignoreVersionSolutionsManager = new SolutionsManager("SNMP");
        /// ignoreVersionSolutionsManager.SetAppVersion(null);
        /// // the application version in the catalogue will not be considered
        /// // only device model will be used to match application.
        /// 
        /// // If you don't call SetAppVersion method, default value of appVersion will be null.
        /// SolutionsManager defaultSolutionsManager = new SolutionsManager("SNMP");
        /// </code>
        /// </example>
        public void SetAppVersion(string appVersion)
        {
            m_appVersion = appVersion;
        }

        #endregion

        #region Cache management

        /// <summary>Initializes the cache</summary>
        /// <remarks>You must call this method to have the cache repository, and the directory for the solutions</remarks> 
        public void InitializeCache()
        {
            System.Threading.Mutex cacheReading = new System.Threading.Mutex(false, CacheConstants.CacheMutexProtectionConstant);

            cacheReading.WaitOne();
            SolutionsCache.Init();
            cacheReading.ReleaseMutex();
        }


        /// <summary>cleans the index file and delete each solution for the module only in the cache.</summary>
        public void FinalizeCache()
        {
            Mutex cacheReading = new Mutex(false, CacheConstants.CacheMutexProtectionConstant);

            cacheReading.WaitOne();
            SolutionsCache.RemoveApplication(m_applicationName);
            cacheReading.ReleaseMutex();
        }

        #endregion

        #region Solutions management

        /// <summary>
        /// Gets a list of solutions available in the cache. 
        /// </summary>
        /// <param name="deviceModel">Printer model name.</param>
        /// <seealso cref="IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.SolutionsDictionary"/>
        public SolutionsDictionary GetSolutionsInCache(string deviceModel)
        {
            if (deviceModel == String.Empty)
                deviceModel = "NONE";

            Mutex cacheReading = new Mutex(false, CacheConstants.CacheMutexProtectionConstant);
            cacheReading.WaitOne();
            Collection<SolutionInCache> solutionInCache = SolutionsCache.GetSolutions(m_applicationName, deviceModel);
            cacheReading.ReleaseMutex();
            Collection<SolutionInCache> solutionInCacheALL;
            if (deviceModel != "NONE" && deviceModel != "ALL")
            {
                cacheReading = new Mutex(false, CacheConstants.CacheMutexProtectionConstant);
                cacheReading.WaitOne();
                solutionInCacheALL = SolutionsCache.GetSolutions(m_applicationName, "ALL");
                cacheReading.ReleaseMutex();
                if (solutionInCacheALL.Count > 0)
                {
                    for (int count = 0; count < solutionInCacheALL.Count; count++)
                    {
                        if (!solutionInCache.Contains(solutionInCacheALL[count]))
                        {
                            solutionInCache.Add(solutionInCacheALL[count]);
                        }
                    }
                }
            }

            SolutionCacheFileContent solutionCacheFile;
            SolutionsDictionary solutionsInCache = new SolutionsDictionary();
            Solution currentSolutionAnalyzed;
            XmlDocument xmlSolution;
            string currentXmlSolutionAnalyzed;
            string currentSolutionId;
            foreach (SolutionInCache currentSolutionInCache in solutionInCache)
            {
                currentSolutionId = currentSolutionInCache.SolutionId;
                try
                {
                    solutionCacheFile = new SolutionCacheFileContent(currentSolutionId, SolutionCachePath.DirectoryCategory.Sol);
                    currentXmlSolutionAnalyzed = solutionCacheFile.Content;
                    xmlSolution = new XmlDocument();
                    xmlSolution.XmlResolver = null;
                    xmlSolution.PreserveWhitespace = true;
                    xmlSolution.LoadXml(currentXmlSolutionAnalyzed);
                    currentSolutionAnalyzed = RadarSolutionParser.CheckXSDNode(xmlSolution, m_applicationName, m_appVersion);
                    solutionsInCache.Add(currentSolutionAnalyzed);
                }
                catch (SolutionNotFoundException)
                {
                    throw;
                }
                catch (XmlException)
                {
                    cacheReading.WaitOne();
                    SolutionsCache.Delete(currentSolutionId);
                    cacheReading.ReleaseMutex();
                }
                catch (SignatureNotFoundException)
                {
                    cacheReading.WaitOne();
                    SolutionsCache.Delete(currentSolutionId);
                    cacheReading.ReleaseMutex();
                }
                catch (BadSignatureException)
                {
                    cacheReading.WaitOne();
                    SolutionsCache.Delete(currentSolutionId);
                    cacheReading.ReleaseMutex();
                }
                catch (MissingPublicKeyException)
                {
                    cacheReading.WaitOne();
                    SolutionsCache.Delete(currentSolutionId);
                    cacheReading.ReleaseMutex();
                }

                catch (BadSolutionException)
                {
                    cacheReading.WaitOne();
                    SolutionsCache.Delete(currentSolutionId);
                    cacheReading.ReleaseMutex();
                }
            }
            return solutionsInCache;
        }

        /// <summary>
        /// Gets a solution available in the cache. 
        /// </summary>
        /// <param name="solutionId">Unique identifier of the solution</param>
        /// <seealso cref="IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Solution"/>
        public Solution GetSolutionInCache(string solutionId)
        {
            #region check the parameters.
            System.Reflection.ParameterInfo[] parameterInfos = System.Reflection.MethodBase.GetCurrentMethod().GetParameters();
            if (solutionId == null)
            {
                throw new ArgumentNullException(parameterInfos[0].Name);
            }

            if (solutionId.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameterInfos[0].Name);
            }

            #endregion
            Solution solution;
            string xmlSolutionAnalyzed = String.Empty;
            Mutex cacheReading = new Mutex(false, CacheConstants.CacheMutexProtectionConstant);

            cacheReading.WaitOne();
            try
            {
                xmlSolutionAnalyzed = SolutionsCache.Get(solutionId);
            }
            catch (SolutionNotFoundException)
            {
                cacheReading.ReleaseMutex();
                throw;
            }
            cacheReading.ReleaseMutex();

            #region Soluton validation
            try
            {
                XmlDocument xmlSolution = new XmlDocument();
                xmlSolution.XmlResolver = null;
                xmlSolution.PreserveWhitespace = true;
                xmlSolution.LoadXml(xmlSolutionAnalyzed);
                solution = RadarSolutionParser.CheckXSDNode(xmlSolution, m_applicationName, m_appVersion);
            }
            catch (XmlException e)
            {
                cacheReading.WaitOne();
                SolutionsCache.Delete(solutionId);
                cacheReading.ReleaseMutex();
                throw new SolutionNotFoundException(e.Message, e, solutionId);
            }
            catch (SignatureNotFoundException e)
            {
                cacheReading.WaitOne();
                SolutionsCache.Delete(solutionId);
                cacheReading.ReleaseMutex();
                throw new SolutionNotFoundException(e.Message, e, solutionId);
            }
            catch (BadSignatureException e)
            {
                cacheReading.WaitOne();
                SolutionsCache.Delete(solutionId);
                cacheReading.ReleaseMutex();
                throw new SolutionNotFoundException(e.Message, e, solutionId);
            }
            catch (MissingPublicKeyException e)
            {
                cacheReading.WaitOne();
                SolutionsCache.Delete(solutionId);
                cacheReading.ReleaseMutex();
                throw new SolutionNotFoundException(e.Message, e, solutionId);
            }
            catch (BadSolutionException e)
            {
                cacheReading.WaitOne();
                SolutionsCache.Delete(solutionId);
                cacheReading.ReleaseMutex();
                throw new SolutionNotFoundException(e.Message, e, solutionId);
            }
            #endregion
            return solution;
        }

        /// <summary>
        /// This method requests the Preemptive Server for the catalogue of new, updated and obsolete solutions for this module and this printer model.
        /// If the service returns new solutions, they are added to the local cache. Updated solutions replace old ones in the cache. Solutions notified obsolete by the
        /// Preemptive Server are deleted from the cache.
        /// </summary>
        /// <param name="deviceModel">Printer model name.</param>
        /// <param name="proxy">The proxy server through which the communication with the Preemptive Server is done. 
        /// For no proxy situation, put <code>null</code>; for default system proxy connection,
        /// put <code>WebRequest.DefaultWebProxy</code>.</param>
        /// <returns>Solutions for this module and this printer model in the server and cache.</returns>
        /// <remarks>
        /// The catalogue is updated according to the last update date set during the previous call to this method. If this method has not been used
        /// for this printer model and this module, all solutions in the Preemptive Server will be added in the cache.
        /// </remarks>
        /// <seealso cref="IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.SolutionsDictionary"/>
        public SolutionsDictionary GetSolutionsInServer(string deviceModel, IWebProxy proxy)
        {
            string queryDeviceModel = deviceModel == String.Empty ? "NONE" : deviceModel;

            string currentSolutionId = string.Empty;
            string currentCollectionID = string.Empty;
            Solution solution;

            SolutionsDictionary solutionsInCache = new SolutionsDictionary();


            // Send a request for catalogue to the PS server
            try
            {
                PreemptiveServer preemptiveServer = new PreemptiveServer(proxy);
                string osName = MiscellaneousFunctions.GetOSVersion();
                OnRequestingCatalogue(deviceModel);
                PES.Response response = preemptiveServer.RequestCatalogue(osName, m_locale, queryDeviceModel, m_applicationName);

                // Test if we recieved an answer for the catalogue.
                if (response is PES.ResponseReplyCatalogue)
                {
                    PES.ResponseReplyCatalogue newSolutionCatalogue = (PES.ResponseReplyCatalogue)response;
                    OnCatalogueRequested(deviceModel, newSolutionCatalogue.ReleasedSolutionsNumber + newSolutionCatalogue.UpdatedSolutionsNumber);

                    IEnumerator<SolutionInServer> enumerator;
                    int currentSolutionNumber = 0;

                    bool currentSolutionProcessingResult = true;
                    bool serverCacheUpdateResult = true;
                    string errorMessage = string.Empty;

                    #region new solutions management
                    enumerator = newSolutionCatalogue.ReleasedSolutions;

                    while (
                        enumerator.MoveNext() &&
                        !CancellationPending(m_applicationName)
                        )
                    {
                        if (enumerator.Current != null)
                        {
                            currentSolutionNumber += 1;
                            try
                            {
                                currentSolutionId = enumerator.Current.SolutionId;
                                currentCollectionID = enumerator.Current.CollectionID;
                                currentSolutionProcessingResult = true;
                                solution = DownloadSolutionWithStatusAndNumber(currentSolutionId, proxy, SolutionStatus.New, currentSolutionNumber);

                                solutionsInCache.Add(solution);
                            }
                            catch (PreemptiveServerException e)
                            {
                                currentSolutionProcessingResult = false;
                                errorMessage = e.ErrorDescription;

                                // we don't update the date of last update if we have had a communication problem with the PS server.
                                serverCacheUpdateResult = false;
                            }
                            catch (ArgumentNullException)
                            {
                                currentSolutionProcessingResult = false;
                                errorMessage = "Argumnet is null value!";

                                // This should not happen!
                                // We don't update the date of last update, let's give a chance to the server to fix itself.
                                serverCacheUpdateResult = false;
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                currentSolutionProcessingResult = false;
                                errorMessage = "Argument is out of range!";

                                // This should not happen!
                                // We don't update the date of last update, let's give a chance to the server to fix itself.
                                serverCacheUpdateResult = false;
                            }
                            catch (XmlException)
                            {
                                currentSolutionProcessingResult = false;
                                errorMessage = "Bad solution xml!";

                                // We don't update the date of last update.
                                serverCacheUpdateResult = false;
                            }
                            catch (SignatureNotFoundException)
                            {
                                currentSolutionProcessingResult = false;
                                errorMessage = "Signature not found!";

                                // We don't update the date of last update.
                                serverCacheUpdateResult = false;
                            }
                            catch (BadSignatureException)
                            {
                                serverCacheUpdateResult = false;
                                // The digital signature is either wrong (the content has been tampered) or the public key does not match the one from the preemptive server
                                // This can also happen if there is a temporary corruption caused by transfer errors.
                            }
                            catch (MissingPublicKeyException)
                            {
                                currentSolutionProcessingResult = false;
                                errorMessage = "Public key is missing!";
                                // The public key used to verify the signature is not available 
                                // We don't update the date of last update.
                                serverCacheUpdateResult = false;
                            }
                            catch (BadSolutionException e)
                            {
                                currentSolutionProcessingResult = false;
                                errorMessage = "Bad solution content ";
                                if (!String.IsNullOrEmpty(e.Xpath))
                                {
                                    errorMessage += e.Xpath;
                                }

                                // We don't update the date of last update.
                                serverCacheUpdateResult = false;
                            }
                            catch (SolutionNotFoundException)
                            {
                                currentSolutionProcessingResult = false;
                                errorMessage = "Solution not found!";

                                // This should not happen!
                                // We don't update the date of last update, let's give a chance to the server to fix itself.
                                serverCacheUpdateResult = false;
                            }

                            // if there is a problem when treating this solution, we generate a metric to log it.
                            if (!currentSolutionProcessingResult)
                            {
                                MetricsManager metricsManager = new MetricsManager();
                                metricsManager.LogEvent("failed_cache_update", currentCollectionID, queryDeviceModel, m_locale, m_applicationName, m_appVersion, errorMessage, String.Empty);
                            }
                        }
                    }
                    #endregion

                    #region updated solutions management
                    enumerator = newSolutionCatalogue.UpdatedSolutions;

                    while (
                        enumerator.MoveNext() &&
                        !CancellationPending(m_applicationName)
                        )
                    {
                        if (enumerator.Current != null)
                        {
                            currentSolutionNumber += 1;
                            try
                            {
                                currentSolutionId = enumerator.Current.SolutionId;
                                currentCollectionID = enumerator.Current.CollectionID;
                                currentSolutionProcessingResult = true;
                                solution = DownloadSolutionWithStatusAndNumber(currentSolutionId, proxy, SolutionStatus.Update, currentSolutionNumber);
                                solutionsInCache.Add(solution);
                            }
                            catch (PreemptiveServerException e)
                            {
                                currentSolutionProcessingResult = false;
                                errorMessage = e.ErrorDescription;

                                // we don't update the date of last update if we have had a communication problem with the PS server.
                                serverCacheUpdateResult = false;
                            }
                            catch (ArgumentNullException)
                            {
                                currentSolutionProcessingResult = false;
                                errorMessage = "Argumnet is null value!";

                                // This should not happen!
                                // We don't update the date of last update, let's give a chance to the server to fix itself.
                                serverCacheUpdateResult = false;
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                currentSolutionProcessingResult = false;
                                errorMessage = "Argument is out of range!";

                                // This should not happen!
                                // We don't update the date of last update, let's give a chance to the server to fix itself.
                                serverCacheUpdateResult = false;
                            }
                            catch (XmlException)
                            {
                                currentSolutionProcessingResult = false;
                                errorMessage = "Bad solution xml!";

                                // We don't update the date of last update.
                                serverCacheUpdateResult = false;
                            }
                            catch (SignatureNotFoundException)
                            {
                                currentSolutionProcessingResult = false;
                                errorMessage = "Signature not found!";

                                // We don't update the date of last update.
                                serverCacheUpdateResult = false;
                            }
                            catch (BadSignatureException)
                            {
                                serverCacheUpdateResult = false;
                                // The digital signature is either wrong (the content has been tampered) or the public key does not match the one from the preemptive server
                                // This can also happen if there is a temporary corruption caused by transfer errors.
                            }
                            catch (MissingPublicKeyException)
                            {
                                currentSolutionProcessingResult = false;
                                errorMessage = "Public key is missing!";

                                // The public key used to verify the signature is not available 
                                // We don't update the date of last update.
                                serverCacheUpdateResult = false;
                            }
                            catch (BadSolutionException e)
                            {
                                currentSolutionProcessingResult = false;
                                errorMessage = "Bad solution content " + e.Xpath;
                                // We don't update the date of last update.
                                serverCacheUpdateResult = false;
                            }
                            catch (SolutionNotFoundException)
                            {
                                currentSolutionProcessingResult = false;
                                errorMessage = "Solution not found!";

                                // This should not happen!
                                // We don't update the date of last update, let's give a chance to the server to fix itself.
                                serverCacheUpdateResult = false;
                            }

                            // if there is a problem when treating this solution, we generate a metric to log it.
                            if (!currentSolutionProcessingResult)
                            {
                                MetricsManager metricsManager = new MetricsManager();
                                metricsManager.LogEvent("failed_cache_update", currentCollectionID, queryDeviceModel, m_locale, m_applicationName, m_appVersion, errorMessage, String.Empty);
                            }
                        }
                    }
                    #endregion

                    #region obsolete solutions management
                    enumerator = newSolutionCatalogue.ObsoleteSolutions;

                    while (
                        enumerator.MoveNext() &&
                        !CancellationPending(m_applicationName)
                        )
                    {
                        if (enumerator.Current != null)
                        {

                            OnSolutionObsoleted(enumerator.Current.SolutionId);
                            #region cache - delete solutions
                            Mutex cacheReading = new Mutex(false, CacheConstants.CacheMutexProtectionConstant);

                            cacheReading.WaitOne();
                            SolutionsCache.Delete(enumerator.Current.SolutionId);
                            cacheReading.ReleaseMutex();
                            #endregion
                        }
                    }
                    #endregion

                    if (serverCacheUpdateResult)
                    {
                        #region cache - update last update date
                        Mutex cacheReading = new Mutex(false, CacheConstants.CacheMutexProtectionConstant);

                        cacheReading.WaitOne();
                        try
                        {
                            SolutionsCache.SetUpdateDate(m_applicationName, queryDeviceModel, newSolutionCatalogue.FromDate);
                        }
                        catch (DirectoryNotFoundException)
                        {
                            // If the module is in a different physical node than the PS installation, the server directory is not write-accessible from the client.
                            // We should not throw an exception in this case. So the code is like that.
                        }
                        cacheReading.ReleaseMutex();
                        #endregion
                    }
                }
            }
            catch (PreemptiveServerException e)
            {
                OnCatalogueError(deviceModel, e.ErrorCode, e.ErrorDescription);
            }
            catch (ArgumentNullException)
            {
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (DirectoryNotFoundException)
            {
            }
            catch (SolutionNotFoundException)
            {
            }
            catch (NotSupportedException)
            {
            }
            return solutionsInCache;
        }


        // Test whether the event is open and the cancellation request is pending in this event or not!
        internal static bool CancellationPending(string applicationName)
        {
            bool cancellationPending = false;

            try
            {
                EventWaitHandle cancelEvent = EventWaitHandle.OpenExisting("Updating_Cancel_" + applicationName,
                    EventWaitHandleRights.Synchronize | EventWaitHandleRights.ReadPermissions);
                cancellationPending = cancelEvent.WaitOne(0, false);
                cancelEvent.Close();
            }
            // The event named Updating_Cancel_module does not exist
            // which means that no one ask for the update of the module solutions to cancel updating.
            catch (WaitHandleCannotBeOpenedException)
            {
            }
            return cancellationPending;

        }

        /// <summary>
        /// This function requests the Preemptive Server for the solution with the specified identifier. If the solution is 
        /// available, and is suitable for the application, it is added to the cache before being returned to the caller. If the 
        /// solution is not available the corresponding exception is thrown.
        /// </summary>
        /// <param name="solutionId">Unique identifier of the solution</param>
        /// <param name="proxy">The proxy server through which the communication with the Preemptive Server is done. 
        /// For no proxy situation, put <code>null</code>; for default system proxy connection,
        /// put <code>WebRequest.DefaultWebProxy</code>.</param>
        /// <returns>Solution object described by the id.</returns>
        /// <seealso cref="IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Solution"/>
        public Solution DownloadSolution(string solutionId, IWebProxy proxy)
        {

            #region check the parameters.
            System.Reflection.ParameterInfo[] parameterInfos = System.Reflection.MethodBase.GetCurrentMethod().GetParameters();
            if (solutionId == null)
            {
                throw new ArgumentNullException(parameterInfos[0].Name);
            }

            if (solutionId.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameterInfos[0].Name);
            }

            #endregion

            Solution solution = DownloadSolutionWithStatusAndNumber(solutionId, proxy, SolutionStatus.None, 0);

            return solution;
        }

        /// <summary>
        /// This function requests the Preemptive Server for the solution with the specified identifier. If the solution is 
        /// available, and is suitable for the application, it is added to the cache before being returned to the caller. If the 
        /// solution is not available the corresponding exception is thrown.
        /// </summary>
        /// <param name="solutionId">Unique identifier of the solution</param>
        /// <param name="proxy">The proxy server through which the communication with the Preemptive Server is done. 
        /// For no proxy situation, put <code>null</code>; for default system proxy connection,
        /// put <code>WebRequest.DefaultWebProxy</code>.</param>
        /// <param name="solutionStatus">The status of the solution in the preemptive sever:
        ///     as new, as modified or unknow.</param>
        /// <param name="currentSolutionNumber">solution's order number, for refresh all solutions. Values below 1 are reset to 0</param>
        /// <returns>Solution object described by the id.</returns>
        /// <seealso cref="IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Solution"/>
        internal Solution DownloadSolutionWithStatusAndNumber(string solutionId, IWebProxy proxy, SolutionStatus solutionStatus, int currentSolutionNumber)
        {
            #region check the parameters.
            System.Reflection.ParameterInfo[] parameterInfos = System.Reflection.MethodBase.GetCurrentMethod().GetParameters();
            if (solutionId == null)
            {
                throw new ArgumentNullException(parameterInfos[0].Name);
            }
            if (solutionId.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameterInfos[0].Name);
            }
            #endregion

            if (currentSolutionNumber < 1)
                currentSolutionNumber = 0;
            Solution solution = null;
            string osName;
            try
            {
                PreemptiveServer preemptiveServer = new PreemptiveServer(proxy);
                OnRequestingSolution(solutionId, solutionStatus, currentSolutionNumber);
                PES.Response response = preemptiveServer.RequestSolution(solutionId);
                PES.ResponseReplySolution replySolution = response as PES.ResponseReplySolution;
                string xmlSolutionAnalyzed = replySolution != null ? replySolution.Solution : null;
                osName = MiscellaneousFunctions.GetOSVersion();


                if (response is PES.ResponseReplySolution)
                {
                    XmlDocument xmlSolution = new XmlDocument();
                    xmlSolution.XmlResolver = null;
                    xmlSolution.PreserveWhitespace = true;
                    xmlSolution.LoadXml(xmlSolutionAnalyzed);
                    solution = RadarSolutionParser.CheckXSDNode(xmlSolution, m_applicationName, m_appVersion);
                    #region Cache management

                    Mutex cacheReading = new Mutex(false, CacheConstants.CacheMutexProtectionConstant);
                    cacheReading.WaitOne();
                    try
                    {
                        foreach (string model in solution.MetaData.Models)
                        {
                            SolutionsCache.Set(osName, m_locale, model, m_applicationName, solutionId, solution.CollectionId, xmlSolutionAnalyzed);
                        }
                    }
                    finally
                    {
                        cacheReading.ReleaseMutex();
                    }
                    #endregion
                }
                else
                {
                    throw new SolutionNotFoundException(solutionId);
                }

            }
            catch (PreemptiveServerException e)
            {
                this.OnSolutionError(solutionId, e.ErrorCode, e.ErrorDescription);
                if (e.ErrorCode == "8")
                {
                    throw new SolutionNotFoundException(solutionId);
                }
                else
                {
                    throw;
                }
            }
            catch (DirectoryNotFoundException) { }
            catch (XmlException)
            {
                this.OnSolutionError(solutionId, PES.PreemptiveServer.ErrorCodes.XmlError.ToString(), "The solution xml is not a valid xml file.");
                throw;
            }
            catch (BadSignatureException)
            {
                this.OnSolutionError(solutionId, PES.PreemptiveServer.ErrorCodes.BadSignature.ToString(), "The digital signature of an xml solution is either wrong (the content has been tampered) or the public key does not match the one from the preemptive server.");
                throw;
            }
            catch (MissingPublicKeyException)
            {
                this.OnSolutionError(solutionId, PES.PreemptiveServer.ErrorCodes.MissingPublicKey.ToString(), "The public key or the preemptive server, which is used to validate the signature of an xml solution, is not available.");
                throw;
            }
            catch (BadSolutionException e)
            {
                this.OnSolutionError(solutionId, PES.PreemptiveServer.ErrorCodes.BadSolution.ToString(), String.Format("Reason: {0} ; XPath: {1} ", e.Reason, e.Xpath));
                throw;
            }
            catch (SignatureNotFoundException)
            {
                this.OnSolutionError(solutionId, PES.PreemptiveServer.ErrorCodes.SignatureNotFound.ToString(), "Signature is not found when verifying the solution!");
                throw;
            }

            this.OnSolutionRequested(solutionId, solutionStatus, currentSolutionNumber);

            return solution;
        }

        /// <summary>
        /// Verify and convert a solution file into a <see cref="IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Solution" /> object.
        /// </summary>
        /// <param name="fileName">Name of the file with the solution.</param>
        /// <returns>Solution object</returns>
        /// <seealso cref="IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Solution"/>
        public Solution LoadSolutionFromFile(string fileName)
        {
            #region check the parameters.
            System.Reflection.ParameterInfo[] parameterInfos = System.Reflection.MethodBase.GetCurrentMethod().GetParameters();
            if (fileName == null)
            {
                throw new ArgumentNullException(parameterInfos[0].Name);
            }


            if (fileName.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameterInfos[0].Name);
            }

            #endregion
            XmlDocument xmlSolution = new XmlDocument();
            xmlSolution.XmlResolver = null;
            xmlSolution.PreserveWhitespace = true;
            xmlSolution.Load(fileName);
            #region Soluton validation
            Solution solution = RadarSolutionParser.CheckXSDNode(xmlSolution, m_applicationName, m_appVersion);
            #endregion

            return solution;
        }

        /// <summary>
        /// Verify and convert a xmlContent into a <see cref="IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Solution" /> object.
        /// </summary>
        /// <param name="xmlContent">XML content of solution</param>
        /// <returns>Solution object</returns>
        /// <seealso cref="IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Solution"/>
        private Solution LoadSolutionFromXML(string xmlContent)
        {
            #region check the parameters.
            System.Reflection.ParameterInfo[] parameterInfos = System.Reflection.MethodBase.GetCurrentMethod().GetParameters();
            if (xmlContent == null)
            {
                throw new ArgumentNullException(parameterInfos[0].Name);
            }
            if (xmlContent.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameterInfos[0].Name);
            }
            #endregion
            XmlDocument xmlSolution = new XmlDocument();
            xmlSolution.XmlResolver = null;
            xmlSolution.PreserveWhitespace = true;
            xmlSolution.LoadXml(xmlContent);
            #region Soluton validation
            Solution solution = RadarSolutionParser.CheckXSDNode(xmlSolution, m_applicationName, m_appVersion);
            #endregion
            return solution;
        }

        #endregion

        #region CB Event handlers

        /// <summary>call this when requesting catalogue, for event forwarding</summary>
        internal void OnRequestingCatalogue(string deviceModel)
        {
            if (RequestingCatalogue != null)
            {
                RequestEventArgs e = new RequestEventArgs(deviceModel);
                RequestingCatalogue(this, e);
            }
        }

        /// <summary>call this for event forwarding when the Request of catalogue from server was successful</summary>
        internal void OnCatalogueRequested(string deviceModel)
        {
            if (CatalogueRequested != null)
            {
                RequestEventArgs e = new RequestEventArgs(deviceModel);
                CatalogueRequested(this, e);
            }
        }

        /// <summary>call this for event forwarding when the Request of catalogue from server was successful</summary>
        internal void OnCatalogueRequested(string deviceModel, int totalSolutionNumber)
        {
            if (CatalogueRequested != null)
            {
                RequestEventArgs e = new RequestEventArgs(deviceModel, totalSolutionNumber);
                CatalogueRequested(this, e);
            }
        }

        /// <summary>call this for event forwarding if there was any error in requeting catalogue from the server</summary>
        internal void OnCatalogueError(string deviceModel, string errorCode, string errorMessage)
        {
            if (CatalogueError != null)
            {
                CatalogueRequestErrorEventArgs e = new CatalogueRequestErrorEventArgs(deviceModel, errorCode, errorMessage);
                CatalogueError(this, e);
            }
        }

        /// <summary>call this for event forwarding when requesting a solution</summary>
        internal void OnRequestingSolution(string solutionId, SolutionStatus solutionStatus, int currentSolutionNumber)
        {
            if (RequestingSolution != null)
            {
                SolutionRequestEventArgs e = new SolutionRequestEventArgs(solutionId, solutionStatus, currentSolutionNumber);
                RequestingSolution(this, e);
            }
        }

        /// <summary>call this for event forwarding when requesting a solution was sucessful</summary>
        internal void OnSolutionRequested(string solutionId, SolutionStatus solutionStatus, int currentSolutionNumber)
        {
            if (SolutionRequested != null)
            {
                SolutionRequestEventArgs e = new SolutionRequestEventArgs(solutionId, solutionStatus, currentSolutionNumber);
                SolutionRequested(this, e);
            }
        }

        /// <summary>call this for event forwarding if there was any error in requesting a solution </summary>        
        internal void OnSolutionError(string solutionId, string errorCode, string errorMessage)
        {
            if (SolutionError != null)
            {
                SolutionRequestErrorEventArgs e = new SolutionRequestErrorEventArgs(solutionId, errorCode, errorMessage);
                SolutionError(this, e);
            }
        }

        /// <summary>call this for event forwarding if a solution is obsolete on clinet</summary>        
        internal void OnSolutionObsoleted(string solutionId)
        {
            if (SolutionObsoleted != null)
            {
                SolutionRequestEventArgs e = new SolutionRequestEventArgs(solutionId);
                SolutionObsoleted(this, e);
            }
        }

        #endregion

    }
}
