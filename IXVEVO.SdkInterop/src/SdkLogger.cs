/*
 * Carries wrapper log messages from SdkLogger.Trace to one replaceable callback. By default that
 * callback passes each message, wrapped in LogData, to the subscribers of OnLoggedEvent on the
 * shared SdkLogger instance. Loading the SdkLogger type builds m_instance, and its constructor
 * points the static handler at SdkRaiseLogCallback, so Trace works without any setup.
 * RegisterCallback swaps that route out entirely. LogData also holds two static lookups used
 * around SDK calls: GetSdkLevelLog turns a level name into the SDK log level for initialization,
 * and GetSdkError turns an SDK result code into a readable line for log text. None of the Dispose
 * methods here release anything.
 */
using System;
using System.Linq;

namespace IXVEVO.SdkInterop
{
    /// <summary>
    /// Level of a wrapper log message.
    /// </summary>
    public enum InteropLogLevel
    {
        /// <summary>
        /// SdkPrinter.SdkAnswer picks between Info and Error by whether the SDK result is OK, while
        /// SdkConnectionManaged logs init and release at Info.
        /// </summary>
        Info,
        Warn,
        Error,
        Fatal
    }

    /// <summary>
    /// The route of every message given to SdkLogger.Trace.
    /// </summary>
    public delegate void OnLogSdkInteropCallback(InteropLogLevel level, string text);

    /// <summary>
    /// Subscribers of SdkLogger.OnLoggedEvent.
    /// </summary>
    public delegate void LogSdkEventHandler(LogData data);

    /// <summary>
    /// Message handed to OnLoggedEvent subscribers, with level and text fixed at construction and
    /// exposed read-only. Deriving from EventArgs lets it fit event-style code, though
    /// LogSdkEventHandler takes it as its only argument.
    /// </summary>
    public class LogData : EventArgs, IDisposable
    {
        private InteropLogLevel  m_logLevel;
        private string m_logText;

