/*
 * Refreshes the stored status of PC crown lists from the remote service. The flow is the same as
 * for crown common keys. Stored material ids, filtered by plan when plans are given, are queried
 * in slices of 10000 for effective and shadow records. The results are appended to two
 * parallel-list models. After the loop, BCrownList writes both sets back with DeviceType.pc and
 * deletes shadow rows the service no longer returns. The two fetch helpers share _resHeader, so
 * whichever call runs last decides the failure check in BatchSave.
 */
using System.Collections.Generic;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.CrownListService;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using Caliburn.Micro;
using RENNOTIA.Model;
using System.Diagnostics;
using System.Linq;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp
{
    public class PcCrownListUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        /// <summary>
        /// Null or empty means all stored crown lists under aDbkey are refreshed; otherwise only
        /// those of these plans.
        /// </summary>
        private List<long> planidList;
        private ServiceCrownList _CpcCrownListService;
        /// <summary>
        /// Overwritten by each fetch, so it reflects only the most recent request.
        /// </summary>
        private MyResHeader _resHeader;
        Stopwatch watcher = new Stopwatch();
        /// <summary>
        /// Ids, statuses, pauses and refuse reasons are kept index-aligned across all slices of a
        /// run.
        /// </summary>
        private MCrownListQuality pcCrownListQuality = new MCrownListQuality();
        /// <summary>
        /// Updates, StatusList and PauseList are aligned; Removes is cleared and refilled on every
        /// slice that returns shadow data.
        /// </summary>
        private MCrownListShadowUpdateQuality pcShadowCrownListQuality = new MCrownListShadowUpdateQuality();

        public PcCrownListUpdateQualityStatus(UpdateQualityStatusDirector director, List<long> planidList)
            : base(director)
        {
            this._CpcCrownListService = new ServiceCrownList();
            this.planidList = planidList;
        }
        /// <summary>
        /// 批量保存相应的数据
        /// </summary>
        public override void BatchSave()
        {
            watcher.Reset();
            watcher.Start();
            List<long> materialIdList = null;
            if (planidList == null || planidList.Count == 0)
            {
                materialIdList = Caliburn.Micro.IoC.Get<ICrownListPcBusiness>() .GetMaterialIdsByPlanIds(aDbkey).ToList();
            }
            else
            {
                materialIdList = Caliburn.Micro.IoC.Get<ICrownListPcBusiness>() .GetMaterialIdsByPlanIds(aDbkey, planidList).ToList();
            }
            // No stored ids means no service calls, no writes and no timing log.
            if (null == materialIdList || materialIdList.Count == 0)
            {
                return;
            }
            try
            {
                // Stays true for the rest of the run after one slice's shadow query fails.
                bool shadowQueryFailed = false;
                // With 10500 ids the bound is 10500/10000+1 = 2. Slice 0 takes ids 0-9999 and
                // slice 1 takes 10000-10499; at i = 2, 10500 < 20000 and the loop stops.
                for (int i = 0; i <= materialIdList.Count / 10000 + 1; i++)
                {
                    if (materialIdList.Count < i * 10000)
                    {
                        break;
                    }
                    List<long> ideaIdsSplit = materialIdList.Skip(i * 10000).Take(10000).ToList();
                    CrownListType[] crownlistLst = GetUpdatedCrownList(ideaIdsSplit, DeviceType.pc);
                    // Called after the effective query so that _resHeader holds this shadow call's
                    // header when IsFail is read.
                    CrownListType[] crownlistShdowLst = GetUpdatedShadowCrownList(ideaIdsSplit, DeviceType.pc);
                    // A failed request returns no shadow copies, which would read as all of them gone.
                    if (_resHeader.IsFail)
                        shadowQueryFailed = true;
                    if (null != crownlistLst)
                    {
                        for (int j = 0; j < crownlistLst.Length; j++)
                        {
                            // All four lists grow together so that updateStatus can pair them by
                            // index.
                            pcCrownListQuality.CpcExtraideaIds.Add(crownlistLst[j].crownListId.ToString());
                            pcCrownListQuality.StatusList.Add(crownlistLst[j].status);
                            pcCrownListQuality.PauseList.Add(crownlistLst[j].isPause);
                            pcCrownListQuality.AuditFailedReasons.Add(crownlistLst[j].refuseReason);
                        }
                    }
                    if (null != crownlistShdowLst)
                    {
                        System.Collections.Generic.List<long> removes = null;
                        if (planidList == null || planidList.Count == 0)
                        {
                            // The full set of stored shadow ids, fetched again for each slice with
                            // the same plan filter.
                            removes = Caliburn.Micro.IoC.Get<ICrownListPcBusiness>() .GetShadowMaterialIdsByPlanIds(aDbkey).ToList();
                        }
                        else
                        {
                            removes = Caliburn.Micro.IoC.Get<ICrownListPcBusiness>() .GetShadowMaterialIdsByPlanIds(aDbkey, planidList).ToList();
                        }

                        for (int j = 0; j < crownlistShdowLst.Length; j++)
                        {
                            pcShadowCrownListQuality.Updates.Add(crownlistShdowLst[j].crownListId.ToString());
                            pcShadowCrownListQuality.StatusList.Add(crownlistShdowLst[j].status);
                            pcShadowCrownListQuality.PauseList.Add(crownlistShdowLst[j].isPause);
                        }
                        // Rebuilt against every shadow id returned so far, so after the last slice
                        // Removes holds the stored ids missing from all results. Example: stored 3
                        // and 4, returned 3, gives Removes = {"4"}.
                        pcShadowCrownListQuality.Removes.Clear();
                        foreach (var item in removes)
                        {
                            if (!pcShadowCrownListQuality.Updates.Contains(item.ToString()))
                            {
                                pcShadowCrownListQuality.Removes.Add(item.ToString());
                            }
                        }
                    }
                }

                if (pcCrownListQuality.CpcExtraideaIds != null)
                {
                    //更新正式状态
                    BCrownList.updateStatus(aDbkey, DeviceType.pc, pcCrownListQuality.CpcExtraideaIds, pcCrownListQuality.StatusList, pcCrownListQuality.PauseList, pcCrownListQuality.AuditFailedReasons, this.AsyncUpdateQualityCallback);
                    //更新影子状态
                    if (pcShadowCrownListQuality.Updates != null)
                    {
                        BCrownList.updateShadowStatus(aDbkey, DeviceType.pc, pcShadowCrownListQuality.Updates, pcShadowCrownListQuality.StatusList, pcShadowCrownListQuality.PauseList, AsyncUpdateQualityCallback);
                        // Deletion is skipped after any failed shadow query, while the shadow
                        // status update above still runs.
                        if (!shadowQueryFailed)
                            BCrownList.DeleteById(aDbkey, pcShadowCrownListQuality.Removes.ToArray());
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are logged and not rethrown; timing is still logged afterwards.
                Log.Error("更新PC皇冠列表质量度时出错,", ex);
            }
            watcher.Stop();
            Log.Info(string.Format("皇冠列表 原{0}个,{1}毫秒", materialIdList.Count, watcher.ElapsedMilliseconds));
        }

        private CrownListType[] GetUpdatedCrownList(List<long> aExtraIdeaIDs, DeviceType devicetype)
        {
            CrownListType[] crownlistLst = new CrownListType[] { };
            Log.Info("根据ID获取计算机皇冠列表:开始获取 生效皇冠列表");
            // The ref array starts empty and is replaced by the service's results for the
            // Available state and the given device.
            this._resHeader = this._CpcCrownListService.GetCrownListsById(_authHeader, aExtraIdeaIDs.ToArray(), (int)CrownListOfflineState.Available, (int)devicetype, ref crownlistLst);
            Log.Info("根据ID获取计算机皇冠列表:完成获取 生效皇冠列表");
            return crownlistLst;
        }
        private CrownListType[] GetUpdatedShadowCrownList(List<long> aExtraShadowIdeaIDs, DeviceType devicetype)
        {
            CrownListType[] crownlistLst = new CrownListType[] { };
            Log.Info("根据ID获取计算机皇冠列表:开始获取 未生效皇冠列表");
            // The Unavailable state returns the shadow versions of the same ids.
            this._resHeader = _CpcCrownListService.GetCrownListsById(_authHeader, aExtraShadowIdeaIDs.ToArray(), (int)CrownListOfflineState.Unavailable, (int)devicetype, ref crownlistLst);
            Log.Info("根据ID获取计算机皇冠列表:完成获取 未生效皇冠列表");
            return crownlistLst;
        }

        public override string DownloadCompleteTip
        {
            get { return "计算机皇冠列表下载完成"; }
        }

        public override string SaveTip
        {
            get { return "计算机皇冠列表更新:{0}/{1}"; }
        }

        public override EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.pcCrownListUpdateQualityProgress; }
        }
    }
}
