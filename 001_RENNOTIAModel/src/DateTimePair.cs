using System;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 时间日期对
    /// </summary>
    public class DateTimePair
    {
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime BeginDate { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime EndDate { get; set; }
    }
}
