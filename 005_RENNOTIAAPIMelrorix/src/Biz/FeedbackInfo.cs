/*
 * Feedback record as submitted: category, scene, device, OS, app version, contact and text, with
 * optional picture and audio links. The constructor presets appKey and sets platform to 3, while
 * every other field starts at its default (null strings, zero ids), so callers fill only what they
 * send.
 */
namespace RENNOTIA.API.Melrorix.Biz
{
    public class FeedbackInfo
    {
        public FeedbackInfo()
        {
            appKey = "YOUR_APP_KEY";
            platform = 3;
        }

        public string appKey { get; set; }

        public int feedbackId { get; set; }

        public string appVersion { get; set; }

        public int cateId { get; set; }

        public int sceneId { get; set; }

        public string otherCate { get; set; }

        public int platform { get; set; }

        public string device { get; set; }

        public string os { get; set; }

        public string username { get; set; }

        public string contact { get; set; }

        public string content { get; set; }

        public string picUrl { get; set; }

        public string audioUrl { get; set; }
    }
}
