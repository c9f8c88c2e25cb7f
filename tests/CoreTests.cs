/*
 * Checks that SortableObservableCollection.Sort puts equal values that sit apart in ascending
 * order: 1, 0, 2, 0, 2 becomes 0, 0, 1, 2, 2.
 */
using System.ComponentModel;
using System.Linq;
using Wpf.Core;
using Xunit;

namespace Wpf.Tests
{
    public class CoreTests
    {
        [Fact]
        public void Sort_WithEqualValuesAtSeveralPlaces_PutsEveryItemInOrder()
        {
            SortableObservableCollection<int> list = new SortableObservableCollection<int>(new[] { 1, 0, 2, 0, 2 });

            list.Sort(i => i, ListSortDirection.Ascending);
            Assert.Equal(new[] { 0, 0, 1, 2, 2 }, list.ToArray());
        }
    }
}
