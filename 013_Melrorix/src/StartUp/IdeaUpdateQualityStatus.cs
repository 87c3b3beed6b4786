/*
 * Refreshes stored idea status, pause flag, refusal reason and quality, plus their
 * not-yet-effective shadow copies, from the remote idea service. BatchSave reads the stored idea
 * ids and fetches each chunk of 10000 twice: mode 0 for effective records and mode 1 for shadow
 * records. Both results are gathered into the two list fields. After the loop it writes the
 * effective lists, then the shadow lists, and then deletes stored shadow ids that no fetch
 * returned, unless a shadow fetch failed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Melrorix.StartUp;

using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.CpcIdeaService;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;

using Melrorix.Language;

namespace Melrorix.StartUp
{
    /// <summary>
    /// 创意质量度状态实体
    /// </summary>
    public class IdeaUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        /// <summary>
        /// 方案ID列表
        /// </summary>
        private List<long> planidList = null;

        private ServiceCpcIdea _ideaService = null;
        MyResHeader _resHeader = null;

        /// <summary>
        /// 统计使用时间
        /// </summary>
        System.Diagnostics.Stopwatch watcher = new System.Diagnostics.Stopwatch();

        /// <summary>
        /// Parallel lists filled across all chunks, so entry k in each list is the same idea.
        /// Nothing in this class clears them between runs.
        /// </summary>
        MIdeaUpdateQuality ideaQuality = new MIdeaUpdateQuality();
        MIdeaShadowUpdateQuality ideaShadowQuality = new MIdeaShadowUpdateQuality();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="director"></param>
        public IdeaUpdateQualityStatus(UpdateQualityStatusDirector director, List<long> planidList)
            : base(director)
        {
            _ideaService = new ServiceCpcIdea();
            this.planidList = planidList;
        }


        /// <summary>
        /// 创意质量度及状态保存
        /// </summary>
        public override void BatchSave()
        {
            watcher.Reset();
            watcher.Start();
            // Read outside the try. A null or empty plan list sends null to the business layer
            // instead of the plan ids.
            var ideaIDs = planidList == null || planidList.Count == 0
                ? Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IIdeaBusiness>().GetMaterialIdsByPlanIds(aDbkey, null).ToList()
                : Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IIdeaBusiness>().GetMaterialIdsByPlanIds(aDbkey, planidList).ToList();
            if (ideaIDs == null || ideaIDs.Count == 0)
            {
                return;
            }

            try
            {
                // Set by any failed shadow fetch and never reset within the run.
                bool shadowQueryFailed = false;
                // Runs at most Count/10000 + 2 passes, ended by the break. For example, 12000 ids
                // give chunks at 0 and 10000 (2000 ids) and stop at i = 2.
                for (var i = 0; i <= ideaIDs.Count / 10000 + 1; i++)
                {
                    if (ideaIDs.Count < (i * 10000))
                    {
                        break;
                    }

                    List<long> aIdeaIDs = ideaIDs.Skip(i * 10000).Take(10000).ToList();
                    CpcIdeaType[] ideaWork = GetUpdatedIdeas(aIdeaIDs);
                    // Must run after GetUpdatedIdeas. Both calls write _resHeader, so running this
                    // one second lets the IsFail check below see the shadow request's header.
                    CpcIdeaType[] shadowIdeaWork = GetUpdatedShadowIdeas(aIdeaIDs);
                    // A failed request returns no shadow copies, which would read as all of them gone.
                    if (_resHeader.IsFail)
                        shadowQueryFailed = true;

                    if (ideaWork != null)
                    {
                        for (int j = 0; j < ideaWork.Length; ++j)
                        {
                            ideaQuality.CpcIdeas.Add(ideaWork[j].cpcIdeaId.ToString());
                            ideaQuality.StatusList.Add(ideaWork[j].status);
                            ideaQuality.PauseList.Add(ideaWork[j].pause ? 1 : 0);
                            ideaQuality.AuditFailedReasons.Add(ServiceCpcIdea.GetStringOpt(ideaWork[j], "refuseReason").ToString());
                            ideaQuality.Qualities.Add(ServiceCpcIdea.GetLongOpt(ideaWork[j], "qualityDegree"));
                        }
                    }

                    if (shadowIdeaWork != null)
                    {
                        // Stored shadow ids are re-read from the local database on each chunk that
                        // returned a shadow array.
                        List<long> ideaShadowIDs = planidList == null || planidList.Count == 0
                                                       ? Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IIdeaShadowBusiness>().GetShadowMaterialIdsByPlanIds(aDbkey, null).ToList()
                                                       : Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IIdeaShadowBusiness>().GetShadowMaterialIdsByPlanIds(aDbkey, planidList).ToList();

                        for (int j = 0; j < shadowIdeaWork.Length; ++j)
                        {
                            ideaShadowQuality.Updates.Add(shadowIdeaWork[j].cpcIdeaId.ToString());
                            ideaShadowQuality.StatusList.Add(shadowIdeaWork[j].status);
                            ideaShadowQuality.PauseList.Add(shadowIdeaWork[j].pause ? 1 : 0);
                        }
                        // Stored shadow ids not present among shadow records fetched so far are
                        // marked for removal; the list is rebuilt on each chunk.
                        ideaShadowQuality.Removes.Clear();
                        foreach (var ideaShadowID in ideaShadowIDs)
                        {
                            if (!ideaShadowQuality.Updates.Contains(ideaShadowID.ToString()))
                            {
                                ideaShadowQuality.Removes.Add(ideaShadowID.ToString());
                            }
                        }
                    }
                }
                // Requires at least one fetched idea. Shadow updates and deletions sit inside this
                // branch, so with no effective records neither of them runs.
                if (ideaQuality.CpcIdeas != null && ideaQuality.CpcIdeas.Count > 0)
                {
                    BIdea.UpdateStatus(aDbkey, ideaQuality.CpcIdeas, ideaQuality.StatusList, ideaQuality.PauseList, ideaQuality.AuditFailedReasons, ideaQuality.Qualities, AsyncUpdateQualityCallback);
                    // Deletion also needs at least one fetched shadow record. When none came back,
                    // stored shadows are neither updated nor removed.
                    if (ideaShadowQuality.Updates != null && ideaShadowQuality.Updates.Count > 0)
                    {
                        BShadowIdea.UpdateStatus(aDbkey, ideaShadowQuality.Updates, ideaShadowQuality.StatusList, ideaShadowQuality.PauseList, AsyncUpdateQualityCallback);
                        // Removes holds the list built by the last chunk that returned a shadow
                        // array.
                        if (!shadowQueryFailed)
                            BShadowIdea.DeleteById(aDbkey, ideaShadowQuality.Removes.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("更新创意质量度时出错,", ex);
            }
            // Outside the try, so the elapsed time and stored id count are logged even after an
            // error.
            watcher.Stop();
            Log.Info($"创意 原{(ideaIDs.Count)}个，{(watcher.ElapsedMilliseconds)}毫秒");
        }

        /// <summary>
        /// Sends a mode 0 request for the effective ideas and replaces _resHeader with this call's
        /// header.
        /// </summary>
        private CpcIdeaType[] GetUpdatedIdeas(List<long> aIdeaIDs)
        {
            var ideaWork = new CpcIdeaType[0];
            Log.Info("根据ID获取创意:开始获取 生效创意");
            _resHeader = _ideaService.GetCpcIdeaByCpcIdeaId(_authHeader, aIdeaIDs.ToArray(), 0, ref ideaWork);
            Log.Info("根据ID获取创意:完成获取 生效创意");

            return ideaWork;
        }

        /// <summary>
        /// Sends a mode 1 request for the shadow ideas. Its header is the one BatchSave inspects,
        /// because it is assigned last.
        /// </summary>
        private CpcIdeaType[] GetUpdatedShadowIdeas(List<long> aIdeaIDs)
        {
            var ideaShadowWork = new CpcIdeaType[0];
            Log.Info("根据ID获取创意:开始获取 未生效创意");
            ///获取创意 未生效创意 aIdeaIDs节点ID数组
            _resHeader = _ideaService.GetCpcIdeaByCpcIdeaId(_authHeader, aIdeaIDs.ToArray(), 1, ref ideaShadowWork);
            Log.Info("根据ID获取创意:完成获取 未生效创意");


            return ideaShadowWork;
        }

        /// <summary>
        /// Fixed texts and the Idea progress kind. SaveTip keeps two placeholders.
        /// </summary>
        public override string DownloadCompleteTip
        {
            get { return "创意下载完成"; }
        }

        public override string SaveTip
        {
            get { return ("创意更新:{0}/{1}"); }
        }

        public override RENNOTIA.Model.EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.Idea; }
        }
    }
}
