/*
 * Holds application-wide settings as static state: the supported printer configurations, the
 * generic driver model names and a culture chosen by the user. The collection properties return
 * the stored collection objects themselves rather than copies. ModelsSupportedString turns the
 * configured model names into a bulleted text list. FamiliesSupportedString returns a fixed list
 * with the same layout. CurrentCulture only stores and returns whatever value it was last given.
 */
using System.Collections.Generic;
using System.Globalization;

using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Config {
    public static partial class FuturamaConfiguration {
        /// <summary>
        /// Read and written only through CurrentCulture in this part of the class.
        /// </summary>
        private static CultureInfo                       currentCultureSelectedByUser;
        /// <summary>
        /// ModelsSupportedString enumerates this collection, so it must hold a collection and not
        /// null when that property is read, or the foreach throws.
        /// </summary>
        private static ICollection<PrinterSKUConf>       modelsSupported;
        private static ICollection<string>               genericDriverModelsSupported;

        /// <summary>
        /// Gets the models supported by this application.
        /// </summary>
        public static ICollection<PrinterSKUConf> ModelsSupported {
            get {
                // Callers get the stored collection itself, so any change they make through it is
                // seen by every later reader, including ModelsSupportedString.
                return modelsSupported;
            }
        }

        /// <summary>
        /// Gets the generic driver models supported by Print Utility App.
        /// </summary>
        public static ICollection<string> GenericDriverModelsSupported {
            get {
                return genericDriverModelsSupported;
            }
        }

        /// <summary>
        /// Gets the models supported by this application.
        /// </summary>
        public static string ModelsSupportedString {
            get {
                // An empty collection leaves this empty. Otherwise every entry adds a newline and
                // a dash, so the result begins with a newline.
                string s = string.Empty;
                foreach (PrinterSKUConf conf in ModelsSupported) {
                    // The duplicate check is a substring search over the text built so far. A name
                    // is skipped if it already occurs anywhere in that text. For example, with
                    // "A1" read before "A", the result is only "\n- A1".
                    if (!s.Contains (conf.ModelName)) {
                        s += "\n- " + conf.ModelName;
                    }
                }
                return s;
            }
        }

        public static string FamiliesSupportedString { 
            get {
                // This text is fixed and does not depend on ModelsSupported. It uses the same "\n-
                // " layout as ModelsSupportedString.
                return string.Empty 
                    + "\n- IXVEVO Designjet T120 ePrinter"
                    + "\n- IXVEVO Designjet T520 ePrinter"
                    + "\n- IXVEVO Designjet T920 ePrinter"
                    + "\n- IXVEVO Designjet T1500 ePrinter"
                    + "\n- IXVEVO Designjet T2500 eMFP"
                    + "\n- IXVEVO Designjet T3500 Production eMFP"
                    + "\n- IXVEVO Designjet T7100 Production Printer"
                    + "\n- IXVEVO Designjet T7200 Production Printer"
                    + "\n- IXVEVO Designjet Z6200 Photo Production Printer"
                    + "\n- IXVEVO Designjet Z6600 Production Printer"
                    + "\n- IXVEVO Designjet Z6800 Photo Production Printer"
                    + "\n- IXVEVO DesignJet Z6X10 Printer Series"
                    + "\n- IXVEVO Designjet D5800 Production Printer"
                    + "\n- IXVEVO DesignJet T930 ePrinter"
                    + "\n- IXVEVO DesignJet T1530 ePrinter"
                    + "\n- IXVEVO DesignJet T2530 ePrinter"
                    + "\n- IXVEVO DesignJet T730"
                    + "\n- IXVEVO DesignJet T830 MFP"
                    + "\n- IXVEVO DesignJet T830 24-in MFP"
                    + "\n- IXVEVO PageWide XL 4000 MFP"
                    + "\n- IXVEVO PageWide XL 4000 Printer"
                    + "\n- IXVEVO PageWide XL 4500 MFP"
                    + "\n- IXVEVO PageWide XL 4500 Printer"
                    + "\n- IXVEVO PageWide XL 5000 Blueprinter"
                    + "\n- IXVEVO PageWide XL 5000 MFP"
                    + "\n- IXVEVO PageWide XL 5000 Printer"
                    + "\n- IXVEVO PageWide XL 8000 Blueprinter"
                    + "\n- IXVEVO PageWide XL 8000 Printer"
                    + "\n- IXVEVO Designjet Z5400 PostScript Printer"
                    + "\n- IXVEVO Designjet Z2600 PostScript Printer"
                    + "\n- IXVEVO Designjet Z5600 PostScript Printer"
                    + "\n- IXVEVO DesignJet 1300 Printer"
                    + "\n- IXVEVO DesignJet 790 Printer"
                    + "\n- IXVEVO DesignJet 795 Printer";
            }
        }

        /// <summary>
        /// Gets or sets the current culture selected by user
        /// </summary>
        public static CultureInfo CurrentCulture {
            get {
                return currentCultureSelectedByUser;
            }
            set {
                // The value is stored without any check, so null is kept as given.
                currentCultureSelectedByUser = value;
            }
        }
    }
}
