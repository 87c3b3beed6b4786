/*
 * Hosts a Windows Forms keyword editor for the PC tab inside a WPF user control, storing it on
 * Windows.MyApplication and hiding its top group box. The count text and the restore and delete
 * enabled states are mirrored onto WPF controls. Each WPF click calls the corresponding editor
 * handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Melrorix.StartUp.Views.SuperCrown
{
    /// <summary>
    /// PcSuperCrownKeyWordView.xaml 的交互逻辑
    /// </summary>
    public partial class PcSuperCrownKeyWordView : UserControl
    {
        public PcSuperCrownKeyWordView()
        {
            InitializeComponent();
            // Overwritten each time a view is built, so C_PCSuperCrownkeyword points at the latest
            // editor.
            Windows.MyApplication.C_PCSuperCrownkeyword = winEditor;

            winEditor.groupBox_top.Visible = false;
            winEditor.groupBox_top.Height = 0;
            winEditor.lbCount.TextChanged += LbCount_TextChanged;
            // Copied only on change, so the WPF buttons keep their XAML state until the editor
            // first changes these buttons.
            winEditor.button_restore.EnabledChanged += (sender, e) => { btRestore.IsEnabled = winEditor.button_restore.Enabled; };
            winEditor.button_delete.EnabledChanged += (sender, e) => { btDelete.IsEnabled = winEditor.button_delete.Enabled; };
        }

        private void LbCount_TextChanged(object sender, System.EventArgs e)
        {
            lbCount.Content = winEditor.lbCount.Text;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            winEditor.button_add_Click(sender, e);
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
            // Shows the editor's column menu centred under the button: screen bottom-centre x
            // minus half the menu width, at the button's bottom edge.
            var point = btColumns.PointToScreen(new Point(btColumns.ActualWidth / 2, btColumns.ActualHeight));
            winEditor.contextMenuStrip1.Show(new System.Drawing.Point((int)point.X - winEditor.contextMenuStrip1.Width / 2, (int)point.Y));
        }
    }
}
