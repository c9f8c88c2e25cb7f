using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Wpf.Core
{
    /// <summary>
    /// Sorts in place with Move, so bound views get move notifications rather than a reset.
    /// </summary>
    public class SortableObservableCollection<T> : ObservableCollection<T>
    {
        public SortableObservableCollection() : base()
        {       
        }

        public SortableObservableCollection(System.Collections.Generic.List<T> list) : base(list)
        {
        }

        public SortableObservableCollection(IEnumerable<T> collection) : base(collection)
        {
        }

        /// <summary>
        /// A direction outside Ascending and Descending leaves the order unchanged.
        /// </summary>
        public void Sort<TKey>(Func<T, TKey> keySelector, ListSortDirection direction)
        {
            switch (direction)
            {
                case ListSortDirection.Ascending:
                    {
                        ApplySort(this.Items.OrderBy(keySelector));
                        break;
                    }
                case ListSortDirection.Descending:
                    {
                        ApplySort(this.Items.OrderByDescending(keySelector));
                        break;
                    }
            }
        }

        public void Sort<TKey>(Func<T, TKey> keySelector, IComparer<TKey> comparer)
        {
            ApplySort(this.Items.OrderBy(keySelector, comparer));
        }

        private void ApplySort(IEnumerable<T> sortedItems)
        {
            // Snapshot the target order before Items start moving.
            var sortedItemsList = sortedItems.ToList();

            for (int i = 0; i < sortedItemsList.Count; i++)
            {
                // After each step the front holds sorted items: [c,a,b] sorted [a,b,c] moves a
                // 1→0, b 2→1, c stays. The item is looked for behind the sorted front, so an equal
                // item already placed there is not moved again.
                int from = i;
                while (!Equals(this[from], sortedItemsList[i])) from++;
                Move(from, i);
            }
        }

    }

}
