namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks
{
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

    /// <summary>
    /// PrinterOutputBinStatusMock class to generate Alert Notification in unit tests
    /// </summary>
    public class PrinterOutputBinStatusMock : PrinterOutputBinStatus
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrinterOutputBinStatusMock" /> class.
        /// </summary>
        /// <param name="status">Output bin status</param>
        /// <param name="type">Output bin type</param>
        public PrinterOutputBinStatusMock(
            OutputBinStatus status, 
            OutputBinType type)
        {
            Status = status;
            TypeOutputBin = type;
            // Details are set to empty strings rather than left unset, so alert text built from
            // them has no null parts.
            StatusDetails = string.Empty;
            TypeDetails = string.Empty;
        }

        /// <summary>
        /// The parameterless constructor leaves every property at whatever the base class sets.
        /// </summary>
        public PrinterOutputBinStatusMock()
        {
        }
    }
}
