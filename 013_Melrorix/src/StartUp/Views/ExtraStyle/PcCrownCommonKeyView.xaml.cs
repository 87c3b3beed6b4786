/*
 * Hosts the editor control winEditor inside a WPF UserControl and gives it a WPF toolbar. The
 * constructor stores the editor in MyApplication.C_PCCrownCommonKey and hides the editor's own top
 * group and some of its buttons. It also hooks the editor's events so the WPF count label and the
 * enabled state of the restore, delete and shadow-delete buttons follow the editor. Each click
 * handler forwards to the editor's matching handler, so the editor keeps the list logic and this
 * view only passes input through.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Melrorix.Windows;
using Melrorix.Windows.MyControl.CrownCommonKey;
using Caliburn.Micro;
using RENNOTIA.Model;

namespace Melrorix.StartUp.Views.ExtraStyle
{
    /// <summary>
    /// PcCrownCommonKeyView.xaml 的交互逻辑
    /// </summary>
    public partial class PcCrownCommonKeyView : UserControl
    {
        public PcCrownCommonKeyView()
        {
            InitializeComponent();
            // Stores the editor in a static field on MyApplication so other code can reach it;
            // building another view of this type replaces the stored reference.
            MyApplication.C_PCCrownCommonKey = winEditor;
            //隐藏无效按钮
            this.winEditor.groupBox_top.Visible = false;
            this.winEditor.groupBox_top.Height = 0;
            this.winEditor.button_Replace.Visible = false;
            this.winEditor.btn_PreSuf.Visible = false;
            this.winEditor.btn_Url.Visible = false;
            winEditor.lbCount.TextChanged += LbCount_TextChanged;
            // The WPF buttons copy Enabled only when it changes, so until the editor's first
            // change they keep whatever IsEnabled the XAML gives them.
            winEditor.button_restore.EnabledChanged += (sender, e) => { this.btRestore.IsEnabled = winEditor.button_restore.Enabled; };
            winEditor.button_delete.EnabledChanged += (sender, e) => { this.btDelete.IsEnabled = winEditor.button_delete.Enabled; };
            winEditor.btShadowDelete.EnabledChanged += (sender, e) => { this.btShadowDelete.IsEnabled = winEditor.btShadowDelete.Enabled; };
        }



        private void LbCount_TextChanged(object sender, EventArgs e)
        {
            // The text is copied as is, so the WPF label always shows exactly what the editor's
            // own count label shows.
            this.lbCount.Content = winEditor.lbCount.Text;
        }
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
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
            // Takes the bottom-centre of the button in screen pixels; for a button 80 wide and 30
            // high whose top-left is at screen (500, 300), this gives (540, 330).
            var point = this.btColumns.PointToScreen(new System.Windows.Point(this.btColumns.ActualWidth / 2, this.btColumns.ActualHeight));
            // Shifts left by half the menu width so the menu is centred under the button: with a
            // 120-wide menu, x = 540 - 60 = 480 and y = 330, after truncating to int.
            this.winEditor.contextMenuStrip1.Show(new System.Drawing.Point((int)point.X - this.winEditor.contextMenuStrip1.Width / 2, (int)point.Y));
        }

        private void btReplace_Click(object sender, RoutedEventArgs e)
        {
            // This still reaches the editor's Replace logic even though the constructor hides the
            // editor's own Replace button.
            this.winEditor.button_Replace_Click(sender, e);
        }
   
        private void btPreSuf_Click(object sender, RoutedEventArgs e)
        {
            this.winEditor.btn_PreSuf_Click(sender, e);
        }

        private void btUrl_Click(object sender, RoutedEventArgs e)
        {
            this.winEditor.btn_Url_Click(sender, e);
        }

        private void btReplaceText_Click(object sender, RoutedEventArgs e)
        {
            replaceMenu.PlacementTarget = this.btReplaceText;
            replaceMenu.Placement = PlacementMode.Bottom;
            replaceMenu.VerticalOffset = 5;
            // The menu is opened relative to its placement target, 5 units below the button, so no
            // screen conversion is needed, unlike the column menu.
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
