namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Keeps a list of a printer view model in line with the printer's own list of the same items.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public class ItemsListUpdater<T> : ListUpdater<T, T>
    {
        private readonly ObservableCollection<T> items = new ObservableCollection<T>();

        /// <summary>Gets the list kept.</summary>
        public ObservableCollection<T> Items
        {
            get { return this.items; }
        }

        /// <summary>Brings the list kept in line with the printer's list.</summary>
        /// <param name="newList">The printer's list.</param>
        public void Update(ICollection<T> newList)
        {
            this.Update(this.items, newList);
        }

        public override void Add(ICollection<T> list, T item)
        {
            list.Add(item);
        }

        public override void Remove(ICollection<T> list, T item)
        {
            list.Remove(item);
        }

        public override bool ContainsReverse(ICollection<T> list, T item)
        {
            return list.Contains(item);
        }

        public override bool FindADevice(ICollection<T> list, T item)
        {
            return false;
        }

        public override bool Contains(ICollection<T> list, T item)
        {
            return list.Contains(item);
        }

        public override void AddList(ICollection<T> list, ICollection<T> list2)
        {
            foreach (T item in list2)
            {
                list.Add(item);
            }
        }
    }
}
