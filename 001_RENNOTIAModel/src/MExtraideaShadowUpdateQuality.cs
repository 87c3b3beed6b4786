using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Pending extra creative copies to update and to remove, with their status and pause values.
    /// </summary>
    public class MExtraideaShadowUpdateQuality
    {
        private List<string> updates = new List<string>();
        private List<string> removes = new List<string>();
        private List<int> subchainStatusList = new List<int>();
        private List<int> picStatusList = new List<int>();
        private List<int> pauseList = new List<int>();

        public List<string> Updates
        {
            get { return updates; }
        }

        public List<string> Removes
        {
            get { return removes; }
        }

        public List<int> SubchainStatusList
        {
            get { return subchainStatusList; }
        }

        public List<int> PicStatusList
        {
            get { return picStatusList; }
        }

        public List<int> PauseList
        {
            get { return pauseList; }
        }
    }
}
