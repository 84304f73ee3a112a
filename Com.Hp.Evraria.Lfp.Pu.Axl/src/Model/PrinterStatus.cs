namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    #region Using directives in accordance with the Style Cop rules

    #endregion Using directives

    /// <summary>
    /// Wrapper class for the HostIO Printer Status and Printer Station Status classes
    /// and reflects a current state of a printer or a station.
    /// </summary>
    public class PrinterStatus
    {
        /// <summary>
        /// Gets or sets The actual state of printer
        /// </summary>
        public PrinterStatusState State
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets The actual category of printer status
        /// </summary>
        public string Category
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets The description of the current state
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets The text description of the state
        /// </summary>
        public string Text
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor of the class that set the default elements .
        /// </summary>
        public PrinterStatus()
        {
            this.State = PrinterStatusState.Unknown;
            this.Category = string.Empty;
            this.Text = string.Empty;
            this.Description = string.Empty;
        }

        /// <summary>
        /// Converts a HostIO Printer StatusObject into a Printer Status object
        /// </summary>
        /// <param name="hostIOPrinterStatus">HostIO Printer Status</param>
        /// <returns>Equivalent PrinterStatus object</returns>
        [System.CLSCompliant(false)]
        public static PrinterStatus FromHostIOPrinterStatus(Com.Hp.Evraria.Lfp.HostIO.PrinterStatus hostIOPrinterStatus)
        {
            PrinterStatus printerStatus = null;

            // Returns null for null input. The HostIO strings are copied as they are and may be
            // null.
            if (hostIOPrinterStatus != null)
            {
                printerStatus = new PrinterStatus();

                if (printerStatus != null)
                {
                    printerStatus.State = TranslateState(hostIOPrinterStatus.State);
                    printerStatus.Category = hostIOPrinterStatus.Category;
                    printerStatus.Text = hostIOPrinterStatus.Text;
                    printerStatus.Description = hostIOPrinterStatus.Description;
                }
            }

            return printerStatus;
        }

        [System.CLSCompliant(false)]
        protected static PrinterStatusState TranslateState(Com.Hp.Evraria.Lfp.HostIO.PrinterStatusState state)
        {
            // A direct numeric cast, so PrinterStatusState must keep the same numeric values as
            // the HostIO enum.
            return (PrinterStatusState)state;
        }
    }
}
