using System;
using System.Windows;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for JobCenterWebBrowserView.xaml: the printer's Job Center page
    /// (JobCenterWebBrowserVM.UrlJobCenter), laid over its owner, the main window, and moved with it
    /// while MoveWebBrowserWindow is set.
    /// </summary>
    public partial class JobCenterWebBrowserView : Window
    {
        private bool moveWebBrowserWindow;

        public JobCenterWebBrowserView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the window follows its owner's place.
        /// </summary>
        public bool MoveWebBrowserWindow
        {
            get
            {
                return this.moveWebBrowserWindow;
            }

            set
            {
                if (this.Owner != null)
                {
                    this.Owner.LocationChanged -= this.OwnerLocationChanged;
                    if (value)
                    {
                        this.Owner.LocationChanged += this.OwnerLocationChanged;
                        this.OwnerLocationChanged(this.Owner, EventArgs.Empty);
                    }
                }

                this.moveWebBrowserWindow = value;
            }
        }

        /// <summary>
        /// Shows the Job Center page of the view model's printer.
        /// </summary>
        public void DoDisplayJobCenterPage()
        {
            JobCenterWebBrowserVM viewModel = this.DataContext as JobCenterWebBrowserVM;
            if (viewModel != null && viewModel.UrlJobCenter != null)
            {
                this.JobCenterWebBrowser.Navigate(viewModel.UrlJobCenter);
            }

            this.Show();
        }

        private void OwnerLocationChanged(object sender, EventArgs e)
        {
            this.Left = this.Owner.Left + ((this.Owner.ActualWidth - this.ActualWidth) / 2);
            this.Top = this.Owner.Top + ((this.Owner.ActualHeight - this.ActualHeight) / 2);
        }
    }
}
