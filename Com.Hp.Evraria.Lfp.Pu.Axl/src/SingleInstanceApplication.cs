using System;
using System.Diagnostics.CodeAnalysis;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Microsoft.VisualBasic.ApplicationServices;

namespace Com.Hp.Evraria.Lfp.Pu.Axl
{
    /// <summary>
    /// Represents an instance of the Client Utility.
    /// </summary>
    internal class SingleInstanceApplication : WindowsFormsApplicationBase, IDisposable
    {
        #region Constructors

        /// <summary>
        /// Protected virtual method to help ensure objects are disposed properly.
        /// </summary>
        /// <param name="disposing">
        /// True if being called by the Dispose() method and false if being invoked by the garbage collector.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Assumes OnStartup has run; if the application was never created, this field is still
            // null.
            if (disposing)
            {
                this.application.Dispose();
            }
        }

        #endregion Constructors

        #region Implementation of IDisposable interface

        /// <summary>
        /// Disposes the object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion Implementation of IDisposable interface

        #region Attributes

        /// <summary>
        /// Represents an instance of the Application.
        /// </summary>
        private App application;

        #endregion Attributes

        /// <summary>
        /// Initializes a new instance of the SingleInstanceApplication class that
        /// represent the Client Utility application.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SingleInstanceApplication()
        {
            // run as a single instance application
            this.IsSingleInstance = true;

            // parses the application's parameters
            ParameterParser pp = ParameterParser.ParseParameters(base.CommandLineArgs);
            
            // Unregistering needs no UI, so the process exits with code 0 before the
            // single-instance check hands anything to a running copy.
            if (pp.UnregisterBELNEREL)
            {
                // as required in the BELNEREL RegisterPlugIn documentation
                Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar.BELNERELManager.UnregisterApplication();
                Environment.Exit(0);
            }
            
            if (pp.CloseMonitor)
            {
                // Closes the other running utility instances, then exits without starting a
                // window.
                CloseMonitor.CloseApplicationInstances();
                Environment.Exit(0);
            }

            // A job request is only meaningful to a copy that is already running; with none, this
            // one exits rather than start its own.
            if (pp.Job && !CloseMonitor.DetectHPDesignjetUtilityRunning())
            {
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Method executed by the base when this is a single instance application and the user
        /// intends to open a new instance
        /// </summary>
        /// <param name="eventArgs">Startup parameters</param>
        /// <returns>
        /// 'True' if the application will continue
        /// 'False' if the application will end
        /// </returns>
        protected override bool OnStartup(StartupEventArgs eventArgs)
        {
            this.application = new App();
            // Blocks until the WPF application ends; returning false then tells the base not to
            // start its own Windows Forms loop.
            this.application.Run();

            return false;
        }

        /// <summary>
        /// Method executed by the base when the user attempts to open an additional instance in
        /// a Single instance application
        /// </summary>
        /// <param name="eventArgs">Start-up parameters</param>
        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
        {
            // When running the DesignJet Utility as a single instance the current instance is the only one allowed to
            // print and activate. The new instance will close as soon as the startup event arguments are sent
            // to the current instance.
            if (eventArgs != null)
            {
                ParameterParser pp = null;

                if (eventArgs.CommandLine != null && eventArgs.CommandLine.Count > 0)
                {
                    pp = ParameterParser.ParseParameters(eventArgs.CommandLine);

                    // A second launch is parsed here and applied in the running instance; the
                    // second process itself exits once it has passed its arguments on.
                    this.application.ExecuteParameterList(pp);
                }

                // only raise the main view if the parameter is to open the application (-printer or -jobUUID are not included)
                if ((eventArgs.CommandLine.Count == 0) || ((pp != null) && !pp.Job))
                {
                    // Brings the running main view forward as if the user chose to open it from
                    // the menu.
                    this.application.OpenApplicationMenuItemClick(null, eventArgs);
                }
            }
            else
            {
                throw new ArgumentNullException("eventArgs");
            }
        }
    }
}
