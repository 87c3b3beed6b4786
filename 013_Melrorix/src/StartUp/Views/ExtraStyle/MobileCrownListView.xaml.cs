/*
 * Wraps the Windows Forms crown list editor winEditor, created by InitializeComponent, in a WPF
 * control and publishes it as MyApplication.C_MobileCrownList. The constructor hides the editor's
 * top panel and three of its buttons. It mirrors the editor's count text, and the enabled state of
 * its restore, delete and shadow delete buttons, onto WPF controls. Most click handlers forward to
 * the editor's handlers. The columns, replace-text and delete-text buttons instead open menus
 * placed just under themselves.
 */
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Messages;
using Melrorix.StartUp.Models;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Caliburn.Micro;
using Melrorix.Windows.MyControl.CrownList;
using RENNOTIA.Model;
using RENNOTIA.Bll;

namespace Melrorix.StartUp.Views.ExtraStyle
{
    /// <summary>
    /// 计算机 皇冠列表
    /// </summary>
    public partial class MobileCrownListView : UserControl
    {

        public MobileCrownListView()
        {
            InitializeComponent();

            // This must follow InitializeComponent, because winEditor exists only after it. Each
            // new view replaces the editor stored by any earlier one.
            Melrorix.Windows.MyApplication.C_MobileCrownList = winEditor;

            // The top panel is hidden and given zero height, and the Replace, PreSuf and Url
            // buttons are hidden. Their actions stay reachable through the forwarding handlers
            // below.
            winEditor.groupBox_top.Visible = false;
            winEditor.groupBox_top.Height = 0;
            winEditor.button_Replace.Visible = false;
            winEditor.btn_PreSuf.Visible = false;
            winEditor.btn_Url.Visible = false;

            // The count is copied only on change, so lbCount keeps its XAML content until the
            // editor's count first changes.
            winEditor.lbCount.TextChanged += LbCount_TextChanged;
            winEditor.button_restore.EnabledChanged += (sender, e) => btRestore.IsEnabled = winEditor.button_restore.Enabled;
            winEditor.button_delete.EnabledChanged += (sender, e) => btDelete.IsEnabled = winEditor.button_delete.Enabled;
            // The shadow delete link is the one mirror this view adds beyond the idea view; like
            // the others, it updates only when the editor's button changes state.
            winEditor.btShadowDelete.EnabledChanged += (sender, e) => btShadowDelete.IsEnabled = winEditor.btShadowDelete.Enabled;
        }

        private void LbCount_TextChanged(object sender, EventArgs e)
        {
            lbCount.Content = winEditor.lbCount.Text;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // The list editor's add handler is btAdd_Click, not button_add_Click as on the idea
            // editor.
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
            // Centres the menu under btColumns: its bottom centre in screen coordinates, shifted
            // left by half the menu width. Fractions are cut off by the int casts.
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
            replaceMenu.PlacementTarget = btReplaceText;
            replaceMenu.Placement = PlacementMode.Bottom;
            replaceMenu.VerticalOffset = 5;
            replaceMenu.IsOpen = true;
        }

        private void btnDeleteText_Click(object sender, RoutedEventArgs e)
        {
            // Opens deleteMenu at the bottom edge of btDeleteText with a 5-unit gap, the same
            // placement replaceMenu uses under btReplaceText.
            deleteMenu.PlacementTarget = btDeleteText;
            deleteMenu.Placement = PlacementMode.Bottom;
            deleteMenu.VerticalOffset = 5;
            deleteMenu.IsOpen = true;
        }
    }
}
