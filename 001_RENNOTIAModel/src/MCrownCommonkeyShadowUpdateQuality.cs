/*
 * Collects update and removal IDs with status and pause codes, in four lists created with the
 * object. The properties hand out those same instances, so results are added in place and no list
 * can be replaced or be null.
 */
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 更新创意质量度的结果
    /// </summary>
    public class MCrownCommonkeyShadowUpdateQuality
    {
        private List<string> updateList = new List<string>();
        private List<string> removeList = new List<string>();
        private List<int> statusList = new List<int>();
        private List<int> pauseList = new List<int>();

        public List<string> Updates { get { return updateList; } }

        public List<string> Removes { get { return removeList; } }

        public List<int> StatusList { get { return statusList; } }

        public List<int> PauseList { get { return pauseList; } }  

    }
}
