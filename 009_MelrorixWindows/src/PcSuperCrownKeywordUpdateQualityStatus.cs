/*
 * Refreshes the locally stored status, quality and reason data of PC super crown keywords from the
 * remote service. BatchSave reads the stored keyword ids for aDbkey and fetches them in slices of
 * 10000 through GetUpdatedSupercrownkeywords with device type 1. Each returned keyword is appended
 * to the parallel lists of one MSupercrownKeywordUpdateQuality. After all slices, those lists go
 * to BSuperCrownkeyword.updateStatus together with the base class's AsyncUpdateQualityCallback,
 * and the elapsed time is logged.
 */
using RENNOTIA.Bll;
using RENNOTIA.Common;
using Melrorix.Language;
using System.Collections.Generic;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Log;
using TraceFramework;
using System;
using RENNOTIA.Model;
using System.Diagnostics;
using RENNOTIA.API.Melrorix;
using System.Linq;
using RENNOTIA.API.Melrorix.Servers;

namespace Melrorix.Windows
{
    public class PcSuperCrownKeywordUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        ServiceSuperCrownKeywords _cpcSupercrownkeywordService;
        MyResHeader _resHeader = null;
        Stopwatch watcher = new Stopwatch();
        /// <summary>
        /// Collects the rows of every slice. Nothing in this class clears its lists, so they keep
        /// growing across BatchSave calls on the same instance.
        /// </summary>
        private MSupercrownKeywordUpdateQuality superCrownKeywordQuality = new MSupercrownKeywordUpdateQuality();
        public PcSuperCrownKeywordUpdateQualityStatus(UpdateQualityStatusDirector director)
            : base(director)
        {
            _cpcSupercrownkeywordService = new ServiceSuperCrownKeywords();
        }
        public override void BatchSave()
        {
            // The stopwatch restarts on each call. On the early return for no ids it is left
            // running and no timing line is written.
            watcher.Reset();
            watcher.Start();
            List<long> lstKeywordids = BSuperCrownkeyword.GetKeywordIdsServer(aDbkey);
            if (lstKeywordids == null || lstKeywordids.Count == 0)
                return;

            try
            {
                //只获取一万个
                for (int temp = 0; temp <= lstKeywordids.Count / 10000 + 1; temp++)
                {
                    // The loop bound lets temp reach one past the last full slice, and this check
                    // stops it. For 25000 ids, temp 0, 1 and 2 take 10000, 10000 and 5000 ids, and
                    // at temp 3 the test 25000 < 30000 ends the loop.
                    if (lstKeywordids.Count < temp * 10000)
                        break;
                    List<long> ids = lstKeywordids.Skip(temp * 10000).Take(10000).ToList();
                    // Each slice is one service request. A null result skips only that slice, but
                    // an exception jumps to the catch below, so nothing from any slice is saved.
                    SuperCrownKeyService.CpcSuperCrownKeyType[] lst = GetUpdatedSupercrownkeywords(ids, 1);
                    if (lst != null)
                    {
                        for (int i = 0; i < lst.Length; i++)
                        {
                            // KeywordIds, Qualities, StatusList, PauseList, IsShowLst and the two
                            // reason lists gain one entry per keyword, so they stay index-aligned.
                            superCrownKeywordQuality.KeywordIds.Add(lst[i].cpcId.ToString());
                            superCrownKeywordQuality.Qualities.Add(KeywordValue.GetKeyWordQuality(lst[i].cpcQuality));
                            // offlineReason is stored in NotShowReasons and refuseReason in
                            // AudiotFailedReasons. A null reason becomes an empty string, so each
                            // list still gains one entry.
                            string aitFailedReason = lst[i].offlineReason;
                            superCrownKeywordQuality.NotShowReasons.Add(aitFailedReason ?? string.Empty);
                            string notShowReason = lst[i].refuseReason;
                            superCrownKeywordQuality.AudiotFailedReasons.Add(notShowReason ?? string.Empty);
                            //关键词状态修改
                            superCrownKeywordQuality.StatusList.Add(lst[i].status);
                            // Only an isPause of exactly 1 counts as paused; any other value is
                            // stored as 0.
                            superCrownKeywordQuality.PauseList.Add(lst[i].isPause == 1 ? 1 : 0);
                            superCrownKeywordQuality.IsShowLst.Add(lst[i].isShow);
                        }
                    }
                }
                //关键词状态修改

                if (superCrownKeywordQuality.KeywordIds != null && superCrownKeywordQuality.KeywordIds.Count > 0)
                    BSuperCrownkeyword.updateStatus(aDbkey, superCrownKeywordQuality.KeywordIds, superCrownKeywordQuality.StatusList, superCrownKeywordQuality.PauseList,
                         superCrownKeywordQuality.Qualities, superCrownKeywordQuality.AudiotFailedReasons, superCrownKeywordQuality.NotShowReasons,
                          superCrownKeywordQuality.IsShowLst,
                        AsyncUpdateQualityCallback);
            }
            catch (Exception e)
            {
                // Errors from fetching or saving are logged and swallowed, so execution still
                // reaches the timing log below.
                MyLog.APIMelrorix.Print.Error("分片超级皇冠状态时出现异常", e);
            }
            watcher.Stop();
            // The logged count is the number of ids read from aDbkey, not the number the service
            // returned.
            MyLog.TimeLog.Print.Debug(string.Format("超级皇冠计算机关键词 {0}个,{1}毫秒", lstKeywordids.Count, watcher.ElapsedMilliseconds));
        }

        private SuperCrownKeyService.CpcSuperCrownKeyType[] GetUpdatedSupercrownkeywords(List<long> keywordIds, int deviceType)
        {
            // The service fills this array through the ref parameter. Starting it empty means an
            // untouched result yields an empty array rather than null.
            SuperCrownKeyService.CpcSuperCrownKeyType[] superCrownKeys = new SuperCrownKeyService.CpcSuperCrownKeyType[0];
            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:开始获取 生效超级皇冠关键词");
            // The response header is kept in _resHeader but not examined here, so a failed request
            // shows up only as an empty or null result.
            _resHeader = _cpcSupercrownkeywordService.GetSuperCrownKeysById(_authHeader, keywordIds.ToArray(), deviceType, ref superCrownKeys);
            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:完成获取 生效超级皇冠关键词");
            return superCrownKeys;
        }

        public override string DownloadCompleteTip
        {
            get { return "计算机超级皇冠关键词下载完成"; }
        }

        public override string SaveTip
        {
            get { return "计算机超级皇冠关键词更新:{0}/{1}"; }
        }

        public override EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.SuperCrownKeywordStatus; }
        }

        public override string StatusMessage
        {
            get { throw new NotImplementedException(); }
        }
    }
}
