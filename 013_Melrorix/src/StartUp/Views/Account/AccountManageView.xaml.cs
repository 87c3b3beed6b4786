/*
 * Connects an embedded account tab control with the view model that backs this view. Events raised
 * by the tab (account deleted, loading finished, account and ad type switched) are passed to the
 * view model. This view's own add, delete and search buttons call the tab's handlers. Every
 * handler reaches the view model through the DataContext, so it must be set before any event
 * fires.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RENNOTIA.Model;
using Melrorix.Windows.MyControl;

namespace Melrorix.StartUp.Views.Account
{
    /// <summary>
    /// AccountManageView.xaml 的交互逻辑
    /// </summary>
    public partial class AccountManageView : UserControl
    {
        private MyAccountTab myAccountTab;
        public AccountManageView()
        {
            InitializeComponent();
            myAccountTab = AccountTab;
            // Hides the tab's own control panel; the buttons in this view call its handlers
            // instead.
            myAccountTab.panel_Control.Visible = false;
        }

        private AccountManageViewModel VM
        {
            // Hard cast: a DataContext of another type throws here, and an unset one yields null,
            // which fails on the handler's member call.
            get { return (AccountManageViewModel) DataContext; }
        }

        private void MyAccountTab_AccountDeleted(object sender, EventArgs e)
        {
            VM.ClearSearchNavigate();
        }

        private void MyAccountTab_LoadAccountCompleted(object sender, EventArgs e)
        {
            VM.LoadAccountComplete();
        }

        private void MyAccountTab_AccountWithAdTypeSwitched(object sender, AccountWithAdTypeSwitchedEventArg e)
        {
            VM.SwitchAccountWithAdType(e.User, e.AdType);
        }

        private void BtnAddAccount_Click(object sender, RoutedEventArgs e)
        {
            myAccountTab.btn_AddAccount_Click(sender, e);
        }

        private void BtnDelAccount_Click(object sender, RoutedEventArgs e)
        {
            myAccountTab.btn__DeleteAccount_Click(sender, e);
        }

        private void BtSearch_Click(object sender, RoutedEventArgs e)
        {        
            // The tab's search handler works with its own text box, so the trimmed text must be
            // copied there before the search call.
            myAccountTab.tb_searchName.Text = tbSearch.Text.Trim();
            myAccountTab.btn_Search_Click(sender, e);
        }

        private void tbSearch_Searched(object sender, EventArgs e)
        {
            myAccountTab.tb_searchName.Text = tbSearch.Text.Trim();
            myAccountTab.btn_Search_Click(sender, e);
        }
    }
}
