/*
 * Wraps the feedback endpoints as typed calls. Each method packs its arguments into a small query
 * or info object and passes it, with an endpoint taken from MyConfig, to an inherited ServiceBase
 * helper. It returns that helper's result unchanged. The methods share no state and need no call
 * order.
 */
using System.Collections.Generic;
using RENNOTIA.API.Melrorix.Biz;

namespace RENNOTIA.API.Melrorix.Servers
{
    public class ServiceFeedback : ServiceBase
    {
        /// <summary>
        /// The PostAPI overload without a type argument yields a plain NotifyResult with no
        /// payload; ReplyFeedback and SetFeedbackRead use it as well.
        /// </summary>
        public NotifyResult SubmitFeedback(FeedbackInfo feedbackInfo)
        {
            var result = PostAPI(MyConfig.FeedbackSubmit, feedbackInfo);

            return result;
        }

        /// <summary>
        /// Only username is set on the query, and the list comes back wrapped in a PageResult.
        /// </summary>
        public NotifyResult<PageResult<FeedbackInfoView>> GetFeedbacks(string username)
        {
            var result = PostAPI<PageResult<FeedbackInfoView>>(MyConfig.FeedbackQueryList, new FeedbackQuery() { username = username });

            return result;
        }

        public NotifyResult<PageResult<FeedbackHot>> GetFeedbackHots(int cateId)
        {
            var result = PostAPI<PageResult<FeedbackHot>>(MyConfig.FeedbackHotList, new FeedbackHotQuery { cateId = cateId });

            return result;
        }

        public NotifyResult<FeedbackUpload> UploadFeedbackPic(string filepath)
        {
            // Unlike PostAPI, whose type argument is the payload inside NotifyResult, UploadFile
            // takes the whole NotifyResult<FeedbackUpload> as its type argument.
            var result = UploadFile<NotifyResult<FeedbackUpload>>(filepath, MyConfig.FeedbackUpload);

            return result;
        }

        public NotifyResult<List<FeedbackReplyInfo>> GetFeedbackReplies(int feedbackId)
        {
            var result = PostAPI<List<FeedbackReplyInfo>>(MyConfig.FeedbackReplyList, new FeedbackIdQuery { feedbackId = feedbackId});

            return result;
        }

        public NotifyResult ReplyFeedback(FeedbackReplyInfo feedbackReplyInfo)
        {
            var result = PostAPI(MyConfig.FeedbackReply, feedbackReplyInfo);

            return result;
        }

        public NotifyResult SetFeedbackRead(int feedbackId)
        {
            // This uses the same FeedbackIdQuery as GetFeedbackReplies, so both endpoints are
            // keyed only by feedbackId.
            var result = PostAPI(MyConfig.FeedbackSetReadStatus, new FeedbackIdQuery { feedbackId = feedbackId });

            return result;
        }

        public NotifyResult<int> QueryUnreadCount(string username)
        {
            // FeedbackQuery is reused from GetFeedbacks, and the payload is the count itself as an
            // int.
            var result = PostAPI<int>(MyConfig.FeedbackQueryUnreadCount, new FeedbackQuery { username = username });

            return result;
        }

        public NotifyResult<List<ApplicationDict>> GetFeedbackCates()
        {
            // The AppKeyQuery is sent with no fields set; the three dictionary lookups here differ
            // only in their endpoint.
            var result = PostAPI<List<ApplicationDict>>(MyConfig.FeedbackCateList, new AppKeyQuery { });

            return result;
        }

        public NotifyResult<List<ApplicationDict>> GetFeedbackScenes()
        {
            var result = PostAPI<List<ApplicationDict>>(MyConfig.FeedbackSceneList, new AppKeyQuery { });

            return result;
        }

        public NotifyResult<List<ApplicationDict>> GetFeedbackHotCates()
        {
            var result = PostAPI<List<ApplicationDict>>(MyConfig.FeedbackHotCateList, new AppKeyQuery { });

            return result;

        }

    }
}
