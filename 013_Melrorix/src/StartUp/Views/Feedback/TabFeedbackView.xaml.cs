/*
 * Lists the current user's feedback entries and opens dialogs to view one entry's replies or to
 * create a new entry. The list is fetched when the view loads and again after an entry is created.
 */
using Caliburn.Micro;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Biz;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Model;

namespace Melrorix.StartUp.Views.Feedback
{
    /// <summary>
    /// TabFeedbackView.xaml 的交互逻辑
    /// </summary>
    public class TabFeedbackViewModel : BaseViewModel
    {
        /// <summary>
        /// Starts as an empty collection, so the binding has a list before the first load.
        /// </summary>
        private BindableCollection<FeedbackInfoView> feedbacks = new BindableCollection<FeedbackInfoView>();
        public BindableCollection<FeedbackInfoView> Feedbacks
        {
            get { return feedbacks; }
            set
            {
                feedbacks = value;
                NotifyOfPropertyChange(() => Feedbacks);
            }
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            LoadingFeedbacks();
        }

        private void LoadingFeedbacks()
        {
            MUser user = RENNOTIA.Bll.BUser.CurrentUser;
            // With no logged-in user, no request is made and the list stays as it is.
            if (user == null) return;
            ServiceFeedback service = new ServiceFeedback();
            NotifyResult<PageResult<FeedbackInfoView>> ret = service.GetFeedbacks(user.Name);
            if (ret.success)
            {
                Feedbacks = new BindableCollection<FeedbackInfoView>(ret.data.list);
            }
            else
            {
                ShowWarningMessage(ret.errorMsg);
            }
        }

        public void ViewFeedback(FeedbackInfoView feedbackInfoView)
        {
            FeedbackReplyViewModel vm = IoC.Get<FeedbackReplyViewModel>();
            // Feedback is assigned before the dialog opens because the reply view reads its
            // feedbackId on load. After the dialog returns, the main view model is asked to
            // recheck feedback notifications.
            vm.Feedback = feedbackInfoView;
            ShowDialog(vm);
            IoC.Get<MainViewModel>().CheckNotifyFeedback();
        }

        public void CreateFeedback()
        {
            AddFeedbackViewModel viewModel = IoC.Get<AddFeedbackViewModel>();
            bool? dialogResult = ShowDialog(viewModel);
            // The list is fetched again only when the dialog reports true.
            if (dialogResult == true)
            {
                LoadingFeedbacks();
            }
        }

    }

}
