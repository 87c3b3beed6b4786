/*
 * Refreshes the stored status, pause flag and refusal reason of mobile crown common keys, and of
 * their shadow copies, from the platform service. BatchSave reads the local ID list and queries it
 * in chunks of 10000, once with flag 0 for live entries and once with flag 1 for shadow entries.
 * Each reply is appended to index-aligned lists held in two instance fields. After the last chunk,
 * both sets of lists are written back through BMobileCrownCommonKey. Local shadow IDs that no
 * chunk returned are then deleted, unless a shadow query failed.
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
    public class MobileCrownCommonKeyUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        /// <summary>
        /// Platform client used by both getters; created once in the constructor.
        /// </summary>
        private ServiceCrownCommonKey _CpcCrownCommonkeyService;
        /// <summary>
        /// Holds the header of the most recent service call. Each getter overwrites it, so after a
        /// chunk's two calls it belongs to the shadow query.
        /// </summary>
        private MyResHeader _resHeader;
        private Stopwatch watcher = new Stopwatch();
        /// <summary>
        /// Gathers live replies from every chunk of a run. The ID, status, pause and reason lists
        /// grow together, so one index names one entry in all four.
        /// </summary>
        private MCrownCommonkeyQuality mbCrownCommonkeyQuality = new MCrownCommonkeyQuality();
        /// <summary>
        /// Gathers shadow replies the same way in Updates, StatusList and PauseList, plus Removes
        /// for local shadow IDs that the platform did not return.
        /// </summary>
        private MCrownCommonkeyShadowUpdateQuality mbShadowCrownCommonkeyQuality = new MCrownCommonkeyShadowUpdateQuality();
        public MobileCrownCommonKeyUpdateQualityStatus(UpdateQualityStatusDirector director)
            : base(director)
        {
            _CpcCrownCommonkeyService = new ServiceCrownCommonKey();
        }

        public override void BatchSave()
        {
            // A null or empty list ends the run at once, before the timer starts, so no time is
            // logged.
            var extraIdeaIDs = BMobileCrownCommonKey.GetExtraideaIdsServer(aDbkey);
            if (extraIdeaIDs == null || extraIdeaIDs.Count == 0) return;

            watcher.Reset();
            watcher.Start();
            try
            {
                // Set by any failing chunk and never reset, so a single failure blocks the whole
                // deletion step.
                bool shadowQueryFailed = false;
                // Makes Count/10000 + 1 passes: 25000 IDs give three chunks, covering 0–9999,
                // 10000–19999 and 20000–24999.
                for (int i = 0; i < extraIdeaIDs.Count / 10000 + 1; i++)
                {
                    if (extraIdeaIDs.Count < i * 10000)
                        break;
                    List<long> extraIdeaIDsCopy =
                        extraIdeaIDs.Skip(i * 10000).Take(10000).ToList();

                    // The live query runs first, so the header tested below comes from the shadow
                    // query of the same chunk.
                    CrownCommonKeyType[] cpcCrownCommonkeyOptions =
                        GetUpdatedCrownCommonkey(extraIdeaIDsCopy, DeviceType.Mobile);
                    CrownCommonKeyType[] shadowCrownCommonkeyOptions =
                        GetUpdatedShadowCrownCommonkey(extraIdeaIDsCopy, DeviceType.Mobile);
                    // A failed request returns no shadow copies, which would read as all of them gone.
                    if (_resHeader.IsFail)
                        shadowQueryFailed = true;

                    // A null reply adds nothing for this chunk; its IDs are simply absent from the
                    // live update lists.
                    if (cpcCrownCommonkeyOptions != null)
                        for (int j = 0; j < cpcCrownCommonkeyOptions.Length; j++)
                        {
                            mbCrownCommonkeyQuality.CpcExtraideaIds.Add(cpcCrownCommonkeyOptions[j].crownCommonKeyId.ToString());
                            mbCrownCommonkeyQuality.StatusList.Add(cpcCrownCommonkeyOptions[j].status);
                            mbCrownCommonkeyQuality.PauseList.Add(cpcCrownCommonkeyOptions[j].isPause);
                            mbCrownCommonkeyQuality.AuditFailedReasons.Add(cpcCrownCommonkeyOptions[j].refuseReason);
                        }

                    if (shadowCrownCommonkeyOptions != null)
                    {
                        // The local shadow ID list is reread for each chunk with a shadow reply,
                        // but only the final chunk uses it.
                        List<long> shadowExtraideIds = BMobileCrownCommonKey.GetShadowExtraideaIdsServer(aDbkey);
                        for (int j = 0; j < shadowCrownCommonkeyOptions.Length; j++)
                        {
                            mbShadowCrownCommonkeyQuality.Updates.Add(shadowCrownCommonkeyOptions[j].crownCommonKeyId.ToString());
                            mbShadowCrownCommonkeyQuality.StatusList.Add(shadowCrownCommonkeyOptions[j].status);
                            mbShadowCrownCommonkeyQuality.PauseList.Add(shadowCrownCommonkeyOptions[j].isPause);
                        }

                        // A local shadow ID that the platform did not return in any batch is
                        // queued for deletion once the last batch has been read.
                        if (i == extraIdeaIDs.Count / 10000)
                        foreach (long extraideaId in shadowExtraideIds)
                        {
                            // Updates holds the replies of all chunks by now, so an ID returned in
                            // chunk 0 is kept even when the last chunk lacks it.
                            if (!mbShadowCrownCommonkeyQuality.Updates.Contains(extraideaId.ToString()))
                            {
                                mbShadowCrownCommonkeyQuality.Removes.Add(extraideaId.ToString());
                            }
                        }
                    }
                }

                // The shadow write and the deletion sit inside this block, so they depend on the
                // live ID list existing.
                if (mbCrownCommonkeyQuality.CpcExtraideaIds != null)
                {
                    // The four live lists go in index order, with the base class's
                    // AsyncUpdateQualityCallback handed on to the write.
                    BMobileCrownCommonKey.updateStatus(aDbkey, mbCrownCommonkeyQuality.CpcExtraideaIds,
                        mbCrownCommonkeyQuality.StatusList, mbCrownCommonkeyQuality.PauseList,
                        mbCrownCommonkeyQuality.AuditFailedReasons, AsyncUpdateQualityCallback);
                    if (mbShadowCrownCommonkeyQuality.Updates != null)
                    {
                        BMobileCrownCommonKey.updateShadowStatus(aDbkey, mbShadowCrownCommonkeyQuality.Updates,
                            mbShadowCrownCommonkeyQuality.StatusList, mbShadowCrownCommonkeyQuality.PauseList,
                            AsyncUpdateQualityCallback);
                        // Deletion is skipped if any chunk's shadow query failed, so an empty
                        // failed reply cannot remove every shadow row.
                        if (!shadowQueryFailed)
                            BMobileCrownCommonKey.DeleteById(aDbkey, mbShadowCrownCommonkeyQuality.Removes.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception in any chunk skips both writes, because they sit after the loop
                // inside the same try.
                MyLog.APIMelrorix.Print.Error("更新移动皇冠通用词的质量度时出现异常", ex);
            }
            watcher.Stop();
            // Logs the number of local IDs, not the number returned, together with the elapsed
            // milliseconds.
            MyLog.TimeLog.Print.Debug(string.Format("皇冠通用词{0}个,{1}毫秒", extraIdeaIDs.Count, watcher.ElapsedMilliseconds));
        }
        private CrownCommonKeyType[] GetUpdatedCrownCommonkey(List<long> aExtraIdeaIDs, DeviceType devicetype)
        {
            // Starts from an empty array that the service fills by ref; flag 0 selects live
            // entries and the device type is sent as its integer value.
            CrownCommonKeyType[] aModelOut= { };

            MyLog.APIMelrorix.Print.Info("根据ID获取移动皇冠通用词:开始获取 生效皇冠通用词");
            _resHeader = _CpcCrownCommonkeyService.GetCrownCommonKeysById(_authHeader, aExtraIdeaIDs.ToArray(), 0, (int)devicetype, ref aModelOut);
            MyLog.APIMelrorix.Print.Info("根据ID获取移动皇冠通用词:完成获取 生效皇冠通用词");
            return aModelOut;
        }

        private CrownCommonKeyType[] GetUpdatedShadowCrownCommonkey(List<long> aExtraShadowIdeaIDs, DeviceType devicetype)
        {
            // The same service call with flag 1 for shadow entries. The header it stores is the
            // one BatchSave tests after each chunk.
            CrownCommonKeyType[] aModelOut= { };

            MyLog.APIMelrorix.Print.Info("根据ID获取移动皇冠通用词:开始获取 未生效皇冠通用词");
            _resHeader = _CpcCrownCommonkeyService.GetCrownCommonKeysById(_authHeader, aExtraShadowIdeaIDs.ToArray(), 1, (int)devicetype, ref aModelOut);
            MyLog.APIMelrorix.Print.Info("根据ID获取移动皇冠通用词:完成获取 未生效皇冠通用词");
            return aModelOut;

        }

        #region 实现

        public override string DownloadCompleteTip
        {
            get { return "移动皇冠通用词下载完成"; }
        }

        public override string SaveTip
        {
            // Format string with two placeholders, so whoever formats it must supply two
            // arguments.
            get { return "移动皇冠通用词更新:{0}/{1}"; }
        }

        public override EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.MobileCrownCommonKey; }
        }
        #endregion

        public override string StatusMessage
        {
            get { throw new NotImplementedException(); }
        }
    }
}
