using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Status and pause results of groups, in parallel lists that start empty.
    /// </summary>
    public class MGroupQuality
    {
        private List<string> cpcGrpIds = new List<string>();
        private List<int> statusList = new List<int>();
        private List<int> pauseList = new List<int>();

        public List<string> CpcGrpIds
        {
            get { return cpcGrpIds; }
        }

        public List<int> StatusList
        {
            get { return statusList; }
        }

        public List<int> PauseList
        {
            get { return pauseList; }
        }
    }
}
