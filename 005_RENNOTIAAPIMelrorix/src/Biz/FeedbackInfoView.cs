/*
 * Display view of one feedback entry: category and scene names instead of ids, a numeric status
 * and a preformatted creation time string.
 */
namespace RENNOTIA.API.Melrorix.Biz
{
    public class FeedbackInfoView
    {
        public int feedbackId { get; set; }

        public string contact { get; set; }

        public string content { get; set; }

        public string cateName { get; set; }

        public string sceneName { get; set; }

        public int status { get; set; }

        public string picUrl { get; set; }

        public string createTimeStr { get; set; }
    }
}
