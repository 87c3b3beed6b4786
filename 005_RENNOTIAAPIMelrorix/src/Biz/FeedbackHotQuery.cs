/*
 * Paged query for hot feedback items; the constructor presets appKey, page 1 and 10 rows per page,
 * and cateId stays 0.
 */
namespace RENNOTIA.API.Melrorix.Biz
{
    public class FeedbackHotQuery
    {
        public FeedbackHotQuery()
        {
            appKey = "YOUR_APP_KEY";
            pageSize = 10;
            pageNo = 1;
        }
        public string appKey { get; set; }

        public int cateId { get; set; }

        public int pageSize { get; set; }

        public int pageNo { get; set; }

    }
}
