/*
 * Represents one row of day-level report data: the ids of the account, plan, group, keyword and
 * idea it belongs to, a device and a date, the metric values, and display names and idea texts for
 * the same row.
 */
using System;
using RENNOTIA.Common;

namespace RENNOTIA.Model.Entity
{
    public class ReportDay : BaseEntity
    {
        /// <summary>
        /// Accountuuid links the row to an account by its UUID, while AccountID below holds the
        /// numeric account id.
        /// </summary>
        public string ReportDayuuid { get; set; }
        public string Accountuuid { get; set; }
        public long RType { get; set; }
        public DateTime RDateTime { get; set; }
        public MelrorixEnum.ReportDevice RDevice { get; set; }
        public long AccountID { get; set; }
        /// <summary>
        /// These ids are plain longs with no nullable form, so any id not filled in reads as 0.
        /// </summary>
        public long PlanID { get; set; }
        public long GroupID { get; set; }
        public long KeywordID { get; set; }
        public long IdeaID { get; set; }
        /// <summary>
        /// The metrics from RCost to RTs use the same names as the report fields on PlanEntity, but
        /// here RClick, RImpression, RCtr, RKeyCount and RTs are long instead of int or double.
        /// </summary>
        public double RCost { get; set; }
        public double RCpc { get; set; }
        public long RClick { get; set; }
        public long RImpression { get; set; }
        public long RCtr { get; set; }
        public double RAvgRank { get; set; }
        public long RKeyCount { get; set; }
        public long RTs { get; set; }

        /// <summary>
        /// 账户名
        /// </summary>
        public string AccountName { get; set; }
        /// <summary>
        /// 计划名
        /// </summary>
        public string PlanName { get; set; }
        /// <summary>
        /// 组名
        /// </summary>
        public string GroupName { get; set; }
        /// <summary>
        /// 关键词名
        /// </summary>
        public string KeywordName { get; set; }
        /// <summary>
        /// 搜索词
        /// </summary>
        public string SearchKey { get; set; }
        /// <summary>
        /// 创意标题
        /// </summary>
        public string IdeaTitle { get; set; }
        /// <summary>
        /// 创意描述1
        /// </summary>
        public string IdeaDes1 { get; set; }
        /// <summary>
        /// 创意描述2
        /// </summary>
        public string IdeaDes2 { get; set; }
        /// <summary>
        /// PC访问URL
        /// </summary>
        public string IdeaVisitUrl { get; set; }
        /// <summary>
        /// 移动端访问URL
        /// </summary>
        public string IdeaMobileVisitUrl { get; set; }
        /// <summary>
        /// PC显示地址
        /// </summary>
        public string IdeaShowUrl { get; set; }
        /// <summary>
        /// 移动显示地址
        /// </summary>
        public string IdeaMobileShowUrl { get; set; }
    }
}
