/*
 * Code-behind for a preview window that the user can move by left-pressing its grid.
 */
using Caliburn.Micro;
using System.Windows;
using System.Windows.Input;

namespace Melrorix.StartUp.Views.MaterialStyle.Subchain.Preview
{
    /// <summary>
    /// PreviewView.xaml 的交互逻辑
    /// </summary>
    public partial class PreviewView : Window
    {
        public PreviewView()
        {
            InitializeComponent();
        }
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                try
                {
                    // DragMove throws InvalidOperationException when the left button is not held,
                    // and the empty catch below ignores that failure.
                    this.DragMove();
                }
                catch
                {
                }
            }
        }
    }
}
