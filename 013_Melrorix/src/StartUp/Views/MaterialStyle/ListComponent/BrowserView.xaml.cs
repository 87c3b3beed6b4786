/*
 * Embeds the shared list editor control from MyApplication.C_ListComponent in the WPF host winHost
 * and hides its top group and its replace, prefix/suffix and URL buttons. The constructor mirrors
 * the editor's count text and the enabled state of three of its buttons onto the WPF controls.
 * Click handlers pass WPF button clicks to the editor's own handlers. The columns and text buttons
 * open menus placed below the button that was clicked.
 */
using Melrorix.StartUp.Messages;
using Melrorix.Windows;
using System.Windows;
using System.Windows.Controls;

namespace Melrorix.StartUp.Views.MaterialStyle.ListComponent
{
    /// <summary>
    /// ListComponentView.xaml 的交互逻辑
    /// </summary>
    public partial class ListComponentView : UserControl
    {
        private ListComponentWindow winEditor;
        public ListComponentView()
        {
            InitializeComponent();

            // The cast throws if the stored control is not a ListComponentWindow. The same
            // instance is then placed in the host and stored back.
            winEditor = (ListComponentWindow)MyApplication.C_ListComponent;
            winHost.Child = winEditor;
            MyApplication.C_ListComponent = winEditor;
            // Setting the height to zero as well as hiding the group keeps it from taking up space
            // in the embedded editor.
            winEditor.groupBox_top.Visible = false;
            winEditor.groupBox_top.Height = 0;
            winEditor.button_Replace.Visible = false;
            winEditor.btn_PreSuf.Visible = false;
            winEditor.btn_Url.Visible = false;
            // The WPF count label copies the editor's text only when it changes, so it stays at
            // its XAML value until the first change.
            winEditor.lbCount.TextChanged += LbCount_TextChanged;
            // Only changes are forwarded, so each WPF button keeps its XAML enabled state until
            // the matching editor button's Enabled value changes.
            winEditor.button_restore.EnabledChanged += (sender, e) => { btRestore.IsEnabled = winEditor.button_restore.Enabled; };
            winEditor.button_delete.EnabledChanged += (sender, e) => { this.btDelete.IsEnabled = winEditor.button_delete.Enabled; };
            winEditor.btShadowDelete.EnabledChanged += (sender, e) => { this.btShadowDelete.IsEnabled = winEditor.btShadowDelete.Enabled; };
        }

        private void LbCount_TextChanged(object sender, System.EventArgs e)
        {
            // Runs on each change of the editor label's text and copies it to the WPF label.
            lbCount.Content = winEditor.lbCount.Text;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // The WPF sender and RoutedEventArgs are passed on unchanged to the editor's handler,
            // which takes them as a plain sender and EventArgs.
            winEditor.btAdd_Click(sender, e);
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
            // Takes the bottom-centre point of the button in screen coordinates, so the menu opens
            // just below the button.
            var position = btColumns.PointToScreen(new System.Windows.Point(btColumns.ActualWidth / 2, btColumns.ActualHeight));
            // The menu's left edge is moved back by half its width to centre it. For example, with
            // the button centre at x 500 and a menu 120 wide, the menu's left edge is at 440.
            winEditor.contextMenuStrip1.Show(new System.Drawing.Point((int)(position.X) - winEditor.contextMenuStrip1.Width / 2, (int)position.Y));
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
            // Opens the replace menu 5 units below the button, using WPF popup placement rather
            // than the editor's menus.
            replaceMenu.PlacementTarget = btReplaceText;
            replaceMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            replaceMenu.VerticalOffset = 5;
            replaceMenu.IsOpen = true;
        }

        private void btnDeleteText_Click(object sender, RoutedEventArgs e)
        {
            // Same placement as the replace menu, but for the delete menu under its own button.
            deleteMenu.PlacementTarget = btDeleteText;
            deleteMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            deleteMenu.VerticalOffset = 5;
            deleteMenu.IsOpen = true;
        }


    }
}
