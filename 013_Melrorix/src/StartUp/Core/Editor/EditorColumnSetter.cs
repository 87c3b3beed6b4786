using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Melrorix.StartUp.Core.Editor
{
    /// <summary>
    /// Fills a grid's column menu: one checkable item per titled column that shows or hides it.
    /// </summary>
    public static class EditorColumnSetter
    {
        public static void InitContextMenuStrip(DataGrid grid, ContextMenu menu)
        {
            menu.Items.Clear();
            foreach (var column in grid.Columns)
            {
                var header = column.Header as string;
                if (string.IsNullOrEmpty(header))
                    continue;
                var item = new MenuItem { Header = header, IsCheckable = true, IsChecked = column.Visibility == Visibility.Visible };
                var col = column;
                item.Click += (sender, args) =>
                {
                    // The grid keeps at least one column.
                    if (!item.IsChecked && grid.Columns.Count(c => c.Visibility == Visibility.Visible) <= 1)
                    {
                        item.IsChecked = true;
                        return;
                    }
                    col.Visibility = item.IsChecked ? Visibility.Visible : Visibility.Collapsed;
                };
                menu.Items.Add(item);
            }
        }
    }
}
