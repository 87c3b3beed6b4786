/*
 * One frequently asked question and its answer, identified by id.
 */
namespace RENNOTIA.API.Melrorix.Biz
{
    public class FeedbackHot
    {
        public int id { get; set; }

        public string question { get; set; }

        public string answer { get; set; }
    }
}
