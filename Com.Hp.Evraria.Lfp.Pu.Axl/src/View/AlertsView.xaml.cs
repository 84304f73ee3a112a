using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    ///     Logic for AlertsView.xaml
    /// </summary>
    public partial class AlertsView : AdvancedCustomWindow
    {
        /// <summary>
        /// Kept in a field so that the same delegate instance can be removed from
        /// CloseAlertsFormEvent on close. A new lambda would not match and would stay subscribed.
        /// </summary>
        private EventHandler<EventArgs> _closeAlertsFormHandler;

        public AlertsView(object dataContext)
        {
            InitializeComponent();
            // With a null data context, no Closing handler or view-model subscription is attached,
            // and the window closes with no further work.
            if (dataContext != null)
            {
                DataContext = dataContext;

                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - AlertsView.Closing");
                Closing += new CancelEventHandler(AlertsView_Closing);

                MainWindowVM mainWindowVM = dataContext as MainWindowVM;
                if (mainWindowVM != null)
                {
                    HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - MainWindowVM.CloseAlertsFromEvent");
                    _closeAlertsFormHandler = (s, e) =>
                    {
                        CloseForm();
                    };
                    mainWindowVM.CloseAlertsFormEvent += _closeAlertsFormHandler;
                }
            }
        }

        public void OnClickDismiss(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closes the window when event is received from the ViewModel
        /// </summary>
        private void CloseForm()
        {
            HPDesignjetUtilityLogger.Logger.Debug("Event Call - MainWindowVM.CloseAlertsFromEvent");
            if (Dispatcher.CheckAccess())
            {
                Close();
            }
            else
            {
                // CloseAlertsFormEvent may be raised off the UI thread. Close must run on the
                // dispatcher thread, so it is queued asynchronously rather than blocking the
                // raising thread.
                Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() =>
                    {
                        Close();
                    }));
            }
        }

        /// <summary>
        ///   Closes the window when the Button is clicked.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Arguments for the routed event.</param>
        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Dismisses the job alerts and removes the CloseAlertsFormEvent event handle 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void AlertsView_Closing(object sender, CancelEventArgs args)
        {
            // Runs on every close path (Dismiss, close button or view-model event), so job alerts
            // are dismissed however the window goes away. The handler is then detached so the view
            // model stops referencing this window.
            MainWindowVM mainWindowVM = DataContext as MainWindowVM;
            mainWindowVM.DoDismissJobAlerts();
            mainWindowVM.CloseAlertsFormEvent -= _closeAlertsFormHandler;
        }
    }
}
