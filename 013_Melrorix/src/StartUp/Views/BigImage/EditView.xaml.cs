/*
 * WPF user control code-behind whose constructor only loads the layout declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using RENNOTIA.Common;

namespace Melrorix.StartUp.Views.BigImage
{
    /// <summary>
    /// EditView.xaml 的交互逻辑
    /// </summary>
    public partial class EditView : UserControl
    {
        public EditView()
        {
            // Named XAML elements stay null until this builds them.
            InitializeComponent();
        }
    }
}
