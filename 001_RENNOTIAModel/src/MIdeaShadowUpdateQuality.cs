using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Pending creative copies to update and to remove, with their status and pause values.
    /// </summary>
    public class MIdeaShadowUpdateQuality
    {
        private List<string> updates = new List<string>();
        private List<string> removes = new List<string>();
        private List<int> statusList = new List<int>();
        private List<int> pauseList = new List<int>();

        public List<string> Updates
        {
            get { return updates; }
        }

        public List<string> Removes
        {
            get { return removes; }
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
