/*
 * Holds a prompt option as a name and value pair, either given directly or copied from a
 * PromptOption.
 */
using IXVEVO.ProactiveServices.Rha;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar
{
    public class BELNERELPromptOption
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public BELNERELPromptOption(string optionName, string optionValue)
        {
            Name = optionName;
            Value = optionValue;
        }
        public BELNERELPromptOption():this(string.Empty,string.Empty){}
        /// <summary>
        /// A null option gives null Name and Value, not the empty strings the parameterless
        /// constructor sets.
        /// </summary>
        public BELNERELPromptOption(PromptOption option):this(option==null?null:option.Name,option==null?null:option.Value){}
    }
}
