namespace Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels
{
    using System;

    using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.Interfaces;

    using Infrastructure.Application;

    /// <summary>
    /// ViewModel for minimum os version
    /// </summary>
    [System.CLSCompliant(false)]
    public class ErrorInstallationVM : ViewModelBase
    {
        #region member
        /// <summary>
        /// Represents the window manager
        /// </summary>
        private INavigationController controller;
        #endregion 
        
        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorInstallationVM"/> class
        /// </summary>
        /// <param name="controller">Window Manager Controller</param>
        public ErrorInstallationVM(INavigationController controller)
        {
            // Kept so the view model can reach the window manager, though only the application
            // name is exposed here.
            this.controller = controller;
        }
        #endregion constructor
        
        #region bindable properties
        /// <summary>
        /// Gets the Application name
        /// </summary>
        public static string ApplicationName
        {
            get
            {
                // Static, so bindings read it without needing an instance of this view model.
                return "IXVEVO Large Format Installer";
            }
        }
        #endregion
    }
}
