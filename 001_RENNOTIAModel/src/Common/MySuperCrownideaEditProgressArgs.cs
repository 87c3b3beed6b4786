/*
 * Event arguments for crown idea edit progress. They name the account by uuid, the plan and group
 * as objects, and the idea by uuid, with current and total counts for a progress display.
 */
using System;

namespace RENNOTIA.Model.Common
{
    /// <summary>
    /// 修改创意进度
    /// </summary>
    public class MySuperCrownideaEditProgressArgs : EventArgs
    {
        public string AccountUuid { get; set; }

        public MPlan Plan { get; set; }

        public MGroup Group { get; set; }

        public string IdeaUuid { get; set; }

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
