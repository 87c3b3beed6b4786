/*
 * Hosts the feedback window, which has two tabs: hot topics and the user's own feedback. One tab
 * at a time is shown through ContentViewModel. Each tab view model is fetched from the IoC
 * container on first use and cached, so switching back to a tab reuses the same instance.
 */
using Caliburn.Micro;
using RENNOTIA.Model;
using Melrorix.StartUp.Core;
using System.Windows;
using System.Windows.Controls;

namespace Melrorix.StartUp.Views.Feedback
{
    /// <summary>
    /// FeedbackView.xaml 的交互逻辑
    /// </summary>
    public class FeedbackViewModel : BaseViewModel
    {
        /// <summary>
        /// The tab screen currently shown; it stays null until the view loads.
        /// </summary>
        private Screen _contentViewModel;
        private TabHotViewModel tabHotViewModel = null;
        public TabHotViewModel TabHotViewModel
        {
            get
            {
                if (tabHotViewModel == null)
                {
                    tabHotViewModel = IoC.Get<TabHotViewModel>();
                }
                return tabHotViewModel;
            }
        }
        private TabFeedbackViewModel tabFeedbackViewModel = null;
        public TabFeedbackViewModel TabFeedbackViewModel
        {
            get
            {
                if (tabFeedbackViewModel == null)
                {
                    tabFeedbackViewModel = IoC.Get<TabFeedbackViewModel>();
                }
                return tabFeedbackViewModel;
            }
        }
        public Screen ContentViewModel
        {
            get { return _contentViewModel; }
            set
            {
                _contentViewModel = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            // The hot-topics tab is the default each time the view loads.
            SwitchToHotTab();
        }

        public void SwitchToHotTab()
        {
            ContentViewModel = this.TabHotViewModel;
        }

        public void SwitchToFeedbackTab()
        {
            ContentViewModel = this.TabFeedbackViewModel;
        }

        /// <summary>
        /// Closes the window with a false dialog result.
        /// </summary>
        public void BtnClose_Click()
        {
            TryClose(false);
        }
    }
}
