/*
 * Holds a keyword count and three integer flags, all zero until set.
 */
namespace Melrorix.Windows.Trace
{
    public class UrlTraceContent
    {
        public int KeywordCount { set; get; }

        public int FlowFlag { set; get; }
        public int KeywordFlag { set; get; }
        public int IdeaFlag { set; get; }
    }
}
