/*
 * A list of statements that stamps each added item with sequence id 10000 plus Count times 10000,
 * giving 10000, 20000, 30000. Add hides List.Add, so Insert, AddRange or a List<Statement>
 * reference skip the numbering. A statement's sequence id can be set only inside this assembly.
 */
using System;
using System.Collections.Generic;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    public class StatementsCollection: List<Statement>
    {
        private int sequenceBase;
        private UInt16 sequenceIncrement;

        internal StatementsCollection()
        {
            sequenceBase = 10000;
            sequenceIncrement = 10000;
        }

        public new void Add(Statement item)
        {
            int id = sequenceBase + Count * sequenceIncrement;
            item.SetSequenceId(id);
            base.Add(item);
        }
    }

    public abstract class Statement
    {
        private int sequenceId;

        public int SequenceId
        {
            get
            {
                return sequenceId;
            }
        }

        internal void SetSequenceId(int value)
        {
            this.sequenceId = value;
        }

        protected Statement()
        {
        }
    }
}
