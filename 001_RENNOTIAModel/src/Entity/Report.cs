using System;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// One record per account, report type and date range, with UpdateTime showing when it was last
    /// refreshed.
    /// </summary>
    public class Report : BaseEntity
    {
        /// <summary>
        /// 客户UUID
        /// </summary>
        public string Accountuuid { get; set; }
        /// <summary>
        /// 报告类型
        /// </summary>
        public long ReportType { get; set; }
        /// <summary>
        /// 报告时间模式
        /// </summary>
        public long DateRange { get; set; }
        /// <summary>
        /// 记录更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }
    }
}
