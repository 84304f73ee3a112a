/*
 * Builds, once per application domain, the fixed list of printer SKU configurations the
 * application supports, and leaves the list of models reached through a generic driver empty. Each
 * entry comes from one of five private factories, each fixing the communication mode and the views
 * for a family. Atlas, Xdm and Postscript differ only in the mode, admin view, supplies view and
 * PostScript flag they pass to the shared Designjet builder. Sirius and PageWide build their
 * PrinterSKUConf directly. Every factory names the support image by appending ".png" to the
 * support tag.
 */
using System.Collections.Generic;

using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Config {
    /// <summary>
    /// The models the application supports: one SKU configuration for each family that
    /// FamiliesSupportedString lists, named as Constants names them.
    /// </summary>
    public static partial class FuturamaConfiguration {
        /// <summary>
        /// As a static constructor this runs before the first access to any static member of
        /// FuturamaConfiguration, so modelsSupported and genericDriverModelsSupported are filled by
        /// the time any other code of the class reads them.
        /// </summary>
        static FuturamaConfiguration() {
            // The entries appear in the order written below, and nothing here sorts or removes
            // duplicates. Entries may share a support tag, and so also share an image name, as the
            // MFP and basic variants of each XL model do. The first two Sirius entries pass
            // Constants.UsbSupported as their USB flag, while the later Sirius entries pass false.
            modelsSupported = new List<PrinterSKUConf> {
                Sirius(Constants.AmpereXLSearchT120, Constants.AmpereXLToShowT120, Constants.AmpereXLToShowT120SupportTag, new AdminViewConfSiriusBasic(), Constants.UsbSupported),
                Sirius(Constants.AmpereXLSearchT520In24, Constants.AmpereXLToShowT520In24, Constants.AmpereXLToShowT520SupportTag, new AdminViewConfSiriusBasic(), Constants.UsbSupported),
                Atlas(Constants.MercuryToShowT920In36, Constants.MercuryToShowT920In36SupportTag, new AdminViewConfAtlasBasic(), new MercuryColorCenterViewConf()),
                Atlas(Constants.MercuryToShowT1500In36, Constants.MercuryToShowT1500In36SupportTag, new AdminViewConfAtlasBasic(), new MercuryColorCenterViewConf()),
                Atlas(Constants.MercuryToShowT2500In36, Constants.MercuryToShowT2500In36SupportTag, new AdminViewConfAtlasMFP(), new MercuryColorCenterViewConf()),
                Atlas(Constants.AeneasToShowT3500, Constants.AeneasToShowT3500SupportTag, new AdminViewConfAtlasMFP(), new MercuryColorCenterViewConf()),
                Atlas(Constants.DragonColorToShowT7100, Constants.DragonColorToShowT7100SupportTag, new AdminViewConfAtlasBasic(), new ColorCenterViewConf()),
                Atlas(Constants.EragonToShowT7200, Constants.EragonToShowT7200SupportTag, new AdminViewConfAtlasBasic(), new EragonColorCenterViewConf()),
                Xdm(Constants.Khan42ToShowZ6200, Constants.KhanToShowZ6200SupportTag, new KhanColorCenterViewConf()),
                Xdm(Constants.PantherToShowZ6600, Constants.PantherToShowZ6600SupportTag, new Panther6ColorCenterViewConf()),
                Xdm(Constants.PantherToShowZ6800, Constants.PantherToShowZ6800SupportTag, new Panther8ColorCenterViewConf()),
                Xdm(Constants.Panther42ToShowZ6810, Constants.PantherToShowZ6810SupportTag, new Panther8ColorCenterViewConf()),
                Atlas(Constants.TigerToShowD5800, Constants.TigerToShowD5800SupportTag, new AdminViewConfAtlasBasic(), new TigerColorCenterViewConf()),
                Atlas(Constants.MercuryPlusToShowT930In36, Constants.MercuryPlusToShowT930In36SupportTag, new AdminViewConfAtlasBasic(), new MercuryColorCenterViewConf()),
                Atlas(Constants.MercuryPlusToShowT1530In36, Constants.MercuryPlusToShowT1530In36SupportTag, new AdminViewConfAtlasBasic(), new MercuryColorCenterViewConf()),
                Atlas(Constants.MercuryToShowT2530In36, Constants.MercuryToShowT2530In36SupportTag, new AdminViewConfAtlasMFP(), new MercuryColorCenterViewConf()),
                Sirius(Constants.CandelaToShowT730, Constants.CandelaToShowT730, Constants.CandelaToShowT730SupportTag, new AdminViewConfSiriusBasic(), false),
                Sirius(Constants.CandelaToShowT830MFP, Constants.CandelaToShowT830MFP, Constants.CandelaToShowT830MFPSupportTag, new AdminViewConfSiriusWithScanner(), false),
                Sirius(Constants.PhotonToShowT830MFP24In, Constants.PhotonToShowT830MFP24In, Constants.CandelaToShowT830MFPSupportTag, new AdminViewConfSiriusWithScanner(), false),
                PageWide(Constants.NiagaraToShowXL4000MFP, Constants.NiagaraToShowXL4000SupportTag, new AdminViewConfAtlasPageWideMFP()),
                PageWide(Constants.NiagaraToShowXL4000, Constants.NiagaraToShowXL4000SupportTag, new AdminViewConfAtlasPageWideBasic()),
                PageWide(Constants.NiagaraToShowXL4500MFP, Constants.NiagaraToShowXL4500SupportTag, new AdminViewConfAtlasPageWideMFP()),
                PageWide(Constants.NiagaraToShowXL4500, Constants.NiagaraToShowXL4500SupportTag, new AdminViewConfAtlasPageWideBasic()),
                PageWide(Constants.NiagaraToShowXL5000BP, Constants.NiagaraToShowXL5000BPSupportTag, new AdminViewConfAtlasPageWideBasic()),
                PageWide(Constants.NiagaraToShowXL5000MFP, Constants.NiagaraToShowXL5000SupportTag, new AdminViewConfAtlasPageWideMFP()),
                PageWide(Constants.NiagaraToShowXL5000, Constants.NiagaraToShowXL5000SupportTag, new AdminViewConfAtlasPageWideBasic()),
                PageWide(Constants.NiagaraToShowXL8000BP, Constants.NiagaraToShowXL8000BPSupportTag, new AdminViewConfAtlasPageWideBasic()),
                PageWide(Constants.NiagaraToShowXL8000, Constants.NiagaraToShowXL8000SupportTag, new AdminViewConfAtlasPageWideBasic()),
                Postscript(Constants.CheetahToShowZ5400Postscript, Constants.CheetahToShowZ5400PostscriptSupportTag, new ColorCenterViewConf()),
                Postscript(Constants.PumaToShowZ2600In24Postscript, Constants.PumaToShowZ2600In24PostscriptSupportTag, new PumaColorCenterViewConf()),
                Postscript(Constants.PumaToShowZ5600In44Postscript, Constants.PumaToShowZ5600In44PostscriptSupportTag, new PumaColorCenterViewConf()),
                Atlas(Constants.MessengerToShowT1300, Constants.MessengerToShowT1300SupportTag, new AdminViewConfAtlasBasic(), new MessengerColorCenterViewConf()),
                Atlas(Constants.MessengerToShowT790In44, Constants.MessengerToShowT790SupportTag, new AdminViewConfAtlasBasic(), new MessengerColorCenterViewConf()),
                Atlas(Constants.MessengerToShowT795In44, Constants.MessengerToShowT795SupportTag, new AdminViewConfAtlasBasic(), new MessengerColorCenterViewConf()),
            };

            // No model is reached through a generic (class) driver.
            genericDriverModelsSupported = new List<string>();
        }

        /// <summary>
        /// A model of the Sirius families: no Color Center, Job Center, sleep mode nor job alerts.
        /// </summary>
        private static PrinterSKUConf Sirius(string skuName, string modelName, string supportTag, AdminViewConf adminView, bool usbSupported) {
            // Sirius passes skuName into both of the first two name slots and modelName into the
            // third. It always uses LEDM and a plain ColorCenterViewConf, and builds Sirius alerts
            // with no top cover. The first five flags are all false, and Constants.IsSirius fills
            // the slot where Designjet and PageWide pass false. For example, the Candela T730
            // entry passes the same constant as both skuName and modelName, with usbSupported
            // false.
            return new PrinterSKUConf(
                skuName, skuName, modelName, CommunicationMode.LEDM,
                new UIConfiguration(supportTag + ".png", adminView, new SupportViewConfSirius(), new SuppliesViewConfSirius(), new ColorCenterViewConf(), new AlertsViewConfSirius(false)),
                false, false, false, false, false, Constants.IsSirius, usbSupported, supportTag, DriverType.V3);
        }

        /// <summary>
        /// A model of the Designjet families read through LEDM.
        /// </summary>
        private static PrinterSKUConf Atlas(string modelName, string supportTag, AdminViewConf adminView, ColorCenterViewConf colorCenterView) {
            // Atlas fixes LEDM, the Atlas basic supplies view and no PostScript. The caller
            // chooses only the admin view and the Color Center view, for example
            // AdminViewConfAtlasMFP for the T2500 and T3500 entries and AdminViewConfAtlasBasic
            // for the others.
            return Designjet(modelName, supportTag, CommunicationMode.LEDM, adminView, new SuppliesViewConfAtlasBasic(), colorCenterView, false);
        }

        /// <summary>
        /// A model of the Designjet families read through XDM.
        /// </summary>
        private static PrinterSKUConf Xdm(string modelName, string supportTag, ColorCenterViewConf colorCenterView) {
            // Xdm always gives the Atlas basic admin view and the XDM supplies view, so the
            // callers choose only the Color Center view. Both Z6800 and Z6810 pass a
            // Panther8ColorCenterViewConf.
            return Designjet(modelName, supportTag, CommunicationMode.XDM, new AdminViewConfAtlasBasic(), new SuppliesViewConfXDM(), colorCenterView, false);
        }

        /// <summary>
        /// A PostScript model of the Designjet families.
        /// </summary>
        private static PrinterSKUConf Postscript(string modelName, string supportTag, ColorCenterViewConf colorCenterView) {
            // Postscript matches Atlas with the basic admin view, except that the PostScript slot
            // takes Constants.PostscriptSupported instead of false.
            return Designjet(modelName, supportTag, CommunicationMode.LEDM, new AdminViewConfAtlasBasic(), new SuppliesViewConfAtlasBasic(), colorCenterView, Constants.PostscriptSupported);
        }

        /// <summary>
        /// Designjet is the shared builder behind Atlas, Xdm and Postscript. The model name fills
        /// all three name slots. The Color Center, Job Center, sleep mode and job alerts flags come
        /// from Constants, and the two false values sit where Sirius passes Constants.IsSirius and
        /// its USB flag.
        /// </summary>
        private static PrinterSKUConf Designjet(string modelName, string supportTag, CommunicationMode mode, AdminViewConf adminView, SuppliesViewConf suppliesView, ColorCenterViewConf colorCenterView, bool postscript) {
            // Every Designjet-family model gets the Atlas basic support view and Designjet alerts
            // with no top cover, whatever mode or supplies view the caller chose.
            return new PrinterSKUConf(
                modelName, modelName, modelName, mode,
                new UIConfiguration(supportTag + ".png", adminView, new SupportViewConfAtlasBasic(), suppliesView, colorCenterView, new AlertsViewConfDesignjet(false)),
                postscript, Constants.ColorCenterSupported, Constants.JobCenterSupported, Constants.SleepModeSupported, Constants.JobAlertsSupported, false, false, supportTag, DriverType.V3);
        }

        /// <summary>
        /// A model of the PageWide families.
        /// </summary>
        private static PrinterSKUConf PageWide(string modelName, string supportTag, AdminViewConf adminView) {
            // PageWide builds its configuration directly rather than through Designjet. Its
            // support, supplies, Color Center and alerts views are all PageWide-specific, and the
            // caller supplies only the admin view. The PostScript slot is false, while the flags
            // after it match Designjet's, so these models take the same Constants feature flags
            // with the Sirius and USB slots false.
            return new PrinterSKUConf(
                modelName, modelName, modelName, CommunicationMode.LEDM,
                new UIConfiguration(supportTag + ".png", adminView, new SupportViewConfAtlasPageWide(), new SuppliesViewConfPageWide(), new NiagaraColorCenterViewConf(), new AlertsViewConfPageWide()),
                false, Constants.ColorCenterSupported, Constants.JobCenterSupported, Constants.SleepModeSupported, Constants.JobAlertsSupported, false, false, supportTag, DriverType.V3);
        }
    }
}
