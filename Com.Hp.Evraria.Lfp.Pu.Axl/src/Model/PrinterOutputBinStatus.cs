namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    #region Using directives in accordance with the Style Cop rules

    #endregion Using directives

    /// <summary>
    /// Wrapper class for the HostIO Printer Output Bin Status
    /// and reflects a current state of an Output Bin of a Printer.
    /// </summary>
    public class PrinterOutputBinStatus : System.IEquatable<PrinterOutputBinStatus>
    {
        /// <summary>
        /// Gets or sets The actual state of the Output Bin.
        /// </summary>
        /// <value>The actual state of the output bin.</value>
        public OutputBinStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the type of the Output bin.
        /// </summary>
        /// <value>The type of the output bin.</value>
        public OutputBinType TypeOutputBin { get; set; }

        /// <summary>
        /// Gets or sets the details of the state.
        /// </summary>
        /// <value>The state details.</value>
        public string StatusDetails { get; set; }

        /// <summary>
        /// Gets or sets the details of the type of the output bin.
        /// </summary>
        /// <value>The details of the output bin type.</value>
        public string TypeDetails { get; set; }

        /// <summary>
        /// Constructor of the class that set the default elements.
        /// </summary>
        public PrinterOutputBinStatus()
        {
            // The defaults None, Unknown and empty details are the same values the parser leaves
            // for a bin it cannot identify.
            this.Status = OutputBinStatus.None;
            this.TypeOutputBin = OutputBinType.Unknown;
            this.StatusDetails = string.Empty;
            this.TypeDetails = string.Empty;
        }

        /// <summary>
        /// Converts a HostIO Printer Output Bin Status into a Printer Output Bin Status object
        /// </summary>
        /// <param name="hostIOPrinterOutputBinStatus">HostIO Printer Output Bin Status</param>
        /// <returns>Equivalent PrinterOutputBinStatus object</returns>
        [System.CLSCompliant(false)]
        public static PrinterOutputBinStatus FromHostIOPrinterOutputBinStatus(Com.Hp.Evraria.Lfp.HostIO.PrinterOutputBinStatus hostIOPrinterOutputBinStatus)
        {
            PrinterOutputBinStatus printerOutputBinStatus = null;

            // Returns null for null input. The inner check always passes, because new never
            // returns null.
            if (hostIOPrinterOutputBinStatus != null)
            {
                printerOutputBinStatus = new PrinterOutputBinStatus();

                if (printerOutputBinStatus != null)
                {
                    printerOutputBinStatus.Status = TranslateStatus(hostIOPrinterOutputBinStatus.State);
                    printerOutputBinStatus.TypeOutputBin = TranslateType(hostIOPrinterOutputBinStatus.Type);
                    printerOutputBinStatus.StatusDetails = hostIOPrinterOutputBinStatus.StateDetails;
                    printerOutputBinStatus.TypeDetails = hostIOPrinterOutputBinStatus.TypeDetails;
                }
            }

            return printerOutputBinStatus;
        }

        [System.CLSCompliant(false)]
        protected static OutputBinStatus TranslateStatus(Com.Hp.Evraria.Lfp.HostIO.PrinterOutputBinState state)
        {
            // This is a direct cast by number, so the HostIO enum and the local enum must keep the
            // same numeric values. A value with no match passes through without a name.
            return (OutputBinStatus)state;
        }

        [System.CLSCompliant(false)]
        protected static OutputBinType TranslateType(Com.Hp.Evraria.Lfp.HostIO.PrinterOutputBinType type)
        {
            // Same numeric cast as the status: the HostIO type values must line up with
            // OutputBinType.
            return (OutputBinType)type;
        }

        /// <summary>
        /// Compares this object against other and gives a conclusion based on the values of the members.
        /// </summary>
        /// <param name="other">Object to be compared againt the caller.</param>
        /// <returns>True if all the og the members are the same.</returns>
        public bool Equals(PrinterOutputBinStatus other)
        {
            if (other == null)
            {
                return false;
            }

            // Only IEquatable is implemented. GetHashCode is not overridden, so hashed collections
            // still use reference identity.
            return this.Status.Equals(other.Status)
                && this.TypeOutputBin.Equals(other.TypeOutputBin)
                && this.StatusDetails == other.StatusDetails
                && this.TypeDetails == other.TypeDetails;
        }
    }
}
