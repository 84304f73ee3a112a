namespace Com.Hp.Evraria.Lfp.Ins.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// Class to handle the parameters passed to the program via command line
    /// </summary>
    public class ParameterParser
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterParser"/> class
        /// </summary>
        protected ParameterParser()
        {
            this.TabName = string.Empty;
            this.QueueName = string.Empty;
            this.MainViewState = WindowState.Normal;
        }
        
        /// <summary>
        /// Gets or sets the name to use for Enqueuing parameter to know the Tab pageselected
        /// </summary>
        public string TabName { get; set; }

        /// <summary>
        /// Gets or sets the name to use for Printer Selection 
        /// this could be the name of the print queue
        /// </summary>
        public string QueueName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Close the monitor at the start.
        /// </summary>
        public bool CloseMonitor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether if the driver installation has to be delayed
        /// </summary>
        public bool Delay { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether indicates if is required a download from IXVEVO
        /// </summary>
        public bool Job { get; set; }

        /// <summary>
        /// Gets or sets the WIndow state for the main view when the application is launched
        /// </summary>
        public WindowState MainViewState { get; set; }

        /// <summary>
        /// Method to perform the parsing of the arguments parameters
        /// </summary>
        /// <param name="args">All parameters received</param>
        /// <returns>A new instance of Parameter Parser object with the result of the parsing</returns>
        public static ParameterParser ParseParameters(ICollection<string> args)
        {
            // A new instance is always returned, so callers get defaults even when args is null or
            // empty.
            ParameterParser parameters = new ParameterParser();
            // Set when "-printer" is read, so the next argument is taken as the queue name
            // whatever it holds, even another switch.
            bool waitingForQueueName = false;
            if (args != null)
            {
                #region pass thru the list of arguments

                string argValue;
                
                foreach (string arg in args)
                {
                    // Switches are matched trimmed and case-insensitively, e.g. " -DELAY " sets
                    // Delay.
                    argValue = arg.Trim();
                    if (waitingForQueueName)
                    {
                        // The untrimmed argument is stored, so any spaces around the queue name
                        // are kept.
                        parameters.QueueName = arg;
                        waitingForQueueName = false;
                    }
                    else if (string.Compare(argValue, "-printer", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Name of the print queue to use for launching automatic
                        // driver installation
                        waitingForQueueName = true;
                    }
                    else if (string.Compare(argValue, "-monitor", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // "-monitor" only changes the start state of the main window; any other
                        // unknown argument is ignored.
                        parameters.MainViewState = WindowState.Minimized;
                    }
                    else if (string.Compare(argValue, "-closemonitor", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Close the monitor at start
                        parameters.CloseMonitor = true;
                    }
                    else if (string.Compare(argValue, "-delay", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Repeating a switch has no further effect; a "-printer" with no value
                        // after it leaves QueueName empty.
                        parameters.Delay = true;
                    }
                }

                #endregion
            }

            return parameters;
        }
    }
}
