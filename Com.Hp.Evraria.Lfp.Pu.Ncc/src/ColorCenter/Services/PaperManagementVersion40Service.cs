/*
 * Adapts a printer's paper management web service to the IPaperManagement interface. Each public
 * method validates its input, builds request objects from a Paper model, calls one operation on
 * the shared PaperManagementService proxy, and turns the reply or any exception into an HPCCError
 * code instead of throwing. The constructor fixes the request language from a CultureInfo through
 * SelectLocalization and can point the proxy at a printer address. GetMediumList,
 * GetMediumCategoryList and NewCustomMedium send that language with their requests. Reads copy the
 * printer's medium records into Paper and PaperProfile objects, and writes send variable
 * properties, ICC profiles and custom media back. The proxy belongs to the instance and is
 * released through the standard Dispose pattern.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Services
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.ServiceModel;
    using System.Reflection.Emit;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Interfaces;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.WebReferencePM;
    using log4net;

    /// <summary>
    /// Wrapper for Paper Management Web Service.
    /// </summary>
    public class PaperManagementVersion40Service : IPaperManagement, IDisposable
    {
        /// <summary>
        /// Reference to PaperManagementService instance.
        /// </summary>
        private PaperManagementService service = new PaperManagementService();

        /// <summary>
        /// The current language used to get the data.
        /// </summary>
        private Language language;

        /// <summary>
        /// Object to log all the information in files
        /// </summary>
        private static ILog logger = Com.Hp.Evraria.Lfp.Pu.Ncc.Sources.Logger.ColorCenterLogger.Log4NetLogger;

        /// <summary>
        /// Flag used to avoid problems with the destruction of the object.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="PaperManagementVersion40Service"/> class.
        /// </summary>
        /// <param name="remoteAddress">The printer address.</param>
        /// <param name="currentLanguage">The current language.</param>
        public PaperManagementVersion40Service(string remoteAddress,
                                               CultureInfo currentLanguage)
        {
            // Set the culture
            this.language = SelectLocalization(currentLanguage);

            // Set the target URL in the web service
            if (!string.IsNullOrEmpty(remoteAddress))
            {
                // Only a non-empty address replaces the proxy's Url. A null or empty string keeps
                // whatever address the proxy already had when the field initializer created it, so
                // the caller cannot clear the Url through this constructor.
                service.Url = remoteAddress;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Releases all the resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            // Passing true lets Dispose(bool) release the proxy. The finalizer passes false, so
            // only the disposed flag changes, because other managed objects may already have been
            // finalized at that point. The disposed flag makes a second call to Dispose do
            // nothing.
            Dispose(true);

            // Called so this object is not finalized
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This method execute the necessary actions to free resources.
        /// </summary>
        /// <param name="disposing">True if explicitly disposing.</param>
        protected virtual void Dispose(bool disposing)
        {
            // If not disposed...
            if (!disposed)
            {
                // If explicit disposal...
                if (disposing)
                {
                    // Dispose managed resources
                    this.service.Dispose();
                }

                // Note disposing has been done.
                disposed = true;
            }
        }

        /// <summary>
        /// Finalizer
        /// </summary>
        ~PaperManagementVersion40Service()
        {
            // Do not re-create Dispose clean-up code here. Calling Dispose(false) is optimal
            // in terms of readability and maintainability.
            Dispose(false);
        }
        #endregion

        /// <summary>
        /// This method obtains the medium list supported by the printer and returns
        /// them into a reference list.
        /// </summary>
        /// <param name="paperList">List of papers to fill.</param>
        /// <param name="mediumId">The medium id.</param>
        /// <returns>A Codes enumeration item with the result</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "In this case it is necessary to pass the variable by reference.")]
        public HPCCError GetMediumList(ref ICollection<Paper> paperList, string mediumId)
        {
            // Both values are passed by reference to the proxy call. They start null, and nothing
            // in this method reads what the proxy leaves in them.
            XmlElement element = null;
            XmlAttribute[] outheader = null;
            // The default result. Every branch below and every catch block assigns its own code,
            // so the value returned always reflects the path taken.
            HPCCError result = HPCCError.Error;

            // Papers are added to the caller's collection as they are built. If an exception is
            // thrown partway through the loop, the papers already added stay in the collection
            // while the method returns Error or NotConnected, so callers should not treat a
            // non-Success result as meaning the collection is untouched.
            try
            {
                // Log
                logger.Info("ColorCenter-PaperManagement: Starting with Get Medium List method.");
                Outcome outcome;
                
                // Request the current medium list to the printer.
                MediumList mediumList = this.service.getMediumList(ref element, this.language, true, ref outheader, out outcome);

                // If the xml from the web reference is null.
                if (mediumList == null)
                {
                    // Log
                    logger.Error("ColorCenter-PaperManagement: Unable to connect to the web service");

                    // Update the code result.
                    result = HPCCError.NotConnected;
                }
                else
                {
                    // The array is not null. Process the medium list.
                    for (int count = 0; count < mediumList.Medium.Length; count++)
                    {
                        // A Paper is created for every entry, but only visible entries are filled
                        // and added. Invisible media never reach the caller's collection, so its
                        // count can be lower than mediumList.Medium.Length.
                        Paper paper = new Paper();
                        if (mediumList.Medium[count].Visible)
                        {
                            // The names come from the localization blocks of the reply, which was
                            // requested in this.language. They therefore follow the culture given
                            // to the constructor, and PaperId and PaperCategoryId are the
                            // language-independent keys.
                            paper.PaperId    = mediumList.Medium[count].MediumId;
                            paper.PaperType  = mediumList.Medium[count].Localization.Name;
                            paper.PaperCategory = mediumList.Medium[count].CategoryLocalization.Name;
                            paper.PaperCategoryId = mediumList.Medium[count].CategoryId;
                            // Calibration state has three sources. No scanning support gives
                            // NotSupported. Scanning with no calibration record gives Recommended.
                            // Otherwise the obsolete flag picks Obsolete or Ok.
                            if (mediumList.Medium[count].Properties.Fixed.ScanningSupported)
                            {
                                // A scannable medium with no calibration record is reported as
                                // Recommended, and its CalibrationDate is not assigned, so it
                                // keeps whatever value the new Paper started with.
                                if (mediumList.Medium[count].Calibration == null)
                                {
                                    paper.CalibrationType = CalibrationType.Recommended;
                                }
                                else
                                {
                                    // If printer is in the way then printer return the date
                                    // taking in account the timezone then the value can be false.
                                    string data = mediumList.Medium[count].Calibration.date;
                                    // The obsolete flag alone chooses between Obsolete and Ok. The
                                    // date string is parsed separately below and does not
                                    // influence the calibration type.
                                    CalibrationType calibrationObsolete = mediumList.Medium[count].Calibration.obsolete ?
                                                                          CalibrationType.Obsolete : CalibrationType.Ok;
                                    paper.CalibrationType = calibrationObsolete;
                                    // DateTime.TryParse reads the string with the current culture.
                                    // On failure it sets the out value to default(DateTime), which
                                    // is DateTime.MinValue, and that is both what the log message
                                    // prints and what gets stored.
                                    DateTime calibrationDate;
                                    // Check the DateTime format of the Calibration Date
                                    if (!DateTime.TryParse(data, out calibrationDate))
                                    {
                                        // A null date string also makes TryParse return false and
                                        // is logged here like a badly formatted one. Parsing never
                                        // throws, so one bad date does not stop the rest of the
                                        // list.
                                        logger.Error("ColorCenter-PaperManagement: GetMediumList --> " + paper.PaperType + " contains an incorrect DateTime format in the calibration date: " + data + ". Setting default date time: " + calibrationDate.ToString());
                                    }
                                    // The date is stored even when parsing failed, so callers see
                                    // DateTime.MinValue rather than an error for that medium.
                                    paper.CalibrationDate = calibrationDate;
                                }
                            }
                            else
                            {
                                // Media that cannot be scanned get NotSupported whether or not the
                                // reply carries a calibration record. The calibration block is not
                                // read at all in that case.
                                paper.CalibrationType = CalibrationType.NotSupported;
                            }

                            paper.ProfilingSupported = mediumList.Medium[count].Properties.Fixed.ProfilingSupported;

                            // Only the first profiling ticket is read, so each medium contributes
                            // at most one PaperProfile. An empty ticket array adds no profile. A
                            // null array would throw here, and the general catch would then return
                            // Error with the earlier papers already in the list.
                            if (mediumList.Medium[count].ProfilingTicket.Length != 0)
                            {
                                string data = mediumList.Medium[count].ProfilingTicket[0].date;
                                PaperProfile paperProfile = new PaperProfile();
                                paperProfile.IccName = mediumList.Medium[count].ProfilingTicket[0].iccName;
                                // This follows the same parsing rule as the calibration date: a
                                // bad or null string leaves DateTime.MinValue, which is logged and
                                // stored as ProfilingDate.
                                DateTime profilingDate;
                                // Check the DateTime format of the profiling Date
                                if (!DateTime.TryParse(data, out profilingDate))
                                {
                                    logger.Error("ColorCenter-PaperManagement: GetMediumList --> " + paperProfile.IccName + " contains an incorrect DateTime format in the profile date: " + data + ". Setting default date time: " + profilingDate.ToString());
                                }
                                paperProfile.ProfilingDate = profilingDate;
                                paper.Profile.Add(paperProfile);
                            }
                            

                            // The remaining settings are copied straight from the fixed and
                            // variable property blocks. Each Specified value travels with its
                            // value so that SetMediumProperties can later tell which optional
                            // settings the printer reported and send back only those.
                            paper.DryTime = mediumList.Medium[count].Properties.Variable.DryTimeFactor;
                            paper.GlobalInkLimit = mediumList.Medium[count].Properties.Variable.InkVolume;
                            paper.XCutterCanChange = mediumList.Medium[count].Properties.Fixed.CutterCanChange;
                            paper.XCutter = mediumList.Medium[count].Properties.Variable.Cutter;
                            // XCutterSupported is taken from CutterSpecified, so it means the
                            // reply included a cutter value. SetMediumProperties sends the cutter
                            // back only when this is true.
                            paper.XCutterSupported = mediumList.Medium[count].Properties.Variable.CutterSpecified;
                            paper.PaperAdvanceSpecified = mediumList.Medium[count].Properties.Variable.ManualAdvanceAdjustmentSpecified;
                            paper.PaperAdvance = mediumList.Medium[count].Properties.Variable.ManualAdvanceAdjustment;
                            paper.VacuumLevel = mediumList.Medium[count].Properties.Variable.VacuumPreset;
                            paper.VacuumLevelSpecified = mediumList.Medium[count].Properties.Variable.VacuumPresetSpecified;
                            paper.DryingSeconds = mediumList.Medium[count].Properties.Variable.DryingSeconds;
                            // This is a numeric enum cast, so DryTimePresetType must keep the same
                            // underlying values as the service's DryTimePreset. If they drift
                            // apart, a different preset is reported without any error.
                            // SetMediumProperties casts in the opposite direction.
                            paper.DryTimePresetType = (DryTimePresetType)mediumList.Medium[count].Properties.Variable.DryTimePreset;
                            paper.Version = mediumList.Medium[count].Version;
                            paper.DonorId = mediumList.Medium[count].DonorId;
                            // This is another numeric cast, from the service's PenToRib to
                            // PaperThicknessType, with the same requirement that the two enums
                            // keep matching values.
                            paper.PaperThickness = (PaperThicknessType)mediumList.Medium[count].Properties.Variable.PenToRib;
                            paper.PaperThicknessSpecified = mediumList.Medium[count].Properties.Variable.PenToRibSpecified;

                            // A null collection is tolerated: papers are still built but thrown
                            // away, and the method still reports Success. A non-null collection is
                            // appended to and not cleared first, so calling twice with the same
                            // collection duplicates every paper.
                            if (paperList != null)
                            {
                                // Add the paper to the returned paper list.
                                paperList.Add(paper);
                            }
                        }
                    } // End for.

                    // Log
                    logger.Info("ColorCenter-PaperManagement: GetMediumList returns Success.");

                    // Update the result code.
                    result = HPCCError.Success;
                }
            }
            catch (EndpointNotFoundException)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement: Connection Error. The communication with the printer failed.");

                // WebException is not caught separately here, so it reaches the general catch and
                // yields Error. GetProfile, SetProfile and DeleteProfile map it to NotConnected
                // instead.
                result = HPCCError.NotConnected;
            }
            catch (Exception ex)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement: " + ex.Message);

                // Update the result code.
                result = HPCCError.Error;
            }

            // The method always returns normally. Failures are visible only through the returned
            // code and the log, and the caller's collection may hold partial data.
            return result;
        }

        /// <summary>
        /// This method gets a list with all the categories available in the printer sorted by language.
        /// </summary>
        /// <param name="returnList">List with the names of the categories.</param>
        /// <returns>A Codes enumeration item with the result.</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "In this case it is necessary to pass the variable by reference.")]
        public HPCCError GetMediumCategoryList(ref ICollection<string> returnList)
        {
            XmlElement element = null;
            XmlAttribute[] outheader = null;
            Outcome outcome;
            HPCCError result = HPCCError.Error;

            // Category names are requested in the constructor's language and are added in the
            // order the service returns them. Only the Name of each CategoryLocalization is kept.
            try
            {
                // Log
                logger.Info("ColorCenter-PaperManagement: Starting with Get Medium Category List method.");

                // Request the current medium list to the printer.
                CategoryLocalization[] mediumCategoryList = this.service.getMediumCategoryList(ref element, this.language, true, ref outheader, out outcome);

                // If the xml from the web ref is null.
                if (mediumCategoryList == null)
                {
                    // Log
                    logger.Error("ColorCenter-PaperManagement: Unable to connect to the web service");

                    // Update the result code.
                    result = HPCCError.NotConnected;
                }
                else
                {
                    // The array is not null. Process the medium list.
                    for (int count = 0; count < mediumCategoryList.Length; count++)
                    {
                        // With a null collection, nothing is added and the call still reports
                        // Success. Entries already in a non-null collection are kept, so a caller
                        // wanting only the current categories has to clear the collection first.
                        if (returnList != null)
                        {
                            // Add the category to the category list
                            returnList.Add(mediumCategoryList[count].Name);
                        }
                    } // End for.

                    // Log
                    logger.Info("ColorCenter-PaperManagement: GetMediumCategoryList returns Success.");

                    // Update the return code.
                    result = HPCCError.Success;
                }
            }
            catch (EndpointNotFoundException)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement: Connection Error. The communication with the printer failed.");

                // Only EndpointNotFoundException maps to NotConnected here. Any other failure,
                // including a WebException, becomes Error in the catch below.
                result = HPCCError.NotConnected;
            }
            catch (Exception ex)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement: " + ex.Message);

                // Update the result code.
                result = HPCCError.Error;
            }

            return result;
        }

        /// <summary>
        /// This method stores the properties in the printer.
        /// </summary>
        /// <param name="paper">Paper object with all the new properties.</param>
        /// <returns>A Codes enumeration item with the result.</returns>
        public HPCCError SetMediumProperties(Paper paper)
        {
            // Create the variables.
            HPCCError result = HPCCError.Error;
            XmlElement element = null;
            XmlAttribute[] outercookie = null;
            // A fresh properties object starts with every Specified flag false. Only the branches
            // below set flags, so a setting the Paper does not mark as present stays unmarked in
            // the request.
            VariableMediumProperties properties = new VariableMediumProperties();

            string paperId = string.Empty;

            try
            {
                // Log
                logger.Info("ColorCenter-PaperManagement: Starting with Set Medium Properties method.");

                // A null paper and a null or empty PaperId are both rejected with Error before any
                // request is built or sent. In this method both checks happen inside the try
                // block.
                if (paper == null)
                {
                    // Log
                    logger.Error("ColorCenter-PaperManagement: Paper not found");

                    // Update the result code.
                    result = HPCCError.Error;
                }
                else if (paper.PaperId == null || paper.PaperId == string.Empty)
                {
                    // Log
                    logger.Error("ColorCenter-PaperManagement: Error: MediumId is null.");

                    // Update the result code.
                    result = HPCCError.Error;
                }
                else
                {
                    paperId = paper.PaperId;

                    // Cutter support.
                    if (paper.XCutterSupported)
                    {
                        // Inside this branch XCutterSupported is true, so CutterSpecified is
                        // always true here. When the Paper does not mark the cutter as supported,
                        // neither the flag nor the value is set.
                        properties.CutterSpecified = paper.XCutterSupported;
                        properties.Cutter = paper.XCutter;
                    }

                    // Drying time.
                    if (paper.DryTimePresetType == DryTimePresetType.Manual)
                    {
                        // The Manual preset sends an explicit number of drying seconds. Every
                        // other preset sends the dry time factor instead, so DryingSeconds is
                        // ignored for non-manual presets and DryTime is ignored for Manual. In
                        // both cases the preset itself is sent.
                        properties.DryingSecondsSpecified = true;
                        properties.DryingSeconds = paper.DryingSeconds;
                        properties.DryTimePresetSpecified = true;
                        // This is the reverse of the numeric cast in GetMediumList, so the model
                        // and service enums must share the same underlying values.
                        properties.DryTimePreset = (WebReferencePM.DryTimePreset)paper.DryTimePresetType;
                    }
                    else
                    {
                        properties.DryTimeFactorSpecified = true;
                        properties.DryTimeFactor = paper.DryTime;
                        properties.DryTimePresetSpecified = true;
                        properties.DryTimePreset = (WebReferencePM.DryTimePreset)paper.DryTimePresetType;
                    }

                    // Global ink density.
                    properties.InkVolumeSpecified = true;
                    // Ink volume is the only setting marked as present unconditionally. Its
                    // Specified flag is set just above, whatever the Paper contains, so a zero
                    // GlobalInkLimit is sent as zero.
                    properties.InkVolume = paper.GlobalInkLimit;

                    // Manual advance adjustment.
                    if (paper.PaperAdvanceSpecified)
                    {
                        // As with the cutter, the value and its flag are copied only when the
                        // Paper marks the adjustment as present. That flag was filled from the
                        // printer's own reply in GetMediumList.
                        properties.ManualAdvanceAdjustmentSpecified = paper.PaperAdvanceSpecified;
                        properties.ManualAdvanceAdjustment = paper.PaperAdvance;
                    }

                    // Vacuum level
                    if (paper.VacuumLevelSpecified)
                    {
                        // The vacuum preset is sent only when the Paper marks it as present,
                        // following the same pattern as the adjustment above.
                        properties.VacuumPresetSpecified = paper.VacuumLevelSpecified;
                        properties.VacuumPreset = paper.VacuumLevel;
                    }

                    // Paper thickness
                    if (paper.PaperThicknessSpecified)
                    {
                        properties.PenToRibSpecified = paper.PaperThicknessSpecified;
                        // This numeric cast from PaperThicknessType back to PenToRib mirrors the
                        // one in GetMediumList and depends on the same value correspondence.
                        properties.PenToRib = (PenToRib)paper.PaperThickness;
                    }

                    // Send the medium configuration to the printer.
                    Outcome outcome = this.service.setMediumProperties(paperId, properties, ref element, ref outercookie);

                    // Depending on the result...
                    switch (outcome.ToString())
                    {
                        // The match is on the name string, which works because an enum's ToString
                        // returns the member name, for example "OK" for Outcome.OK. A renamed
                        // Outcome member would silently fall into the default branch.
                        case "OK":
                            result = HPCCError.Success;
                            break;
                        case "ERRORINPARAMS":
                            logger.Error("ColorCenter-PaperManagement: Error in params.");
                            result = HPCCError.ErrorInParameters;
                            break;
                        case "MEDIUMDOESNTEXIST":
                            logger.Error("ColorCenter-PaperManagement: Medium does not exist.");
                            result = HPCCError.MediumDoesNotExist;
                            break;
                        // Any other outcome name, including ones not listed, becomes a generic
                        // Error after logging.
                        default:
                            logger.Error("ColorCenter-PaperManagement: Error by default.");
                            result = HPCCError.Error;
                            break;
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement: Connection Error. The communication with the printer failed.");

                result = HPCCError.NotConnected;
            }
            catch (Exception ex)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement: " + ex.Message);

                // Update the result code.
                result = HPCCError.Error;
            }

            return result;
        }

        /// <summary>
        /// This method removes the customized paper medium properties in the printer.
        /// </summary>
        /// <param name="paper">Paper object with all its properties.</param>
        /// <returns>A Codes enumeration item with the result.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "element", Justification = "Variable is necessary.")]
        public HPCCError SetDefaultPaperPreset(Paper paper)
        {
            Outcome outcome;
            HPCCError returnCode = HPCCError.Error;

            try
            {
                // This method logs nothing on entry, unlike the others. A null paper, and in the
                // inner check a null or empty PaperId, still return Error without contacting the
                // printer.
                if (paper == null)
                {
                    // Log
                    logger.Error("ColorCenter-PaperManagement: Paper not found");

                    // Update the result code.
                    returnCode = HPCCError.Error;
                }
                else
                {
                    // The parameters.
                    XmlAttribute[] incookie = null;
                    XmlAttribute[] outercookie = null;

                    string paperId = string.Empty;

                    if (paper.PaperId == null || paper.PaperId == string.Empty)
                    {
                        // Log
                        logger.Error("ColorCenter-PaperManagement: Error: MediumId is null.");

                        // Update the result code.
                        returnCode = HPCCError.Error;
                    }
                    else
                    {
                        paperId = paper.PaperId;

                        // Request the service to reset the medium to its default preset.
                        this.service.setDefaultPaperPreset(paperId, incookie, out outcome, out outercookie);

                        // The switch is on the enum value directly, which gives the same results
                        // as the name-string switches used elsewhere.
                        switch (outcome)
                        {
                            case Outcome.OK:
                                logger.Info("ColorCenter-PaperManagement: setDefaultPaperPreset has worked correctly.");
                                returnCode = HPCCError.Success;
                                break;

                            case Outcome.MEDIUMDOESNTEXIST:
                                logger.Error("ColorCenter-PaperManagement: medium does not exist.");
                                returnCode = HPCCError.MediumDoesNotExist;
                                break;

                            // A missing medium name is reported to callers with the same code as
                            // an unknown medium.
                            case Outcome.MISSINGMEDIUMNAME:
                                logger.Error("ColorCenter-PaperManagement: missing medium name.");
                                returnCode = HPCCError.MediumDoesNotExist;
                                break;

                            // A medium that cannot be reset becomes a plain Error, so callers see
                            // the same code as for a null paper or an unexpected exception.
                            case Outcome.MEDIUMCANNOTBERESET:
                                logger.Error("ColorCenter-PaperManagement: medium cannot be reset.");
                                returnCode = HPCCError.Error;
                                break;

                            // Unlisted outcomes become NotImplemented here, whereas
                            // SetMediumProperties and DeleteCustomMedium return Error for theirs.
                            default:
                                logger.Error("ColorCenter-PaperManagement: Error: outcome from setDefaultPaperPreset is not OK.");
                                returnCode = HPCCError.NotImplemented;
                                break;
                        }
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement: Connection Error. The communication with the printer failed.");

                // This handles only EndpointNotFoundException. A WebException falls through to the
                // general catch and returns Error.
                returnCode = HPCCError.NotConnected;
            }
            catch (Exception ex)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement: " + ex.Message);

                returnCode = HPCCError.Error;
            }

            return returnCode;
        }

        /// <summary>
        /// This method gets the current medium list version.
        /// </summary>
        /// <param name="currentVersion">The current pring system version.</param>
        /// <returns>A HPCCErrorType enumeration item with the result.</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "In this case it is necessary to pass the variable by reference.")]
        public HPCCError GetMediumListVersion(ref string currentVersion)
        {
            XmlElement element = null;
            XmlAttribute[] outheader = null;
            Outcome outcome;
            HPCCError returnCode = HPCCError.Error;

            // There is no null or outcome check. Whatever string the service returns, including
            // null, is stored in currentVersion and Success is returned. If the call throws, the
            // assignment never happens and currentVersion keeps the caller's value.
            try
            {
                // Request the current medium list to the printer.
                currentVersion = this.service.getMediumListVersion(ref element, ref outheader, out outcome);

                // Log
                logger.Info("ColorCenter-PaperManagement: GetMediumListVersion returns: " + currentVersion);

                // Update the return code.
                returnCode = HPCCError.Success;
            }
            catch (EndpointNotFoundException)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement: Connection Error. The communication with the printer failed.");

                // A connection failure leaves currentVersion unchanged and returns NotConnected.
                returnCode = HPCCError.NotConnected;
            }
            catch (Exception ex)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement: " + ex.Message);

                // Update the result code.
                returnCode = HPCCError.Error;
            }

            return returnCode;
        }

        /// <summary>
        /// This method gets the paper profiles.
        /// </summary>
        /// <param name="paper">The paper object.</param>
        /// <param name="completePath">Complete path to the ICC profile.</param>
        /// <param name="glossEnhancer">Gloss enhancer on / off.</param>
        /// <returns>A Codes enumeration item with the result.</returns>
        public HPCCError GetProfile(Paper paper, string completePath, bool glossEnhancer)
        {
            // Create the variables.
            XmlElement element = null;
            XmlAttribute[] outercookie = null;

            Outcome outcome;
            HPCCError result = HPCCError.Error;

            string mediumId = string.Empty;

            try
            {
                // Log
                logger.Info("ColorCenter-PaperManagement-GetProfile: Starting with get Profile method.");

                // The validation is the same as in SetMediumProperties: a null paper or a null or
                // empty PaperId returns Error and sends nothing.
                if (paper == null)
                {
                    // Log
                    logger.Error("ColorCenter-PaperManagement-GetProfile: Paper not found");

                    // Update the result code.
                    result = HPCCError.Error;
                }
                else if (paper.PaperId == null || paper.PaperId == string.Empty)
                {
                    // Log
                    logger.Error("ColorCenter-PaperManagement-GetProfile: Error: MediumId is null.");

                    // Update the result code.
                    result = HPCCError.Error;
                }
                else
                {
                    mediumId = paper.PaperId;

                    // Create a QualityGroup id object
                    ProfilingKey checkKey = new ProfilingKey();
                    // The profiling key is built from constant values. SetProfile and
                    // DeleteProfile build an identical key, so all three methods address the
                    // service with the same Quality, MaximumDetail, ColorSpace and GlossEnhancer
                    // combination.
                    checkKey.Quality = "BEST";
                    checkKey.MaximumDetail = "OFF";
                    checkKey.ColorSpaceSpecified = true;
                    checkKey.ColorSpace = ColorSpacesEnum.PRINTER_RGB;
                    checkKey.GlossEnhancer = "OFF";

                    // The proxy returns the profile bytes directly. The outcome is examined only
                    // after the file step below, so saving does not depend on it.
                    byte[] profileContent = this.service.getProfile(mediumId, checkKey, ref element, PublicIccEnum.UNDEFINED, false, ref outercookie, out outcome);

                    // There is a specific folder where user has desired to save the ICC files
                    if (!string.IsNullOrEmpty(completePath) && profileContent != null)
                    {
                        // Log
                        logger.Info("ColorCenter-PaperManagement- GetProfile: saving icc profile.");

                        // Dump bytes to a file.
                        using (FileStream stream = new FileStream(completePath, FileMode.Create, FileAccess.Write))
                        {
                            // FileMode.Create truncates any existing file at the path, so an
                            // earlier profile there is replaced. The using block closes the stream
                            // even if Write throws, and such an IO exception then reaches the
                            // general catch and returns Error.
                            stream.Write(profileContent, 0, profileContent.Length);
                        }
                    }
                    else
                    {
                        // Log
                        logger.Info("ColorCenter-PaperManagement- GetProfile: it is not possible to save icc profile because the profileName is null.");
                    }

                    // Depending on the result...
                    switch (outcome.ToString())
                    {
                        // When this switch runs, the file may already have been written even
                        // though a non-OK outcome follows. Conversely, an empty path or null
                        // content writes nothing, and OK still maps to Success.
                        case "OK":
                            result = HPCCError.Success;
                            break;
                        case "ERRORINPARAMS":
                            logger.Error("ColorCenter-RemoteManagement-GetProfile: Error in params.");
                            result = HPCCError.ErrorInParameters;
                            break;
                        case "MEDIUMDOESNTEXIST":
                            logger.Error("ColorCenter-RemoteManagement-GetProfile: Medium does not exist.");
                            result = HPCCError.MediumDoesNotExist;
                            break;
                        // Among the name-string switches in this class, only this one handles
                        // PROFILEDOESNTEXIST. It maps to its own ProfileDoesNotExist code.
                        case "PROFILEDOESNTEXIST":
                            logger.Error("ColorCenter-RemoteManagement-GetProfile: Profile does not exist.");
                            result = HPCCError.ProfileDoesNotExist;
                            break;
                        default:
                            logger.Error("ColorCenter-RemoteManagement-GetProfile: Error by default.");
                            result = HPCCError.Error;
                            break;
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement-GetProfile: Connection Error. The communication with the printer failed.");

                result = HPCCError.NotConnected;
            }
            catch (WebException)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement-GetProfile: Connection Error. The communication with the printer failed.");

                // WebException is treated as a lost connection here too, so both transport
                // exception types give NotConnected rather than Error.
                result = HPCCError.NotConnected;
            }
            catch (Exception ex)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement-GetProfile: " + ex.Message);

                // Update the result code.
                result = HPCCError.Error;
            }

            return result;
        }

        /// <summary>
        /// This method stores in the printer the given paper profile.
        /// </summary>
        /// <param name="paper">The media id to update.</param>
        /// <param name="iccName">ICC profile name.</param>
        /// <param name="profileContent">Array of bytes which content is the profile to save.</param>
        /// <param name="glossEnhancer">Gloss enhancer on / off</param>
        /// <returns>A Codes enumeration item with the result.</returns>
        public HPCCError SetProfile(Paper paper, string iccName, byte[] profileContent, bool glossEnhancer)
        {
            // Create the variables.
            XmlElement incookie = null;
            XmlAttribute[] outercookie = null;

            Outcome outcome;
            HPCCError result = HPCCError.Error;

            string mediumId = string.Empty;

            try
            {
                // Log
                logger.Info("ColorCenter-PaperManagement-SetProfile: Starting with get Profile method.");

                // The validation mirrors GetProfile, and nothing is sent when the paper or its id
                // is missing.
                if (paper == null)
                {
                    // Log
                    logger.Error("ColorCenter-PaperManagement-SetProfile: Paper not found");

                    // Update the result code.
                    result = HPCCError.Error;
                }
                else if (paper.PaperId == null || paper.PaperId == string.Empty)
                {
                    // Log
                    logger.Error("ColorCenter-PaperManagement-SetProfile: Error: MediumId is null.");

                    // Update the result code.
                    result = HPCCError.Error;
                }
                else
                {
                    mediumId = paper.PaperId;

                    // Create a QualityGroup id object
                    ProfilingKey checkKey = new ProfilingKey();
                    // This is the same constant key as in GetProfile and DeleteProfile, stored
                    // inside the ticket that accompanies the bytes.
                    checkKey.Quality = "BEST";
                    checkKey.MaximumDetail = "OFF";
                    checkKey.ColorSpaceSpecified = true;
                    checkKey.ColorSpace = ColorSpacesEnum.PRINTER_RGB;
                    checkKey.GlossEnhancer = "OFF";

                    // Create a ProfilingTicket object
                    ProfilingTicket profilingTicket = new ProfilingTicket();
                    // A null or empty iccName becomes an empty string, so the ticket always
                    // carries a non-null name. GetMediumList later reads it back as
                    // PaperProfile.IccName.
                    profilingTicket.iccName = !string.IsNullOrEmpty(iccName) ? iccName : string.Empty;
                    profilingTicket.dateSpecified = true;
                    // The timestamp is local time formatted with the current culture. That is the
                    // same culture DateTime.TryParse uses when GetMediumList parses ticket dates,
                    // so on the same machine and culture the string parses back.
                    profilingTicket.date = DateTime.Now.ToString();
                    profilingTicket.Key = checkKey;

                    // profileContent is forwarded as given, with no null or length check before
                    // the call.
                    outcome = this.service.setProfile(mediumId, profilingTicket, profileContent, ref incookie, ref outercookie);

                    // Depending on the result...
                    switch (outcome.ToString())
                    {
                        case "OK":
                            result = HPCCError.Success;
                            break;
                        case "ERRORINPARAMS":
                            logger.Error("ColorCenter-PaperManagement-SetProfile: Error in params.");
                            result = HPCCError.ErrorInParameters;
                            break;
                        case "MEDIUMDOESNTEXIST":
                            logger.Error("ColorCenter-PaperManagement-SetProfile: Medium does not exist.");
                            result = HPCCError.MediumDoesNotExist;
                            break;
                        // Outcomes other than the three listed, including PROFILEDOESNTEXIST,
                        // become a generic Error.
                        default:
                            logger.Error("ColorCenter-PaperManagement-SetProfile: Error by default.");
                            result = HPCCError.Error;
                            break;
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement-SetProfile: Connection Error. The communication with the printer failed.");

                result = HPCCError.NotConnected;
            }
            catch (WebException)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement-SetProfile: Connection Error. The communication with the printer failed.");

                // A WebException is mapped to NotConnected, matching GetProfile and DeleteProfile.
                result = HPCCError.NotConnected;
            }
            catch (Exception ex)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement-SetProfile: " + ex.Message);

                result = HPCCError.Error;
            }

            return result;
        }

        /// <summary>
        /// This method creates a new Custom Medium in the printer.
        /// </summary>
        /// <param name="paper">The media id to update.</param>
        /// <param name="paperPresetName">The new paper preset name.</param>
        /// <param name="currentMediumId">Current Medium id</param>
        /// <returns>A Codes enumeration item with the result.</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#", Justification = "In this case it is necessary to pass the variable by reference.")]
        public HPCCError NewCustomMedium(Paper paper, string paperPresetName, ref string currentMediumId)
        {
            XmlElement incookie = null;
            XmlAttribute[] outercookie = null;

            Outcome outcome;
            HPCCError returnCode = HPCCError.Error;

            string mediumId = string.Empty;

            try
            {
                // Log
                logger.Info("ColorCenter-PaperManagement-NewCustomMedium: Starting with new Custom Medium method.");

                if (paper == null)
                {
                    // Log
                    logger.Error("ColorCenter-PaperManagement-NewCustomMedium: Paper not found");

                    // Update the result code.
                    returnCode = HPCCError.Error;
                }
                else if (paper.PaperId == null || paper.PaperId == string.Empty)
                {
                    // Log
                    logger.Error("ColorCenter-PaperManagement-NewCustomMedium: Error: MediumId is null.");

                    // Update the result code.
                    returnCode = HPCCError.Error;
                }
                else
                {
                    // The given paper's id is sent as the mediumId argument of newCustomMedium,
                    // together with the new preset name.
                    mediumId = paper.PaperId;

                    // A single localization entry carries the new name in the constructor's
                    // language. For example, a German culture sends de_DE with paperPresetName
                    // exactly as given.
                    MediumLocalization[] localization = new MediumLocalization[1];
                    localization[0] = new MediumLocalization();
                    localization[0].language = this.language;
                    localization[0].Name = paperPresetName;

                    Medium medium = this.service.newCustomMedium(localization, ref incookie, mediumId, ref outercookie, out outcome);

                    // Success is judged by whether a Medium came back, not by the outcome code.
                    // The outcome only distinguishes an already existing medium from every other
                    // failure.
                    if (medium == null)
                    {
                        if (outcome == Outcome.MEDIUMALREADYEXISTS)
                        {
                            returnCode = HPCCError.MediumAlreadyExist;
                        }
                        else
                        {
                            returnCode = HPCCError.Error;
                        }
                    }
                    else
                    {
                        // The ref argument is overwritten only on success, so after any failure
                        // the caller still holds its previous id.
                        currentMediumId = medium.MediumId;
                        returnCode = HPCCError.Success;
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement-NewCustomMedium: Connection Error. The communication with the printer failed.");

                // Only EndpointNotFoundException maps to NotConnected. Other exceptions, including
                // WebException, return Error below.
                returnCode = HPCCError.NotConnected;
            }
            catch (Exception ex)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement-NewCustomMedium: " + ex.Message);

                // Update the result code.
                returnCode = HPCCError.Error;
            }

            return returnCode;
        }

        /// <summary>
        /// This method deletes a Custom Medium in the printer.
        /// </summary>
        /// <param name="paper">The media id to delete.</param>
        /// <returns>A Codes enumeration item with the result.</returns>
        public HPCCError DeleteCustomMedium(Paper paper)
        {
            // Create the variables.
            XmlElement incookie = null;
            XmlAttribute[] outercookie = null;

            Outcome outcome;
            HPCCError returnCode = HPCCError.Error;

            string mediumId = string.Empty;

            try
            {
                // Log
                logger.Info("ColorCenter-PaperManagement-DeleteCustomMedium: Starting delete Custom Medium method.");

                if (paper == null)
                {
                    // Log
                    logger.Error("ColorCenter-PaperManagement-DeleteCustomMedium: Paper not found");

                    // Update the result code.
                    returnCode = HPCCError.Error;
                }
                else if (paper.PaperId == null || paper.PaperId == string.Empty)
                {
                    // Log
                    logger.Error("ColorCenter-PaperManagement-DeleteCustomMedium: Error: MediumId is null.");

                    // Update the result code.
                    returnCode = HPCCError.Error;
                }
                else
                {
                    mediumId = paper.PaperId;

                    // Only the paper's id is sent, and the rest of the Paper object is not
                    // consulted.
                    outcome = this.service.deleteCustomMedium(mediumId, ref incookie, ref outercookie);

                    // Depending on the result...
                    switch (outcome.ToString())
                    {
                        // The match is on the outcome's name string, as in SetMediumProperties.
                        // The same three-way mapping applies, and everything else becomes Error.
                        case "OK":
                            returnCode = HPCCError.Success;
                            break;
                        case "ERRORINPARAMS":
                            logger.Error("ColorCenter-RemoteManagement-DeleteCustomMedium: Error in params.");
                            returnCode = HPCCError.ErrorInParameters;
                            break;
                        case "MEDIUMDOESNTEXIST":
                            logger.Error("ColorCenter-RemoteManagement-DeleteCustomMedium: Medium does not exist.");
                            returnCode = HPCCError.MediumDoesNotExist;
                            break;
                        default:
                            logger.Error("ColorCenter-RemoteManagement-DeleteCustomMedium: Error by default.");
                            returnCode = HPCCError.Error;
                            break;
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement-NewCustomMedium-DeleteCustomMedium: Connection Error. The communication with the printer failed.");

                // The log tag here names both NewCustomMedium and DeleteCustomMedium, so searches
                // by tag should use the combined text.
                returnCode = HPCCError.NotConnected;
            }
            catch (Exception ex)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement-NewCustomMedium-DeleteCustomMedium: " + ex.Message);

                returnCode = HPCCError.Error;
            }

            return returnCode;
        }

        /// <summary>
        /// This method remove a custom profile.
        /// </summary>
        /// <param name="paper">The paper object.</param>
        /// <param name="glossEnhancer">Gloss enhancer on / off.</param>
        /// <returns>A Codes enumeration item with the result.</returns>
        public HPCCError DeleteProfile(Paper paper, bool glossEnhancer)
        {
            XmlElement incookie = null;
            HPCCError returnCode = HPCCError.Error;

            try
            {
                if (paper == null)
                {
                    // Log
                    logger.Error("ColorCenter-PaperManagement-DeleteProfile: Paper not found");

                    // Update the result code.
                    returnCode = HPCCError.Error;
                }
                else
                {
                    XmlAttribute[] outercookie = null;
                    // The key is created before the id check but filled only when the id is valid.
                    // It uses the same constant values as GetProfile and SetProfile.
                    ProfilingKey profKey = new ProfilingKey();

                    string mediumId = string.Empty;

                    if (paper.PaperId == null || paper.PaperId == string.Empty)
                    {
                        // Log
                        logger.Error("ColorCenter-PaperManagement-DeleteProfile: Error: MediumId is null.");

                        // Update the result code.
                        returnCode = HPCCError.Error;
                    }
                    else
                    {
                        mediumId = paper.PaperId;
                        profKey.Quality = "BEST";
                        profKey.GlossEnhancer = "OFF";
                        profKey.MaximumDetail = "OFF";
                        profKey.ColorSpaceSpecified = true;
                        profKey.ColorSpace = ColorSpacesEnum.PRINTER_RGB;

                        // The service's return value is switched on directly without being stored,
                        // so the only record of it is the message logged by each case.
                        switch (this.service.deleteProfile(mediumId, profKey, ref incookie, ref outercookie))
                        {
                            case Outcome.OK:
                                logger.Info("ColorCenter-PaperManagement-DeleteProfile: deleteProfile has worked correctly.");
                                returnCode = HPCCError.Success;
                                break;

                            case Outcome.PROFILECANNOTBEDELETED:
                                logger.Error("ColorCenter-PaperManagement-DeleteProfile: profile cannot be deleted.");
                                returnCode = HPCCError.Success;
                                break;

                            // MEDIUMDOESNTEXIST and the three cases after it all return
                            // MediumDoesNotExist. Callers therefore get one code for a missing
                            // medium, a missing name, a reset refusal and a missing profile.
                            case Outcome.MEDIUMDOESNTEXIST:
                                logger.Error("ColorCenter-PaperManagement-DeleteProfile: medium does not exist.");
                                returnCode = HPCCError.MediumDoesNotExist;
                                break;

                            case Outcome.MISSINGMEDIUMNAME:
                                logger.Error("ColorCenter-PaperManagement-DeleteProfile: missing medium name.");
                                returnCode = HPCCError.MediumDoesNotExist;
                                break;

                            case Outcome.MEDIUMCANNOTBERESET:
                                logger.Error("ColorCenter-PaperManagement-DeleteProfile: medium cannot be reset.");
                                returnCode = HPCCError.MediumDoesNotExist;
                                break;

                            case Outcome.PROFILEDOESNTEXIST:
                                logger.Error("ColorCenter-PaperManagement-DeleteProfile: profile does not exist.");
                                returnCode = HPCCError.MediumDoesNotExist;
                                break;

                            // Unlisted outcomes become NotImplemented, matching
                            // SetDefaultPaperPreset.
                            default:
                                logger.Error("ColorCenter-PaperManagement: Error: outcome from DeleteProfile is not OK.");
                                returnCode = HPCCError.NotImplemented;
                                break;
                        }
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement-DeleteProfile: Connection Error. The communication with the printer failed.");

                returnCode = HPCCError.NotConnected;
            }
            catch (WebException)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement-DeleteProfile: Connection Error. The communication with the printer failed.");

                // As in GetProfile and SetProfile, a WebException is treated as a connection loss.
                returnCode = HPCCError.NotConnected;
            }
            catch (Exception ex)
            {
                // Log
                logger.Error("ColorCenter-PaperManagement-DeleteProfile: " + ex.Message);

                returnCode = HPCCError.Error;
            }

            return returnCode;
        }


        /// <summary>
        /// This method sets the current local configuration to be used during the interaction with the printer.
        /// </summary>
        /// <param name="currentCulture">The culture language to use.</param>
        /// <returns>A codes item enumeration with the result.</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "es-es and ex-mx, reviewed. It is OK")]
        protected static Language SelectLocalization(CultureInfo currentCulture)
        {
            // Select the read in accordance with the current system language
            Language result = Language.en_US;
            // A null culture keeps en_US, as does any two-letter code not listed below. For
            // example, sv-SE reaches the default branch and yields en_US.
            if (currentCulture != null)
            {
                // Only the language part of the culture is used, so regional variants collapse
                // onto one value. For example, pt-BR gives pt_PT and es-MX gives es_ES.
                switch (currentCulture.TwoLetterISOLanguageName)
                {
                    // English
                    case "en":
                        result = Language.en_US;
                        break;

                    // Spanish
                    case "es":
                        result = Language.es_ES;
                        break;

                    // Catalan
                    case "ca":
                        result = Language.ca_ES;
                        break;

                    // German
                    case "de":
                        result = Language.de_DE;
                        break;

                    // French
                    case "fr":
                        result = Language.fr_FR;
                        break;

                    // Italian
                    case "it":
                        result = Language.it_IT;
                        break;

                    // Portuguese
                    case "pt":
                        result = Language.pt_PT;
                        break;

                    // Japanese
                    case "ja":
                        result = Language.ja_JP;
                        break;

                    // Russian
                    case "ru":
                        result = Language.ru_RU;
                        break;

                    // Korean
                    case "ko":
                        result = Language.ko_KR;
                        break;

                    // Polish
                    case "pl":
                        result = Language.pl_PL;
                        break;

                    // Dutch
                    case "nl":
                        result = Language.nl_NL;
                        break;

                    // Chinese
                    case "zh":
                        // Chinese is the only language where the variant matters. It is resolved
                        // through the parent culture's Windows three-letter name instead of the
                        // two-letter code, which is "zh" for both scripts.
                        if (currentCulture.Parent == null)
                        {
                            result = Language.zh_CN;
                        }
                        else
                        {
                            if (currentCulture.Parent.ThreeLetterWindowsLanguageName == "CHS")
                            {
                                result = Language.zh_CN;
                            }
                            else
                            {
                                // Only a parent reporting CHT gives zh_TW. CHS, any other name, or
                                // no parent at all gives zh_CN.
                                if (currentCulture.Parent.ThreeLetterWindowsLanguageName == "CHT")
                                {
                                    result = Language.zh_TW;
                                }
                                else
                                {
                                    result = Language.zh_CN;
                                }
                            }
                        }

                        break;

                    // Unlisted languages leave result at the en_US it was initialised with.
                    default:
                        break;
                }
            }

            // Return the language
            return result;
        }
    }
}
