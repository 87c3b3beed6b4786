/*
 * Code-behind for a window that the user can move by pressing the left mouse button on its grid.
 */
using System.Windows;
using System.Windows.Input;

namespace Melrorix.StartUp.Views.MaterialStyle.SingleImage
{
    /// <summary>
    /// AddsView.xaml 的交互逻辑
    /// </summary>
    public partial class AddsView : Window
    {
        public AddsView()
        {
            InitializeComponent();
        }
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                try
                {
                    // DragMove throws InvalidOperationException when the left button is no longer
                    // pressed, and the empty catch ignores it.
                    this.DragMove();
                }
                catch
                {
                }
            }
        }
    }
}
