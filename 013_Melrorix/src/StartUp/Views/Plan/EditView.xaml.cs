/*
 * Code-behind for a WPF user control that sizes three text boxes from the control's width and
 * opens a combo box's drop-down when it is pressed.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Melrorix.StartUp.Views.Plan
{
    /// <summary>
    /// EditView.xaml 的交互逻辑
    /// </summary>
    public partial class EditView : UserControl
    {
        public EditView()
        {
            InitializeComponent();
        }

        private void UserControl_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            // Reserves 600 pixels on the right; at width 1000, TbName gets 400 and the other two
            // boxes 300, and Max keeps widths at zero when narrower.
            int rightWidth = 600;
            TbName.Width = System.Math.Max(0, e.NewSize.Width - rightWidth);
            TbBudget.Width = System.Math.Max(0, e.NewSize.Width - rightWidth - 100);
            TbMobilePriceRate.Width = System.Math.Max(0, e.NewSize.Width - rightWidth - 100);
        }

        private void CbPause_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CbPause.IsDropDownOpen = true;
        }

    }
}
