/*
 * Collects plan ids, status values and pause values in three lists. Each list is created along
 * with the object and is reached only through a getter.
 */
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    public class MPlanQuality
    {
        /// <summary>
        /// The getter-only properties hand out this same instance, so callers fill it in place and
        /// it is never null.
        /// </summary>
        private List<string> cpcPlanIdList = new List<string>();

        public List<string> CpcPlanIds
        {
            get { return cpcPlanIdList; }
        }

        private List<int> statusList = new List<int>();
        /// <summary>
        /// 创意状态列表<ProductStatus>，当列表中的值为NoQualityInfo时，Quality的信息没有更新
        /// </summary>
        public List<int> StatusList
        {
            get { return statusList; }
        }

        private List<int> pauseList = new List<int>();

        public List<int> PauseList
        {
            get { return pauseList; }
        }
    }
}
