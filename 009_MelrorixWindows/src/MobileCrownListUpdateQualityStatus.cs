/*
 * Refreshes stored crown lists for the mobile device type. It reads their server IDs under aDbkey
 * and queries the crown list service in slices of 10000, for both live (type 0) and pending (type
 * 1) versions, gathering each into its own collector. Across slices, pending IDs held locally but
 * not returned are queued in Removes. After the loop, live and pending statuses are written
 * through BCrownList with AsyncUpdateQualityCallback, and Removes is deleted unless a pending
 * query failed. Exceptions are logged and swallowed.
 */
using log4net;
using RENNOTIA.API.Melrorix.CrownListService;

using RENNOTIA.Log;

using RENNOTIA.API.Melrorix.Servers;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;
using RENNOTIA.Bll;

using System.Diagnostics;

namespace Melrorix.Windows
{
    public class MobileCrownListUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        private RENNOTIA.API.Melrorix.Servers.ServiceCrownList _CpcCrownListService;
        /// <summary>
        /// Header of the latest call. The pending query runs second in each slice, so IsFail
        /// checked after the pair reflects that query.
        /// </summary>
        private RENNOTIA.API.Melrorix.MyResHeader _resHeader;

        public MobileCrownListUpdateQualityStatus(UpdateQualityStatusDirector director)
            : base(director)
        {
            _CpcCrownListService = new RENNOTIA.API.Melrorix.Servers.ServiceCrownList();
        }

        /// <summary>
        /// Fetches live crown lists (type 0) for the given IDs, passing the device type as its int
        /// value. The empty initial array keeps the result non-null if the call does not replace
        /// it.
        /// </summary>
        private CrownListType[] GetUpdatedCrownList(List<long> aExtraIdeaIDs, MelrorixEnum.DeviceType devicetype)
        {

            CrownListType[] tempArray = new CrownListType[] { };

            MyLog.APIMelrorix.Print.Info("根据ID获取移动皇冠列表:开始获取 生效皇冠列表");
            _resHeader = _CpcCrownListService.GetCrownListsById(_authHeader, aExtraIdeaIDs.ToArray(), 0 ,(int)devicetype,ref  tempArray);
            MyLog.APIMelrorix.Print.Info("根据ID获取移动皇冠列表:完成获取 生效皇冠列表");
            return tempArray;
        }

