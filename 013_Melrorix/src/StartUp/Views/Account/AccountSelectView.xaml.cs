/*
 * Code-behind for a window where the user picks an MUser from a data grid. Both row selection and
 * grid selection change write the chosen item to the view model's SelectedUser. Pressing the left
 * button on the grid starts a window drag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RENNOTIA.Model;

namespace Melrorix.StartUp.Views.Account
{
    /// <summary>
    /// AccountSelectView.xaml 的交互逻辑
    /// </summary>
    public partial class AccountSelectView : Window
    {
        private AccountSelectViewModel VM
        {
            get { return (AccountSelectViewModel) DataContext; }
        }
        

        public AccountSelectView()
        {
            InitializeComponent();
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //拖动窗体
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }
        

        private void DataGrid_Selected(object sender, RoutedEventArgs e)
        {
            var row = e.OriginalSource as DataGridRow;
            if (row == null)
            {
                return;
            }
            // The as cast gives null for an item that is not an MUser, and that null clears
            // SelectedUser.
            var s = row.Item as MUser;
            VM.SelectedUser = s;
        }

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Unlike the row handler, this hard cast throws for a non-MUser item; a cleared
            // selection passes null through.
            var s = (MUser) ((DataGrid) sender).SelectedItem;
            VM.SelectedUser = s;
        }
        
    }
}
