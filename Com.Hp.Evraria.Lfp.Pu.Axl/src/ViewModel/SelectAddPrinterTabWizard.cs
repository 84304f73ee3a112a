/*
 * Steps of the add-printer and remove-printer wizards, numbered from zero in declaration order.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    public enum SelectAddPrinterTabWizard : int
    {
        AddNewPrinterStep1 = 0, 
        AddNewPrinterStep2, 
        AddNewPrinterFound, 
        AddNewPrinterAdding, 
        AddNewPrinterSuccess, 
        AddNewPrinterError, 
        AddNewPrinterRepeatedError, 
        AddNewPrintersByNetStep2, 
        AddNewPrintersByNetStep3, 
        AddingPrintersByNet, 
        AddingPrintersByNetError, 
        RemovePrinterStart, 
        RemovePrinterRemoving, 
        RemovePrinterSuccess, 
        AddNewPrintersByNetEndStep,
        /// <summary>
        /// PrinterList and DeleteSelectedPrinter reuse the values 0 and 11, so a switch cannot list
        /// both an alias and its target.
        /// </summary>
        PrinterList = AddNewPrinterStep1,
        DeleteSelectedPrinter = RemovePrinterStart
    }
}
