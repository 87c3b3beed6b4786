using Caliburn.Micro;
using RENNOTIA.Model;
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Messages;

namespace Melrorix.StartUp.Views.Account
{
    /// <summary>
    /// Singleton screen that only forwards account actions onto the event aggregator, so listeners
    /// react on the UI thread.
    /// </summary>
    public class AccountManageViewModel : Screen, ISingleInstance
    {
        private IEventAggregator _eventAggregator;

        public AccountManageViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void ClearSearchNavigate()
        {
            _eventAggregator.PublishOnUIThread(new ClearSearchNavigateMessage());
        }

        public void LoadAccountComplete()
        {
            _eventAggregator.PublishOnUIThread(new LoadAccountCompletedMessage());
        }

        /// <summary>
        /// The user and ad type travel together in one message so the receiver can switch both in a
        /// single step.
        /// </summary>
        public void SwitchAccountWithAdType(MUser user, MelrorixAdTypes adType)
        {
            _eventAggregator.PublishOnUIThread(new SwitchAccountWithAdTypeMessage()
            {
                User = user,
                AdType = adType
            });
        }

    }
}
