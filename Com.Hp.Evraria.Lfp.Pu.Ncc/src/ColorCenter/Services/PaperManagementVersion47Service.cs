/*
 * Wraps a SOAP proxy for the printer's paper management service and converts between its generated
 * types and the application's Model.Paper, Model.PaperProfile and HPCCError values. The
 * constructor fixes the endpoint and a Language value derived from the UI culture. That language
 * is later sent with the medium list, category list and new custom medium requests. Each public
 * method calls the proxy once and maps the reply or its Outcome to an HPCCError; methods taking a
 * Model.Paper first reject a null paper or empty PaperId. Data goes back through ref parameters,
 * and exceptions become NotConnected or Error instead of being rethrown. The instance owns the
 * proxy and releases it through Dispose.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Services
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.ServiceModel;
    using System.Xml;
    using log4net;
    using Sources.Logger;
    using WebReferencePM;
    using WebReferencePM47;
    using HPCCError = Model.HPCCError;

    /// <summary>
    /// Class controller of logic for PaperManagement webService
    /// </summary>
    public class PaperManagementVersion47Service : Interfaces.IPaperManagement, IDisposable
    {
        /// <summary>
        /// Paper management service
        /// </summary>
        private PaperManagementService47 service = new PaperManagementService47();
        
        /// <summary>
        /// Flag that avoid multiple disposing
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Language used
        /// </summary>
        private Language language;

        /// <summary>
        /// Initializes a new instance of the <see cref="PaperManagementVersion47Service"/> class.
        /// </summary>
        /// <param name="remoteAddress">URL of printer's web services</param>
        /// <param name="currentLanguage">Current application language</param>
        public PaperManagementVersion47Service(string remoteAddress, CultureInfo currentLanguage)
        {
            // The Language is computed only here and stored in a field that nothing else assigns,
            // so changing the UI culture later has no effect on requests made by this instance.
            this.language = SelectLocalization(currentLanguage);
            // A null or empty address leaves the proxy's Url at whatever value the proxy set when
            // it was constructed, so the instance still targets that endpoint.
            if (!string.IsNullOrEmpty(remoteAddress))
            {
                this.service.Url = remoteAddress;
            }
        }

        /// <summary>
        /// method that clean the webservice
        /// </summary>
        public void Dispose()
        {
            // Releases the proxy and marks the object disposed; because of the disposed flag,
            // further calls do nothing more.
            this.Dispose(true);

            // After an explicit Dispose the finalizer would only repeat Dispose(false), which has
            // nothing left to do, so finalization is skipped.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// method that clean the webservice
        /// </summary>
        /// <param name="disposing">Boolean that set the web service null</param>
        protected virtual void Dispose(bool disposing)
        {
            // Guards the whole body so a second Dispose call does not dispose the proxy again.
            if (!this.disposed)
            {
                // The managed proxy is touched only on an explicit Dispose; when called from the
                // finalizer (disposing false) the proxy may already have been finalized, so it is
                // left alone.
                if (disposing)
                {
                    this.service.Dispose();
                }

                // Set whether or not the proxy was disposed, so any later call sees the flag and
                // skips the work.
                this.disposed = true;
            }
        }

        /// <summary>
        /// Method to clean Web Service
        /// </summary>
        ~PaperManagementVersion47Service()
        {
            // Runs only if Dispose was never called. It passes false, so only the flag is set and
            // the proxy is not accessed.
            this.Dispose(false);
        }

        #region public methods

        /// <summary>
        /// Get information about all the papers available in the printer.
        /// </summary>
        /// <param name="paperList">List of available papers - I/O parameter.</param>
        /// <param name="mediumId">Name of medium</param>
        /// <returns>ColorCenter communicationError message</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "In this case it is necessary to pass the variable by reference.")]
        public HPCCError GetMediumList(ref ICollection<Model.Paper> paperList, string mediumId)
        {
            // The SOAP header and attribute array are passed by ref to the proxy, which may
            // replace them. Their returned values are not read afterwards, and the same pattern
            // repeats in the other methods.
            XmlElement soapHeader = null;
            XmlAttribute[] xmlAttribute = null;
            // Starts as Error. The null-reply branch, the success path and both catch blocks each
            // overwrite it before the return.
            HPCCError communicationError = HPCCError.Error;

            // The conversion loop also runs inside this try, so an exception while reading any
            // visible medium ends the whole call with Error rather than skipping that medium.
            try
            {
                logger.Info("ColorCenter-PaperManagement: Starting with Get Medium List method.");
                // Filled by the proxy but not inspected. Success is judged only from whether a
                // MediumList came back and whether an exception was thrown.
                Outcome outcome;

                // mediumId is forwarded as given, together with the language chosen in the
                // constructor, which is the language sent with this request.
                MediumList mediumList = this.service.getMediumList(ref soapHeader, mediumId, this.language, true, ref xmlAttribute, out outcome);

                // If mediumList is null, it is because the connection (wsdl) has not been established
                if (mediumList == null)
                {
                    logger.Error("ColorCenter-PaperManagement: Unable to connect to the web service");
                    // A null reply without an exception gets the same NotConnected code as the
                    // EndpointNotFoundException path, so callers cannot tell the two cases apart.
                    communicationError = HPCCError.NotConnected;
                }
                else
                {
                    // Walks the media in the order the service returns them. Each visible medium
                    // becomes one Model.Paper, so paperList gains at most Medium.Length entries,
                    // in the service's order.
                    for (int countMediums = 0; countMediums < mediumList.Medium.Length; countMediums++)
                    {
                        // A Paper is created for every medium, but only visible ones are filled
                        // and added; invisible entries are dropped.
                        Model.Paper newMedium = new Model.Paper();

                        // only medium are visible are passed to the screen
                        if (mediumList.Medium[countMediums].Visible)
                        {
                            // PaperId holds the service MediumId. SetMediumProperties, GetProfile,
                            // SetProfile, NewCustomMedium and the delete methods send this value
                            // back as the medium identifier, so it must reach the caller
                            // unchanged.
                            newMedium.PaperId = mediumList.Medium[countMediums].MediumId;
                            // PaperType and PaperCategory take the localized Name fields, while
                            // PaperCategoryId keeps the category's id.
                            newMedium.PaperType = mediumList.Medium[countMediums].Localization.Name;
                            newMedium.PaperCategory = mediumList.Medium[countMediums].CategoryLocalization.Name;
                            newMedium.PaperCategoryId = mediumList.Medium[countMediums].CategoryId;

                            // Fix NullReferenceException check
                            if (!mediumList.Medium[countMediums].Properties.Fixed.ScanningSupported)
                            {
                                // HPNccActionSetPaperFile has to manage NotSupported value
                                newMedium.CalibrationType = Model.CalibrationType.NotSupported;
                            }
                            else
                            {
                                // For media that support scanning, the calibration record decides
                                // the state. With no record the state is Recommended; with a
                                // record it is Obsolete or Ok, depending on its obsolete flag.
                                if (mediumList.Medium[countMediums].Calibration == null)
                                {
                                    // Do not care about the "ribbed" check.
                                    newMedium.CalibrationType = Model.CalibrationType.Recommended;
                                }
                                else
                                {
                                    DateTime calibrationDate;
                                    // The calibration date arrives as a string and is parsed with
                                    // DateTime.TryParse under the current culture, so its format
                                    // must be one that culture accepts.
                                    string calibrationDateStr = mediumList.Medium[countMediums].Calibration.date;

                                    // The obsolete flag decides Obsolete or Ok regardless of
                                    // the date. An Ok type can therefore come with a MinValue
                                    // date.
                                    newMedium.CalibrationType = mediumList.Medium[countMediums].Calibration.obsolete ? Model.CalibrationType.Obsolete : Model.CalibrationType.Ok;

                                    // On failure TryParse leaves calibrationDate at
                                    // DateTime.MinValue. The error is logged and that value is
                                    // still stored, so a bad date does not fail the list.
                                    if (!DateTime.TryParse(calibrationDateStr, out calibrationDate))
                                    {
                                        logger.Error("ColorCenter-PaperManagement: GetMediumList --> " + newMedium.PaperType + " contains an incorrect DateTime format in the calibration date: " + calibrationDateStr + ". Setting default date time: " + calibrationDate.ToString());
                                    }

                                    newMedium.CalibrationDate = calibrationDate;
                                }
                            }

                            // Paper profile
                            newMedium.ProfilingSupported = mediumList.Medium[countMediums].Properties.Fixed.ProfilingSupported;
                            // Each profiling ticket becomes one PaperProfile, added to
                            // newMedium.Profile in ticket order. A medium with an empty ticket
                            // array ends up with no profiles.
                            for (int actualProfile = 0; actualProfile < mediumList.Medium[countMediums].ProfilingTicket.Length; actualProfile++)
                            {
                                DateTime profileDate;
                                string profileDateStr = mediumList.Medium[countMediums].ProfilingTicket[actualProfile].date;
                                Model.PaperProfile newProfile = new Model.PaperProfile();

                                // The ICC name is copied as received. SetProfile sends the name it
                                // is given in the same ticket field.
                                newProfile.IccName = mediumList.Medium[countMediums].ProfilingTicket[actualProfile].iccName;
                                // Same parsing rule as the calibration date: an unparsable string
                                // yields DateTime.MinValue and an error log line, not an
                                // exception.
                                if (!DateTime.TryParse(profileDateStr, out profileDate))
                                {
                                    logger.Error("ColorCenter-PaperManagement: GetMediumList --> " + newProfile.IccName + " contains an incorrect DateTime format in the profile date: " + profileDateStr + ". Setting default date time: " + profileDate.ToString());
                                }

                                newProfile.ProfilingDate = profileDate;
                                // The uuid is only read here. SetProfile does not set it on the
                                // ticket it sends.
                                newProfile.Uuid = mediumList.Medium[countMediums].ProfilingTicket[actualProfile].uuid;

                                // The gloss enhancer arrives as text. Only the exact strings
                                // FULLPAGE and INKAREA are recognised, and any other value, null
                                // included, becomes Off. GetProfile, SetProfile and DeleteProfile
                                // only ever send FULLPAGE or OFF, so InkArea can be read here but
                                // is never written by this class.
                                switch (mediumList.Medium[countMediums].ProfilingTicket[actualProfile].Key.GlossEnhancer)
                                {
                                    case "FULLPAGE":
                                        newProfile.GlossEnhancer = Model.GlossEnhancerType.FullPage;
                                        break;
                                    case "INKAREA":
                                        newProfile.GlossEnhancer = Model.GlossEnhancerType.InkArea;
                                        break;
                                    default:
                                        newProfile.GlossEnhancer = Model.GlossEnhancerType.Off;
                                        break;
                                }

                                newMedium.Profile.Add(newProfile);
                            }

                            // DryTime holds the dry time factor and GlobalInkLimit the ink volume.
                            // SetMediumProperties writes both back to these same service fields.
                            newMedium.DryTime = mediumList.Medium[countMediums].Properties.Variable.DryTimeFactor;
                            newMedium.GlobalInkLimit = mediumList.Medium[countMediums].Properties.Variable.InkVolume;

                            // Dry time preset
                            newMedium.XCutterCanChange = mediumList.Medium[countMediums].Properties.Fixed.CutterCanChange;
                            newMedium.YCutterCanChange = mediumList.Medium[countMediums].Properties.Fixed.yCutterCanChange;
                            newMedium.XCutter = mediumList.Medium[countMediums].Properties.Variable.Cutter;
                            newMedium.YCutter = mediumList.Medium[countMediums].Properties.Variable.yCutter;
                            // The cutter Specified flags are stored as XCutterSupported and
                            // YCutterSupported. SetMediumProperties sends a cutter value only when
                            // its flag is true, so a value read without its flag is never written
                            // back.
                            newMedium.XCutterSupported = mediumList.Medium[countMediums].Properties.Variable.CutterSpecified;
                            newMedium.YCutterSupported = mediumList.Medium[countMediums].Properties.Variable.yCutterSpecified;
                            // PaperAdvance, VacuumLevel, PaperThickness and the roll star wheels
                            // keep their Specified flags as well. SetMediumProperties gates each
                            // of them on the matching flag when writing back.
                            newMedium.PaperAdvanceSpecified = mediumList.Medium[countMediums].Properties.Variable.ManualAdvanceAdjustmentSpecified;
                            newMedium.PaperAdvance = mediumList.Medium[countMediums].Properties.Variable.ManualAdvanceAdjustment;
                            newMedium.VacuumLevel = mediumList.Medium[countMediums].Properties.Variable.VacuumPreset;
                            newMedium.VacuumLevelSpecified = mediumList.Medium[countMediums].Properties.Variable.VacuumPresetSpecified;
                            newMedium.DryingSeconds = mediumList.Medium[countMediums].Properties.Variable.DryingSeconds;
                            // This is a numeric enum cast, so the model enum must keep the same
                            // integer values as the service DryTimePreset, because
                            // SetMediumProperties casts back the same way. A service value with no
                            // model member is stored as an unnamed number and does not throw.
                            newMedium.DryTimePresetType = (Model.DryTimePresetType)mediumList.Medium[countMediums].Properties.Variable.DryTimePreset;
                            // Version and DonorId are copied for the caller only. No method in
                            // this class sends them back.
                            newMedium.Version = mediumList.Medium[countMediums].Version;
                            newMedium.DonorId = mediumList.Medium[countMediums].DonorId;
                            newMedium.GlossEnhancerSupported = mediumList.Medium[countMediums].Properties.Fixed.GlossEnhancerSupported;

                            // Pen to rib and dry time preset are not sent by the WebService correctly
                            newMedium.PaperThickness = (Model.PaperThicknessType)mediumList.Medium[countMediums].Properties.Variable.PenToRib;
                            // PenToRib is cast to PaperThicknessType by value, under the same
                            // matching-integer rule as the other enum casts here.
                            newMedium.PaperThicknessSpecified = mediumList.Medium[countMediums].Properties.Variable.PenToRibSpecified;

                            // star wheels
                            newMedium.StarwheelLowerSheet = (Model.StarwheelType)mediumList.Medium[countMediums].Properties.Variable.StarWheelPosLowerSheet;
                            newMedium.StarwheelHigherSheet = (Model.StarwheelType)mediumList.Medium[countMediums].Properties.Variable.StarWheelPosHigherSheet;
                            newMedium.StarwheelLowerRoll = (Model.StarwheelType)mediumList.Medium[countMediums].Properties.Variable.StarWheelPosLowerRoll;
                            newMedium.StarwheelHigherRoll = (Model.StarwheelType)mediumList.Medium[countMediums].Properties.Variable.StarWheelPosHigherRoll;
                            // Only the roll positions carry Specified flags. The sheet positions
                            // are copied without one, and SetMediumProperties assigns them back
                            // unconditionally.
                            newMedium.StarwheelLowerRollSpecified = mediumList.Medium[countMediums].Properties.Variable.StarWheelPosLowerRollSpecified;
                            newMedium.StarwheelHigherRollSpecified = mediumList.Medium[countMediums].Properties.Variable.StarWheelPosHigherRollSpecified;
                            newMedium.Loaded = mediumList.Medium[countMediums].Locked;

                            // A null paperList is tolerated: media are still converted and the
                            // call still returns Success, but nothing is collected. Entries are
                            // appended to whatever the caller passed, so a reused collection keeps
                            // its earlier items.
                            if (paperList != null)
                            {
                                paperList.Add(newMedium);
                            }
                        }
                    }

                    logger.Info("ColorCenter-PaperManagement: GetMediumList returns Success.");
                    // Reached only if every visible medium converted without an exception. A
                    // failure part-way leaves the already added media in paperList while the
                    // method returns Error from the catch below.
                    communicationError = HPCCError.Success;
                }
            }
            catch (EndpointNotFoundException)
            {
                // Only this exception type maps to NotConnected here. Unlike in GetProfile,
                // SetProfile and DeleteProfile, a WebException falls into the general catch and is
                // reported as Error.
                logger.Error("ColorCenter-PaperManagement: Connection Error. The communication with the printer failed.");
                communicationError = HPCCError.NotConnected;
            }
            catch (Exception exception)
            {
                // Any other exception is logged by its message only and reported as Error. It is
                // not rethrown, so callers must check the returned code.
                logger.Error("ColorCenter-PaperManagement: " + exception.Message);
                communicationError = HPCCError.Error;
            }
            
            return communicationError;
        }

        /// <summary>
        /// Get information about all the papers categories
        /// </summary>
        /// <param name="returnList">List of available paper categories - I/O Parameter</param>
        /// <returns>ColorCenter communicationError message</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "In this case it is necessary to pass the variable by reference.")]
        public HPCCError GetMediumCategoryList(ref ICollection<string> returnList)
        {
            XmlElement soapHeader = null;
            XmlAttribute[] xmlAttribute = null;
            Outcome outcome;

            HPCCError communicationError = HPCCError.Error;

            try
            {
                logger.Info("ColorCenter-PaperManagement: Starting with Get Medium Category List method.");

                // Category names come back in the language chosen in the constructor. As in
                // GetMediumList, a null array without an exception counts as no connection, and
                // the Outcome is not read.
                CategoryLocalization[] paperCategoryList = this.service.getMediumCategoryList(ref soapHeader, this.language, true, ref xmlAttribute, out outcome);

                // If mediumlist is null, it is because the connection (wsdl) has not been established
                if (paperCategoryList == null)
                {
                    logger.Error("ColorCenter-PaperManagement: Unable to connect to the web service");
                    communicationError = HPCCError.NotConnected;
                }
                else
                {
                    // Only each category's Name is kept, in service order. These are the same
                    // localized names that GetMediumList stores in Paper.PaperCategory, not the
                    // ids.
                    for (int count = 0; count < paperCategoryList.Length; count++)
                    {
                        // A null returnList is checked per item, so the loop still runs and the
                        // method returns Success with nothing collected. Items are appended to any
                        // existing contents.
                        if (returnList != null)
                        {
                            returnList.Add(paperCategoryList[count].Name);
                        }
                    }

                    logger.Info("ColorCenter-PaperManagement: GetMediumCategoryList returns Success.");
                    communicationError = HPCCError.Success;
                }
            }
            catch (EndpointNotFoundException)
            {
                logger.Error("ColorCenter-PaperManagement: Connection Error. The communication with the printer failed.");
                communicationError = HPCCError.NotConnected;
            }
            catch (Exception exception)
            {
                logger.Error("ColorCenter-PaperManagement: " + exception.Message);
                communicationError = HPCCError.Error;
            }

            return communicationError;
        }
        
        /// <summary>
        /// Sets the properties asociated to a paper
        /// </summary>
        /// <param name="paper">Paper</param>
        /// <returns>ColorCenter communicationError message</returns>
        public HPCCError SetMediumProperties(Model.Paper paper)
        {
            HPCCError communicationError = HPCCError.Error;
            XmlElement soapHeader = null;
            XmlAttribute[] xmlAttribute = null;
            // Filled from the paper below. Each value is paired with its generated ...Specified
            // flag, and only fields whose flag is set are meant to be sent.
            VariableMediumProperties variableMediumProperties = new VariableMediumProperties();
            string mediumId = string.Empty;

            // DryTimeFactorSpecified is removed if Manual dry time is selected.
            try
            {
                logger.Info("ColorCenter-PaperManagement: Starting with Set Medium Properties method.");

                // A null paper or empty PaperId fails before any request is sent and returns Error
                // rather than ErrorInParameters.
                if (paper == null)
                {
                    logger.Error("ColorCenter-PaperManagement: Paper not found");
                    communicationError = HPCCError.Error;
                }
                else if (string.IsNullOrEmpty(paper.PaperId))
                {
                    logger.Error("ColorCenter-PaperManagement: Error: MediumId is null.");
                    communicationError = HPCCError.Error;
                }
                else
                {
                    // The paper's id is what the service uses to find the medium whose variable
                    // properties are replaced.
                    mediumId = paper.PaperId;

                    // Checks if it is supported cutter/y-cutter before setting the value to variableMediumProperties. We cannto use bool? type because it is auto generated without the ? so we'll have to check every time whether the attribute is set
                    if (paper.XCutterSupported)
                    {
                        // This assignment runs only inside the if, so the flag is always set to
                        // true here. A paper whose cutter was unspecified when read sends no
                        // cutter value at all.
                        variableMediumProperties.CutterSpecified = paper.XCutterSupported;
                        variableMediumProperties.Cutter = paper.XCutter;
                    }

                    if (paper.YCutterSupported)
                    {
                        variableMediumProperties.yCutterSpecified = paper.YCutterSupported;
                        variableMediumProperties.yCutter = paper.YCutter;
                    }

                    // Dry time preset
                    if (paper.DryTimePresetType == Model.DryTimePresetType.Manual)
                    {
                        // For the Manual preset, DryingSeconds is sent and DryTimeFactor stays
                        // unspecified. Example: Manual with DryingSeconds 30 sends 30 seconds plus
                        // the Manual preset, while any other preset sends DryTime as the factor
                        // and no seconds.
                        variableMediumProperties.DryingSecondsSpecified = true;
                        variableMediumProperties.DryingSeconds = paper.DryingSeconds;
                        variableMediumProperties.DryTimePresetSpecified = true;
                        // The cast back to the service enum mirrors the cast in GetMediumList. The
                        // preset itself is sent in both branches.
                        variableMediumProperties.DryTimePreset = (DryTimePreset)paper.DryTimePresetType;
                    }
                    else
                    {
                        variableMediumProperties.DryTimeFactorSpecified = true;
                        variableMediumProperties.DryTimeFactor = paper.DryTime;
                        variableMediumProperties.DryTimePresetSpecified = true;
                        variableMediumProperties.DryTimePreset = (DryTimePreset)paper.DryTimePresetType;
                    }

                    // Ink volume is sent for every paper that passes validation, whatever the
                    // other flags say.
                    variableMediumProperties.InkVolumeSpecified = true;
                    variableMediumProperties.InkVolume = paper.GlobalInkLimit;

                    // Adding support for paper advance and vacuum level
                    if (paper.PaperAdvanceSpecified)
                    {
                        // Advance, vacuum and thickness follow the cutter pattern. Each is sent
                        // only if its flag, as read by GetMediumList, was set, and the flag
                        // assignment again evaluates to true.
                        variableMediumProperties.ManualAdvanceAdjustmentSpecified = paper.PaperAdvanceSpecified;
                        variableMediumProperties.ManualAdvanceAdjustment = paper.PaperAdvance;
                    }

                    if (paper.VacuumLevelSpecified)
                    {
                        variableMediumProperties.VacuumPresetSpecified = paper.VacuumLevelSpecified;
                        variableMediumProperties.VacuumPreset = paper.VacuumLevel;
                    }

                    if (paper.PaperThicknessSpecified)
                    {
                        variableMediumProperties.PenToRibSpecified = paper.PaperThicknessSpecified;
                        variableMediumProperties.PenToRib = (PenToRib)paper.PaperThickness;
                    }

                    // star wheels
                    variableMediumProperties.StarWheelPosLowerSheet = (StarWheels)paper.StarwheelLowerSheet;
                    // Both sheet star wheel positions are assigned without setting any Specified
                    // flag for them.
                    variableMediumProperties.StarWheelPosHigherSheet = (StarWheels)paper.StarwheelHigherSheet;

                    if (paper.StarwheelLowerRollSpecified)
                    {
                        // One model value fills three service fields (Roll, Roll1, Roll2) and
                        // their flags. The model has a single lower-roll position, so all three
                        // get the same value.
                        variableMediumProperties.StarWheelPosLowerRollSpecified = paper.StarwheelLowerRollSpecified;
                        variableMediumProperties.StarWheelPosLowerRoll1Specified = paper.StarwheelLowerRollSpecified;
                        variableMediumProperties.StarWheelPosLowerRoll2Specified = paper.StarwheelLowerRollSpecified;

                        variableMediumProperties.StarWheelPosLowerRoll = (StarWheels)paper.StarwheelLowerRoll;
                        variableMediumProperties.StarWheelPosLowerRoll1 = (StarWheels)paper.StarwheelLowerRoll;
                        variableMediumProperties.StarWheelPosLowerRoll2 = (StarWheels)paper.StarwheelLowerRoll;
                    }

                    if (paper.StarwheelHigherRollSpecified)
                    {
                        // The higher roll position is copied to its three service fields and flags
                        // in the same way.
                        variableMediumProperties.StarWheelPosHigherRollSpecified = paper.StarwheelHigherRollSpecified;
                        variableMediumProperties.StarWheelPosHigherRoll1Specified = paper.StarwheelHigherRollSpecified;
                        variableMediumProperties.StarWheelPosHigherRoll2Specified = paper.StarwheelHigherRollSpecified;

                        variableMediumProperties.StarWheelPosHigherRoll = (StarWheels)paper.StarwheelHigherRoll;
                        variableMediumProperties.StarWheelPosHigherRoll1 = (StarWheels)paper.StarwheelHigherRoll;
                        variableMediumProperties.StarWheelPosHigherRoll2 = (StarWheels)paper.StarwheelHigherRoll;
                    }

                    // This is the only call to the printer in this method. Nothing above it
                    // contacts the service, so a failed validation returns without any request.
                    Outcome result = this.service.setMediumProperties(mediumId, variableMediumProperties, ref soapHeader, ref xmlAttribute);

                    // The Outcome is compared by its enum name string. Renaming a member of the
                    // generated Outcome type would send that case to the default Error branch
                    // without a compile error.
                    switch (result.ToString())
                    {
                        case "OK":
                            communicationError = HPCCError.Success;
                            break;
                        case "ERRORINPARAMS":
                            logger.Error("ColorCenter-PaperManagement: Error in params.");
                            communicationError = HPCCError.ErrorInParameters;
                            break;
                        case "MEDIUMDOESNTEXIST":
                            logger.Error("ColorCenter-PaperManagement: Medium does not exist.");
                            communicationError = HPCCError.MediumDoesNotExist;
                            break;
                        default:
                            logger.Error("ColorCenter-PaperManagement: Error by default.");
                            communicationError = HPCCError.Error;
                            break;
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                logger.Error("ColorCenter-PaperManagement: Connection Error. The communication with the printer failed.");
                communicationError = HPCCError.NotConnected;
            }
            catch (Exception exception)
            {
                logger.Error("ColorCenter-PaperManagement: " + exception.Message);
                communicationError = HPCCError.Error;
            }

            return communicationError;
        }

        /// <summary>
        /// Resets all medium parameters to default values
        /// </summary>
        /// <param name="paper">Paper name or the Medium Id.</param>
        /// <returns>ColorCenter communicationError message</returns>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "element", Justification = "Variable is necessary.")]
        public HPCCError SetDefaultPaperPreset(Model.Paper paper)
        {
            Outcome outcome;
            HPCCError communicationError = HPCCError.Error;
            
            try
            {
                // Unlike the other paper methods, this one logs nothing on entry. A null paper or
                // empty PaperId returns Error without a request.
                if (paper == null)
                {
                    logger.Error("ColorCenter-PaperManagement: Paper not found");
                    communicationError = HPCCError.Error;
                }
                else
                {
                    // The request attribute array stays null and is sent as is. The response array
                    // is filled by the proxy but not read.
                    XmlAttribute[] xmlAttributeRequest = null;
                    XmlAttribute[] xmlAttributeResponse = null;
                    string mediumId = string.Empty;

                    if (string.IsNullOrEmpty(paper.PaperId))
                    {
                        logger.Error("ColorCenter-PaperManagement: Error: MediumId is null.");
                        communicationError = HPCCError.Error;
                    }
                    else
                    {
                        mediumId = paper.PaperId;
                        // Here the outcome comes back through an out parameter, and it is switched
                        // on by enum value rather than by name.
                        this.service.setDefaultPaperPreset(mediumId, xmlAttributeRequest, out outcome, out xmlAttributeResponse);

                        switch (outcome)
                        {
                            case Outcome.OK:
                                logger.Info("ColorCenter-PaperManagement: setDefaultPaperPreset has worked correctly.");
                                communicationError = HPCCError.Success;
                                break;
                            case Outcome.MEDIUMDOESNTEXIST:
                                logger.Error("ColorCenter-PaperManagement: medium does not exist.");
                                communicationError = HPCCError.MediumDoesNotExist;
                                break;
                            // A missing medium name is reported like an unknown medium, so callers
                            // see MediumDoesNotExist for both.
                            case Outcome.MISSINGMEDIUMNAME:
                                logger.Error("ColorCenter-PaperManagement: missing medium name.");
                                communicationError = HPCCError.MediumDoesNotExist;
                                break;
                            // A medium that cannot be reset maps to the generic Error code.
                            case Outcome.MEDIUMCANNOTBERESET:
                                logger.Error("ColorCenter-PaperManagement: medium cannot be reset.");
                                communicationError = HPCCError.Error;
                                break;
                            // Any other outcome maps to NotImplemented, a code that the name-based
                            // switches in this class never return.
                            default:
                                logger.Error("ColorCenter-PaperManagement: Error: outcome from setDefaultPaperPreset is not OK.");
                                communicationError = HPCCError.NotImplemented;
                                break;
                        }
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                logger.Error("ColorCenter-PaperManagement: Connection Error. The communication with the printer failed.");
                communicationError = HPCCError.NotConnected;
            }
            catch (Exception exception)
            {
                logger.Error("ColorCenter-PaperManagement: " + exception.Message);
                communicationError = HPCCError.Error;
            }

            return communicationError;
        }

        /// <summary>
        /// Get a list with all mediumList versions.
        /// </summary>
        /// <param name="currentVersion">The current version - I/O Parameter</param>
        /// <returns>ColorCenter CommunicationError value</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "In this case it is necessary to pass the variable by reference.")]
        public HPCCError GetMediumListVersion(ref string currentVersion)
        {
            XmlElement soapHeader = null;
            XmlAttribute[] xmlAttribute = null;
            Outcome outcome;
            HPCCError communicationError = HPCCError.Error;

            try
            {                
                // The returned string goes straight into currentVersion, even if it is null, and
                // the outcome is not checked, so Success only means the call did not throw. If the
                // call throws, currentVersion keeps its previous value.
                currentVersion = this.service.getMediumListVersion(ref soapHeader, ref xmlAttribute, out outcome);

                logger.Info("ColorCenter-PaperManagement: GetMediumListVersion returns: " + currentVersion);
                communicationError = HPCCError.Success;
            }
            catch (EndpointNotFoundException)
            {
                logger.Error("ColorCenter-PaperManagement: Connection Error. The communication with the printer failed.");
                communicationError = HPCCError.NotConnected;
            }
            catch (Exception exception)
            {
                logger.Error("ColorCenter-PaperManagement: " + exception.Message);
                communicationError = HPCCError.Error;
            }

            return communicationError;
        }

        /// <summary>
        /// Gets the profile to the printer
        /// </summary>
        /// <param name="paper">Name of medium</param>
        /// <param name="completePath">Complete path (ProgramPath + ICC file/name - I/O parameter</param>
        /// <param name="glossEnhancer">Gloss enhancer value</param>
        /// <returns>ColorCenter communicationError message</returns>
        public HPCCError GetProfile(Model.Paper paper, string completePath, bool glossEnhancer)
        {
            XmlElement soapHeader = null;
            XmlAttribute[] xmlAttribute = null;
            Outcome outcome;
            HPCCError communicationError = HPCCError.Error;
            string mediumId = string.Empty;

            try
            {
                logger.Info("ColorCenter-PaperManagement-GetProfile: Starting with get Profile method.");

                if (paper == null)
                {
                    logger.Error("ColorCenter-PaperManagement-GetProfile: Paper not found");
                    communicationError = HPCCError.Error;
                }
                else if (string.IsNullOrEmpty(paper.PaperId))
                {
                    logger.Error("ColorCenter-PaperManagement-GetProfile: Error: MediumId is null.");
                    communicationError = HPCCError.Error;
                }
                else
                {
                    mediumId = paper.PaperId;

                    // The key is fixed apart from gloss: quality BEST, maximum detail OFF,
                    // PRINTER_RGB colour space, and FULLPAGE or OFF. SetProfile and DeleteProfile
                    // build the same key, so a profile stored under one gloss setting is fetched
                    // and deleted under that same setting.
                    ProfilingKey key = new ProfilingKey { Quality = "BEST", MaximumDetail = "OFF", ColorSpaceSpecified = true, ColorSpace = ColorSpacesEnum.PRINTER_RGB, GlossEnhancer = glossEnhancer ? "FULLPAGE" : "OFF" };
                    byte[] profileContent;

                    // The profile arrives as raw bytes, and the outcome comes through an out
                    // parameter that is examined only after the file step below.
                    profileContent = this.service.getProfile(mediumId, key, ref soapHeader, PublicIccEnum.UNDEFINED, false, ref xmlAttribute, out outcome);
                    // The file is written whenever a path is given and bytes came back, before the
                    // outcome is examined, so non-null content is saved even if the outcome then
                    // maps to an error code. With no path or null content, nothing is written and
                    // only an info line is logged.
                    if (!string.IsNullOrEmpty(completePath) && profileContent != null)
                    {
                        // Creates the icc file and writes the content brought from the printer
                        logger.Info("ColorCenter-PaperManagement- GetProfile: saving icc profile.");
                        // FileMode.Create replaces an existing file at completePath or creates a
                        // new one. The using block closes the stream even if Write throws, and
                        // such an IO error is reported as Error by the general catch.
                        using (FileStream savingIccFile = new FileStream(completePath, FileMode.Create, FileAccess.Write))
                        {
                            savingIccFile.Write(profileContent, 0, profileContent.Length);
                        }
                    }
                    else
                    {
                        logger.Info("ColorCenter-PaperManagement- GetProfile: it is not possible to save icc profile because the profileName is null.");
                    }

                    // This is the same name-based mapping as in SetMediumProperties, plus a
                    // PROFILEDOESNTEXIST case that maps to ProfileDoesNotExist.
                    switch (outcome.ToString())
                    {
                        case "OK":
                            communicationError = HPCCError.Success;
                            break;
                        case "ERRORINPARAMS":
                            logger.Error("ColorCenter-RemoteManagement-GetProfile: Error in params.");
                            communicationError = HPCCError.ErrorInParameters;
                            break;
                        case "MEDIUMDOESNTEXIST":
                            logger.Error("ColorCenter-RemoteManagement-GetProfile: Medium does not exist.");
                            communicationError = HPCCError.MediumDoesNotExist;
                            break;
                        case "PROFILEDOESNTEXIST":
                            logger.Error("ColorCenter-RemoteManagement-GetProfile: Profile does not exist.");
                            communicationError = HPCCError.ProfileDoesNotExist;
                            break;
                        default:
                            logger.Error("ColorCenter-RemoteManagement-GetProfile: Error by default.");
                            communicationError = HPCCError.Error;
                            break;
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                logger.Error("ColorCenter-PaperManagement-GetProfile: Connection Error. The communication with the printer failed.");
                communicationError = HPCCError.NotConnected;
            }
            catch (WebException)
            {
                // In the profile methods a WebException is treated as a lost connection. In the
                // medium methods it falls to the general catch and gives Error.
                logger.Error("ColorCenter-PaperManagement-GetProfile: Connection Error. The communication with the printer failed.");
                communicationError = HPCCError.NotConnected;
            }
            catch (Exception exception)
            {
                logger.Error("ColorCenter-PaperManagement-GetProfile: " + exception.Message);
                communicationError = HPCCError.Error;
            }
            
            return communicationError;
        }

        /// <summary>
        /// Sets the profile of the printer
        /// </summary>
        /// <param name="paper">Medium name</param>
        /// <param name="iccName">ICC profile name</param>
        /// <param name="profileContent">Icc profile content</param>
        /// <param name="glossEnhancer">Gloss enhancer value</param>
        /// <returns>ColorCenter communicationError message</returns>
        public HPCCError SetProfile(Model.Paper paper, string iccName, byte[] profileContent, bool glossEnhancer)
        {
            XmlElement soapHeader = null;
            XmlAttribute[] xmlAttribute = null;
            Outcome outcome;
            HPCCError communicationError = HPCCError.Error;
            string mediumId = string.Empty;

            try
            {
                logger.Info("ColorCenter-PaperManagement-SetProfile: Starting with get Profile method.");

                if (paper == null)
                {
                    logger.Error("ColorCenter-PaperManagement-SetProfile: Paper not found");
                    communicationError = HPCCError.Error;
                }
                else if (string.IsNullOrEmpty(paper.PaperId))
                {
                    logger.Error("ColorCenter-PaperManagement-SetProfile: Error: MediumId is null.");
                    communicationError = HPCCError.Error;
                }
                else
                {
                    mediumId = paper.PaperId;

                    // The ticket carries the ICC name, with null turned into an empty string, and
                    // the local time formatted by the current culture. GetMediumList reads that
                    // date back with DateTime.TryParse under the current culture, so the round
                    // trip relies on compatible cultures on both sides.
                    ProfilingTicket ticket = new ProfilingTicket
                    {
                        iccName = !string.IsNullOrEmpty(iccName) ? iccName : string.Empty,
                        dateSpecified = true,
                        date = DateTime.Now.ToString(),
                        Key = new ProfilingKey { Quality = "BEST", MaximumDetail = "OFF", ColorSpaceSpecified = true, ColorSpace = ColorSpacesEnum.PRINTER_RGB, GlossEnhancer = glossEnhancer ? "FULLPAGE" : "OFF" }
                    };

                    // profileContent is forwarded as given, and the outcome is this call's return
                    // value.
                    outcome = this.service.setProfile(mediumId, ticket, profileContent, ref soapHeader, ref xmlAttribute);

                    // There is no PROFILEDOESNTEXIST case here, so that outcome, like any other
                    // unlisted one, maps to Error.
                    switch (outcome.ToString())
                    {
                        case "OK":
                            communicationError = HPCCError.Success;
                            break;
                        case "ERRORINPARAMS":
                            logger.Error("ColorCenter-PaperManagement-SetProfile: Error in params.");
                            communicationError = HPCCError.ErrorInParameters;
                            break;
                        case "MEDIUMDOESNTEXIST":
                            logger.Error("ColorCenter-PaperManagement-SetProfile: Medium does not exist.");
                            communicationError = HPCCError.MediumDoesNotExist;
                            break;
                        default:
                            logger.Error("ColorCenter-PaperManagement-SetProfile: Error by default.");
                            communicationError = HPCCError.Error;
                            break;
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                logger.Error("ColorCenter-PaperManagement-SetProfile: Connection Error. The communication with the printer failed.");
                communicationError = HPCCError.NotConnected;
            }
            catch (WebException)
            {
                // A WebException is mapped to NotConnected, as in GetProfile.
                logger.Error("ColorCenter-PaperManagement-SetProfile: Connection Error. The communication with the printer failed.");
                communicationError = HPCCError.NotConnected;
            }
            catch (Exception exception)
            {
                logger.Error("ColorCenter-PaperManagement-SetProfile: " + exception.Message);
                communicationError = HPCCError.Error;
            }

            return communicationError;
        }

        /// <summary>
        /// Create a new media.
        /// </summary>
        /// <param name="paper">Paper to check</param>
        /// <param name="paperPresetName">Paper preset name</param>
        /// <param name="currentMediumId">I/O parameter to store the new media id</param>
        /// <returns>ColorCenter communicationError message</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#", Justification = "In this case it is necessary to pass the variable by reference.")]
        public HPCCError NewCustomMedium(Model.Paper paper, string paperPresetName, ref string currentMediumId)
        {
            XmlElement soapHeader = null;
            XmlAttribute[] xmlAttribute = null;
            Outcome outcome;
            HPCCError communicationError = HPCCError.Error;
            string mediumId = string.Empty;

            try
            {
                logger.Info("ColorCenter-PaperManagement-NewCustomMedium: Starting with new Custom Medium method.");

                if (paper == null)
                {
                    logger.Error("ColorCenter-PaperManagement-NewCustomMedium: Paper not found");
                    communicationError = HPCCError.Error;
                }
                else if (string.IsNullOrEmpty(paper.PaperId))
                {
                    logger.Error("ColorCenter-PaperManagement-NewCustomMedium: Error: MediumId is null.");
                    communicationError = HPCCError.Error;
                }
                else
                {
                    // The existing paper's id is sent with the new preset name. The id of the
                    // created medium is read from the reply.
                    mediumId = paper.PaperId;

                    // Creates the mediumalocalization that will be used as a parameter to create the new custom medium
                    MediumLocalization[] localizations = new MediumLocalization[1];
                    // A single localization is sent, holding the preset name in the instance's
                    // language. No other language is supplied for the new medium.
                    MediumLocalization localization = new MediumLocalization();

                    localization.language = this.language; // From the selected paper for print
                    localization.Name = paperPresetName;
                    localizations[0] = localization; // Is always in the first position of the array.

                    // The reply carries the created Medium and an outcome. A null Medium marks
                    // failure, and the outcome only decides which error code is returned.
                    Medium newMedium = this.service.newCustomMedium(localizations, ref soapHeader, mediumId, ref xmlAttribute, out outcome);

                    if (newMedium == null)
                    {
                        // A null reply with MEDIUMALREADYEXISTS maps to MediumAlreadyExist. Every
                        // other failure outcome maps to Error and, unlike in the other methods, is
                        // not logged.
                        if (outcome == Outcome.MEDIUMALREADYEXISTS)
                        {
                            communicationError = HPCCError.MediumAlreadyExist;
                        }
                        else
                        {
                            communicationError = HPCCError.Error;
                        }
                    }
                    else
                    {
                        // currentMediumId is written only on success; on any failure the caller's
                        // value is left unchanged.
                        currentMediumId = newMedium.MediumId;
                        communicationError = HPCCError.Success;
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                logger.Error("ColorCenter-PaperManagement-NewCustomMedium: Connection Error. The communication with the printer failed.");
                communicationError = HPCCError.NotConnected;
            }
            catch (Exception exception)
            {
                logger.Error("ColorCenter-PaperManagement-NewCustomMedium: " + exception.Message);
                communicationError = HPCCError.Error;
            }

            return communicationError;
        }

        /// <summary>
        /// Deletes a custom media from the printer.
        /// </summary>
        /// <param name="paper">Paper to remove from the printer memory</param>
        /// <returns>ColorCenter communicationError message</returns>
        public HPCCError DeleteCustomMedium(Model.Paper paper)
        {
            XmlElement soapHeader = null;
            XmlAttribute[] xmlAttribute = null;
            Outcome outcome;
            HPCCError communicationError = HPCCError.Error;
            string mediumId = string.Empty;

            try
            {
                logger.Info("ColorCenter-PaperManagement-DeleteCustomMedium: Starting delete Custom Medium method.");
                if (paper == null)
                {
                    logger.Error("ColorCenter-PaperManagement-DeleteCustomMedium: Paper not found");
                    communicationError = HPCCError.Error;
                }
                else if (string.IsNullOrEmpty(paper.PaperId))
                {
                    logger.Error("ColorCenter-PaperManagement-DeleteCustomMedium: Error: MediumId is null.");
                    communicationError = HPCCError.Error;
                }
                else
                {
                    mediumId = paper.PaperId;
                    // The outcome is the return value here, and the header and attributes are ref
                    // parameters that are not read afterwards.
                    outcome = this.service.deleteCustomMedium(mediumId, ref soapHeader, ref xmlAttribute);

                    // This is the same name-based mapping as in SetMediumProperties: OK,
                    // ERRORINPARAMS and MEDIUMDOESNTEXIST are told apart, and anything else is
                    // Error.
                    switch (outcome.ToString())
                    {
                        case "OK":
                            communicationError = HPCCError.Success;
                            break;
                        case "ERRORINPARAMS":
                            logger.Error("ColorCenter-RemoteManagement-DeleteCustomMedium: Error in params.");
                            communicationError = HPCCError.ErrorInParameters;
                            break;
                        case "MEDIUMDOESNTEXIST":
                            logger.Error("ColorCenter-RemoteManagement-DeleteCustomMedium: Medium does not exist.");
                            communicationError = HPCCError.MediumDoesNotExist;
                            break;
                        default:
                            logger.Error("ColorCenter-RemoteManagement-DeleteCustomMedium: Error by default.");
                            communicationError = HPCCError.Error;
                            break;
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                logger.Error("ColorCenter-PaperManagement-NewCustomMedium-DeleteCustomMedium: Connection Error. The communication with the printer failed.");
                communicationError = HPCCError.NotConnected;
            }
            catch (Exception exception)
            {
                logger.Error("ColorCenter-PaperManagement-NewCustomMedium-DeleteCustomMedium: " + exception.Message);
                communicationError = HPCCError.Error;
            }

            return communicationError;
        }
        /// <summary>
        /// Deletes the profile described by the given profile key.
        /// </summary>
        /// <param name="paper">Medium name</param>
        /// <param name="glossEnhancer">Gloss enhancer value</param>
        /// <returns>ColorCenter communicationError message</returns>
        public HPCCError DeleteProfile(Model.Paper paper, bool glossEnhancer)
        {
            XmlElement soapHeader = null;
            HPCCError communicationError = HPCCError.Error;

            try
            {
                if (paper == null)
                {
                    logger.Error("ColorCenter-PaperManagement-DeleteProfile: Paper not found");
                    communicationError = HPCCError.Error;
                }
                else
                {
                    XmlAttribute[] xmlAttribute = null;
                    ProfilingKey key = new ProfilingKey();
                    string mediumId = string.Empty;

                    if (string.IsNullOrEmpty(paper.PaperId))
                    {
                        logger.Error("ColorCenter-PaperManagement-DeleteProfile: Error: MediumId is null.");
                        communicationError = HPCCError.Error;
                    }
                    else
                    {
                        mediumId = paper.PaperId;
                        // The key fields are set one by one to the values GetProfile and
                        // SetProfile use, so the key matches the profile stored under the
                        // requested gloss setting.
                        key.Quality = "BEST";
                        key.GlossEnhancer = glossEnhancer ? "FULLPAGE" : "OFF";
                        key.MaximumDetail = "OFF";
                        key.ColorSpaceSpecified = true;
                        key.ColorSpace = ColorSpacesEnum.PRINTER_RGB;

                        // Switches on the returned Outcome value directly, with six named outcomes
                        // plus a default.
                        switch (this.service.deleteProfile(mediumId, key, ref soapHeader, ref xmlAttribute))
                        {
                            case Outcome.OK:
                                logger.Info("ColorCenter-PaperManagement-DeleteProfile: deleteProfile has worked correctly.");
                                communicationError = HPCCError.Success;
                                break;
                            // PROFILECANNOTBEDELETED is logged as an error but returned as
                            // Success, so callers can tell it from an actual deletion only through
                            // the log.
                            case Outcome.PROFILECANNOTBEDELETED:
                                logger.Error("ColorCenter-PaperManagement-DeleteProfile: profile cannot be deleted.");
                                communicationError = HPCCError.Success;
                                break;
                            // An unknown medium, a missing medium name, a medium that cannot be
                            // reset and a missing profile all return MediumDoesNotExist.
                            case Outcome.MEDIUMDOESNTEXIST:
                                logger.Error("ColorCenter-PaperManagement-DeleteProfile: medium does not exist.");
                                communicationError = HPCCError.MediumDoesNotExist;
                                break;
                            case Outcome.MISSINGMEDIUMNAME:
                                logger.Error("ColorCenter-PaperManagement-DeleteProfile: missing medium name.");
                                communicationError = HPCCError.MediumDoesNotExist;
                                break;
                            case Outcome.MEDIUMCANNOTBERESET:
                                logger.Error("ColorCenter-PaperManagement-DeleteProfile: medium cannot be reset.");
                                communicationError = HPCCError.MediumDoesNotExist;
                                break;
                            case Outcome.PROFILEDOESNTEXIST:
                                logger.Error("ColorCenter-PaperManagement-DeleteProfile: profile does not exist.");
                                communicationError = HPCCError.MediumDoesNotExist;
                                break;
                            // Unlisted outcomes give NotImplemented, as in SetDefaultPaperPreset.
                            default:
                                logger.Error("ColorCenter-PaperManagement: Error: outcome from DeleteProfile is not OK.");
                                communicationError = HPCCError.NotImplemented;
                                break;
                        }
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                logger.Error("ColorCenter-PaperManagement-DeleteProfile: Connection Error. The communication with the printer failed.");
                communicationError = HPCCError.NotConnected;
            }
            catch (WebException)
            {
                // A WebException is mapped to NotConnected, as in the other two profile methods.
                logger.Error("ColorCenter-PaperManagement-DeleteProfile: Connection Error. The communication with the printer failed.");
                communicationError = HPCCError.NotConnected;
            }
            catch (Exception exception)
            {
                logger.Error("ColorCenter-PaperManagement-DeleteProfile: " + exception.Message);
                communicationError = HPCCError.Error;
            }

            return communicationError;
        }

        #endregion public methods

        #region private methods
        
        /// <summary>
        /// Selects localization to be used in request
        /// For unknown laguage, it return by default english.
        /// </summary>
        /// <param name="currentCulture">current language</param>
        /// <returns>localization on Spanish="es_ES";English="en_US";Catalan="ca_ES"</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "es-es and ex-mx, reviewed. It is OK")]
        protected static Language SelectLocalization(CultureInfo currentCulture)
        {
            // English is the fallback. A null culture keeps this value, and so does any language
            // not listed below, since the switch has no default. Example: a Swedish culture, code
            // "sv", returns en_US.
            Language returnLanguage = Language.en_US;

            if (currentCulture != null)
            {
                // Only the two-letter language code is used, so regional variants collapse to one
                // Language: pt-BR and pt-PT both give pt_PT, and es-MX gives es_ES.
                switch (currentCulture.TwoLetterISOLanguageName)
                {
                    case "en":
                        returnLanguage = Language.en_US;
                        break;

                    case "es":
                        returnLanguage = Language.es_ES;
                        break;

                    case "ca":
                        returnLanguage = Language.ca_ES;
                        break;

                    case "de":
                        returnLanguage = Language.de_DE;
                        break;

                    case "fr":
                        returnLanguage = Language.fr_FR;
                        break;

                    case "it":
                        returnLanguage = Language.it_IT;
                        break;

                    case "pt":
                        returnLanguage = Language.pt_PT;
                        break;

                    case "ja":
                        returnLanguage = Language.ja_JP;
                        break;

                    case "ru":
                        returnLanguage = Language.ru_RU;
                        break;

                    case "ko":
                        returnLanguage = Language.ko_KR;
                        break;

                    case "pl":
                        returnLanguage = Language.pl_PL;
                        break;

                    case "nl":
                        returnLanguage = Language.nl_NL;
                        break;
                    // Chinese is the only language split further, and the parent culture's
                    // three-letter Windows name decides. CHT gives zh_TW, while CHS, any other
                    // name or a null parent gives zh_CN.
                    case "zh":
                        if (currentCulture.Parent == null)
                        {
                            returnLanguage = Language.zh_CN;
                            break;
                        }
                        else if (currentCulture.Parent.ThreeLetterWindowsLanguageName == "CHS")
                        {
                            returnLanguage = Language.zh_CN;
                            break;
                        }
                        else if (currentCulture.Parent.ThreeLetterWindowsLanguageName == "CHT")
                        {
                            returnLanguage = Language.zh_TW;
                            break;
                        }
                        else
                        {
                            returnLanguage = Language.zh_CN;
                            break;
                        }
                }
            }

            return returnLanguage;
        }

        #endregion
        
        /// <summary>
        /// Loggin class
        /// </summary>
        private static readonly ILog logger = Com.Hp.Evraria.Lfp.Pu.Ncc.Sources.Logger.ColorCenterLogger.Log4NetLogger;
    }
}
