/*
 * Refreshes the stored status of PC super crown ideas from the remote service. Stored material
 * ids, for the given plans or all of them, are sent in slices of 10000. Each slice gets one query
 * for effective records and one for shadow records. Unlike the crown services, these queries take
 * no device type, so each result is filtered to PC before it is appended to the parallel-list
 * models. Both status writes after the loop go through BSuperCrownidea.updateStatus and differ
 * only in their arguments. A failed shadow query is detected by a null result rather than by the
 * response header.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.API.Melrorix.SuperCrownService;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using Caliburn.Micro;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Melrorix.StartUp
{
    public class PcSuperCrownIdeaUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        /// <summary>
        /// Null or empty selects every stored idea under aDbkey.
        /// </summary>
        private List<long> planidList;
        private ServiceCpcSuperCrownidea _cpcSuperCrownIdeaService;
        /// <summary>
        /// Set by both fetch helpers; BatchSave here checks the returned array instead of this
        /// header.
        /// </summary>
        private MyResHeader _resHeader;
        Stopwatch watcher = new Stopwatch();
        /// <summary>
        /// Ids, statuses, pauses and refuse reasons line up by index and hold only PC records.
        /// </summary>
        private MSupercrownideaQuality pcSuperCrownIdeaQuality = new MSupercrownideaQuality();
        private MSupercrownideaShadowUpdateQuality pcSuperCrownIdeaShadowQuality = new MSupercrownideaShadowUpdateQuality();

        public PcSuperCrownIdeaUpdateQualityStatus(UpdateQualityStatusDirector director, List<long> planidList)
            : base(director)
        {
            this._cpcSuperCrownIdeaService = new ServiceCpcSuperCrownidea();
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
                // A different lookup from the other refreshers: GetMaterialIds rather than
                // GetMaterialIdsByPlanIds.
                materialIdList = Caliburn.Micro.IoC.Get<ISuperCrownideaPcBusiness>() .GetMaterialIds(aDbkey).ToList();
            }
            else
            {
                materialIdList = Caliburn.Micro.IoC.Get<ISuperCrownideaPcBusiness>() .GetMaterialIds(aDbkey, planidList).ToList();
            }
            // An empty id set ends the method before the timer's log line.
            if (null == materialIdList || materialIdList.Count == 0)
            {
                return;
            }
            try
            {
                // Once a slice's shadow query returns null, this stays true and deletion is
                // skipped for the whole run.
                bool shadowQueryFailed = false;
                // With 32000 ids the bound is 32000/10000+1 = 4. The slices start at 0, 10000,
                // 20000 and 30000, the last holding 2000 ids; at i = 4, 32000 < 40000 and the loop
                // ends.
                for (int i = 0; i <= materialIdList.Count / 10000 + 1; i++)
                {
                    if (materialIdList.Count < i * 10000)
                    {
                        break;
                    }
                    List<long> ideaIdsSplit = materialIdList.Skip(i * 10000).Take(10000).ToList();
                    CpcSuperCrownType[] ideaAll = this.GetUpdatedSupercrownIdeas(ideaIdsSplit);
                    CpcSuperCrownType[] shadowIdeaAll = this.GetUpdatedSupercrownShadowIdeas(ideaIdsSplit);
                    // A failed request returns null, leaving an earlier batch's Removes with this batch's ids.
                    if (shadowIdeaAll == null)
                        shadowQueryFailed = true;
                    if (null != ideaAll)
                    {
                        //保存到队列中
                        foreach (var item in ideaAll)
                        {
                            // The service returns records of any device type, so only those marked
                            // PC are kept.
                            if (item.scDeviceType == (int)DeviceType.pc)
                            {
                                pcSuperCrownIdeaQuality.CpcSupercrownideaIds.Add(item.scId.ToString());
                                pcSuperCrownIdeaQuality.StatusList.Add(item.scStatus);
                                pcSuperCrownIdeaQuality.PauseList.Add(item.isPause);
                                pcSuperCrownIdeaQuality.AuditFailedReasons.Add(item.scRefuseReason);
                            }
                        }
                    }
                    if (null != shadowIdeaAll)
                    {
                        List<long> removeIds = null;
                        if (planidList == null || planidList.Count == 0)
                        {
                            // All stored shadow ids for this plan filter, re-read on every slice.
                            removeIds = Caliburn.Micro.IoC.Get<ISuperCrownideaPcBusiness>().GetShadowMaterialIdsByPlanIds(aDbkey).ToList();
                        }
                        else
                        {
                            removeIds = Caliburn.Micro.IoC.Get<ISuperCrownideaPcBusiness>().GetShadowMaterialIdsByPlanIds(aDbkey, planidList).ToList();
                        }
                        //保存到队列中
                        foreach (var item in shadowIdeaAll)
                        {
                            // The same PC filter applies to shadow records, so Removes is computed
                            // against PC shadow ids only.
                            if (item.scDeviceType == (int)DeviceType.pc)
                            {
                                pcSuperCrownIdeaShadowQuality.Updates.Add(item.scId.ToString());
                                pcSuperCrownIdeaShadowQuality.StatusList.Add(item.scStatus);
                                pcSuperCrownIdeaShadowQuality.PauseList.Add(item.isPause);
                            }
                        }
                        // Refilled from scratch against every PC shadow id collected so far.
                        // Example: stored 11 and 12, returned 11, gives Removes = {"12"}.
                        pcSuperCrownIdeaShadowQuality.Removes.Clear();
                        foreach (var item in removeIds)
                        {
                            if (!pcSuperCrownIdeaShadowQuality.Updates.Contains(item.ToString()))
                            {
                                pcSuperCrownIdeaShadowQuality.Removes.Add(item.ToString());
                            }
                        }
                    }
                }
                ////批量更新
                if (pcSuperCrownIdeaQuality.CpcSupercrownideaIds != null)
                {
                    //更新正式状态
                    BSuperCrownidea.updateStatus(aDbkey, pcSuperCrownIdeaQuality.CpcSupercrownideaIds, pcSuperCrownIdeaQuality.StatusList, pcSuperCrownIdeaQuality.PauseList, pcSuperCrownIdeaQuality.AuditFailedReasons, false, this.AsyncUpdateQualityCallback);
                }
                //更新影子状态
                if (pcSuperCrownIdeaShadowQuality.Updates != null)
                {
                    // Shadow statuses use the same call as the effective ones, with true in place
                    // of false and no refuse reasons. This block sits outside the effective-status
                    // check, so it runs on its own.
                    BSuperCrownidea.updateStatus(aDbkey, pcSuperCrownIdeaShadowQuality.Updates, pcSuperCrownIdeaShadowQuality.StatusList, pcSuperCrownIdeaShadowQuality.PauseList, null, true, this.AsyncUpdateQualityCallback);
                    // Stale shadow rows are deleted only after the shadow statuses are written and
                    // only when no shadow query returned null.
                    if (!shadowQueryFailed)
                        BSuperCrownidea.DeleteShadowById(aDbkey, pcSuperCrownIdeaShadowQuality.Removes.ToArray());
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and swallowed; the elapsed time is still logged.
                Log.Error("更新PC皇冠列表质量度时出错,", ex);
            }
            watcher.Stop();
            Log.Info(string.Format("计算机超级皇冠创意 原{0}个,{1}毫秒", materialIdList.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// 下载超级皇冠创意
        /// </summary>
        private CpcSuperCrownType[] GetUpdatedSupercrownIdeas(List<long> aExtraIdeaIDs)
        {
            CpcSuperCrownType[] lstCpcSupercrownidea = new CpcSuperCrownType[] { };
            Log.Info("根据ID获取超级皇冠创意:开始获取 生效计算机超级皇冠创意");
            // The array starts empty and the service fills it through ref; only the Available
            // state is requested, with no device filter.
            this._resHeader = this._cpcSuperCrownIdeaService.GetCpcSupercrownideaByCpcSupercrownideaId(_authHeader, aExtraIdeaIDs.ToArray(), (int)SuperCrownOfflineState.Available, ref lstCpcSupercrownidea);
            Log.Info("根据ID获取超级皇冠创意:完成获取 生效计算机超级皇冠创意");
            return lstCpcSupercrownidea;
        }

        private CpcSuperCrownType[] GetUpdatedSupercrownShadowIdeas(List<long> aExtraShadowIdeaIDs)
        {
            CpcSuperCrownType[] lstCpcSupercrownidea = new CpcSuperCrownType[] { };
            Log.Info("根据ID获取超级皇冠创意:开始获取 未生效计算机超级皇冠创意");
            // The Unavailable state yields the shadow copies for the same ids.
            this._resHeader = this._cpcSuperCrownIdeaService.GetCpcSupercrownideaByCpcSupercrownideaId(_authHeader, aExtraShadowIdeaIDs.ToArray(), (int)SuperCrownOfflineState.Unavailable, ref lstCpcSupercrownidea);
            Log.Info("根据ID获取超级皇冠创意:完成获取 未生效计算机超级皇冠创意");
            return lstCpcSupercrownidea;
        }

        public override string DownloadCompleteTip
        {
            get { return "计算机皇冠创意下载完成"; }
        }

        public override string SaveTip
        {
            get { return "计算机皇冠创意更新:{0}/{1}"; }
        }

        public override EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.pcSupercrownUpdateQualityProgress; }
        }
    }
}
