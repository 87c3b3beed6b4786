/*
 * Code-behind for a window that the user can move by pressing the left mouse button on a grid, and
 * for a user control whose constructor only loads its markup. Neither type holds any state of its
 * own.
 */
using Melrorix.Controls;
using Melrorix.Framework;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Melrorix.StartUp.Views.PicSet
{
    /// <summary>
    /// AddView.xaml 的交互逻辑
    /// </summary>
    public partial class AddView : Window
    {
        public AddView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 鼠标拖动窗体
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // DragMove throws when the left button is no longer down by the time it runs, so
                // the empty catch makes such a click do nothing.
                try { DragMove(); }
                catch { }
            }
        }
    }

    /// <summary>
    /// InputView.xaml 的交互逻辑
    /// </summary>
    public partial class InputView : UserControl
    {
        public InputView()
        {
            InitializeComponent();            
        }
    }
}
