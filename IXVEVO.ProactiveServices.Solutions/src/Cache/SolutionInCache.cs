/*
 * Pairs a solution id with a collection id and defines equality by the solution id alone, so lists
 * that use Contains treat two objects with the same id as one entry.
 */
using System;

namespace IXVEVO.ProactiveServices.Solutions.Cache
{
    public class SolutionInCache
    {
        private string m_solutionId;
        private string m_collectionId;

        public string SolutionId
        {
            get
            {
                return m_solutionId;
            }
            set
            {
                m_solutionId = value;
            }
        }

        public string CollectionId
        {
            get
            {
                return m_collectionId;
            }
            set
            {
                m_collectionId = value;
            }
        }

        #region Overrides of System.Object

        public override bool Equals(object obj)
        {
            bool ret = false;

            if (obj is SolutionInCache)
            {
                // CollectionId takes no part, so {SolutionId a, CollectionId 1} equals {SolutionId
                // a, CollectionId 2}.
                ret = this.SolutionId.Equals(((SolutionInCache) obj).SolutionId);
            }

            return ret;
        }

        public override int GetHashCode()
        {
            // Hash is by SolutionId, matching Equals, so hashed collections treat equal ids as the
            // same key.
            return m_solutionId == null ? 0 : m_solutionId.GetHashCode();
        }

        #endregion
    }
}
