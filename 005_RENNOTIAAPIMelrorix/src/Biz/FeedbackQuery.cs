/*
 * Paged query of one user's feedback; the constructor presets appKey, page 1 and 99 rows per page.
 */
namespace RENNOTIA.API.Melrorix.Biz
{
    public class FeedbackQuery
    {
        public FeedbackQuery()
        {
            appKey = "YOUR_APP_KEY";
            pageSize = 99;
            pageNo = 1;
        }

        public string appKey { get; set; }

        public string username { get; set; }

        public int pageSize { get; set; }

        public int pageNo { get; set; }

    }
}
