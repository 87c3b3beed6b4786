/*
 * Code-behind for a WPF user control that only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melrorix.StartUp.Views.MaterialStyle.ListComponent.Add
{
    public partial class InputView : UserControl
    {
        public InputView()
        {
            this.InitializeComponent();
        }
    }
}
