using Melrorix.StartUp.Interfaces;

namespace Melrorix.StartUp.Views.AccountInfo
{
    /// <summary>
    /// The account tab of the edit tab bar (EditTabBarViewModel shows it for EditTabItem.账户).
    /// </summary>
    public class AccountInfoViewModel : BaseViewModel, ISingleInstance, IAccountInfo
    {
        private bool isEnabled;
        private bool isSearchSelected;

        /// <summary>
        /// The tab's buttons are usable only while some user is loaded (SearchPromotionViewModel.MenuButtonEnable).
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; NotifyOfPropertyChange(() => IsEnabled); }
        }

        /// <summary>
        /// The account row picked in the search results.
        /// </summary>
        public bool IsSearchSelected
        {
            get { return isSearchSelected; }
            set { isSearchSelected = value; NotifyOfPropertyChange(() => IsSearchSelected); }
        }

        public void SetEnabled(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }

        /// <summary>
        /// Switching the account from the search results clears the selection shown there.
        /// </summary>
        public void ClearSearchUi()
        {
            IsSearchSelected = false;
        }
    }
}
