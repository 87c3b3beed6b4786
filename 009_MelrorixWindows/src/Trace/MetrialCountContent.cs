namespace Melrorix.Windows.Trace
{
   /// <summary>
   /// Counts of plans, groups, keywords and ideas in one download.
   /// </summary>
   public class MetrialCountContent
    {
        public int PlanCount { get; set; }
        public int GroupCount { get; set; }
        public int KeywordCount { get; set; }
        public int IdeaCount { get; set; }
    }
}
