/*
 * Window code-behind that lets the user drag the window by pressing the left mouse button on its
 * grid.
 */
using System.Windows.Input;

namespace Melrorix.StartUp.Views.Transfer.Export
{
    /// <summary>
    /// ExportAccountReportView.xaml 的交互逻辑
    /// </summary>
    public partial class ExportAccountReportView
    {
        public ExportAccountReportView()
        {
            InitializeComponent();
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                try
                {
                    // DragMove throws when the left button is already released; the empty catch
                    // ignores that.
                    DragMove();
                }
                catch
                {
                }
        }
    }
}
