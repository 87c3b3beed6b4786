/*
 * Wraps a Windows Forms editor, taken from MyApplication.C_Extraidea, inside a WPF control by
 * making it the child of winHost. The constructor hides the editor's own top panel and three of
 * its buttons. It then keeps WPF copies in step: lbCount follows the editor's count text, and
 * btRestore and btDelete follow the enabled state of the editor's matching buttons. Each WPF click
 * handler forwards to the editor's own click handler, so the work itself stays inside the editor.
 */
using System;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Messages;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Forms.Integration;
using Melrorix.Windows.MyControl;
using Melrorix.Windows;

namespace Melrorix.StartUp.Views.ExtraStyle
{
    /// <summary>
    /// 计算机 皇冠创意
    /// </summary>
    public partial class ExtraIdeaView : UserControl
    {
        MyExtraidea winEditor;

        public ExtraIdeaView()
        {
            InitializeComponent();

            winEditor = MyApplication.C_Extraidea;
            winHost.Child = winEditor;

            // The panel is hidden and also given zero height, so it loses its space as well as its
            // content.
            winEditor.groupBox_top.Visible =  false;
            winEditor.groupBox_top.Height = 0;
            // These three buttons are hidden only inside the editor; their handlers stay reachable
            // through btReplace_Click, btPreSuf_Click and btUrl_Click below.
            winEditor.button_Replace.Visible = false;
            winEditor.btn_PreSuf.Visible = false;
            winEditor.btn_Url.Visible = false;

            // The text is copied only when it changes, so the WPF label keeps its XAML content
            // until the editor's count first changes.
            winEditor.lbCount.TextChanged += LbCount_TextChanged;
            // Both enabled-state links fire only on change, so the WPF buttons keep their initial
            // state until the editor toggles its own.
            winEditor.button_restore.EnabledChanged += (sender, e) => btRestore.IsEnabled = winEditor.button_restore.Enabled;
            winEditor.button_delete.EnabledChanged += (sender, e) => btDelete.IsEnabled = winEditor.button_delete.Enabled;
        }

        private void LbCount_TextChanged(object sender, EventArgs e)
        {
            lbCount.Content = winEditor.lbCount.Text;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            winEditor.button_add_Click(sender, e);
        }

        private void btnAdds_Click(object sender, RoutedEventArgs e)
        {
            winEditor.button_adds_Click(sender, e);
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
            // The menu is centred under the button: take btColumns' bottom centre in screen
            // coordinates, then shift left by half the menu width. Example: an 80x30 button at
            // screen (460,300) gives pt (500,330); a 120-wide menu then opens at (440,330). The
            // int casts drop fractions.
            Point pt = btColumns.PointToScreen(new Point(btColumns.ActualWidth / 2, btColumns.ActualHeight));
            
            winEditor.contextMenuStrip1.Show(new System.Drawing.Point((int)pt.X - winEditor.contextMenuStrip1.Width / 2, (int)pt.Y));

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
            // Anchors replaceMenu to the bottom edge of btReplaceText with a 5-unit gap and opens
            // it on a normal click.
            replaceMenu.PlacementTarget = btReplaceText;
            replaceMenu.Placement = PlacementMode.Bottom;
            replaceMenu.VerticalOffset = 5;
            replaceMenu.IsOpen = true;
        }
    }
}
