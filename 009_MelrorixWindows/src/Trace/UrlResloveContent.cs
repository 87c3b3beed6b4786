/*
 * Holds counts and a mode as plain settable integers, with no range checks.
 */
namespace Melrorix.Windows.Trace
{
    public class UrlResloveContent
    {
        public int UrlCount { set; get; }
        public int Mode { set; get; }
        public int KeywordCount { set; get; }
        public int IdeaCount { set; get; }
    }
}
