/*
 * Shows one feedback entry with its reply thread and lets the current user post a reply. Feedback
 * must be set before the view loads, because OnViewLoaded uses its feedbackId to fetch the replies
 * and mark the entry read. Each server call creates a new ServiceFeedback, and an unsuccessful
 * result is shown as a warning message. After a successful reply the thread is fetched again from
 * the server, so the new reply is not appended locally.
 */
using Caliburn.Micro;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Biz;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using Melrorix.StartUp.Core;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Melrorix.StartUp.Views.Feedback
{
    /// <summary>
    /// FeedbackReplyView.xaml 的交互逻辑
    /// </summary>
    public class FeedbackReplyViewModel : BaseViewModel
    {
        private FeedbackInfoView feedback = null;
        private BindableCollection<FeedbackReplyInfo> feedbackReplies;
        public FeedbackInfoView Feedback
        {
            get { return feedback; }
            set
            {
                feedback = value;
                // The image is loaded from picUrl only when one is present; otherwise SelectImage
                // keeps its previous value.
                if (feedback != null && !string.IsNullOrEmpty(feedback.picUrl))
                {
                    SelectImage = new BitmapImage(new Uri(feedback.picUrl));
                }
                NotifyOfPropertyChange(() => Feedback);
            }
        }

        public BindableCollection<FeedbackReplyInfo> FeedbackReplies
        {
            get { return feedbackReplies; }
            set
            {
                feedbackReplies = value;
                NotifyOfPropertyChange(() => FeedbackReplies);
            }
        }
        private string content = string.Empty;
        public string Content
        {
            get { return content; }
            set
            {
                content = value;
                NotifyOfPropertyChange(() => Content);
            }
        }

        private System.Windows.Media.ImageSource selectImage;
        public System.Windows.Media.ImageSource SelectImage
        {
            get { return selectImage; }
            set
            {
                selectImage = value;
                NotifyOfPropertyChange(() => SelectImage);
            }
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);

            // Replies are loaded before the read flag is set. If marking the entry read fails, the
            // only effect is a warning, and the loaded replies stay in place.
            LoadingFeedbackReplied();
            ServiceFeedback service = new ServiceFeedback();
            NotifyResult ret = service.SetFeedbackRead(this.Feedback.feedbackId);
            if (!ret.success)
            {
                ShowWarningMessage(ret.errorMsg);
                return;
            }
        }

        public override void TryClose(bool? dialogResult = null)
        {
            base.TryClose(dialogResult);
        }

        /// <summary>
        /// Reloads the reply thread; its (object state) signature fits a System.Threading.Timer
        /// callback.
        /// </summary>
        private void TimerCallback(object state)
        {
            LoadingFeedbackReplied();
        }

        private void LoadingFeedbackReplied()
        {
            ServiceFeedback service = new ServiceFeedback();
            // On success the whole collection is replaced, so the view rebinds to a new list
            // rather than receiving item changes. On failure the old list stays.
            NotifyResult<List<FeedbackReplyInfo>> ret = service.GetFeedbackReplies(this.Feedback.feedbackId);
            if (ret.success)
            {
                FeedbackReplies = new BindableCollection<FeedbackReplyInfo>(ret.data);
            }
            else
            {
                ShowWarningMessage(ret.errorMsg);
            }
        }

        public void ReplyFeedback()
        {
            if (string.IsNullOrEmpty(Content))
            {
                ShowWarningMessage("反馈内容不能为空，请填写");
                return;
            }
            // Both length limits are inclusive: 9 characters are rejected, 10 and 200 are
            // accepted, and 201 are rejected.
            if (Content.Length < 10 || Content.Length > 200)
            {
                ShowWarningMessage("反馈内容字数限制为：10 ~ 200");
                return;
            }
            ServiceFeedback service = new ServiceFeedback();
            FeedbackReplyInfo reply = new FeedbackReplyInfo();
            reply.feedbackId = feedback.feedbackId;
            // The reply is attributed to the logged-in user's Name.
            MUser user = BUser.CurrentUser;
            reply.username = user.Name;
            reply.content = Content;
            NotifyResult ret = service.ReplyFeedback(reply);
            if (ret.success)
            {
                // Clearing Content resets the input, and the thread is then fetched again so the
                // new reply appears.
                Content = string.Empty;
                LoadingFeedbackReplied();
            }
            else
            {
                ShowWarningMessage(ret.errorMsg);
            }
        }

        public void BtnClose_Click()
        {
            TryClose(false);
        }
    }
}
