/*
 * Code-behind for a WPF window that the user can drag by its grid while holding the left mouse
 * button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Melrorix.StartUp.Views.MaterialStyle.ListComponent.Add
{
    public partial class AddView : Window
    {
        public AddView()
        {
            this.InitializeComponent();
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                try
                {
                    // DragMove can throw when the button is no longer pressed, and the empty catch
                    // ignores that.
                    base.DragMove();
                }
                catch
                {
                }
            }
        }
    }
}
