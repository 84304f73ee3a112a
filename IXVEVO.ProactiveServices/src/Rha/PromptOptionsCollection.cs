using System.Collections.Generic;

namespace IXVEVO.ProactiveServices.Rha
{
    /// <summary>
    /// The options offered to the user by a prompt, in one language.
    /// </summary>
    public class PromptOptionsCollection : List<PromptOption>
    {
    }
}
