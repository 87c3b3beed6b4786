/*
 * Holds a single feedback id for a look-up by that id.
 */
namespace RENNOTIA.API.Melrorix.Biz
{
    public class FeedbackIdQuery
    {
        public int feedbackId { get; set; }
    }
}
