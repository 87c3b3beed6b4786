/*
 * Refreshes the locally stored extra ideas from the remote extra-idea service. BatchSave picks the
 * stored ids, either all of them or those under the given plans, and fetches them in chunks of
 * 10000, once as effective records and once as not-yet-effective shadow records. Both results are
 * gathered into parallel lists held in two fields. After the last chunk it writes the effective
 * records, then the shadow records, and then deletes stored shadow ids that no fetch returned,
 * unless a shadow fetch failed. The three property overrides give the base class its tip texts and
 * progress kind.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Melrorix.StartUp;

using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.CpcExtraIdeaService;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;

using Melrorix.Language;

namespace Melrorix.StartUp
{
    /// <summary>
    /// 附加创意质量度状态实体
    /// </summary>
    public class ExtraIdeaUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        /// <summary>
        /// 方案ID列表
        /// </summary>
        private List<long> planidList = null;

        /// <summary>
        /// Remote extra-idea client, created in the constructor. _resHeader holds the header of
        /// whichever fetch ran last.
        /// </summary>
        private ServiceCpcExtraIdea _cpcExtraIdeaService = null;
        MyResHeader _resHeader = null;

        /// <summary>
        /// 统计使用时间
        /// </summary>
        System.Diagnostics.Stopwatch watcher = new System.Diagnostics.Stopwatch();

        /// <summary>
        /// Parallel lists filled across every chunk of a BatchSave run, so entry k of each list
        /// describes the same record. Nothing in this class clears them between runs.
        /// </summary>
        MExtraideaQuality extraideaQuality = new MExtraideaQuality();
        /// <summary>
        /// Shadow counterpart: Updates collects the fetched shadow ids, and Removes holds the
        /// stored shadow ids queued for deletion.
        /// </summary>
        MExtraideaShadowUpdateQuality extraideaShadowQuality = new MExtraideaShadowUpdateQuality();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="director"></param>
        public ExtraIdeaUpdateQualityStatus(UpdateQualityStatusDirector director, List<long> planidList)
            : base(director)
        {
            _cpcExtraIdeaService = new ServiceCpcExtraIdea();
            this.planidList = planidList;
        }

        /// <summary>
        /// Sends one mode 0 request for the effective versions of the given ids. The result array
        /// starts empty and is passed by ref, and _resHeader is replaced with this call's header.
        /// </summary>
        private CpcExIdeaType[] GetUpdatedExtraIdeas(List<long> aExtraIdeaIDs)
        {
            var extraIdeas = new CpcExIdeaType[0];
            Log.Info("根据ID获取附加创意:开始获取 生效附加创意");
            ///获取附加创意 生效附加创意 aExtraIdeaIDs节点ID数组
            _resHeader = _cpcExtraIdeaService.GetCpcIdeaByCpcIdeaId(_authHeader, aExtraIdeaIDs.ToArray(), 0/*生效附加创意*/, ref extraIdeas);
            Log.Info("根据ID获取附加创意:完成获取 生效附加创意");
            return extraIdeas;
        }

        /// <summary>
        /// Sends the same request with mode 1 for the not-yet-effective versions. Because it runs
        /// second in each chunk, its header is the one BatchSave checks through IsFail.
        /// </summary>
        private CpcExIdeaType[] GetUpdatedExtraShadowIdeas(List<long> aExtraShadowIdeaIDs)
        {
            var extraIdeas = new CpcExIdeaType[0];
            Log.Info("根据ID获取附加创意:开始获取 未生效附加创意");
            ///获取附加创意 未生效附加创意 aExtraIdeaIDs节点ID数组
            _resHeader = _cpcExtraIdeaService.GetCpcIdeaByCpcIdeaId(_authHeader, aExtraShadowIdeaIDs.ToArray(), 1/*未生效附加创意*/, ref extraIdeas);
            Log.Info("根据ID获取附加创意:完成获取 未生效附加创意");

            return extraIdeas;
        }


        /// <summary>
        /// 附加创意质量度及状态保存
        /// </summary>
        public override void BatchSave()
        {
            watcher.Reset();
            watcher.Start();
            try
            {
                // A null or empty plan list sends null to the business layer instead of the plan
                // ids. Otherwise only ids under the listed plans are read.
                List<long> extraideaIDs = planidList == null || planidList.Count == 0
                    ? Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IExtraideaBusiness>().GetMaterialIdsByPlanIds(aDbkey, null).ToList()
                    : Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IExtraideaBusiness>().GetMaterialIdsByPlanIds(aDbkey, planidList).ToList();
                // When nothing is stored, the method returns before any request, so the stopwatch
                // is left running and no count is logged.
                if (extraideaIDs == null || extraideaIDs.Count == 0)
                {
                    return;
                }

                // Set when any chunk's shadow fetch fails and never reset, so a single failure
                // blocks every shadow deletion in this run.
                bool shadowQueryFailed = false;
                // Splits the ids into chunks of 10000 over Count/10000 + 1 passes. For example,
                // 25000 ids give offsets 0, 10000 and 20000, and the last chunk holds 5000.
                for (int i = 0; i < extraideaIDs.Count / 10000 + 1; i++)
                {
                    if (extraideaIDs.Count < i * 10000)
                    {
                        break;
                    }

                    List<long> aExtraIdeaIDs = extraideaIDs.Skip(i * 10000).Take(10000).ToList();
                    ///依据获取到的附加创意ID，获取附加创意生效附加创意 和 未生效附加创意
                    CpcExIdeaType[] extraIdeaWork = GetUpdatedExtraIdeas(aExtraIdeaIDs);
                    CpcExIdeaType[] extraShadowIdeaWork = GetUpdatedExtraShadowIdeas(aExtraIdeaIDs);
                    // A failed request returns no shadow copies, which would read as all of them gone.
                    if (_resHeader.IsFail)
                        shadowQueryFailed = true;

                    if (extraIdeaWork != null)
                    {
                        for (int j = 0; j < extraIdeaWork.Length; ++j)
                        {
                            extraideaQuality.CpcExtraideaIds.Add(extraIdeaWork[j].cpcExtraIdeaId.ToString());
                            extraideaQuality.PicStatusList.Add(extraIdeaWork[j].picCheckStatus);
                            extraideaQuality.SubchainStatusList.Add(extraIdeaWork[j].subChainCheckStatus);
                            // Pause is stored as 1 or 0 so that it fits the integer list.
                            extraideaQuality.PauseList.Add(extraIdeaWork[j].pause ? 1: 0);
                            int status = ServiceCpcExtraIdea.GetIntOpt(extraIdeaWork[j], "status");
                            extraideaQuality.Validities.Add(status);
                            string subChainFailedReason = ServiceCpcExtraIdea.GetStringOpt(extraIdeaWork[j], "subChainRefuseReason");
                            extraideaQuality.SubchainAuditFailedReasons.Add(subChainFailedReason);
                            string picFailedReason = ServiceCpcExtraIdea.GetStringOpt(extraIdeaWork[j], "picRefuseReason");
                            extraideaQuality.PicAuditFailedReasons.Add(picFailedReason);

                        }
                    }

                    if (extraShadowIdeaWork != null)
                    {
                        // Stored shadow ids are read again from the local database on each chunk
                        // that returned a shadow array, with the same plan filter as above.
                        List<long> extraideaShadowIDs = planidList == null || planidList.Count == 0
                                 ? Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IExtraShadowIdeaBusiness>().GetShadowMaterialIdsByPlanIds(aDbkey, null).ToList()
                                 : Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IExtraShadowIdeaBusiness>().GetShadowMaterialIdsByPlanIds(aDbkey, planidList).ToList();

                        for (int j = 0; j < extraShadowIdeaWork.Length; ++j)
                        {
                            extraideaShadowQuality.Updates.Add(extraShadowIdeaWork[j].cpcExtraIdeaId.ToString());
                            extraideaShadowQuality.PicStatusList.Add(extraShadowIdeaWork[j].picModiCheckStatus);
                            extraideaShadowQuality.SubchainStatusList.Add(extraShadowIdeaWork[j].subChainModiCheckStatus);
                            extraideaShadowQuality.PauseList.Add(extraShadowIdeaWork[j].pause ? 1 : 0);
                        }
                        // Any stored shadow id not yet seen among fetched shadow records is queued
                        // for deletion. The list is rebuilt on each chunk, so the last chunk checks
                        // against every fetched shadow record.
                        extraideaShadowQuality.Removes.Clear();
                        foreach (var extraideaShadowID in extraideaShadowIDs)
                        {
                            if (!extraideaShadowQuality.Updates.Contains(extraideaShadowID.ToString()))
                            {
                                extraideaShadowQuality.Removes.Add(extraideaShadowID.ToString());
                            }
                        }
                    }
                }

                // Effective records are written first. Shadow updates and deletions happen only
                // inside this branch, and all of them report through AsyncUpdateQualityCallback.
                if (extraideaQuality.CpcExtraideaIds != null)
                {
                    BExtraidea.updateStatus(aDbkey, extraideaQuality.CpcExtraideaIds, 
                        extraideaQuality.SubchainStatusList, extraideaQuality.PicStatusList, extraideaQuality.PauseList, 
                        extraideaQuality.Validities, extraideaQuality.SubchainAuditFailedReasons, extraideaQuality.PicAuditFailedReasons,
                        AsyncUpdateQualityCallback);
                    if (extraideaShadowQuality.Updates != null)
                    {
                        BExtraShadowIdea.updateStatus(aDbkey, extraideaShadowQuality.Updates, 
                            extraideaShadowQuality.SubchainStatusList, extraideaShadowQuality.PicStatusList, extraideaShadowQuality.PauseList,
                            AsyncUpdateQualityCallback);
                        // Deletes the Removes list left by the last chunk that returned a shadow
                        // array.
                        if (!shadowQueryFailed)
                            BExtraShadowIdea.DeleteById(aDbkey, extraideaShadowQuality.Removes.ToArray());
                    }
                }
                // Reached only when no exception occurred. On failure the catch below logs the
                // error but writes no timing line.
                watcher.Stop();

                // These counts are the records returned across all chunks, not the number of ids
                // requested.
                int originalCount = 0, shadowCount = 0;
                if (extraideaQuality.CpcExtraideaIds != null)
                    originalCount = extraideaQuality.CpcExtraideaIds.Count;
                if (extraideaShadowQuality.Updates != null)
                    shadowCount = extraideaShadowQuality.Updates.Count;
                Log.Info($"附加创意 原{(originalCount)}个,影{(shadowCount)}个,{(watcher.ElapsedMilliseconds)}毫秒");
            }
            catch (Exception ex)
            {
                Log.Error("更新创意质量度时失败", ex);
            }
        }

        /// <summary>
        /// Fixed texts and the ExtraIdea progress kind for this updater. SaveTip is a format string
        /// with two placeholders.
        /// </summary>
        public override string DownloadCompleteTip
        {
            get { return ("附加创意下载完成"); }
        }

        public override string SaveTip
        {
            get { return ("附加创意更新:{0}/{1}"); }
        }

        public override RENNOTIA.Model.EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.ExtraIdea; }
        }
    }
}
