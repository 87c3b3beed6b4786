/*
 * Refreshes quality, status, pause, show state and reasons for locally stored mobile super crown
 * keywords, limited to the given plans when any are given. BatchSave reads the local ids, fetches
 * their current records in slices of 10000, and appends each record's fields to parallel lists in
 * one quality object. After all slices, a single updateStatus call writes every list at once.
 * Unlike the other updaters, this one fetches no shadow copies and deletes nothing.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.API.Melrorix.SuperCrownKeyService;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Caliburn.Micro;

namespace Melrorix.StartUp
{
    public class MobileSuperCrownKeywordUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        List<long> planidList = null;

        ServiceSuperCrownKeywords _cpcSupercrownKeywordService = null;
        MyResHeader _resHeader = null;

        Stopwatch watcher = new Stopwatch();

        /// <summary>
        /// Seven parallel lists, all growing across slices; index n of each list describes the same
        /// keyword.
        /// </summary>
        MSupercrownKeywordUpdateQuality mobilesupercrownkeywordQuality = new MSupercrownKeywordUpdateQuality();

        public MobileSuperCrownKeywordUpdateQualityStatus(UpdateQualityStatusDirector director, List<long> planidList)
            : base(director)
        {
            this._cpcSupercrownKeywordService = new ServiceSuperCrownKeywords();
            this.planidList = planidList;
        }


        public override void BatchSave()
        {
            List<MSuperCrownkeyword> aSupercrownkeywords = new List<MSuperCrownkeyword>();
            // A plan list that is null or empty is passed as null, so both cases read every local
            // keyword id.
            List<long> SuperCrownKeywordIds = (planidList == null || planidList.Count == 0)
                ? IoC.Get<ISuperCrownkeywordMobileBusiness>().GetMaterialIdsByPlanIds(aDbkey, null) as List<long>
                : IoC.Get<ISuperCrownkeywordMobileBusiness>().GetMaterialIdsByPlanIds(aDbkey, planidList) as List<long>;

            // Returns before timing starts when there are no local ids, so nothing is logged.
            if (SuperCrownKeywordIds == null || SuperCrownKeywordIds.Count == 0)
                return;

            watcher.Reset();
            watcher.Start();
            try
            {
                // With 25000 ids the bound is 3; passes 0 to 2 take slices of 10000, 10000 and
                // 5000, and the pass with i = 3 stops at the break below.
                for (int i = 0; i <= SuperCrownKeywordIds.Count / 10000 + 1; i++)
                {
                    if (SuperCrownKeywordIds.Count < i * 10000)
                        break;

                    List<long> extraIds = SuperCrownKeywordIds.Skip(i * 10000).Take(10000).ToList();

                    // The device type is sent to the service here, not checked afterwards.
                    CpcSuperCrownKeyType[] aKeywords = GetUpdatedSupercrownkeywords(extraIds, (int)DeviceType.Mobile);
            
                    if (aKeywords != null)
                    {
                        for (int j = 0; j < aKeywords.Length; j++)
                        {
                            mobilesupercrownkeywordQuality.KeywordIds.Add(aKeywords[j].cpcId.ToString());
                            // The service's cpcQuality is converted through KeywordValue before it
                            // is stored.
                            mobilesupercrownkeywordQuality.Qualities.Add(KeywordValue.GetKeyWordQuality(aKeywords[j].cpcQuality));

                            string reason = aKeywords[j].offlineReason;
                            // A blank reason is kept as an empty one, so the reasons line up with
                            // KeywordIds by index.
                            mobilesupercrownkeywordQuality.NotShowReasons.Add(reason ?? string.Empty);
                            string refuseReason = aKeywords[j].refuseReason;
                            // Null refusal reasons become empty strings for the same index
                            // alignment.
                            mobilesupercrownkeywordQuality.AudiotFailedReasons.Add(refuseReason ?? string.Empty);
                            mobilesupercrownkeywordQuality.StatusList.Add(aKeywords[j].status);
                            // Any isPause value other than 1 is stored as 0.
                            mobilesupercrownkeywordQuality.PauseList.Add(aKeywords[j].isPause == 1 ? 1 : 0);
                            mobilesupercrownkeywordQuality.IsShowLst.Add(aKeywords[j].isShow);
                        }
                    }
                }

                // The count check skips the write entirely when no slice returned a keyword.
                if (mobilesupercrownkeywordQuality.KeywordIds != null && mobilesupercrownkeywordQuality.KeywordIds.Count > 0)
                {
                    BMobileSuperCrownkeyword.updateStatus(aDbkey, mobilesupercrownkeywordQuality.KeywordIds,
                        mobilesupercrownkeywordQuality.StatusList, mobilesupercrownkeywordQuality.PauseList,
                        mobilesupercrownkeywordQuality.Qualities,
                        mobilesupercrownkeywordQuality.AudiotFailedReasons, mobilesupercrownkeywordQuality.NotShowReasons,
                        mobilesupercrownkeywordQuality.IsShowLst, AsyncUpdateQualityCallback);
                }
            }
            catch (Exception ex)
            {
                // Logged and not rethrown, so the timing line still runs.
                Log.Error("更新移动皇冠关键词质量度时出错,", ex);
            }
            watcher.Stop();
            Log.Info(string.Format("移动超级皇冠质量度 {0}个,{1}毫秒", SuperCrownKeywordIds.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Unlike the crown and idea fetchers, this takes no effective/shadow flag, only the ids
        /// and the device type as an int; the empty array passed by ref is returned as the service
        /// leaves it.
        /// </summary>
        private CpcSuperCrownKeyType[] GetUpdatedSupercrownkeywords(List<long> keywordIds, int deviceType)
        {
            CpcSuperCrownKeyType[] aOut = new CpcSuperCrownKeyType[0];
            Log.Info("根据ID获取超级皇冠创意:开始获取 生效超级皇冠关键词");
            _resHeader = _cpcSupercrownKeywordService.GetSuperCrownKeysById(_authHeader, keywordIds.ToArray(), deviceType, ref aOut);
            Log.Info("根据ID获取超级皇冠创意:完成获取 生效超级皇冠关键词");
            return aOut;
        }

        #region 属性


        public override string DownloadCompleteTip
        {
            get
            {
                return "移动超级皇冠创意下载完成";
            }
        }

        public override string SaveTip
        {
            get
            {
                // Composite format string with two placeholders, {0} and {1}.
                return "移动超级皇冠创意更新:{0}/{1}";
            }
        }

        public override string StatusMessage
        {
            get { throw new NotImplementedException(); }
        }

        public override RENNOTIA.Model.EnumUpdateQualityProgressType Type
        {
            get
            {
                // Identifies this updater's kind of record to the progress reporting.
                return EnumUpdateQualityProgressType.MobileSuperCrownKeyword_UpdateQuality;
            }
        }

        #endregion
    }
}
