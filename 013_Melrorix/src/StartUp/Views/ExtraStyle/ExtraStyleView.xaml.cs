/*
 * Code-behind for a WPF user control that only loads its markup.
 */
using System.Windows.Controls;

namespace Melrorix.StartUp.Views.ExtraStyle
{
    /// <summary>
    /// ExtraStyleView.xaml 的交互逻辑
    /// </summary>
    public partial class ExtraStyleView : UserControl
    {
        public ExtraStyleView()
        {
            // Builds the markup's elements; named fields stay null until this runs.
            InitializeComponent();
        }
    }
}
