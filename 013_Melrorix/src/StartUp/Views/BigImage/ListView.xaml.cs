/*
 * Code-behind for a user control built around the grid DGList. It hands the grid its scroll bar
 * and passes the control's preview mouse-move events to a handler on the grid. Toolbar clicks open
 * context menus and an information popup under the button or image that was clicked.
 */
using System.Windows.Controls;
using RENNOTIA.Common;
using System.Windows;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core.Editor;
using Melrorix.Controls;
using Melrorix.MyControl;

namespace Melrorix.StartUp.Views.BigImage
{
    /// <summary>
    /// ListView.xaml 的交互逻辑
    /// </summary>
    public partial class ListView : UserControl
    {
        private ListViewModel VM
        {
            // Casts DataContext again on every read, so a DataContext of another type makes this
            // getter throw InvalidCastException.
            get { return (ListViewModel)DataContext; }
        }


        public ListView()
        {
            InitializeComponent();
            // Runs after InitializeComponent because DGList and DGScrollBar exist only once the
            // XAML has been loaded.
            DGList.ScrollBar = DGScrollBar;
            this.PreviewMouseMove += DGList.ParentControlPreviewMouseMove;
        }

        private void btColumns_Click(object sender, RoutedEventArgs e)
        {
            // The column menu is filled and placed only on the first click, while it is still
            // empty; later clicks reopen the same items.
            if (cmColumns.Items.Count == 0)
            {
                EditorColumnSetter.InitContextMenuStrip(DGList, cmColumns);
                cmColumns.PlacementTarget = (Button)sender;
                cmColumns.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                cmColumns.VerticalOffset = 0;

            }
            cmColumns.IsOpen = true;
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void TSMI_SelectAll_Click(object sender, RoutedEventArgs e)
        {
            // Select-all is skipped when the grid has no rows.
            if (DGList.Items.Count > 0)
            {
                DGList.SelectAll();
            }

        }


        private void Part_Icon_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Closing before moving and reopening makes a popup that is already open for another
            // image show up against the image just clicked.
            popupInfo.IsOpen = false;
            System.Windows.Controls.Image image = (System.Windows.Controls.Image)sender;
            popupInfo.PlacementTarget = image;
            // An image with no tooltip shows empty text instead of throwing on ToString.
            tbPopup.Text = image.ToolTip == null ? "" : image.ToolTip.ToString();
            popupInfo.IsOpen = true;
        }

        /// <summary>
        /// 关闭提示气泡
        /// </summary>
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
            // Unlike the delete menu, this one opens 5 pixels below its button.
            replaceMenu.VerticalOffset = 5;
            replaceMenu.IsOpen = true;
        }
    }
}
