/*
 * Hosts a Windows Forms editor inside a WPF user control and publishes it through
 * MyApplication.C_MobileCrownCommonKey. It also hides the editor's top group box and several of
 * its buttons so that the WPF toolbar is used instead. The constructor mirrors the editor's count
 * text and the Enabled state of its restore, delete and shadow-delete buttons onto matching WPF
 * elements. The WPF click handlers call the editor's own click handlers with the WPF sender and
 * routed arguments, so the editing logic stays inside the editor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Melrorix.Windows;

namespace Melrorix.StartUp.Views.ExtraStyle
{
    /// <summary>
    /// MobileCrownCommonKeyView.xaml 的交互逻辑
    /// </summary>
    public partial class MobileCrownCommonKeyView : UserControl
    {
        public MobileCrownCommonKeyView()
        {
            InitializeComponent();
            MyApplication.C_MobileCrownCommonKey = winEditor;
            winEditor.groupBox_top.Visible = false;
            // Height is zeroed as well as hidden, so the box takes no vertical space in the editor
            // layout.
            winEditor.groupBox_top.Height = 0;
            winEditor.button_Replace.Visible = false;
            winEditor.btn_PreSuf.Visible = false;
            winEditor.btn_Url.Visible = false;


            // 影响编辑数计算控件显示
            winEditor.lbCount.TextChanged += LbCount_TextChanged;
            // 影响撤销按钮显示
            winEditor.button_restore.EnabledChanged += (object sender, EventArgs e) =>
            {
                // The WPF button is set only when the editor raises EnabledChanged, so it follows
                // each later change of the editor button's Enabled state.
                btRestore.IsEnabled = this.winEditor.button_restore.Enabled;
            };
            // 影响删词菜单按钮显示
            winEditor.button_delete.EnabledChanged += (object sender, EventArgs e) =>
            {
                btDelete.IsEnabled = this.winEditor.button_delete.Enabled;
            };
            winEditor.btShadowDelete.EnabledChanged += (object sender, EventArgs e) =>
            {
                btShadowDelete.IsEnabled = this.winEditor.btShadowDelete.Enabled;
            };

        }

        private void LbCount_TextChanged(object sender, EventArgs e)
        {
            this.lbCount.Content = winEditor.lbCount.Text;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            winEditor.button_add_Click(sender, e);
        }

        private void btnShadowDelete_Click(object sender, RoutedEventArgs e)
        {
            winEditor.btShadowDelete_Click(sender, e);
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            winEditor.button_delete_Click(sender, e);
        }

        private void btnRestore_Click(object sender, RoutedEventArgs e)
        {
            winEditor.button_restore_Click(sender, e);
        }

        private void btnColumns_Click(object sender, RoutedEventArgs e)
        {
            // The anchor is the bottom centre of the button in screen coordinates, and the menu is
            // shifted left by half its width so that it sits centred below the button. For a
            // button 80 by 24, the anchor is (40, 24) in button space, and a menu 120 wide starts
            // 60 to the left of that point on screen.
            var position = btColumns.PointToScreen(new Point(btColumns.ActualWidth/2, btColumns.ActualHeight));
            winEditor.contextMenuStrip1.Show(new System.Drawing.Point(((int) position.X) - winEditor.contextMenuStrip1.Width/2, (int) position.Y));
        }

        private void btReplace_Click(object sender, RoutedEventArgs e)
        {
            winEditor.button_Replace_Click(sender, e);
        }
        private void btPreSuf_Click(object sender, RoutedEventArgs e)
        {
            winEditor.btn_PreSuf_Click(sender, e);
        }
        private void btUrl_Click(object sender, RoutedEventArgs e)
        {
            winEditor.btn_Url_Click(sender, e);
        }

        private void btReplaceText_Click(object sender, RoutedEventArgs e)
        {
            // Opens the replace menu 5 units below its button; btnDeleteText_Click does the same
            // for the delete menu.
            replaceMenu.PlacementTarget = this.btReplaceText;
            replaceMenu.Placement = PlacementMode.Bottom;
            replaceMenu.VerticalOffset = 5;
            replaceMenu.IsOpen = true;
        }

        private void btnDeleteText_Click(object sender, RoutedEventArgs e)
        {
            deleteMenu.PlacementTarget = this.btDeleteText;
            deleteMenu.Placement = PlacementMode.Bottom;
            deleteMenu.VerticalOffset = 5;
            deleteMenu.IsOpen = true;
        }
    }
}
