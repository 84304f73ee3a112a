namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Helpers
{
    using System.Windows;
    using Microsoft.VisualBasic.ApplicationServices;
    using Presentation.ViewModels;
    
    /// <summary>
    /// Class to be used with the Main method to bootstrap
    /// the application.
    /// 
    /// <see cref="ApplicationStartup"/>
    /// </summary>
    public static class ApplicationStartup
    {
        /// <summary>
        /// Application entry point if the application is successfull loaded will beging the
        /// instantiation of needed objects
        /// </summary>
        /// <param name="arguments">Main arguments given to the entrypoint</param>
        [System.STAThreadAttribute()]
        public static void Main(string[] arguments)
        {
            // IsSingleInstance is set in the constructor, so it is in effect before Run checks for
            // another running instance.
            SingleInstanceApplication application = new SingleInstanceApplication();
            // Run starts the base class, which raises OnStartup for the first instance and
            // OnStartupNextInstance for any later launch.
            application.Run(arguments);
        }
    }

    /// <summary>
    /// Class used to launch a WPF application as a single instance, using WindowsFormsApplicationBase
    /// <see cref="ApplicationStartup"/>
    /// <see cref="Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase"/>
    /// </summary>
    internal class SingleInstanceApplication :
        Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
    {
        /// <summary>
        /// The instance of the application that is managed
        /// </summary>
        private App application;
        
        /// <summary>
        /// Initializes a new instance of the SingleInstanceApplication class. This is startup entry point
        /// of the application.
        /// </summary>
        public SingleInstanceApplication()
        {
            // <see cref="Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase"/>
            this.IsSingleInstance = true;
        }

        /// <summary>
        /// Startup method where inside we proceed to create the presenpattern views and members needed to begin
        /// /// </summary>
        /// <param name="eventArgs">The arguments</param>
        /// <returns>Return true if the application is the only one running in this execution</returns>
        protected override bool OnStartup(Microsoft.VisualBasic.ApplicationServices.StartupEventArgs eventArgs)
        {
            // The WPF App is built and run inside OnStartup, so its message loop runs on this STA
            // thread for the life of the program.
            this.application = new App();
            this.application.Run();
            // App.Run only returns once the WPF application has shut down; returning false keeps
            // the base class from starting its own Forms message loop afterwards.
            return false;
        }

        /// <summary>
        /// Used just for detect another instance of the application
        /// </summary>
        /// <param name="eventArgs">Arguments detected sent from the application</param>
        protected override void OnStartupNextInstance(Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventArgs eventArgs)
        {
            // Do nothing for the moment
        }
    }
}
