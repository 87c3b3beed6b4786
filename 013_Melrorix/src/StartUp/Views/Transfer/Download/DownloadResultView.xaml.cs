/*
 * Code-behind for the download result window. On load it shows the results list with the down
 * arrow and selects and scrolls to the last entry. Each click on the arrow path hides or shows the
 * list and swaps which arrow is visible. _isShow records the current state so each click flips it.
 * Pressing the left button on the grid drags the window.
 */
using System.Data.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.BizConstants;

namespace Melrorix.StartUp.Views.Transfer.Download
{
    /// <summary>
    /// DownloadResultView.xaml 的交互逻辑
    /// </summary>
    public partial class DownloadResultView : Window
    {
        #region 成员变量

        /// <summary>
        /// True while LvResults is visible, which is when the down arrow is visible and the up
        /// arrow is collapsed.
        /// </summary>
        private bool _isShow = true;

        #endregion

        #region 构造函数
        public DownloadResultView()
        {
            InitializeComponent();
        }

        #endregion

        #region 界面操作
        #region 窗口载入事件
        /// <summary>
        /// 页面载入完成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The state is reset on every load, so the window always opens with the list expanded.
            _isShow = true;
            pathUpArrow.Visibility = System.Windows.Visibility.Collapsed;
            pathDownArrow.Visibility = System.Windows.Visibility.Visible;
            LvResults.Visibility = System.Windows.Visibility.Visible;
            // Guards the empty list, where Count - 1 would give index -1. With 5 items, index 4,
            // the last entry, is selected.
            if (LvResults.Items.Count > 0)
            {
                LvResults.SelectedIndex = (LvResults.Items.Count - 1);
                LvResults.ScrollIntoView(LvResults.SelectedItem);
            }
        }

        /// <summary>
        /// 按住鼠标左键移动窗体事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is called only for the left button, because WPF's DragMove throws when the
            // left button is not down.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        #endregion


        #region 点击、关闭
        private void pathArrow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Flips the state, so the two branches below must stay mirror images of each other.
            if (_isShow)
            {
                _isShow = false;
                pathUpArrow.Visibility = System.Windows.Visibility.Visible;
                pathDownArrow.Visibility = System.Windows.Visibility.Collapsed;
                LvResults.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                _isShow = true;
                pathUpArrow.Visibility = System.Windows.Visibility.Collapsed;
                pathDownArrow.Visibility = System.Windows.Visibility.Visible;
                LvResults.Visibility = System.Windows.Visibility.Visible;
            }
        }
        #endregion

        #endregion
    }
}
