/*
 * User control for a search sub-tab; its code-behind only loads the XAML layout and adds no
 * behavior.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melrorix.StartUp.Views.Search
{
    /// <summary>
    /// SubTabIdeaAssemblyView.xaml 的交互逻辑
    /// </summary>
    public partial class SubTabIdeaAssemblyView : UserControl
    {
        public SubTabIdeaAssemblyView()
        {
            InitializeComponent();
        }
    }
}
