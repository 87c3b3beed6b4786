/*
 * WPF user control code-behind whose only logic is loading its XAML-defined content.
 */
using UserControl = System.Windows.Controls.UserControl;

namespace Melrorix.StartUp.Views.Transfer.Export
{
    /// <summary>
    /// ExportTreeView.xaml 的交互逻辑
    /// </summary>
    public partial class ExportTreeView : UserControl
    {
        public ExportTreeView()
        {
            // Loads the markup, so named XAML elements stay null until this runs.
            InitializeComponent();
        }
    }
}
