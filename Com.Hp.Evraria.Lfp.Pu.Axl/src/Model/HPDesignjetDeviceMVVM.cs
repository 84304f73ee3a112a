#define CODE_ANALYSIS

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    #region AdminViewConf

    /// <summary>
    /// configuration of the administration view for sirius printers
    /// </summary>
    public class AdminViewConfSiriusWithScanner : AdminViewConf
    {
        /// <summary>
        /// AdminViewConfSiriusWithScanner constructor
        /// </summary>
        public AdminViewConfSiriusWithScanner()
        {
            this.EWSContentBasic = true;
            this.FWUpgradeContentSelectFileAndSend = true;
            this.FWUpgradeAtlasMode = false;
            this.EWSContentLinksToEWS = false;
            this.FWUpgradeContentLaunchEWS = false;
            this.FWUpgradeContentLaunchEwsMFP = false;
            // Only this configuration turns on the scanner variant of the EWS firmware launch; the
            // Atlas MFP ones use the MFP variant instead.
            this.FWUpgradeContentLaunchEwsWithScanner = true;
        }
    }

    /// <summary>
    /// configuration of the administration view for atlas basic printes
    /// </summary>
    public class AdminViewConfAtlasBasic : AdminViewConf
    {
        /// <summary>
        /// AdminViewConfAtlasBasic constructor
        /// </summary>
        public AdminViewConfAtlasBasic()
        {
            this.EWSContentBasic = false;
            this.FWUpgradeContentSelectFileAndSend = false;
            this.FWUpgradeAtlasMode = false;
            this.EWSContentLinksToEWS = true;
            this.FWUpgradeContentLaunchEWS = true;
            this.FWUpgradeContentLaunchEwsMFP = false;
            this.FWUpgradeContentLaunchEwsWithScanner = false;
        }
    }

    /// <summary>
    /// configuration of the administration view for atlas JUNO printes
    /// </summary>
    public class AdminViewConfAtlasJuno : AdminViewConf
    {
        /// <summary>
        /// AdminViewConfAtlasJuno constructor
        /// </summary>
        public AdminViewConfAtlasJuno()
        {
            this.EWSContentBasic = false;
            this.FWUpgradeContentSelectFileAndSend = false;
            this.FWUpgradeAtlasMode = false;
            this.EWSContentLinksToEWS = true;
            this.FWUpgradeContentLaunchEWS = true;
            this.FWUpgradeContentLaunchEwsMFP = false;
            this.FWUpgradeContentLaunchEwsWithScanner = false;
        }
    }

    /// <summary>
    /// configuration of the administration view for atlas MFP printers
    /// </summary>
    public class AdminViewConfAtlasMFP : AdminViewConf
    {
        /// <summary>
        /// AdminViewConfAtlasMFP constructor
        /// </summary>
        public AdminViewConfAtlasMFP()
        {
            this.EWSContentBasic = false;
            this.FWUpgradeContentSelectFileAndSend = false;
            this.FWUpgradeAtlasMode = false;
            this.EWSContentLinksToEWS = true;
            this.FWUpgradeContentLaunchEWS = false;
            this.FWUpgradeContentLaunchEwsMFP = true;
            this.FWUpgradeContentLaunchEwsWithScanner = false;
        }
    }

    /// <summary>
    /// configuration of the administration view for atlas pagewide basic printers
    /// </summary>
    public class AdminViewConfAtlasPageWideBasic : AdminViewConf
    {
        /// <summary>
        /// AdminViewConfAtlasPageWideBasic constructor
        /// </summary>
        public AdminViewConfAtlasPageWideBasic()
        {
            this.EWSContentBasic = false;
            this.FWUpgradeContentSelectFileAndSend = false;
            this.FWUpgradeAtlasMode = false;
            this.EWSContentLinksToEWS = true;
            this.FWUpgradeContentLaunchEWS = true;
            this.FWUpgradeContentLaunchEwsMFP = false;
            this.FWUpgradeContentLaunchEwsWithScanner = false;
        }
    }

    /// <summary>
    /// configuration of the administration view for atlas pagewide MFP printers
    /// </summary>
    public class AdminViewConfAtlasPageWideMFP : AdminViewConf
    {
        /// <summary>
        /// AdminViewConfAtlasPageWideMFP constructor
        /// </summary>
        public AdminViewConfAtlasPageWideMFP()
        {
            this.EWSContentBasic = false;
            this.FWUpgradeContentSelectFileAndSend = false;
            this.FWUpgradeAtlasMode = false;
            this.EWSContentLinksToEWS = true;
            this.FWUpgradeContentLaunchEWS = false;
            this.FWUpgradeContentLaunchEwsMFP = true;
            this.FWUpgradeContentLaunchEwsWithScanner = false;
        }
    }

    #endregion

    #region SupportViewConf

    /// <summary>
    /// configuration of the support view for pp printers
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Small classes of configuration. for the moment is ok.")]
    public class SupportViewConf
    {
        /// <summary>
        /// if yes the we show the page of report and alignment
        /// </summary>
        public bool PQTContentWithReportAlignmentAndCleaning { get; protected set; }

        /// <summary>
        /// if yes the we show the page of troubleshooting colour
        /// </summary>
        public bool PQTContentWithTroubleshooting { get; protected set; }
    }

    /// <summary>
    /// configuration of the support view for pp printers
    /// </summary>
    public class SupportViewConfSirius : SupportViewConf
    {
        /// <summary>
        /// SupportViewConfSirius constructor
        /// </summary>
        public SupportViewConfSirius()
        {
            this.PQTContentWithReportAlignmentAndCleaning = true;
            this.PQTContentWithTroubleshooting = false;
        }
    }

    /// <summary>
    /// configuration of the support view for atlas printers
    /// </summary>
    public class SupportViewConfAtlasBasic : SupportViewConf
    {
        /// <summary>
        /// SupportViewConfAtlasBasic constructor
        /// </summary>
        public SupportViewConfAtlasBasic()
        {
            this.PQTContentWithReportAlignmentAndCleaning = false;
            this.PQTContentWithTroubleshooting = true;
        }
    }

    /// <summary>
    /// configuration of the support view for atlas printers
    /// </summary>
    public class SupportViewConfAtlasPageWide : SupportViewConfAtlasBasic
    {
        /// <summary>
        /// SupportViewConfAtlasPageWide constructor
        /// </summary>
        public SupportViewConfAtlasPageWide()
        {
            // The base constructor runs first and sets report, alignment and cleaning to false;
            // only troubleshooting is changed here.
            this.PQTContentWithTroubleshooting = false;
        }
    }

    /// <summary>
    /// configuration of the support view for atlas printers
    /// </summary>
    public class SupportViewConfAtlasJuno : SupportViewConfAtlasBasic
    {
        /// <summary>
        /// SupportViewConfAtlasJuno constructor
        /// </summary>
        public SupportViewConfAtlasJuno()
        {
            this.PQTContentWithTroubleshooting = false;
        }
    }

    #endregion

    #region SuppliesViewConf

    /// <summary>
    /// configuration of the supplies view for printers
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Small classes of configuration. for the moment is ok.")]
    public class SuppliesViewConf
    {
        /// <summary>
        /// if yes then we have to show the printhead date of expiration in the SupplyTable
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "PrintHead", Justification = "In this case are two words.")]
        public bool ShowPrintHeadWarrantyDate { get; protected set; }

        /// <summary>
        /// if yes the we show the ink capacity colum
        /// </summary>
        public bool ShowInkCapacity { get; protected set; }

        /// <summary>
        /// if yes then we have to replace all HP words by --
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Pby", Justification = "Spelling is correct in this case.")]
        public bool ReplaceHPbyDoubleDashes { get; protected set; }

        /// <summary>
        /// if yes then we have to show the Ink Info
        /// </summary>
        public bool InkTypeSupported4InkInfo { get; protected set; }

        /// <summary>
        /// if yes then we support the top stacker output type
        /// </summary>
        public bool OutputBinSupportTopStackerType { get; protected set; }

        /// <summary>
        /// if yes then we support the rear stacker output type
        /// </summary>
        public bool OutputBinSupportRearStackerType { get; protected set; }

        /// <summary>
        /// if yes then can be refilled
        /// </summary>
        public bool UsesIsRefilled { get; protected set; }

        /// <summary>
        /// if yes then the brand is showed in supplies
        /// </summary>
        public bool UsesBrand { get; protected set; }

        /// <summary>
        /// if yes then the print heads are showed from index zero
        /// and if no then from index 1
        /// </summary>
        public bool PrintheadStartsFromZero { get; protected set; }
    }

    /// <summary>
    /// configuration of the supplies view for sirius printers
    /// </summary>
    public class SuppliesViewConfSirius : SuppliesViewConf
    {
        /// <summary>
        /// SuppliesViewConfSirius constructor
        /// </summary>
        public SuppliesViewConfSirius()
        {
            this.ShowPrintHeadWarrantyDate = false;
            this.InkTypeSupported4InkInfo = true;
            this.OutputBinSupportTopStackerType = false;
            this.OutputBinSupportRearStackerType = false;
            this.ShowInkCapacity = false;
            this.ReplaceHPbyDoubleDashes = true;
            this.UsesIsRefilled = false;
            this.UsesBrand = false;
            this.PrintheadStartsFromZero = false;
        }
    }

    /// <summary>
    /// configuration of the supplies view for atlas basic printers
    /// </summary>
    public class SuppliesViewConfAtlasBasic : SuppliesViewConf
    {
        /// <summary>
        /// SuppliesViewConfAtlasBasic constructor
        /// </summary>
        public SuppliesViewConfAtlasBasic()
        {
            this.ShowPrintHeadWarrantyDate = true;
            this.InkTypeSupported4InkInfo = true;
            this.OutputBinSupportTopStackerType = false;
            this.OutputBinSupportRearStackerType = false;
            this.ShowInkCapacity = true;
            this.ReplaceHPbyDoubleDashes = true;
            this.UsesIsRefilled = false;
            this.UsesBrand = false;
            this.PrintheadStartsFromZero = false;
        }
    }

    /// <summary>
    /// configuration of the supplies view for XDM printers
    /// </summary>
    public class SuppliesViewConfXDM : SuppliesViewConfAtlasBasic
    {
        /// <summary>
        /// SuppliesViewConfXDM constructor
        /// </summary>
        public SuppliesViewConfXDM()
        {
            this.InkTypeSupported4InkInfo = false;
            // Inherits the Atlas basic settings; only ink info and the top stacker differ.
            this.OutputBinSupportTopStackerType = true;
        }
    }

    /// <summary>
    /// configuration of the supplies view for PageWide printers
    /// </summary>
    public class SuppliesViewConfPageWide : SuppliesViewConfAtlasBasic
    {
        /// <summary>
        /// SuppliesViewConfPageWide constructor
        /// </summary>
        public SuppliesViewConfPageWide()
        {
            this.OutputBinSupportTopStackerType = true;
            this.UsesIsRefilled = true;
            this.UsesBrand = true;
        }
    }

    /// <summary>
    /// configuration of the supplies view for JUNO printers
    /// </summary>
    public class SuppliesViewConfJuno : SuppliesViewConf
    {
        /// <summary>
        /// SuppliesViewConfJuno constructor
        /// </summary>
        public SuppliesViewConfJuno()
        {
            this.ShowPrintHeadWarrantyDate = true;
            this.InkTypeSupported4InkInfo = true;
            // OutputBinSupportRearStackerType is not set and stays false.
            this.OutputBinSupportTopStackerType = false;
            this.ShowInkCapacity = true;
            this.ReplaceHPbyDoubleDashes = true;
            this.UsesIsRefilled = false;
            this.UsesBrand = false;
            this.PrintheadStartsFromZero = true;
        }
    }

    /// <summary>
    /// configuration of the supplies view for Mars and Neptune printers
    /// </summary>
    public class SuppliesViewConfMarsNeptune : SuppliesViewConf
    {
        /// <summary>
        /// SuppliesViewConfMarsNeptune constructor
        /// </summary>
        public SuppliesViewConfMarsNeptune()
        {
            this.ShowPrintHeadWarrantyDate = true;
            this.InkTypeSupported4InkInfo = true;
            // OutputBinSupportRearStackerType is not set and stays false.
            this.OutputBinSupportTopStackerType = true;
            this.ShowInkCapacity = true;
            this.ReplaceHPbyDoubleDashes = true;
            this.UsesIsRefilled = false;
            this.UsesBrand = false;
            this.PrintheadStartsFromZero = true;
        }
    }

    /// <summary>
    /// configuration of the supplies view for typhoon family printers
    /// </summary>
    public class SuppliesViewConfTyphoon : SuppliesViewConfPageWide
    {
        /// <summary>
        /// SuppliesViewConfTyphoon constructor
        /// </summary>
        public SuppliesViewConfTyphoon()
        {
            // Over the PageWide settings, which already turn on the top stacker and refills; brand
            // display is switched off again.
            this.UsesBrand = false;
            this.PrintheadStartsFromZero = true;
            this.OutputBinSupportRearStackerType = true;
        }
    }
    #endregion
    #region ColorCenterViewConf

    /// <summary>
    /// configuration of the ColorCenter view for printers
    /// </summary>
    public class ColorCenterViewConf
    {
        #region properties
        /// <summary>
        /// if yes then we have to show Paper Properties with sirius EWS
        /// </summary>
        public bool PaperProperties { get; protected set; }

        /// <summary>
        /// if yes then we have to show Paper Preset Management with sirius EWS
        /// </summary>
        public bool PaperPresetManagementEWS { get; protected set; }

        /// <summary>
        /// if yes then we have to show Paper Preset Management
        /// </summary>
        public bool PaperPresetManagement { get; protected set; }

        /// <summary>
        /// if yes then we have to import Paper Preset
        /// </summary>
        public bool ImportPaperPreset { get; protected set; }

        /// <summary>
        /// if yes then we have to export Paper Preset
        /// </summary>
        public bool ExportPaperPreset { get; protected set; }

        /// <summary>
        /// if yes then we have to create Paper Preset (copy from existing paper type)
        /// </summary>
        public bool CreatePaperPreset { get; protected set; }

        /// <summary>
        /// if yes then we have to manage ICC profiles like installed, to profile to paper, etc...
        /// </summary>
        public bool ProfileManagement { get; protected set; }

        /// <summary>
        /// if yes then we have to profile paper, not only install profile to paper
        /// </summary>
        public bool ProfilePaper { get; protected set; }

        /// <summary>
        /// if yes then we have to calibrate paper
        /// </summary>
        public bool CalibratePaper { get; protected set; }

        /// <summary>
        /// if yes then we have to show pantone emulation options
        /// </summary>
        public bool PantoneEmulation { get; protected set; }

        /// <summary>
        /// if yes then we have to show manual drying time options
        /// </summary>
        public bool ManualDryTime { get; protected set; }

        /// <summary>
        /// if yes then we have to show none drying time option
        /// </summary>
        public bool NoneDryTime { get; protected set; }

        /// <summary>
        /// if yes then we have to synchronize paper preset (list maintained by DD)
        /// </summary>
        public bool SynchronizePaperPreset { get; protected set; }

        /// <summary>
        /// if yes then we have display the new options for Vertical Cutter
        /// </summary>
        public bool VerticalCutterSupported { get; protected set; }

        /// <summary>
        /// if yes can the user of this printer model change the global ink limit?
        /// </summary>
        public bool PaperGlobalInkLimitCanChange { get; protected set; }

        /// <summary>
        /// global ink limit minimun value if printer support limited range of values 
        /// </summary>
        public int GlobalInkLimitMinValue { get; protected set; }

        /// <summary>
        /// global ink limit maximum value if printer support limited range of values 
        /// </summary>
        public int GlobalInkLimitMaxValue { get; protected set; }

        /// <summary>
        /// if yes the printer suports paper thickness configuration
        /// </summary>
        public bool PaperThicknessSupported { get; protected set; }

        /// <summary>
        /// if yes the configuration pack lever must be used for validation
        /// </summary>
        public bool StarwheelsSupported { get; protected set; }

        /// <summary>
        /// if not null printer must supports paper advance configuration
        /// </summary>
        public decimal? PaperAdvanceMinValue { get; protected set; }

        /// <summary>
        /// if not null printer must supports paper advance configuration
        /// </summary>
        public decimal? PaperAdvanceMaxValue { get; protected set; }
        #endregion

        /// <summary>
        /// ColorCenterViewConf constructor
        /// </summary>
        public ColorCenterViewConf()
        {
            // The paper advance range defaults to -5..5; the Juno, Jaguar6/9, Mars and Neptune
            // configurations widen it to -100..100.
            int paperAdvanceMin = -5;
            int paperAdvanceMax = 5;

            this.PaperProperties = false;
            this.PaperPresetManagementEWS = false;
            this.PaperPresetManagement = false;
            this.ImportPaperPreset = false;
            this.ExportPaperPreset = false;
            this.CreatePaperPreset = false;
            this.ProfileManagement = false;
            this.ProfilePaper = false;
            this.CalibratePaper = false;
            this.PantoneEmulation = false;
            this.ManualDryTime = false;
            this.NoneDryTime = false;
            this.SynchronizePaperPreset = false;
            this.VerticalCutterSupported = false;
            this.PaperGlobalInkLimitCanChange = true;
            // The global ink limit range is 80..100 for every model here; Juno and Jaguar6 leave
            // the range as it is but set PaperGlobalInkLimitCanChange to false.
            this.GlobalInkLimitMinValue = 80;
            this.GlobalInkLimitMaxValue = 100;
            this.PaperThicknessSupported = false;
            this.StarwheelsSupported = false;
            this.PaperAdvanceMinValue = paperAdvanceMin;
            this.PaperAdvanceMaxValue = paperAdvanceMax;
        }
    }
    #endregion
    #region printers colorcentre view conf

    /// <summary>
    /// configuration of the color center for Mercury printers
    /// </summary>
    public class MercuryColorCenterViewConf : ColorCenterViewConf
    {
        /// <summary>
        /// color center Mercury conf
        /// </summary>
        public MercuryColorCenterViewConf()
        {
            this.PaperProperties = true;
            this.PaperPresetManagementEWS = true;
            this.PaperPresetManagement = false;
            this.ExportPaperPreset = true;
            this.ImportPaperPreset = false;
            this.CreatePaperPreset = false;
            this.ProfileManagement = false;
            this.ProfilePaper = false;
            this.CalibratePaper = true;
            this.PantoneEmulation = true;
            this.ManualDryTime = false;
            this.NoneDryTime = false;
            this.SynchronizePaperPreset = false;
            this.VerticalCutterSupported = false;
        }
    }

    /// <summary>
    /// configuration of the colorcenter for panther8 printers
    /// </summary>
    public class Panther8ColorCenterViewConf : ColorCenterViewConf
    {
        /// <summary>
        /// color center panther8 conf
        /// </summary>
        public Panther8ColorCenterViewConf()
        {
            this.PaperProperties = false;
            this.PaperPresetManagementEWS = false;
            this.PaperPresetManagement = true;
            this.ExportPaperPreset = true;
            this.ImportPaperPreset = true;
            this.CreatePaperPreset = true;
            this.ProfileManagement = true;
            this.ProfilePaper = true;
            this.CalibratePaper = true;
            this.PantoneEmulation = false;
            this.ManualDryTime = true;
            this.NoneDryTime = true;
            this.SynchronizePaperPreset = false;
            this.VerticalCutterSupported = false;
        }
    }

    /// <summary>
    /// configuration of the colorcenter for panther6 printers
    /// </summary>
    public class Panther6ColorCenterViewConf : ColorCenterViewConf
    {
        /// <summary>
        /// color center panther6 conf
        /// </summary>
        public Panther6ColorCenterViewConf()
        {
            this.PaperProperties = false;
            this.PaperPresetManagementEWS = false;
            this.PaperPresetManagement = true;
            this.ExportPaperPreset = true;
            this.ImportPaperPreset = true;
            this.CreatePaperPreset = true;
            this.ProfileManagement = true;
            this.ProfilePaper = false;
            this.CalibratePaper = true;
            this.PantoneEmulation = false;
            this.ManualDryTime = true;
            this.NoneDryTime = true;
            this.SynchronizePaperPreset = false;
            this.VerticalCutterSupported = false;
        }
    }

    /// <summary>
    /// configuration of the colorcenter for Tiger printers
    /// </summary>
    public class TigerColorCenterViewConf : ColorCenterViewConf
    {
        /// <summary>
        /// color center Tiger conf
        /// </summary>
        public TigerColorCenterViewConf()
        {
            this.PaperProperties = false;
            this.PaperPresetManagementEWS = false;
            this.PaperPresetManagement = true;
            this.ExportPaperPreset = true;
            this.ImportPaperPreset = true;
            this.CreatePaperPreset = true;
            this.ProfileManagement = true;
            this.ProfilePaper = false;
            this.CalibratePaper = true;
            this.PantoneEmulation = false;
            this.ManualDryTime = true;
            this.NoneDryTime = true;
            this.SynchronizePaperPreset = false;
            this.VerticalCutterSupported = false;
        }
    }

    /// <summary>
    /// configuration of the colorcenter for Eragon printers
    /// </summary>
    public class EragonColorCenterViewConf : ColorCenterViewConf
    {
        /// <summary>
        /// color center Eragon conf
        /// </summary>
        public EragonColorCenterViewConf()
        {
            this.PaperProperties = true;
            this.PaperPresetManagementEWS = true;
            this.PaperPresetManagement = false;
            this.ExportPaperPreset = true;
            this.ImportPaperPreset = false;
            this.CreatePaperPreset = false;
            this.ProfileManagement = false;
            this.ProfilePaper = false;
            this.CalibratePaper = true;
            this.PantoneEmulation = true;
            this.ManualDryTime = true;
            this.NoneDryTime = true;
            
            this.SynchronizePaperPreset = false;
            this.VerticalCutterSupported = false;
        }
    }

    /// <summary>
    /// configuration of the colorcenter for Messenger printers
    /// </summary>
    public class MessengerColorCenterViewConf : ColorCenterViewConf
    {
        /// <summary>
        /// color center Messenger conf
        /// </summary>
        public MessengerColorCenterViewConf()
        {
            this.PaperProperties = true;
            this.PaperPresetManagementEWS = true;
            this.PaperPresetManagement = false;
            this.ExportPaperPreset = true;
            this.ImportPaperPreset = false;
            this.CreatePaperPreset = false;
            this.ProfileManagement = false;
            this.ProfilePaper = false;
            this.CalibratePaper = true;
            this.PantoneEmulation = false;
            this.ManualDryTime = true;
            this.NoneDryTime = true;
            this.SynchronizePaperPreset = false;
            this.VerticalCutterSupported = false;
        }
    }

    /// <summary>
    /// configuration of the colorcenter for MessengerPS printers
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Ps", Justification = "Is correctly")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ps", Justification = "Is correctly")]
    public class MessengerPsColorCenterViewConf : ColorCenterViewConf
    {
        /// <summary>
        /// color center MessengerPS conf
        /// </summary>
        public MessengerPsColorCenterViewConf()
        {
            this.PaperProperties = true;
            this.PaperPresetManagementEWS = true;
            this.PaperPresetManagement = false;
            this.ExportPaperPreset = true;
            this.ImportPaperPreset = false;
            this.CreatePaperPreset = false;
            this.ProfileManagement = false;
            this.ProfilePaper = false;
            this.CalibratePaper = true;
            this.PantoneEmulation = true;
            this.ManualDryTime = true;
            this.NoneDryTime = true;
            this.SynchronizePaperPreset = false;
            this.VerticalCutterSupported = false;
        }
    }

    /// <summary>
    /// configuration of the colorcenter for khan printers
    /// </summary>
    public class KhanColorCenterViewConf : ColorCenterViewConf
    {
        /// <summary>
        /// color center khan conf
        /// </summary>
        public KhanColorCenterViewConf()
        {
            this.PaperProperties = false;
            this.PaperPresetManagementEWS = false;
            this.PaperPresetManagement = true;
            this.ExportPaperPreset = true;
            this.ImportPaperPreset = true;
            this.CreatePaperPreset = true;
            this.ProfileManagement = true;
            this.ProfilePaper = true;
            this.CalibratePaper = true;
            this.PantoneEmulation = false;
            this.ManualDryTime = true;
            this.NoneDryTime = true;
            this.SynchronizePaperPreset = true;
            this.VerticalCutterSupported = false;
        }
    }

    /// <summary>
    /// configuration of the colorcenter for Niagara printers
    /// </summary>
    public class NiagaraColorCenterViewConf : ColorCenterViewConf
    {
        /// <summary>
        /// color center Niagara conf
        /// </summary>
        public NiagaraColorCenterViewConf()
        {
            this.PaperProperties = false;
            this.PaperPresetManagementEWS = false;
            this.PaperPresetManagement = false;
            this.ExportPaperPreset = true;
            this.ImportPaperPreset = true;
            this.CreatePaperPreset = false;
            this.ProfileManagement = true;
            this.ProfilePaper = false;
            this.CalibratePaper = false;
            this.PantoneEmulation = false;
            this.ManualDryTime = false;
            this.NoneDryTime = false;
            this.SynchronizePaperPreset = true;
            this.VerticalCutterSupported = false;
        }
    }

    /// <summary>
    /// configuration of the colorcenter for Puma printers
    /// </summary>
    public class PumaColorCenterViewConf : ColorCenterViewConf
    {
        /// <summary>
        /// color center Puma conf
        /// </summary>
        public PumaColorCenterViewConf()
        {
            this.PaperProperties = false;
            this.PaperPresetManagementEWS = false;
            this.PaperPresetManagement = true;
            this.ExportPaperPreset = true;
            this.ImportPaperPreset = true;
            this.CreatePaperPreset = true;
            this.ProfileManagement = true;
            this.ProfilePaper = false;
            this.CalibratePaper = true;
            this.PantoneEmulation = true;
            this.ManualDryTime = true;
            this.NoneDryTime = true;
            this.PaperThicknessSupported = true;
            this.SynchronizePaperPreset = true;
            this.VerticalCutterSupported = false;
        }
    }

    /// <summary>
    /// configuration of the colorcenter for Juno printers
    /// </summary>
    public class JunoColorCenterViewConf : ColorCenterViewConf
    {
        /// <summary>
        /// color center Juno conf
        /// </summary>
        public JunoColorCenterViewConf()
        {
            int paperAdvanceMin = -100;
            int paperAdvanceMax = 100;

            this.PaperProperties = false;
            this.PaperPresetManagementEWS = false;
            this.PaperPresetManagement = true;
            this.ExportPaperPreset = false;
            this.ImportPaperPreset = true;
            this.CreatePaperPreset = true;
            this.ProfileManagement = true;
            this.ProfilePaper = false;
            this.CalibratePaper = false;
            this.PantoneEmulation = false;
            this.ManualDryTime = true;
            this.NoneDryTime = true;
            this.SynchronizePaperPreset = true;
            this.VerticalCutterSupported = false;
            this.PaperGlobalInkLimitCanChange = false;

            this.PaperAdvanceMinValue = paperAdvanceMin;
            this.PaperAdvanceMaxValue = paperAdvanceMax;
        }
    }

    /// <summary>
    /// configuration of the colorcenter for Jaguar6 printers
    /// </summary>
    public class Jaguar6ColorCenterViewConf : ColorCenterViewConf
    {
        /// <summary>
        /// color center Jaguar6 conf
        /// </summary>
        public Jaguar6ColorCenterViewConf()
        {
            int paperAdvanceMin = -100;
            int paperAdvanceMax = 100;

            this.PaperProperties = false;
            this.PaperPresetManagementEWS = false;
            this.PaperPresetManagement = true;
            this.ExportPaperPreset = true;
            this.ImportPaperPreset = true;
            this.CreatePaperPreset = true;
            this.ProfileManagement = true;
            this.ProfilePaper = false;
            this.CalibratePaper = true;
            this.PantoneEmulation = true;
            this.ManualDryTime = true;
            this.NoneDryTime = true;
            this.SynchronizePaperPreset = true;
            this.VerticalCutterSupported = false;
            this.PaperGlobalInkLimitCanChange = false;
            this.PaperThicknessSupported = true;
            this.StarwheelsSupported = true;
            this.PaperAdvanceMinValue = paperAdvanceMin;
            this.PaperAdvanceMaxValue = paperAdvanceMax;
        }
    }

    /// <summary>
    /// configuration of the colorcenter for Jaguar6 printers
    /// </summary>
    public class Jaguar6VerticalCutterColorCenterViewConf : Jaguar6ColorCenterViewConf
    {
        /// <summary>
        /// color center Jaguar6 Colorcenter view conf
        /// </summary>
        public Jaguar6VerticalCutterColorCenterViewConf()
        {
            // The base Jaguar6 constructor runs first, so this changes only the cutter flag.
            this.VerticalCutterSupported = true;
        }
    }

    /// <summary>
    /// configuration of the colorcenter for Jaguar9 printers
    /// </summary>
    public class Jaguar9ColorCenterViewConf : Jaguar6ColorCenterViewConf
    {
        /// <summary>
        /// color center Jaguar9 conf
        /// </summary>
        public Jaguar9ColorCenterViewConf()
        {
            // Inherits every Jaguar6 setting, including the -100..100 paper advance range and the
            // fixed ink limit.
            this.ProfilePaper = true;
        }
    }

    /// <summary>
    /// configuration of the colorcenter for Jaguar9 printers
    /// </summary>
    public class Jaguar9VerticalCutterColorCenterViewConf : Jaguar9ColorCenterViewConf
    {
        /// <summary>
        /// color center Jaguar9 Colorcenter view conf
        /// </summary>
        public Jaguar9VerticalCutterColorCenterViewConf()
        {
            this.VerticalCutterSupported = true;
        }
    }

    /// <summary>
    /// configuration of the colorcenter for Mars printers
    /// </summary>
    public class MarsColorCenterViewConf : MercuryColorCenterViewConf
    {
        /// <summary>
        /// color center Mars conf
        /// </summary>
        public MarsColorCenterViewConf()
        {
            int paperAdvanceMin = -100;
            int paperAdvanceMax = 100;

            // Built on the Mercury settings, which run first: calibration and Pantone emulation
            // stay on, and the EWS paper pages are replaced by local preset management.
            this.PaperProperties = false;
            this.PaperPresetManagementEWS = false;
            this.PaperPresetManagement = true;
            this.ImportPaperPreset = true;
            this.ExportPaperPreset = false;
            this.PaperAdvanceMinValue = paperAdvanceMin;
            this.PaperAdvanceMaxValue = paperAdvanceMax;
        }
    }

    /// <summary>
    /// configuration of the colorcenter for Neptune printers
    /// </summary>
    public class NeptuneColorCenterViewConf : MercuryColorCenterViewConf
    {
        /// <summary>
        /// color center Neptune conf
        /// </summary>
        public NeptuneColorCenterViewConf()
        {
            int paperAdvanceMin = -100;
            int paperAdvanceMax = 100;

            // Same changes over the Mercury settings as the Mars configuration makes.
            this.PaperProperties = false;
            this.PaperPresetManagementEWS = false;
            this.PaperPresetManagement = true;
            this.ImportPaperPreset = true;
            this.ExportPaperPreset = false;
            this.PaperAdvanceMinValue = paperAdvanceMin;
            this.PaperAdvanceMaxValue = paperAdvanceMax;
        }
    }

    #endregion

    #region Alerts management

    /// <summary>
    /// object to represent an alert that can be dismissed by the user
    /// </summary>
    public partial class Alert : AlertNotification, IComparable<Alert>
    {
        #region properties

        /// <summary>
        /// gets or sets the description name
        /// contains information about the cartridge which contains a problem
        /// </summary>
        public string DescriptionName { get; set; }

        /// <summary>
        /// gets or sets the description index
        /// contains information about the cartridge number which contains a problem
        /// </summary>
        public int DescriptionIndex { get; set; }

        /// <summary>
        /// gets or sets the time stamp of each alert
        /// </summary>
        public long Timestamp { get; set; }

        /// <summary>
        /// gets or sets the alert type
        /// </summary>
        public string AlertType { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// initializes a new instance of the Alert class
        /// </summary>
        /// <param name="alertId">alert id</param>
        public Alert(string alertId)
            : base(alertId, string.Empty, string.Empty, string.Empty, Com.Hp.Evraria.Lfp.Pu.Axl.Utils.Severity.Ok)
        {
            this.AlertType = string.Empty;
            this.DescriptionName = string.Empty;
            this.DescriptionIndex = -1;
            this.Timestamp = -1;

            // Description is empty from the base call here, so a new alert always starts
            // collapsed.
            this.IsExpanded = !string.IsNullOrEmpty(this.Description);
        }

        /// <summary>
        /// Initializes a new instance of the Alert class
        /// </summary>
        /// <param name="alertId">alert id</param>
        /// <param name="alertSeverity">alert severity</param>
        public Alert(string alertId, Severity alertSeverity)
            : base(alertId, string.Empty, string.Empty, string.Empty, alertSeverity)
        {
            this.AlertType = string.Empty;
            this.DescriptionName = string.Empty;
            this.DescriptionIndex = -1;
            this.Timestamp = -1;

            this.IsExpanded = !string.IsNullOrEmpty(this.Description);
        }

        /// <summary>
        /// Initializes a new instance of the Alert class
        /// </summary>
        /// <param name="alertBase">An alert notification object</param>
        public Alert(AlertNotification alertBase)
            : base(PassThroughNonNull(alertBase).Id, PassThroughNonNull(alertBase).Description, PassThroughNonNull(alertBase).SolutionId, PassThroughNonNull(alertBase).Info, PassThroughNonNull(alertBase).Severity)
        {   
            // Alert Type must be set by the calling function
            this.AlertType = string.Empty;
            // DescriptionName, DescriptionIndex and Timestamp are not set here, so they keep their
            // type defaults (null, 0, 0) instead of the empty string and -1 the other constructors
            // use; Compare sees the difference.
            this.IsExpanded = !string.IsNullOrEmpty(this.Description);
        }

        /// <summary>
        /// Initializes a new instance of the Alert class
        /// </summary>
        /// <param name="alertBase">An alert notification object</param>
        /// <param name="alertType">Alert Type</param>
        /// <param name="alertDescription">Alert Description</param>
        public Alert(AlertNotification alertBase, string alertType, string alertDescription)
            : base(PassThroughNonNull(alertBase).Id, PassThroughNonNull(alertBase).Description, PassThroughNonNull(alertBase).SolutionId, PassThroughNonNull(alertBase).Info, PassThroughNonNull(alertBase).Severity)
        {
            this.AlertType = alertType;
            this.DescriptionName = alertDescription;
            this.DescriptionIndex = -1;
            this.Timestamp = -1;

            this.IsExpanded = !string.IsNullOrEmpty(this.Description);
        }

        #endregion

        /// <summary>
        /// PassThroughNonNull function to check if the null value is getting passed
        /// </summary>
        /// <param name="alert">An alert notification object</param>
        /// <returns>Returns the Alert else throws an error</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "nullable has been reviewed. It is OK")]
        private static AlertNotification PassThroughNonNull(AlertNotification alert)
        {
            // Called once per base argument, so a null alertBase throws ArgumentNullException
            // before any field is set.
            if (alert == null)
            {
                throw new ArgumentNullException("alert");
            }

            return alert;
        }

        /// <summary>
        /// method to compare one Alert with another one
        /// </summary>
        /// <param name="alert">alert to compare with</param>
        /// <returns>0 alerts equal</returns>
        /// <returns>-1 this alert is small than other alert</returns>
        /// <returns>1 this alert is great than other alert</returns>
        public int Compare(Alert alert)
        {
            int retValue = 1;

            // A null alert is treated as greater than this one, so IsDismissed(null) is false
            // unless the list holds nothing and the loop never runs.
            if (alert == null)
            {
                retValue = 1;
            }
            else
            {
                // Alerts of different severity are ordered by the base comparison. Alerts of equal
                // severity give 0 only when every listed field matches and 1 otherwise, so this is
                // an equality test and not an ordering: it must not be used for sorting.
                if (this.Severity != alert.Severity)
                {
                    retValue = base.CompareTo(alert);
                }
                else
                {
                    // Info, IsExpanded and Severity take no part in this check. For example, two
                    // otherwise identical alerts that differ only in Timestamp, such as 100 and
                    // 101, compare as 1 and count as different alerts.
                    if ((this.Id == alert.Id) &&
                        (this.DescriptionIndex == alert.DescriptionIndex) &&
                        (this.DescriptionName == alert.DescriptionName) &&
                        (this.Timestamp == alert.Timestamp) &&
                        (this.AlertType == alert.AlertType) &&
                        (this.SolutionId == alert.SolutionId) &&
                        (this.Description == alert.Description))
                    {
                        retValue = 0;
                    }
                }
            }
            
            return retValue;
        }

        /// <summary>
        /// method to compare with another one
        /// </summary>
        /// <param name="other">Other alert</param>
        /// <returns>Int value to indicate which is greater</returns>
        public int CompareTo(Alert other)
        {
            return this.Compare(other);
        }

        /// <summary>
        /// gets or sets the revelance of this alert
        /// true, the notification in order to show the description
        /// false, the notification is not critical and you do not need to show the description
        /// </summary>
        public bool IsExpanded { get; set; }
    }

    /// <summary>
    /// LIST of dismiss alert
    /// </summary>
    public class AlertDismissListCollection : List<Alert>
    {
        /// <summary>
        /// dismiss a new alert, add a new one
        /// </summary>
        /// <param name="alert">dismissed alert</param>
        public void Dismiss(Alert alert)
        {
            // Duplicates are checked with Compare before adding, which keeps the list free of
            // equal entries; each check walks the whole list.
            if (!this.IsDismissed(alert))
            {
                this.Add(alert);
            }
        }

        /// <summary>
        /// test if an alert is already in the dismissed list
        /// </summary>
        /// <param name="alert">dismissed alert</param>
        /// <returns>true, if alert was already dismissed</returns>
        public bool IsDismissed(Alert alert)
        {
            bool retValue = false;

            foreach (Alert existingAlert in this)
            {
                // The match is by Compare, so an alert raised again with a new Timestamp or
                // DescriptionIndex is not seen as dismissed.
                if (existingAlert.Compare(alert) == 0)
                {
                    retValue = true;
                    break;
                }
            }

            return retValue;
        }
    }

    /// <summary>
    /// object that is responsible of the alert management inside MVVM
    /// </summary>
    public class AlertManager
    {
        /// <summary>
        /// occurs when new alert list was detected,
        /// pay attention that this event occurs when is changed the list,
        /// no when some alert was dismiss
        /// </summary>
        public event EventHandler<EventArgs> NewAlerts;

        /// <summary>
        /// Raise when the user toggle dismiss current alerts
        /// </summary>
        public event EventHandler<EventArgs> AlertsChanged;
        
        #region properties
        private System.Collections.ObjectModel.Collection<Alert> currentAlerts = new System.Collections.ObjectModel.Collection<Alert>();

        /// <summary>
        /// gets or sets the alert setting object
        /// </summary>
        public AlertSettings Settings { get; set; }

        /// <summary>
        /// describe observable collection of current alerts.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Alert> CurrentAlerts
        {
            get
            {
                // The caller gets a fresh copy on each read, so changes made to it never reach the
                // manager and it does not follow later refreshes.
                System.Collections.ObjectModel.ObservableCollection<Alert> copy = new System.Collections.ObjectModel.ObservableCollection<Alert>();

                lock (this)
                {
                    foreach (Alert currentAlert in this.currentAlerts)
                    {
                        copy.Add(currentAlert);
                    }
                }

                return copy;
            }
        }
        #endregion

        #region interface

        /// <summary>
        /// describe the dismissed alert objects
        /// </summary>
        AlertDismissListCollection dismissList = new AlertDismissListCollection();

        /// <summary>
        /// test if a notifications was dismiss before
        /// </summary>
        /// <param name="alert">alert to test should not be null</param>
        /// <returns>true, if the notification was dismissed</returns>
        public bool IsDismissed(Alert alert)
        {
            return this.dismissList.IsDismissed(alert);
        }

        /// <summary>
        /// dismess the current alerts list
        /// </summary>
        public void DismissCurrentAlerts()
        {
            // This runs without the lock that Refresh takes, so a Refresh running at the same time
            // can swap currentAlerts; the foreach keeps going over the reference it started with.
            foreach (Alert existingAlert in this.currentAlerts)
            {
                this.DismissAlert(existingAlert);
                
            }
            
            HPDesignjetUtilityLogger.Logger.Info("Alerts Changed Event. Dismiss.");
            // Only AlertsChanged is raised here; dismissing does not change currentAlerts, so the
            // dismissed alerts disappear only at the next Refresh.
            if (this.AlertsChanged != null)
            {                
                EventArgs args = new EventArgs();
                this.AlertsChanged(this, args);
            }
        }
        #endregion

        /// <summary>
        /// Dismiss alert
        /// </summary>
        /// <param name="alert">modify the visibility of the alert </param>
        public void DismissAlert(Alert alert)
        {
            this.dismissList.Dismiss(alert);
        }

        /// <summary>
        /// calculate if an alert status is currently enabled
        /// </summary>
        /// <param name="status">selected status</param>
        /// <param name="isDevicePrinting">pass if device is active printing </param>
        /// <returns>true, if critical alert are enabled</returns>
        protected static bool IsAlertStatusEnabled(AlertStatus status, bool isDevicePrinting)
        {
            bool retValue = false;

            switch (status)
            {
                case AlertStatus.ShowAlways:
                    retValue = true;
                    break;

                case AlertStatus.ShowWhilePrinting:
                    retValue = isDevicePrinting;
                    break;

                // ShowNever and any other value disable the category, whether or not the device is
                // printing.
                default:
                    return false;
            }

            return retValue;
        }

        /// <summary>
        /// detect if there are new alerts
        /// detection algorithm is: lower size then having new alerts.
        /// bigger size of new alerts, detect if new alert exist
        /// same size or both empty then there are no new alert
        /// </summary>
        /// <param name="oldList">old list not null</param>
        /// <param name="newList">new list not null</param>
        /// <returns>true, if there are new alerts</returns>
        protected static bool HasNewAlerts(ICollection<Alert> oldList, ICollection<Alert> newList)
        {
            bool retValue = false;

            // A null list on either side reports no new alerts instead of throwing.
            if (oldList == null || newList == null)
            {
                retValue = false;
            }
            else
            {
                // A longer new list counts as new alerts even if every entry already existed. A
                // list of the same size or shorter counts as new only if some entry has no equal
                // in the old list.
                if (newList.Count > oldList.Count)
                {
                    retValue = true;
                }
                else
                {
                    // An empty new list never counts as new alerts, whatever the old list held.
                    if (newList.Count == 0)
                    {
                        retValue = false;
                    }
                    else
                    {
                        foreach (Alert newAlert in newList)
                        {
                            bool alertExist = false;

                            foreach (Alert oldAlert in oldList)
                            {
                                if (oldAlert.CompareTo(newAlert) == 0)
                                {
                                    alertExist = true;
                                    break;
                                }
                            }

                            if (!alertExist)
                            {
                                retValue = true;
                                break;
                            }
                        }
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Refreshes the alert manager information
        /// </summary>
        /// <param name="alertList">alert list to be setted</param>
        /// <param name="device">device that contains the alerts</param>
        /// <remarks>Event OnAlertChanged is raised if new alert is found </remarks>
        public void Refresh(ICollection<Alert> alertList, DevicePrinter device)
        {
            // A null device leaves the current list and the events untouched.
            if (device == null)
            {
                return;
            }

            // The same lock as the CurrentAlerts getter, so a reader never copies a list that is
            // half rebuilt.
            lock (this)
            {
                // clone my list
                List<Alert> previousAlerts = new List<Alert>();

                foreach (Alert alert in currentAlerts)
                {
                    previousAlerts.Add(alert);
                }

                // With a null alertList the previous alerts are filtered again against the current
                // settings, dismiss list and printing state, so a refresh without new data can
                // still drop alerts.
                if (alertList == null)
                {
                    alertList = currentAlerts;
                }

                // A new collection replaces the old one instead of clearing it, so the snapshot in
                // previousAlerts and copies already handed out by CurrentAlerts are left as they
                // were.
                this.currentAlerts = new System.Collections.ObjectModel.ObservableCollection<Alert>();

                // Refresh is skipped and the list stays empty when alerts are off, the device
                // status is Error or there is nothing to show; HasNewAlerts then sees a shorter or
                // empty list and raises no event.
                if (alertList != null && alertList.Count > 0 && 
                    this.Settings.IsAlertsNotificationActive && 
                    device.Status.Severity != Severity.Error)
                {
                    // The device counts as printing when either the spooler queue for its driver
                    // or the job UUID manager reports an active job.
                    bool isDevicePrinting = SpoolerStatus.IsDevicePrintingByQueue(device.DriverName) || device.JobsUUIDManager.IsThereJobsUUIDPrintingNow();

                    bool criticalAlertsStatus = IsAlertStatusEnabled(this.Settings.CriticalAlertsStatus, isDevicePrinting);
                    bool uncriticalAlertsStatus = IsAlertStatusEnabled(this.Settings.UncriticalAlertsStatus, isDevicePrinting);

                    this.AddNewAlerts(alertList, criticalAlertsStatus, uncriticalAlertsStatus);
                }

                // test if there is new alert
                if (HasNewAlerts(previousAlerts, currentAlerts))
                {
                    HPDesignjetUtilityLogger.Logger.Info("New alerts available!");

                    if (this.NewAlerts != null)
                    {                       
                        EventArgs args = new EventArgs();
                        this.NewAlerts(this, args);                      
                    }
                }
            }
        }

        private void AddNewAlerts(ICollection<Alert> alertList, bool isCriticalEnabled, bool isUncriticalEnabled)
        {
            foreach (Alert alert in alertList)
            {
                // Alerts with these two ids are handled only by the jobs setting and never by the
                // severity filters below.
                bool isJobAlert = (alert.Id == "jobFinished" || alert.Id == "jobOnHold");

                // When jobs notifications are off, a job alert falls through to the else branch,
                // but the !isJobAlert checks there keep Warning and Info job alerts out; only a
                // job alert with Error severity can still be added through the critical setting.
                if (isJobAlert && 
                    this.Settings.IsJobsAlertsNotificationActive && 
                    !this.IsDismissed(alert))
                {
                    this.currentAlerts.Add(alert); 
                }
                else
                {
                    // Error alerts follow the critical setting; Warning and Info follow the
                    // uncritical setting. Ok and any other severity are never added. The single &
                    // is a non-short-circuit and on bools, with the same result here.
                    if ((alert.Severity == Severity.Error & isCriticalEnabled) ||
                        (alert.Severity == Severity.Warning & isUncriticalEnabled && !isJobAlert) ||
                        (alert.Severity == Severity.Info & isUncriticalEnabled && !isJobAlert))
                    {
                        if (!this.IsDismissed(alert))
                        {
                            // add alert to list if not was dismix
                            this.currentAlerts.Add(alert);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// defines how the alerts will be show in device
    /// </summary>
    [Serializable]
    public class AlertSettings
    {
        #region properties

        /// <summary>
        /// local variable: gets or sets critical alert status
        /// only critical alerts must be display to user
        /// </summary>
        AlertStatus criticalAlertsStatus;

        /// <summary>
        /// local variable: defines the selected status of uncritical alerts
        /// </summary>
        AlertStatus uncriticalAlertsStatus = AlertStatus.ShowWhilePrinting;
        
        /// <summary>
        /// local variable: defines if alerts will be displayed
        /// </summary>
        bool isAlertsNotificationActive = true;

        /// <summary>
        /// local variable: defines if jobs alerts will be displayed
        /// </summary>
        bool isJobsAlertsNotificationActive = true;

        /// <summary>
        /// gets or sets a value indicating whether the alerts notification is enable or disable
        /// </summary>
        public bool IsAlertsNotificationActive
        {
            get { return this.isAlertsNotificationActive; }
            set { this.isAlertsNotificationActive = value; }
        }

        /// <summary>
        /// gets or sets a value indicating whether the jobs alerts notification is enable or disable
        /// </summary>
        public bool IsJobsAlertsNotificationActive
        {
            get { return this.isJobsAlertsNotificationActive; }
            set { this.isJobsAlertsNotificationActive = value; }
        }

        /// <summary>
        /// gets or sets critical alerts status
        /// </summary>
        public AlertStatus CriticalAlertsStatus
        {
            get { return this.criticalAlertsStatus; }
            set { this.criticalAlertsStatus = value; }
        }

        /// <summary>
        /// gets or sets uncritical alerts status
        /// </summary>
        public AlertStatus UncriticalAlertsStatus
        {
            get { return this.uncriticalAlertsStatus; }
            set { this.uncriticalAlertsStatus = value; }
        }
        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the AlertSettings class
        /// </summary>
        public AlertSettings()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AlertSettings class
        /// </summary>
        /// <param name="settings">alert settings</param>
        public AlertSettings(AlertSettings settings)
        {
            // A copy from null throws instead of falling back to defaults.
            if (settings != null)
            {
                this.CriticalAlertsStatus = settings.CriticalAlertsStatus;
                this.UncriticalAlertsStatus = settings.UncriticalAlertsStatus;
                this.IsAlertsNotificationActive = settings.IsAlertsNotificationActive;
                this.IsJobsAlertsNotificationActive = settings.IsJobsAlertsNotificationActive;
            }
            else
            {
                throw new ArgumentNullException("settings");
            }
        }

        /// <summary>
        /// Initializes a new instance of the AlertSettings class
        /// </summary>
        /// <param name="printerSkuConf">printer Sku Parameters</param>
        public AlertSettings(PrinterSKUConf printerSkuConf)
        {
            // For SKUs that are not Sirius, only critical alerts are shown at first. A null conf
            // keeps the default of ShowWhilePrinting for uncritical alerts.
            if ((printerSkuConf != null) && (!printerSkuConf.SkuIsSirius))
            {
                //// To set only Error messages at the beginning for the Atlas printers
                this.uncriticalAlertsStatus = AlertStatus.ShowNever;
            }
        }

        #endregion
    }

    #endregion
}
