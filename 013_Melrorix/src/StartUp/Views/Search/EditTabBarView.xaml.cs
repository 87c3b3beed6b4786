/*
 * Code-behind for a user control that loads its XAML and resolves an EditTabBarViewModel from the
 * IoC container when created.
 */
using Caliburn.Micro;
using System.Windows.Controls;

namespace Melrorix.StartUp.Views.Search
{
    /// <summary>
    /// EditTabBarView.xaml 的交互逻辑
    /// </summary>
    public partial class EditTabBarView : UserControl
    {
        EditTabBarViewModel VM = IoC.Get<EditTabBarViewModel>();
        public EditTabBarView()
        {
            InitializeComponent();
        }
    }
}
