/*
 * Hosts the plan tree and adds two behaviours. A right-button press selects and focuses the item
 * under the pointer, which is found by hit-testing and walking up the visual tree. Any newly
 * selected item is scrolled into view. The upward walk stops at the tree itself, so clicks on
 * empty space select nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MessageBox = System.Windows.MessageBox;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using UserControl = System.Windows.Controls.UserControl;

namespace Melrorix.StartUp.Views.Search
{
    /// <summary>
    /// Interaction logic for PlanTreeView.xaml
    /// </summary>
    public partial class PlanTreeView : UserControl
    {
        /// <summary>
        /// The cast throws if DataContext holds another type, and a null DataContext gives null.
        /// </summary>
        PlanTreeViewModel VM
        {
            get { return (PlanTreeViewModel) DataContext; }
        }

        public PlanTreeView()
        {
            this.InitializeComponent();
        }

        //右键点击时查找被点击的TreeViewItem，并将事件标记为已处理
        void Plans_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.RightButton == MouseButtonState.Pressed)
            {
                var control = (UIElement) sender;
                // A click on a label inside an item hits a text element, but the upward walk still
                // yields the enclosing TreeViewItem.
                var item = GetElementFromPoint(control, e.GetPosition(control)) as TreeViewItem;
                // A right-button press on an item is consumed here in the tunneling phase, so the
                // bubbling mouse-down never reaches the tree or its items.
                if (item != null)
                {
                    item.IsSelected = true;
                    item.Focus();
                    e.Handled = true;
                }
            }
        }

        //判断右键点击的元素是否为TreeViewItem
        private object GetElementFromPoint(UIElement itemsControl, Point point)
        {
            //获得被右键的元素
            var element = itemsControl.InputHitTest(point) as UIElement;
            //element不为null时，循环判断
            while (element != null)
            {
                //如果element是TreeVIew，说明是空白处，不是TreeViewItem
                if (element == itemsControl)
                {
                    return null;
                }
                //如果element所属类型为TreeViewItem，则返回此element
                if (element is TreeViewItem)
                {
                    return element;
                }
                //否则继续返回element可视树的父节点并判断
                element = (UIElement) VisualTreeHelper.GetParent(element);
            }
            // Reached when the hit test finds nothing, or when the walk runs out of parents before
            // meeting the tree or an item.
            return null;
        }

        // 当选择节点变化时，让它滚动到可视视图中
        private void Plans_Selected(object sender, RoutedEventArgs e)
        {
            // Selected bubbles up from nested items, so OriginalSource, rather than sender, is the
            // item that became selected.
            var tvi = e.OriginalSource as TreeViewItem;
            if (tvi != null)
            {
                tvi.BringIntoView();
            }
        }
    }
}
