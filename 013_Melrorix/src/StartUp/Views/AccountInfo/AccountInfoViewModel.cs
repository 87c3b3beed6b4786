using Melrorix.StartUp.Interfaces;

namespace Melrorix.StartUp.Views.AccountInfo
{
    /// <summary>
    /// The account tab of the edit tab bar (EditTabBarViewModel shows it for EditTabItem.账户).
    /// </summary>
    public class AccountInfoViewModel : BaseViewModel, ISingleInstance, IAccountInfo
    {
    }
}
