/*
 * Lets a left-button press on a grid drag the window; DragMove throws if the button is no longer
 * down, and that exception is swallowed.
 */
using System.Windows;
using System.Windows.Input;

namespace Melrorix.StartUp.Views
{
    public class BaseWindow : Window
    {
        protected void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                try
                {
                    DragMove();
                }
                catch
                {
                    
                }
                
            }
        }

    }
}
