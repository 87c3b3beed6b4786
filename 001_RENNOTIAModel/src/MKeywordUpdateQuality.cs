/*
 * Holds results as separate lists: string IDs, long quality values, int status, pause and show
 * flags, and reason strings, each exposed through a getter-only property. Callers fill and read
 * the lists directly. The class does no checking of its own, so it does not keep the lists the
 * same length or in step with one another.
 */
using System;
using System.Collections.Generic;

using RENNOTIA.BizConstants;

namespace RENNOTIA.Model
{
    public class MKeywordUpdateQuality
    {
        /// <summary>
        /// Every list is created with the object and has no setter, so a property never returns
        /// null and always hands back the same live list.
        /// </summary>
        private List<string> cpcIdList = new List<string>();
        public List<string> CpcIds { get { return this.cpcIdList; } }

        private List<long> qualityList = new List<long>();
        public List<long> Qualities { get { return this.qualityList; } }//获取质量度

        private List<long> mbQualityList = new List<long>();
        public List<long> MBQualities { get { return this.mbQualityList; } }//获取手机质量度

        private List<int> statusList = new List<int>();
        public List<int> StatusList { get { return this.statusList; } }//获取关键词状态

        private List<int> pauseList = new List<int>();
        public List<int> PauseList { get { return this.pauseList; } }//获取关键词暂停

        private List<int> isShowList = new List<int>();
        public List<int> IsShowList { get { return this.isShowList; } }//获取关键词是否展示

        private List<string> notShowReasonLst = new List<string>();
        public List<string> NotShowReasons { get { return this.notShowReasonLst; } }

        private List<int> isNotInsertList = new List<int>();
        public List<int> IsNotInsertList { get { return this.isNotInsertList; } }

        private List<string> notInsertReasonLst = new List<string>();
        public List<string> NotInsertReasons { get { return this.notInsertReasonLst; } }

        private List<string> auditFailedReasonLst = new List<string>();
        public List<string> AudiotFailedReasons { get { return this.auditFailedReasonLst; } }

        private List<Int32> colorList = new List<Int32>();
    }
}
