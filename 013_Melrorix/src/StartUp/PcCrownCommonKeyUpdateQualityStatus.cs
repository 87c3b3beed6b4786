/*
 * Refreshes the stored status of PC crown common keys from the remote service. BatchSave reads the
 * material ids kept under aDbkey, either for the given plans or for all of them, and sends them to
 * the service in slices of 10000. Each slice is queried twice: once for effective records and once
 * for shadow (not yet effective) ones. Results collect in two parallel-list models held as fields.
 * After the last slice they are written back through BCrownCommonKey, and stored shadow rows that
 * no slice returned are deleted.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.CrownCommonKeyService;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using Caliburn.Micro;
using RENNOTIA.Model;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp
{
    public class PcCrownCommonKeyUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        /// <summary>
        /// Plans that limit the refresh; null or empty means every material id stored under aDbkey
        /// is used.
        /// </summary>
        private List<long> planidList;
        private ServiceCrownCommonKey _CpcCrownCommonkeyService;
        /// <summary>
        /// Header of the latest service call; both fetch helpers overwrite it, so after a slice it
        /// holds the shadow query's result.
        /// </summary>
        private MyResHeader _resHeader;
        Stopwatch watcher = new Stopwatch();
        /// <summary>
        /// Parallel lists: entry k of the ids, statuses, pauses and refuse reasons all describe the
        /// same record. BatchSave only appends to these lists and never clears them.
        /// </summary>
        private MCrownCommonkeyQuality pcCrownCommonkeyQuality = new MCrownCommonkeyQuality();
        private MCrownCommonkeyShadowUpdateQuality pcShadowCrownCommonkeyQuality = new MCrownCommonkeyShadowUpdateQuality();

        public PcCrownCommonKeyUpdateQualityStatus(UpdateQualityStatusDirector director, List<long> planidList)
            : base(director)
        {
            this._CpcCrownCommonkeyService = new ServiceCrownCommonKey();
            // The caller's list is kept by reference, so later changes to it are seen by
            // BatchSave.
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
                materialIdList = Caliburn.Micro.IoC.Get<ICrownCommonKeyPcBusiness>() .GetMaterialIdsByPlanIds(aDbkey).ToList();
            }
            else
            {
                materialIdList = Caliburn.Micro.IoC.Get<ICrownCommonKeyPcBusiness>() .GetMaterialIdsByPlanIds(aDbkey, planidList).ToList();
            }
            // Returning here also skips the timing log at the end of the method.
            if (null == materialIdList || materialIdList.Count == 0)
            {
                return;
            }
            try
            {
                // Never reset once set, so a single failed slice blocks the deletion step for the
                // whole run.
                bool shadowQueryFailed = false;
                // Walks the ids 10000 at a time. With 25000 ids the bound is 25000/10000+1 = 3, so
                // the slices are 0-9999, 10000-19999 and 20000-24999; at i = 3, 25000 < 30000 and
                // the loop breaks.
                for (int i = 0; i <= materialIdList.Count / 10000 + 1; i++)
                {
                    if (materialIdList.Count < i * 10000)
                    {
                        break;
                    }
                    List<long> ideaIdsSplit = materialIdList.Skip(i * 10000).Take(10000).ToList();
                    CrownCommonKeyType[] crowncommonkeyLst = GetUpdatedCrownCommonkey(ideaIdsSplit, DeviceType.pc);
                    // This call must stay second: it overwrites _resHeader, so the IsFail check
                    // below reads the shadow query's header. Swapping the two calls would make it
                    // test the effective query instead.
                    CrownCommonKeyType[] crowncommonkeyShdowLst = GetUpdatedShadowCrownCommonkey(ideaIdsSplit, DeviceType.pc);
                    // A failed request returns no shadow copies, which would read as all of them gone.
                    if (_resHeader.IsFail)
                        shadowQueryFailed = true;
                    if (null != crowncommonkeyLst)
                    {
                        for (int j = 0; j < crowncommonkeyLst.Length; j++)
                        {
                            pcCrownCommonkeyQuality.CpcExtraideaIds.Add(crowncommonkeyLst[j].crownCommonKeyId.ToString());
                            pcCrownCommonkeyQuality.StatusList.Add(crowncommonkeyLst[j].status);
                            pcCrownCommonkeyQuality.PauseList.Add(crowncommonkeyLst[j].isPause);
                            pcCrownCommonkeyQuality.AuditFailedReasons.Add(crowncommonkeyLst[j].refuseReason);
                        }
                    }
                    if (null != crowncommonkeyShdowLst)
                    {
                        System.Collections.Generic.List<long> removes = null;
                        if (planidList == null || planidList.Count == 0)
                        {
                            // All stored shadow ids for the same plan filter are re-read on every
                            // slice, so each slice compares against the full set.
                            removes = Caliburn.Micro.IoC.Get<ICrownCommonKeyPcBusiness>() .GetShadowMaterialIdsByPlanIds(aDbkey).ToList();
                        }
                        else
                        {
                            removes = Caliburn.Micro.IoC.Get<ICrownCommonKeyPcBusiness>() .GetShadowMaterialIdsByPlanIds(aDbkey, planidList).ToList();
                        }

                        for (int j = 0; j < crowncommonkeyShdowLst.Length; j++)
                        {
                            pcShadowCrownCommonkeyQuality.Updates.Add(crowncommonkeyShdowLst[j].crownCommonKeyId.ToString());
                            pcShadowCrownCommonkeyQuality.StatusList.Add(crowncommonkeyShdowLst[j].status);
                            pcShadowCrownCommonkeyQuality.PauseList.Add(crowncommonkeyShdowLst[j].isPause);
                        }
                        // Removes is rebuilt after Updates has grown by this slice. Updates holds
                        // every shadow id returned so far, so after the final slice Removes lists
                        // the stored ids that no slice returned. Example: stored 5, 7 and 9,
                        // returned 5 and 9, gives Removes = {"7"}.
                        pcShadowCrownCommonkeyQuality.Removes.Clear();
                        foreach (var item in removes)
                        {
                            // Compared as strings because Updates stores the ids as strings.
                            if (!pcShadowCrownCommonkeyQuality.Updates.Contains(item.ToString()))
                            {
                                pcShadowCrownCommonkeyQuality.Removes.Add(item.ToString());
                            }
                        }
                    }
                }

                // Effective statuses are written first, then shadow statuses, and stale shadow
                // rows are deleted last.
                if (pcCrownCommonkeyQuality.CpcExtraideaIds != null)
                {
                    //更新正式状态
                    BCrownCommonKey.updateStatus(aDbkey, pcCrownCommonkeyQuality.CpcExtraideaIds, pcCrownCommonkeyQuality.StatusList, pcCrownCommonkeyQuality.PauseList, pcCrownCommonkeyQuality.AuditFailedReasons, this.AsyncUpdateQualityCallback);
                    //更新影子状态
                    if (pcShadowCrownCommonkeyQuality.Updates != null)
                    {
                        BCrownCommonKey.updateShadowStatus(aDbkey, pcShadowCrownCommonkeyQuality.Updates, pcShadowCrownCommonkeyQuality.StatusList, pcShadowCrownCommonkeyQuality.PauseList, AsyncUpdateQualityCallback);
                        if (!shadowQueryFailed)
                            BCrownCommonKey.DeleteById(aDbkey, pcShadowCrownCommonkeyQuality.Removes.ToArray());
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from the slices or the write-back is logged and swallowed; the
                // timer is still stopped and the count logged below.
                Log.Error("更新PC皇冠列表质量度时出错,", ex);
            }
            watcher.Stop();
            Log.Info(string.Format("计算机超级皇冠创意 原{0}个,{1}毫秒", materialIdList.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// The array starts empty and the service fills it through ref; only records in the
        /// Available state for the given device are requested.
        /// </summary>
        private CrownCommonKeyType[] GetUpdatedCrownCommonkey(List<long> aExtraIdeaIDs, DeviceType devicetype)
        {
            CrownCommonKeyType[] crowncommonkeyLst = new CrownCommonKeyType[] { };
            Log.Info("根据ID获取计算机皇冠通用词:开始获取 生效皇冠通用词");
            this._resHeader = this._CpcCrownCommonkeyService.GetCrownCommonKeysById(_authHeader, aExtraIdeaIDs.ToArray(), (int)CrownCommonKeyOfflineState.Available, (int)devicetype, ref crowncommonkeyLst);
            Log.Info("根据ID获取计算机皇冠通用词:完成获取 生效皇冠通用词");
            return crowncommonkeyLst;
        }
        /// <summary>
        /// Same request with the Unavailable state, which yields the shadow copies for the slice.
        /// </summary>
        private CrownCommonKeyType[] GetUpdatedShadowCrownCommonkey(List<long> aExtraShadowIdeaIDs, DeviceType devicetype)
        {
            CrownCommonKeyType[] crowncommonkeyLst = new CrownCommonKeyType[] { };
            Log.Info("根据ID获取计算机皇冠通用词:开始获取 未生效皇冠通用词");
            this._resHeader = _CpcCrownCommonkeyService.GetCrownCommonKeysById(_authHeader, aExtraShadowIdeaIDs.ToArray(), (int)CrownCommonKeyOfflineState.Unavailable, (int)devicetype, ref crowncommonkeyLst);
            Log.Info("根据ID获取计算机皇冠通用词:完成获取 未生效皇冠通用词");
            return crowncommonkeyLst;
        }

        public override string DownloadCompleteTip
        {
            get { return "计算机皇冠通用词下载完成"; }
        }

        public override string SaveTip
        {
            // Composite format string with two placeholders, {0} and {1}, filled in by the caller.
            get { return "计算机皇冠通用词更新:{0}/{1}"; }
        }

        public override EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.pcCrownCommonKeyUpdateQualityProgress; }
        }
    }
}
