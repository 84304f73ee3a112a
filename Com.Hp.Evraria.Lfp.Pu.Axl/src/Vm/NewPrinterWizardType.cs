/*
 * Chooses between adding and deleting a printer; Add is zero and default.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Vm
{
    public enum NewPrinterWizardType : int
    {
        Add = 0, Delete
    }
}
