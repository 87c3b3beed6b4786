using System.Windows.Controls;

namespace Melrorix.StartUp.Views.IncrementStatus
{
    /// <summary>
    /// The increment status bar; its buttons are bound by name to IncrementStatusViewModel.
    /// </summary>
    public partial class IncrementStatusView : UserControl
    {
        public IncrementStatusView()
        {
            InitializeComponent();
        }
    }
}
