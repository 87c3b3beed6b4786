/*
 * Code-behind for a user control whose expander handlers mark the Expanded and Collapsed routed
 * events as handled, so they stop bubbling to ancestor elements.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melrorix.StartUp.Views.Search
{
    /// <summary>
    /// FilterTemplateView.xaml 的交互逻辑
    /// </summary>
    public partial class FilterTemplateView : UserControl
    {
        public FilterTemplateView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This keeps handlers on enclosing elements from reacting to this inner expander's
        /// toggling.
        /// </summary>
        private void FilterExpender_OnCollapsed(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        private void FilterExpender_OnExpanded(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
    }
}
