/*
 * Code-behind for a report-selection window that the user can drag by pressing the left mouse
 * button on its grid.
 */
using System.Windows;
using System.Windows.Input;

namespace Melrorix.StartUp.Views.Report
{
    /// <summary>
    /// ReportSelectView.xaml 的交互逻辑
    /// </summary>
    public partial class ReportSelectView : Window
    {
        public ReportSelectView()
        {
            InitializeComponent();
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                try
                {
                    // DragMove throws if the left button is already released; the empty catch
                    // ignores that.
                    this.DragMove();
                }
                catch { }
            }
        }

    }
}
