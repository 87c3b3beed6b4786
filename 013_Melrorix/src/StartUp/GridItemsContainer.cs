/*
 * Wraps an observable collection of untyped items for a grid.
 */
using System.Collections.ObjectModel;

namespace Melrorix.StartUp
{
    class GridItemsContainer
    {
        public ObservableCollection<object> Items { get; set; }
    }
}
