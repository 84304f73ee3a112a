using System.Collections.Generic;
using System.Threading;
using System.Windows;
using log4net;

namespace Com.Hp.Evraria.Lfp.Pu.Axl
{
    /// <summary>
    /// The ParameterParser class: decoherces the application startup parameters.
    /// </summary>
    public class ParameterParser
    {
        #region Constants

        /// <summary>
        /// Logs under the shared utility logger type so parser output lands in the same log as the
        /// rest of the application.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(HPDesignjetUtilityLogger));

        #endregion Constants

        /// <summary>
        /// Gets or sets the tab name.
        /// </summary>
        /// <value>
        /// The tab name.
        /// </value>
        public string TabName { get; set; }

        /// <summary>
        /// Gets or sets the name of the queue.
        /// </summary>
        /// <value>
        /// The name of the queue.
        /// </value>
        public string QueueName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [unregister BELNEREL].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [unregister BELNEREL]; otherwise, <c>false</c>.
        /// </value>
        public bool UnregisterBELNEREL { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [close monitor].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [close monitor]; otherwise, <c>false</c>.
        /// </value>
        public bool CloseMonitor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [delay].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [delay]; otherwise, <c>false</c>.
        /// </value>
        public bool Delay { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [Print with queue].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [Job]; otherwise, <c>false</c>.
        /// </value>
        public bool Job { get; set; }

        /// <summary>
        /// Gets or sets the state of the main view.
        /// </summary>
        /// <value>
        /// The state of the main view.
        /// </value>
        public WindowState MainViewState { get; set; }

        /// <summary>
        /// Gets or sets the job UUID.
        /// </summary>
        /// <value>
        /// The job UUID.
        /// </value>
        public string JobUUID { get; set; }

        //Parameters:
        //Print with a driver -> Printer Name
        //To show the tab option -> Tab Name

        /// <summary>
        /// Initializes a new instance of the ParameterParser class.
        /// </summary>
        protected ParameterParser()
        {
            // Empty strings, not null, mean "not given", so callers can test values without null
            // checks.
            this.TabName = string.Empty;
            this.QueueName = string.Empty;
            this.JobUUID = string.Empty;

            // Normal unless -monitor is passed, which starts the main view minimized.
            this.MainViewState = WindowState.Normal;
        }

        /// <summary>
        /// Parses all the application's parameters.
        /// </summary>
        /// <param name="args">Collection of arguments to the application.</param>
        /// <returns>The parsed application parameters</returns>
        public static ParameterParser ParseParameters(ICollection<string> args)
        {
            ParameterParser param = new ParameterParser();
            bool waitingForQueueName = false;
            bool waitingForJobUUID = false;

            // One-based position used only in the debug log line.
            int index = 0;

            if (args != null)
            {
                foreach (string arg in args)
                {
                    // Switches are matched trimmed and case-insensitively, but the values after
                    // -printer and -jobUUID are stored as given, untrimmed.
                    string trimmedArg = arg.Trim();

                    index++;
                    Log.Debug("Parameter[" + index + "][" + arg + "]");

                    // Checked before any switch, so the token after -printer is always taken as
                    // the queue name, even when it looks like a switch; e.g. "-printer -support"
                    // sets QueueName to "-support".
                    if (waitingForQueueName)
                    {
                        param.QueueName = arg;
                        waitingForQueueName = false;
                    }
                    else if (string.Compare(trimmedArg, "-unregisterhpps", System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        param.UnregisterBELNEREL = true;
                    }
                    else if (string.Compare(trimmedArg, "-printer", System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // If -printer is the last token, QueueName stays empty.
                        waitingForQueueName = true;
                    }
                    else if (string.Compare(trimmedArg, "-support", System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Several tab switches may be given; the last one wins.
                        param.TabName = "Support";
                    }
                    else if (string.Compare(trimmedArg, "-supplies", System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        param.TabName = "Supplies";
                    }
                    else if (string.Compare(trimmedArg, "-colorcenter", System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        param.TabName = "Color Center";
                    }
                    else if (string.Compare(trimmedArg, "-jobcenter", System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // -jobcenter maps to the tab named "Admin".
                        param.TabName = "Admin";
                    }
                    else if (string.Compare(trimmedArg, "-monitor", System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        param.MainViewState = WindowState.Minimized;
                    }
                    else if (string.Compare(trimmedArg, "-closemonitor", System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        param.CloseMonitor = true;
                    }
                    else if (string.Compare(trimmedArg, "-delay", System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        param.Delay = true;
                    }
                    else if (string.Compare(trimmedArg, "-jobUUID", System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Job is set even if no UUID follows, leaving JobUUID empty.
                        waitingForJobUUID = true;
                        param.Job = true;
                    }
                    else if (string.Compare(trimmedArg, "-elevate", System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // -elevate only pauses half a second during parsing and sets no flag.
                        Thread.Sleep(500);
                    }

                    else if (waitingForJobUUID)
                    {
                        param.JobUUID = arg;
                        waitingForJobUUID = false;
                    }
                }
            }

            return param;
        }
    }
}
