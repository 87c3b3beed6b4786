/*
 * Wraps a Windows Forms idea editor in a WPF user control for the PC tab and routes WPF buttons to
 * it. The constructor stores the editor on Windows.MyApplication and hides the editor's operation
 * group and its replace, prefix/suffix and URL buttons. It also mirrors the editor's count text
 * and the delete, shadow-delete and restore enabled states onto WPF controls. The click handlers
 * delegate to the editor, except the two text buttons, which open WPF menus.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Melrorix.StartUp.Views.SuperCrown
{
    /// <summary>
    /// PcSuperCrownIdeaView.xaml 的交互逻辑
    /// </summary>
    public partial class PcSuperCrownIdeaView : UserControl
    {
        public PcSuperCrownIdeaView()
        {
            InitializeComponent();
            // Each new view replaces C_PCSuperCrownidea, so other code sees only the most recently
            // built editor.
            Windows.MyApplication.C_PCSuperCrownidea = winEditor;

            // Hides the editor's operation panel and sets its height to 0, then hides the three
            // buttons. Their actions remain available through btReplace_Click, btPreSuf_Click and
            // btUrl_Click below.
            winEditor.groupBox_operation.Visible = false;
            winEditor.groupBox_operation.Height = 0;
            winEditor.btReplace.Visible = false;
            winEditor.btPreSuf.Visible = false;
            winEditor.btUrl.Visible = false;
            winEditor.lbCount.TextChanged += LbCount_TextChanged;
            // Mirrors enabled state only on change events; the WPF buttons stay as declared in
            // XAML until the editor first changes these buttons.
            winEditor.btDel.EnabledChanged += (sender,e) =>
            {
                btDelete.IsEnabled = winEditor.btDel.Enabled;
            };
            winEditor.btDeleteShadow.EnabledChanged += (sender, e) =>
            {
                btShadowDelete.IsEnabled = winEditor.btDeleteShadow.Enabled;
            };
            winEditor.btRestore.EnabledChanged += (sender, e) =>
            {
                btRestore.IsEnabled = winEditor.btRestore.Enabled;
            };
        }

        private void LbCount_TextChanged(object sender, System.EventArgs e)
        {
            lbCount.Content = winEditor.lbCount.Text;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            winEditor.btAdd_Click(sender, e);
        }
        private void btnShadowDelete_Click(object sender, RoutedEventArgs e)
        {
            // The WPF shadow-delete button forwards here to the editor's btDeleteShadow_Click.
            winEditor.btDeleteShadow_Click(sender, e);
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            winEditor.btDel_Click(sender, e);
        }

        private void btnRestore_Click(object sender, RoutedEventArgs e)
        {
            winEditor.btRestore_Click(sender, e);
        }

        private void btnColumns_Click(object sender, RoutedEventArgs e)
        {
            // Finds the button's bottom-centre on screen and subtracts half the menu width so the
            // Windows Forms menu is centred under it. For example, (600, 400) with a 100-wide menu
            // shows at (550, 400); the casts drop any fractional part.
            var point = btColumns.PointToScreen(new Point(btColumns.ActualWidth / 2, btColumns.ActualHeight));
            winEditor.contextMenuStrip1.Show(new System.Drawing.Point((int)point.X - winEditor.contextMenuStrip1.Width / 2, (int)point.Y));
        }

        private void btReplace_Click(object sender, RoutedEventArgs e)
        {
            winEditor.btReplace_Click(sender, e);
        }

        private void btPreSuf_Click(object sender, RoutedEventArgs e)
        {
            winEditor.btPreSuf_Click(sender, e);
        }

        private void btUrl_Click(object sender, RoutedEventArgs e)
        {
            winEditor.btUrl_Click(sender, e);
        }

        private void btReplaceText_Click(object sender, RoutedEventArgs e)
        {
            // Anchors the WPF replace menu below this button with a 5-unit gap and opens it.
            replaceMenu.PlacementTarget = btReplaceText;
            replaceMenu.Placement = PlacementMode.Bottom;
            replaceMenu.VerticalOffset = 5;
            replaceMenu.IsOpen = true;
        }

        private void btnDeleteText_Click(object sender, RoutedEventArgs e)
        {
            // Same placement as the replace menu, for the delete-text menu.
            deleteMenu.PlacementTarget = btDeleteText;
            deleteMenu.Placement = PlacementMode.Bottom;
            deleteMenu.VerticalOffset = 5;
            deleteMenu.IsOpen = true;
        }
    }
}
