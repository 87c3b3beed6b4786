/*
 * Embeds the shared WinForms plan editor, MyApplication.C_Plan, in the view's winHost and drives
 * it from WPF buttons. The constructor hides the editor's top group box and its replace and
 * prefix/suffix buttons. It then mirrors the editor's count label text and the enabled state of
 * its restore and delete buttons onto the WPF controls. Most click handlers forward straight to
 * the editor's own handlers, passing the WPF sender and event args. The columns button opens the
 * editor's WinForms context menu, while the replace-text button opens a WPF menu.
 */
using Melrorix.Windows;
using System;
using System.Windows;
using System.Windows.Controls;
using Melrorix.Windows.MyControl;
using System.Windows.Controls.Primitives;

namespace Melrorix.StartUp.Views.Plan
{
    /// <summary>
    /// Interaction logic for PlanView.xaml
    /// </summary>
    public partial class PlanView : UserControl
    {
        private MyPlan winEditor;

        public PlanView()
        {
            this.InitializeComponent();
            winEditor = Melrorix.Windows.MyApplication.C_Plan;
            this.winHost.Child = winEditor;


            winEditor.groupBox_top.Visible = false;
            winEditor.groupBox_top.Height = 0;

            winEditor.btReplace.Visible = false;
            winEditor.btPreSuf.Visible = false;

            winEditor.lbCount.TextChanged += LbCount_TextChanged;

            // Enabled state is copied only when it changes, so btRestore and btDelete keep their
            // XAML state until the editor's buttons first toggle.
            winEditor.button_restore.EnabledChanged += (sender, e) => {
                btRestore.IsEnabled = winEditor.button_restore.Enabled;
            };
            winEditor.button_delete.EnabledChanged += (sender, e) => {
                btDelete.IsEnabled = winEditor.button_delete.Enabled;
            };
        }

        private void LbCount_TextChanged(object sender, EventArgs e)
        {
            lbCount.Content = winEditor.lbCount.Text;
        }

        private void btAdd_Click(object sender, RoutedEventArgs e)
        {
            winEditor.button_add_Click(sender, e);
        }

        private void btDelete_Click(object sender, RoutedEventArgs e)
        {
            winEditor.button_delete_Click(sender, e);
        }

        private void btRestore_Click(object sender, RoutedEventArgs e)
        {
            winEditor.button_restore_Click(sender, e);
        }

        private void btColumns_Click(object sender, RoutedEventArgs e)
        {
            // Takes the screen point at the bottom centre of btColumns. For example, with a width
            // of 80 and a height of 30 that is local (40, 30). Subtracting half the menu's width,
            // 60 for a 120-wide menu, centres the WinForms menu under the button.
            var point = this.btColumns.PointToScreen(new Point(this.btColumns.ActualWidth / 2, this.btColumns.ActualHeight));
            this.winEditor.contextMenuStrip1.Show(new System.Drawing.Point((int)point.X - winEditor.contextMenuStrip1.Width / 2, (int)point.Y));
        }
        private void btReplace_Click(object sender, RoutedEventArgs e)
        {
            winEditor.btReplace_Click(sender, e);
        }

        private void btPreSuf_Click(object sender, RoutedEventArgs e)
        {
            winEditor.btPreSuf_Click(sender, e);
        }

        private void btExport_Click(object sender, RoutedEventArgs e)
        {
            // Export goes to the editor's export-all menu handler.
            winEditor.TSMI_ExportALL_Click(sender, e);
        }

        private void btReplaceText_Click(object sender, RoutedEventArgs e)
        {
            // Places the WPF replace menu directly below the button, 5 units lower, instead of
            // calling into the editor.
            replaceMenu.PlacementTarget = this.btReplaceText;
            replaceMenu.Placement = PlacementMode.Bottom;
            replaceMenu.VerticalOffset = 5;
            replaceMenu.IsOpen = true;
        }
    }
}
