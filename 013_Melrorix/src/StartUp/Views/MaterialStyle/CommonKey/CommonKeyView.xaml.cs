/*
 * Hosts a WinForms keyword editor inside this WPF control and replaces the editor's own toolbar
 * with WPF buttons. The editor instance comes from MyApplication.C_CommonKey and is written back
 * to it, so every view built this way shares that one editor. The WPF click handlers call the
 * editor's click handlers directly. The editor's TextChanged and EnabledChanged events copy its
 * count and button states onto the WPF controls. Two WPF drop-down menus open below their buttons.
 */
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.MaterialStyle.CommonKey.Add;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Caliburn.Micro;
using Newtonsoft.Json;
using System.Windows.Media;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Views.Editor;
using Melrorix.StartUp.Messages;
using Melrorix.StartUp.Core.Utility;
using RENNOTIA.Model;
using System.Windows.Forms.Integration;
using Melrorix.MyControl;
using Melrorix.Windows;
using Melrorix.Windows.MyControl;

namespace Melrorix.StartUp.Views.MaterialStyle.CommonKey
{
    /// <summary>
    /// CommonKeyView.xaml 的交互逻辑
    /// </summary>
    public partial class CommonKeyView : UserControl
    {
        MyMobileCrownCommonKeyword winEditor;//确保只实例化一次
        public CommonKeyView()
        {
            this.InitializeComponent();

            // The cast fails at runtime if C_CommonKey holds anything other than a
            // MyMobileCrownCommonKeyword, and a null here leaves the host empty and the handlers below throw.
            winEditor = (MyMobileCrownCommonKeyword)MyApplication.C_CommonKey;
            // Puts the shared editor control inside this view's WindowsFormsHost.
            this.winHost.Child = winEditor;

            MyApplication.C_CommonKey = winEditor;

            // Initialize  

            winEditor.groupBox_top.Visible = false;
            // Hides the editor's top group box and sets its height to 0; this control's WPF
            // toolbar covers those actions.
            winEditor.groupBox_top.Height = 0;

            // The same actions stay reachable through btReplace_Click, btPreSuf_Click and
            // btUrl_Click, which call the editor's handlers.
            winEditor.button_Replace.Visible = false;
            winEditor.btn_PreSuf.Visible = false;
            winEditor.btn_Url.Visible = false;

            // Copies the editor's count text into the WPF label on every change.
            winEditor.lbCount.TextChanged += new EventHandler(this.LbCount_TextChanged);

            // Each WPF button copies the editor button's Enabled state. Until the first change,
            // the WPF button keeps the state set in XAML.
            winEditor.button_restore.EnabledChanged += new EventHandler((sender, e) =>
            {
                this.btRestore.IsEnabled = winEditor.button_restore.Enabled;
            });

            winEditor.button_delete.EnabledChanged += new EventHandler((sender, e) =>
            {
                btDelete.IsEnabled = winEditor.button_delete.Enabled;
            });

            winEditor.btShadowDelete.EnabledChanged += new EventHandler((sender, e) =>
            {
                btShadowDelete.IsEnabled = winEditor.btShadowDelete.Enabled;
            });

        }

        

        private void LbCount_TextChanged(object sender, EventArgs e)
        {
            lbCount.Content = winEditor.lbCount.Text;
        }

        /// <summary>
        /// The WPF sender and RoutedEventArgs are passed straight to the WinForms handler.
        /// RoutedEventArgs derives from EventArgs, so the call compiles.
        /// </summary>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            winEditor.button_add_Click(sender, e);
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
            // Takes the bottom-centre of btColumns in screen pixels and opens the WinForms menu
            // centred under it. For a button 100 wide and 30 tall, the point is (50, 30) in button
            // coordinates; a 200-wide menu then opens at p.X minus 100.
            var p = btColumns.PointToScreen(new System.Windows.Point(btColumns.ActualWidth / 2, btColumns.ActualHeight));
            winEditor.contextMenuStrip1.Show(new System.Drawing.Point((int)p.X - winEditor.contextMenuStrip1.Width / 2, (int)p.Y));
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
            // Opens the replace menu just under its button, 5 pixels down.
            replaceMenu.PlacementTarget = btReplaceText;
            replaceMenu.Placement = PlacementMode.Bottom;
            replaceMenu.VerticalOffset = 5;
            replaceMenu.IsOpen = true;
        }

        private void btnDeleteText_Click(object sender, RoutedEventArgs e)
        {
            // Opens the delete menu just under its button, 5 pixels down.
            deleteMenu.PlacementTarget = btDeleteText;
            deleteMenu.Placement = PlacementMode.Bottom;
            deleteMenu.VerticalOffset = 5;
            deleteMenu.IsOpen = true;
        }
    }
}
