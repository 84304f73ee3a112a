/*
 * Wraps a web service proxy so that callers can start calibrations and profiling jobs on a
 * printer, poll their progress and cancel them, turning each service outcome and transport
 * exception into an HPCCError value. NewCalibration and NewProfile check the paper, send the
 * request under the current Windows account name and hand back through operationId the identifier
 * the service assigns. GetStatus and CancelCurrentProcess take that identifier. NewProfile also
 * draws a text footer onto a TIFF template from the user's application-data folder and attaches it
 * to the profiling ticket. One proxy instance serves every call on an instance and is released by
 * Dispose.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Services
{
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Interfaces;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.WebReferenceRM;
    using System;
    using System.ServiceModel;
    using log4net;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.Sources.Logger;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.Sources.Logger.Enums;
    using System.Security.Principal;
    using System.Web.Services.Protocols;
    using System.IO;
    using System.Drawing;
    using System.Drawing.Imaging;

    /// <summary>
    /// Class that provides remote management service.
    /// </summary>
    public class RemoteManagementService : IRemoteManagement, IDisposable
    {
        /// <summary>
        /// Web service instance.
        /// </summary>
        private CalibrationsService service = new CalibrationsService();

        /// <summary>
        /// Log interface.
        /// </summary>
        private static ILog logger = ColorCenterLogger.Log4NetLogger;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteManagementService" /> class.
        /// </summary>
        /// <param name="remoteAddress">Remote address.</param>
        public RemoteManagementService(string remoteAddress)
        {
            // A null or empty address leaves the proxy with whatever URL it was created with, so
            // the service still has an endpoint to call.
            if (!string.IsNullOrEmpty(remoteAddress))
            {
                // Every later call on this instance goes to this address, because the one proxy is
                // reused for all of them.
                this.service.Url = remoteAddress;
            }
        }

        /// <summary>
        /// Dispose the object
        /// </summary>
        public void Dispose()
        {
            // Goes through the virtual overload, so a derived class that overrides Dispose(bool)
            // also gets its own cleanup run.
            this.Dispose(true);
            // Tells the runtime that this instance needs no finalization once its managed
            // resources have been released.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the object
        /// </summary>
        /// <param name="disposing">Type boolean</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit dispose path releases the proxy; when called with false, nothing
            // is released here.
            if (disposing)
            {
                this.service.Dispose();
            }
        }

        /// <summary>
        /// Execute new calibration in printer.
        /// </summary>
        /// <param name="paper">Paper of printer to make calibration.</param>
        /// <param name="operationId">Identifier for control user action.</param>
        /// <returns>A HPCCError dependig the status result.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#", Justification = "In this case it is necessary to pass the variable by reference.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception is required because we don't know the type of the exception.")]
        public HPCCError NewCalibration(Paper paper, ref int operationId)
        {
            // Assigned only on the path that reaches the service; the validation branches never
            // read it.
            Outcome outcome;
            // Captured before validation, so the request carries the moment the call began.
            DateTime timestamp = DateTime.Now;
            // Starts as a generic error, so any path that does not set it explicitly still reports
            // failure.
            HPCCError result = HPCCError.Error;

            // The remote call runs inside this block as well, so no exception reaches the caller;
            // each failure becomes an HPCCError instead.
            try
            {
                logger.Info("ColorCenter-RemoteManagement-NewCalibration: Starting with newCalibration method.");
                // A null paper, or one with no identifier, is rejected before any network traffic,
                // and operationId keeps the value the caller passed in.
                if (paper == null)
                {
                    logger.Error("ColorCenter-RemoteManagement-NewCalibration: Paper not found");
                    result = HPCCError.Error;
                }
                else if (string.IsNullOrEmpty(paper.PaperId))
                {
                    logger.Error("ColorCenter-RemoteManagement-NewCalibration: Error: MediumId is null.");
                    result = HPCCError.Error;
                }
                else
                {
                    string mediumId = paper.PaperId;
                    string authId = WindowsIdentity.GetCurrent().Name;
                    // The service writes the new operation identifier into operationId through the
                    // out argument; the caller later passes it to GetStatus or
                    // CancelCurrentProcess.
                    outcome = this.service.newCalibration(mediumId, authId, timestamp, true, out operationId);

                    // Matching is done on the enum member name, so an outcome whose name is not
                    // listed below falls to the default branch and reads as a plain error.
                    switch (outcome.ToString())
                    {
                        case "OK":
                            // Only OK yields Success; every other outcome maps to a failure code.
                            result = HPCCError.Success;
                            break;
                        case "UNDEFINEDERROR":
                            logger.Error("ColorCenter-RemoteManagement-NewCalibration: Undefined error.");
                            result = HPCCError.Error;
                            break;
                        case "ERRORINPARAMS":
                            logger.Error("ColorCenter-RemoteManagement-NewCalibration: Error in params.");
                            result = HPCCError.ErrorInParameters;
                            break;
                        case "UNKNOWNOPERATION":
                            logger.Error("ColorCenter-RemoteManagement-NewCalibration: Unknown operation.");
                            result = HPCCError.UnknownOperation;
                            break;
                        case "PRINTERBUSY":
                            logger.Error("ColorCenter-RemoteManagement-NewCalibration: Printer busy.");
                            result = HPCCError.PrinterBusy;
                            break;
                        // UNDEFINEDMEDIUM and the four medium outcomes after it (invalid,
                        // mismatched, badly sized, not loaded) all collapse to MediumDoesNotExist,
                        // so a caller can tell them apart only through the log.
                        case "UNDEFINEDMEDIUM":
                            logger.Error("ColorCenter-RemoteManagement-NewCalibration: Medium does not exist.");
                            result = HPCCError.MediumDoesNotExist;
                            break;
                        case "INVALIDMEDIUM":
                            logger.Error("ColorCenter-RemoteManagement-NewCalibration: Invalid medium.");
                            result = HPCCError.MediumDoesNotExist;
                            break;
                        case "MEDIUMMISMATCH":
                            logger.Error("ColorCenter-RemoteManagement-NewCalibration: Medium Dismatch.");
                            result = HPCCError.MediumDoesNotExist;
                            break;
                        case "BADSIZEMEDIUM":
                            logger.Error("ColorCenter-RemoteManagement-NewCalibration: Bad size medium.");
                            result = HPCCError.MediumDoesNotExist;
                            break;
                        case "NOMEDIUMLOADED":
                            logger.Error("ColorCenter-RemoteManagement-NewCalibration: No medium loaded.");
                            result = HPCCError.MediumDoesNotExist;
                            break;
                        // Any unlisted outcome becomes a generic error and writes no log line.
                        default:
                            result = HPCCError.Error;
                            break;
                    }
                }
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                // An unreachable endpoint is reported as NotConnected.
                logger.Error("ColorCenter-RemoteManagemen-NewCalibrationt: Connection Error. The communication with the printer failed.");
                result = HPCCError.NotConnected;
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
                // A SOAP header exception is logged as a wrong address or port and also reported
                // as NotConnected.
                logger.Error("ColorCenter-RemoteManagement-NewCalibration: Connection Error. The address is wrong (review IP and port).");
                result = HPCCError.NotConnected;
            }
            catch (Exception excp)
            {
                // Any other exception, including one thrown by the proxy itself, is also reported
                // as NotConnected here, whereas GetStatus and CancelCurrentProcess map such
                // exceptions to Error.
                logger.Error("ColorCenter-RemoteManagement-NewCalibration: " + excp.Message);
                result = HPCCError.NotConnected;
            }

            return result;
        }

        /// <summary>
        /// Execute new profile in printer
        /// </summary>
        /// <param name="paper">Paper of printer to make calibration.</param>
        /// <param name="operationId">Identifier for control user action.</param>
        /// <param name="profileName">Name of profile to create</param>
        /// <param name="printerModel">Printer Model</param>
        /// <param name="profileWorkflowKind">Type of workflow profile</param>
        /// <param name="glossEnhancer">Gloss enhancer options</param>
        /// <returns>A HPCCError dependig the status result.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Is necessary by design.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "In this case the cyclomnatic complexity can not be reduced.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Drawing.Graphics.MeasureString(System.String,System.Drawing.Font)", Justification = "In this case is necessary pass a parameter because is a constant")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "In this case is necesary fot the fucionality")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#", Justification = "In this case it is necessary to pass the variable by reference.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception is required because we don't know the type of the exception.")]
        public HPCCError NewProfile(Paper paper, ref int operationId, string profileName, string printerModel, HPCCProfileType profileWorkflowKind, bool glossEnhancer)
        {
            Outcome outcome;
            DateTime timestamp = DateTime.Now;
            HPCCError result = HPCCError.Error;
            // A numeric cast between the two enum types: the value passes through unchanged, so
            // each HPCCProfileType member must share its number with the WorkflowKind member it is
            // meant to select.
            WorkflowKind workflowKindParam = (WorkflowKind)profileWorkflowKind;

            try
            {
                logger.Info("ColorCenter-RemoteManagement-NewProfile: Starting with newProfiling method.");
                // The same paper checks as in NewCalibration; failing either one skips the footer
                // work and the service call.
                if (paper == null)
                {
                    logger.Error("ColorCenter-RemoteManagement-NewProfile: Paper not found");
                    result = HPCCError.Error;
                }
                else if (string.IsNullOrEmpty(paper.PaperId))
                {
                    logger.Error("ColorCenter-RemoteManagement-NewProfile: Error: MediumId is null.");
                    result = HPCCError.Error;
                }
                else
                {
                    string mediumId = paper.PaperId;
                    string authId = WindowsIdentity.GetCurrent().Name;
                    // A fresh ticket is built for each request, so no settings carry over from an
                    // earlier profile.
                    ProfilingTicket profilingTicket = new ProfilingTicket();
                    profilingTicket.Key = new ProfilingKey();
                    // Each key value is paired with its Specified flag set to true. Under the
                    // usual XML serializer rule for optional value fields, a value whose flag
                    // stays false is left out of the request.
                    profilingTicket.Key.QualitySpecified = true;
                    // Quality, maximum detail and colour space are fixed at best, off and RGB;
                    // only the gloss enhancer setting below depends on the caller.
                    profilingTicket.Key.Quality = DEF_PRINT_QUALITY.BEST;
                    profilingTicket.Key.MaximumDetailSpecified = true;
                    profilingTicket.Key.MaximumDetail = DEF_MAXIMUM_DETAIL.OFF;
                    profilingTicket.Key.ColorSpaceSpecified = true;
                    profilingTicket.Key.ColorSpace = ColorSpace.RGB;
                    profilingTicket.Key.GlossEnhancerSpecified = true;
                    profilingTicket.Key.GlossEnhancer = glossEnhancer ? DEF_GLOSS_ENHANCER.ON : DEF_GLOSS_ENHANCER.OFF;
                    // With no profile name, the ticket's profileName stays unset, and the footer
                    // later leaves out the profile-name field.
                    if (!string.IsNullOrEmpty(profileName))
                    {
                        profilingTicket.profileName = profileName;
                    }

                    string profilingFooterName = @"HPFooterProfiling.tiff";
                    // The current user's roaming application-data folder, under which the footer
                    // template is looked up.
                    string filePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    string hpPathYDJUtility = @"HP\HP Designjet Utility\" + profilingFooterName;

                    // The full template path: a fixed subfolder and file name under that folder.
                    string subPath = Path.Combine(filePath, hpPathYDJUtility);

                    // A missing template is not treated as an error: the request is still sent,
                    // only without a Footer.
                    if (File.Exists(subPath))
                    {
                        // Text starts 125 px from the left and 15 px from the top of the template;
                        // all positions are pixels because both fonts are created with
                        // GraphicsUnit.Pixel.
                        int positionX = 125;
                        int positionY = 15;
                        // Regular and bold 32-pixel fonts of one typeface are used for values and
                        // labels, drawn with a mid-grey brush. The using blocks release them and
                        // the template bitmap once the footer bytes exist, which is before the
                        // service call.
                        using (Font normalFont = new Font("Futura", 32, FontStyle.Regular, GraphicsUnit.Pixel))
                        using (Font boldFont = new Font("Futura", 32, FontStyle.Bold, GraphicsUnit.Pixel))
                        using (SolidBrush brushText = new SolidBrush(Color.FromArgb(102, 102, 102)))
                        using (Bitmap originalImg = new Bitmap(subPath))
                        {
                            // Drawing goes onto the in-memory bitmap loaded from the template, so
                            // the file on disk keeps its original content.
                            Graphics graph = Graphics.FromImage(originalImg);
                            // Anti-aliasing and high-quality settings smooth the text edges in the
                            // rendered footer.
                            graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                            graph.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                            graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                            graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                            // Each label and value is drawn, then X advances by its measured
                            // width. For example, if "Paper Name: " measures 180 px in bold, the
                            // paper type starts at 125 + 180 = 305.
                            graph.DrawString("Paper Name: ", boldFont, brushText, positionX, positionY);
                            // MeasureString returns a float, and the int cast drops the fraction,
                            // so each following piece can sit up to a pixel further left than the
                            // exact width.
                            positionX += (int)graph.MeasureString("Paper Name: ", boldFont).Width;
                            // The footer shows the paper type, while the request itself identifies
                            // the medium by PaperId.
                            string paperType = paper.PaperType;
                            graph.DrawString(paperType, normalFont, brushText, positionX, positionY);
                            positionX += (int)graph.MeasureString(paperType, normalFont).Width;
                            graph.DrawString("Printer Model: ", boldFont, brushText, positionX, positionY);
                            positionX += (int)graph.MeasureString("Printer Model: ", boldFont).Width;
                            graph.DrawString(printerModel, normalFont, brushText, positionX, positionY);
                            // The second line starts back at the left margin. Its top is the first
                            // line's Y plus the measured height of the printer model text: with Y
                            // at 15 and a height of 40, it starts at 55.
                            positionX = 125;
                            positionY += (int)graph.MeasureString(printerModel, normalFont).Height;
                            // Without a profile name, the second line begins directly with the
                            // Username label at the margin.
                            if (!string.IsNullOrEmpty(profileName))
                            {
                                graph.DrawString("ICC Profile Name: ", boldFont, brushText, positionX, positionY);
                                positionX += (int)graph.MeasureString("ICC Profile Name: ", boldFont).Width;
                                graph.DrawString(profileName, normalFont, brushText, positionX, positionY);
                                positionX += (int)graph.MeasureString(profileName, normalFont).Width;
                            }

                            graph.DrawString("Username: ", boldFont, brushText, positionX, positionY);
                            positionX += (int)graph.MeasureString("Username: ", boldFont).Width;
                            // The same account name that is sent as authId, so the footer names
                            // the identity that made the request.
                            graph.DrawString(authId, normalFont, brushText, positionX, positionY);
                            positionX += (int)graph.MeasureString(authId, normalFont).Width;
                            graph.DrawString("Timestamp: ", boldFont, brushText, positionX, positionY);
                            positionX += (int)graph.MeasureString("Timestamp: ", boldFont).Width;
                            // The same timestamp value that goes with the request, formatted by
                            // ToString in the current culture.
                            graph.DrawString(timestamp.ToString(), normalFont, brushText, positionX, positionY);
                            // Pushes any pending drawing onto the bitmap before it is copied and
                            // resized below.
                            graph.Flush();
                            // Marks the drawn template as 600 dots per inch.
                            originalImg.SetResolution(600, 600);
                            string base64 = string.Empty;
                            MemoryStream ms = new MemoryStream();
                            // Starts as null so that the finally block disposes the resized copy
                            // only if it was actually created.
                            Bitmap temp = null;
                            try
                            {
                                // The footer that is sent is a copy scaled to a fixed 4724 × 236
                                // pixels; the text drawn above is scaled with it, so the layout
                                // coordinates refer to the template's own pixel size.
                                temp = new Bitmap(originalImg, new System.Drawing.Size(4724, 236));
                                // The resolution is set again on the resized copy before saving,
                                // so the TIFF written to the stream carries 600 dpi.
                                temp.SetResolution(600, 600);
                                // The resized footer is encoded as TIFF into memory; nothing is
                                // written to disk.
                                temp.Save(ms, System.Drawing.Imaging.ImageFormat.Tiff);
                                ms.Position = 0;
                                byte[] TempTest = ms.ToArray();
                                ms.Close();
                                // Encoding to base64 and decoding straight back yields the same
                                // byte array, so Footer receives the TIFF bytes exactly as saved.
                                base64 = Convert.ToBase64String(TempTest);
                                byte[] base64DecodedBytes = Convert.FromBase64String(base64);
                                profilingTicket.Footer = base64DecodedBytes;
                            }
                            catch (Exception excp)
                            {
                                // A failure while resizing or encoding is only logged: the ticket
                                // goes out without a footer and the service call below still runs.
                                logger.Error("ColorCenter-RemoteManagement-NewProfile: " + excp.Message);
                            }
                            finally
                            {
                                // Runs whether or not encoding succeeded, so the resized copy is
                                // released on both paths.
                                if (temp != null)
                                {
                                    temp.Dispose();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Logged at Info level, because a missing template does not stop the
                        // request.
                        logger.Info("ColorCenter-RemoteManagement-NewProfile: Error: FooterProfiling image does not exist.");
                    }

                    // The roll extension is always sent as zero.
                    int rollExtension = 0;
                    // The boolean flags and the roll extension are passed as fixed values;
                    // operationId receives the identifier the service assigns, as in
                    // NewCalibration.
                    outcome = this.service.newProfile(mediumId, profilingTicket, authId, timestamp, true, workflowKindParam, true, rollExtension, false, out operationId);

                    // The same outcome mapping as in NewCalibration; only the log prefix differs.
                    switch (outcome.ToString())
                    {
                        case "OK":
                            result = HPCCError.Success;
                            break;
                        case "UNDEFINEDERROR":
                            logger.Error("ColorCenter-RemoteManagement-NewProfile: Undefined error.");
                            result = HPCCError.Error;
                            break;
                        case "ERRORINPARAMS":
                            logger.Error("ColorCenter-RemoteManagement-NewProfile: Error in params.");
                            result = HPCCError.ErrorInParameters;
                            break;
                        case "UNKNOWNOPERATION":
                            logger.Error("ColorCenter-RemoteManagement-NewProfile: Unknown operation.");
                            result = HPCCError.UnknownOperation;
                            break;
                        case "PRINTERBUSY":
                            logger.Error("ColorCenter-RemoteManagement-NewProfile: Printer busy.");
                            result = HPCCError.PrinterBusy;
                            break;
                        case "UNDEFINEDMEDIUM":
                            logger.Error("ColorCenter-RemoteManagement-NewProfile: Medium does not exist.");
                            result = HPCCError.MediumDoesNotExist;
                            break;
                        case "INVALIDMEDIUM":
                            logger.Error("ColorCenter-RemoteManagement-NewProfile: Invalid medium.");
                            result = HPCCError.MediumDoesNotExist;
                            break;
                        case "MEDIUMMISMATCH":
                            logger.Error("ColorCenter-RemoteManagement-NewProfile: Medium Dismatch.");
                            result = HPCCError.MediumDoesNotExist;
                            break;
                        case "BADSIZEMEDIUM":
                            logger.Error("ColorCenter-RemoteManagement-NewProfile: Bad size medium.");
                            result = HPCCError.MediumDoesNotExist;
                            break;
                        case "NOMEDIUMLOADED":
                            logger.Error("ColorCenter-RemoteManagement-NewProfile: No medium loaded.");
                            result = HPCCError.MediumDoesNotExist;
                            break;
                        default:
                            result = HPCCError.Error;
                            break;
                    }
                }
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                // Handles connection exceptions as NewCalibration does, but these log lines do not
                // name the method.
                logger.Error("ColorCenter-RemoteManagement: Connection Error. The communication with the printer failed.");
                result = HPCCError.NotConnected;
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
                logger.Error("ColorCenter-RemoteManagement: Connection Error. The address is wrong (review IP and port).");
                result = HPCCError.NotConnected;
            }
            catch (Exception excp)
            {
                logger.Error("ColorCenter-RemoteManagement: " + excp.Message);
                // Here too, every unexpected exception is reported as NotConnected rather than
                // Error.
                result = HPCCError.NotConnected;
            }

            return result;
        }

        /// <summary>
        /// Get status of printer.
        /// </summary>
        /// <param name="operationId">Identifier for control user action.</param>
        /// <param name="statusMessage">Current status message of printer.</param>
        /// <param name="percent">Progress of current operation.</param>
        /// <returns>A HPCCError dependig the status result.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#", Justification = "In this case it is necessary to pass the variable by reference.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#", Justification = "In this case it is necessary to pass the variable by reference.")]
        public HPCCError GetStatus(int operationId, ref string statusMessage, ref int percent)
        {
            HPCCError result = HPCCError.Error;
            Outcome outcome;
            Process processStatus = Process.STARTING;
            Detail detailStatus = Detail.CHARTSEEKFAILURE;
            bool showToUser = true;
            try
            {
                logger.Info("ColorCenter-RemoteManagement: Starting with getStatus method.");
                // percent is passed straight through as an out argument, so the caller's variable
                // receives the service's progress value directly.
                outcome = this.service.getStatus(operationId, out processStatus, out percent, out detailStatus, out showToUser);
                // statusMessage is set from the process state name before the outcome is checked,
                // so the name reported alongside a failed outcome is returned as well.
                statusMessage = processStatus.ToString();

                // The same name-based outcome mapping as the start methods, with an unprefixed log
                // message.
                switch (outcome.ToString())
                {
                    case "OK":
                        result = HPCCError.Success;
                        break;
                    case "UNDEFINEDERROR":
                        logger.Error("ColorCenter-RemoteManagement: Undefined error.");
                        result = HPCCError.Error;
                        break;
                    case "ERRORINPARAMS":
                        logger.Error("ColorCenter-RemoteManagement: Error in params.");
                        result = HPCCError.ErrorInParameters;
                        break;
                    case "UNKNOWNOPERATION":
                        logger.Error("ColorCenter-RemoteManagement: Unknown operation.");
                        result = HPCCError.UnknownOperation;
                        break;
                    case "PRINTERBUSY":
                        logger.Error("ColorCenter-RemoteManagement: Printer busy.");
                        result = HPCCError.PrinterBusy;
                        break;
                    case "UNDEFINEDMEDIUM":
                        logger.Error("ColorCenter-RemoteManagement: Medium does not exist.");
                        result = HPCCError.MediumDoesNotExist;
                        break;
                    case "INVALIDMEDIUM":
                        logger.Error("ColorCenter-RemoteManagement: Invalid medium.");
                        result = HPCCError.MediumDoesNotExist;
                        break;
                    case "MEDIUMMISMATCH":
                        logger.Error("ColorCenter-RemoteManagement: Medium Dismatch.");
                        result = HPCCError.MediumDoesNotExist;
                        break;
                    case "BADSIZEMEDIUM":
                        logger.Error("ColorCenter-RemoteManagement: Bad size medium.");
                        result = HPCCError.MediumDoesNotExist;
                        break;
                    case "NOMEDIUMLOADED":
                        logger.Error("ColorCenter-RemoteManagement: No medium loaded.");
                        result = HPCCError.MediumDoesNotExist;
                        break;
                    default:
                        result = HPCCError.Error;
                        break;
                }
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                // An unreachable endpoint still maps to NotConnected, as in the start methods.
                logger.Error("ColorCenter-RemoteManagement: Connection Error. The communication with the printer failed.");
                result = HPCCError.NotConnected;
            }
            catch (Exception excp)
            {
                // Every other exception, including a SOAP header exception, which is not caught
                // separately here, gives Error. If the call throws, statusMessage keeps the value
                // the caller passed in.
                logger.Error("ColorCenter-RemoteManagement: " + excp.Message);
                result = HPCCError.Error;
            }

            return result;
        }

        /// <summary>
        /// Cancel the current user operation.
        /// </summary>
        /// <param name="operationId">Identifier for control user action.</param>
        /// <returns>A result depends on the status of current operation</returns>
        public HPCCError CancelCurrentProcess(int operationId)
        {
            HPCCError result = HPCCError.Error;

            try
            {
                // Cancels the operation identified by operationId, the value returned by
                // NewCalibration or NewProfile. Unlike the other calls, this one writes no
                // starting log line.
                Outcome outcome = this.service.cancel(operationId);
                // Its outcome goes through the same mapping as the other calls, so only OK yields
                // Success.
                switch (outcome.ToString())
                {
                    case "OK":
                        result = HPCCError.Success;
                        break;
                    case "UNDEFINEDERROR":
                        logger.Error("ColorCenter-RemoteManagement: Undefined error.");
                        result = HPCCError.Error;
                        break;
                    case "ERRORINPARAMS":
                        logger.Error("ColorCenter-RemoteManagement: Error in params.");
                        result = HPCCError.ErrorInParameters;
                        break;
                    case "UNKNOWNOPERATION":
                        logger.Error("ColorCenter-RemoteManagement: Unknown operation.");
                        result = HPCCError.UnknownOperation;
                        break;
                    case "PRINTERBUSY":
                        logger.Error("ColorCenter-RemoteManagement: Printer busy.");
                        result = HPCCError.PrinterBusy;
                        break;
                    case "UNDEFINEDMEDIUM":
                        logger.Error("ColorCenter-RemoteManagement: Medium does not exist.");
                        result = HPCCError.MediumDoesNotExist;
                        break;
                    case "INVALIDMEDIUM":
                        logger.Error("ColorCenter-RemoteManagement: Invalid medium.");
                        result = HPCCError.MediumDoesNotExist;
                        break;
                    case "MEDIUMMISMATCH":
                        logger.Error("ColorCenter-RemoteManagement: Medium Dismatch.");
                        result = HPCCError.MediumDoesNotExist;
                        break;
                    case "BADSIZEMEDIUM":
                        logger.Error("ColorCenter-RemoteManagement: Bad size medium.");
                        result = HPCCError.MediumDoesNotExist;
                        break;
                    case "NOMEDIUMLOADED":
                        logger.Error("ColorCenter-RemoteManagement: No medium loaded.");
                        result = HPCCError.MediumDoesNotExist;
                        break;
                    default:
                        result = HPCCError.Error;
                        break;
                }
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                logger.Error("ColorCenter-RemoteManagement: Connection Error. The communication with the printer failed.");
                // An unreachable endpoint maps to NotConnected.
                result = HPCCError.NotConnected;
            }
            catch (Exception excp)
            {
                logger.Error("ColorCenter-RemoteManagement: " + excp.Message);
                // Any other exception gives Error, matching GetStatus rather than the two start
                // methods.
                result = HPCCError.Error;
            }

            return result;
        }
    }
}
