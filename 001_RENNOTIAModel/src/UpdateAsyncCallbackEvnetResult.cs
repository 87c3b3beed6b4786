/*
 * Result for update callbacks; it adds a quality status step and a tip text.
 */
namespace RENNOTIA.Model
{
    public class UpdateAsyncCallbackEvnetResult : MyAsyncCallbackModel
    {
        public QualityStatusStep Step { get; set; }
        public string UpdateTip { get; set; }
    }
}
