/*
 * Holds ids to update and ids to remove, plus status and pause value lists. All four are created
 * along with the object and exposed by getter-only properties.
 */
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    public class MSupercrownideaShadowUpdateQuality
    {
        /// <summary>
        /// Callers add to Updates and Removes directly, since no setter exists to swap either list.
        /// </summary>
        private List<string> updateList = new List<string>();

        public List<string> Updates
        {
            get { return updateList; }
        }

        private List<string> removeList = new List<string>();

        public List<string> Removes 
        {
            get { return removeList; } 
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
