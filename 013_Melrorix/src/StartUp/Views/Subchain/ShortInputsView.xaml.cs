/*
 * Hosts a user control built from its XAML markup; the constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melrorix.StartUp.Views.Subchain
{
    /// <summary>
    /// ShortInputs.xaml 的交互逻辑
    /// </summary>
    public partial class ShortInputsView : System.Windows.Controls.UserControl
    {
      

        public ShortInputsView()
        {
            InitializeComponent();
        }
    }
}
