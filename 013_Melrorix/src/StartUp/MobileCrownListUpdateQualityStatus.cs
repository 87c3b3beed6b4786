/*
 * Pulls current status, pause and refusal data for locally stored mobile crown lists from the
 * remote service and writes it back to local storage. BatchSave reads the local ids, fetches their
 * effective and shadow copies in slices of 10000, and adds each result to two quality objects held
 * on the instance. After the last slice it writes effective statuses, then shadow statuses, and
 * then removes local shadow ids the service did not return, unless a shadow request failed. The
 * two private fetchers share _resHeader, which after each slice reflects the shadow request.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.CrownListService;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.API.Melrorix.SuperCrownService;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Caliburn.Micro;

namespace Melrorix.StartUp
{
    public class MobileCrownListUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        List<long> planidList = null;

        /// <summary>
        /// One service instance, built in the constructor, serves both fetchers.
        /// </summary>
        ServiceCrownList _CpcCrownListService = null;
        /// <summary>
        /// Set by each fetch; the shadow fetch runs second, so the IsFail check in BatchSave sees
        /// only its header.
        /// </summary>
        MyResHeader _resHeader = null;

        Stopwatch watcher = new Stopwatch();

        /// <summary>
        /// The effective lists are parallel by index and keep growing across slices until the
        /// single write after the loop.
        /// </summary>
        MCrownListQuality mbCrownListQuality = new MCrownListQuality();
        MCrownListShadowUpdateQuality mbShadowCrownListQuality = new MCrownListShadowUpdateQuality();

        public MobileCrownListUpdateQualityStatus(UpdateQualityStatusDirector director, List<long> planidList)
            : base(director)
        {
            this._CpcCrownListService = new ServiceCrownList();
            this.planidList = planidList;
        }

        /// <summary>
        /// Passes an empty array by ref and returns whatever the service leaves in it; the third
        /// argument 0 separates this call from the shadow fetch, which uses 1.
        /// </summary>
        private CrownListType[] GetUpdatedCrownList(List<long> aExtraIdeaIDs, DeviceType devicetype)
        {
            CrownListType[] aOut = new CrownListType[0];
            Log.Info("根据ID获取移动皇冠列表:开始获取 生效皇冠列表");
            _resHeader = _CpcCrownListService.GetCrownListsById(_authHeader, aExtraIdeaIDs.ToArray(), 0, (int)devicetype, ref aOut);
            Log.Info("根据ID获取移动皇冠列表:完成获取 生效皇冠列表");
            return aOut;
        }

        public override void BatchSave()
        {
            List<long> crownListIds = IoC.Get<ICrownListMobileBusiness>().GetMaterialIds(aDbkey) as List<long>;
            // Returns early without logging when there is nothing stored locally.
            if (crownListIds == null || crownListIds.Count == 0)
                return ;

            watcher.Reset();
            watcher.Start();
            try
            {
                // Once true it stays true, so a single failed shadow request skips the deletion
                // for the whole run.
                bool shadowQueryFailed = false;
                // With 25000 ids the bound is 3, so i runs from 0 to 3; the pass with i = 3 stops
                // at the break below, because 25000 < 30000.
                for (int i = 0; i <= crownListIds.Count / 10000 + 1; i++)
                {
                    if (crownListIds.Count < i * 10000)
                        break;
                    List<long> extraIds = crownListIds.Skip(i * 10000).Take(10000).ToList();
                    List<MCrownList> cpcList = new List<MCrownList>();
                    CrownListType[] aCrownList = GetUpdatedCrownList(extraIds, DeviceType.Mobile);
                    // This call must follow the effective fetch, since _resHeader is read right
                    // after it.
                    CrownListType[] shadowCrownList = GetUpdatedShadowCrownList(extraIds, DeviceType.Mobile);
                    // A failed request returns no shadow copies, which would read as all of them gone.
                    if (_resHeader.IsFail)
                        shadowQueryFailed = true;

                    if (aCrownList != null)
                    {
                        for (int j = 0; j < aCrownList.Length; j++)
                        {
                            // Each j adds one entry to each of the four lists, which keeps them
                            // aligned by index.
                            mbCrownListQuality.CpcExtraideaIds.Add(aCrownList[j].crownListId.ToString());
                            mbCrownListQuality.StatusList.Add(aCrownList[j].status);
                            mbCrownListQuality.PauseList.Add(aCrownList[j].isPause);
                            mbCrownListQuality.AuditFailedReasons.Add(aCrownList[j].refuseReason);
                        }
                    }

                    if (shadowCrownList != null)
                    {
                        //分次查找时有可能会把暂存部分误判为残留，需要在这里过滤掉
                        List<long> shadowCrownLists = IoC.Get<ICrownListMobileBusiness>().GetShadowMaterialIds(aDbkey) as List<long>;
                        for (int j = 0; j < shadowCrownList.Length; j++)
                        {
                            // Kept as strings so that the Contains check below matches the
                            // ToString form of the local ids.
                            mbShadowCrownListQuality.Updates.Add(shadowCrownList[j].crownListId.ToString());
                            mbShadowCrownListQuality.StatusList.Add(shadowCrownList[j].status);
                            mbShadowCrownListQuality.PauseList.Add(shadowCrownList[j].isPause);


                        }
                        //造出未更新数据的代生效id
                        mbShadowCrownListQuality.Removes.Clear();
                        foreach (var shadowId in shadowCrownLists)
                        {
                            if (!mbShadowCrownListQuality.Updates.Contains(shadowId.ToString()))
                                mbShadowCrownListQuality.Removes.Add(shadowId.ToString());
                        }
                    }
                }
                if (mbCrownListQuality.CpcExtraideaIds != null)
                {
                    // Unlike the other updaters, this write and the shadow write both pass
                    // DeviceType.Mobile explicitly.
                    BCrownList.updateStatus(aDbkey, DeviceType.Mobile, mbCrownListQuality.CpcExtraideaIds,
                        mbCrownListQuality.StatusList, mbCrownListQuality.PauseList, mbCrownListQuality.AuditFailedReasons,
                        AsyncUpdateQualityCallback);
                    int actualCount = mbCrownListQuality.CpcExtraideaIds.Count;
                    int realCount = 0;
                    if (mbShadowCrownListQuality.Updates != null)
                    {
                        realCount = mbCrownListQuality.CpcExtraideaIds.Count - mbShadowCrownListQuality.Updates.Count;
                    }
                    if (mbShadowCrownListQuality.Updates != null)
                    {
                        BCrownList.updateShadowStatus(aDbkey, DeviceType.Mobile, mbShadowCrownListQuality.Updates, mbShadowCrownListQuality.StatusList, mbShadowCrownListQuality.PauseList, AsyncUpdateQualityCallback);
                        // The delete follows the pending status update.
                        if (!shadowQueryFailed)
                            BCrownList.DeleteById(aDbkey, mbShadowCrownListQuality.Removes.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; the timing line still runs after a failure.
                Log.Error("更新皇冠列表状态时异常", ex);
            }
            watcher.Stop();
            // Reports how many effective and shadow records were collected, using 0 for a list
            // that is null.
            Log.Info(string.Format("皇冠列表 原{0}个,影{1}个,{2}毫秒", mbCrownListQuality.CpcExtraideaIds != null ? mbCrownListQuality.CpcExtraideaIds.Count : 0, mbShadowCrownListQuality.Updates != null ? mbShadowCrownListQuality.Updates.Count : 0, watcher.ElapsedMilliseconds));
        }

        private CrownListType[] GetUpdatedShadowCrownList(List<long> aExtraShadowIdeaIDs, DeviceType devicetype)
        {
            CrownListType[] aOut = new CrownListType[0];
            Log.Info("根据ID获取移动皇冠列表:开始获取 未生效皇冠列表");
            // Same request as the effective fetch, with 1 as the third argument.
            _resHeader = _CpcCrownListService.GetCrownListsById(_authHeader, aExtraShadowIdeaIDs.ToArray(), 1, (int)devicetype, ref aOut);
            Log.Info("根据ID获取移动皇冠列表:完成获取 未生效皇冠列表");
            return aOut;
        }

       #region 属性


        public override string DownloadCompleteTip
        {
            get { return "移动皇冠列表下载完成"; }
        }

        public override string SaveTip
        {
            // Composite format string with two placeholders, {0} and {1}.
            get { return "移动皇冠列表更新:{0}/{1}"; }
        }

        public override string StatusMessage
        {
            get { throw new NotImplementedException(); }
        }

        public override RENNOTIA.Model.EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.MobileCrownList_UpdateQuality; }
        }



        #endregion
    }
}
