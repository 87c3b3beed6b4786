using System;

namespace RENNOTIA.Model.Common
{
    /// <summary>
    /// 修改项目进度
    /// </summary>
    public class MyPlanEditProgressArgs:EventArgs
    {
        /// <summary>
        /// Identifies the account whose plan edit is being reported.
        /// </summary>
        public string AccountUuid { get; set; }

        public string PlanUuid { get; set; }

        /// <summary>
        /// 当前进度
        /// </summary>
        public int CurrentProgress { get; set; }
        /// <summary>
        /// 总进度
        /// </summary>
        public int TotalProgress { get; set; }
    }
}
