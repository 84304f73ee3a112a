namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Installation
{
    using Presentation.Enumerators;

    /// <summary>
    /// Class <see cref="InstallationEventArgs"/> to necessary data in event
    /// </summary>
    public class InstallationEventArgs : System.EventArgs
    {
        /// <summary>
        /// Driver or Firmware Component
        /// </summary>
        private InstallConfigurationBase component;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationEventArgs" /> class.
        /// </summary>
        /// <param name="componentToInstall">The current component installing / uninstalling</param>
        public InstallationEventArgs(InstallConfigurationBase componentToInstall)
        {
            // Keeps the component so handlers can read its name and state from the event.
            this.component = componentToInstall; 
        }

        /// <summary>
        /// Gets the Component event installation
        /// </summary>
        /// <value>The component.</value>
        public InstallConfigurationBase Component
        {
            // Read-only; the component is fixed at construction while Status can still be set
            // afterwards.
            get { return this.component; }
        }

        /// <summary>
        /// Gets or sets the process status.
        /// </summary>
        /// <value>The status.</value>
        public HPDIICheckProcessStatus Status { get; set; }
    }
}
