namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks
{
    using System.Collections.Generic;

    /// <summary>
    /// Mock without printers
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Auxiliary class for testing.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "no needed for the momment.")]
    public class DiscoveryMockNoPrinters : DiscoveryMock
    {
        /// <summary>
        /// Runs the queues discovery.
        /// </summary>
        /// <param name="printerSKUList">The printer SKU list.</param>
        /// <param name="printerClassDriverList">The available printer class driver list.</param>
        /// <returns>ICollection of DevicePrinter</returns>
        public override ICollection<Com.Hp.Evraria.Lfp.Pu.Axl.Model.DevicePrinter> RunQueuesDiscovery(ICollection<Com.Hp.Evraria.Lfp.Pu.Axl.Model.PrinterSKUConf> printerSKUList, ICollection<string> printerClassDriverList)
        {
            return base.RunQueuesDiscovery(printerSKUList, printerClassDriverList);
        }        
    }
}
