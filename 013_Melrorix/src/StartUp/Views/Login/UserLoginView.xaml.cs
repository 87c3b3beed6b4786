/*
 * Code-behind for the login window: it focuses the password box when the window activates, submits
 * the login through the view model when Return is pressed in that box, and hides the error label
 * once a password is typed. Left-clicking the grid drags the window. The view model is read from
 * DataContext on each use, so DataContext must be set before these handlers run.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Melrorix.StartUp.Controls;

namespace Melrorix.StartUp.Views.Login
{
    /// <summary>
    /// 用户登录界面
    /// </summary>
    public partial class UserLoginView
    {

        UserLoginViewModel VM
        {
            // The cast throws if DataContext holds another type, and yields null if it is unset.
            get { return (UserLoginViewModel)this.DataContext; }
        }

        public UserLoginView()
        {
            InitializeComponent();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            PbPassword.Focus();
        }

        private void PasswordBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                VM.UserLogin();
            }
        }

        private void PbPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // The error label is only hidden here, never shown, so clearing the box leaves it as
            // it is.
            if (PbPassword.Password != "")
            {
                LbError.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 移动窗体
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // DragMove throws InvalidOperationException if the left button is no longer down,
                // and the empty catch swallows that.
                try
                {
                    this.DragMove();
                }
                catch { }
            }
        }
    }
}
