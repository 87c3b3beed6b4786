/*
 * Two plain data holders: an item with a string Tag, and an observable item collection.
 */
using System.Collections.ObjectModel;
using System.Windows;

namespace Melrorix.Controls.Controls
{
    class TaggedItem
    {
        public string Tag { get; set; }
    }

    class ItemContainer
    {
        public ObservableCollection<object> Items { get; set; }
    }
}
