using System;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using System.Diagnostics.CodeAnalysis;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Configuration Model class containing common information for all products
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Dev, Mgmt, Dyn, reviewed. It is OK")]
    public class PrinterSKUConf
    {
        /// <summary>
        /// Every value is stored exactly as passed, with no null or consistency checks, so a null
        /// name, UI configuration or support tag stays null.
        /// </summary>
        public PrinterSKUConf(string modelDriverSKU, string modelPrinterSKU, string modelName, CommunicationMode printerCommunicationMode, UIConfiguration uiConf, bool skuWithPostscript, bool skuWithColorCenter, bool skuWithJobCenter, bool sleepModeAvailable, bool skuWithJobAlerts, bool skuIsSirius, Boolean skuUsbSupported, String skuSupportTag, DriverType driver)
        {
            // The SKU names, model name and communication mode have private setters, so they are
            // fixed once the constructor runs; the feature flags, driver, UI configuration and
            // support tag stay writable afterwards.
            SKUDriverName = modelDriverSKU;
            SKUPrinterName = modelPrinterSKU;
            ModelName = modelName;
            PrinterCommunicationMode = printerCommunicationMode;
            UIConf = uiConf;
            SKUWithPostscript = skuWithPostscript;
            SKUWithColorCenter = skuWithColorCenter;
            SKUWithJobCenter = skuWithJobCenter;
            SleepModeAvailable = sleepModeAvailable;
            SkuWithJobAlerts = skuWithJobAlerts;
            SkuIsSirius = skuIsSirius;
            SkuUsbSupported = skuUsbSupported;
            SkuSupportTag = skuSupportTag;
            Driver = driver;
        }

        /// <summary>
        /// Gets the parameter SKUDriverName
        /// </summary>
        public string SKUDriverName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the parameter SKUPrinterName
        /// </summary>
        public string SKUPrinterName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the parameter ModelName
        /// </summary>
        public string ModelName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the parameter PrinterCommunicationMode
        /// </summary>
        public CommunicationMode PrinterCommunicationMode
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the parameter DriverType
        /// </summary>
        public DriverType Driver
        {
            // Unlike the names above, this setter is public, so the driver type can change after
            // construction.
            get;
            set;
        }

        /// <summary>
        /// Gets the parameter UIConf
        /// </summary>
        public UIConfiguration UIConf
        {
            // Public setter: the UI configuration can be swapped after construction and may be
            // null if none was supplied.
            get;
            set;
        }

        /// <summary>
        /// Gets the parameter SKUWithPostscript
        /// </summary>
        public bool SKUWithPostscript
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the parameter SKUWithColorCenter
        /// </summary>
        public bool SKUWithColorCenter
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the parameter SKUWithJobCenter
        /// </summary>
        public bool SKUWithJobCenter
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [sleep mode available].
        /// </summary>
        /// <value>
        /// <c>true</c> if [sleep mode available]; otherwise, <c>false</c>.
        /// </value>
        public bool SleepModeAvailable
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether [SKU whit job alerts].
        /// </summary>
        /// <value>
        /// <c>true</c> if [SKU whit job alerts]; otherwise, <c>false</c>.
        /// </value>
        public bool SkuWithJobAlerts { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [SKU is Sirius].
        /// </summary>
        /// <value>
        /// <c>true</c> if [SKU is Sirius]; otherwise, <c>false</c>.
        /// </value>
        public bool SkuIsSirius { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [SKU whith USB support].
        /// </summary>
        /// <value>
        /// <c>true</c> if [SKU whith USB support]; otherwise, <c>false</c>.
        /// </value>
        public bool SkuUsbSupported { get; set; }

        /// <summary>
        /// Gets or sets the SKU support tag.
        /// </summary>
        /// <value>
        /// The SKU support tag.
        /// </value>
        public String SkuSupportTag { get; set; }
    }

}
