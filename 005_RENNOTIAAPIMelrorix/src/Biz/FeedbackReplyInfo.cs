/*
 * One reply in a feedback thread, tied to its feedback by feedbackId, with fromUser kept as an int
 * and the time preformatted.
 */
namespace RENNOTIA.API.Melrorix.Biz
{
    public class FeedbackReplyInfo
    {
        public int replyId { get; set; }

        public int feedbackId { get; set; }

        public string username { get; set; }

        public string content { get; set; }

        public int fromUser { get; set; }

        public string picUrl { get; set; }

        public string createTimeStr { get; set; }
    }
}
