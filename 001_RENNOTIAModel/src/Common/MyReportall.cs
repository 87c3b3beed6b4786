/*
 * Holds one set of report figures tied to an account, plan, group, keyword and idea by their long
 * IDs. The metrics are the same as in MyReportModel, which uses a single MyID in place of the five
 * IDs.
 */
namespace RENNOTIA.Model.Common
{
    public class MyReportall
    {
        /// <summary>
        /// All five IDs and every figure start at zero, so any ID level a caller never sets stays
        /// 0.
        /// </summary>
        public MyReportall()
        {
            this.AccountID = 0;
            this.PlanID = 0;
            this.GroupID = 0;
            this.KeywordID = 0;
            this.IdeaID = 0;
            this.RCost = 0;
            this.RCpc = 0;
            this.RClick = 0;
            this.RImpression = 0;
            this.RCtr = 0;
            this.RAvgRank = 0;
            this.RKeyCount = 0;
            this.RTs = 0;
        }
        public long AccountID { get; set; }
        public long PlanID { get; set; }
        public long GroupID { get; set; }
        public long KeywordID { get; set; }
        public long IdeaID { get; set; }

        public double RCost { get; set; }

        public double RCpc { get; set; }

        public int RClick { get; set; }

        public int RImpression { get; set; }

        public double RCtr { get; set; }

        public double RAvgRank { get; set; }

        public double RKeyCount { get; set; }

        public double RTs { get; set; }
    }
}
