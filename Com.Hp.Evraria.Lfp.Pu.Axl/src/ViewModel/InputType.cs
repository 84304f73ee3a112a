/*
 * Two-value enum: InputText is 0 and MultipleSelection is 1.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    public enum InputType : int
    {
        InputText, MultipleSelection
    }
}
