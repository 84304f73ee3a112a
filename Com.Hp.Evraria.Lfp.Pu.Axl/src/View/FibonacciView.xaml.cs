/*
 * Shows a window bound to a FibonacciVM that closes either when the view model raises
 * CloseFibonacciForm or when Apply is clicked. Both paths pass through the Closing handler. On the
 * first close while the first-start flag is set, that handler marks the printer manager and the
 * configuration as active, clears the flag and saves the configuration as XML. The view model is
 * read back from DataContext, which the constructor does not set.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
    using Com.Hp.Ppsg.Lfp.HpWpf.Controls;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    /// <summary>
    /// Interaction logic for FibonacciView.xaml
    /// </summary>
    public partial class FibonacciView : AdvancedCustomWindow
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FibonacciView" /> class.
        /// </summary>
        /// <param name="fibonacciVM">FibonacciVM</param>
        public FibonacciView(FibonacciVM fibonacciVM)
        {
            this.InitializeComponent();

            // Initialize Events
            if (fibonacciVM != null)
            {
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - FibonacciView.Closing");
                // Hooked up only when a view model is given, so every close, including Apply, runs
                // the first-start handling.
                this.Closing += new CancelEventHandler(this.FibonacciView_Closing);

                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - FibonacciVM.CloseFibonacciForm");
                // CloseForm checks which thread it is on, so this event can be raised from any
                // thread.
                fibonacciVM.CloseFibonacciForm += (s, e) =>
                {
                    this.CloseForm();
                };
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Closing Event Handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">CancelEventArgs</param>
        private void FibonacciView_Closing(object sender, CancelEventArgs e)
        {
            var viewModel = this.DataContext as FibonacciVM;
            // The flag is cleared before saving, so only the first close after a first start
            // changes anything; later closes leave the printer manager and the settings alone.
            if (ConfigurationManager.Instance.ConfigurationSettings.FibonacciConfig.IsFibonacciFirstStart)
            {
                viewModel.PrinterManager.FibonacciActive = true;
                ConfigurationManager.Instance.ConfigurationSettings.FibonacciConfig.IsFibonacciFirstStart = false;
                ConfigurationManager.Instance.ConfigurationSettings.FibonacciConfig.IsFibonacciActive = true;
                // Writes the changed flags to disk as XML; without this the cleared first-start
                // flag would exist only in memory.
                ConfigurationManager.Instance.SaveToDisk(FormatFile.Xml);
            }
        }

        /// <summary>
        /// Close FibonacciViewForm
        /// </summary>
        private void CloseForm()
        {
            // Close must run on the window's dispatcher thread; CheckAccess is true when the
            // caller is already on it.
            if (this.Dispatcher.CheckAccess())
            {
                this.Close();
            }
            else
            {
                // Queues the close at Input priority and returns at once; the caller does not wait
                // for the window to close.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Input, (ThreadStart)delegate
                {
                    this.Close();
                });
            }
        }

        /// <summary>
        /// Call when the Apply button is clicked
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">RoutedEvent</param>
        public void OnClickApply(object sender, RoutedEventArgs e)
        {
            // Goes through Closing like any other close, so the first-start settings are saved
            // here as well.
            this.Close();
        }
        #endregion
    }
}
