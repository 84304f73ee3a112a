/*
 * Builds a fixed set of seven mock printers for discovery, each assembled in memory with its own
 * alerts, inks, printheads, media and output bins. Every call returns a new collection.
 * RunQueuesDiscovery first runs the base discovery and then builds the printers. Several printers
 * get their alerts from AlertsMapping.Instance.AlertMappingTranslator, which is given a
 * description chosen by GetAlertDescription from a fixed table of alert ids. Some printheads, inks
 * and alert lists are shared by reference between printers, so a change made through one printer
 * shows on every printer that holds the same object.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

    /// <summary>
    /// DiscoveryMockWithPrinters.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Auxiliary class for testing.")]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "no needed for the momment.")]
    public class DiscoveryMockWithPrinters : DiscoveryMock
    {
        /// <summary>
        /// Collection of alert which needs to have description associated its type.
        /// </summary>
        private Dictionary<string, int> descriptionAlertsCollection = new Dictionary<string, int> { { "closeDoorOrCover", 0 }, { "closeCover", 0 }, { "trayOpen", 0 }, { "cartridgeLow", 1 }, { "cartridgeVeryLow", 1 }, { "replaceCartridgeOut", 1 }, { "cartridgeMissing", 1 }, { "cartridgeFailure", 1 }, { "inkSupplyFailure", 1 }, { "incompatibleConsumable", 1 }, { "expired", 1 }, { "missingPrintHead", 1 }, { "failedPrintHead", 1 }, { "incorrectPrintHead", 1 }, { "replacePrintHead", 1 }, { "reseatPrintHead", 1 }, { "printerError", 1 }, { "carriageSubsystemNearEndOfLife", 1 }, { "wasteMarkerCollectorFull", 1 }, { "cutterNearEndOfLife", 1 }, { "cartridgeExpired", 1 }, { "incompatiblePrintHead", 1 }, { "incorrectCartridge", 1 }, { "unsupportedCartridge", 1 }, { "mediaTooShortToPrint", 1 }, { "outputBinOpened", 0 }, { "outputBinFull", 0 }, { "outputBinFullError", 0 }, { "cartridgeAltered", 1 }, { "inSafeStopMode", 1 }, { "nonHPSupply", 1 }, { "cartridgeNonHP", 1 }, { "cartridgeEmpty", 1 }, { "reseatCartridge", 1 }, { "replaceCartridge", 1 }, { "removePrintHead", 1 }, { "nonHPSupplyDetected", 1 }, { "penChangeOccuring", 1 }, { "trayEmpty", 0 }, { "outputBinFullWarning", 0 }, { "outputBinFullOpened", 0 } }; 

        /// <summary>
        /// Run queues discovery.
        /// </summary>
        /// <param name="printerSKUList">Printer SKU list.</param>
        /// <param name="printerClassDriverList">Printer Class Driver List.</param>
        /// <returns>Discovered Device printers.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "In this case is necessary")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "In this case is necessary")]
        [SuppressMessage("Microsoft.Performance", "CA1809:AvoidExcessiveLocals", Justification = "In this case is necessary")]
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "inkC6", Justification = "In this case will be necessary in future")]
        public override ICollection<DevicePrinter> RunQueuesDiscovery(ICollection<PrinterSKUConf> printerSKUList, ICollection<string> printerClassDriverList)
        {
            // Runs the base discovery first, so its side effects happen before any mock printer is
            // built. Its return value is discarded, and the collection this method returns holds
            // only the printers created below.
            base.RunQueuesDiscovery(printerSKUList, printerClassDriverList);

            // This one printhead instance is added to five printers: T520, T1500, Z6200, Niagara
            // and the T730 mock. Because the object is shared, a change to its fields through any
            // one printer is seen by all five.
            Printhead printhead711 = new Printhead();
            // Label is a bitwise OR of four SuppliesColors values, so a single printhead reports
            // all four colors it serves rather than one.
            printhead711.Label = SuppliesColors.Cyan | SuppliesColors.Magenta | SuppliesColors.Yellow | SuppliesColors.Black;
            printhead711.Name = "711";
            // Status is Failed, so every printer that holds this shared printhead reports a failed
            // printhead.
            printhead711.Status = PrintHeadStatus.Failed;
            printhead711.ExpirationDate = new DateTime(2011, 11, 11);
            // ProductNumber is the literal dash string, not an empty string. Several inks below
            // use the same value.
            printhead711.ProductNumber = "-";

            // Alert list for the T520, later also handed to the T1500, so both printers start from
            // the same alerts. It holds twelve entries and mixes two AlertNotification
            // constructors.
            List<AlertNotification> alerts120 = new List<AlertNotification>();
            // Five-argument form: an id, a description, an empty string, a display text and a
            // severity. The two-argument entries that follow carry only a text and a severity.
            alerts120.Add(new AlertNotification("alertID1", "This is a description example of an alert", string.Empty, "Example of critical notification", Severity.Error));
            alerts120.Add(new AlertNotification("Paper Required", Severity.Warning));
            alerts120.Add(new AlertNotification("Alingment Required", Severity.Warning));
            alerts120.Add(new AlertNotification("Consider updating firmware", Severity.Info));
            alerts120.Add(new AlertNotification("This is an example of two lines notification.", Severity.Warning));
            // From here the five texts above are repeated, so the list contains duplicate texts.
            // This first repeat is built without an id or description, unlike the entry it echoes.
            alerts120.Add(new AlertNotification("Example of critical notification", Severity.Error));
            alerts120.Add(new AlertNotification("Paper Required", Severity.Warning));
            alerts120.Add(new AlertNotification("Alingment Required", Severity.Warning));
            alerts120.Add(new AlertNotification("Consider updating firmware", Severity.Info));
            alerts120.Add(new AlertNotification("This is an example of two lines notification.", Severity.Warning));
            // The last two entries use Error severity, with ids ending in unexpectedTypeInTray and
            // sizeMismatchInTray, and their own description strings.
            alerts120.Add(new AlertNotification("alertID_unexpectedTypeInTray", "This is a description example of an Paper Type Mismatch alert", string.Empty, "Example of critical notification", Severity.Error));
            alerts120.Add(new AlertNotification("alertID_sizeMismatchInTray", "This is a description example of an Paper Size Mismatch alert", string.Empty, "Example of critical notification", Severity.Error));

            // Inks
            List<Ink> inks_cyan_magenta_yellow_black = new List<Ink>();

            // The four T520 inks each take a different status: Working at level 100, LowLevel at
            // 50, Empty at 0 and NonHP at 70.
            Ink inkC = new Ink();
            inkC.ExpirationDate = new DateTime(2011, 11, 11);
            // Names 711 to 714 on these inks reappear on the separate T920 ink objects built
            // further down.
            inkC.Name = "711";
            inkC.Level = 100;
            inkC.Label = SuppliesColors.Cyan;
            inkC.Status = InkStatus.Working;
            inkC.ProductNumber = "CZ13xx";
            // MaxCapacity carries no unit of its own. The unit is the UnitCapacity string set
            // beside it, which differs across these inks: tenthsOfMilliliters, Milliliters, or a
            // dash.
            inkC.MaxCapacity = 278;
            inkC.UnitCapacity = "tenthsOfMilliliters";
            inks_cyan_magenta_yellow_black.Add(inkC);

            Ink inkM = new Ink();
            inkM.ExpirationDate = new DateTime(2011, 11, 11);
            inkM.Name = "712";
            inkM.Level = 50;
            inkM.Label = SuppliesColors.Magenta;
            inkM.Status = InkStatus.LowLevel;
            inkM.ProductNumber = "-";
            inkM.MaxCapacity = 780;
            inkM.UnitCapacity = "tenthsOfMilliliters";
            inks_cyan_magenta_yellow_black.Add(inkM);

            Ink inkY = new Ink();
            inkY.ExpirationDate = new DateTime(2011, 11, 11);
            inkY.Name = "713";
            // Level 0 is paired with InkStatus.Empty by hand. Level and status are set
            // independently, and nothing here derives one from the other.
            inkY.Level = 0;
            inkY.Label = SuppliesColors.Yellow;
            inkY.Status = InkStatus.Empty;
            inkY.ProductNumber = "CZ130A";
            inkY.MaxCapacity = 277;
            inkY.UnitCapacity = "Milliliters";
            inks_cyan_magenta_yellow_black.Add(inkY);

            Ink inkK = new Ink();
            inkK.ExpirationDate = new DateTime(2011, 11, 11);
            inkK.Name = "714";
            inkK.Level = 70;
            inkK.Label = SuppliesColors.Black;
            // Black is marked NonHP but keeps a level of 70, and its UnitCapacity is a dash.
            inkK.Status = InkStatus.NonHP;
            inkK.ProductNumber = "-";
            inkK.MaxCapacity = 276;
            inkK.UnitCapacity = "-";
            inks_cyan_magenta_yellow_black.Add(inkK);

            // T520 is an IP-connected, ready printer with an Ok notification. Its PrinterSKUConf
            // gives LEDM communication, the Sirius-named view configurations, seven boolean flags
            // (five false, then two true), a short model name and DriverType.V3. The last
            // constructor argument is null.
            DevicePrinter devicePrinterT520 = new DevicePrinterMock("HP Designjet T520 24in", "HP Designjet T520 24in LEON", "CQ890A", "CN22M0M00R", "AXP2CN1233BR", "203.0.113.21", ConnectionType.IP, ConnectionStatus.Ready, new Notification("Printer Ready", Severity.Ok), new Collection<AlertNotification>(alerts120), new PrinterSKUConf("HP Designjet T520 24in", "HP Designjet T520 24in", "HP Designjet T520 24-in ePrinter", CommunicationMode.LEDM, new UIConfiguration("HP_Designjet_T520.png", new AdminViewConfSiriusBasic(), new SupportViewConfSirius(), new SuppliesViewConfSirius(), new ColorCenterViewConf(), new AlertsViewConfSirius(false)), false, false, false, false, false, true, true, "T520", DriverType.V3), null);
            // These Add calls depend on the mock constructor leaving Printheads and Medias
            // non-null. Inks, by contrast, is assigned outright further down.
            devicePrinterT520.Printheads.Add(printhead711);
            // Three media entries: a loaded roll, then a sheet and a multisheet entry whose status
            // is None. The last numeric argument differs per entry (24, 8, 10).
            devicePrinterT520.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.Loaded, PrinterMediaType.Roll, "Plain Paper", "2035", 24));
            devicePrinterT520.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.None, PrinterMediaType.Sheet, "HP Universal Heavyweight Coated Paper", "1011", 8));
            devicePrinterT520.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.None, PrinterMediaType.Multisheet, "-", "1012", 10));
            // Assigns the list built above to Inks instead of adding its items to an existing
            // collection.
            devicePrinterT520.Inks = inks_cyan_magenta_yellow_black;

            // Second printhead, used only by the T920. Its Label ORs six colors, including gray,
            // photo black and matte black, matching the six inks that follow.
            Printhead printhead711_cmykgpb = new Printhead();
            printhead711_cmykgpb.Label = SuppliesColors.Cyan | SuppliesColors.Magenta | SuppliesColors.Yellow | SuppliesColors.Gray | SuppliesColors.PhotoBlack | SuppliesColors.MatteBlack;
            printhead711_cmykgpb.Name = "711";
            printhead711_cmykgpb.Status = PrintHeadStatus.Failed;
            printhead711_cmykgpb.ExpirationDate = new DateTime(2011, 11, 11);
            printhead711_cmykgpb.ProductNumber = "-";

            // Six inks for the T920. The cyan, magenta and yellow entries copy the T520's values
            // but are new objects, so they are not shared with the T520.
            List<Ink> insk_cmykgpm = new List<Ink>();

            // Same field values as inkC above, on a separate Ink instance.
            Ink cyan = new Ink();
            cyan.ExpirationDate = new DateTime(2011, 11, 11);
            cyan.Name = "711";
            cyan.Level = 100;
            cyan.Label = SuppliesColors.Cyan;
            cyan.Status = InkStatus.Working;
            cyan.ProductNumber = "CZ13xx";
            cyan.MaxCapacity = 278;
            cyan.UnitCapacity = "tenthsOfMilliliters";
            insk_cmykgpm.Add(cyan);

            Ink magenta = new Ink();
            magenta.ExpirationDate = new DateTime(2011, 11, 11);
            magenta.Name = "712";
            magenta.Level = 50;
            magenta.Label = SuppliesColors.Magenta;
            magenta.Status = InkStatus.LowLevel;
            magenta.ProductNumber = "-";
            magenta.MaxCapacity = 780;
            magenta.UnitCapacity = "tenthsOfMilliliters";
            insk_cmykgpm.Add(magenta);

            Ink yellow = new Ink();
            yellow.ExpirationDate = new DateTime(2011, 11, 11);
            yellow.Name = "713";
            yellow.Level = 0;
            yellow.Label = SuppliesColors.Yellow;
            yellow.Status = InkStatus.Empty;
            yellow.ProductNumber = "CZ130A";
            yellow.MaxCapacity = 277;
            yellow.UnitCapacity = "Milliliters";
            insk_cmykgpm.Add(yellow);

            // Photo black and matte black share every field except Label. Gray repeats yellow's
            // name, product number, capacity and Empty status, but has level 20.
            Ink photoblack = new Ink();
            photoblack.ExpirationDate = new DateTime(2011, 11, 11);
            photoblack.Name = "714";
            photoblack.Level = 40;
            photoblack.Label = SuppliesColors.PhotoBlack;
            photoblack.Status = InkStatus.NonHP;
            photoblack.ProductNumber = "-";
            photoblack.MaxCapacity = 276;
            photoblack.UnitCapacity = "-";
            insk_cmykgpm.Add(photoblack);

            Ink gray = new Ink();
            gray.ExpirationDate = new DateTime(2011, 11, 11);
            gray.Name = "713";
            gray.Level = 20;
            gray.Label = SuppliesColors.Gray;
            gray.Status = InkStatus.Empty;
            gray.ProductNumber = "CZ130A";
            gray.MaxCapacity = 277;
            gray.UnitCapacity = "Milliliters";
            insk_cmykgpm.Add(gray);

            Ink matteblack = new Ink();
            matteblack.ExpirationDate = new DateTime(2011, 11, 11);
            matteblack.Name = "714";
            matteblack.Level = 40;
            matteblack.Label = SuppliesColors.MatteBlack;
            matteblack.Status = InkStatus.NonHP;
            matteblack.ProductNumber = "-";
            matteblack.MaxCapacity = 276;
            matteblack.UnitCapacity = "-";
            insk_cmykgpm.Add(matteblack);
            
            // Empty alert list, which makes the T920 the only printer in the result with no
            // alerts.
            List<AlertNotification> alerts920 = new List<AlertNotification>();

            // T920 is IP-connected and in SleepMode, with a Warning notification to match. Its
            // configuration uses the Atlas-named views and MercuryColorCenterViewConf instead of
            // the Sirius ones. Its boolean flags are true, true, false, true, true, false, false.
            DevicePrinter devicePrinterT920 = new DevicePrinterMock("HP Designjet T920 PS PS3", "HP Designjet T920 PS MERCURY", "CR356A", "XXXXXXXXXXXX", "MY00_15_00.4", "IP(203.0.113.25)", ConnectionType.IP, ConnectionStatus.SleepMode, new Notification("Printer in Sleep Mode", Severity.Warning), new Collection<AlertNotification>(alerts920), new PrinterSKUConf("HP Designjet T920 PS PS3", "HP Designjet T920 PostScript", "HP Designjet T920 36-in PostScript© ePrinter", CommunicationMode.LEDM, new UIConfiguration("MRY_2roll.png", new AdminViewConfAtlasBasic(), new SupportViewConfAtlasBasic(), new SuppliesViewConfAtlasBasic(), new MercuryColorCenterViewConf(), new AlertsViewConfDesignjet(false)), true, true, false, true, true, false, false, "T920", DriverType.V3), null);
            devicePrinterT920.Printheads.Add(printhead711_cmykgpb);
            // Like the T520, the whole six-ink list is assigned rather than added item by item.
            devicePrinterT920.Inks = insk_cmykgpm;
            // Media statuses combine with a bitwise OR, as in Loaded | Ready, so one entry can
            // report several states at once. The third entry is OutOfPaper.
            devicePrinterT920.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.Loaded | PrinterMediaStatus.Ready, PrinterMediaType.Roll, "Bright White Bond Paper", "1010", 24));
            devicePrinterT920.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.Ready, PrinterMediaType.Roll, "HP Universal Heavyweight Coated Paper", "1000", 8));
            devicePrinterT920.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.OutOfPaper, PrinterMediaType.Sheet, "HP Universal Heavyweight Coated Paper", "1011", 8));
            // One ready stacker. The T520, the T120 and the T730 mock get no output bins at all.
            devicePrinterT920.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Ready, OutputBinType.Stacker));

            // Despite its name, this list is attached to the T120 below. The T1500 reuses
            // alerts120 instead.
            List<AlertNotification> alerts1500 = new List<AlertNotification>();
            alerts1500.Add(new AlertNotification("Example of critical notification", Severity.Error));
            alerts1500.Add(new AlertNotification("Paper Required", Severity.Warning));
            alerts1500.Add(new AlertNotification("Alingment Required", Severity.Warning));

            // T120 is the only USB-connected printer here. It is NotReady, with an Error
            // notification, and gets media but no printheads, inks or output bins.
            DevicePrinter devicePrinterT120 = new DevicePrinterMock("HP Designjet T120", "HP Designjet AmpereXL24 HPGL2", "CM115A", "KLW9QAR28N", "MES.0.0.1", "USB", ConnectionType.USB, ConnectionStatus.NotReady, new Notification("Printer Not Ready", Severity.Error), new Collection<AlertNotification>(alerts1500), new PrinterSKUConf("HP Designjet T120", "HP Designjet T120", "HP Designjet T120 24-in ePrinter", CommunicationMode.LEDM, new UIConfiguration("HP_Designjet_T120.png", new AdminViewConfSiriusBasic(), new SupportViewConfSirius(), new SuppliesViewConfSirius(), new ColorCenterViewConf(), new AlertsViewConfSirius(false)), false, false, false, false, false, true, true, "T120", DriverType.V3), null);
            // T120 media: a ready roll with last argument 24, then two entries whose status is
            // None, one roll and one multisheet.
            devicePrinterT120.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.Ready, PrinterMediaType.Roll, "HP Universal Heavyweight Coated Paper", "1011", 24));
            devicePrinterT120.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.None, PrinterMediaType.Roll, "HP Universal Heavyweight Coated Paper", "1000", 8));
            devicePrinterT120.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.None, PrinterMediaType.Multisheet, "HP Universal Heavyweight Coated Paper", "1012", 10));

            /* Devices with two rolls*/
            DevicePrinter devicePrinterT1500 = new DevicePrinterMock("HP Designjet T1500 HPGL2", "HP Designjet T1500 Mercury", "AMP024A", "AMP69666N24", "RBA.0.0.1", "IP(203.0.113.25)", ConnectionType.IP, ConnectionStatus.Ready, new Notification("Printer Ready", Severity.Ok), new Collection<AlertNotification>(alerts120), new PrinterSKUConf("HP Designjet T1500 HPGL2", "HP Designjet T1500", "HP Designjet T1500 36-in ePrinter", CommunicationMode.LEDM, new UIConfiguration("MRY_1roll.png", new AdminViewConfAtlasBasic(), new SupportViewConfAtlasBasic(), new SuppliesViewConfAtlasBasic(), new MercuryColorCenterViewConf(), new AlertsViewConfDesignjet(false)), false, true, true, true, true, false, false, "T1500", DriverType.V3), null);
            // Two media entries: an out-of-paper roll and a loaded, ready sheet.
            devicePrinterT1500.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.OutOfPaper, PrinterMediaType.Roll, "HP Universal Heavyweight Coated Paper", "1011", 24));
            devicePrinterT1500.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.Loaded | PrinterMediaStatus.Ready, PrinterMediaType.Sheet, "HP Universal Heavyweight Coated Paper", "1000", 8));
            // Seven output bins. Stackers come first in the Ready, Full, Error, Attended and Open
            // states, then a ready basket and a ready folder, so this printer carries every
            // OutputBinStatus value used in this method.
            devicePrinterT1500.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Ready, OutputBinType.Stacker));
            devicePrinterT1500.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Full, OutputBinType.Stacker));
            devicePrinterT1500.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Error, OutputBinType.Stacker));
            devicePrinterT1500.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Attended, OutputBinType.Stacker));
            devicePrinterT1500.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Open, OutputBinType.Stacker));
            devicePrinterT1500.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Ready, OutputBinType.Basket));
            devicePrinterT1500.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Ready, OutputBinType.Folder));

            // Shares printhead711 with the other printers. No inks are set for the T1500.
            devicePrinterT1500.Printheads.Add(printhead711);
            /* Devices with two rolls*/

            /* Khan */
            List<AlertNotification> alerts = new List<AlertNotification>();

            // This Z6200 configuration is used only as the context for translating its alert. The
            // printer itself receives a separately built PrinterSKUConf a few lines down. This one
            // uses CommunicationMode.XDM with SuppliesViewConfXDM and KhanColorCenterViewConf.
            PrinterSKUConf printerSKUConf = new PrinterSKUConf("HP Designjet Z6200 42in HPGL2", "HP Designjet Z6200 42in Photo", "HP DesignJet Z6200 42in Photo", CommunicationMode.XDM, new UIConfiguration("Khan.png", new AdminViewConfAtlasBasic(), new SupportViewConfAtlasBasic(), new SuppliesViewConfXDM(), new KhanColorCenterViewConf(), new AlertsViewConfDesignjet(false)), false, true, true, false, false, false, false, "Z6200", DriverType.V3);

            // Translates a mock alert into an AlertNotification. The call takes the id paired with
            // a detail category, the text from GetAlertDescription, a severity, the
            // ILiteralStringLocator resolved from ServiceLocator on each call, and the SKU
            // configuration. cartridgeLow maps to 1 in the description table, so the text passed
            // here is the mock alert's Name.
            AlertNotification cartridgeLowAlert = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("cartridgeLow", AlertDetailValue.InkCartridge), this.GetAlertDescription(new PrinterAlertMock("cartridgeLow", "MK cartridge is low on ink", "MatteBlack", "inkCartridge")), Severity.Warning, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConf);
            alerts.Add(cartridgeLowAlert);

            // Z6200 printer holding the single translated alert. Its own PrinterSKUConf differs
            // from printerSKUConf above in the casing of the third string and in the fifth boolean
            // flag.
            DevicePrinter devicePrinterZ6200 = new DevicePrinterMock("HP Designjet Z6200 42in HPGL2", "HP Designjet Z6200 42in HPGL2(203.0.113.148)", "F203582H", "AMT553354N78", "KHN_02_00_03.1", "IP(203.0.113.148)", ConnectionType.IP, ConnectionStatus.Ready, new Notification("Printer Ready", Severity.Ok), new Collection<AlertNotification>(alerts), new PrinterSKUConf("HP Designjet Z6200 42in HPGL2", "HP Designjet Z6200 42in Photo", "HP Designjet Z6200 42in Photo", CommunicationMode.XDM, new UIConfiguration("Khan.png", new AdminViewConfAtlasBasic(), new SupportViewConfAtlasBasic(), new SuppliesViewConfXDM(), new KhanColorCenterViewConf(), new AlertsViewConfDesignjet(false)), false, true, true, false, true, false, false, "Z6200", DriverType.V3), null);
            // Same media setup as the T1500: an out-of-paper roll and a loaded, ready sheet.
            devicePrinterZ6200.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.OutOfPaper, PrinterMediaType.Roll, "HP Universal Heavyweight Coated Paper", "1011", 24));
            devicePrinterZ6200.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.Loaded | PrinterMediaStatus.Ready, PrinterMediaType.Sheet, "HP Universal Heavyweight Coated Paper", "1000", 8));
            // Seven output bins in the same order and states as the T1500.
            devicePrinterZ6200.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Ready, OutputBinType.Stacker));
            devicePrinterZ6200.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Full, OutputBinType.Stacker));
            devicePrinterZ6200.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Error, OutputBinType.Stacker));
            devicePrinterZ6200.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Attended, OutputBinType.Stacker));
            devicePrinterZ6200.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Open, OutputBinType.Stacker));
            devicePrinterZ6200.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Ready, OutputBinType.Basket));
            devicePrinterZ6200.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Ready, OutputBinType.Folder));

            devicePrinterZ6200.Printheads.Add(printhead711);
            /* Khan */

            /* Niagara LE */
            List<AlertNotification> alertsMockNiagara = new List<AlertNotification>();

            // This Niagara configuration is passed to every alert translation below and to the
            // printer itself, so alerts and printer share one object. It is the only configuration
            // here with AdminViewConfAtlasMFP, SuppliesViewConfPageWide and
            // AlertsViewConfPageWide.
            PrinterSKUConf printerSKUConfNiagara = new PrinterSKUConf("HP PageWide XL 5000 MFP HPGL2", "HP PageWide XL 5000 MFP", "HP PageWide XL 5000 MFP", CommunicationMode.LEDM, new UIConfiguration("Niagara LE.png", new AdminViewConfAtlasMFP(), new SupportViewConfAtlasBasic(), new SuppliesViewConfPageWide(), new NiagaraColorCenterViewConf(), new AlertsViewConfPageWide()), false, true, true, true, true, false, false, "PageWideXL5000", DriverType.V3);

            // cartridgeLow maps to 1, so the description is the mock alert's Name. The
            // InkCartridge category travels with it.
            AlertNotification cartridgeLowAlertNiagara = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("cartridgeLow", AlertDetailValue.InkCartridge), this.GetAlertDescription(new PrinterAlertMock("cartridgeLow", "MK cartridge is low on ink", "MatteBlack", "inkCartridge")), Severity.Warning, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);            
            // closeDoorOrCover maps to 0, so for each door alert GetAlertDescription returns the
            // mock alert's Type when it is not null and falls back to Name otherwise. The six door
            // alerts differ only in their mock strings and detail category.
            AlertNotification closeDoorFrontNiagara = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("closeDoorOrCover", AlertDetailValue.PrinterStatus), this.GetAlertDescription(new PrinterAlertMock("closeDoorOrCover", "phaDoor open", "phaDoor", "phaDoor")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification closeDoorRearNiagara = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("closeDoorOrCover", AlertDetailValue.PrinterStatus), this.GetAlertDescription(new PrinterAlertMock("closeDoorOrCover", "rearDoor open", "rearDoor", "rearDoor")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            // This one uses AlertDetailValue.Drawer, unlike the PrinterStatus category used for
            // the front, rear, left and ADF cover doors.
            AlertNotification closeDoorTopNiagara = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("closeDoorOrCover", AlertDetailValue.Drawer), this.GetAlertDescription(new PrinterAlertMock("closeDoorOrCover", "Drawer N", "Drawer3", "Drawer3")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification closeDoorLeftNiagara = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("closeDoorOrCover", AlertDetailValue.PrinterStatus), this.GetAlertDescription(new PrinterAlertMock("closeDoorOrCover", "leftDoor open", "leftDoor", "leftDoor")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification closeDoorAdfCoverNiagara = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("closeDoorOrCover", AlertDetailValue.PrinterStatus), this.GetAlertDescription(new PrinterAlertMock("closeDoorOrCover", "ADFCover open", "ADFCover", "ADFCover")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            // JamDoorDrawer category. The T730 mock uses the same category for its top-door alert.
            AlertNotification closeDoorJamDrawerNiagara = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("closeDoorOrCover", AlertDetailValue.JamDoorDrawer), this.GetAlertDescription(new PrinterAlertMock("closeDoorOrCover", "JamDoorDrawer N", "JamDoorDrawer3", "JamDoorDrawer3")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);

            // cartridgeEmpty maps to 1, so these four LabelCartridge alerts take the Name text.
            // They differ only in the third mock argument: Stacker, Folder, Basket and
            // externalStacker.
            AlertNotification cartridgeEmptyStacker = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("cartridgeEmpty", AlertDetailValue.LabelCartridge), this.GetAlertDescription(new PrinterAlertMock("cartridgeEmpty", "cartridgeEmpty out of tabs", "Stacker", "labelCartridge")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification cartridgeEmptyFolder = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("cartridgeEmpty", AlertDetailValue.LabelCartridge), this.GetAlertDescription(new PrinterAlertMock("cartridgeEmpty", "cartridgeEmpty out of tabs", "Folder", "labelCartridge")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification cartridgeEmptyBasket = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("cartridgeEmpty", AlertDetailValue.LabelCartridge), this.GetAlertDescription(new PrinterAlertMock("cartridgeEmpty", "cartridgeEmpty out of tabs", "Basket", "labelCartridge")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification cartridgeEmptyEXternalStacker = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("cartridgeEmpty", AlertDetailValue.LabelCartridge), this.GetAlertDescription(new PrinterAlertMock("cartridgeEmpty", "cartridgeEmpty out of tabs", "externalStacker", "labelCartridge")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
           
            // Output-bin alerts come in four groups: FullOpened, FullError, Full and FullWarning.
            // Each group is repeated for Stacker, Folder, Basket and externalStacker. All four ids
            // map to 0, so a non-null Type is preferred over Name.
            AlertNotification outputBinFullOpenedStacker = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("outputBinFullOpened", AlertDetailValue.OutputBin), this.GetAlertDescription(new PrinterAlertMock("outputBinFullOpened", "outputBinFullOpened out of tabs", "Stacker", "Stacker")), Severity.Warning, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification outputBinFullOpenedFolder = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("outputBinFullOpened", AlertDetailValue.OutputBin), this.GetAlertDescription(new PrinterAlertMock("outputBinFullOpened", "outputBinFullOpened out of tabs", "Folder", "Folder")), Severity.Warning, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification outputBinFullOpenedBasket = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("outputBinFullOpened", AlertDetailValue.OutputBin), this.GetAlertDescription(new PrinterAlertMock("outputBinFullOpened", "outputBinFullOpened out of tabs", "Basket", "Basket")), Severity.Warning, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification outputBinFullOpenedEXternalStacker = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("outputBinFullOpened", AlertDetailValue.OutputBin), this.GetAlertDescription(new PrinterAlertMock("outputBinFullOpened", "outputBinFullOpened out of tabs", "externalStacker", "externalStacker")), Severity.Warning, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
 
            // The FullError group uses Error severity. The FullOpened, Full and FullWarning groups
            // use Warning.
            AlertNotification outputBinFullErrorStacker = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("outputBinFullError", AlertDetailValue.OutputBin), this.GetAlertDescription(new PrinterAlertMock("outputBinFullError", "outputBinFullError out of tabs", "Stacker", "Stacker")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification outputBinFullErrorFolder = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("outputBinFullError", AlertDetailValue.OutputBin), this.GetAlertDescription(new PrinterAlertMock("outputBinFullError", "outputBinFullError out of tabs", "Folder", "Folder")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification outputBinFullErrorBasket = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("outputBinFullError", AlertDetailValue.OutputBin), this.GetAlertDescription(new PrinterAlertMock("outputBinFullError", "outputBinFullError out of tabs", string.Empty, "Basket")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification outputBinFullErrorEXternalStacker = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("outputBinFullError", AlertDetailValue.OutputBin), this.GetAlertDescription(new PrinterAlertMock("outputBinFullError", "outputBinFullError out of tabs", "externalStacker", "externalStacker")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);

            AlertNotification outputBinFullStacker = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("outputBinFull", AlertDetailValue.OutputBin), this.GetAlertDescription(new PrinterAlertMock("outputBinFull", "outputBinFull out of tabs", "Stacker", "Stacker")), Severity.Warning, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification outputBinFullFolder = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("outputBinFull", AlertDetailValue.OutputBin), this.GetAlertDescription(new PrinterAlertMock("outputBinFull", "outputBinFull out of tabs", "Folder", "Folder")), Severity.Warning, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification outputBinFullBasket = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("outputBinFull", AlertDetailValue.OutputBin), this.GetAlertDescription(new PrinterAlertMock("outputBinFull", "outputBinFull out of tabs", "Basket", "Basket")), Severity.Warning, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification outputBinFullEXternalStacker = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("outputBinFull", AlertDetailValue.OutputBin), this.GetAlertDescription(new PrinterAlertMock("outputBinFull", "outputBinFull out of tabs", "externalStacker", "externalStacker")), Severity.Warning, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);

            AlertNotification outputBinFullWarningStacker = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("outputBinFullWarning", AlertDetailValue.OutputBin), this.GetAlertDescription(new PrinterAlertMock("outputBinFullWarning", "outputBinFullWarning out of tabs", "Stacker", "Stacker")), Severity.Warning, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification outputBinFullWarningFolder = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("outputBinFullWarning", AlertDetailValue.OutputBin), this.GetAlertDescription(new PrinterAlertMock("outputBinFullWarning", "outputBinFullWarning out of tabs", "Folder", "Folder")), Severity.Warning, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification outputBinFullWarningBasket = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("outputBinFullWarning", AlertDetailValue.OutputBin), this.GetAlertDescription(new PrinterAlertMock("outputBinFullWarning", "outputBinFullWarning out of tabs", "Basket", "Basket")), Severity.Warning, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
            AlertNotification outputBinFullWarningEXternalStacker = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("outputBinFullWarning", AlertDetailValue.OutputBin), this.GetAlertDescription(new PrinterAlertMock("outputBinFullWarning", "outputBinFullWarning out of tabs", "externalStacker", "externalStacker")), Severity.Warning, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);
          
            // trayEmpty maps to 0, so Type is preferred when it is not null. Its detail category
            // is PaperPath.
            AlertNotification trayEmpty = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("trayEmpty", AlertDetailValue.PaperPath), this.GetAlertDescription(new PrinterAlertMock("trayEmpty", "No paper load", "trayEmpty", "trayEmpty")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);

            // unsupportedCartridge maps to 1, so the description is Name. Its category is Ink
            // rather than InkCartridge.
            AlertNotification errorUnsupportedCartridge = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("unsupportedCartridge", AlertDetailValue.Ink), this.GetAlertDescription(new PrinterAlertMock("unsupportedCartridge", "MK cartridge error.", "MatteBlack", "ink")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfNiagara);

            // Adds the translated alerts in a fixed order, 29 in all: cartridge low, six doors,
            // four label cartridges, sixteen output-bin alerts, tray empty and unsupported
            // cartridge.
            alertsMockNiagara.Add(cartridgeLowAlertNiagara);
            alertsMockNiagara.Add(closeDoorFrontNiagara);
            alertsMockNiagara.Add(closeDoorRearNiagara);
            alertsMockNiagara.Add(closeDoorTopNiagara);
            alertsMockNiagara.Add(closeDoorLeftNiagara);
            alertsMockNiagara.Add(closeDoorAdfCoverNiagara);
            alertsMockNiagara.Add(closeDoorJamDrawerNiagara);
            alertsMockNiagara.Add(cartridgeEmptyStacker);
            alertsMockNiagara.Add(cartridgeEmptyFolder);
            alertsMockNiagara.Add(cartridgeEmptyBasket);
            alertsMockNiagara.Add(cartridgeEmptyEXternalStacker);
            alertsMockNiagara.Add(outputBinFullOpenedStacker);
            alertsMockNiagara.Add(outputBinFullOpenedFolder);
            alertsMockNiagara.Add(outputBinFullOpenedBasket);
            alertsMockNiagara.Add(outputBinFullOpenedEXternalStacker);
            alertsMockNiagara.Add(outputBinFullErrorStacker);
            alertsMockNiagara.Add(outputBinFullErrorFolder);
            alertsMockNiagara.Add(outputBinFullErrorBasket);
            alertsMockNiagara.Add(outputBinFullErrorEXternalStacker);
            alertsMockNiagara.Add(outputBinFullStacker);
            alertsMockNiagara.Add(outputBinFullFolder);
            alertsMockNiagara.Add(outputBinFullBasket);
            alertsMockNiagara.Add(outputBinFullEXternalStacker);
            alertsMockNiagara.Add(outputBinFullWarningStacker);
            alertsMockNiagara.Add(outputBinFullWarningFolder);
            alertsMockNiagara.Add(outputBinFullWarningBasket);
            alertsMockNiagara.Add(outputBinFullWarningEXternalStacker);
            alertsMockNiagara.Add(trayEmpty);
            alertsMockNiagara.Add(errorUnsupportedCartridge);

            // Niagara printer built directly with printerSKUConfNiagara, the same object its
            // alerts were translated against, and a wrapper over the 29 alerts.
            DevicePrinter devicePrinterNiagara = new DevicePrinterMock("HP PageWide XL 8000 HPGL2", "HP PageWide XL 8000 HPGL2(203.0.113.150)", "N4563551O", "5538605452084433", "NGR_00_51_00.2", "IP(203.0.113.150)", ConnectionType.IP, ConnectionStatus.Ready, new Notification("Printer Ready", Severity.Ok), new Collection<AlertNotification>(alertsMockNiagara), printerSKUConfNiagara, null);

            // Printhead with NonHP status, shared between the Niagara and the T730 mock.
            Printhead printhead511 = new Printhead();
            printhead511.Label = SuppliesColors.Cyan | SuppliesColors.Magenta | SuppliesColors.Yellow | SuppliesColors.Black; // HpNiagara
            printhead511.Name = "511";
            printhead511.Status = PrintHeadStatus.NonHP;
            printhead511.ExpirationDate = new DateTime(2011, 11, 11);
            printhead511.ProductNumber = "-";

            Printhead printheadMock711 = new Printhead();
            // Label ORs Black, Blue, B1 and B2. This printhead is attached only to the Niagara.
            printheadMock711.Label = SuppliesColors.Black | SuppliesColors.Blue | SuppliesColors.B1 | SuppliesColors.B2;
            printheadMock711.Name = "xxxx";
            printheadMock711.Status = PrintHeadStatus.Failed;
            printheadMock711.ExpirationDate = new DateTime(2011, 11, 11);
            printheadMock711.ProductNumber = "-";

            // Niagara inks use object initializers and set fields the earlier inks leave unset:
            // ConsumableType, Station (1 to 6) and WarrantyStatus. The cyan, first black, yellow
            // and first magenta objects are also added to the T730 mock, so those four are shared.
            Ink inkCNiagara = new Ink() { Label = SuppliesColors.Cyan, Status = InkStatus.NonHP, ExpirationDate = new DateTime(2011, 11, 11), ConsumableType = SupplyType.InkCartridge, Level = 80, MaxCapacity = 775, Name = "HP 831", ProductNumber = "Cyan", Station = 1, UnitCapacity = "mililiters", WarrantyStatus = WarrantyStatus.NotOnWarranty };
            Ink inkBNiagara = new Ink() { Label = SuppliesColors.Black, Status = InkStatus.Working, ExpirationDate = new DateTime(2011, 11, 11), ConsumableType = SupplyType.InkCartridge, Level = 80, MaxCapacity = 775, Name = "HP 831", ProductNumber = "Black", Station = 2, UnitCapacity = "mililiters", WarrantyStatus = WarrantyStatus.OnWarranty };
            Ink inkYNiagara = new Ink() { Label = SuppliesColors.Yellow, Status = InkStatus.Working, ExpirationDate = new DateTime(2011, 11, 11), ConsumableType = SupplyType.InkCartridge, Level = 40, MaxCapacity = 775, Name = "HP 831", ProductNumber = "Yellow", Station = 3, UnitCapacity = "mililiters", WarrantyStatus = WarrantyStatus.NotOnWarranty }; 
            // A second Black-labelled ink at station 4 with level 20, so the Niagara holds two
            // black inks at different levels.
            Ink inkJNiagara = new Ink() { Label = SuppliesColors.Black, Status = InkStatus.Working, ExpirationDate = new DateTime(2011, 11, 11), ConsumableType = SupplyType.InkCartridge, Level = 20, MaxCapacity = 775, Name = "HP 831", ProductNumber = "Black", Station = 4, UnitCapacity = "mililiters", WarrantyStatus = WarrantyStatus.OnWarranty };
            // Magenta at station 5 is in SafeStopMode. The second magenta at station 6 is Working
            // with level 60.
            Ink inkMNiagara = new Ink() { Label = SuppliesColors.Magenta, Status = InkStatus.SafeStopMode, ExpirationDate = new DateTime(2011, 11, 11), ConsumableType = SupplyType.InkCartridge, Level = 20, MaxCapacity = 775, Name = "HP 831", ProductNumber = "Magenta", Station = 5, UnitCapacity = "mililiters", WarrantyStatus = WarrantyStatus.OnWarranty };
            Ink inkM1Niagara = new Ink() { Label = SuppliesColors.Magenta, Status = InkStatus.Working, ExpirationDate = new DateTime(2012, 10, 5), ConsumableType = SupplyType.InkCartridge, Level = 60, MaxCapacity = 775, Name = "HP 831", ProductNumber = "Magenta", Station = 6, UnitCapacity = "mililiters", WarrantyStatus = WarrantyStatus.OnWarranty };
            // Two ink system kits, a cleaner and a collection unit, each with Level equal to
            // MaxCapacity at 4000. The collection unit is marked NonHP.
            InkSysKit cleanerNiagara = new InkSysKit() { InkType = SupplyType.Cleaner, Status = InkStatus.Working, Level = 4000, MaxCapacity = 4000, Name = "-" };
            InkSysKit collectionUnitNiagara = new InkSysKit() { InkType = SupplyType.InkCollectionUnit, Status = InkStatus.NonHP, Level = 4000, MaxCapacity = 4000, Name = "-" };

            devicePrinterNiagara.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.OutOfPaper, PrinterMediaType.Roll, "HP Universal Heavyweight Coated Paper", "1011", 24));
            // The second media entry uses Coloured Paper, which no other printer here has.
            devicePrinterNiagara.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.Loaded | PrinterMediaStatus.Ready, PrinterMediaType.Sheet, "Coloured Paper", "1200", 8));
            devicePrinterNiagara.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Ready, OutputBinType.Stacker));
            // Five bin types in Ready, Full, Error, Attended and Ready states. HighCapacityStacker
            // and GenericAccessory appear on no other printer.
            devicePrinterNiagara.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Full, OutputBinType.HighCapacityStacker));
            devicePrinterNiagara.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Error, OutputBinType.Folder));
            devicePrinterNiagara.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Attended, OutputBinType.Basket));
            devicePrinterNiagara.OutputBins.Add(new PrinterOutputBinStatusMock(OutputBinStatus.Ready, OutputBinType.GenericAccessory));

            // Three printheads in this order: the shared printhead711, printheadMock711, and the
            // shared printhead511.
            devicePrinterNiagara.Printheads.Add(printhead711);
            devicePrinterNiagara.Printheads.Add(printheadMock711);
            devicePrinterNiagara.Printheads.Add(printhead511);

            // Inks are added to the existing collection rather than replacing it. The trailing
            // comments record each ink's Level.
            devicePrinterNiagara.Inks.Add(inkCNiagara);  // 80
            devicePrinterNiagara.Inks.Add(inkBNiagara);  // 80
            devicePrinterNiagara.Inks.Add(inkYNiagara);  // 40
            devicePrinterNiagara.Inks.Add(inkJNiagara);  // 20
            devicePrinterNiagara.Inks.Add(inkMNiagara);  // 20
            devicePrinterNiagara.Inks.Add(inkM1Niagara); // 60
            // InkSysKits is filled only on this printer.
            devicePrinterNiagara.InkSysKits.Add(cleanerNiagara);
            devicePrinterNiagara.InkSysKits.Add(collectionUnitNiagara);

            /* MFP */
            List<AlertNotification> alertsMock730 = new List<AlertNotification>();

            // T730 configuration, shared by its two alerts and the printer. It uses LEDM, the
            // Sirius-named views, and flags that are five false, one true, one false.
            PrinterSKUConf printerSKUConfMock730 = new PrinterSKUConf("HP DesignJet T730 HPGL2", "HP DesignJet T730", "HP PageWide XL 5000 MFP", CommunicationMode.LEDM, new UIConfiguration("HP DesignJet T730.png", new AdminViewConfSiriusBasic(), new SupportViewConfSirius(), new SuppliesViewConfSirius(), new ColorCenterViewConf(), new AlertsViewConfSirius(false)), false, false, false, false, false, true, false, "T730", DriverType.V3);

            // Top-door alert in the JamDoorDrawer category. closeDoorOrCover maps to 0, so its
            // description is the mock's Type if it is not null, otherwise Name.
            AlertNotification closeDoorTopMock730 = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("closeDoorOrCover", AlertDetailValue.JamDoorDrawer), this.GetAlertDescription(new PrinterAlertMock("closeDoorOrCover", "JamDoorDrawer N", string.Empty, "topDoor")), Severity.Error, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfMock730);
            // inSafeStopMode maps to 1, so the description is the mock alert's Name. Its severity
            // is Warning.
            AlertNotification inSafeStopModeMock730 = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>("inSafeStopMode", AlertDetailValue.InkCartridge), this.GetAlertDescription(new PrinterAlertMock("inSafeStopMode", "Incompatible cartridge", "Magenta", "inkCartridge")), Severity.Warning, ServiceLocator.GetService<ILiteralStringLocator>(), printerSKUConfMock730);

            alertsMock730.Add(closeDoorTopMock730);
            alertsMock730.Add(inSafeStopModeMock730);

            // Uses the same third to sixth string arguments as the T520, but with its own
            // two-alert list and configuration.
            DevicePrinter devicePrinterMock730 = new DevicePrinterMock("HP DesignJet T730", "HP DesignJet T730 LEON", "CQ890A", "CN22M0M00R", "AXP2CN1233BR", "203.0.113.21", ConnectionType.IP, ConnectionStatus.Ready, new Notification("Printer Ready", Severity.Ok), new Collection<AlertNotification>(alertsMock730), printerSKUConfMock730, null);

            devicePrinterMock730.Printheads.Add(printhead711);
            devicePrinterMock730.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.Loaded, PrinterMediaType.Roll, "Plain Paper", "2035", 24));
            devicePrinterMock730.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.None, PrinterMediaType.Sheet, "HP Universal Heavyweight Coated Paper", "1011", 8));
            devicePrinterMock730.Medias.Add(new PrinterMediaMock(PrinterMediaStatus.None, PrinterMediaType.Multisheet, "-", "1012", 10));
            // These are the same Ink objects the Niagara holds, not copies, so a change made
            // through either printer is seen on both.
            devicePrinterMock730.Inks.Add(inkCNiagara); 
            devicePrinterMock730.Inks.Add(inkBNiagara); 
            devicePrinterMock730.Inks.Add(inkYNiagara);
            devicePrinterMock730.Inks.Add(inkMNiagara);
            // printhead511 is added after printhead711, so this printer holds two shared
            // printheads.
            devicePrinterMock730.Printheads.Add(printhead511);

            // Returns a fresh collection of the seven printers in the order they were built.
            return new Collection<DevicePrinter> { devicePrinterT520, devicePrinterT920, devicePrinterT120, devicePrinterT1500,  devicePrinterZ6200, devicePrinterNiagara, devicePrinterMock730};
        }

        /// <summary>
        /// Picks which text of a mock alert becomes the description handed to
        /// AlertMappingTranslator. The alert must be non-null, have a non-empty AlertId, and that
        /// id must be a key of descriptionAlertsCollection; otherwise the result is an empty
        /// string. That table, which this class only reads, maps each listed id to 0 or 1.
        /// </summary>
        public string GetAlertDescription(PrinterAlertMock alert)
        {
            string description = string.Empty;
            // The Dictionary uses the default string comparer, so ids match case-sensitively:
            // "closeDoorOrCover" is found, but "CloseDoorOrCover" is not. An unlisted id such as
            // "paperJam" yields an empty string.
            if (alert != null && !string.IsNullOrEmpty(alert.AlertId) && this.descriptionAlertsCollection.ContainsKey(alert.AlertId))
            {
                // A 0 entry prefers Description.Type, and a 1 entry always takes Description.Name.
                // For example, "outputBinFull" maps to 0, so a non-null Type is returned, with
                // Name used only if Type is null. "cartridgeEmpty" maps to 1, so Name is returned
                // even when Type is set.
                description = descriptionAlertsCollection[alert.AlertId] == 0 && alert.Description.Type != null ? alert.Description.Type : alert.Description.Name;
            }

            // Type is chosen only when it is not null, so a null here can only come from Name. The
            // coalesce turns that into an empty string, so callers never receive null.
            return description ?? string.Empty;
        }
    }
}
