/*
 * Holds a narrower set of results as separate live lists: string IDs, quality values, status,
 * pause and show flags, and reason strings. Each list is created with the object and exposed by a
 * getter-only property, and nothing keeps the lists in step with one another.
 */
using System;
using System.Collections.Generic;

using RENNOTIA.BizConstants;

namespace RENNOTIA.Model
{
    public class MSupercrownKeywordUpdateQuality
    {
        private List<string> cpcIdList = new List<string>();
        /// <summary>
        /// The ID list is the field named cpcIdList, read out under the name KeywordIds.
        /// </summary>
        public List<string> KeywordIds { get { return this.cpcIdList; } }

        private List<long> qualityList = new List<long>();
        public List<long> Qualities { get { return this.qualityList; } }//获取质量度

        private List<Int32> statusList = new List<Int32>();
        public List<Int32> StatusList { get { return this.statusList; } }//获取关键词状态

        private List<Int32> pauseList = new List<Int32>();
        public List<Int32> PauseList { get { return this.pauseList; } }//获取关键词暂停

        private List<string> notShowReasonLst = new List<string>();
        public List<string> NotShowReasons { get { return this.notShowReasonLst; } }

        private List<string> auditFailedReasonLst = new List<string>();
        public List<string> AudiotFailedReasons { get { return this.auditFailedReasonLst; } }

        private List<int> isShowLst = new List<int>();
        public List<int> IsShowLst { get { return this.isShowLst; } }
    }
}
