/*
 * Backs the privacy statement and data sharing agreement form. The constructor loads the stored
 * business type, size and region from the NFibonacci singleton as positions in three fixed lists,
 * and reads the sharing flags from ConfigurationManager. SaveBusinessCommand pushes the business
 * strings back to the singleton and the sharing flag to the printer manager and metric service. It
 * then clears the first-start flag, saves the configuration to disk and raises CloseFibonacciForm.
 * The navigation command logs a metric click before opening the URL.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Com.Hp.Evraria.Lfp.Pu.Nfib;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    public class FibonacciVM
    {

        #region Private & Protected

        private NFibonacci fibonacci = NFibonacci.Instance;

        private RelayCommand openNavigationCommand;

        /// <summary>
        /// The index fields hold positions in these lists and SavePdsaInfo turns each index back
        /// into its string, so the order of entries must stay stable.
        /// </summary>
        private static Collection<string> businessType = new Collection<string> {
        "none",       // 0
        "AEC",        // 1
        "GDA",        // 2
        "IUT",        // 3
        "MAT",        // 4
        "PSP",        // 5
        "PHOT",       // 6
        "PUB",        // 7
        "other" };    // 8

        private static Collection<string> businessSize = new Collection<string> {
        "none",       // 0
        "1-10",        // 1
        "10-100",        // 2
        "100-1000",        // 3
        ">1000" };    // 4

        private static Collection<string> businessRegion = new Collection<string> {
        "none",       // 0
        "AMS",        // 1
        "EMEA",        // 2
        "APJ",        // 3
        "other" };    // 4

        private string windowTitle;
        private int businessTypeIndex;
        private int businessSizeIndex;
        private int businessRegionIndex;
        private ICommand saveBusinessCommand;
        private IPrinterManager printerManager;
        private bool fibonacciActive;
        private bool isPdsaOpenFirstTime;
        #endregion

        #region Constructor & Initial Function

        protected FibonacciVM()
        { }

        public FibonacciVM(IPrinterManager printerManager)
        {
            if (printerManager != null)
            {
                // IndexOf returns -1 for a stored value that is not in the list, and indexing a
                // Collection with -1 in SavePdsaInfo throws ArgumentOutOfRangeException.
                businessTypeIndex = businessType.IndexOf(fibonacci.Business.BusinessType);
                businessSizeIndex = businessSize.IndexOf(fibonacci.Business.BusinessSize);
                businessRegionIndex = businessRegion.IndexOf(fibonacci.Business.BusinessRegion);
                this.printerManager = printerManager;
                // On the first start, sharing shows as on whatever the manager's current flag is;
                // on later starts it follows the manager.
                this.fibonacciActive = ConfigurationManager.Instance.ConfigurationSettings.FibonacciConfig.IsFibonacciFirstStart || this.printerManager.FibonacciActive;
                this.isPdsaOpenFirstTime = ConfigurationManager.Instance.ConfigurationSettings.FibonacciConfig.IsFibonacciPrivacyInfoFirstStart;
            }
            else
            {
                // A null manager is rejected here because SavePdsaInfo writes to it.
                throw new ArgumentNullException("printerManager");
            }
        }

        /// <summary>
        /// CloseForm raises this with a null sender and null arguments, so handlers must not rely
        /// on either.
        /// </summary>
        public event EventHandler<EventArgs> CloseFibonacciForm;

        #endregion Constructor & Initial Function

        #region Public & Protected Properties
        public string FormTitle
        {
            get
            {
                if (windowTitle == null)
                {
                    // The title is resolved and formatted once, and later reads reuse it.
                    windowTitle = FormBarTitle.GetFormBarTitle("litPrivacyStatementAndPrinterDataSharingAgreement", ServiceLocator.GetService<ILiteralStringLocator>(), false);
                }
                return windowTitle;
            }
        }

        public IPrinterManager PrinterManager
        {
            get
            {
                return printerManager;
            }
        }

        public bool FibonacciActive
        {
            get
            {
                return this.fibonacciActive;
            }

            set
            {
                fibonacciActive = value;
            }
        }

        public bool IsPdsaOpenFirstTime
        {
            get { return isPdsaOpenFirstTime; }
            set { isPdsaOpenFirstTime = value; }
        }
        #endregion

        #region Command
        /// <summary>
        /// get SaveBusinessCommand
        /// </summary>
        public ICommand SaveBusinessCommand
        {
            get
            {
                if (saveBusinessCommand == null)
                {
                    saveBusinessCommand = new RelayCommand(
                        delegate(object param) { SavePdsaInfo(); },
                        delegate(object param) { return true; });
                }

                return saveBusinessCommand;
            }
        }
        /// <summary>
        /// get OpenNavigationCommand
        /// </summary>
        public ICommand OpenNavigationCommand
        {
            get
            {
                if (openNavigationCommand == null)
                {
                    openNavigationCommand = new RelayCommand(
                        delegate(object param)
                        { MetricNavigation(param); });
                }

                return openNavigationCommand;
            }
        }

        /// <summary>
        /// Any argument that is not a string, including null, throws before anything is logged.
        /// Otherwise a click named after the target is recorded and the URL is then opened.
        /// </summary>
        public static void MetricNavigation(object url)
        {
            if (!(url is string))
            {
                throw new InvalidCastException("Conversion source type: string");
            }

            string target = url.ToString();
            PrivoNia.MetricService.Instance.AddButtonClick("Navigate to " + target,"", "", 1, "");

            new OpenNavigationCommand().DoDisplayUrl(url);

        }

        #endregion Command

        #region Private & Protected

        private void SavePdsaInfo()
        {
            string businessTypeStr = businessType[businessTypeIndex];
            fibonacci.Business.BusinessType = businessTypeStr;
            string businessSizeStr = businessSize[businessSizeIndex];
            fibonacci.Business.BusinessSize = businessSizeStr;
            string businessRegionStr = businessRegion[businessRegionIndex];
            fibonacci.Business.BusinessRegion = businessRegionStr;
            // Anonymous processing is the inverse of sharing: sharing on sets it false, and
            // sharing off sets it true.
            PrinterManager.IsCipAnonymousProcess = !fibonacciActive;
            PrinterManager.FibonacciActive = fibonacciActive;
            PrivoNia.MetricService.Instance.EnableMetrics(fibonacciActive);
            // The first-start flag is cleared before SaveToDisk so that the cleared value is
            // written. After that, the constructor takes fibonacciActive from the manager alone.
            ConfigurationManager.Instance.ConfigurationSettings.FibonacciConfig.IsFibonacciFirstStart = false;
            ConfigurationManager.Instance.SaveToDisk(FormatFile.Binary);
            // The form closes only after every write has run, so an exception earlier in this
            // method leaves it open.
            CloseForm();
        }

        protected void CloseForm()
        {
            if (CloseFibonacciForm != null)
            {
                CloseFibonacciForm(null, null);
            }
        }
        #endregion
    }
}
