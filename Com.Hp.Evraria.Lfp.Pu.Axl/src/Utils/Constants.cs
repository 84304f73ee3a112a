using System.Diagnostics.CodeAnalysis;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    /// Constants class.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Resource path constant
        /// </summary>
        public const string ResourcePathConst = "/Resources/";

        /// <summary>
        /// Images path constant
        /// </summary>
        public const string ImagesPathConst = ResourcePathConst + "pics/";

        /// <summary>
        /// Printer opacity when printer is not available constant
        /// </summary>
        public const double OpacityPrinterNotAvailable = 0.4;

        /// <summary>
        /// Printer opacity when printer is available constant
        /// </summary>
        public const double OpacityPrinterAvailable = 1.0;

        /// <summary>
        /// Overview tab label constant
        /// </summary>
        public const string OverviewTabLabel = "Overview";

        /// <summary>
        /// Supplies tab label constant
        /// </summary>
        public const string SuppliesTabLabel = "Supplies";

        /// <summary>
        /// Support tab label constant
        /// </summary>
        public const string SupportTabLabel = "Support";

        /// <summary>
        /// admin tab label constant
        /// </summary>
        public const string AdminTabLabel = "Admin";

        /// <summary>
        /// Color dashboard tab label constant
        /// </summary>
        public const string ColorCenterTabLabel = "Color Center";

        /// <summary>
        /// Job Center tab
        /// </summary>
        public const string JobCenterTabLabel = "Job Center";

        /// <summary>
        /// Url path base constant
        /// </summary>
        public const string UrlPathBase = "http://www.vendor.example/go/";

        /// <summary>
        /// Url path for printer solutions information
        /// </summary>
        public const string UrlPathPrinterSolutionInfo =
             "http://www.vendor.example/go/proactivesupport/privacy/";
        
        /// <summary>
        /// path for printer solutions information
        /// </summary>
        public const string UrlPathInfoPrivacyPolicy =
             "http://welcome.vendor.example/country/";

        /// <summary>
        /// Url path privacy constant
        /// </summary>
        public const string UrlPathPrivacy = "/privacy.html";

        /// <summary>
        /// Url path support constant
        /// </summary>
        public const string UrlPathSupport = "/support";

        /// <summary>
        /// Url path software constant
        /// </summary>
        public const string UrlPathSoftware = "/software";

        /// <summary>
        /// Url path supplies constant
        /// </summary>
        public const string UrlPathSupplies = "/supplies";

        /// <summary>
        /// Url path short constant
        /// </summary>
        public const string UrlPathShort = "http://";

        /// <summary>
        /// Url HTTP secure constant
        /// </summary>
        public const string UrlHttpSecure = "https://";

        /// <summary>
        /// Slash constant
        /// </summary>
        public const string SlashSimple = "/";

        /// <summary>
        /// Unknown element (using dashes) constant
        /// </summary>
        public const string UnknownDashes = "-";

        /// <summary>
        /// Double unknown element (using dashes) constant
        /// </summary>
        public const string DoubleUnknownDashes = UnknownDashes + UnknownDashes;

        /// <summary>
        /// Constant to be used when string contain Down dashes
        /// </summary>
        public const string DownDashes = "_";

        /// <summary>
        /// Constant to be used when string need to be separated by hyphens
        /// </summary>
        public const string StringsSeparator = " - ";

        /// <summary>
        /// Greater than symbol "&gt;" constant
        /// </summary>
        public const string StringGreaterThan = ">";

        /// <summary>
        /// Question mark "?" constant
        /// </summary>
        public const string QuestionMark = "?";

        /// <summary>
        /// Ampersand symbol "&amp;" constant
        /// </summary>
        public const string Ampersand = "&";

        /// <summary>
        /// Percentage symbol "%" constant
        /// </summary>
        public const string Percentage = "%";

        /// <summary>
        /// Milliseconds to wait before updating printer configuration
        /// </summary>
        public const int DeviceUpdateTimeout = 3000000;

        /// <summary>
        /// Sleep time between Evraria.Jobs status requests
        /// </summary>
        public const int PrintheadJobsSleepTime = 10;

        /// <summary>
        /// AmpereXL printhead number name constant
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", 
        "SA1650:ElementDocumentationMustBeSpelledCorrectly",
        Justification = "ConsumableSelectibilityNumber has ben reviewed. It is OK")]
        public const string PrintheadNumberNameAmpereXL = "711";

        /// <summary>
        /// Location of the ConsumablesTree.xml file
        /// </summary>
        public const string ConsumablesTreeXml = "/DevMgmt/ConsumableConfigDyn.xml";

        /// <summary>
        /// Location of the ProductUsageTree.xml file
        /// </summary>
        public const string ProductUsageTreeXml = "/DevMgmt/ProductUsageDyn.xml";

        /// <summary>
        /// Location of the ProductConfigTree.xml file
        /// </summary>
        public const string ProductConfigTreeXml = "/DevMgmt/ProductConfigDyn.xml";

        /// <summary>
        /// Default message for LED-M Radar
        /// </summary>
        public const string DefaultRadarLEDMTree = "/DevMgmt/ProductLogsDyn.xml";

        /// <summary>
        /// Location of the ProductStatusTree.xml file
        /// </summary>
        public const string ProductStatusTreeXml = "/DevMgmt/ProductStatusDyn.xml";

        /// <summary>
        /// Location of the MediaHandlingDyn.xml
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", 
            MessageId = "Dyn",
            Justification = "The spelling is correct")]
        public const string MediaHandlingDynTreeXml = "/DevMgmt/MediaHandlingDyn.xml";

        /// <summary>
        /// Brand HP constant
        /// </summary>
        public const string BrandHP = "HP";

        /// <summary>
        /// Type printhead constant
        /// </summary>
        public const string PrintheadType = "printhead";

        /// <summary>
        /// Type ink constant
        /// </summary>
        public const string InkType = "ink";

        /// <summary>
        /// Milliliters abbreviation constant
        /// </summary>
        public const string MillilitersAbbreviation = " ml";

        /// <summary>
        /// Millimeter abbreviation constant
        /// </summary>
        public const string MillimetersAbbreviation = " mm";

        /// <summary>
        /// Null date constant
        /// </summary>
        public const string NullDate = "1001-01-01";

        /// <summary>
        /// Default date as it is returned by the printer
        /// </summary>
        public const string DefaultDate = "1970-01-01";

        /// <summary>
        /// Null date constant
        /// </summary>
        public const string NullDateOneYear = "0001-01-01";

        /// <summary>
        /// HP Consumable selectivity number first 3 characters constant
        /// </summary>
        public const string HPConsumableSelectivityNumberPrefix = BrandHP + " ";

        /// <summary>
        /// Firmware extension constant
        /// </summary>
        public const string ExtensionFirmware = "ful*";

        /// <summary>
        /// AmpereXL firmware prefix
        /// </summary>
        public const string PrefixAmpereXLFirmware = "AX";

        /// <summary>
        /// AmpereXL plush firmware prefix
        /// </summary>
        public const string PrefixAmpereXLPlushFirmware = "AP";

        /// <summary>
        /// Atlas firmware extension constant
        /// </summary>
        public const string ExtensionFirmwareAtlas = "fmw";

        /// <summary>
        /// ICC profiles extension constant
        /// </summary>
        public const string ExtensionIccProfiles = "icc";

        /// <summary>
        /// Supported ICC Profiles extension constant
        /// </summary>
        public const string SupportedExtensionsIccProfiles = ExtensionIccProfiles + ";" + "icm";

        /// <summary>
        /// Constant with current HP copyright text
        /// </summary>
        public const string CopyrightHP = @"© Copyright 2022 HP Development Company, L.P.";

        /// <summary>
        /// Port to be used for the firmware upgrade
        /// </summary>
        public const int FirmwareUpgradePort = 9100;

        /// <summary>
        /// Firmware upgrade timeout (1 minute)
        /// </summary>
        public const int FirmwareUpgradeTimeout = 60 * 1000000; // 1 minute

        /// <summary>
        /// Name of the folder wich contains the printers used 
        /// </summary>
        public const string PrintersImagesPath = ImagesPathConst + "Printers/";      

        /// <summary>
        /// Ampere XL model identifier on search
        /// </summary>
        public const string AmpereXLSearchT120 = "HP Designjet T120";

        /// <summary>
        /// Ampere XL 24 inches model identifier on search
        /// </summary>
        public const string AmpereXLSearchT520In24 = "HP Designjet T520 24";

        /// <summary>
        /// Ampere XL 36 inches model identifier on search
        /// </summary>
        public const string AmpereXLSearchT520In36 = "HP Designjet T520 36";

        /// <summary>
        /// Ampere XL Model identifier on UI
        /// </summary>
        public const string AmpereXLToShowT120 = "HP DesignJet T120";

        /// <summary>
        /// Ampere XL Model identifier on support tab
        /// </summary>
        public const string AmpereXLToShowT120SupportTag = "T120";

        /// <summary>
        /// Ampere XL 24 inches Model identifier on UI
        /// </summary>
        public const string AmpereXLToShowT520In24 = "HP DesignJet T520 24-in";

        /// <summary>
        /// Ampere XL 36 inches Model identifier on UI
        /// </summary>
        public const string AmpereXLToShowT520In36 = "HP DesignJet T520 36-in";

        /// <summary>
        /// Ampere XL Model identifier on support tab
        /// </summary>
        public const string AmpereXLToShowT520SupportTag = "T520";

        /// <summary>
        /// Candela Model identifier on UI
        /// </summary>
        public const string CandelaToShowT730 = "HP DesignJet T730";

        /// <summary>
        /// Candela Model identifier on support tab
        /// </summary>
        public const string CandelaToShowT730SupportTag = "T730";

        /// <summary>
        /// Candela MFP Model identifier on UI
        /// </summary>
        public const string CandelaToShowT830MFP = "HP DesignJet T830 36-in MFP";

        /// <summary>
        /// Candela MFP Model identifier on support tab
        /// </summary>
        public const string CandelaToShowT830MFPSupportTag = "T830";

        /// <summary>
        /// Photon 24 inches Model identifier on UI
        /// </summary>
        public const string PhotonToShowT830MFP24In = "HP DesignJet T830 24-in MFP";

        /// <summary>
        /// Mercury Model identifier on UI
        /// </summary>
        public const string MercuryToShowT920In36 = "HP DesignJet T920";

        /// <summary>
        /// Mercury Model identifier on support tab
        /// </summary>
        public const string MercuryToShowT920In36SupportTag = "T920";

        /// <summary>
        /// Mercury 37 inches Model identifier on UI
        /// </summary>
        public const string MercuryToShowT1500In36 = "HP DesignJet T1500";

        /// <summary>
        /// Mercury 37 inches Model identifier on support tab
        /// </summary>
        public const string MercuryToShowT1500In36SupportTag = "T1500";

        /// <summary>
        /// Mercury Model identifier on UI
        /// </summary>
        public const string MercuryToShowT920In36Postscript = "HP DesignJet T920 PostScript®";

        /// <summary>
        /// Mercury Model identifier on support tab
        /// </summary>
        public const string MercuryToShowT920In36PostscriptSupportTag = "T920PS";

        /// <summary>
        /// Mercury 37 inches Model identifier on UI
        /// </summary>
        public const string MercuryToShowT1500In36Postscript = "HP DesignJet T1500 PostScript®";

        /// <summary>
        /// Mercury 37 inches Model identifier on support tab
        /// </summary>
        public const string MercuryToShowT1500In36PostscriptSupportTag = "T1500PS";

        /// <summary>
        /// Mercury Plus 36 inches Model identifier on UI
        /// </summary>
        public const string MercuryPlusToShowT930In36 = "HP DesignJet T930";

        /// <summary>
        /// Mercury Plus 36 inches Model identifier on support tab
        /// </summary>
        public const string MercuryPlusToShowT930In36SupportTag = "T930";

        /// <summary>
        /// Mercury Plus 37 inches Model identifier on UI
        /// </summary>
        public const string MercuryPlusToShowT1530In36 = "HP DesignJet T1530";

        /// <summary>
        /// Mercury Plus 37 inches Model identifier on support tab
        /// </summary>
        public const string MercuryPlusToShowT1530In36SupportTag = "T1530";

        /// <summary>
        /// Mercury Plus 36 inches Model identifier on UI
        /// </summary>
        public const string MercuryPlusToShowT930In36Postscript = "HP DesignJet T930 PostScript®";

        /// <summary>
        /// Mercury Plus 36 inches Model identifier on support tab
        /// </summary>
        public const string MercuryPlusToShowT930In36PostscriptSupportTag = "T930PS";

        /// <summary>
        /// Mercury Plus 37 inches Model identifier on UI
        /// </summary>
        public const string MercuryPlusToShowT1530In36Postscript = "HP DesignJet T1530 PostScript®";

        /// <summary>
        /// Mercury Plus 37 inches Model identifier on support tab
        /// </summary>
        public const string MercuryPlusToShowT1530In36PostscriptSupportTag = "T1530PS";

        /// <summary>
        /// Mercury MFP 36 inches Model identifier on UI
        /// </summary>
        public const string MercuryToShowT2500In36 = "HP DesignJet T2500 MFP";

        /// <summary>
        /// Mercury MFP 36 inches Model identifier on Support Tab
        /// </summary>
        public const string MercuryToShowT2500In36SupportTag = "T2500";

        /// <summary>
        /// Mercury MFP 36 inches Model identifier on UI
        /// </summary>
        public const string MercuryToShowT2500In36Postscript = "HP DesignJet T2500 PostScript® MFP";

        /// <summary>
        /// Mercury MFP 36 inches Model identifier on Support Tab
        /// </summary>
        public const string MercuryToShowT2500In36PostscriptSupportTag = "T2500PS";

        /// <summary>
        /// Mercury Plus MFP 37 inches Model identifier on UI
        /// </summary>
        public const string MercuryToShowT2530In36 = "HP DesignJet T2530 MFP";

        /// <summary>
        /// Mercury Plus MFP 37 inches Model identifier on Support Tab
        /// </summary>
        public const string MercuryToShowT2530In36SupportTag = "T2530";

        /// <summary>
        /// Mercury Plus MFP 37 inches Model identifier on UI
        /// </summary>
        public const string MercuryToShowT2530In36Postscript = "HP DesignJet T2530 PostScript® MFP";

        /// <summary>
        /// Mercury Plus MFP 37 inches Model identifier on Support Tab
        /// </summary>
        public const string MercuryToShowT2530In36PostscriptSupportTag = "T2530PS";

        /// <summary>
        /// Aeneas Model identifier on UI
        /// </summary>
        public const string AeneasToShowT3500 = "HP DesignJet T3500 MFP";

        /// <summary>
        /// Aeneas Model identifier on support tab
        /// </summary>
        public const string AeneasToShowT3500SupportTag = "T3500";

        /// <summary>
        /// Aeneas Postscript Model identifier on UI
        /// </summary>
        public const string AeneasToShowT3500Postscript = "HP DesignJet T3500 PostScript® MFP";

        /// <summary>
        /// Aeneas Model identifier on support tab
        /// </summary>
        public const string AeneasToShowT3500PostscriptSupportTag = "T3500PS";

        /// <summary>
        /// Cheetah 44 inches Postscript Model identifier on UI
        /// </summary>
        public const string CheetahToShowZ5400Postscript = "HP DesignJet Z5400 PostScript®";

        /// <summary>
        /// Cheetah 44 inches Postscript Model identifier on support tab
        /// </summary>
        public const string CheetahToShowZ5400PostscriptSupportTag = "Z5400";

        /// <summary>
        /// Puma 24 inches Postscript Model identifier on UI
        /// </summary>
        public const string PumaToShowZ2600In24Postscript = "HP DesignJet Z2600 PostScript®";

        /// <summary>
        /// Puma 24 inches Postscript Model identifier on support tab
        /// </summary>
        public const string PumaToShowZ2600In24PostscriptSupportTag = "Z2600";

        /// <summary>
        /// Puma 44 inches Postscript Model identifier on UI
        /// </summary>
        public const string PumaToShowZ5600In44Postscript = "HP DesignJet Z5600 PostScript®";

        /// <summary>
        /// Puma 44 inches Postscript Model identifier on support tab
        /// </summary>
        public const string PumaToShowZ5600In44PostscriptSupportTag = "Z5600";
        
        /// <summary>
        /// "Messenger 44 inches Postscript Model identifier on UI
        /// </summary>
        public const string MessengerToShowT1300Postscript = "HP DesignJet T1300 PostScript®";

        /// <summary>
        /// Messenger 44 inches Postscript Model identifier on support tab
        /// </summary>
        public const string MessengerToShowT1300PostscriptSupportTag = "T1300PS";

        /// <summary>
        /// "Messenger 44 inches Model identifier on UI
        /// </summary>
        public const string MessengerToShowT1300 = "HP DesignJet T1300";
        
        /// <summary>
        /// Messenger 44 inches Model identifier on support tab
        /// </summary>
        public const string MessengerToShowT1300SupportTag = "T1300";
        
        /// <summary>
        /// Messenger 44 in and 24 in Model identifier on UI
        /// </summary>
        public const string MessengerToShowT790In44 = "HP DesignJet T790 44in";

        /// <summary>
        /// Messenger 44 in and 24 in Model identifier on UI
        /// </summary>
        public const string MessengerToShowT790In24 = "HP DesignJet T790 24in";

        /// <summary>
        /// Messenger 44 in and 24 in Model identifier on support tab
        /// </summary>
        public const string MessengerToShowT790SupportTag = "T790";

        /// <summary>
        /// Messenger 44 in and 24 in Model Postscript identifier on UI
        /// </summary>
        public const string MessengerToShowT790In44Postscript = "HP DesignJet T790 44in PostScript®";

        /// <summary>
        /// Messenger 44 in and 24 in Model Postscript identifier on UI
        /// </summary>
        public const string MessengerToShowT790In24Postscript = "HP DesignJet T790 24in PostScript®";

        /// <summary>
        /// Messenger 44 in and 24 in Model identifier on support tab
        /// </summary>
        public const string MessengerToShowT790PostscriptSupportTag = "T790PS";

        /// <summary>
        /// Messenger 44 in and 24 in Model Postscript identifier on UI
        /// </summary>
        public const string MessengerToShowT795In44Postscript = "HP DesignJet T795 44in PostScript®";

        /// <summary>
        /// Messenger 44 in and 24 in Model identifier on support tab
        /// </summary>
        public const string MessengerToShowT795PostscriptSupportTag = "T795PS";

        /// <summary>
        /// Messenger 44 in and 24 in Model identifier on UI
        /// </summary>
        public const string MessengerToShowT795In44 = "HP DesignJet T795 44in";

        /// <summary>
        /// Messenger 44 in and 24 in Model identifier on UI
        /// </summary>
        public const string MessengerToShowT795In24 = "HP DesignJet T795 24in";

        /// <summary>
        /// Messenger 44 in and 24 in Model identifier on support tab
        /// </summary>
        public const string MessengerToShowT795SupportTag = "T795";

        /// <summary>
        /// Panther 44 inches Model identifier on UI
        /// </summary>
        public const string PantherToShowZ6800 = "HP DesignJet Z6800 Photo";

        /// <summary>
        /// Panther 44 inches Model identifier on Support Tab
        /// </summary>
        public const string PantherToShowZ6800SupportTag = "Z6800";

        /// <summary>
        /// Panther 44 inches Postscript Model identifier on UI
        /// </summary>
        public const string PantherToShowZ6800PS = "HP DesignJet Z6800ps Photo";

        /// <summary>
        /// Panther 44 inches Postscript Model identifier on Support Tab
        /// </summary>
        public const string PantherToShowZ6800PSSupportTag = "Z6800PS";

        /// <summary>
        /// Panther 24 inches Model identifier on UI
        /// </summary>
        public const string PantherToShowZ6600 = "HP DesignJet Z6600 Photo";

        /// <summary>
        /// Panther 24 inches Model identifier on Support Tab
        /// </summary>
        public const string PantherToShowZ6600SupportTag = "Z6600";

        /// <summary>
        /// Panther 24 inches Postscript Model identifier on UI
        /// </summary>
        public const string PantherToShowZ6600PS = "HP DesignJet Z6600ps Photo";

        /// <summary>
        /// Panther 24 inches Postscript Model identifier on Support Tab
        /// </summary>
        public const string PantherToShowZ6600PSSupportTag = "Z6600PS";

        /// <summary>
        /// Eragon 44 inches Model identifier on UI
        /// </summary>
        public const string EragonToShowT7200 = "HP DesignJet T7200";

        /// <summary>
        /// Eragon 44 inches Model identifier on Support Tab
        /// </summary>
        public const string EragonToShowT7200SupportTag = "T7200";

        /// <summary>
        /// Eragon 44 inches Postscript Model identifier on UI
        /// </summary>
        public const string EragonToShowT7200PS = "HP DesignJet T7200 PostScript®";

        /// <summary>
        /// Eragon 44 inches Postscript Model identifier on Support Tab
        /// </summary>
        public const string EragonToShowT7200PSSupportTag = "T7200PS";

        /// <summary>
        /// Khan 42 inches Model identifier on UI
        /// </summary>
        public const string Khan42ToShowZ6200 = "HP DesignJet Z6200 42in Photo";

        /// <summary>
        /// Khan 42 inches Postscript Model identifier on UI
        /// </summary>
        public const string Khan42ToShowZ6200PS = "HP DesignJet Z6200ps 42in Photo";

        /// <summary>
        /// Khan 60 inches Model identifier on UI
        /// </summary>
        public const string Khan60ToShowZ6200 = "HP DesignJet Z6200 60in Photo";

        /// <summary>
        /// Khan 60 inches Model identifier on Support Tab
        /// </summary>
        public const string KhanToShowZ6200SupportTag = "Z6200";

        /// <summary>
        /// Khan 60 inches Postscript Model identifier on UI
        /// </summary>
        public const string Khan60ToShowZ6200PS = "HP DesignJet Z6200ps 60in Photo";

        /// <summary>
        /// Khan 60 inches Postscript Model identifier on Support Tab
        /// </summary>
        public const string KhanToShowZ6200PSSupportTag = "Z6200PS";

        /// <summary>
        /// Dragon 42 inches Postscript Model identifier on UI
        /// </summary>
        public const string DragonColorToShowT7100PS = "HP DesignJet T7100ps";

        /// <summary>
        /// Dragon 42 inches Postscript Model identifier on Support Tab
        /// </summary>
        public const string DragonColorToShowT7100PSSupportTag = "T7100PS";

        /// <summary>
        /// Dragon 42 inches Model identifier on UI
        /// </summary>
        public const string DragonColorToShowT7100 = "HP DesignJet T7100";

        /// <summary>
        /// Dragon 42 inches Model identifier on Support Tab
        /// </summary>
        public const string DragonColorToShowT7100SupportTag = "T7100";

        /// <summary>
        /// Tiger Model identifier on UI
        /// </summary>
        public const string TigerToShowD5800 = "HP DesignJet D5800";

        /// <summary>
        /// Tiger Model identifier on support tab
        /// </summary>
        public const string TigerToShowD5800SupportTag = "D5800";

        /// <summary>
        /// Tiger Postscript Model identifier on UI
        /// </summary>
        public const string TigerToShowD5800PS = "HP DesignJet D5800ps";

        /// <summary>
        /// Tiger Postscript Model identifier on support tab
        /// </summary>
        public const string TigerToShowD5800PSSupportTag = "D5800PS";

        /// <summary>
        /// Niagara 50 inches Model identifier on UI
        /// </summary>
        public const string NiagaraToShowXL8000           = "HP PageWide XL 8000";
        /// <summary>
        /// PostScript variant of the XL 8000. It has no tag of its own and shares
        /// NiagaraToShowXL8000SupportTag with the non-PostScript name.
        /// </summary>
        public const string NiagaraToShowXL8000PS         = "HP PageWide XL 8000PS";
        /// <summary>
        /// Support tag for both XL 8000 display names above. PostScript and non-PostScript resolve
        /// to the same value here.
        /// </summary>
        public const string NiagaraToShowXL8000SupportTag = "PageWideXL8000";

        /// <summary>
        /// Blueprinter display names are separate strings from the plain XL 8000 names. Each one is
        /// the base name with " Blueprinter" appended.
        /// </summary>
        public const string NiagaraToShowXL8000BP         = "HP PageWide XL 8000 Blueprinter";
        public const string NiagaraToShowXL8000PSBP       = "HP PageWide XL 8000PS Blueprinter";
        /// <summary>
        /// Blueprinter tag. It is the plain XL 8000 tag with "Bp" appended, so Blueprinter and
        /// non-Blueprinter devices get different support values.
        /// </summary>
        public const string NiagaraToShowXL8000BPSupportTag = "PageWideXL8000Bp";

        /// <summary>
        /// The XL 5000 has four display variants: printer, PS, MFP and PS MFP. All four share the
        /// single tag below.
        /// </summary>
        public const string NiagaraToShowXL5000           = "HP PageWide XL 5000";
        public const string NiagaraToShowXL5000PS         = "HP PageWide XL 5000PS";
        public const string NiagaraToShowXL5000MFP        = "HP PageWide XL 5000 MFP";
        public const string NiagaraToShowXL5000PSMFP      = "HP PageWide XL 5000PS MFP";
        /// <summary>
        /// One tag covers all four XL 5000 display names above.
        /// </summary>
        public const string NiagaraToShowXL5000SupportTag = "PageWideXL5000";

        /// <summary>
        /// XL 5000 Blueprinter names. They follow the same " Blueprinter" suffix pattern as the XL
        /// 8000.
        /// </summary>
        public const string NiagaraToShowXL5000BP         = "HP PageWide XL 5000 Blueprinter";
        public const string NiagaraToShowXL5000PSBP       = "HP PageWide XL 5000PS Blueprinter";
        /// <summary>
        /// Blueprinter tag. It is the plain XL 5000 tag plus "Bp".
        /// </summary>
        public const string NiagaraToShowXL5000BPSupportTag = "PageWideXL5000Bp";

        /// <summary>
        /// XL 4500 names, laid out like the XL 5000 group: four display variants sharing one tag.
        /// </summary>
        public const string NiagaraToShowXL4500         = "HP PageWide XL 4500";
        public const string NiagaraToShowXL4500PS       = "HP PageWide XL 4500PS";
        public const string NiagaraToShowXL4500MFP      = "HP PageWide XL 4500 MFP";
        public const string NiagaraToShowXL4500PSMFP    = "HP PageWide XL 4500PS MFP";
        /// <summary>
        /// One tag for all four XL 4500 display names.
        /// </summary>
        public const string NiagaraToShowXL4500SupportTag = "PageWideXL4500";

        /// <summary>
        /// XL 4000 names, with the same four-variant, one-tag layout.
        /// </summary>
        public const string NiagaraToShowXL4000         = "HP PageWide XL 4000";
        public const string NiagaraToShowXL4000PS       = "HP PageWide XL 4000PS";
        public const string NiagaraToShowXL4000MFP      = "HP PageWide XL 4000 MFP";
        public const string NiagaraToShowXL4000PSMFP    = "HP PageWide XL 4000PS MFP";
        /// <summary>
        /// One tag for all four XL 4000 display names.
        /// </summary>
        public const string NiagaraToShowXL4000SupportTag = "PageWideXL4000";

        /// <summary>
        /// Only PostScript display names are defined for the XL 6000.
        /// </summary>
        public const string NiagaraToShowXL6000PS = "HP PageWide XL 6000PS";
        public const string NiagaraToShowXL6000PSMFP = "HP PageWide XL 6000PS MFP";
        /// <summary>
        /// The tag value has no "PS" suffix even though both display names above are PostScript
        /// ones.
        /// </summary>
        public const string NiagaraToShowXL6000PSSupportTag = "PageWideXL6000";


        /// <summary>
        /// XL 5100 names, with the same four-variant layout as the XL 5000.
        /// </summary>
        public const string NiagaraToShowXL5100 = "HP PageWide XL 5100";
        public const string NiagaraToShowXL5100PS = "HP PageWide XL 5100PS";
        public const string NiagaraToShowXL5100MFP = "HP PageWide XL 5100 MFP";
        public const string NiagaraToShowXL5100PSMFP = "HP PageWide XL 5100PS MFP";
        /// <summary>
        /// One tag for all four XL 5100 display names.
        /// </summary>
        public const string NiagaraToShowXL5100SupportTag = "PageWideXL5100";


        /// <summary>
        /// XL 5100 Blueprinter names are MFP-only and end in " MFP Blueprinter".
        /// </summary>
        public const string NiagaraToShowXL5100MFPBP = "HP PageWide XL 5100 MFP Blueprinter";
        public const string NiagaraToShowXL5100PSMFPBP = "HP PageWide XL 5100PS MFP Blueprinter";
        /// <summary>
        /// Blueprinter tag. It is the plain XL 5100 tag plus "Bp".
        /// </summary>
        public const string NiagaraToShowXL5100MFPBPSupportTag = "PageWideXL5100Bp";



        /// <summary>
        /// Juno single roll 44 inches Model identifier on UI
        /// </summary>
        public const string JunoToShowT1700SingleRoll = "HP DesignJet T1700 44-in Printer";

        /// <summary>
        /// Juno single roll 44 inches Model identifier on Support Tab
        /// </summary>
        public const string JunoToShowT1700SingleRollSupportTag = "T1700";

        /// <summary>
        /// Juno single roll 44 inches Postscript Model identifier on UI
        /// </summary>
        public const string JunoToShowT1700SingleRollPostscript = "HP DesignJet T1700 44-in PostScript Printer";
        /// <summary>
        /// Juno double roll 44 inches Model identifier on UI
        /// </summary>
        public const string JunoToShowT1700DoubleRoll = "HP DesignJet T1700dr 44-in Printer";

        /// <summary>
        /// Juno double roll 44 inches Model identifier on Support Tab
        /// </summary>
        public const string JunoToShowT1700DoubleRollSupportTag = "T1700dr";
        /// <summary>
        /// Juno double roll 44 inches Postscript Model identifier on UI
        /// </summary>
        public const string JunoToShowT1700DoubleRollPostscript = "HP DesignJet T1700dr 44-in PostScript Printer";

        /// <summary>
        /// A-P roll classic single roll 44 inches Model identifier on UI
        /// </summary>
        public const string JunoAPToShowT1708SingleRoll = "HP DesignJet T1708 44-in Printer";

        /// <summary>
        /// A-P roll classic single roll 44 inches Model identifier on Support Tab
        /// </summary>
        public const string JunoAPToShowT1708SingleRollSupportTag = "DesignJetT1708";

        /// <summary>
        /// A-P roll classic single roll 44 inches Postscript Model identifier on UI
        /// </summary>
        public const string JunoAPToShowT1708SingleRollPostscript = "HP DesignJet T1708 44-in PostScript Printer";

        /// <summary>
        /// A-P roll single roll 44 inches Postscript Model identifier on Support Tab
        /// </summary>
        public const string JunoAPToShowT1708SingleRollPostscriptSupportTag = "DesignJetT1708PS";

        /// <summary>
        /// A-P roll classic double roll 44 inches Model identifier on UI
        /// </summary>
        public const string JunoAPToShowT1708DoubleRoll = "HP DesignJet T1708dr 44-in Printer";
        /// <summary>
        /// This tag carries a "DesignJet" prefix and no space, unlike the short older tags such as
        /// "T1700dr". Copy the exact form when adding sibling models.
        /// </summary>
        public const string JunoAPToShowT1708DoubleRollSupportTag = "DesignJetT1708dr";

        /// <summary>
        /// A-P roll classic double roll 44 inches Postscript Model identifier on UI
        /// </summary>
        public const string JunoAPToShowT1708DoubleRollPostscript = "HP DesignJet T1708dr 44-in PostScript Printer";
        /// <summary>
        /// Double-roll PostScript tag. It is the double-roll tag with "PS" appended.
        /// </summary>
        public const string JunoAPToShowT1708DoubleRollPostscriptSupportTag = "DesignJetT1708drPS";

        /// <summary>
        /// Jaguar single roll 24 inches Postscript Model identifier on UI
        /// </summary>
        public const string JaguarToShowZ6SingleRoll24Postscript = "HP DesignJet Z6 24-in PostScript® Printer";

        /// <summary>
        /// Jaguar single roll 24 inches Model identifier on Support Tab
        /// </summary>
        public const string JaguarToShowZ6SingleRoll24PostscriptSupportTag = "DesignJetZ624in";

        /// <summary>
        /// Jaguar single roll 44 inches Postscript Model identifier on UI
        /// </summary>
        public const string JaguarToShowZ6SingleRoll44Postscript = "HP DesignJet Z6 44-in PostScript® Printer";

        /// <summary>
        /// Jaguar single roll 44 inches Model identifier on Support Tab
        /// </summary>
        public const string JaguarToShowZ6SingleRoll44PostscriptSupportTag = "DesignJetZ644in";

        /// <summary>
        /// Jaguar double roll 44 inches Postscript Model identifier on UI
        /// </summary>
        public const string JaguarToShowZ6DoubleRoll44Postscript = "HP DesignJet Z6dr 44-in PostScript® Printer with V-Cutter";

        /// <summary>
        /// Jaguar double roll 44 inches Model identifier on Support Tab
        /// </summary>
        public const string JaguarToShowZ6DoubleRoll44PostscriptSupportTag = "DesignJetZ6dr44in";

        /// <summary>
        /// Jaguar9 single roll 24 inches Postscript Model identifier on UI
        /// </summary>
        public const string JaguarToShowZ9SingleRoll24Postscript = "HP DesignJet Z9 24-in PostScript® Printer";

        /// <summary>
        /// Jaguar9 single roll 24 inches Model identifier on Support Tab
        /// </summary>
        public const string JaguarToShowZ9SingleRoll24PostscriptSupportTag = "DesignJetZ924in";

        /// <summary>
        /// Jaguar9 single roll 44 inches Postscript Model identifier on UI
        /// </summary>
        public const string JaguarToShowZ9SingleRoll44Postscript = "HP DesignJet Z9 44-in PostScript® Printer";

        /// <summary>
        /// Jaguar9 single roll 44 inches Model identifier on Support Tab
        /// </summary>
        public const string JaguarToShowZ9SingleRoll44PostscriptSupportTag = "DesignJetZ944in";

        /// <summary>
        /// Jaguar9 double roll 44 inches Postscript Model identifier on UI
        /// </summary>
        public const string JaguarToShowZ9DoubleRoll44Postscript = "HP DesignJet Z9dr 44-in PostScript® Printer with V-Cutter";

        /// <summary>
        /// Jaguar9 double roll 44 inches Model identifier on Support Tab
        /// </summary>
        public const string JaguarToShowZ9DoubleRoll44PostscriptSupportTag = "DesignJetZ9dr44in";

        /// <summary>
        /// Panther 60 inches Model identifier on UI
        /// </summary>
        public const string Panther60ToShowZ6810 = "HP DesignJet Z6810 60-in Printer";

        /// <summary>
        /// Panther 60 inches Postscript Model identifier on UI
        /// </summary>
        public const string Panther60ToShowZ6810PS = "HP DesignJet Z6810ps 60-in Printer";

        /// <summary>
        /// Panther 44 inches Model identifier on UI
        /// </summary>
        public const string Panther42ToShowZ6810 = "HP DesignJet Z6810 42-in Printer";

        /// <summary>
        /// Panther 44 inches Postscript Model identifier on UI
        /// </summary>
        public const string Panther42ToShowZ6810PS = "HP DesignJet Z6810ps 42-in Printer";

        /// <summary>
        /// Panther Model identifier on Support Tab
        /// </summary>
        public const string PantherToShowZ6810SupportTag = "Z6810";

        /// <summary>
        /// Panther 60 inches Model identifier on UI
        /// </summary>
        public const string Panther60ToShowZ6610 = "HP DesignJet Z6610 60-in Printer";

        /// <summary>
        /// Panther 60 inches Postscript Model identifier on UI
        /// </summary>
        public const string Panther60ToShowZ6610PS = "HP DesignJet Z6610ps 60-in Printer";

        /// <summary>
        /// Panther Model identifier on Support Tab
        /// </summary>
        public const string PantherToShowZ6610SupportTag = "Z6610";

        /// <summary>
        /// Mars 36 inches Model identifier on UI
        /// </summary>
        public const string MarsToShowXL3600 = "HP DesignJet XL 3600 36-in MFP";

        /// <summary>
        /// Mars 36 inches PostScript identifier on UI
        /// </summary>
        public const string MarsToShowXL3600Postscript = "HP DesignJet XL 3600 36-in PS MFP";

        /// <summary>
        /// Mars 36 inches Model identifier on Support Tab
        /// </summary>
        public const string MarsToShowXL3600SupportTag = "DesignJetXL3600MFP";

        /// <summary>
        /// Mars 36 inches PostScript identifier on Support Page
        /// </summary>
        public const string MarsToShowXL3600PostscriptSupportTag = "DesignJetXL3600PSMFP";

        /// <summary>
        /// Neptune single roll 36 inches Model identifier on UI
        /// </summary>
        public const string NeptuneToShowT1600SingleRoll = "HP DesignJet T1600 36-in Printer";

        /// <summary>
        /// Neptune single roll 36 inches Postscript Model identifier on UI
        /// </summary>
        public const string NeptuneToShowT1600SingleRollPostscript = "HP DesignJet T1600 36-in PostScript Printer";

        /// <summary>
        /// Neptune double roll 36 inches Model identifier on UI
        /// </summary>
        public const string NeptuneToShowT1600DoubleRoll = "HP DesignJet T1600dr 36-in Printer";

        /// <summary>
        /// Neptune double roll 36 inches Postscript Model identifier on UI
        /// </summary>
        public const string NeptuneToShowT1600DoubleRollPostscript = "HP DesignJet T1600dr 36-in PostScript Printer";

        /// <summary>
        /// Neptune single roll 36 inches Model identifier on Support Tab
        /// </summary>
        public const string NeptuneToShowT1600SingleRollSupportTag = "DesignJetT1600Printer";

        /// <summary>
        /// Neptune single roll 36 inches Postscript Model identifier on Support Tab
        /// </summary>
        public const string NeptuneToShowT1600SingleRollPostscriptSupportTag = "DesignJetT1600PostScriptPrinter";

        /// <summary>
        /// Neptune double roll 36 inches Model identifier on Support Tab
        /// </summary>
        public const string NeptuneToShowT1600DoubleRollSupportTag = "DesignJetT1600drPrinter";

        /// <summary>
        /// Neptune double roll 36 inches Postscript Model identifier on Support Tab
        /// </summary>
        public const string NeptuneToShowT1600DoubleRollPostscriptSupportTag = "DesignJetT1600drPostScriptPrinter";

        /// <summary>
        /// Neptune left-MFP single roll 36 inches Model identifier on UI
        /// </summary>
        public const string NeptuneToShowT2600SingleRoll = "HP DesignJet T2600 36-in MFP";

        /// <summary>
        /// Neptune left-MFP single roll 36 inches Postscript Model identifier on UI
        /// </summary>
        public const string NeptuneToShowT2600SingleRollPostscript = "HP DesignJet T2600 36-in PostScript MFP";

        /// <summary>
        /// Neptune left-MFP double roll 36 inches Model identifier on UI
        /// </summary>
        public const string NeptuneToShowT2600DoubleRoll = "HP DesignJet T2600dr 36-in MFP";

        /// <summary>
        /// Neptune left-MFP double roll 36 inches Postscript Model identifier on UI
        /// </summary>
        public const string NeptuneToShowT2600DoubleRollPostscript = "HP DesignJet T2600dr 36-in PostScript MFP";

        /// <summary>
        /// Neptune left-MFP single roll 36 inches Model identifier on Support Tab
        /// </summary>
        public const string NeptuneToShowT2600SingleRollSupportTag = "DesignJetT2600MFP";

        /// <summary>
        /// Neptune left-MFP single roll 36 inches Postscript Model identifier on Support Tab
        /// </summary>
        public const string NeptuneToShowT2600SingleRollPostscriptSupportTag = "DesignJetT2600PostScriptMFP";

        /// <summary>
        /// Neptune left-MFP double roll 36 inches Model identifier on Support Tab
        /// </summary>
        public const string NeptuneToShowT2600DoubleRollSupportTag = "DesignJetT2600drMFP";

        /// <summary>
        /// Neptune left-MFP double roll 36 inches Postscript Model identifier on Support Tab
        /// </summary>
        public const string NeptuneToShowT2600DoubleRollPostscriptSupportTag = "DesignJetT2600drPostScriptMFP";

        /// <summary>
        /// Thalassa 36 inches Model identifier on UI
        /// </summary>
        public const string ThalassaToShowT940 = "HP DesignJet T940 36-in Printer";

        /// <summary>
        /// Thalassa 36 inches Model identifier on Support Tab
        /// </summary>
        public const string ThalassaToShowT940SupportTag = "DesignJetT940Printer";

        /// <summary>
        /// CoulombXL T100 in 24 inches Model identifier on UI
        /// </summary>
        public const string CoulombXLToShowT100In24 = "HP DesignJet T100 24-in Printer";

        /// <summary>
        /// CoulombXL T125 in 24 inches Model identifier on UI
        /// </summary>
        public const string CoulombXLToShowT125In24 = "HP DesignJet T125 24-in Printer";

        /// <summary>
        /// CoulombXL T130 in 24 inches Model identifier on UI
        /// </summary>
        public const string CoulombXLToShowT130In24 = "HP DesignJet T130 24-in Printer";

        /// <summary>
        /// CoulombXL T100 in 24 inches Model tag identifier on UI
        /// </summary>
        public const string CoulombXLToShowT100In24SupportTag = "DesignJetT10024in";

        /// <summary>
        /// CoulombXL T125 in 24 inches Model tag identifier on UI
        /// </summary>
        public const string CoulombXLToShowT125In24SupportTag = "DesignJetT12524in";

        /// <summary>
        /// CoulombXL T130 in 24 inches Model tag identifier on UI
        /// </summary>
        public const string CoulombXLToShowT130In24SupportTag = "DesignJetT13024in";

        /// <summary>
        /// CoulombXL T525 in 24 inches identifier
        /// </summary>
        public const string CoulombXLToShowT525In24 = "HP DesignJet T525 24-in Printer";

        /// <summary>
        /// CoulombXL T525 in 36 inches identifier
        /// </summary>
        public const string CoulombXLToShowT525In36 = "HP DesignJet T525 36-in Printer";

        /// <summary>
        /// CoulombXL T530 in 24 inches identifier
        /// </summary>
        public const string CoulombXLToShowT530In24 = "HP DesignJet T530 24-in Printer";

        /// <summary>
        /// CoulombXL T530 in 36 inches identifier
        /// </summary>
        public const string CoulombXLToShowT530In36 = "HP DesignJet T530 36-in Printer";

        /// <summary>
        /// CoulombXL T525 in 24 inches Model tag identifier
        /// </summary>
        public const string CoulombXLToShowT525In24SupportTag = "DesignJetT52524in";

        /// <summary>
        /// CoulombXL T525 in 36 inches Model tag identifier
        /// </summary>
        public const string CoulombXLToShowT525In36SupportTag = "DesignJetT52536in";

        /// <summary>
        /// CoulombXL T530 in 24 inches Model tag identifier
        /// </summary>
        public const string CoulombXLToShowT530In24SupportTag = "DesignJetT53024in";

        /// <summary>
        /// CoulombXL T530 in 36 inches Model tag identifier
        /// </summary>
        public const string CoulombXLToShowT530In36SupportTag = "DesignJetT53036in";

        /// <summary>
        /// Spark T210 24 inches Model identifier on UI
        /// </summary>
        public const string SparkToShowT210In24 = "HP DesignJet T210 24-in";

        /// <summary>
        /// Spark T230 24 inches Model identifier on UI
        /// </summary>
        public const string SparkToShowT230In24 = "HP DesignJet T230 24-in";

        /// <summary>
        /// Spark T250 24 inches Model identifier on UI
        /// </summary>
        public const string SparkToShowT250In24 = "HP DesignJet T250 24-in";

        /// <summary>
        /// Spark T630 24 inches Model identifier on UI
        /// </summary>
        public const string SparkToShowT630In24 = "HP DesignJet T630 24-in";

        /// <summary>
        /// Spark T630 36 inches Model identifier on UI
        /// </summary>
        public const string SparkToShowT630In36 = "HP DesignJet T630 36-in";

        /// <summary>
        /// Spark T650 24 inches Model identifier on UI
        /// </summary>
        public const string SparkToShowT650In24 = "HP DesignJet T650 24-in";

        /// <summary>
        /// Spark T650 36 inches Model identifier on UI
        /// </summary>
        public const string SparkToShowT650In36 = "HP DesignJet T650 36-in";

        /// <summary>
        /// Spark Studio 24 inches Model identifier on UI
        /// </summary>
        public const string SparkToShowStudioIn24 = "HP DesignJet Studio 24-in";

        /// <summary>
        /// Spark Studio 36 inches Model identifier on UI
        /// </summary>
        public const string SparkToShowStudioIn36 = "HP DesignJet Studio 36-in";

        /// <summary>
        /// Spark T210 24 inches Model tag identifier on UI
        /// </summary>
        public const string SparkToShowT210In24SupportTag = "DesignJetT21024-in";

        /// <summary>
        /// Spark T230 24 inches Model tag identifier on UI
        /// </summary>
        public const string SparkToShowT230In24SupportTag = "DesignJetT23024-in";

        /// <summary>
        /// Spark T250 24 inches Model tag identifier on UI
        /// </summary>
        public const string SparkToShowT250In24SupportTag = "DesignJetT25024-in";

        /// <summary>
        /// Spark T630 24 inches Model tag identifier on UI
        /// </summary>
        public const string SparkToShowT630In24SupportTag = "DesignJetT63024-in";

        /// <summary>
        /// Spark T630 36 inches Model tag identifier on UI
        /// </summary>
        public const string SparkToShowT630In36SupportTag = "DesignJetT63036-in";

        /// <summary>
        /// Spark T650 24 inches Model tag identifier on UI
        /// </summary>
        public const string SparkToShowT650In24SupportTag = "DesignJetT65024-in";

        /// <summary>
        /// Spark T650 36 inches Model tag identifier on UI
        /// </summary>
        public const string SparkToShowT650In36SupportTag = "DesignJetT65036-in";

        /// <summary>
        /// Spark Studio 24 inches Model tag identifier on UI
        /// </summary>
        public const string SparkToShowStudioIn24SupportTag = "DesignJetStudio24-in";

        /// <summary>
        /// Spark Studio 36 inches Model tag identifier on UI
        /// </summary>
        public const string SparkToShowStudioIn36SupportTag = "DesignJetStudio36-in";

        /// <summary>
        /// XL 4100 display names. From here on, each display variant has its own support tag
        /// instead of one shared tag.
        /// </summary>
        public const string NiagaraToShowXL4100 = "HP PageWide XL 4100";
        public const string NiagaraToShowXL4100PS = "HP PageWide XL 4100PS";
        public const string NiagaraToShowXL4100MFP = "HP PageWide XL 4100 MFP";
        public const string NiagaraToShowXL4100PSMFP = "HP PageWide XL 4100PS MFP";

        /// <summary>
        /// XL 4600 display names, laid out like the XL 4100 group.
        /// </summary>
        public const string NiagaraToShowXL4600 = "HP PageWide XL 4600";
        public const string NiagaraToShowXL4600PS = "HP PageWide XL 4600PS";
        public const string NiagaraToShowXL4600MFP = "HP PageWide XL 4600 MFP";
        public const string NiagaraToShowXL4600PSMFP = "HP PageWide XL 4600PS MFP";

        /// <summary>
        /// Per-variant tags. Each one is the display name with "HP " and the spaces removed, for
        /// example "HP PageWide XL 4100PS MFP" becomes "PageWideXL4100PSMFP".
        /// </summary>
        public const string NiagaraToShowXL4100SupportTag = "PageWideXL4100";
        public const string NiagaraToShowXL4100PSSupportTag = "PageWideXL4100PS";
        public const string NiagaraToShowXL4100MFPSupportTag = "PageWideXL4100MFP";
        public const string NiagaraToShowXL4100PSMFPSupportTag = "PageWideXL4100PSMFP";

        /// <summary>
        /// Per-variant tags for the XL 4600, built the same way as the XL 4100 tags.
        /// </summary>
        public const string NiagaraToShowXL4600SupportTag = "PageWideXL4600";
        public const string NiagaraToShowXL4600PSSupportTag = "PageWideXL4600PS";
        public const string NiagaraToShowXL4600MFPSupportTag = "PageWideXL4600MFP";
        public const string NiagaraToShowXL4600PSMFPSupportTag = "PageWideXL4600PSMFP";

        /// <summary>
        /// XL 3900 is defined only as an MFP, in plain and PS variants.
        /// </summary>
        public const string NiagaraToShowXL3900MFP = "HP PageWide XL 3900 MFP";
        public const string NiagaraToShowXL3900PSMFP = "HP PageWide XL 3900PS MFP";

        /// <summary>
        /// Tags follow the per-variant pattern: the display name without "HP " or spaces.
        /// </summary>
        public const string NiagaraToShowXL3900MFPSupportTag = "PageWideXL3900MFP";
        public const string NiagaraToShowXL3900PSMFPSupportTag = "PageWideXL3900PSMFP";

        /// <summary>
        /// Only an MFP display name is defined for the 3920. The tags below cover both the plain
        /// and PostScript MFP.
        /// </summary>
        public const string TyphoonToShow3920MFP = "HP PageWide XL 3920 40-in MFP";
        /// <summary>
        /// Typhoon tags drop the "40-in" width and "MFP" wording differs from the display name, so
        /// a tag cannot be derived from the display string.
        /// </summary>
        public const string TyphoonToShow3920MFPSupportTag = "PageWideXL3920MFP";
        public const string TyphoonToShow3920PSMFPSupportTag = "PageWideXL3920PSMFP";

        /// <summary>
        /// The 4200 has printer and MFP display names plus four tags, one for each printer, PS, MFP
        /// and PS MFP combination.
        /// </summary>
        public const string TyphoonToShow4200 = "HP PageWide XL 4200 40-in Printer";
        public const string TyphoonToShow4200MFP = "HP PageWide XL 4200 40-in MFP";
        /// <summary>
        /// Typhoon tags end in "series", unlike the Niagara tags above.
        /// </summary>
        public const string TyphoonToShow4200SupportTag = "PageWideXL4200series";
        public const string TyphoonToShow4200PSSupportTag = "PageWideXL4200PSseries";
        public const string TyphoonToShow4200MFPSupportTag = "PageWideXL4200MFPseries";
        public const string TyphoonToShow4200PSMFPSupportTag = "PageWideXL4200PSMFPseries";

        /// <summary>
        /// The 4700 is laid out the same way as the 4200: two display names and four tags.
        /// </summary>
        public const string TyphoonToShow4700 = "HP PageWide XL 4700 40-in Printer";
        public const string TyphoonToShow4700MFP = "HP PageWide XL 4700 40-in MFP";
        public const string TyphoonToShow4700SupportTag = "PageWideXL4700series";
        public const string TyphoonToShow4700PSSupportTag = "PageWideXL4700PSseries";
        public const string TyphoonToShow4700MFPSupportTag = "PageWideXL4700MFPseries";
        public const string TyphoonToShow4700PSMFPSupportTag = "PageWideXL4700PSMFPseries";

        /// <summary>
        /// The 5200 is laid out the same way as the 4200: two display names and four tags.
        /// </summary>
        public const string TyphoonToShow5200 = "HP PageWide XL 5200 40-in Printer";
        public const string TyphoonToShow5200MFP = "HP PageWide XL 5200 40-in MFP";
        public const string TyphoonToShow5200SupportTag = "PageWideXL5200series";
        public const string TyphoonToShow5200PSSupportTag = "PageWideXL5200PSseries";
        public const string TyphoonToShow5200MFPSupportTag = "PageWideXL5200MFPseries";
        public const string TyphoonToShow5200PSMFPSupportTag = "PageWideXL5200PSMFPseries";

        /// <summary>
        /// The 8200 is defined only as a printer, with a plain tag and a PS tag.
        /// </summary>
        public const string TyphoonToShow8200 = "HP PageWide XL 8200 40-in Printer";
        public const string TyphoonToShow8200SupportTag = "PageWideXL8200series";
        public const string TyphoonToShow8200PSSupportTag = "PageWideXL8200PSseries";

        /// <summary>
        /// The "Pro" models are MFP-only. Their tags keep "Pro" directly before the model number.
        /// </summary>
        public const string TyphoonToShowPro5200MFP = "HP PageWide XL Pro 5200 40-in MFP";
        public const string TyphoonToShowPro5200MFPSupportTag = "PageWideXLPro5200MFPseries";
        public const string TyphoonToShowPro5200PSMFPSupportTag = "PageWideXLPro5200PSMFPseries";

        /// <summary>
        /// Pro 8200 MFP, laid out the same way as the Pro 5200 MFP.
        /// </summary>
        public const string TyphoonToShowPro8200MFP = "HP PageWide XL Pro 8200 40-in MFP";
        public const string TyphoonToShowPro8200MFPSupportTag = "PageWideXLPro8200MFPseries";
        public const string TyphoonToShowPro8200PSMFPSupportTag = "PageWideXLPro8200PSMFPseries";

        #region Supported USB Printers

        /// <summary>
        /// Ampere T120 Family Supported Name
        /// </summary>
        public const string FamilySupportedAmpereT120 = "HP Designjet T120 ePrinter";

        /// <summary>
        /// Ampere T520 Family Supported Name
        /// </summary>
        public const string FamilySupportedAmpereT520 = "HP Designjet T520 ePrinter";

        /// <summary>
        /// Mercury T920 Family Supported Name
        /// </summary>
        public const string FamilySupportedMercuryT920 = "HP Designjet T920 ePrinter";

        /// <summary>
        /// Mercury T1500 Family Supported Name
        /// </summary>
        public const string FamilySupportedMercuryT1500 = "HP Designjet T1500 ePrinter";

        /// <summary>
        /// Mercury Mfp T2500 Family Supported Name
        /// </summary>
        public const string FamilySupportedMercuryMfpT2500 = "HP Designjet T2500 eMFP";

        /// <summary>
        /// Aeneas Family Supported Name
        /// </summary>
        public const string FamilySupportedMercuryAeneasT3500 = "HP Designjet T3500 Production eMFP";

        /// <summary>
        /// Dragon Family Supported Name
        /// </summary>
        public const string FamilySupportedDragonT7100 = "HP Designjet T7100 Production Printer";

        /// <summary>
        /// Eragon Family Supported Name
        /// </summary>
        public const string FamilySupportedEragonT7200 = "HP Designjet T7200 Production Printer";

        /// <summary>
        /// Khan Z6200 Family Supported Name
        /// </summary>
        public const string FamilySupportedPantherZ6200 = "HP Designjet Z6200 Photo Production Printer";

        /// <summary>
        /// Panther6 Family Supported Name
        /// </summary>
        public const string FamilySupportedPantherZ6600 = "HP Designjet Z6600 Production Printer";

        /// <summary>
        /// Panther8 Family Supported Name
        /// </summary>
        public const string FamilySupportedPantherZ6800 = "HP Designjet Z6800 Photo Production Printer";

        /// <summary>
        /// Panther Z6X10 Family Supported Name
        /// </summary>
        public const string FamilySupportedPantherZ6X10 = "HP DesignJet Z6X10 Printer Series";

        /// <summary>
        /// Tiger Family Supported Name
        /// </summary>
        public const string FamilySupportedTigerD5800 = "HP Designjet D5800 Production Printer";

        /// <summary>
        /// Mercury plus T930 Family Supported Name
        /// </summary>
        public const string FamilySupportedMercuryPlusT930 = "HP DesignJet T930 ePrinter";

        /// <summary>
        /// Mercury plus T1530 Family Supported Name
        /// </summary>
        public const string FamilySupportedMercuryPlusT1530 = "HP DesignJet T1530 ePrinter";

        /// <summary>
        /// Mercury plus T2530 Family Supported Name
        /// </summary>
        public const string FamilySupportedMercuryPlusT2530 = "HP DesignJet T2530 ePrinter";

        /// <summary>
        /// Candela T730 Family Supported Name
        /// </summary>
        public const string FamilySupportedCandelaT730 = "HP DesignJet T730";

        /// <summary>
        /// Candela T830 Family Supported Name
        /// </summary>
        public const string FamilySupportedCandelaT830 = "HP DesignJet T830 MFP";

        /// <summary>
        /// Photon T830 Family Supported Name
        /// </summary>
        public const string FamilySupportedPhotonT830 = "HP DesignJet T830 24-in MFP";

        /// <summary>
        /// Niagara Family Supported Name
        /// </summary>            
        public const string FamilySupportedPageWideXL8000Printer = "HP PageWide XL 8000 Printer";

        /// <summary>
        /// Blueprinter family name for the XL 8000.
        /// </summary>
        public const string FamilySupportedPageWideXL8000BluePrinter = "HP PageWide XL 8000 Blueprinter";

        /// <summary>
        /// XL 5000 family names for the printer and the MFP. The tags differ only in the trailing
        /// word.
        /// </summary>
        public const string FamilySupportedPageWideXL5000Printer = "HP PageWide XL 5000 Printer";
        public const string FamilySupportedPageWideXL5000MFP = "HP PageWide XL 5000 MFP";

        /// <summary>
        /// Blueprinter family name for the XL 5000.
        /// </summary>
        public const string FamilySupportedPageWideXL5000BluePrinter = "HP PageWide XL 5000 Blueprinter";

        /// <summary>
        /// XL 4500 family names for the printer and the MFP.
        /// </summary>
        public const string FamilySupportedPageWideXL4500Printer = "HP PageWide XL 4500 Printer";
        public const string FamilySupportedPageWideXL4500MFP = "HP PageWide XL 4500 MFP";

        /// <summary>
        /// XL 4000 family names for the printer and the MFP.
        /// </summary>
        public const string FamilySupportedPageWideXL4000Printer = "HP PageWide XL 4000 Printer";
        public const string FamilySupportedPageWideXL4000MFP = "HP PageWide XL 4000 MFP";

        /// <summary>
        /// Common prefix of every PageWide XL family name above. A prefix or substring match
        /// against it matches all of them.
        /// </summary>
        public const string NiagaraPageWideXL = "HP PageWide XL";

        /// <summary>
        /// Cheetah Z5400 Family Supported Name
        /// </summary>
        public const string FamilySupportedZ5400Printer = "HP Designjet Z5400 PostScript Printer";

        /// <summary>
        /// Puma Z2600 Family Supported Name
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules",
        "SA1650:ElementDocumentationMustBeSpelledCorrectly",
        Justification = "sku, Reviewed. It is OK")]
        public const string FamilySupportedZ2600Printer = "HP Designjet Z2600 PostScript Printer";

        /// <summary>
        /// Puma Z5600 Family Supported Name
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules",
        "SA1650:ElementDocumentationMustBeSpelledCorrectly",
        Justification = "sku, Reviewed. It is OK")]
        public const string FamilySupportedZ5600Printer = "HP Designjet Z5600 PostScript Printer";

        /// <summary>
        /// Messenger T1300 Family Supported Name
        /// </summary>
        public const string FamilySupportedT1300Printer = "HP DesignJet 1300 Printer";

        /// <summary>
        /// Messenger T790 Family Supported Name
        /// </summary>
        public const string FamilySupportedT790Printer = "HP DesignJet 790 Printer";

        /// <summary>
        /// Messenger T795 Family Supported Name
        /// </summary>
        public const string FamilySupportedT795Printer = "HP DesignJet 795 Printer";

        #endregion

        /// <summary>
        /// Short string for postscript non-printers
        /// </summary>
        public const string ShortPostscript = "PS";

        /// <summary>
        /// Maintenance kit one
        /// </summary>
        public const string MaintenanceKitOne = "1";

        /// <summary>
        /// Maintenance kit two
        /// </summary>
        public const string MaintenanceKitTwo = "2";

        /// <summary>
        /// Maintenance kit three
        /// </summary>
        public const string MaintenanceKitThree = "3";

        /// <summary>
        /// Printing system Identifier at Control Panel
        /// </summary>
        public const string PrintingSystemId = "Printing System";

        /// <summary>
        /// Carriage Return string constant
        /// </summary>
        public const string CarriageReturn = "\r";

        /// <summary>
        /// Default language constant
        /// </summary>
        public const string DefaultLanguage = "en-US";

        /// <summary>
        /// Language selection for web request
        /// </summary>
        public const string LanguageSelectionWebRequest = "__locale=";

        #region EWS urls constants

        /// <summary>
        /// Url to show ews (Embebed Web Server) Index
        /// </summary>
        public const string UrlEWSIndex = "/hp/device/webAccess/index.htm";

        /// <summary>
        /// Url to show ews (Embebed Web Server) Network Settings
        /// </summary>
        public const string UrlEWSNetworkSettings = "/hp/jetdirect/index.html";

        /// <summary>
        /// Url to show ews (Embebed Web Server) Network Settings for Juno
        /// </summary>
        public const string UrlEWSNetworkSettingsJuno  = "/hp/device/network";

        /// <summary>
        /// Url to show ews (Embebed Web Server) Advanced Printer Settings
        /// </summary>
        public const string UrlEWSAdvancedPrinterSettings = "/hp/device/webAccess/index.htm?content=device_setup";
        /// <summary>
        /// This Juno security settings path is a direct device path. It has no "index.htm?content="
        /// query, unlike the generic pages.
        /// </summary>
        public const string UrlEWSSecuritySettingsJuno = "/hp/device/security/securitySettings";

        /// <summary>
        /// Url to show ews (Embebed Web Server) Job Center
        /// </summary>
        public const string UrlEWSJobCenter = "/hp/device/webAccess/index.htm?content=job_queue";

        /// <summary>
        /// Url to show ews (Embebed Web Server) Job Center
        /// </summary>
        public const string UrlEWSJobCenterJuno  = "/hp/device/jobQueue/jobQueuePrint";

        /// <summary>
        /// Url to show ews (Embebed Web Server) Paper Management for Juno
        /// </summary>
        public const string UrlEWSPaperManagementJuno  = "/hp/device/media/mediaPresetImport";
        
        /// <summary>
        /// Url to show ews (Embebed Web Server) Paper Management
        /// </summary>
        public const string UrlEWSPaperManagement = "/hp/device/webAccess/index.htm?content=media_update";

        /// <summary>
        /// Url to show ews (Embebed Web Server) Pantone Emulation
        /// </summary>
        public const string UrlEWSPantoneEmulation = "/hp/device/webAccess/index.htm?content=pantone_emul";
        /// <summary>
        /// This Jaguar Pantone path is a direct device path with no query string. It cannot be
        /// built from UrlEWSPantoneEmulation.
        /// </summary>
        public const string UrlEWSPantoneEmulationJaguar  = "/hp/device/color/pantone";

        /// <summary>
        /// Url to show ews (Embebed Web Server) Firmware Update
        /// </summary>
        public const string UrlEWSFirmwareUpdate = "/hp/device/webAccess/index.htm?content=firmware_update";
        /// <summary>
        /// This Juno firmware update path is a direct page. It is not a content parameter on the
        /// index page.
        /// </summary>
        public const string UrlEWSFirmwareUpdateJuno  = "/hp/device/aboutPrinter/manualFirmwareUpdate";

        /// <summary>
        /// Url to show ews (Embebed Web Server) Scan to network
        /// </summary>
        public const string UrlEWSScanToNetwork = "/hp/device/webAccess/index.htm?content=scan_network";
        /// <summary>
        /// Everything after "#" is a URL fragment. It is not sent to the device and is read only by
        /// the page in the browser.
        /// </summary>
        public const string UrlEWSScanToNetworkFolder = "/#hId-pgNetworkFolderAccounts";

        /// <summary>
        /// Url to show ews (Embebed Web Server) Print quality troubleshooting
        /// </summary>
        public const string UrlEWSPrintQualityTroubleshooting
            = "/hp/device/webAccess/iq_start.htm";

        /// <summary>
        /// Url to show ews (Embebed Web Server) Job Center Stored Jobs
        /// </summary>
        public const string UrlEWSJobCenterStoredJobs = "/hp/device/webAccess/index.htm?content=stored_jobs";

        /// <summary>
        /// Url to show ews (Embebed Web Server) Job Center Submit Job
        /// </summary>
        public const string UrlEWSJobCenterSubmitJob = "/hp/device/webAccess/index.htm?content=submit_job";

        /// <summary>
        /// Url to show ews (Embebed Web Server) Job Center Accounting
        /// </summary>
        public const string UrlEWSJobCenterAccounting = "/hp/device/webAccess/index.htm?content=accounting";
      
        /// <summary>
        /// Url to show ews (Embebed Web Server) Job Center
        /// </summary>
        public const string UrlJobCenter = "/hp/device/webAccess/index.htm?content=job_queue&core=y";

        /// <summary>
        /// Url to show ews (Embebed Web Server) Export paper preset
        /// </summary>
        public const string UrlEWSExportPaperPreset = "/hp/device/webAccess/index.htm?content=media_export";
       /// <summary>
       /// Jaguar export path, the counterpart of the Juno import path UrlEWSPaperManagementJuno. It
       /// has no query string.
       /// </summary>
       public const string UrlEWSExportPaperPresetJaguar  = "/hp/device/media/mediaPresetExport";

        #endregion

        #region Printers constants

        /// <summary>
        /// Sleep Support
        /// </summary>
        public const bool SleepModeSupported = true;

        /// <summary>
        /// Postscript supported constant
        /// </summary>
        public const bool PostscriptSupported = true;

        /// <summary>
        /// Job center supported constant
        /// </summary>
        public const bool JobCenterSupported = true;

        /// <summary>
        /// Color dashboard supported constant
        /// </summary>
        public const bool ColorCenterSupported = true;

        /// <summary>
        /// Job alerts supported constant
        /// </summary>
        public const bool JobAlertsSupported = true;

        /// <summary>
        /// Sirius family constant
        /// </summary>
        public const bool IsSirius = true;

        #endregion

        #region USB constants

        /// <summary>
        /// USB supported?
        /// </summary>
        public const bool UsbSupported = true;

        #endregion

        #region Web Colors

        #region Yellow colors

        /// <summary>
        /// Yellow 17 constant
        /// </summary>
        public const string Color17 = "#FFF600";

        #endregion

        #region Green colors

        /// <summary>
        /// Green 18 constant
        /// </summary>
        public const string Color18 = "#45CF31";

        #endregion

        #region Red colors

        /// <summary>
        /// Red 19 constant
        /// </summary>
        public const string Color19 = "#D5410B";

        #endregion

        #region Grey and black colors
        
        /// <summary>
        /// Black 5 constant
        /// </summary>
        public const string Color5 = "#41464E";

        /// <summary>
        /// Dark grey 4 constant
        /// </summary>
        public const string Color4 = "#505459";

        /// <summary>
        /// Grey 11 constant
        /// </summary>
        public const string Color11 = "#6C7481";

        /// <summary>
        /// Silver 10 constant
        /// </summary>
        public const string Color10 = "#8A93A1";

        #endregion

        /// <summary>
        /// Colon
        /// </summary>
        public const string Colon = ":";

        #endregion

        #region Supported languages

        /// <summary>
        /// Catalan language constant
        /// </summary>
        public const string OriginalNameCatalan = "Català";

        /// <summary>
        /// German language constant
        /// </summary>
        public const string OriginalNameGerman = "Deutsch";

        /// <summary>
        /// English language constant
        /// </summary>
        public const string OriginalNameEnglish = "English";

        /// <summary>
        /// Spanish language constant
        /// </summary>
        public const string OriginalNameSpanish = "Español";

        /// <summary>
        /// French language constant
        /// </summary>
        public const string OriginalNameFrench = "Français";

        /// <summary>
        /// Italian language constant
        /// </summary>
        public const string OriginalNameItalian = "Italiano";

        /// <summary>
        /// Japanese language constant
        /// </summary>
        public const string OriginalNameJapanese = "日本語";

        /// <summary>
        /// Korean language constant
        /// </summary>
        public const string OriginalNameKorean = "한국어";

        /// <summary>
        /// Polish Language Constant
        /// </summary>
        public const string OriginalNamePolish = "Polski";

        /// <summary>
        /// Dutch language constant
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly",
            MessageId = "Nederlands", Justification = "Original name for Dutch language.")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", 
        "SA1650:ElementDocumentationMustBeSpelledCorrectly",
        Justification = "Nederlands, reviewed. It is OK")]
        public const string OriginalNameNederlands = "Nederlands";

        /// <summary>
        /// Portuguese language constant
        /// </summary>
        public const string OriginalNamePortuguese = "Português";

        /// <summary>
        /// Russion language constant
        /// </summary>
        public const string OriginalNameRussian = "Русский";

        /// <summary>
        /// Simplified chinese language constant
        /// </summary>
        public const string OriginalNameSimplifiedChinese = "简体中文";

        /// <summary>
        /// Traditional chinese language constant
        /// </summary>
        public const string OriginalNameTraditionalChinese = "繁體中文";

        #endregion

        #region Not implemented constant

        /// <summary>
        /// Not Implemented constant
        /// </summary>
        public const string NotImplementedMessage = "Not Implemented";

        /// <summary>
        /// One space string constant
        /// </summary>
        public const string OneSpace = " ";

        /// <summary>
        /// One comma string constant
        /// </summary>
        public const string OneComma = ",";

        #endregion

        #region Paper size constants

        /// <summary>
        /// B1 paper size constant
        /// </summary>
        public const string B1 = "B1";

        /// <summary>
        /// B2 paper size constant
        /// </summary>
        public const string B2 = "B2";

        #endregion

        #region BlueprintsInks

        /// <summary>
        /// String indicating that the printer has Blue prints color inks
        /// </summary>
        public const string BlueprintMagenta = "BluePrintMagenta";

        /// <summary>
        /// String indicating that the printer has Blue prints color inks
        /// </summary>
        public const string BlueprintCyan = "BluePrintCyan";

        #endregion

        #region Main window size constants

        /// <summary>
        /// Main window width constant
        /// </summary>
        public const double MainWindowWidth = 944;

        /// <summary>
        /// Main window height constant
        /// </summary>
        public const double MainWindowHeight = 466;

        #endregion

        #region Models constants

        /// <summary>
        /// Constant to identify T920 and T920 PS Printer family
        /// </summary>
        public const string MercuryT920AllModels = "HP Designjet T920";

        /// <summary>
        /// Constant to identify 44 inches Printer family
        /// </summary>
        public const string Panther8AllModels = "HP Designjet Z6800";

        /// <summary>
        /// Constant to identify 24 inches Printer family
        /// </summary>
        public const string Panther6AllModels = "HP Designjet Z6600";

        /// <summary>
        /// Constant to identify D5800 inches Printer family
        /// </summary>
        public const string TigerAllModels = "HP Designjet D5800";

        /// <summary>
        /// Constant to identify Z6200 Printer family
        /// </summary>
        public const string KhanAllModels = "HP Designjet Z6200";

        #endregion

        /// <summary>
        /// Constant to show the firmware state
        /// </summary>
        public const string LEDMCommunicationMode = "LEDMCapPrinter";

        /// <summary>
        /// Constant to show the SNMP firmware status
        /// </summary>
        public const string SNMPCommunicationMode = "SNMPCapPrinter";

        /// <summary>
        /// Constant to show the XDM firmware status
        /// </summary>
        public const string XDMCommunicationMode = "XDMCapPrinter";

        /// <summary>
        /// Constant Name a media preset category  that correponds to Auto profiling feature supported printers also known
        /// as A+ roles
        /// </summary>
        public const string CustomPaperCategory = "CUSTOM";

        /// <summary>
        /// Url to retrieve XDM consumables and printer status  information
        /// </summary>
        public const string XDMTreeXml = "/hp/device/webAccess/instantSupportXml.htm";

        /// <summary>
        /// Path to printers information in local machine registry key
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", 
        "SA1650:ElementDocumentationMustBeSpelledCorrectly",
        Justification = "Designjet, Reviewed. It is OK")]
        public const string SystemPrintersRegistryKeyPath = "SYSTEM\\CurrentControlSet\\Control\\Print\\Printers";

        /// <summary>
        /// Path to printers information in local machine registry key
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules",
        "SA1650:ElementDocumentationMustBeSpelledCorrectly",
        Justification = "Designjet, Reviewed. It is OK")]
        public const string SystemPrinterDriverDataRegistryKeyPath = "PrinterDriverData";

        /// <summary>
        /// Path to printers information in local machine registry key
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules",
        "SA1650:ElementDocumentationMustBeSpelledCorrectly",
        Justification = "Designjet, Reviewed. It is OK")]
        public const string SystemPaperListRegistryKeyPath = "PaperList";

        /// <summary>
        /// Registry key constants for paper
        /// </summary>
        public const string RegistryPaperId = "Id";

        /// <summary>
        /// Registry key constants for paper
        /// </summary>
        public const string RegistryPaperCategoryId = "CategoryId";

        /// <summary>
        /// Registry key constants for paper
        /// </summary>
        public const string RegistryPaperCutterSupport = "CutterSupport";

        /// <summary>
        /// Registry key constants for paper
        /// </summary>
        public const string RegistryPaperVCutterSupport = "VCutterSupport";

        /// <summary>
        /// Registry key constants for paper
        /// </summary>
        public const string RegistryPaperDefaultProfileName = "DefaultProfileName";

        /// <summary>
        /// Registry key constants for paper
        /// </summary>
        public const string RegistryPaperDefaultGlossEnhancerProfileName = "DefaultGlossEnhancerProfileName";

        /// <summary>
        /// Registry key constants for paper
        /// </summary>
        public const string RegistryPaperName = "Name";

        /// <summary>
        /// Registry key constants for paper
        /// </summary>
        public const string RegistryPaperOriginalPaperId = "OriginalPaperId";

        /// <summary>
        /// Registry key constants for paper
        /// </summary>
        public const string RegistryPaperProfileGlossEnhancer = "Profile{0}-GlossEnhancer";

        /// <summary>
        /// Registry key constants for paper
        /// </summary>
        public const string RegistryPaperProfileName = "Profile{0}-Name";

        /// <summary>
        /// Registry key constants for paper
        /// </summary>
        public const string RegistryPaperProfileCount = "ProfileCount";

        /// <summary>
        /// Registry key constants for paper 
        /// it's added so for this profile there is internal mapping to wcs profile id
        /// </summary>
        public const string RegistryPaperProfileUuid = "Profile{0}-uuid";

        /// <summary>
        /// Registry key constants for paper
        /// </summary>
        public const string RegistryPaperVersion = "Version";

        /// <summary>
        /// Registry key constants for paper list
        /// </summary>
        public const string RegistryPaperListIsUpdated = "IsUpdated";

        /// <summary>
        /// Registry key constants for paper list
        /// </summary>
        public const string RegistryPaperListPaperCount = "PaperCount";

        /// <summary>
        /// Registry key constants for paper list
        /// </summary>
        public const string RegistryPaperListVersion = "Version";

        /// <summary>
        /// Path for drivers files, using same site should leave that variable empy
        /// </summary>
        public const string PathDefaultIccProfileName = "\\spool\\drivers\\color\\";

        /// <summary>
        /// Constants used to identify GlossEnhancer
        /// </summary>
        public const string GlossEnhancerOnTag = "GE ON";
        /// <summary>
        /// Pair this with GlossEnhancerOnTag. Neither string is a prefix of the other, so a
        /// Contains or StartsWith test on one never matches the other.
        /// </summary>
        public const string GlossEnhancerOffTag = "GE OFF";

        /// <summary>
        /// Constant to identify "Nesta" consumable family name, regardless of case.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly",
            MessageId = "Nesta",
            Justification = "The name' Nesta' identifies the name of the family of inks.")]
        public const string NestaConsumableFamilyName = "NESTA";

        /// <summary>
        /// Constants to identify "Oasis" consumable family name, regardless of case.
        /// </summary>
        public const string OasisConsumableFamilyName = "OASIS";

        /// <summary>
        /// Greater than literal string, for consumable level comparison
        /// </summary>
        public const string GreaterThanLiteral = "greater than ";

        /// <summary>
        /// Less than literal string, for consumable level comparison
        /// </summary>
        public const string LessThanLiteral = "less than ";

        /// <summary>
        /// The factor is a decimal, so arithmetic with it stays in decimal and avoids
        /// floating-point rounding. For example, 7.5m * TransformationWithTens = 75.0m.
        /// </summary>
        public const decimal TransformationWithTens = 10m;

        /// <summary>
        /// Driver name used to identify Printer in the IA.
        /// </summary>
        public const string AppDriverName = "LFPDriver";
    }
}
