/*
 * Embeds a Windows Forms idea editor, winEditor, in a WPF user control and runs it from WPF
 * buttons. The constructor publishes the editor to Windows.MyApplication and hides the editor's
 * own operation group and some of its buttons. It also ties the editor's count label and button
 * enabled states to WPF controls. Each click handler hands off to the matching editor handler, so
 * the editor keeps the logic and the WPF controls only front it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Melrorix.StartUp.Views.SuperCrown
{
    /// <summary>
    /// MobileSuperCrownIdeaView.xaml 的交互逻辑
    /// </summary>
    public partial class MobileSuperCrownIdeaView : UserControl
    {
        public MobileSuperCrownIdeaView()
        {
            InitializeComponent();
            // Every construction overwrites C_MobileSuperCrownidea, so code that reads it reaches
            // the editor of the most recently built view.
            Windows.MyApplication.C_MobileSuperCrownidea = winEditor;

            // The editor's operation panel is hidden and its height set to 0. Its replace,
            // prefix/suffix and URL buttons are hidden too, but those actions stay reachable
            // through the WPF click handlers further down.
            winEditor.groupBox_operation.Visible = false;
            winEditor.groupBox_operation.Height = 0;
            winEditor.btReplace.Visible = false;
            winEditor.btPreSuf.Visible = false;
            winEditor.btUrl.Visible = false;
            // Keeps the WPF count label in step with the editor's label on each text change.
            winEditor.lbCount.TextChanged += LbCount_TextChanged;
            // Enabled state is copied only when it changes, so each WPF button keeps its XAML
            // state until the editor first toggles the matching button.
            winEditor.btDel.EnabledChanged += (sender,e)=> { btDelete.IsEnabled = winEditor.btDel.Enabled; };
            winEditor.btDeleteShadow.EnabledChanged += (sender, e) => { btShadow.IsEnabled = winEditor.btDeleteShadow.Enabled; };
            winEditor.btRestore.EnabledChanged += (sender, e) => { btRestore.IsEnabled = winEditor.btRestore.Enabled; };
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
            winEditor.btDeleleShadow_Click(sender, e);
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
            // Takes the button's bottom-centre in screen coordinates. It then shifts left by half
            // the menu width so the Windows Forms menu sits centred under the button; e.g.
            // bottom-centre (540, 330) and menu width 120 give (480, 330).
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
            // Opens the WPF replace menu just below this button, offset 5 units down.
            replaceMenu.PlacementTarget = btReplaceText;
            replaceMenu.Placement = PlacementMode.Bottom;
            replaceMenu.VerticalOffset = 5;
            replaceMenu.IsOpen = true;
        }

        private void btnDeleteText_Click(object sender, RoutedEventArgs e)
        {
            // Same placement as the replace menu, anchored on the delete-text button.
            deleteMenu.PlacementTarget = btDeleteText;
            deleteMenu.Placement = PlacementMode.Bottom;
            deleteMenu.VerticalOffset = 5;
            deleteMenu.IsOpen = true;
        }
    }
}
