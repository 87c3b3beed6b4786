/*
 * Refreshes status, pause and refusal data for locally stored mobile super crown ideas, limited to
 * the given plans when any are given. BatchSave fetches effective and shadow copies in slices of
 * 10000, keeps only items whose scDeviceType is 2, and collects them into two quality objects held
 * on the instance. After the loop, effective and shadow records go through the same updateStatus
 * call, separated by a boolean flag. Local shadow ids that never showed up in the results are then
 * deleted, unless a shadow fetch came back null.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.API.Melrorix.SuperCrownService;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Caliburn.Micro;

namespace Melrorix.StartUp
{
    public class MobileSuperCrownIdeaUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        /// <summary>
        /// Plan ids that narrow the local id lookups; both null and empty mean no filter.
        /// </summary>
        List<long> planidList = null;

        ServiceCpcSuperCrownidea _cpcSuperCrownIdeaService = null;
        MyResHeader _resHeader = null;

        Stopwatch watcher = new Stopwatch();

        /// <summary>
        /// The effective lists are parallel by index across all slices and are written in one call
        /// after the loop.
        /// </summary>
        MSupercrownideaQuality mbSuperCrownIdeaQuality = new MSupercrownideaQuality();
        /// <summary>
        /// The shadow lists are parallel like the effective ones; Removes is rebuilt each slice
        /// from the local shadow ids.
        /// </summary>
        MSupercrownideaShadowUpdateQuality mbSuperCrownIdeaShadowQuality = new MSupercrownideaShadowUpdateQuality();

        public MobileSuperCrownIdeaUpdateQualityStatus(UpdateQualityStatusDirector director, List<long> planidList)
            : base(director)
        {
            this._cpcSuperCrownIdeaService = new ServiceCpcSuperCrownidea();
            this.planidList = planidList;
        }


        public override void BatchSave()
        {
            // Both branches call the same lookup; an empty plan list is passed as null, the same
            // as no list at all.
            List<long> SuperCrownideas = (planidList == null || planidList.Count == 0)
                ? IoC.Get<ISuperCrownideaMobileBusiness>().GetMaterialIds(aDbkey, null) as List<long>
                : IoC.Get<ISuperCrownideaMobileBusiness>().GetMaterialIds(aDbkey, planidList) as List<long>;

            if (SuperCrownideas == null || SuperCrownideas.Count == 0)
                return;

            watcher.Reset();
            watcher.Start();
            try
            {
                // Set when a shadow fetch returns null, and never reset during the run.
                bool shadowQueryFailed = false;
                // Runs Count / 10000 + 1 passes; 25000 ids give passes at offsets 0, 10000 and
                // 20000.
                for (int i = 0; i < SuperCrownideas.Count / 10000 + 1; i++)
                {
                    // Stops when the offset is past the end of the id list.
                    if (SuperCrownideas.Count < i * 10000)
                        break;

                    List<long> extraIds = SuperCrownideas.Skip(i * 10000).Take(10000).ToList();

                    //获得所有创意的id,暂时不管他们id是否重复
                    CpcSuperCrownType[] aSuperCrownidea = GetUpdatedSupercrownIdeas(extraIds);
                    CpcSuperCrownType[] shadowSuperCrownidea = GetUpdatedSupercrownShadowIdeas(extraIds);
                    // A failed request returns null, leaving an earlier batch's Removes with this batch's ids.
                    if (shadowSuperCrownidea == null)
                        shadowQueryFailed = true;

                    if (aSuperCrownidea != null)
                    {
                        foreach (var item in aSuperCrownidea)
                        {
                            // Only items whose scDeviceType is 2 are kept, so a slice can add
                            // fewer entries than it returned; every list is filled inside the same
                            // check, which keeps them aligned.
                            if (item.scDeviceType == 2)
                            {
                                mbSuperCrownIdeaQuality.CpcSupercrownideaIds.Add(item.scId.ToString());
                                mbSuperCrownIdeaQuality.StatusList.Add(item.scStatus);
                                mbSuperCrownIdeaQuality.PauseList.Add(item.isPause);
                                mbSuperCrownIdeaQuality.AuditFailedReasons.Add(item.scRefuseReason);
                            }
                        }
                    }
                    if (shadowSuperCrownidea != null)
                    {
                        //分次查找时有可能会把暂存部分误判为残留，需要在这里过滤掉
                        List<long> shadowSuperCrownideas = (planidList == null || planidList.Count == 0)
                            ? IoC.Get<ISuperCrownideaMobileBusiness>().GetShadowMaterialIdsByPlanIds(aDbkey, null) as List<long>
                            : IoC.Get<ISuperCrownideaMobileBusiness>().GetShadowMaterialIdsByPlanIds(aDbkey, planidList) as List<long>;
                        foreach (var item in shadowSuperCrownidea)
                        {
                            if (item.scDeviceType == 2)
                            {
                                mbSuperCrownIdeaShadowQuality.Updates.Add(item.scId.ToString());
                                mbSuperCrownIdeaShadowQuality.StatusList.Add(item.scStatus);
                                mbSuperCrownIdeaShadowQuality.PauseList.Add(item.isPause);
                            }
                        }
                        //造出未更新数据的代生效id
                        mbSuperCrownIdeaShadowQuality.Removes.Clear();
                        foreach (var shadowId in shadowSuperCrownideas)
                        {
                            // An id counts as gone only if it never appeared in Updates. Removes is
                            // rebuilt on each batch, so the last batch decides.
                            if (!mbSuperCrownIdeaShadowQuality.Updates.Contains(shadowId.ToString()))
                                mbSuperCrownIdeaShadowQuality.Removes.Add(shadowId.ToString());
                        }
                    }
                }
                //将获取到创意id全部批量更新掉
                if (mbSuperCrownIdeaQuality.CpcSupercrownideaIds != null)
                {
                    // The false flag marks these as effective records; the shadow write below
                    // passes true and null refusal reasons.
                    BMobileSuperCrownidea.updateStatus(aDbkey, mbSuperCrownIdeaQuality.CpcSupercrownideaIds,
                        mbSuperCrownIdeaQuality.StatusList, mbSuperCrownIdeaQuality.PauseList,
                        mbSuperCrownIdeaQuality.AuditFailedReasons, false,
                        AsyncUpdateQualityCallback);
                    int actualCount = mbSuperCrownIdeaQuality.CpcSupercrownideaIds.Count;
                    int realCount = 0;
                    if (mbSuperCrownIdeaShadowQuality.Updates != null)
                    {
                        realCount = mbSuperCrownIdeaQuality.CpcSupercrownideaIds.Count - mbSuperCrownIdeaShadowQuality.Updates.Count;
                    }
                }
                // Unlike the effective write, this block does not depend on the effective id list.
                if (mbSuperCrownIdeaShadowQuality.Updates != null)
                {
                    BMobileSuperCrownidea.updateStatus(aDbkey, mbSuperCrownIdeaShadowQuality.Updates,
                   mbSuperCrownIdeaShadowQuality.StatusList, mbSuperCrownIdeaShadowQuality.PauseList, null, true,
                    AsyncUpdateQualityCallback);
                    if (!shadowQueryFailed)
                        BMobileSuperCrownidea.DeleteShadowById(aDbkey, mbSuperCrownIdeaShadowQuality.Removes.ToArray());
                }
            }
            catch (Exception ex)
            {
                // Logged and not rethrown; the timing line below still runs.
                Log.Error("更新皇冠通用词时出现异常", ex);
            }
            watcher.Stop();
            // Reports the number of local ids read, before the scDeviceType filter.
            Log.Info(string.Format("移动超级皇冠创意 原{0}个,{1}毫秒", SuperCrownideas.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// No device type is sent with this request, which is why BatchSave filters on scDeviceType
        /// itself; the third argument is 0 here and 1 in the shadow fetch.
        /// </summary>
        private CpcSuperCrownType[] GetUpdatedSupercrownIdeas(List<long> aExtraIdeaIDs)
        {
            CpcSuperCrownType[] aOut = new CpcSuperCrownType[0];
            Log.Info("根据ID获取超级皇冠创意:开始获取 生效移动超级皇冠创意");
            // aOut starts as an empty array and is replaced by whatever the service places in it.
            _resHeader = _cpcSuperCrownIdeaService.GetCpcSupercrownideaByCpcSupercrownideaId(_authHeader, aExtraIdeaIDs.ToArray(), 0, ref aOut);
            Log.Info("根据ID获取超级皇冠创意:完成获取 生效移动超级皇冠创意");
            return aOut;
        }

        private CpcSuperCrownType[] GetUpdatedSupercrownShadowIdeas(List<long> aExtraShadowIdeaIDs)
        {
            CpcSuperCrownType[] aOut = new CpcSuperCrownType[0];
            Log.Info("根据ID获取超级皇冠创意:开始获取 未生效移动超级皇冠创意");
            // Identical to the effective fetch except for the 1 as the third argument.
            _resHeader = _cpcSuperCrownIdeaService.GetCpcSupercrownideaByCpcSupercrownideaId(_authHeader, aExtraShadowIdeaIDs.ToArray(), 1, ref aOut);
            Log.Info("根据ID获取超级皇冠创意:完成获取 未生效移动超级皇冠创意");
            return aOut;
        }

        #region 属性


        public override string DownloadCompleteTip
        {
            get { return "移动皇冠创意下载完成"; }
        }

        public override string SaveTip
        {
            // Composite format string with two placeholders, {0} and {1}.
            get { return"移动皇冠创意更新:{0}/{1}"; }
        }

        public override string StatusMessage
        {
            get { throw new NotImplementedException(); }
        }

        public override RENNOTIA.Model.EnumUpdateQualityProgressType Type
        {
            get
            {
                return EnumUpdateQualityProgressType.MobileSuperCrownIdea_UpdateQuality;
            }
        }

        #endregion
    }
}
