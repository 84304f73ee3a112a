namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
	using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
	using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;

	/// <summary>
	/// The alert notifications Mapping.
	/// </summary>
	public sealed class AlertsMapping
	{
		/// <summary>
		/// Created once by the static initializer, before first use. The constructor is private, so
		/// this is the only instance and every caller shares the dictionaries below.
		/// </summary>
		private static readonly AlertsMapping Singleton = new AlertsMapping();

		/// <summary>
		/// This alerts IDs are being obtained by Gateway without special characters added in AXL.
		/// There are only a few IDs with some additional characters, that are given by TD and cannot be changed.
		/// For that reason, these IDs are not localized, and setted in the GUI, as a workaround.
		/// </summary>
		private Dictionary<string, string> stringsNotLocalized = new Dictionary<string, string>()
		    {
						{ "printerError", string.Empty }, 
		        { "carriageSubsystemNearEndOfLife", "1" },
		        { "wasteMarkerCollectorFull", "2" },
		        { "cutterNearEndOfLife", "3" }
		    };

		/// <summary>
		/// Dictionary: alert details mapping provided by Gateway and WPP file.
		/// Not all of the IDs are being localized here. There are some alert details who doesn't need to be localized.
		/// The fields who doesn't localize are being handled by the catch, where some negotiations are being proceeded in order to have the full alert details.
		/// </summary>
		private Dictionary<string, string> alertsDetails = new Dictionary<string, string>()
		{
		    { "frontDoor", "litFrontCover" },
		    { "phaDoor", "litPrintHeadsCover" },
		    { "topDoor", "litCoverLocation4" },
		    { "frontWindow", "litCoverLocationWindow" },
		    { "scannerWindow", "litCoverLocationFront" },
		    { "frontLever", "litCoverLocationBack" },
		    { "rightFrontDoor", "litCoverLocationRight" },
		    { "cover", "litCoverLocation3" },
		    { "rollCover", "litRollCover" },
		    { "roll1Cover", "litRoll1Cover" },
		    { "roll2Cover", "litRoll2Cover" },
		    { "Black", "litColorBlack" },
		    { "Cyan", "litColorCyan" },
		    { "Magenta", "litColorMagenta" },
		    { "Yellow", "litColorYellow" },
		    { "MatteBlack", "litColorMatteBlack" },
		    { "PhotoBlack", "litColorPhotoBlack" },
		    { "Gray", "litColorGray" },
		    { "LightCyan", "litColorLightCyan" },
		    { "DarkGray", "litColorInkDarkGray" },
		    { "LightGray", "litColorInkLightGray" },
		    { "LightMagenta", "litColorInkLightMagenta" },
		    { "ChromaticRed", "litColorChromaticRed" },
		    { "ChromaticGreen", "litColorChromaticGreen" },
		    { "ChromaticBlue", "litColorChromaticBlue" },
		    { "Red", "litColorInkRed" },
		    { "GlossEnhancer", "litGlossEnhancer" },
		    { "CMYPKMKG", "CMYPKMKG" },
		    { "CMYK", "CMYK" },
		    { "Stacker", "litStacker" },
				{ "TopStacker", "litTopStacker" },
		    { "drawer1", "litDoorDrawerLocation" },
		    { "drawer2", "litDoorDrawerLocation" },
		    { "drawer3", "litDoorDrawerLocation" },
		    { "jamDoorDrawer1", "litJamDoorDrawerLocationLowerCase" },
		    { "jamDoorDrawer2", "litJamDoorDrawerLocationLowerCase" },
		    { "jamDoorDrawer3", "litJamDoorDrawerLocationLowerCase" },
		    { "Folder", "litFolder" },
				{ "MediaFolder", "litFolder" },
		    { "Basket", "litBasket" },
		    { "externalStacker", "litHighCapacityStacker" },
		    { "ExternalStacker", "litHighCapacityStacker" },
		    { "RearStacker", "litRearStacker" },
		    { "rearDoor", "litPaperOutputModule" },
		    { "ADFCover", "litScanner" },
		    { "leftDoor", "litMaintenanceCartridgeCover" },
		    { "Other", "litGenericAccessory" },
		    { "TakeUpReel", "litTakeUpReel" },
				{ "leftInkCover", "litLeftInkCover" },
				{ "rightInkCover", "litRightInkCover" },
				{ "cutterCover", "litCutterCover" },
				{ "vTrimmerCover", "litVerticalTrimmerCover" },
				{ "scannerCover", "litScannerCover" },
				{ "backCover", "litPaperOutputModule" },
				{ "printheadCover", "litPrintHeadsCover" },
				{ "serviceStationDoor", "litMaintenanceCartridgeCover" },
				{ "inputTray", "litInputTrayCover" },
				{ "inputTrayHandle", "litInputTrayHandle" }
		};

		/// <summary>
		/// Dictionary: alert collection mapping provided by Gateway and WPP file.
		/// </summary>
		private Dictionary<Tuple<string, AlertDetailValue>, AlertIdentification> alertsCollection = new Dictionary<Tuple<string, AlertDetailValue>, AlertIdentification>()
		        {
		            { new Tuple<string, AlertDetailValue>("calibrationRequired", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleCalibrationRequired", "litDescriptionCalibrationRequired") },
		            { new Tuple<string, AlertDetailValue>("performPrintHeadAlignment",AlertDetailValue.Printhead), new AlertIdentification("litTitleCalibrationRequired", "litDescriptionCalibrationRequired") },
		            { new Tuple<string, AlertDetailValue>("carriageJam",AlertDetailValue.PaperPath), new AlertIdentification("litTitleCarriageJam", "litDescriptionCarriageJam") },
		            { new Tuple<string, AlertDetailValue>("jamInPrinter", AlertDetailValue.PaperPath), new AlertIdentification("litTitleCarriageJam", "litDescriptionCarriageJam") },
		            { new Tuple<string, AlertDetailValue>("jamInTray", AlertDetailValue.PaperPath), new AlertIdentification("litTitleCarriageJam", "litDescriptionCarriageJam") },
		            { new Tuple<string, AlertDetailValue>("genericJam", AlertDetailValue.PaperPath), new AlertIdentification("litTitleCarriageJam", "litDescriptionCarriageJam") },
		            { new Tuple<string, AlertDetailValue>("closeDoorOrCover", AlertDetailValue.PaperPath), new AlertIdentification("litTitleCloseDoorOrCoverXDM", "litDescriptionCloseCoverNiagara") },
		            { new Tuple<string, AlertDetailValue>("closeDoorOrCover", AlertDetailValue.PrinterStatus), new AlertIdentification("litTitleCloseDoorOrCoverXDM", "litDescriptionCloseCoverNiagara") },
		            { new Tuple<string, AlertDetailValue>("closeCover", AlertDetailValue.PrinterStatus), new AlertIdentification("litTitleCloseDoorOrCoverXDM", "litDescriptionCloseDoorOrCoverXDM") },
		            { new Tuple<string, AlertDetailValue>("trayOpen", AlertDetailValue.PrinterStatus), new AlertIdentification("litTitleCloseDoorOrCoverXDM", "litDescriptionCloseDoorOrCoverXDM") },
		            { new Tuple<string, AlertDetailValue>("outputBinClosed", AlertDetailValue.OutputBin), new AlertIdentification("litTitleOutputBinClosed", "litDescriptionOutputBinClosed") },
		            { new Tuple<string, AlertDetailValue>("printerError", AlertDetailValue.PrinterStatus), new AlertIdentification("litTitlePrinterError", "litDescriptionPrinterError") },
		            { new Tuple<string, AlertDetailValue>("cartridgeLow", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleCartridgeLow", "litDescriptionCartridgeLow") },
		            { new Tuple<string, AlertDetailValue>("cartridgeVeryLow", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleCartridgeVeryLow", "litDescriptionCartridgeVeryLow2") },			
		            { new Tuple<string, AlertDetailValue>("cartridgeVeryLow", AlertDetailValue.Ink), new AlertIdentification("litTitleCartridgeVeryLow", "litDescriptionCartridgeVeryLow") },
		            { new Tuple<string, AlertDetailValue>("replaceCartridgeOut", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleDepletedInkCartridge", "litDescriptionDepletedInkCartridge") },
		            { new Tuple<string, AlertDetailValue>("cartridgeEmpty", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleDepletedInkCartridge", "litDescriptionDepletedInkCartridge") },
		            { new Tuple<string, AlertDetailValue>("cartridgeEmpty", AlertDetailValue.Ink), new AlertIdentification("litTitleReplaceCartridgeOutGroup", "litDescriptionReplaceCartridgeOutGroup") },
		            { new Tuple<string, AlertDetailValue>("cartridgeMissing", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleCartridgeMissing", "litDescriptionCartridgeMissing") },
		            { new Tuple<string, AlertDetailValue>("cartridgeFailure", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleCartridgeProblem", "litDescriptionCartridgeProblem") },
		            { new Tuple<string, AlertDetailValue>("inkSupplyFailure", AlertDetailValue.Ink), new AlertIdentification("litTitleCartridgeProblem", "litDescriptionCartridgeProblem") },
		            { new Tuple<string, AlertDetailValue>("reseatCartridge", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleCartridgeFailure", "litDescriptionCartridgeFailure") },
		            { new Tuple<string, AlertDetailValue>("cartridgeExpired", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleExpiredInkCartridge", "litDescriptionExpiredInkCartridge") },
		            { new Tuple<string, AlertDetailValue>("cartridgeExpired", AlertDetailValue.Ink), new AlertIdentification("litTitleExpiredInkCartridge", "litDescriptionExpiredInkCartridge") },
		            { new Tuple<string, AlertDetailValue>("incorrectCartridge", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleCartridgeProblem", "litDescriptionCartridgeProblem") },
		            { new Tuple<string, AlertDetailValue>("incorrectCartridge", AlertDetailValue.Ink), new AlertIdentification("litTitleCartridgeProblem", "litDescriptionCartridgeProblem") },
		            { new Tuple<string, AlertDetailValue>("unsupportedCartridge", AlertDetailValue.Ink), new AlertIdentification("litTitleCartridgeWrongRegion", "litDescriptionCartridgeWrongRegion") },
		            { new Tuple<string, AlertDetailValue>("replaceCartridge", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleReplaceCartridgeOut2", "litDescriptionReplaceCartridgeOut2") },
		            { new Tuple<string, AlertDetailValue>("incompatibleConsumable", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleIncompatibleConsumable", "litIncompatibleInkCartridgeDescription") },
		            { new Tuple<string, AlertDetailValue>("expired", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleExpiredInkCartridge", "litDescriptionExpiredInkCartridge") },
		            { new Tuple<string, AlertDetailValue>("missingPrintHead", AlertDetailValue.Printhead), new AlertIdentification("litTitleMissingPrintHeadNiagara", "litDescriptionMissingPrintHeadNiagara") },
		            { new Tuple<string, AlertDetailValue>("failedPrintHead", AlertDetailValue.Printhead), new AlertIdentification("litTitleFailedPrintHeadNiagara", "litDescriptionFailedPrintHeadNiagara") },
		            { new Tuple<string, AlertDetailValue>("incorrectPrintHead", AlertDetailValue.Printhead), new AlertIdentification("litTitleFailedPrintHeadNiagara", "litDescriptionFailedPrintHeadNiagara") },
		            { new Tuple<string, AlertDetailValue>("reseatPrintHead", AlertDetailValue.Printhead), new AlertIdentification("litTitleFailedPrintHeadNiagara", "litDescriptionFailedPrintHeadNiagara") },
		            { new Tuple<string, AlertDetailValue>("replacePrintHead", AlertDetailValue.Printhead), new AlertIdentification("litTitleFailedPrintHeadNiagara", "litDescriptionFailedPrintHeadNiagara") },
		            { new Tuple<string, AlertDetailValue>("incompatiblePrintHead", AlertDetailValue.Printhead), new AlertIdentification("litTitleIncompatiblePrintHead", "litDescriptionIncompatiblePrintHead") },
		            { new Tuple<string, AlertDetailValue>("removePrintHead", AlertDetailValue.Printhead), new AlertIdentification("litTitleIncompatiblePrintHead", "litDescriptionIncompatiblePrintHead") },
		            { new Tuple<string, AlertDetailValue>("replaceIncompletePrintHead", AlertDetailValue.Printhead), new AlertIdentification("litTitleReplaceIncompletePrintHead", "litDescriptionReplaceIncompletePrintHead") },
		            { new Tuple<string, AlertDetailValue>("unexpectedTypeInTray", AlertDetailValue.PaperPath), new AlertIdentification("litTitlePaperTypeMismatch", "litDescriptionPaperTypeMismatch") },
		            { new Tuple<string, AlertDetailValue>("mediaSourceMismatch", AlertDetailValue.PaperPath), new AlertIdentification("litTitlePaperSourceMismatch", "litDescriptionPaperSourceMismatch") },
		            { new Tuple<string, AlertDetailValue>("sizeMismatchInTray", AlertDetailValue.PaperPath), new AlertIdentification("litTitlePaperSizeMismatch", "litDescriptionPaperSizeMismatch") },
		            { new Tuple<string, AlertDetailValue>("carriageSubsystemNearEndOfLife", AlertDetailValue.PaperPath), new AlertIdentification("litTitlePreventiveMaintenance", "litDescriptionPreventiveMaintenance") },
		            { new Tuple<string, AlertDetailValue>("wasteMarkerCollectorFull", AlertDetailValue.PaperPath), new AlertIdentification("litTitlePreventiveMaintenance", "litDescriptionPreventiveMaintenance") },
		            { new Tuple<string, AlertDetailValue>("cutterNearEndOfLife", AlertDetailValue.PaperPath), new AlertIdentification("litTitlePreventiveMaintenance", "litDescriptionPreventiveMaintenance") },
		            { new Tuple<string, AlertDetailValue>("mediaTooShortToPrint", AlertDetailValue.PaperPath), new AlertIdentification("litTitleMediaTooShortToPrint2", "litDescriptionTrayEmpty") },
		            { new Tuple<string, AlertDetailValue>("jobFinished", AlertDetailValue.Job), new AlertIdentification("litTitleJobFinished", "litDescriptionJobFinished") },
		            { new Tuple<string, AlertDetailValue>("jobOnHold", AlertDetailValue.Job), new AlertIdentification("litTitleJobOnHold", "litDescriptionJobOnHold") },
		            { new Tuple<string, AlertDetailValue>("outputBinOpened", AlertDetailValue.OutputBin), new AlertIdentification("litTitleCloseDoorOrCoverXDM", "litDescriptionOutputBinFullOpenedNiagara") },
		            { new Tuple<string, AlertDetailValue>("outputBinFull", AlertDetailValue.OutputBin), new AlertIdentification("litTitleOutputBinFullNiagara", "litDescriptionOutputBinFullNiagara") },
		            { new Tuple<string, AlertDetailValue>("outputBinFullError", AlertDetailValue.OutputBin), new AlertIdentification("litTitleOutputBinFullErrorNiagara", "litDescriptionOutputBinFullErrorNiagara") },
		            { new Tuple<string, AlertDetailValue>("scannerAdfJam", AlertDetailValue.Scanner), new AlertIdentification("litTitleScannerJam", "litDescriptionScannerJam") },
		            { new Tuple<string, AlertDetailValue>("scannerAdfDoorOpen", AlertDetailValue.Scanner), new AlertIdentification("litTitleScannerGlassPlatenOpen", "litDescriptionScannerGlassPlatenOpen") },
		            { new Tuple<string, AlertDetailValue>("scannerError", AlertDetailValue.Scanner), new AlertIdentification("litTitleScannerError", "litDescriptionScannerError") },
		            { new Tuple<string, AlertDetailValue>("cartridgeAltered", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleCounterfeitUsedInk", "litDescriptionCounterfeitUsedInk") },
		            { new Tuple<string, AlertDetailValue>("cartridgeAltered", AlertDetailValue.Ink), new AlertIdentification("litTitleCounterfeitUsedInk", "litDescriptionCounterfeitUsedInk") },
		            { new Tuple<string, AlertDetailValue>("nonHPSupplyDetected", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleAlteredClonedInk", "litDescriptionAlteredClonedInk") },
		            { new Tuple<string, AlertDetailValue>("nonHPSupplyDetected", AlertDetailValue.Ink), new AlertIdentification("litTitleAlteredClonedInk", "litDescriptionAlteredClonedInk") },
		            { new Tuple<string, AlertDetailValue>("nonHPSupply", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleAlteredClonedInk", "litDescriptionAlteredClonedInk") },
		            { new Tuple<string, AlertDetailValue>("cartridgeNonHP", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleAlteredClonedInk", "litDescriptionAlteredClonedInk") },
		            { new Tuple<string, AlertDetailValue>("maintenanceCartridgeMissing", AlertDetailValue.InkCartridge), new AlertIdentification("litTitleMaintenanceCartridgeNotPresent", "litDescriptionMaintenanceCartridgeNotPresent") },
		            { new Tuple<string, AlertDetailValue>("reseatMaintenanceCartridge", AlertDetailValue.Cleaner), new AlertIdentification("litTitleReseatMaintenanceCartridge", "litDescriptionSeeFrontPanel") },
		            { new Tuple<string, AlertDetailValue>("replaceMaintenanceCartridge", AlertDetailValue.Cleaner), new AlertIdentification("litTitleReplaceMaintenanceCartridge", "litDescriptionSeeFrontPanel") },
		            { new Tuple<string, AlertDetailValue>("maintenanceCartridgeAlmostFull", AlertDetailValue.Cleaner), new AlertIdentification("litTitleMaintenanceCartridgeAlmostFull", "litDescriptionMaintenanceCartridgeAlmostFull") },
		            { new Tuple<string, AlertDetailValue>("maintenanceCartridgeFull", AlertDetailValue.Cleaner), new AlertIdentification("litTitleMaintenanceCartridgeFull", "litDescriptionMaintenanceCartridgeFull") },
		            { new Tuple<string, AlertDetailValue>("performPrinterMaintenance", AlertDetailValue.Cleaner), new AlertIdentification("litTitleMaintenanceAdvised", "litDescriptionMaintenanceAdvised") },
		            { new Tuple<string, AlertDetailValue>("penChangeOccuring", AlertDetailValue.Printhead), new AlertIdentification("litTitleFailedPrintHeadNiagara", "litDescriptionFailedPrintHeadNiagara") },	
		            { new Tuple<string, AlertDetailValue>("trayEmpty", AlertDetailValue.PaperPath), new AlertIdentification("litTitleTrayEmptyNiagara", "litDescriptionGenericTrayEmpty") },	
		            { new Tuple<string, AlertDetailValue>("trayAlmostEmpty", AlertDetailValue.PaperPath), new AlertIdentification("litTitleTrayAlmostEmptyNiagara", "litDescriptionAlmostTrayEmptyNiagara") },	
		            { new Tuple<string, AlertDetailValue>("outputBinFullWarning", AlertDetailValue.OutputBin), new AlertIdentification("litTitleOutputBinFullWarningNiagara", "litDescriptionOutputBinFullWarningNiagara") },	
		            { new Tuple<string, AlertDetailValue>("outputBinFullOpened", AlertDetailValue.OutputBin), new AlertIdentification("litTitleCloseDoorOrCoverXDM", "litDescriptionOutputBinFullOpenedNiagara") },
		            { new Tuple<string, AlertDetailValue>("cartridgeMissing", AlertDetailValue.Ink), new AlertIdentification("litTitleCartridgeMissing", "litDescriptionCartridgeMissing") },
		            { new Tuple<string, AlertDetailValue>("replaceCartridgeOut", AlertDetailValue.Ink), new AlertIdentification("litTitleDepletedInkCartridge", "litDescriptionDepletedInkCartridge") },
                { new Tuple<string, AlertDetailValue>("cartridgeLow", AlertDetailValue.Ink), new AlertIdentification("litTitleCartridgeLow", "litDescriptionCartridgeLow") },
		            { new Tuple<string, AlertDetailValue>("cartridgeFailure", AlertDetailValue.Ink), new AlertIdentification("litTitleCartridgeProblem", "litDescriptionCartridgeProblem") },
		            { new Tuple<string, AlertDetailValue>("cartridgeLow", AlertDetailValue.Cleaner), new AlertIdentification("litTitleLowMaintenanceCartridgeNiagara", "litDescriptionCartridgeLowMaintenanceCartridgeNiagara") },
                { new Tuple<string, AlertDetailValue>("cartridgeEmpty", AlertDetailValue.Cleaner), new AlertIdentification("litTitleReplaceMaintenanceCartridgeNiagara", "litDescriptionReplaceMaintenanceCartridgeNiagara") },
                { new Tuple<string, AlertDetailValue>("cartridgeMissing", AlertDetailValue.Cleaner), new AlertIdentification("litTitleMissingMaintenanceCartridgeNiagara", "litDescriptionMissingMaintenanceCartridgeNiagara") },
		            { new Tuple<string, AlertDetailValue>("cartridgeLow", AlertDetailValue.InkCollectionUnit), new AlertIdentification("litTitleLowCleaningContainerNiagara", "litDescriptionLowCleaningContainerNiagara") },
		            { new Tuple<string, AlertDetailValue>("cartridgeEmpty", AlertDetailValue.InkCollectionUnit), new AlertIdentification("litTitleEmptyCleaningContainerNiagara", "litDescriptionEmptyCleaningContainerNiagara") },
		            { new Tuple<string, AlertDetailValue>("cartridgeMissing", AlertDetailValue.InkCollectionUnit), new AlertIdentification("litTitleMissingCleaningContainerNiagara", "litDescriptionMissingCleaningContainerNiagara") },
		            { new Tuple<string, AlertDetailValue>("cartridgeLow", AlertDetailValue.AirflowKit), new AlertIdentification("litTitleLowAirflowKit", "litDescriptionLowAirflowKit") },	
		            { new Tuple<string, AlertDetailValue>("cartridgeEmpty", AlertDetailValue.AirflowKit), new AlertIdentification("litTitleEmptyAirflowKit", "litDescriptionEmptyAirflowKit") },	
		            { new Tuple<string, AlertDetailValue>("cartridgeMissing", AlertDetailValue.AirflowKit), new AlertIdentification("litTitleMissingAirflowKit", "litDescriptionMissingAirflowKit") },	
		            { new Tuple<string, AlertDetailValue>("cartridgeLow", AlertDetailValue.MaintenanceKit), new AlertIdentification("litTitleLowPreventiveMaintenanceKitNiagara", "litDescriptionLowPreventiveMaintenanceKitNiagara") },	
		            { new Tuple<string, AlertDetailValue>("cartridgeEmpty", AlertDetailValue.MaintenanceKit), new AlertIdentification("litTitleEmptyPreventiveMaintenanceKitNiagara", "litDescriptionEmptyPreventiveMaintenanceKitNiagara") },	
		            { new Tuple<string, AlertDetailValue>("closeDoorOrCover", AlertDetailValue.Drawer), new AlertIdentification("litTitleCloseDoorOrCoverXDM", "litDescriptionCloseDoorOrCoverNiagara") },
		            { new Tuple<string, AlertDetailValue>("closeDoorOrCover", AlertDetailValue.JamDoorDrawer), new AlertIdentification("litTitleCloseDoorOrCoverXDM", "litDescriptionCarriageJamNiagara") },
		            { new Tuple<string, AlertDetailValue>("cartridgeEmpty", AlertDetailValue.LabelCartridge), new AlertIdentification("litTitleOutputOfTabsNiagara", "litDescriptionOutputOfTabsNiagara") },
                { new Tuple<string, AlertDetailValue>("inSafeStopMode", AlertDetailValue.InkCartridge), new AlertIdentification("litStatusSuppliesIncompatibleInkCartridge", "litStatusSuppliesIncompatibleInkCartridgeDescription") },
                { new Tuple<string, AlertDetailValue>("inSafeStopMode", AlertDetailValue.Ink), new AlertIdentification("litStatusSuppliesIncompatibleInkCartridge", "litStatusSuppliesIncompatibleInkCartridgeDescription") },
		            { new Tuple<string, AlertDetailValue>("firmwareUpgrade", AlertDetailValue.Firmware), new AlertIdentification("litTitleFwUpgrade", "litDescriptionFwUpgrade")}			
		        };

		/// <summary>
    /// Prevents a default instance of the <see cref="AlertsMapping" /> class from being created.
    /// </summary>
    private AlertsMapping()
    {
    }

		/// <summary>
		/// Gets the singleton instance of the <see cref="AlertsMapping"/> class.
		/// </summary>
		public static AlertsMapping Instance
		{
			get
			{
				return AlertsMapping.Singleton;
			}
		}

		/// <summary>
		/// Tells whether the mapping translates the alert id given, for any of its details.
		/// </summary>
		/// <param name="alertId">The alert id.</param>
		/// <returns>True if the alert id is mapped.</returns>
		public bool ContainsAlertId(string alertId)
		{
			return this.alertsCollection.Keys.Any(key => key.Item1 == alertId);
		}

		/// <summary>
    /// This method receive the alert notification ID and Details ID, the alert severity and a literals locator.
    /// According the alert, we use the translator to get the localized strings and make it visible to the user.
    /// This early negotiation in the alert process is important to identify if the alert has a localized string or if it is a raw string from gateway.
    /// Another situation that we use an early negotiation is to get the specific cover/door from WPP according the printer model and serie, for instance.
    /// In this case, we have 2 negotiation, because the first one identify if the alert id is printer status, paper path or output bin.
    /// The call to get the alert as a string is made in AlertsNotifications class and the method called is GetAlertForName.
		/// </summary>
		/// <param name="notificationId">The alert notification ID.</param>
		/// <param name="alertDetailsId">The details of the alert.</param>
		/// <param name="severityLevel">The severity of the alert.</param>
		/// <param name="translator">The object that will hold the localized strings and raw negotiations if necessary.</param>
		/// <param name="printerConfiguration">The printer SKU configuration.</param>
		/// <returns>Returns the alert notification based on alert ID, severity, localized string and details.</returns>
		//Cyclomatic can not be reduced in this case
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Cyclomatic can not be reduced in this case")]
		public AlertNotification AlertMappingTranslator(Tuple<string, AlertDetailValue> notificationId, string alertDetailsId, Severity severityLevel, ILiteralStringLocator translator, PrinterSKUConf printerConfiguration)
		{
            AlertNotification alertNotification = null;
			if (translator != null && notificationId != null)
			{
				// The alert must be in the collection under both its id and its detail type. A
				// "closeDoorOrCover" printer-status alert and the three output-bin alerts checked
				// by IsOutPutBinValid also need a detail that is a key of alertsDetails. Any other
				// combination falls to the error log and returns null.
				if (this.alertsCollection.ContainsKey(notificationId) && this.IsCoverAndIsValidAlert(notificationId, alertDetailsId) && this.IsOutPutBinValid(notificationId, alertDetailsId))
				{
					string alertTitle = string.Empty;
					string alertDescription = string.Empty;
					string alertDetails = string.Empty;

					// This override only applies with a configuration, a "closeCover"
					// printer-status alert and a "frontLever" detail, and only when the model sets
					// RightBlueLeverAlert. It replaces both title and description and skips the
					// detail lookup entirely, so alertDetails stays empty for the final format.
					if (printerConfiguration != null && this.IsAlertBlueLeverXdm(notificationId, alertDetailsId, printerConfiguration.UIConf.AlertsView.RightBlueLeverAlert))
					{
					    alertTitle = translator.GetStringNames("litTitleBlueLeverRaisedXDM");
					    alertDescription = translator.GetStringNames("litDescriptionBlueLeverRaisedXDM");
					}
					else
					{
                        //Since for some alerts there are not description values, this process is made to get the title and the description.
                        alertTitle = translator.GetStringNames(this.alertsCollection[notificationId].Info);
                        // Some entries may have no description key. In that case the description
                        // stays empty and the notification carries an empty description after
                        // formatting.
                        if (!string.IsNullOrEmpty(this.alertsCollection[notificationId].Description))
                        {
                            alertDescription = translator.GetStringNames(this.alertsCollection[notificationId].Description);
                        }

                        //this control is made because some alert details strings was not localized in the past.
                        //If it isn't a localized string, the string is set manually in a dictionary and will be shown in the alert.
                        //If it is not possible to find the alert in the dictionary, the alert itself will be shown to the user.
                        //This control becomes the alert detail configured in the AlertxView.xml to completed_systems 
                        if (!string.IsNullOrEmpty(alertDetailsId) || this.stringsNotLocalized.ContainsKey(notificationId.Item1))
			            {
                            //Some alerts details need to be changed accordingly printer SKUs.
                            alertDetailsId = ParseAlertDetailBySku(alertDetailsId, printerConfiguration);
                            
                            //Some alert details need to be splitted, so the printer can access the alert in the alert dictionary.
			                //Sometimes we have two negotiation in the same alert details, and this is the way to access correctly in the dictionary.
			                string[] alertDetailSplitted = SplitAlertDetails(alertDetailsId ?? string.Empty);

											// For a model whose SKU driver name starts with "HP
											// Designjet T920", a "roll1Cover" or "roll2Cover"
											// detail is shown as the generic roll text. This test
											// runs before the dictionary lookup, so it wins over
											// the "litRoll1Cover"/"litRoll2Cover" entries.
											if (printerConfiguration != null && this.IsCoverOpenAlertWithOnlyOneRoll(alertDetailSplitted[0], printerConfiguration.SKUDriverName))
											{
												alertDetails = translator.GetStringNames("litRoll");
											}
											else if (alertsDetails.ContainsKey(alertDetailSplitted[0]))
			                {
			                    // The dictionary value is a literal key, not display text. Only
			                    // the first space-separated token is looked up; any second token
			                    // is appended further down.
			                    alertDetails = translator.GetStringNames(this.alertsDetails[alertDetailSplitted[0]]);
			                    // Drawer and jam-door-drawer literals carry a {0} placeholder that
			                    // receives the drawer number. For example, "drawer2" fills the
			                    // "litDoorDrawerLocation" text with "2". Every other key leaves
			                    // the translated text unchanged.
			                    FillDetailParameters(ref alertDetails, alertDetailSplitted[0]);
			                    // If the translator returns an empty string, the dictionary value
			                    // itself is shown instead. This is what makes entries like "CMYK"
			                    // → "CMYK" display as the raw code when no literal exists.
			                    if (string.IsNullOrEmpty(alertDetails) && !string.IsNullOrEmpty(this.alertsDetails[alertDetailSplitted[0]].ToString()))
			                    {
			                        alertDetails = this.alertsDetails[alertDetailSplitted[0]].ToString();
			                    }
			                }
			                else if (this.stringsNotLocalized.ContainsKey(notificationId.Item1))
			                {
			                    // For "printerError" the mapped value is empty, so the detail
			                    // token from the device is shown as it came. The other three ids
			                    // always show their fixed value, whatever detail was sent.
			                    if (string.IsNullOrEmpty(this.stringsNotLocalized[notificationId.Item1]))
			                    {
			                        // Only the first token is used here; a second token is
			                        // appended below.
			                        alertDetails = alertDetailSplitted[0];
			                    }
			                    else
													{
			                        // A fixed text from stringsNotLocalized is used regardless of
			                        // the device detail. That is also why these ids pass the outer
			                        // check even with an empty detail.
			                        alertDetails = this.stringsNotLocalized[notificationId.Item1];
                                }
			                }
			                else
			                {
			                    // Last resort: the whole detail string, after the SKU rename, is
			                    // shown untranslated. It is also logged at debug level so unmapped
			                    // details can be spotted.
			                    alertDetails = alertDetailsId;
											// Without a configuration, the printhead renumbering
											// below cannot be decided, so the raw detail is kept.
											if (printerConfiguration != null)
											{
												// Only the detail type of the alert id matters here,
												// not the detail string.
												AlertDetailValue alert = notificationId.Item2;
												int printheadNumber;
												// The enum name is compared case-insensitively, so
												// AlertDetailValue.Printhead matches "printhead".
												// The detail must parse as an integer, and the model
												// must number printheads from zero.
												if (string.Compare(alert.ToString(), "printhead", StringComparison.OrdinalIgnoreCase) == 0
							&& int.TryParse(alertDetailsId, out printheadNumber)
							&& printerConfiguration.UIConf.SuppliesView.PrintheadStartsFromZero)
												{
													// Zero-based device numbering is shifted to the
													// one-based numbering the user sees. For example,
													// device detail "0" is shown as "1", and "3" as "4".
													printheadNumber++;
													// Invariant culture keeps the digits plain
													// regardless of the user's locale.
													alertDetails = printheadNumber.ToString(CultureInfo.InvariantCulture);
												}
											}
			                    // Logged for every detail that reaches this branch, including
			                    // renumbered printheads.
			                    HPDesignjetUtilityLogger.Logger.Debug("Alert Details not found in dictionaries: " + alertDetailsId);
                                }

												// A detail made of exactly two tokens keeps its
												// second token appended after the translated first
												// one. For example, "X Y" becomes the translated "X"
												// plus " Y". With three or more tokens, only the
												// first one is shown.
												if (alertDetailSplitted.Length == 2)
			                {
			                    // The separator is a single space, matching the split character.
			                    alertDetails = alertDetails + " " + alertDetailSplitted[1];
			                }
			            }
					}

					// Title and description literals are composite format strings whose {0}
					// receives the detail text. When no detail was resolved, {0} becomes empty.
					// Invariant culture is passed as the format provider; the text itself is
					// already localized by the translator.
					alertNotification = new AlertNotification(notificationId.Item1, string.Format(CultureInfo.InvariantCulture, alertDescription, alertDetails), string.Empty, string.Format(CultureInfo.InvariantCulture, alertTitle, alertDetails), severityLevel);
				}
				else
				{
					// Reached for ids that are not mapped and for mapped ids rejected by the cover
					// or output-bin checks. No notification is built in either case.
					HPDesignjetUtilityLogger.Logger.Error("Alert ID not found: " + notificationId);
				}
			}
			else
			{
				// Both arguments are needed: the id is the dictionary key, and every text comes
				// from the translator.
				HPDesignjetUtilityLogger.Logger.Error("Translator is null or alert id is null.");
			}

			// Null whenever the alert could not be mapped; callers receive no notification rather
			// than an exception.
			return alertNotification;
		}

    /// <summary>
    /// Split the alert details sent from gateway.
    /// </summary>
    /// <param name="alertDetailsId">The alert detail sent by the Gateway.</param>
    /// <returns>Returns in a different spaces the alerts without the whitespace.</returns>
		private static string[] SplitAlertDetails(string alertDetailsId)
		{
		    // Stays null when the input is null, so the caller receives null in that case.
		    string[] splittedAlertDetails = null;

		    try
		    {
		        // Splits on a single space character only. Consecutive spaces yield empty tokens,
		        // and a detail without spaces gives a one-element array.
		        splittedAlertDetails = alertDetailsId.Split(' ');
		    }
		    catch (NullReferenceException ex)
		    {
		        // A null detail is turned into a logged error instead of an exception leaving this
		        // method.
		        HPDesignjetUtilityLogger.Logger.Error("AlertsMapping: error in obtaining alert detail. " + ex.Message);
		    }

		    return splittedAlertDetails;
		}

		/// <summary>
		/// Fill the Drawer number.
		/// </summary>
		/// <param name="translatedDetails">Translated alert information.</param>
		/// <param name="alertDetailsId">The alert detail sent by the Gateway.</param>
		private static void FillDetailParameters(ref string translatedDetails, string alertDetailsId)
		{
		    // Ids other than the six drawer keys pass through untouched. Their translated text is
		    // expected to have no placeholder.
		    switch (alertDetailsId)
		    {
		        case "drawer1":
		        case "jamDoorDrawer1":
		            // The drawer number is the digit at the end of the key, passed as text into
		            // the {0} placeholder.
		            translatedDetails = string.Format(CultureInfo.InvariantCulture, translatedDetails, "1");
		            break;
		        case "drawer2":
		        case "jamDoorDrawer2":
		            translatedDetails = string.Format(CultureInfo.InvariantCulture, translatedDetails, "2");
		            break;
		        case "drawer3":
		        case "jamDoorDrawer3":
		            translatedDetails = string.Format(CultureInfo.InvariantCulture, translatedDetails, "3");
		            break;
		    }
		}

		/// <summary>
		/// Obtains the alert type value from type string.
		/// Note: used for legacy printers only.
		/// </summary>
		/// <param name="alertType">The received alert type.</param>
		/// <returns>Returns the AlertDetailValue object associated to the alert type.</returns>
		private static AlertDetailValue FindAlertDetailsValues(string alertType)
		{
			// Unknown means no type could be inferred from the type string. The caller then falls
			// back to the alert id.
			AlertDetailValue alertDetailValue = AlertDetailValue.Unknown;
			
			// The type strings are matched case-sensitively, so "InkCartridge" with a capital
			// letter gives Unknown.
			switch (alertType)
			{
				case "inkCartridge":
					alertDetailValue = AlertDetailValue.InkCartridge;
					break;
				case "ink":
					alertDetailValue = AlertDetailValue.Ink;
					break;
				case "printhead":
					alertDetailValue = AlertDetailValue.Printhead;
					break;
				case "cleaner":
					alertDetailValue = AlertDetailValue.Cleaner;
					break;
				case "inkCollectionUnit":
					alertDetailValue = AlertDetailValue.InkCollectionUnit;
					break;
				case "preventiveMaintenanceKit":
					alertDetailValue = AlertDetailValue.MaintenanceKit;
					break;
				// Both spellings map to the same detail type, so either one reaches the
				// "cartridgeEmpty" label-cartridge entry.
				case "tabCartridge":
				case "labelCartridge":
					alertDetailValue = AlertDetailValue.LabelCartridge;
					break;
				// Drawer numbers 1 to 3 only; other numbers give Unknown.
				case "drawer1":
				case "drawer2":
				case "drawer3":
					alertDetailValue = AlertDetailValue.Drawer;
					break;
				case "jamDoorDrawer1":
				case "jamDoorDrawer2":
				case "jamDoorDrawer3":
					alertDetailValue = AlertDetailValue.JamDoorDrawer;
					break;
				default:
					alertDetailValue = AlertDetailValue.Unknown;
					break;
			}

			return alertDetailValue;
		}

		/// <summary>
		/// Retrieves the alert detail value.
		/// </summary>
		/// <param name="alertId">The alert id.</param>
		/// <param name="alertType">The alert type.</param>
		/// <param name="printerConfiguration">The printer SKU.</param>
		/// <returns>Returns the alert detail value associated to the alert id.</returns>
		public static AlertDetailValue LoadAlertDetailsValues(string alertId, string alertType, PrinterSKUConf printerConfiguration)
		{
			// Unknown is returned when neither the type nor the id is recognized. Such an alert
			// then finds no entry in the alert collection.
			AlertDetailValue alertDetailValue = AlertDetailValue.Unknown;

			//We don't have a specific field to identify Niagara printers so we need to identify and read the alert type value from the parameter type
			bool isNiagara = printerConfiguration != null && printerConfiguration.ModelName.Contains("HP PageWide XL");
			// The model name is the only marker used to tell these printers apart. The test is an
			// ordinal, case-sensitive substring match on "HP PageWide XL". A null configuration
			// always takes the id-based path.
			if (isNiagara)
			{
				// Only these models report a usable type string. For them the type can pick
				// combinations the id alone cannot, such as "cartridgeLow" for Cleaner,
				// InkCollectionUnit, AirflowKit or MaintenanceKit.
				alertDetailValue = FindAlertDetailsValues(alertType);
			}

			//If it is a non-Niagara printer or the value has not been found, we need to retrieve the alert type value from the alert id text
			if (alertDetailValue == AlertDetailValue.Unknown)
			{
				// Each id maps to exactly one detail type. Combinations like "cartridgeEmpty" with
				// Ink, or "closeDoorOrCover" with PaperPath, are therefore only reached through
				// the type string above.
				switch (alertId)
				{
					case "calibrationRequired":
						alertDetailValue = AlertDetailValue.InkCartridge;
						break;
					case "performPrintHeadAlignment":
						alertDetailValue = AlertDetailValue.Printhead;
						break;
					case "carriageJam":
					case "jamInPrinter":
					case "jamInTray":
					case "genericJam":
					case "unexpectedTypeInTray":
					case "mediaSourceMismatch":
					case "sizeMismatchInTray":
					case "carriageSubsystemNearEndOfLife":
					case "wasteMarkerCollectorFull":
					case "cutterNearEndOfLife":
					case "mediaTooShortToPrint":
					// Tray alerts are grouped with the paper path so they match the PaperPath keys
					// of the collection.
					case "trayEmpty":
					case "trayAlmostEmpty":
						alertDetailValue = AlertDetailValue.PaperPath;
						break;
					case "closeDoorOrCover":
					case "closeCover":
					case "trayOpen":
					// "printerError" must stay a printer-status alert to match its collection key
					// and its entry in stringsNotLocalized.
					case "printerError":
						alertDetailValue = AlertDetailValue.PrinterStatus;
						break;
					case "outputBinClosed":
					case "outputBinOpened":
					case "outputBinFull":
					case "outputBinFullError":
					case "outputBinFullWarning":
					case "outputBinFullOpened":
						alertDetailValue = AlertDetailValue.OutputBin;
						break;
					case "cartridgeLow":
					case "cartridgeVeryLow":
					case "replaceCartridgeOut":
					case "cartridgeEmpty":
					case "cartridgeMissing":
					case "cartridgeFailure":
					case "reseatCartridge":
					case "cartridgeExpired":
					case "incorrectCartridge":
					case "unsupportedCartridge":
					case "replaceCartridge":
					case "incompatibleConsumable":
					case "expired":
					case "cartridgeAltered":
					case "nonHPSupplyDetected":
					case "nonHPSupply":
					case "cartridgeNonHP":
					case "maintenanceCartridgeMissing":
                    // The id-only path always gives InkCartridge here, so the Ink-typed
                    // "inSafeStopMode" entry needs the type string.
                    case "inSafeStopMode":
						alertDetailValue = AlertDetailValue.InkCartridge;
						break;
					case "missingPrintHead":
					case "failedPrintHead":
					case "reseatPrintHead":
					case "replacePrintHead":
					case "incompatiblePrintHead":
					case "removePrintHead":
					case "penChangeOccuring":
						alertDetailValue = AlertDetailValue.Printhead;
						break;
					case "jobFinished":
					case "jobOnHold":
						alertDetailValue = AlertDetailValue.Job;
						break;
					case "scannerAdfJam":
					case "scannerAdfDoorOpen":
					case "scannerError":
						alertDetailValue = AlertDetailValue.Scanner;
						break;
					case "reseatMaintenanceCartridge":
					case "replaceMaintenanceCartridge":
					case "maintenanceCartridgeAlmostFull":
					case "maintenanceCartridgeFull":
					case "performPrinterMaintenance":
						alertDetailValue = AlertDetailValue.Cleaner;
						break;
					case "firmwareUpgrade":
						alertDetailValue = AlertDetailValue.Firmware;
						break;
					// Ids not listed keep Unknown.
					default:
						break;
				}
			}

			return alertDetailValue;
		}

		/// <summary>
		/// Checks that a close door or cover printer status alert has known alert details.
		/// </summary>
		/// <param name="notificationId">The alert notification ID.</param>
		/// <param name="alertDetailsId">The details of the alert.</param>
		/// <returns>Returns true or false if the alert is valid.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "pha, reviewed. It is OK")]
		internal bool IsCoverAndIsValidAlert(Tuple<string, AlertDetailValue> notificationId, string alertDetailsId)
		{
		    // Tuple equality compares both items by value, so a fresh instance matches the
		    // dictionary key. Only the printer-status variant needs a known cover; other variants
		    // such as PaperPath or Drawer are not checked here.
		    var closeDoorOrCoverItem = new Tuple<string, AlertDetailValue>("closeDoorOrCover", AlertDetailValue.PrinterStatus);
			// True for every other alert. For this one, the detail must name a cover or door known
			// to alertsDetails, or the alert is dropped.
			return !notificationId.Equals(closeDoorOrCoverItem) || this.alertsDetails.ContainsKey(alertDetailsId);
		}

		/// <summary>
		/// Checks that the opened, full and full-error output-bin alerts carry a known output
		/// device detail; every other alert passes. The warning and full-opened variants are not in
		/// this list and are not checked.
		/// </summary>
		internal bool IsOutPutBinValid(Tuple<string, AlertDetailValue> notificationId, string alertDetailsId)
		{
			// The list is rebuilt on every call. Matching relies on Tuple value equality, not on
			// instance identity.
			var outputBinFullItens = new List<Tuple<string, AlertDetailValue>>
		    {
						new Tuple<string, AlertDetailValue>("outputBinOpened", AlertDetailValue.OutputBin),
						new Tuple<string, AlertDetailValue>("outputBinFull", AlertDetailValue.OutputBin),
						new Tuple<string, AlertDetailValue>("outputBinFullError", AlertDetailValue.OutputBin)
		    };

			// The detail must be a key of alertsDetails, for example "Stacker" or "Basket", or the
			// alert is dropped.
			return (!outputBinFullItens.Any(item => item.Equals(notificationId)) || this.alertsDetails.ContainsKey(alertDetailsId));
		}

		/// <summary>
		/// Check if alert is cover open with only one roll.
		/// </summary>
		/// <param name="alertDetailsId">The alert details of the alert.</param>
		/// <param name="printerSKU">The printer SKU of the printer.</param>
		/// <returns>True if must generate a special alert; otherwise, false.</returns>
		internal bool IsCoverOpenAlertWithOnlyOneRoll(string alertDetailsId, string printerSKU)
		{
		    bool isCoverOpenAlertWithOnlyOneRoll = false;
		    // An empty or null SKU name always gives false.
		    if (!string.IsNullOrEmpty(printerSKU))
			{
		        // The SKU match is an ordinal, case-sensitive prefix test, so any name beginning
		        // with "HP Designjet T920" counts. Both roll covers collapse to the same
		        // single-roll text.
		        isCoverOpenAlertWithOnlyOneRoll = this.alertsDetails.ContainsKey(alertDetailsId) && (alertDetailsId == "roll1Cover" || alertDetailsId == "roll2Cover") && printerSKU.StartsWith("HP Designjet T920", System.StringComparison.Ordinal);
			}

			return isCoverOpenAlertWithOnlyOneRoll;
		}

		/// <summary>
		/// Check if alert id corresponds with the blue lever of the XDM printer.
		/// </summary>
		/// <param name="notificationId">The alert notification ID.</param>
		/// <param name="alertDetailsId">The alert details of the alert.</param>
		/// <param name="rightBlueLever">The overload is on or off.</param>
		/// <returns>Bool if alert id correspond with the blue lever of the XDM printer. </returns>
		internal bool IsAlertBlueLeverXdm(Tuple<string, AlertDetailValue> notificationId, string alertDetailsId, bool rightBlueLever)
		{
		    bool isAlertBlueLeverXdm = false;
		    // A null id or an empty detail always gives false.
		    if (notificationId != null && !string.IsNullOrEmpty(alertDetailsId))
		    {
		        // All four conditions must hold; the model flag alone does not trigger the
		        // blue-lever text.
		        isAlertBlueLeverXdm = this.alertsDetails.ContainsKey(alertDetailsId) && notificationId.Equals(new Tuple<string, AlertDetailValue>("closeCover", AlertDetailValue.PrinterStatus)) && alertDetailsId.Equals("frontLever") && rightBlueLever;
		    }

		    return isAlertBlueLeverXdm;
		}

    /// <summary>
    /// Change the name of the alert according to the printer SKUs.
    /// </summary>
    /// <param name="alertDetailsId">The name of the alert details sent by the gateway.</param>
    /// <param name="printerConfiguration">The printer SKU configuration.</param>
    /// <returns>Returns the alert details name for the printer SKU.</returns>
    internal static string ParseAlertDetailBySku(string alertDetailsId, PrinterSKUConf printerConfiguration)
    {
			// With a null configuration, the detail is returned unchanged.
			string newAlertDetailsId = alertDetailsId;

			if (printerConfiguration != null)
			{
				// Each rename compares the original detail, not the result of an earlier rename,
				// so at most one rename applies. The renamed value must also be a key of
				// alertsDetails to be translated.
				if (printerConfiguration.UIConf.AlertsView.TopCoverSupported && alertDetailsId == "frontWindow")
				{
					newAlertDetailsId = "topDoor";
				}

				// On models with a top stacker, "Stacker" becomes "TopStacker" and is shown with
				// the top stacker text.
				if (printerConfiguration.UIConf.SuppliesView.OutputBinSupportTopStackerType && alertDetailsId == "Stacker")
				{
					newAlertDetailsId = "TopStacker";
				}

				// Only the capitalized "ExternalStacker" is renamed. Lower-case "externalStacker"
				// keeps the high capacity stacker text.
				if (printerConfiguration.UIConf.SuppliesView.OutputBinSupportRearStackerType && alertDetailsId == "ExternalStacker")
				{
					newAlertDetailsId = "RearStacker";
				}
			}

			// A null input is returned as null.
			return newAlertDetailsId;
    }
	}
}