        /// <summary>
        /// Stores both values exactly as given; a null text is kept as null.
        /// </summary>
        public LogData(InteropLogLevel logLevel, string logText)
        {
            m_logLevel = logLevel;
            m_logText = logText;
        }
        /// <summary>
        /// Level and Text have getters only, so nothing in the class can change them after
        /// construction.
        /// </summary>
        public InteropLogLevel Level
        {
            get
            {
                return m_logLevel;
            }
        }
        public string Text
        {
                get
                {
                    return m_logText;
                }
        }
        /// <summary>
        /// Maps a level name to the SDK log level by exact, case-sensitive comparison with ALL,
        /// VERBOSE, WARNING, ERROR or NONE. Any other name, including a lowercase one or null,
        /// falls through to LOGLEVEL_NONE. For example, "VERBOSE" gives LOGLEVEL_VERBOSE, while
        /// "Verbose" or "INFO" give LOGLEVEL_NONE.
        /// </summary>
        public static HPLFPSDK.Types.LogLevel GetSdkLevelLog(string level)
        {
            // This default is also the answer for every name not matched below.
            HPLFPSDK.Types.LogLevel ret = HPLFPSDK.Types.LogLevel.LOGLEVEL_NONE ;
 
            // String == compares by value and accepts null, so a null name simply misses every
            // branch instead of throwing.
            if (level == "ALL")
                ret = HPLFPSDK.Types.LogLevel.LOGLEVEL_ALL ;
            else if (level == "VERBOSE")
                ret = HPLFPSDK.Types.LogLevel.LOGLEVEL_VERBOSE ;
            else if (level == "WARNING")
                ret = HPLFPSDK.Types.LogLevel.LOGLEVEL_WARNING ;
            else if  (level == "ERROR")
                ret = HPLFPSDK.Types.LogLevel.LOGLEVEL_ERROR ;
            else
                ret = (level == "NONE") ? HPLFPSDK.Types.LogLevel.LOGLEVEL_NONE :  ret ;
            
            return ret;
        
        }
        /// <summary>
        /// Turns an SDK result code into a line of the form "NAME: explanation" by testing the
        /// known codes one after another. A code not listed returns an empty string.
        /// SdkPrinter.SdkAnswer and SdkConnectionManaged call it for every SDK call they log,
        /// including successful ones, which come out as the RESULT_OK line.
        /// </summary>
        public static string GetSdkError(HPLFPSDK.Types.Result error )
        {
            // Stays empty unless a branch matches; the first matching branch sets it and the rest
            // of the chain is skipped.
            string retError = "";


            if (error == HPLFPSDK.Types.Result.RESULT_OK)
            {
                retError = "RESULT_OK: There was no error and the output is properly filled in.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_INVALID_PARAMETER)
            {
                retError = "RESULT_ERROR_INVALID_PARAMETER: One of the provided parameters is invalid.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_UNSUPPORTED_RASTER_FMT)
            {
                retError = "RESULT_ERROR_UNSUPPORTED_RASTER_FMT: The specified raster format is not supported.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_INVALID_USAGE_SEQUENCE)
            {
                retError = "RESULT_ERROR_INVALID_USAGE_SEQUENCE: Other operations must be performed before this one.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_COMPRESSOR)
            {
                retError = "RESULT_ERROR_COMPRESSOR: There was some error in the data compressor.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MEMORY)
            {
                retError = "RESULT_ERROR_MEMORY: Memory could not be allocated.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_INTERNAL)
            {
                retError = "RESULT_ERROR_INTERNAL: Internal error.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MEDIUM_KEY_NOT_VALID)
            {
                retError = "RESULT_ERROR_MEDIUM_KEY_NOT_VALID: The provided medium key is not valid.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_PROFILE_NOT_EXIST)
            {
                retError = "RESULT_ERROR_PROFILE_NOT_EXIST: Profile ID not exist on the printer.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MEDIUM_CANNOT_BE_DELETED)
            {
                retError = "RESULT_ERROR_MEDIUM_CANNOT_BE_DELETED: Medium cannot be deleted.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MEDIUM_NOT_EXIST)
            {
                retError = "RESULT_ERROR_MEDIUM_NOT_EXIST: Medium ID not present on the printer.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MEDIUM_ALREADY_EXIST)
            {
                retError = "RESULT_ERROR_MEDIUM_ALREADY_EXIST: Medium ID already present on the printer.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_NO_ROOM_FOR_MORE_MEDIA)
            {
                retError = "RESULT_ERROR_NO_ROOM_FOR_MORE_MEDIA: There is no space available to store more media configurations.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MEDIUM_CANNOT_BE_CLONED)
            {
                retError = "RESULT_ERROR_MEDIUM_CANNOT_BE_CLONED: The selected media ID cannot be cloned.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_PROFILE_CANNOT_BE_DELETED)
            {
                retError = "RESULT_ERROR_PROFILE_CANNOT_BE_DELETED: The selected profile ID cannot be deleted.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MEDIUM_MISSING_NAME)
            {
                retError = "RESULT_ERROR_MEDIUM_MISSING_NAME: The provided medium name cannot be found on the printer.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_INCOMPLETE_COND_SPEC)
            {
                retError = "RESULT_ERROR_INCOMPLETE_COND_SPEC: Currently not supported.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_INCOMPLETE_PRINTMODE_SPEC)
            {
                retError = "RESULT_ERROR_INCOMPLETE_PRINTMODE_SPEC: Currently not supported.";
            }
            else if  (error == HPLFPSDK.Types.Result.RESULT_ERROR_SPECIFIED_FILE_DOES_NOT_EXIST)
            {
                retError = "RESULT_ERROR_SPECIFIED_FILE_DOES_NOT_EXIST: There is any missing file on the printer.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_UPDATING_SETTINGS)
            {
                retError = "RESULT_ERROR_UPDATING_SETTINGS: The printer returned a non-specific error when updating settings.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MEDIUM_IS_REQUIRED)
            {
                retError = "RESULT_ERROR_MEDIUM_IS_REQUIRED: The medium has not been specified for the current request.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_TOO_MANY_PROPERTIES)
            {
                retError = "RESULT_ERROR_TOO_MANY_PROPERTIES: Too many properties were provided for this medium id.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_SUPPORTED_PM_FILE_NOT_FOUND)
            {
                retError = "RESULT_ERROR_SUPPORTED_PM_FILE_NOT_FOUND: The printer could not find the configuration file for this printer mode.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MEDIUM_CANNOT_BE_MODIFIED)
            {
                retError = "RESULT_ERROR_MEDIUM_CANNOT_BE_MODIFIED: It is not allowed to modify this medium.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_NO_ROOM_FOR_MORE_MODES)
            {
                // The explanation is split over two literals joined with +, but the result is
                // still a single line with no line break.
                retError = "RESULT_ERROR_NO_ROOM_FOR_MORE_MODES: The maximum Paper mode supported for single media is 6. So if user tries to create more than 6 paper modes for a given media, " +
                 	  	   "this error code will be returned.";
            }
            else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MODE_DOESNT_EXIST)
            {
	            retError = "RESULT_ERROR_MODE_DOESNT_EXIST: Paper mode value is invalid.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MODE_ALREADY_EXISTS) 
            {
                    retError = "RESULT_ERROR_MODE_ALREADY_EXISTS: If the paper mode already exist this error code will be returned.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MODE_CANNOT_BE_DELETED) 
            {
	            retError = "RESULT_ERROR_MODE_CANNOT_BE_DELETED: This paper mode id cannot be deleted because has not been created by an user.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CATEGORY_DOESNT_EXIST) 
            {
                	retError = "RESULT_ERROR_CATEGORY_DOESNT_EXIST: Currently not supported.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_PARAM_OUT_OF_RANGE) 
            {
                	retError = "RESULT_ERROR_PARAM_OUT_OF_RANGE: Currently not supported.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MEDIUM_INSTALLING) 
            {
               retError = "RESULT_ERROR_MEDIUM_INSTALLING: The printer is installing a new media.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MEDIUM_PROPERTIES_NOT_FOUND) 
            {
               retError =  "RESULT_ERROR_MEDIUM_PROPERTIES_NOT_FOUND: The paper modes could not be found.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_PAPER_MODE_NOT_DEFINED) 
            {
                    retError = "RESULT_ERROR_PAPER_MODE_NOT_DEFINED: The paperMode was not defined when calling getMechanicalProperties.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MEDIUM_KEY_NOT_DEFINED) 
            {
                	retError = "RESULT_ERROR_MEDIUM_KEY_NOT_DEFINED: The mediaKey was not defined when calling getMechanicalProperties.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_XML_INPUT_DATA_TOO_BIG) 
            {
                	retError = "RESULT_ERROR_XML_INPUT_DATA_TOO_BIG: The provided char array in the interface is larger than the maximum integer size supported by the platform.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_XML_INPUT_DATA_MALFORMED) 
            {
                	retError = "RESULT_ERROR_XML_INPUT_DATA_MALFORMED: The provided char array in the interface could not be parsed, it not complies with the XML format.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_XML_INPUT_DATA_EMPTY) 
            {
                    retError = "RESULT_ERROR_XML_INPUT_DATA_EMPTY: The provided char array in the interface is empty and has not root node.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_XML_INPUT_DATA_INVALID) 
            {
           	        retError =  "RESULT_ERROR_XML_INPUT_DATA_INVALID: The provided char array in the interface does not have a valid root node.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CALIBRATION_TYPE_EMPTY) 
            {
                	retError = "RESULT_ERROR_CALIBRATION_TYPE_EMPTY: Currently not supported.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CALIBRATION_TYPE_INVALID) 
            {
                	retError = "RESULT_ERROR_CALIBRATION_TYPE_INVALID: Currently not supported.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_EMPTY_RESPONSE) 
            {
                	retError = "RESULT_ERROR_EMPTY_RESPONSE: The printer response is empty, so it cannot be properly parsed. This may indicate a printer disconnected or malfunction.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_NO_MEDIUM_LOADED) 
            {
                	retError = "RESULT_ERROR_NO_MEDIUM_LOADED: The medium is not loaded to perform form feed and cut.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_ELEMENT_NOT_FOUND) 
            {
                	retError = "RESULT_ERROR_ELEMENT_NOT_FOUND: The ID cannot be found.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_INVALID_MEDIUM) 
            {
                	retError = "RESULT_ERROR_INVALID_MEDIUM: Medium ID wrong format.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MEDIUM_MISMATCH) 
            {
            	retError = "RESULT_ERROR_MEDIUM_MISMATCH: Medium ID cannot be found.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_NO_EFFECT) 
            {
                	retError = "RESULT_ERROR_NO_EFFECT: The Job is already in pause, so the current command has no effect.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_PRINTER_BUSY) 
            {
                	retError = "RESULT_ERROR_PRINTER_BUSY: The current printer status is busy, so the operation cannot be performed.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MEDIUM_NOT_DEFINED) 
            {
                	retError = "RESULT_ERROR_MEDIUM_NOT_DEFINED: Medium ID not defined.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MEDIUM_CANNOT_BE_RESET) 
            {
                	retError = "RESULT_ERROR_MEDIUM_CANNOT_BE_RESET: Medium ID cannot be reset because has not been created by an user.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_ALREADY_IN_FACTORY_SETTINGS) 
            {
                	retError = "RESULT_ERROR_ALREADY_IN_FACTORY_SETTINGS: The printer is still using factory settings.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MANUAL_DELETION_NEEDED) 
            {
                	retError = "RESULT_ERROR_MANUAL_DELETION_NEEDED: Medium ID cannot be modified using the SDK.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_MEDIUM_IDENTIFIER_PROPERTIES_NOT_SET) 
            {
                	retError = "RESULT_ERROR_MEDIUM_IDENTIFIER_PROPERTIES_NOT_SET: Settings for this medium ID has not been set.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_INVALID_RESPONSE) 
            {
                	retError = "RESULT_ERROR_INVALID_RESPONSE: The response from the printer is not correct.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CONNECTION) 
            {
                	retError = "RESULT_ERROR_CONNECTION: There is no response from the printer.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR) 
            {
                	retError = "RESULT_ERROR: Non defined error in the API response.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_DEVICE_ALREADY_EXISTS) 
            {
                	retError = "RESULT_ERROR_DEVICE_ALREADY_EXISTS: The IP is aready in use for this SDK instance.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_FILE_NOT_FOUND) 
            {
                	retError = "RESULT_ERROR_FILE_NOT_FOUND: Data file for the printer model cannot be found.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED) 
            {
                	retError = "RESULT_NOT_SUPPORTED: This operation is not supported for the configured printer model.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_NOT_NETWORK_AVAILABLE) 
            {
                	retError = "RESULT_ERROR_NOT_NETWORK_AVAILABLE: Operating System does not return a correct socket.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_WARNING_DEVICE_NOT_CONNECTED) 
            {
                	// A warning code still gets its text here; callers pick the log level only by
                	// comparing the result with RESULT_OK, not from this text.
                	retError = "RESULT_WARNING_DEVICE_NOT_CONNECTED: Device is offline or cannot be reached.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_SETTING_MANDATORY_NOT_SET) 
            {
                	retError = "RESULT_SETTING_MANDATORY_NOT_SET: There is any mandatory setting that has not been setted for the current job.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_IN_MARGINS_SETTINGS) 
            {
                	retError = "RESULT_ERROR_IN_MARGINS_SETTINGS: Margin setting not valid for this printer.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_PRINTER_MODEL_UNKNOWN) 
            {
                	retError = "RESULT_ERROR_PRINTER_MODEL_UNKNOWN: There is no data file and support for this printer model.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_MEDIA_SOURCE_NOT_SUPPORTED) 
            {
                	retError = "RESULT_MEDIA_SOURCE_NOT_SUPPORTED: The given media ID is not valid for this printer model.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_FOLDER_SETTINGS) 
            {
                	retError = "RESULT_ERROR_FOLDER_SETTINGS: Settings of the folder are not ok.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_LIBRARY_NOT_INITILIZED) 
            {
                	retError = "RESULT_ERROR_LIBRARY_NOT_INITILIZED: The SDK Library needs to be initialized before invoking this API.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_PAGE_SETTINGS_NULL) 
            {
                	retError = "RESULT_PAGE_SETTINGS_NULL: Page Settings are NULL>.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CHART_DOES_NOT_FIT_AREA_TOO_SMALL) 
            {
                	retError = "RESULT_ERROR_CHART_DOES_NOT_FIT_AREA_TOO_SMALL: Color chart does not fit in the layout, the guessing alignment algorithm could not find space to fit any patches.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CHART_DOES_NOT_FIT_NO_SPACE_FOR_ALIGNMENT_MARKS) 
            {
                	retError = "RESULT_ERROR_CHART_DOES_NOT_FIT_NO_SPACE_FOR_ALIGNMENT_MARKS: Color chart does not fit in the layout, there is no space for the alignment marks.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CHART_DOES_NOT_FIT_NO_SPACE_FOR_PATCHES) 
            {
                	retError = "RESULT_ERROR_CHART_DOES_NOT_FIT_NO_SPACE_FOR_PATCHES: Color chart does not fit in the layout, the guessing algorithm could not find space to fit any patches.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CHART_DOES_NOT_FIT_NO_SPACE_FOR_COLUMNS) 
            {
                	retError = "RESULT_ERROR_CHART_DOES_NOT_FIT_NO_SPACE_FOR_COLUMNS: Color chart does not fit in the layout, could not find space to fit the specified number of columns.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CHART_DOES_NOT_FIT_NO_SPACE_FOR_ROWS) 
            {
                	retError = "RESULT_ERROR_CHART_DOES_NOT_FIT_NO_SPACE_FOR_ROWS: Color chart does not fit in the layout, there is no space to fit the number of rows required.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CHART_INVALID_GEOMETRY) 
            {
                	retError = "RESULT_ERROR_CHART_INVALID_GEOMETRY: Invalid canvas or cells layout. The width and height must have valid positive values.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CHART_OVERLAPPED_REGIONS) 
            {
                	retError = "RESULT_ERROR_CHART_OVERLAPPED_REGIONS: Layout regions overlap.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CHART_INVALID_ALIGNMENT_MARK) 
            {
                	retError = "RESULT_ERROR_CHART_INVALID_ALIGNMENT_MARK: The alignment mark size is invalid.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CHART_OVERLAPPED_LEFT_ALIGNMENT_MARK) 
            {
                	retError = "RESULT_ERROR_CHART_OVERLAPPED_LEFT_ALIGNMENT_MARK: The left alignment mark overlaps the grid.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CHART_OVERLAPPED_RIGHT_ALIGNMENT_MARK) 
            {
                	retError = "RESULT_ERROR_CHART_OVERLAPPED_RIGHT_ALIGNMENT_MARK: The right alignment mark overlaps the grid.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CHART_INCOMPATIBLE_ALIGNMENT_MARK) 
            {
                	retError = "RESULT_ERROR_CHART_INCOMPATIBLE_ALIGNMENT_MARK: Hexagonal layouts do not allow interlaced mode (only left or only right alignment marks).";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CHART_LAYOUT_OVERFLOW) 
            {
                	retError = "RESULT_ERROR_CHART_LAYOUT_OVERFLOW: The hexagonal grid overflows the layout.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CHART_UNKNOWN_COLOR_SPACE) 
            {
                	retError = "RESULT_ERROR_CHART_UNKNOWN_COLOR_SPACE: Could not determine the color space defined.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_CHART_INCOMPATIBLE_COLOR_DEFINITION) 
            {
                	retError = "RESULT_ERROR_CHART_INCOMPATIBLE_COLOR_DEFINITION: Incompatible colors definition and color space specification.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_TIMEOUT) 
            {
                	retError = "RESULT_ERROR_TIMEOUT: The operation failed because of a timeout.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_ERROR_NOT_YET_INITIALIZED) 
            {
                	retError = "RESULT_ERROR_NOT_YET_INITIALIZED: The operation could not be completed because the initialization process is not yet finished.";
            }
		    else if (error == HPLFPSDK.Types.Result.RESULT_OFFLINE_OPERATION) 
            {
                  retError = "RESULT_OFFLINE_OPERATION: The operation does not send data to the printer.";
            }
	     
	       // Empty for any unlisted code, and callers append it as is, with no fallback to the
	       // numeric value, so such a log line ends right after "Result = ".
	       return retError;

        }

        /// <summary>
        /// Nothing to release: LogData holds only an enum level and a string. The virtual overload
        /// keeps the usual dispose shape for subclasses.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Public entry of the dispose pattern; it passes true to mark an explicit call rather than
        /// a call from finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Runs after Dispose(true) in the standard order, so a subclass's cleanup runs before
            // finalization is suppressed.
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Process-wide log router. All routing state is static except OnLoggedEvent, which lives on
    /// the object exposed by Instance. SdkRaiseLogCallback raises the event on that object only, so
    /// subscribers must attach to SdkLogger.Instance.OnLoggedEvent to receive anything.
    /// </summary>
    public class SdkLogger: IDisposable
    {
      
        /// <summary>
        /// Reads m_instance on every access, so if that public field is reassigned, later messages
        /// go to the new object's subscribers.
        /// </summary>
        public static SdkLogger Instance
        {
            get
            {
                return m_instance;
            }
        }

        /// <summary>
        /// Sends one message down whatever route handler holds at the moment of the call, with no
        /// queueing or filtering by level. The first read of handler triggers type initialization,
        /// which runs the constructor of m_instance and so installs the default route before the
        /// first message.
        /// </summary>
        public static void Trace(InteropLogLevel level, string text)
        {
            handler(level, text);
        }
        /// <summary>
        /// Replaces the route rather than adding to it. After this call Trace goes only to
        /// handler_, and OnLoggedEvent is no longer raised unless handler_ raises it.
        /// </summary>
        public static void RegisterCallback(OnLogSdkInteropCallback handler_)
        {
            handler = handler_;
        }

        /// <summary>
        /// Default route installed by the constructor. It wraps each message in a new LogData and
        /// raises OnLoggedEvent on Instance, and does nothing when no subscriber is attached.
        /// </summary>
        private static void SdkRaiseLogCallback(InteropLogLevel level, string text)
        {
            SdkLogger logger = SdkLogger.Instance;
            LogData data = new LogData(level, text);
            // The event delegate is copied to a local before the null test, so a subscriber
            // leaving on another thread between the test and the call cannot leave a null to
            // invoke.
            LogSdkEventHandler loggedEvent = logger.OnLoggedEvent;
            if (loggedEvent != null)
            {
                // Subscribers run synchronously on the thread that called Trace, in subscription
                // order. An exception from one stops the rest and propagates back to that caller.
                loggedEvent(data);
            }
        }
        public static string loggerName;
        /// <summary>
        /// Public and static, so assigning it directly has the same effect as RegisterCallback.
        /// </summary>
        public static OnLogSdkInteropCallback handler;
        /// <summary>
        /// Instance field initializers run before the constructor body, so this delegate already
        /// exists when the constructor hands it to handler.
        /// </summary>
        private OnLogSdkInteropCallback onLogSdkInteropDelegate = new OnLogSdkInteropCallback(SdkRaiseLogCallback);

        /// <summary>
        /// Built during type initialization, which also sets handler through the constructor.
        /// handler has no initializer of its own, so nothing later in initialization resets it to
        /// null.
        /// </summary>
        public static SdkLogger m_instance = new SdkLogger();
        /// <summary>
        /// Filled by subscribers and raised only from SdkRaiseLogCallback, which reaches it through
        /// Instance.
        /// </summary>
        public event LogSdkEventHandler OnLoggedEvent;

        /// <summary>
        /// Every construction points the shared handler back at the default route, overwriting any
        /// callback set earlier by RegisterCallback.
        /// </summary>
        public SdkLogger()
        {

            handler = onLogSdkInteropDelegate;
        }

        /// <summary>
        /// Empty: no resources are held, and subscriptions to OnLoggedEvent stay attached after
        /// Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
   
    }
}
