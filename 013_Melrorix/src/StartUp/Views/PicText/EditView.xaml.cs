/*
 * WPF user control whose content comes entirely from its XAML markup.
 */
using System.Windows.Controls;

namespace Melrorix.StartUp.Views.PicText
{
    /// <summary>
    /// EditView.xaml 的交互逻辑
    /// </summary>
    public partial class EditView : UserControl
    {
        public EditView()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
