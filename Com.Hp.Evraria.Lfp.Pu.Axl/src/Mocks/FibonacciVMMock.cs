namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks
{
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;

    /// <summary>
    /// The mock for testing
    /// </summary>
    public class FibonacciVMMock : FibonacciVM
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FibonacciVMMock"/> class.
        /// </summary>
        /// <param name="printerManager">The printerManager.</param>
        public FibonacciVMMock(PrinterManager printerManager)
            : base(printerManager)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FibonacciVMMock"/> class.
        /// </summary>
        public FibonacciVMMock()
        {
        }
    }
}
