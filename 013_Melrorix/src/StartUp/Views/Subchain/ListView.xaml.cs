/*
 * Code-behind for a list screen whose buttons open drop-down menus and whose icons show a closable
 * popup. The constructor links the data grid to a separate scroll bar and forwards this control's
 * preview mouse moves to the grid. The column button fills its context menu from the grid's
 * columns on first use and reopens that same menu afterwards. The add, advanced add, delete and
 * replace buttons each open their own menu under that button. Icon clicks reuse one popup, moving
 * it to the clicked image and filling it with that image's tooltip text.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melrorix.StartUp.Core.Editor;
using RENNOTIA.Common;
using System.Windows.Threading;
using Melrorix.StartUp.Controls;
using Melrorix.Controls;
using tabModel = Melrorix.StartUp.Models;

namespace Melrorix.StartUp.Views.Subchain
{
    /// <summary>
    /// ListView.xaml 的交互逻辑
    /// </summary>
    public partial class ListView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// 获得组件的控制对象
        /// </summary>
        /// <value>The VM.</value>
        private ListViewModel VM
        {
            // Direct cast: a DataContext of any other type throws InvalidCastException, and a null
            // DataContext yields null.
            get { return (ListViewModel)this.DataContext; }
        }
        public ListView()
        {
            InitializeComponent();
            // Hands the separate scroll bar control to the grid; this runs after
            // InitializeComponent because both controls are created there.
            this.DGList.ScrollBar = this.DGScrollBar;
            // Preview events tunnel from this control downward, so the grid's handler sees mouse
            // moves over any part of the view before child elements handle them.
            this.PreviewMouseMove += DGList.ParentControlPreviewMouseMove;
        }


        #region 列表事件
        /// <summary>
        /// 列表头部点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btColumns_Click(object sender, RoutedEventArgs e)
        {
            // The menu is filled and placed only while it is empty, so later clicks just reopen
            // it.
            if (this.cmColumns.Items.Count == 0)
            {
                EditorColumnSetter.InitContextMenuStrip(this.DGList, this.cmColumns);
                this.cmColumns.PlacementTarget = (Button)sender;
                this.cmColumns.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                this.cmColumns.VerticalOffset = 0;
            }
            this.cmColumns.IsOpen = true;
        }
        /// <summary>
        ///   列表右键菜单全选事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TSMI_SelectAll_Click(object sender, RoutedEventArgs e)
        {
            // SelectAll is skipped when the grid is empty.
            if (this.DGList.Items.Count > 0)
            {
                this.DGList.SelectAll();
            }
        }

        #endregion

        /// <summary>
        /// 当鼠标抬起时显示弹出的提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Part_Icon_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Closing before retargeting lets the popup open afresh at the newly clicked icon
            // instead of staying where it was last shown.
            this.popupInfo.IsOpen = false;
            // The sender must be an Image; any other element raises InvalidCastException.
            var vv = (Image)sender;
            this.popupInfo.PlacementTarget = vv;
            // An icon with no tooltip shows an empty popup instead of failing on null.
            this.tbPopup.Text = vv.ToolTip == null ? "" : vv.ToolTip.ToString();
            this.popupInfo.IsOpen = true;
        }

        private void btnPopupClose_Click(object sender, RoutedEventArgs e)
        {
            this.popupInfo.IsOpen = false;
        }



        /// <summary>
        ///   添加菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btAdd_Click(object sender, RoutedEventArgs e)
        {
            this.importMenu.PlacementTarget = btAdd;
            this.importMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.importMenu.VerticalOffset = 0;
            this.importMenu.IsOpen = true;
        }

        /// <summary>
        /// 高级添加菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btAdds_Click(object sender, RoutedEventArgs e)
        {
            this.importMenu2.PlacementTarget = this.btAdds;
            this.importMenu2.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.importMenu2.VerticalOffset = 0;
            this.importMenu2.IsOpen = true;
        }

        /// <summary>
        /// 删除菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDelete_Click(object sender, RoutedEventArgs e)
        {
            this.importMenu3.PlacementTarget = this.btDelete;
            this.importMenu3.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.importMenu3.VerticalOffset = 0;
            this.importMenu3.IsOpen = true;
        }

        /// <summary>
        ///   批量替换文本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btReplaceText_Click(object sender, RoutedEventArgs e)
        {
            this.replaceMenu.PlacementTarget = this.btReplaceText;
            this.replaceMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom; ;
            // Unlike the other menus, this one opens 5 units below its button.
            this.replaceMenu.VerticalOffset = 5;
            this.replaceMenu.IsOpen = true;
        }
    }
}
