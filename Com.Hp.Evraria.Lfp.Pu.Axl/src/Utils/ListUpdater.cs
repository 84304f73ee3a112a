namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Brings a list of T1 in line with a newer list of T2: the items that the new list no longer
    /// holds are removed and the new ones are added, so the kept items stay the same objects.
    /// </summary>
    /// <typeparam name="T1">The type of the items of the list updated.</typeparam>
    /// <typeparam name="T2">The type of the items of the new list.</typeparam>
    public abstract class ListUpdater<T1, T2>
    {
        public abstract void Add(ICollection<T1> list, T2 item);

        public abstract void Remove(ICollection<T1> list, T1 item);

        public abstract bool ContainsReverse(ICollection<T2> list, T1 item);

        public abstract bool FindADevice(ICollection<T1> list, T2 item);

        public abstract bool Contains(ICollection<T1> list, T2 item);

        public abstract void AddList(ICollection<T1> list, ICollection<T2> list2);

        /// <summary>
        /// Updates the list from the new list.
        /// </summary>
        /// <param name="list">The list updated.</param>
        /// <param name="newList">The new list.</param>
        public void Update(ICollection<T1> list, ICollection<T2> newList)
        {
            if ((list == null) || (newList == null))
            {
                return;
            }

            if (list.Count == 0)
            {
                this.AddList(list, newList);
                return;
            }

            foreach (T1 item in list.ToList())
            {
                if (!this.ContainsReverse(newList, item))
                {
                    this.Remove(list, item);
                }
            }

            foreach (T2 item in newList)
            {
                if (!this.Contains(list, item) && !this.FindADevice(list, item))
                {
                    this.Add(list, item);
                }
            }
        }
    }
}
