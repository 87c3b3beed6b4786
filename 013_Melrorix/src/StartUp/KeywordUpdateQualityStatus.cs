/*
 * Refreshes stored keyword data from the remote keyword service: quality, mobile quality, status,
 * pause, display and fill flags, and the related reason texts. BatchSave gets the stored keyword
 * ids and fetches each chunk of 10000 through GetUpdatedCpcs. Every returned keyword is appended
 * to the parallel lists in kwdQuality. A single BKeyWord.UpdateQualityAndStatus call after the
 * loop writes them all. Unlike the idea updaters, there is no shadow pass and nothing is deleted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Melrorix.StartUp;

using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.CpcService;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;

using Melrorix.Language;

namespace Melrorix.StartUp
{
    /// <summary>
    /// 关键词质量度状态实体
    /// </summary>
    public class KeywordUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        /// <summary>
        /// 方案ID列表
        /// </summary>
        private List<long> planidList = null;

        private ServiceCpc _keywordService = null;
       MyResHeader _resHeader = null;

        /// <summary>
        /// 统计使用时间
        /// </summary>
        System.Diagnostics.Stopwatch watcher = new System.Diagnostics.Stopwatch();

        /// <summary>
        /// 关键词质量度
        /// </summary>
        MKeywordUpdateQuality kwdQuality = new MKeywordUpdateQuality();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="director"></param>
        public KeywordUpdateQualityStatus(UpdateQualityStatusDirector director, List<long> planidList)
            : base(director)
        {
            _keywordService = new ServiceCpc();
            this.planidList = planidList;
        }

        /// <summary>
        /// 关键词质量度
        /// </summary>
        public override void BatchSave()
        {
            watcher.Reset();
            watcher.Start();

            // Read outside the try. CheckaKeywordIDs returns true for a null or empty list, which
            // ends the method before any request.
            List<long> aKeywordIDs = GetaKeywordIDs();
            if (CheckaKeywordIDs(aKeywordIDs))
            {
                return;
            }

            try
            {
                // Chunks of 10000, ended by the break. For example, 25000 ids give offsets 0,
                // 10000 and 20000, then stop at i = 3 because 30000 exceeds the count.
                for (var i = 0; i <= aKeywordIDs.Count / 10000 + 1; i++)
                {
                    if (aKeywordIDs.Count < (i * 10000))
                    {
                        break;
                    }

                    var cpcKeywordIDs = aKeywordIDs.Skip(i*10000).Take(10000).ToArray();

                    CpcType[] cpcsWorks = GetUpdatedCpcs(cpcKeywordIDs.ToList<long>());

                    Log.Info("根据ID获取推广组：开始获取");

                    // Skips both a null and an empty fetch result, so such a chunk adds nothing to
                    // the lists.
                    if (cpcsWorks != null && cpcsWorks.Length != 0)
                    {
                        for (int j = 0; j < cpcsWorks.Length; ++j)
                        {
                            kwdQuality.CpcIds.Add(cpcsWorks[j].cpcId.ToString());
                            kwdQuality.Qualities.Add(KeywordValue.GetKeyWordQuality(cpcsWorks[j].cpcQuality));
                            kwdQuality.IsShowList.Add(cpcsWorks[j].isShow);
                            // Anything but "true" or "false", a missing value included, counts as
                            // false.
                            bool notFill;
                            bool.TryParse(ServiceCpc.GetStringOpt(cpcsWorks[j], "cpcNotFill"), out notFill);
                            // Convert.ToInt32 maps true to 1 and false to 0, so a keyword marked
                            // as not filled is stored as 1.
                            int isNotInsert = Convert.ToInt32(notFill);
                            kwdQuality.IsNotInsertList.Add(isNotInsert);

                            // Mobile quality is read as an optional double and converted with the
                            // same KeywordValue mapping used for cpcQuality.
                            long mbQuality = KeywordValue.GetKeyWordQuality(ServiceCpc.GetDoubleOpt(cpcsWorks[j], "CpcMobileQuality"));
                            kwdQuality.MBQualities.Add(mbQuality);

                            string notShowReason = ServiceCpc.GetStringOpt(cpcsWorks[j], "offlineReason");
                            kwdQuality.NotShowReasons.Add(notShowReason);
                            string notInsertReason = ServiceCpc.GetStringOpt(cpcsWorks[j], "cpcNotFillReason");
                            kwdQuality.NotInsertReasons.Add(notInsertReason);
                            string auditFailedReason = ServiceCpc.GetStringOpt(cpcsWorks[j], "refuseReason");
                            kwdQuality.AudiotFailedReasons.Add(auditFailedReason);

                            kwdQuality.StatusList.Add(cpcsWorks[j].status);
                            kwdQuality.PauseList.Add(cpcsWorks[j].pause ? 1 : 0);
                        }
                    }
                }

                // All chunks are written in one call, which reports through
                // AsyncUpdateQualityCallback.
                if (kwdQuality.CpcIds != null)
                {
                    BKeyWord.UpdateQualityAndStatus(aDbkey, kwdQuality.CpcIds, kwdQuality.Qualities, kwdQuality.MBQualities, kwdQuality.StatusList, kwdQuality.PauseList, kwdQuality.IsShowList, kwdQuality.NotShowReasons,
                        kwdQuality.IsNotInsertList, kwdQuality.NotInsertReasons, kwdQuality.AudiotFailedReasons, AsyncUpdateQualityCallback);
                }
            }
            catch (Exception ex)
            {
                Log.Error("分片更新关键词状态时出现异常", ex);
            }
            // Stopped after the try, so the id count and elapsed time are logged even after an
            // exception.
            watcher.Stop();
            Log.Info($"关键词 {(aKeywordIDs.Count)}个,{(watcher.ElapsedMilliseconds)}毫秒");
        }

        /// <summary>
        /// True means there is nothing to update.
        /// </summary>
        private static bool CheckaKeywordIDs(List<long> aKeywordIDs)
        {
            return aKeywordIDs == null || aKeywordIDs.Count == 0;
        }

        /// <summary>
        /// A null or empty plan list sends null to the keyword business layer. Otherwise the plan
        /// ids filter the result.
        /// </summary>
        private List<long> GetaKeywordIDs()
        {
            if (planidList == null || planidList.Count == 0)
                return Caliburn.Micro.IoC.Get<IKeyWordBusiness>().GetMaterialIdsByPlanIds(aDbkey, null).ToList();

            return  Caliburn.Micro.IoC.Get<IKeyWordBusiness>().GetMaterialIdsByPlanIds(aDbkey, planidList).ToList();
        }

        #region GetUpdatedCpcs

        /// <summary>
        /// 获取关键词
        /// </summary>
        /// <param name="aKeywordIDs"></param>
        /// <returns></returns>
        private CpcType[] GetUpdatedCpcs(List<long> aKeywordIDs)
        {
            // cpcsWorks starts empty and is filled by the mode 0 request below. cpcNotWorks starts
            // as an empty array.
            var cpcsWorks = new CpcType[0];
            var cpcNotWorks = new CpcType[0];

            Log.Info("根据ID获取关键词：开始获取 生效关键词");
            _resHeader = _keywordService.GetCpcByCpcId(_authHeader, aKeywordIDs.ToArray(), 0, ref cpcsWorks);
            Log.Info("根据ID获取关键词：完成获取 生效关键词");

            List<CpcType> ctList = new List<CpcType>();
            // Keeps each cpcNotWorks record whose cpcId, compared case-insensitively, is not found
            // in cpcsWorks. Array.BinarySearch gives dependable answers only when cpcsWorks is
            // sorted by that same comparer.
            if (cpcsWorks != null && cpcNotWorks != null)
            {
                foreach (var item in cpcNotWorks)
                {
                    if (Array.BinarySearch(cpcsWorks, item, new CpcTypeComparer()) < 0)
                    {
                        ctList.Add(item);
                    }
                }
            }

            // cpcNotWorks is replaced only when at least one record was kept.
            if (ctList != null && ctList.Count > 0)
            {
                cpcNotWorks = ctList.ToArray();
            }

            // The result size is the sum of both lengths, with a null array counted as 0. For
            // example, 8 effective and 2 kept records give an array of 10, with the effective ones
            // first.
            var cpcsArray = new CpcType[GetCpcsWorksLength(cpcsWorks) + GetCpcsNotWorksLength(cpcNotWorks)];

            if (cpcsWorks != null)
            {
                cpcsWorks.CopyTo(cpcsArray, 0);
            }
            if (cpcNotWorks != null)
            {
                // The second block starts right after the effective records.
                cpcNotWorks.CopyTo(cpcsArray, GetCpcsWorksLength(cpcsWorks));
            }

            return cpcsArray;
        }

        /// <summary>
        /// These null-safe length helpers let a null array count as empty when sizing and placing
        /// the merged result.
        /// </summary>
        private static int GetCpcsWorksLength(CpcType[] aCpcsWorks)
        {
            if (aCpcsWorks != null)
            {
                return aCpcsWorks.Length;
            }

            return 0;
        }

        private static int GetCpcsNotWorksLength(CpcType[] aCpcsNotWorks)
        {
            if (aCpcsNotWorks != null)
            {
                return aCpcsNotWorks.Length;
            }

            return 0;
        }

        #endregion

        /// <summary>
        /// Fixed texts and the KeywordQuality progress kind. SaveTip keeps two placeholders.
        /// </summary>
        public override string DownloadCompleteTip
        {
            get { return "关键词下载完成"; }
        }

        public override string SaveTip
        {
            get { return ("关键词更新:{0}/{1}"); }
        }

        public override RENNOTIA.Model.EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.KeywordQuality; }
        }
    }
}
