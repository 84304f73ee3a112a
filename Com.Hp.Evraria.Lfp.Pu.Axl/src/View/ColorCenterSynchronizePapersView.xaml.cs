using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{       
    /// <summary>
    /// Interaction logic for ColorCenterSynchronizePapersView.xaml
    /// </summary>
    public partial class ColorCenterSynchronizePapersView : AdvancedCustomWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorCenterSynchronizePapersView" /> class.
        /// </summary>
        /// <param name="synchronizePapersViewModel">The synchronize papers view model.</param>
        public ColorCenterSynchronizePapersView(ColorCenterSynchronizePapersVM synchronizePapersViewModel)
        {
            InitializeComponent();

            if (synchronizePapersViewModel != null)
            {
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterSynchronizePapersVM.ClosePaperPropertiesForm");
                // The handler is a lambda, so it cannot be detached later with -=. It stays
                // attached for as long as the view model lives.
                synchronizePapersViewModel.ClosePaperPropertiesForm += (s, e) => { this.CloseForm(); };

                // Set View Model
                this.DataContext = synchronizePapersViewModel;
            }
        }

        /// <summary>
        /// Closes the form.
        /// </summary>
        private void CloseForm()
        {
            // Close must run on the window's own thread. From any other thread it is queued at
            // Input priority and runs later.
            if (this.Dispatcher.CheckAccess())
            {
                this.Close();
            }
            else
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() =>
                {
                    this.Close();
                }));
            }
        }

        /// <summary>
        /// Handles the click on the close buttons.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
