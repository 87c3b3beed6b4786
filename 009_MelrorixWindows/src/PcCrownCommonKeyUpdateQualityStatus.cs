/*
 * Refreshes the stored status, pause flag and refusal reason of PC crown common keys, and of their
 * shadow copies, from the platform, storing them through BCrownCommonKey. BatchSave queries local
 * IDs in chunks of 10000, using flag 0 for live and flag 1 for shadow entries with the PC device
 * type. Replies are collected into index-aligned lists on two instance fields. After the loop, it
 * writes the live and shadow lists and deletes local shadows absent from the replies. The deletion
 * is skipped if any shadow response header reported failure.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.CrownCommonKeyService;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;

namespace Melrorix.Windows
{
    public class PcCrownCommonKeyUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        /// <summary>
        /// Platform client created in the constructor and shared by both getters.
        /// </summary>
        private ServiceCrownCommonKey _CpcCrownCommonkeyService;
        /// <summary>
        /// Overwritten by each getter, so after a chunk it holds the shadow query's header.
        /// </summary>
        private MyResHeader _resHeader;
        private Stopwatch watcher = new Stopwatch();
        /// <summary>
        /// Live replies from all chunks; the ID, status, pause and reason lists stay index-aligned.
        /// </summary>
        private MCrownCommonkeyQuality pcCrownCommonkeyQuality = new MCrownCommonkeyQuality();
        private MCrownCommonkeyShadowUpdateQuality pcShadowCrownCommonkeyQuality = new MCrownCommonkeyShadowUpdateQuality();
        public PcCrownCommonKeyUpdateQualityStatus(UpdateQualityStatusDirector director)
            : base(director)
        {
            _CpcCrownCommonkeyService = new ServiceCrownCommonKey();
        }

        public override void BatchSave()
        {
            // A null or empty list ends the run before the timer starts.
            var extraIdeaIDs = BCrownCommonKey.GetExtraideaIdsServer(aDbkey);
            if (extraIdeaIDs == null || extraIdeaIDs.Count == 0) return;

            watcher.Reset();
            watcher.Start();
            try
            {
                // Set by any failing shadow query and never reset, so one failure blocks the
                // deletion.
                bool shadowQueryFailed = false;
                // The bound is inclusive, so the break ends the loop: 25000 IDs give chunks at i =
                // 0, 1 and 2, then stop at i = 3 because 25000 < 30000.
                for (int i = 0; i <= extraIdeaIDs.Count / 10000 + 1; i++)
                {
                    if (extraIdeaIDs.Count < i * 10000)
                        break;
                    List<long> extraIdeaIDsCopy = extraIdeaIDs.Skip(i * 10000).Take(10000).ToList();

                    // The live query goes first, so the header tested below belongs to the shadow
                    // query.
                    CrownCommonKeyType[] cpcCrownCommonkeyOptions  = GetUpdatedCrownCommonkey(extraIdeaIDsCopy,DeviceType.PC);
                    CrownCommonKeyType[] shadowCrownCommonkeyOptions = GetUpdatedShadowCrownCommonkey(extraIdeaIDsCopy, DeviceType.PC);
                    // A failed request returns no shadow copies, which would read as all of them gone.
                    if (_resHeader.IsFail)
                        shadowQueryFailed = true;

                    if (cpcCrownCommonkeyOptions != null)
                        for (int j = 0; j < cpcCrownCommonkeyOptions.Length; j++)
                        {
                            pcCrownCommonkeyQuality.CpcExtraideaIds.Add(cpcCrownCommonkeyOptions[j].crownCommonKeyId.ToString());
                            pcCrownCommonkeyQuality.StatusList.Add(cpcCrownCommonkeyOptions[j].status);
                            pcCrownCommonkeyQuality.PauseList.Add(cpcCrownCommonkeyOptions[j].isPause);
                            pcCrownCommonkeyQuality.AuditFailedReasons.Add(cpcCrownCommonkeyOptions[j].refuseReason);
                        }

                    if (shadowCrownCommonkeyOptions != null)
                    {
                        // The local shadow ID list is reread for every chunk that has a shadow
                        // reply.
                        List<long> shadowExtraideIds = BCrownCommonKey.GetShadowExtraideaIdsServer(aDbkey);
                        for (int j = 0; j < shadowCrownCommonkeyOptions.Length; j++)
                        {
                            pcShadowCrownCommonkeyQuality.Updates.Add(shadowCrownCommonkeyOptions[j].crownCommonKeyId.ToString());
                            pcShadowCrownCommonkeyQuality.StatusList.Add(shadowCrownCommonkeyOptions[j].status);
                            pcShadowCrownCommonkeyQuality.PauseList.Add(shadowCrownCommonkeyOptions[j].isPause);
                        }

                        // Removes is rebuilt for every chunk with a shadow reply, measured against
                        // Updates from all chunks so far. The list finally deleted comes from the
                        // last such chunk. A local shadow returned only in chunk 0 still counts as
                        // returned then.
                        pcShadowCrownCommonkeyQuality.Removes.Clear();
                        foreach (long extraideaId in shadowExtraideIds)
                        {
                            if (!pcShadowCrownCommonkeyQuality.Updates.Contains(extraideaId.ToString()))
                            {
                                pcShadowCrownCommonkeyQuality.Removes.Add(extraideaId.ToString());
                            }
                        }
                    }
                }

                // The shadow write and the deletion are nested here, so they depend on the live ID
                // list existing.
                if (pcCrownCommonkeyQuality.CpcExtraideaIds != null)
                {
                    BCrownCommonKey.updateStatus(aDbkey, pcCrownCommonkeyQuality.CpcExtraideaIds,
                        pcCrownCommonkeyQuality.StatusList, pcCrownCommonkeyQuality.PauseList,
                        pcCrownCommonkeyQuality.AuditFailedReasons, AsyncUpdateQualityCallback);
                    if (pcShadowCrownCommonkeyQuality.Updates != null)
                    {
                        BCrownCommonKey.updateShadowStatus(aDbkey, pcShadowCrownCommonkeyQuality.Updates,
                            pcShadowCrownCommonkeyQuality.StatusList, pcShadowCrownCommonkeyQuality.PauseList,
                            AsyncUpdateQualityCallback);
                        // Deletion is skipped after any failed shadow query, so an empty failed
                        // reply cannot remove every shadow row.
                        if (!shadowQueryFailed)
                            BCrownCommonKey.DeleteById(aDbkey, pcShadowCrownCommonkeyQuality.Removes.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception skips every write, since they follow the loop inside the same try.
                MyLog.TimeLog.Print.Error("更新PC皇冠列表质量度时出错,", ex);
            }
            watcher.Stop();
            // Logs the local ID count, not the number returned, with the elapsed milliseconds.
            MyLog.TimeLog.Print.Debug(string.Format("计算机超级皇冠创意 原{0}个,{1}毫秒", extraIdeaIDs.Count, watcher.ElapsedMilliseconds));
        }

        private CrownCommonKeyType[] GetUpdatedCrownCommonkey(List<long> aExtraIdeaIDs, DeviceType devicetype)
        {
            // Empty start array filled by ref; flag 0 selects live entries and the device type is
            // sent as its integer value.
            CrownCommonKeyType[] aModelOut= { };

            MyLog.APIMelrorix.Print.Info("根据ID获取计算机皇冠通用词:开始获取 生效皇冠通用词");
            _resHeader = _CpcCrownCommonkeyService.GetCrownCommonKeysById(_authHeader, aExtraIdeaIDs.ToArray(), 0, (int)devicetype, ref aModelOut);
            MyLog.APIMelrorix.Print.Info("根据ID获取计算机皇冠通用词:完成获取 生效皇冠通用词");
            return aModelOut;
        }

        private CrownCommonKeyType[] GetUpdatedShadowCrownCommonkey(List<long> aExtraShadowIdeaIDs, DeviceType devicetype)
        {
            // Same call with flag 1 for shadow entries. BatchSave tests the header stored here.
            CrownCommonKeyType[] aModelOut= { };

            MyLog.APIMelrorix.Print.Info("根据ID获取计算机皇冠通用词:开始获取 未生效皇冠通用词");
            _resHeader = _CpcCrownCommonkeyService.GetCrownCommonKeysById(_authHeader, aExtraShadowIdeaIDs.ToArray(), 1, (int)devicetype, ref aModelOut);
            MyLog.APIMelrorix.Print.Info("根据ID获取计算机皇冠通用词:完成获取 未生效皇冠通用词");
            return aModelOut;

        }

        #region 实现

        public override string DownloadCompleteTip
        {
            get { return "计算机皇冠通用词下载完成"; }
        }

        public override string SaveTip
        {
            // Format string with two placeholders that the formatting code must supply.
            get { return "计算机皇冠通用词更新:{0}/{1}"; }
        }

        public override EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.PcCrownCommonKey; }
        }
        #endregion

        public override string StatusMessage
        {
            get { throw new NotImplementedException(); }
        }
    }
}
