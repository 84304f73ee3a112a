using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Com.Hp.Evraria.Lfp.Pu.Axl.View;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;

namespace Com.Hp.Evraria.Lfp.Pu.Axl
{
    /// <summary>
    /// SplashScreen creator & closer.
    /// </summary>
    public static class AppSplashScreen
    {
        #region Attributes

        /// <summary>
        /// After the instance of the SplashScreenWindow is created cannot be changed to other value.
        /// </summary>
        private static volatile SplashScreenWindow instanceSplashScreen;

        /// <summary>
        /// Object used for the lock statement before the creation of SplashScreenWindow instance.
        /// </summary>
        private static object sync = new object();

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Property that returns the single instance of the SplashScreen, created on first access.
        /// </summary>
        public static SplashScreenWindow InstanceSplashScreen
        {
            get
            {
                //Double checking for safety (efficiency)
                if (instanceSplashScreen == null)
                {
                    lock (sync)
                    {
                        if (instanceSplashScreen == null)
                        {
                            // The window is built on whichever thread first reads this property,
                            // and its Dispatcher is bound to that thread, so Close must marshal to
                            // it.
                            instanceSplashScreen = new SplashScreenWindow();
                        }
                    }
                }

                return instanceSplashScreen;
            }
        }
        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Initializes the SplashScreen.
        /// </summary>
        public static void InitializeSplashScreen()
        {
            SplashScreenVM splashScreenVM = new SplashScreenVM();

            SplashScreenWindow splashScreenWindow = InstanceSplashScreen;
            HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - SplashScreenWindow.Closed");
            // Closing the splash window shuts down the dispatcher of the thread that runs this
            // handler, which ends that thread's message loop after pending work at Background
            // priority.
            splashScreenWindow.Closed += (s, e) => Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
            splashScreenWindow.DataContext = splashScreenVM;
            splashScreenWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            // Show returns at once; the caller's thread must pump a dispatcher loop for the window
            // to draw and for the Closed handler to run.
            splashScreenWindow.Show();
        }

        /// <summary>
        /// Closes the SplashScreen in case it is open.
        /// </summary>
        public static void Close()
        {
            // Delegate deals with the close of other Threads and cannot access tout of the scope.

            if (InstanceSplashScreen.Dispatcher.CheckAccess())
            {
                // Reading InstanceSplashScreen here creates the window if it was never created, on
                // the calling thread.
                InstanceSplashScreen.Close();
            }
            else
            {
                // BeginInvoke does not wait, so the window may still be open when this method
                // returns.
                InstanceSplashScreen.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => InstanceSplashScreen.Close()));
            }
        }

        #endregion Public Methods
    }
}
