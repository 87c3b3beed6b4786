/*
 * Code-behind for a WPF user control. Three click handlers open drop-down menus under their
 * buttons. Two expander handlers fold the first grid column to a 10-pixel strip and restore it,
 * using CustomWidth to carry the width from collapse to expand.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melrorix.StartUp.Views.Search {
    /// <summary>
    /// SearchPromotionView.xaml 的交互逻辑
    /// </summary>
    public partial class SearchPromotionView : UserControl {
        public ColumnDefinition CustomWidth {
            get; set;
        }
        /// <summary>
        /// CustomWidth starts at 260, so expanding before any collapse restores a 260-pixel column.
        /// </summary>
        public SearchPromotionView() {
            CustomWidth = new ColumnDefinition();
            CustomWidth.Width = new GridLength(260);
            InitializeComponent();
        }

        private void btnDownload_Click(object sender, RoutedEventArgs e) {
            // The menu opens below its anchor, raised 5 pixels so it overlaps the button edge.
            downloadMenu.PlacementTarget = btnDownloadIncrement;
            downloadMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            downloadMenu.VerticalOffset = -5;
            downloadMenu.IsOpen = true;
        }

        private void btnImport_Click(object sender, RoutedEventArgs e) {
            importMenu.PlacementTarget = btnImport;
            importMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            importMenu.VerticalOffset = -5;
            importMenu.IsOpen = true;
        }

        private void btnExport_Click(object sender, RoutedEventArgs e) {
            exportMenu.PlacementTarget = btnExport;
            exportMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            exportMenu.VerticalOffset = -5;
            exportMenu.IsOpen = true;
        }

        private void Expender_Collapsed(object sender, RoutedEventArgs e) {
            if (gridcolumn0 != null) {
                // The current width is saved before shrinking so that expanding restores a width
                // the user resized, for example 320.
                CustomWidth.Width = gridcolumn0.Width;
                gridcolumn0.MinWidth = 10;
                gridcolumn0.MaxWidth = 10;
                gridcolumn0.Width = new GridLength(10);
            }

        }

        private void Expender_Expended(object sender, RoutedEventArgs e)
        {
            if (gridcolumn0 != null)
            {
                // The bounds are reset before the width is restored, since the 10-pixel maximum
                // would otherwise clamp it.
                gridcolumn0.MinWidth = 260;
                gridcolumn0.MaxWidth = 400;
                
                gridcolumn0.Width = CustomWidth.Width;
            }
        }
    }
}
