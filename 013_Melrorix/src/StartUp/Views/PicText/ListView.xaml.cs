/*
 * Code-behind for a list screen built around a data grid. The constructor joins a separate scroll
 * bar to the grid and routes this control's mouse moves to the grid. The other handlers open menus
 * or popups under the element that was clicked. The column menu is filled only once, and a clicked
 * icon's tooltip text is shown in an info popup.
 */
using Newtonsoft.Json.Linq;
using RENNOTIA.API;
using RENNOTIA.API.Melrorix;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Framework;
using Melrorix.Language;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Core.Editor;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;


namespace Melrorix.StartUp.Views.PicText
{
    /// <summary>
    /// ListView.xaml 的交互逻辑
    /// </summary>
    public partial class ListView : UserControl
    {
        /// <summary>
        /// VM
        /// </summary>
        private ListViewModel VM => (ListViewModel)DataContext;

        /// <summary>
        /// ctor
        /// </summary>
        public ListView()
        {
            InitializeComponent();
            // Hands the scroll bar declared in the markup to the grid, so the grid can drive it.
            DGList.ScrollBar = DGScrollBar;
            // Preview mouse moves tunnel from this control down, so the grid's handler also sees
            // moves that happen outside the grid's own area.
            this.PreviewMouseMove += DGList.ParentControlPreviewMouseMove;
        }


        /// <summary>
        /// 弹出列菜单
        /// </summary>
        private void btColumns_Click(object sender, RoutedEventArgs e)
        {
            // An empty menu means it was never built, so its items and placement are set up on the
            // first click only and later clicks just reopen it.
            if (cmColumns.Items.Count == 0)
            {
                Melrorix.StartUp.Core.Editor.EditorColumnSetter.InitContextMenuStrip(DGList, cmColumns);
                cmColumns.PlacementTarget = (Button)sender;
                cmColumns.Placement = PlacementMode.Bottom;
                cmColumns.VerticalOffset = 0;
            }
            cmColumns.IsOpen = true;
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void TSMI_SelectAll_Click(object sender, RoutedEventArgs e)
        {
            // SelectAll is only called when there is at least one row.
            if (DGList.Items.Count > 0)
            {
                DGList.SelectAll();
            }
        }

        /// <summary>
        /// 单击小图片时显示文件名
        /// </summary>
        private void Part_Icon_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Closing before changing the target lets a popup already open for one icon reopen at
            // the newly clicked icon.
            popupInfo.IsOpen = false;
            var img = (Image)sender;
            popupInfo.PlacementTarget = img;
            // An icon with no tooltip shows an empty text rather than failing on null.
            tbPopup.Text = img.ToolTip == null ? "" : img.ToolTip.ToString();
            popupInfo.IsOpen = true;
        }

        /// <summary>
        /// 单击关闭查看详情的popup窗口
        /// </summary>
        private void btnPopupClose_Click(object sender, RoutedEventArgs e)
        {
            popupInfo.IsOpen = false;
        }

        /// <summary>
        /// 弹出删除菜单
        /// </summary>
        private void btDelete_Click(object sender, RoutedEventArgs e)
        {
            importMenu3.PlacementTarget = btDelete;
            importMenu3.Placement = PlacementMode.Bottom;
            importMenu3.VerticalOffset = 0;
            importMenu3.IsOpen = true;
        }

        /// <summary>
        /// 弹出菜单
        /// </summary>
        private void btReplaceText_Click(object sender, RoutedEventArgs e)
        {
            replaceMenu.PlacementTarget = btReplaceText;
            replaceMenu.Placement = PlacementMode.Bottom;
            // The replace menu opens 5 units below its button, while the delete menu sits directly
            // under its own.
            replaceMenu.VerticalOffset = 5;
            replaceMenu.IsOpen = true;
        }
    }
}
