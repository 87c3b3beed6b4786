/*
 * Holds one set of report figures for the item named by MyID: cost, CPC, clicks, impressions, CTR,
 * average rank, key count and RTs.
 */
namespace RENNOTIA.Model.Common
{
    public class MyReportModel
    {
        /// <summary>
        /// Every ID and figure starts at zero, so a fresh instance reads as an empty report.
        /// </summary>
        public MyReportModel()
        {
            this.MyID = 0;
            this.RCost = 0;
            this.RCpc = 0;
            this.RClick = 0;
            this.RImpression = 0;
            this.RCtr = 0;
            this.RAvgRank = 0;
            this.RKeyCount = 0;
            this.RTs = 0;
        }

        public long MyID { get; set; }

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
