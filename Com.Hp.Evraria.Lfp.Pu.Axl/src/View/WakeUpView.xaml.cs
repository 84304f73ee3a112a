/*
 * Shows the wake-up window bound to its view model and closes it when the view model raises its
 * close event. The event may be raised off the UI thread, so closing is sent through the window's
 * dispatcher. A null view model leaves the window with no data context and no way to close it from
 * the view model.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;
using System.Threading;
using System.Windows.Threading;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for WakeupView.xaml
    /// </summary>
    public partial class WakeupView : AdvancedCustomWindow
    {
        public WakeupView(WakeUpVM wakeupVM)
        {
            InitializeComponent();

            if (wakeupVM != null)
            {
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - WakeUpVM.CloseWakeupForm");
                wakeupVM.CloseWakeUpForm += (s, e) =>
                {
                    CloseForm();
                };

                this.DataContext = wakeupVM;
            }
        }

        private void CloseForm()
        {
            // On the UI thread the window closes at once. From any other thread BeginInvoke queues
            // the close at Input priority and returns without waiting for it.
            if (Dispatcher.CheckAccess())
            {
                // executing in the dispatching thread.
                this.Close();
            }
            else
            {
                // executing in non-ui thread.
                Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() =>
                {
                    this.Close();
                }));
            }
        }
    }
}
