/*
 * A list of actions that stamps each item added through Add with a sequence id of sequenceBase
 * plus Count. With base 100 the ids are 100, 101, 102.
 */
using System.Collections.Generic;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    public class ActionsCollection : List<Action>
    {
        private int sequenceBase;
        private ushort sequenceIncrement;

        internal ActionsCollection(int sequenceBase)
        {
            this.sequenceBase = sequenceBase;
            sequenceIncrement = 1;
        }

        /// <summary>
        /// Hides rather than overrides List.Add, so items added through a List&lt;Action&gt;
        /// reference, Insert or AddRange get no sequence id.
        /// </summary>
        public new void Add(Action item)
        {
            int id = sequenceBase + Count * sequenceIncrement;
            item.SetSequenceId(id);
            base.Add(item);
        }
    }
}
