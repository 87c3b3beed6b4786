/*
 * Code-behind for a plan list control: the constructor wires the data grid to a separate scroll
 * bar and control-wide mouse moves, and the button handlers open a column menu or a replace menu
 * below their buttons, or close an info popup.
 */
using Melrorix.StartUp.Core.Editor;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Melrorix.StartUp.Views.Plan
{
    /// <summary>
    /// ListView.xaml 的交互逻辑
    /// </summary>
    public partial class ListView : UserControl
    {
        public ListView()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which is when both named elements exist.
            DGList.ScrollBar = DGScrollBar;
            // Preview mouse moves anywhere over this control reach the grid's handler.
            this.PreviewMouseMove += DGList.ParentControlPreviewMouseMove;
        }

        private void btColumns_Click(object sender, RoutedEventArgs e)
        {
            // The menu is filled and placed only on the first click; later clicks reopen the same
            // items.
            if (cmColumns.Items.Count == 0)
            {
                EditorColumnSetter.InitContextMenuStrip(DGList, cmColumns);
                cmColumns.PlacementTarget = (Button)sender;
                cmColumns.Placement = PlacementMode.Bottom;//显示在按钮下方
                cmColumns.VerticalOffset = 0;
            }
            cmColumns.IsOpen = true;
        }
        private void btnPopupClose_Click(object sender, RoutedEventArgs e)
        {
            popupInfo.IsOpen = false;
        }
        private void btReplace_Click(object sender, RoutedEventArgs e)
        {
            // Anchors to btReplace directly rather than to the sender.
            importMenu3.PlacementTarget = (Button)btReplace;
            importMenu3.Placement = PlacementMode.Bottom;//显示在按钮下方
            importMenu3.VerticalOffset = 0;
            importMenu3.IsOpen = true;
        }
    }
}
