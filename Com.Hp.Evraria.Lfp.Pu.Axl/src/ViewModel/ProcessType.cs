/*
 * Kinds of printer process, with Unknown as zero and default.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    public enum ProcessType : int
    {
        Unknown = 0, RestartPrinterProcess, AddPrinterProcessHasFinished, RemovePrinterProcessHasFinished
    }
}
