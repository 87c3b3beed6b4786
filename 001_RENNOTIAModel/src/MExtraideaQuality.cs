using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Sub-link and picture results of extra creatives, in parallel lists that start empty.
    /// </summary>
    public class MExtraideaQuality
    {
        private List<string> cpcExtraideaIds = new List<string>();
        private List<int> subchainStatusList = new List<int>();
        private List<int> picStatusList = new List<int>();
        private List<int> pauseList = new List<int>();
        private List<int> validities = new List<int>();
        private List<string> subchainAuditFailedReasons = new List<string>();
        private List<string> picAuditFailedReasons = new List<string>();

        public List<string> CpcExtraideaIds
        {
            get { return cpcExtraideaIds; }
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

        public List<int> Validities
        {
            get { return validities; }
        }

        public List<string> SubchainAuditFailedReasons
        {
            get { return subchainAuditFailedReasons; }
        }

        public List<string> PicAuditFailedReasons
        {
            get { return picAuditFailedReasons; }
        }
    }
}
