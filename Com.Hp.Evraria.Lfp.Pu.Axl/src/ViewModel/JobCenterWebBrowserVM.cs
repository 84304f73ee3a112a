namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    using System;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;

    /// <summary>
    /// The Job Center: the job queue page of the selected printer's web server.
    /// </summary>
    public class JobCenterWebBrowserVM : ViewModelBase
    {
        private Uri urlJobCenter;

        /// <summary>
        /// Gets the address of the Job Center page shown.
        /// </summary>
        public Uri UrlJobCenter
        {
            get { return this.urlJobCenter; }
        }

        /// <summary>
        /// Points the Job Center at the job queue page of the printer at the address given.
        /// </summary>
        /// <param name="networkConnection">The printer's network address (host or IP, optionally with ":port").</param>
        public void LoadUrlJobCenter(string networkConnection)
        {
            this.urlJobCenter = new Uri("http://" + networkConnection + Constants.UrlJobCenter);
            this.OnPropertyChanged("UrlJobCenter");
        }
    }
}
