/*
 * Wizard kinds, numbered from Report as 0 through Upgrade as 3.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Vm
{
    public enum WizardType : int
    {
        Report = 0, Alignment, Cleaning, Upgrade
    }
}
