/*
 * Pulls current status, pause and refusal data for locally stored mobile crown common keys from
 * the remote service and writes it back to local storage. BatchSave reads the local ids, fetches
 * their effective and shadow copies in slices of 10000, and gathers the results into two quality
 * objects held on the instance. After the last slice it writes the effective statuses, then the
 * shadow statuses, then deletes local shadow ids that no slice returned, unless a shadow request
 * failed. Both fetchers write the shared _resHeader, so after a slice it describes whichever
 * request ran last.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.CrownCommonKeyService;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.API.Melrorix.SuperCrownKeyService;
using RENNOTIA.Bll;
using Caliburn.Micro;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Melrorix.StartUp
{
    public class MobileCrownCommonKeyUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        List<long> planidList = null;
        /// <summary>
        /// Created once in the constructor and reused by both fetchers for every slice.
        /// </summary>
        ServiceCrownCommonKey _CpcCrownCommonkeyService = null;
        /// <summary>
        /// Overwritten by every fetch; BatchSave runs the shadow fetch second, so after each slice
        /// this holds the shadow request's header.
        /// </summary>
        MyResHeader _resHeader = null;
        Stopwatch watcher = new Stopwatch();

        /// <summary>
        /// Parallel lists that grow across all slices: index n of every list belongs to the same
        /// id, and one updateStatus call at the end writes them all.
        /// </summary>
        MCrownCommonkeyQuality mbCrownCommonkeyQuality = new MCrownCommonkeyQuality();
        /// <summary>
        /// Updates, StatusList and PauseList are parallel like the effective lists; Removes holds
        /// local shadow ids that the service has not returned.
        /// </summary>
        MCrownCommonkeyShadowUpdateQuality mbShadowCrownCommonkeyQuality = new MCrownCommonkeyShadowUpdateQuality();

        public MobileCrownCommonKeyUpdateQualityStatus(UpdateQualityStatusDirector director, List<long> planidList) : base(director)
        {
            this._CpcCrownCommonkeyService = new ServiceCrownCommonKey();
            this.planidList = planidList;
        }
        public override void BatchSave()
        {
            List<long> allCrownCommonkeyIds = IoC.Get<ICrownCommonKeyMobileBusiness>().GetMaterialIds(aDbkey) as List<long>;

            // With no local ids the method returns before the stopwatch starts, so no timing line
            // is logged.
            if (allCrownCommonkeyIds == null || allCrownCommonkeyIds.Count == 0)
                return;

            watcher.Reset();
            watcher.Start();
            try
            {
                // Once any slice sets this it stays true for the rest of the run, so one failed
                // shadow request cancels the deletion for every slice.
                bool shadowQueryFailed = false;
                // Runs Count / 10000 + 1 passes; for example 25000 ids give 3 passes, at offsets
                // 0, 10000 and 20000.
                for (int i = 0; i < allCrownCommonkeyIds.Count / 10000 + 1; i++)
                {
                    // Stops once the slice offset is past the end of the id list.
                    if (allCrownCommonkeyIds.Count < i * 10000)
                        break;
       
                    List<long> extraIds = allCrownCommonkeyIds.Skip(i * 10000).Take(10000).ToList();

                    CrownCommonKeyType[] aCrownCommonkey = GetUpdatedCrownCommonkey(extraIds, DeviceType.Mobile);
                    // Keep this fetch after the effective one: the IsFail check below reads
                    // _resHeader and so only sees this request.
                    CrownCommonKeyType[] shadowCrownCommonkey = GetUpdatedShadowCrownCommonkey(extraIds, DeviceType.Mobile);
                    // A failed request returns no shadow copies, which would read as all of them gone.
                    if (_resHeader.IsFail)
                        shadowQueryFailed = true;
                    if (aCrownCommonkey != null)
                    {
                        for (int j = 0; j < aCrownCommonkey.Length; j++)
                        {
                            mbCrownCommonkeyQuality.CpcExtraideaIds.Add(aCrownCommonkey[j].crownCommonKeyId.ToString());
                            mbCrownCommonkeyQuality.StatusList.Add(aCrownCommonkey[j].status);
                            mbCrownCommonkeyQuality.PauseList.Add(aCrownCommonkey[j].isPause);
                            mbCrownCommonkeyQuality.AuditFailedReasons.Add(aCrownCommonkey[j].refuseReason);
                        }
                    }
                    if (shadowCrownCommonkey != null)
                    {
                        //分次查找时有可能会把暂存部分误判为残留，需要在这里过滤掉
                        List<long> shadowCrownCommonkeys = IoC.Get<ICrownCommonKeyMobileBusiness>().GetShadowMaterialIds(aDbkey) as List<long>;
                        for (int j = 0; j < shadowCrownCommonkey.Length; j++)
                        {
                            // Ids are stored as strings, so the Contains check below compares the
                            // ToString form of each long id.
                            mbShadowCrownCommonkeyQuality.Updates.Add(shadowCrownCommonkey[j].crownCommonKeyId.ToString());
                            mbShadowCrownCommonkeyQuality.StatusList.Add(shadowCrownCommonkey[j].status);
                            mbShadowCrownCommonkeyQuality.PauseList.Add(shadowCrownCommonkey[j].isPause);
                        }
                        //造出未更新数据的代生效id
                        mbShadowCrownCommonkeyQuality.Removes.Clear();
                        foreach (var shadowId in shadowCrownCommonkeys)
                        {
                            // Removes is rebuilt on each batch, so the last batch checks against
                            // every id that Updates collected across batches.
                            if (!mbShadowCrownCommonkeyQuality.Updates.Contains(shadowId.ToString()))
                                mbShadowCrownCommonkeyQuality.Removes.Add(shadowId.ToString());
                        }
                    }
                }
                // Everything collected over all slices is written here in one call per kind,
                // effective records first.
                if (mbCrownCommonkeyQuality.CpcExtraideaIds != null)
                {
                    BMobileCrownCommonKey.updateStatus(aDbkey, mbCrownCommonkeyQuality.CpcExtraideaIds,
                        mbCrownCommonkeyQuality.StatusList, mbCrownCommonkeyQuality.PauseList,
                        mbCrownCommonkeyQuality.AuditFailedReasons,
                        AsyncUpdateQualityCallback);
                    int actualCount = mbCrownCommonkeyQuality.CpcExtraideaIds.Count;
                    int realCount = 0;
                    if (mbShadowCrownCommonkeyQuality.Updates != null)
                    {
                        realCount = mbCrownCommonkeyQuality.CpcExtraideaIds.Count - mbShadowCrownCommonkeyQuality.Updates.Count;
                    }
                    if (mbShadowCrownCommonkeyQuality.Updates != null)
                    {
                        // Shadow statuses are written before the deletion, and the deletion uses
                        // the Removes list built in the final slice.
                        BMobileCrownCommonKey.updateShadowStatus(aDbkey, mbShadowCrownCommonkeyQuality.Updates, mbShadowCrownCommonkeyQuality.StatusList, mbShadowCrownCommonkeyQuality.PauseList, AsyncUpdateQualityCallback);
                        if (!shadowQueryFailed)
                            BMobileCrownCommonKey.DeleteById(aDbkey, mbShadowCrownCommonkeyQuality.Removes.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so a failure stops the remaining
                // slices and writes, but the stopwatch is still stopped and the timing line below
                // is still logged.
                Log.Error("更新移动皇冠通用词的质量度时出现异常",ex);
            }
            watcher.Stop();
            // Reports the number of local ids read, not the number the service returned.
            Log.Info(string.Format("皇冠通用词{0}个,{1}毫秒", allCrownCommonkeyIds.Count, watcher.ElapsedMilliseconds));
        }
        /// <summary>
        /// Starts with an empty array passed by ref, so the caller gets whatever array the service
        /// puts there; the response header goes to _resHeader instead of being returned. The third
        /// argument is 0 here and 1 in the shadow fetch, which is the only difference between the
        /// two.
        /// </summary>
        private CrownCommonKeyType[] GetUpdatedCrownCommonkey(List<long> aExtraIdeaIDs, DeviceType devicetype)
        {
            CrownCommonKeyType[] aOut = new CrownCommonKeyType[0];
            Log.Info("根据ID获取移动皇冠通用词:开始获取 生效皇冠通用词");
            _resHeader = _CpcCrownCommonkeyService.GetCrownCommonKeysById(_authHeader, aExtraIdeaIDs.ToArray(), 0, (int)devicetype, ref aOut);
            Log.Info("根据ID获取移动皇冠通用词:完成获取 生效皇冠通用词");
            return aOut;
        }
        private CrownCommonKeyType[] GetUpdatedShadowCrownCommonkey(List<long> aExtraShadowIdeaIDs, DeviceType devicetype)
        {
            CrownCommonKeyType[] aOut = new CrownCommonKeyType[0];
            Log.Info("根据ID获取移动皇冠通用词:开始获取 未生效皇冠通用词");
            // Same request as the effective fetch, with 1 as the third argument.
            _resHeader = _CpcCrownCommonkeyService.GetCrownCommonKeysById(_authHeader, aExtraShadowIdeaIDs.ToArray(), 1, (int)devicetype, ref aOut);
            Log.Info("根据ID获取移动皇冠通用词:完成获取 未生效皇冠通用词");
            return aOut;
        }

        #region 属性


        public override string DownloadCompleteTip
        {
            get
            {
                return "移动皇冠通用词下载完成";
            }
        }

        public override string SaveTip
        {
            get
            {
                // Composite format string with two placeholders, {0} and {1}.
                return "移动皇冠通用词更新:{0}/{1}";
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
                // Tells the progress code which kind of record this updater handles.
                return EnumUpdateQualityProgressType.MobileCrownCommonKey_UpdateQuality;
            }
        }

        #endregion
    }
}
