/*
 * Names a list of BELNERELPromptOption items and adds nothing to List.
 */
using System.Collections.Generic;
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar
{
    public class BELNERELPromptOptionCollection : List<BELNERELPromptOption>
    {
        public BELNERELPromptOptionCollection() { }
    }
}