        #region 业务
        ///<summary>
        /// 批量保存数据
        ///</summary>
        public override void BatchSave()
        {
            // IDs are read before the stopwatch starts, so an empty list returns without timing
            // anything.
            List<long> list = BCrownList.GetExtraideaIdsServer( aDbkey , MelrorixEnum.DeviceType.Mobile );
            if (list == null || list.Count == 0)
            {
                return;
            }

            watcher.Reset();
            watcher.Start();

            try
            {
                //循环处理 传递arry 10000 数据
                bool shadowQueryFailed = false;
                for (int i = 0; i <= (list.Count / 10000) + 1; i++)
                {
                    // Same slicing as the other updaters: offsets 0, 10000 and so on until the
                    // offset passes Count. When Count is an exact multiple of 10000, the last
                    // slice is empty.
                    if (list.Count < (i * 10000))
                    {
                        break;
                    }
                    List<long> temp = list.Skip(i * 10000).Take(10000).ToList();

                    CrownListType[] CpcExtraideas = GetUpdatedCrownList(temp, MelrorixEnum.DeviceType.Mobile);
                    CrownListType[] CpcExtraideaShadows = GetUpdatedShadowCrownList(temp, MelrorixEnum.DeviceType.Mobile);
                    // A failed request returns no shadow copies, which would read as all of them gone.
                    if (_resHeader.IsFail)
                        shadowQueryFailed = true;

                    if (CpcExtraideas != null)
                    {
                        for (int j = 0; j < CpcExtraideas.Length; j++)
                        {
                            // Four parallel lists get one entry per live crown list; isPause and
                            // refuseReason are stored as the service returns them.
                            mbCrownListQuality.CpcExtraideaIds.Add(CpcExtraideas[j].crownListId.ToString());
                            mbCrownListQuality.StatusList.Add(CpcExtraideas[j].status);
                            mbCrownListQuality.PauseList.Add(CpcExtraideas[j].isPause);
                            mbCrownListQuality.AuditFailedReasons.Add(CpcExtraideas[j].refuseReason);
                        }
                    }

                    if (CpcExtraideaShadows != null)
                    {
                        //获取当前数据库中存在的shadow_idea_id
                        List<long> shadowIdeaIDFromDb = BCrownList.GetShadowExtraideaIdsServer(aDbkey, MelrorixEnum.DeviceType.Mobile);
                        // Each returned pending entry is recorded in Updates with its status and
                        // pause, one entry per list.
                        for (int j = 0; j < CpcExtraideaShadows.Length; j++)
                        {
                            mbShadowCrownListQuality.Updates.Add(CpcExtraideaShadows[j].crownListId.ToString());
                            mbShadowCrownListQuality.Removes.Remove(CpcExtraideaShadows[j].crownListId.ToString());
                            mbShadowCrownListQuality.StatusList.Add(CpcExtraideaShadows[j].status);
                            mbShadowCrownListQuality.PauseList.Add(CpcExtraideaShadows[j].isPause);
                        }
                        foreach (long ideaid in shadowIdeaIDFromDb)
                        {
                            // Updates keeps growing across batches; a pending ID queued in Removes
                            // by an earlier batch is taken out again when it comes back later.
                            if (!mbShadowCrownListQuality.Updates.Contains(ideaid.ToString()) && !mbShadowCrownListQuality.Removes.Contains(ideaid.ToString()))
                            {
                                // Example: with 15000 IDs and a stored pending ID 12000, slice 0
                                // does not return it, so it is queued here. Slice 1 returns it, so
                                // it joins Updates, leaves Removes, and is not deleted.
                                mbShadowCrownListQuality.Removes.Add(ideaid.ToString());
                            }
                        }
                    }
                }

                if (mbCrownListQuality.CpcExtraideaIds != null)
                {
                    // Written once after all slices. The pending status update runs before
                    // DeleteById, and the delete is skipped entirely if any slice's pending query
                    // failed.
                    BCrownList.updateStatus(aDbkey,MelrorixEnum.DeviceType.Mobile, mbCrownListQuality.CpcExtraideaIds, mbCrownListQuality.StatusList, mbCrownListQuality.PauseList, mbCrownListQuality.AuditFailedReasons, AsyncUpdateQualityCallback);
                    if (mbShadowCrownListQuality.Updates != null)
                    {
                        BCrownList.updateShadowStatus(aDbkey, MelrorixEnum.DeviceType.Mobile, mbShadowCrownListQuality.Updates, mbShadowCrownListQuality.StatusList, mbShadowCrownListQuality.PauseList, AsyncUpdateQualityCallback);
                        if (!shadowQueryFailed)
                            BCrownList.DeleteById(aDbkey, mbShadowCrownListQuality.Removes.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                //支持重入,出现异常就log一下,后面继续
                MyLog.APIMelrorix.Print.Error("更新皇冠列表状态时异常", ex);
            }

            watcher.Stop();
            // Logs the live and pending counts collected and the elapsed milliseconds.
            MyLog.TimeLog.Print.Debug(string.Format("皇冠列表 原{0}个,影{1}个,{2}毫秒", mbCrownListQuality.CpcExtraideaIds != null ? mbCrownListQuality.CpcExtraideaIds.Count : 0, mbShadowCrownListQuality.Updates != null ? mbShadowCrownListQuality.Updates.Count : 0, watcher.ElapsedMilliseconds));
        }


        #endregion 业务

        /// <summary>
        /// Same request as GetUpdatedCrownList with type 1 for pending versions. The header it
        /// leaves behind is the one BatchSave checks.
        /// </summary>
        private CrownListType[] GetUpdatedShadowCrownList(List<long> aExtraShadowIdeaIDs, MelrorixEnum.DeviceType devicetype)
        {
            CrownListType[] tempArray = new CrownListType[] { };


            MyLog.APIMelrorix.Print.Info("根据ID获取移动皇冠列表:开始获取 未生效皇冠列表");
            _resHeader = _CpcCrownListService.GetCrownListsById(_authHeader, aExtraShadowIdeaIDs.ToArray(), 1, (int)devicetype, ref tempArray);
            MyLog.APIMelrorix.Print.Info("根据ID获取移动皇冠列表:完成获取 未生效皇冠列表");
            return tempArray;
        }
        /// <summary>
        /// Live collector; its four lists grow across slices and feed BCrownList.updateStatus.
        /// </summary>
        private MCrownListQuality mbCrownListQuality = new MCrownListQuality();
        /// <summary>
        /// Pending collector: Updates and its lists feed updateShadowStatus, and Removes feeds
        /// DeleteById.
        /// </summary>
        private MCrownListShadowUpdateQuality mbShadowCrownListQuality = new MCrownListShadowUpdateQuality();
        private Stopwatch watcher = new Stopwatch();//计算使用时间

        public override string DownloadCompleteTip
        {
            get { return "移动皇冠列表下载完成"; }
        }

        public override string SaveTip
        {
            get { return "移动皇冠列表更新:{0}/{1}"; }
        }

        public override string StatusMessage
        {
            get { throw new NotImplementedException(); }
        }

        public override RENNOTIA.Model.EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.CrownList; }
        }
    }
}
