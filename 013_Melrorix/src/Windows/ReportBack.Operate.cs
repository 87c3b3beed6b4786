using System;
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows {
    /// <summary>
    /// The forms in which the search-term report (Operate.SearchKey, with the keywords it covers)
    /// and the WPF report summary (Operate.Report; the range is already in the dates) open ReportBack.
    /// </summary>
    public partial class ReportBack {
        /// <summary> 搜索词报告的关键词ID </summary>
        private List<long> KeywordIds { get; set; }

        public ReportBack(MUser aUser, Operate aOperate, DateTime aBeginDate, DateTime aEndDate,
                          ReportDevice device, List<string> aPlanuuids, List<long> aKeywordIds,
                          CompleteCallBackEvent aCompleteCallBackEvent)
            : this(aUser, aOperate, aBeginDate, aEndDate, device, aPlanuuids, aCompleteCallBackEvent) {
            KeywordIds = aKeywordIds;
        }

        public ReportBack(MUser aUser, Operate aOperate, ReportDevice device, DateTime aBeginDate,
                          DateTime aEndDate, ReportRange range, CompleteCallBackEvent aCompleteCallBackEvent)
            : this(aUser, aOperate, aBeginDate, aEndDate, device, null, aCompleteCallBackEvent) {
        }

        public ReportBack(MUser aUser, Operate aOperate, ReportRange range, DateTime aBeginDate,
                          DateTime aEndDate, ReportDevice device, List<string> aPlanuuids,
                          List<long> aKeywordIds, CompleteCallBackEvent aCompleteCallBackEvent)
            : this(aUser, aOperate, aBeginDate, aEndDate, device, aPlanuuids, aKeywordIds, aCompleteCallBackEvent) {
        }
    }
}
