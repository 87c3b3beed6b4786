/*
 * Refreshes the stored quality and status of PC super crown keywords from the remote service.
 * Stored material ids, for the given plans or all of them, are queried in slices of 10000, with
 * one request per slice and no shadow records. AddSuperCrownKeywordQuality appends each slice's
 * results to one model of parallel lists. After the loop, BSuperCrownkeyword.updateStatus writes
 * everything back in one call, and only when at least one keyword came back.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.API.Melrorix.SuperCrownKeyService;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using Caliburn.Micro;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Melrorix.StartUp
{
    public class PcSuperCrownKeywordUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        /// <summary>
        /// Null or empty means every keyword id stored under aDbkey is refreshed.
        /// </summary>
        private List<long> planidList;
        private ServiceSuperCrownKeywords _cpcSupercrownkeywordService;
        private MyResHeader _resHeader;
        private Stopwatch watcher = new Stopwatch();
        /// <summary>
        /// Seven parallel lists: ids, qualities, offline reasons, refuse reasons, statuses, pauses
        /// and show flags all share one index per keyword.
        /// </summary>
        private MSupercrownKeywordUpdateQuality superCrownKeywordQuality = new MSupercrownKeywordUpdateQuality();

        public PcSuperCrownKeywordUpdateQualityStatus(UpdateQualityStatusDirector director, List<long> planidList)
            : base(director)
        {
            this._cpcSupercrownkeywordService = new ServiceSuperCrownKeywords();
            this.planidList = planidList;
        }

        public override void BatchSave()
        {
            watcher.Reset();
            watcher.Start();
            List<long> materialIdList = null;
            if (planidList == null || planidList.Count == 0)
            {
                materialIdList = Caliburn.Micro.IoC.Get<ISuperCrownkeywordPcBusiness>() .GetMaterialIdsByPlanIds(aDbkey).ToList();
            }
            else
            {
                materialIdList = Caliburn.Micro.IoC.Get<ISuperCrownkeywordPcBusiness>() .GetMaterialIdsByPlanIds(aDbkey, planidList).ToList();
            }
            // An empty id set returns before any service call and before the timing log.
            if (null == materialIdList || materialIdList.Count == 0)
            {
                return;
            }
            try
            {
                // With 15000 ids the bound is 15000/10000+1 = 2, so slices 0-9999 and 10000-14999
                // are sent; at i = 2, 15000 < 20000 and the loop stops.
                for (int i = 0; i <= materialIdList.Count / 10000 + 1; i++)
                {
                    if (materialIdList.Count < i * 10000)
                    {
                        break;
                    }
                    List<long> ideaIdsSplit = materialIdList.Skip(i * 10000).Take(10000).ToList();
                    CpcSuperCrownKeyType[] keywordAll = this.GetUpdatedSupercrownkeywords(ideaIdsSplit, (int)DeviceType.pc);
                    AddSuperCrownKeywordQuality(keywordAll);
                }
                // Unlike the other refreshers, this one also requires a non-empty list, so no
                // write is made when nothing came back.
                if (superCrownKeywordQuality.KeywordIds != null && superCrownKeywordQuality.KeywordIds.Count > 0)
                {
                    BSuperCrownkeyword.updateStatus(aDbkey, superCrownKeywordQuality.KeywordIds, superCrownKeywordQuality.StatusList, superCrownKeywordQuality.PauseList, superCrownKeywordQuality.Qualities, superCrownKeywordQuality.AudiotFailedReasons, superCrownKeywordQuality.NotShowReasons, superCrownKeywordQuality.IsShowLst, this.AsyncUpdateQualityCallback);
                }

            }
            catch (System.Exception ex)
            {
                // Any exception is logged and swallowed; timing is still recorded below.
                Log.Error("分片超级皇冠状态时出现异常", ex);
            }
            watcher.Stop();
            Log.Info(string.Format("超级皇冠计算机关键词 {0}个,{1}毫秒", materialIdList.Count, watcher.ElapsedMilliseconds));
        }
        /// <summary>
        /// 添加超级皇冠关键词质量度
        /// </summary>
        private void AddSuperCrownKeywordQuality(CpcSuperCrownKeyType[] aSupercrownkeywordAll)
        {
            // A null result for a slice adds nothing, and the remaining slices still run.
            if (aSupercrownkeywordAll != null)
            {
                for (int j = 0; j < aSupercrownkeywordAll.Length; j++)
                {
                    superCrownKeywordQuality.KeywordIds.Add(aSupercrownkeywordAll[j].cpcId.ToString());
                    // Quality is stored in the form returned by KeywordValue.GetKeyWordQuality,
                    // not as the raw cpcQuality.
                    superCrownKeywordQuality.Qualities.Add(KeywordValue.GetKeyWordQuality(aSupercrownkeywordAll[j].cpcQuality));
                    string notShowReason = aSupercrownkeywordAll[j].offlineReason;
                    // Blank reasons are kept as empty ones, so both lists line up with KeywordIds.
                    superCrownKeywordQuality.NotShowReasons.Add(notShowReason ?? string.Empty);
                    string auditFailedReason = aSupercrownkeywordAll[j].refuseReason;
                    superCrownKeywordQuality.AudiotFailedReasons.Add(auditFailedReason ?? string.Empty);
                    superCrownKeywordQuality.StatusList.Add(aSupercrownkeywordAll[j].status);
                    // The pause flag is normalized: 1 stays 1 and any other value, such as 2,
                    // becomes 0.
                    superCrownKeywordQuality.PauseList.Add((aSupercrownkeywordAll[j].isPause == 1) ? 1 : 0);
                    superCrownKeywordQuality.IsShowLst.Add(aSupercrownkeywordAll[j].isShow);
                }
            }
        }

        /// <summary>
        /// 下载超级皇冠计算机关键词
        /// </summary>
        private CpcSuperCrownKeyType[] GetUpdatedSupercrownkeywords(List<long> keywordIds, int deviceType)
        {
            CpcSuperCrownKeyType[] lstSupercrownkeynord = new CpcSuperCrownKeyType[] { };

            Log.Info("根据ID获取超级皇冠创意:开始获取 生效超级皇冠关键词");
            // The ref array starts empty and is replaced by the service's results for the given
            // device type.
            this._resHeader = this._cpcSupercrownkeywordService.GetSuperCrownKeysById(_authHeader, keywordIds.ToArray(), deviceType, ref lstSupercrownkeynord);
            Log.Info("根据ID获取超级皇冠创意:完成获取 生效超级皇冠关键词");
            return lstSupercrownkeynord;
        }

        public override string DownloadCompleteTip
        {
            get { return "计算机超级皇冠关键词下载完成"; }
        }

        public override string SaveTip
        {
            // Composite format string with two placeholders, filled in by the caller.
            get { return "计算机超级皇冠关键词更新:{0}/{1}"; }
        }

        public override EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.pcSupercrownkeywordUpdateQualityProgress; }
        }
    }
}
