/*
 * Embeds a WinForms editor obtained from MyApplication.C_Idea inside a WPF view through a
 * WindowsFormsHost, and makes the WPF toolbar drive it. The constructor hides some of the editor's
 * own buttons and its top group box, then subscribes to editor events so the count label and the
 * enabled state of the restore, delete and shadow-delete buttons are copied onto their WPF
 * counterparts. Most click handlers forward directly to the editor's public handlers. Export,
 * replace and delete-text buttons instead open WPF popup menus below themselves.
 */
using Melrorix.Present;
using Melrorix.Windows;
using Melrorix.Windows.MyControl;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Melrorix.MyControl;
using WinForm = System.Windows.Forms;

namespace Melrorix.StartUp.Views.Idea
{
    /// <summary>
    /// IdeaView.xaml 的交互逻辑
    /// </summary>
    public partial class IdeaView : UserControl
    {
        
        /// <summary>
        /// Taken from MyApplication.C_Idea rather than constructed here; every forwarded click and
        /// mirrored state goes through this instance.
        /// </summary>
        private MyIdea winEditor;
        public IdeaView()
        {
            InitializeComponent();
            winEditor = MyApplication.C_Idea;

            // Runs after InitializeComponent because winHost only exists once the XAML has been
            // loaded.
            this.winHost.Child = winEditor;

            // Setting the height to zero as well as hiding the box keeps it from taking layout
            // space; its actions are reached through the WPF buttons instead.
            this.winEditor.groupBox_top.Visible = false;
            this.winEditor.groupBox_top.Height = 0;
            this.winEditor.button_Replace.Visible = false;
            this.winEditor.btn_PreSuf.Visible = false;
            this.winEditor.btn_Url.Visible = false;
            // The WPF count label is refreshed only when the editor's label text changes, so both
            // always show the same text.
            this.winEditor.lbCount.TextChanged += LbCount_TextChanged;
            // This and the two handlers below mirror state only when it changes; each WPF button
            // follows its WinForms twin's Enabled value.
            this.winEditor.button_restore.EnabledChanged += (sender, e) => {
                this.btRestore.IsEnabled = winEditor.button_restore.Enabled;
            }; 
            this.winEditor.button_delete.EnabledChanged += (sender, e) => {
                this.btDelete.IsEnabled = winEditor.button_delete.Enabled;
            };
            this.winEditor.btDeleteShadow.EnabledChanged += (sender, e) => {
                this.btShadowDelete.IsEnabled = winEditor.btDeleteShadow.Enabled;
            };
        }

        private void LbCount_TextChanged(object sender, EventArgs e)
        {
            this.lbCount.Content = winEditor.lbCount.Text;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // The WPF sender and RoutedEventArgs are passed on as the editor handler's EventArgs
            // argument.
            winEditor.button_add_Click(sender, e);
           
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            winEditor.button_delete_Click(sender, e);
        }
        private void btnShadowDelete_Click(object sender, RoutedEventArgs e)
        {
            winEditor.btDeleteShadow_Click(sender, e);
        }
        private void btnAdds_Click(object sender, RoutedEventArgs e)
        {
            winEditor.button_adds_Click(sender, e);
        }
        private void btnRestore_Click(object sender, RoutedEventArgs e)
        {
            winEditor.button_restore_Click(sender, e);
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            // Opens the export popup 5 units below the export button; the menu items call the two
            // export handlers below.
            this.exportMenu.PlacementTarget = this.btExport;
            this.exportMenu.Placement = PlacementMode.Bottom;
            this.exportMenu.VerticalOffset = 5;
            this.exportMenu.IsOpen = true;
        }


        private void btnExport2_Click(object sender, RoutedEventArgs e)
        {
            // Index 0 selects the plain export and index 1 the shadow export in the editor's menu
            // handler.
            winEditor.btn_Export_MenuClicked(sender, new MenuClickedEventArgs(0));
        }
        private void btnExportShadow_Click(object sender, RoutedEventArgs e)
        {
            winEditor.btn_Export_MenuClicked(sender, new MenuClickedEventArgs(1));
        }
      

        private void btnColumns_Click(object sender, RoutedEventArgs e)
        {
            
            // Screen point at the bottom-centre of the columns button; e.g. left edge 100, width
            // 80, gives X 140, and a 200-wide menu is then shown from X 40, centred under the
            // button.
            var point = btColumns.PointToScreen(new System.Windows.Point(this.btColumns.ActualWidth / 2, this.btColumns.ActualHeight));
            winEditor.contextMenuStrip1.Show(new System.Drawing.Point((int)point.X - winEditor.contextMenuStrip1.Width / 2, (int)point.Y));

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
            // Same popup placement as the export menu, used for the replace options.
            this.replaceMenu.PlacementTarget = this.btReplaceText;
            this.replaceMenu.Placement = PlacementMode.Bottom;
            this.replaceMenu.VerticalOffset = 5;
            this.replaceMenu.IsOpen = true;
        }

        private void btnDeleteText_Click(object sender, RoutedEventArgs e)
        {
            // Same popup placement again, used for the delete-text options.
            this.deleteMenu.PlacementTarget = this.btDeleteText;
            this.deleteMenu.Placement = PlacementMode.Bottom;
            this.deleteMenu.VerticalOffset = 5;
            this.deleteMenu.IsOpen = true;
        }

    }
}
