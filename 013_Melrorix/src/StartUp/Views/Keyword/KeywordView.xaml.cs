/*
 * Embeds a shared WinForms keyword editor in a WPF view and gives it a WPF toolbar. The
 * constructor places the editor in the host, hides the editor's own top panel and several buttons,
 * and subscribes to its events. Those events copy the editor's count text and button enabled
 * states into the WPF controls. Each WPF button click is passed on to the matching editor handler,
 * so the editor still does all the work.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melrorix.StartUp.Views.Keyword
{
    /// <summary>
    /// KeywordView.xaml 的交互逻辑
    /// </summary>
    public partial class KeywordView : UserControl
    {
        /// <summary>
        /// The instance is taken from the static MyApplication.C_KeyWord rather than created here.
        /// </summary>
        private Melrorix.Windows.MyControl.MyKeyWord winEditor;
        /// <summary>
        /// The cast throws if DataContext holds any other type, and VM is null when no DataContext
        /// is set.
        /// </summary>
        private KeywordViewModel VM { get { return (KeywordViewModel)this.DataContext; } }
        public KeywordView()
        {
            InitializeComponent();

            winEditor = (Melrorix.Windows.MyControl.MyKeyWord)Melrorix.Windows.MyApplication.C_KeyWord;

            // The editor must be hosted before it is changed or subscribed to below.
            winHost.Child = winEditor;
            // Setting the height to zero as well as hiding the panel stops it from taking layout
            // space.
            winEditor.groupBox_top.Visible = false;
            winEditor.groupBox_top.Height = 0;

            winEditor.button_Replace.Visible = false;
            winEditor.btn_PreSuf.Visible = false;
            winEditor.btn_Price.Visible = false;
            winEditor.btn_Url.Visible = false;

            // These subscriptions keep the WPF label and the Restore and Delete buttons in step
            // with the editor's own controls, which stay hidden or unused.
            winEditor.lbCount.TextChanged += LbCount_TextChanged;
            winEditor.button_restore.EnabledChanged += (sender, e) => {
                this.btRestore.IsEnabled = winEditor.button_restore.Enabled;
            };
            winEditor.button_delete.EnabledChanged += (sender, e) => {
                this.btDelete.IsEnabled = winEditor.button_delete.Enabled;
            };

            winEditor.TraceUrlClicked += WinEditor_TraceUrlClicked;
        }

        private void WinEditor_TraceUrlClicked(object sender, EventArgs e)
        {
            // The view model's handler is called with null sender and arguments.
            VM.rbMenu_TabTraceUrlEvent(null, null);
        }

        private void LbCount_TextChanged(object sender, EventArgs e)
        {
            this.lbCount.Content = winEditor.lbCount.Text;
        }

        private void btAdd_Click(object sender, RoutedEventArgs e)
        {
            this.winEditor.button_add_Click(sender, e);
        }

        private void btDelete_Click(object sender, RoutedEventArgs e)
        {
            // Delete does not act at once. It opens a menu below the button, offset 5 units down,
            // and the menu items call the handlers below.
            this.importMenu.PlacementTarget = this.btDelete;
            this.importMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.importMenu.VerticalOffset = 5;
            this.importMenu.IsOpen = true;
        }

        private void btDelete2_Click(object sender, RoutedEventArgs e)
        {
            // The menu index sent is 0 here and 1 in the next handler, so the editor sees which
            // item was chosen.
            this.winEditor.button_delete_MenuClicked(sender, new Melrorix.MyControl.MenuClickedEventArgs(0));
        }

        private void btDeleteRecommit_Click(object sender, RoutedEventArgs e)
        {
            this.winEditor.button_delete_MenuClicked(sender, new Melrorix.MyControl.MenuClickedEventArgs(1));
        }

        private void btAdds_Click(object sender, RoutedEventArgs e)
        {
            // This handler passes null event arguments to the editor.
            this.winEditor.button_adds_Click(sender, null);
        }

        private void btRestore_Click(object sender, RoutedEventArgs e)
        {
            this.winEditor.button_restore_Click(sender, e);
        }

        private void btPopulize_Click(object sender, RoutedEventArgs e)
        {
            this.winEditor.btPopualize_Click(sender, e);
        }

        private void btExport_Click(object sender, RoutedEventArgs e)
        {
            this.winEditor.btExport_click(sender, e);
        }

        private void btColumns_Click(object sender, RoutedEventArgs e)
        {
            // The point is the bottom centre of the button in screen coordinates. With a button 80
            // by 24 and a menu 120 wide, the point starts at (40, 24), and the menu's left edge is
            // moved 60 to the left so it sits centred under the button.
            var btPoint = this.btColumns.PointToScreen(new Point(this.btColumns.ActualWidth/2, this.btColumns.ActualHeight));
            this.winEditor.contextMenuStrip1.Show(new System.Drawing.Point((int)btPoint.X - this.winEditor.contextMenuStrip1.Width/2, (int)btPoint.Y));
        }

        private void btReplace_Click(object sender, RoutedEventArgs e)
        {
            this.winEditor.button_Replace_Click(sender, e);
        }

        private void btPreSuf_Click(object sender, RoutedEventArgs e)
        {
            this.winEditor.btn_PreSuf_Click(sender, e);
        }

        private void btPrice_Click(object sender, RoutedEventArgs e)
        {
            this.winEditor.btn_Price_Click(sender, e);
        }

        private void btUrl_Click(object sender, RoutedEventArgs e)
        {
            this.winEditor.btn_Url_Click(sender, e);
        }

        private void btReplaceText_Click(object sender, RoutedEventArgs e)
        {
            this.replaceMenu.PlacementTarget = this.btReplaceText;
            this.replaceMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.replaceMenu.VerticalOffset = 5;
            this.replaceMenu.IsOpen = true;
        }
    }
}
