using System;
using System.Windows;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    ///     Logic for JobCenterWebBrowserView.xaml: shows the Job Center page of the view model over
    ///     the main window, and follows it while MoveWebBrowserWindow is set.
    /// </summary>
    public partial class JobCenterWebBrowserView : Window
    {
        private bool moveWebBrowserWindow;

        private Window followedOwner;

        public JobCenterWebBrowserView()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Gets or sets whether the window stays over its owner when the owner moves or is resized.
        /// </summary>
        public bool MoveWebBrowserWindow
        {
            get
            {
                return moveWebBrowserWindow;
            }

            set
            {
                moveWebBrowserWindow = value;
                if (Owner != null && followedOwner != Owner)
                {
                    followedOwner = Owner;
                    followedOwner.LocationChanged += (s, e) => FollowOwner();
                    followedOwner.SizeChanged += (s, e) => FollowOwner();
                }

                FollowOwner();
            }
        }

        /// <summary>
        ///     Navigates to the Job Center page of the view model and shows the window.
        /// </summary>
        public void DoDisplayJobCenterPage()
        {
            JobCenterWebBrowserVM viewModel = DataContext as JobCenterWebBrowserVM;
            if (viewModel != null && viewModel.UrlJobCenter != null)
            {
                JobCenterWebBrowser.Navigate(viewModel.UrlJobCenter);
            }

            if (!IsVisible)
            {
                Show();
            }
        }

        private void FollowOwner()
        {
            if (moveWebBrowserWindow && Owner != null)
            {
                Left = Owner.Left;
                Top = Owner.Top;
                Width = Owner.ActualWidth;
                Height = Owner.ActualHeight;
            }
        }
    }
}
