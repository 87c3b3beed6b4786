/*
 * Code-behind for a list control built around a data grid. It links the grid to a separate scroll
 * bar, forwards the control's mouse moves to the grid, and opens popups and context menus anchored
 * below the buttons that trigger them. The column menu is filled from the grid by
 * EditorColumnSetter on the first click and then reused. Clicking an icon shows a popup with that
 * icon's tooltip text.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core.Editor;
using Melrorix.StartUp.Models;



namespace Melrorix.StartUp.Views.PicSet
{
    /// <summary>
    /// ListView.xaml 的交互逻辑
    /// </summary>
    public partial class ListView : UserControl
    {
        private ListViewModel VM
        {
            get { return (ListViewModel) DataContext; }
        }

        public ListView()
        {
            InitializeComponent();
            DGList.ScrollBar = DGScrollBar;
            // Attaching in the preview (tunnelling) phase lets the grid's handler see mouse moves
            // anywhere over the control before child elements handle them.
            PreviewMouseMove += DGList.ParentControlPreviewMouseMove;
        }
        private void btColumns_Click(object sender, RoutedEventArgs e)
        {
            // An empty menu means it has not been built yet, so later clicks skip the rebuild and
            // reopen the same items.
            if (cmColumns.Items.Count == 0)
            {
                EditorColumnSetter.InitContextMenuStrip(DGList, cmColumns);
                cmColumns.PlacementTarget = (UIElement)sender;
                cmColumns.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                cmColumns.VerticalOffset = 0;
            }
            cmColumns.IsOpen = true;
        }

        private void TSMI_SelectAll_Click(object sender, RoutedEventArgs e)
        {
            if (DGList.Items.Count > 0)
            {
                DGList.SelectAll();
            }
        }

        private void Part_Icon_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Closing first means the popup is opened again against the new icon when it is
            // already showing for another one.
            popupInfo.IsOpen = false;
            Image img = (Image)sender;
            popupInfo.PlacementTarget = img;
            // An icon without a tooltip shows empty text.
            tbPopup.Text = img.ToolTip == null ? "" : img.ToolTip.ToString();
            popupInfo.IsOpen = true;
        }

        private void btnPopupClose_Click(object sender, RoutedEventArgs e)
        {
            popupInfo.IsOpen = false;
        }

        private void btDelete_Click(object sender, RoutedEventArgs e)
        {
            importMenu3.PlacementTarget = btDelete;
            importMenu3.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            importMenu3.VerticalOffset = 0;
            importMenu3.IsOpen = true;
        }

        private void btReplaceText_Click(object sender, RoutedEventArgs e)
        {
            replaceMenu.PlacementTarget = btReplaceText;
            replaceMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            // This menu sits 5 pixels below its button, while the other menus use 0.
            replaceMenu.VerticalOffset = 5;
            replaceMenu.IsOpen = true;
        }
    }
}
