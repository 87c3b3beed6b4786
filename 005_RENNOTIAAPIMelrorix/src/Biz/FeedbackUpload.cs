/*
 * Plain holder of two strings for one uploaded picture; no defaults are set.
 */
namespace RENNOTIA.API.Melrorix.Biz
{
    public class FeedbackUpload
    {
        //图片CDN地址
        public string cdnUrl { get; set; }

        //图片链接名称
        public string name { get; set; }
    }
}
