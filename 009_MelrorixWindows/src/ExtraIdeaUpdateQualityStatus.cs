/*
 * Refreshes the locally stored review and pause state of extra ideas. It loads the server IDs held
 * under aDbkey and queries the extra idea service in slices of 10000 IDs, once for the live
 * versions (type 0) and once for the pending versions (type 1). Results are gathered into two
 * collector fields across all slices. The live collector is then written through
 * BExtraidea.updateStatus and the pending one through BExtraShadowIdea.updateStatus, both
 * reporting to AsyncUpdateQualityCallback. Pending IDs stored locally but not returned by the
 * service are deleted afterwards, and any exception is logged and swallowed.
 */
using RENNOTIA.API.Melrorix.CpcExtraIdeaService;

using RENNOTIA.Log;

using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Melrorix.Windows
{
    public class ExtraIdeaUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        private ServiceCpcExtraIdea _cpcExtraIdeaService;
        /// <summary>
        /// Holds the header of the most recent service call. Each Get method overwrites it, so
        /// after the two calls in a slice it describes the pending query.
        /// </summary>
        private RENNOTIA.API.Melrorix.MyResHeader _resHeader;

        public ExtraIdeaUpdateQualityStatus(UpdateQualityStatusDirector director)
            : base(director)
        {
            _cpcExtraIdeaService = new ServiceCpcExtraIdea();
        }
        /// <summary>
        /// Fetches the live versions (type 0) of the given IDs. The array starts empty, so a call
        /// that does not replace the ref argument still yields a non-null result.
        /// </summary>
        private CpcExIdeaType[] GetUpdatedExtraIdeas(List<long> aExtraIdeaIDs)
        {
            CpcExIdeaType[] tempArray = new CpcExIdeaType[] { };


            MyLog.APIMelrorix.Print.Info("根据ID获取附加创意:开始获取 生效附加创意");
            _resHeader = _cpcExtraIdeaService.GetCpcIdeaByCpcIdeaId(_authHeader, aExtraIdeaIDs.ToArray(), 0, ref tempArray);
            MyLog.APIMelrorix.Print.Info("根据ID获取附加创意:完成获取 生效附加创意");
            return tempArray;
        }
        /// <summary>
        /// Same request as GetUpdatedExtraIdeas but with type 1, the versions not yet in effect.
        /// Its header replaces the one left by the live query.
        /// </summary>
        private CpcExIdeaType[] GetUpdatedExtraShadowIdeas(List<long> aExtraShadowIdeaIDs)
        {
            CpcExIdeaType[] tempArray = new CpcExIdeaType[] { };


            MyLog.APIMelrorix.Print.Info("根据ID获取附加创意:开始获取 未生效附加创意");
            _resHeader = _cpcExtraIdeaService.GetCpcIdeaByCpcIdeaId(_authHeader, aExtraShadowIdeaIDs.ToArray(), 1, ref tempArray);
            MyLog.APIMelrorix.Print.Info("根据ID获取附加创意:完成获取 未生效附加创意");
            return tempArray;
        }

        public override void BatchSave()
        {
            // The stopwatch is a field, so it is reset here to time this run alone.
            watcher.Reset();
            watcher.Start();
            try
            {
                List<long> list = BExtraidea.GetExtraideaIdsServer(aDbkey);
                if (list == null || list.Count == 0)
                {
                    return;
                }
                //循环处理 传递arry万条数据进行分批处理
                bool shadowQueryFailed = false;
                // The number of slices is Count/10000+1. For 25000 IDs, i = 0, 1 and 2 take 10000,
                // 10000 and 5000 IDs. For exactly 20000 IDs, i = 2 takes an empty slice.
                for (int i = 0; i < (list.Count / 10000) + 1; i++)
                {
                    if (list.Count < (i * 10000))
                    {
                        break;
                    }
                    List<long> temp = list.Skip(i * 10000).Take(10000).ToList();

                    CpcExIdeaType[] CpcExtraideas = GetUpdatedExtraIdeas(temp);
                    CpcExIdeaType[] CpcExtraideaShadows = GetUpdatedExtraShadowIdeas(temp);
                    // A failed request returns no shadow copies, which would read as all of them gone.
                    if (_resHeader.IsFail)
                        shadowQueryFailed = true;

                    // Each live idea adds one entry to each of the seven parallel lists, so index
                    // j stays aligned across them for updateStatus.
                    if (CpcExtraideas != null)
                    {
                        for (int j = 0; j < CpcExtraideas.Length; j++)
                        {
                            extraideaQuality.CpcExtraideaIds.Add(CpcExtraideas[j].cpcExtraIdeaId.ToString());
                            extraideaQuality.PicStatusList.Add(CpcExtraideas[j].picCheckStatus);
                            extraideaQuality.SubchainStatusList.Add(CpcExtraideas[j].subChainCheckStatus);
                            extraideaQuality.PauseList.Add(CpcExtraideas[j].pause ? 1 : 0);

                            // status, subChainRefuseReason and picRefuseReason are read by name
                            // through the Opt helpers rather than as typed properties.
                            int validity = ServiceCpcExtraIdea.GetIntOpt(CpcExtraideas[j], "status");
                            extraideaQuality.Validities.Add(validity);

                            string subchainAuditFailedReason = ServiceCpcExtraIdea.GetStringOpt(CpcExtraideas[j], "subChainRefuseReason");
                            extraideaQuality.SubchainAuditFailedReasons.Add(subchainAuditFailedReason);

                            string picAuditFailedReason = ServiceCpcExtraIdea.GetStringOpt(CpcExtraideas[j], "picRefuseReason");
                            extraideaQuality.PicAuditFailedReasons.Add(picAuditFailedReason);
                        }
                    }

                    if (CpcExtraideaShadows != null)
                    {
                        //获取当前数据库中存在的shadow_idea_id
                        List<long> shadowIdeaIDFromDb = BExtraShadowIdea.GetShadowIdeaIDs(aDbkey);
                        for (int j = 0; j < CpcExtraideaShadows.Length; j++)
                        {
                            // Pending entries take the modification check statuses
                            // (picModiCheckStatus, subChainModiCheckStatus) rather than the live
                            // ones.
                            extraideaShadowQuality.Updates.Add(CpcExtraideaShadows[j].cpcExtraIdeaId.ToString());
                            extraideaShadowQuality.PicStatusList.Add(CpcExtraideaShadows[j].picModiCheckStatus);
                            extraideaShadowQuality.SubchainStatusList.Add(CpcExtraideaShadows[j].subChainModiCheckStatus);
                            extraideaShadowQuality.PauseList.Add(CpcExtraideaShadows[j].pause ? 1 : 0);
                        }
                        foreach (long ideaid in shadowIdeaIDFromDb)
                        {
                            // Removal is decided only in the last non-empty batch, once Updates
                            // holds the results of every batch.
                            if (temp.Count > 0 && i * 10000 + temp.Count >= list.Count && !extraideaShadowQuality.Updates.Contains(ideaid.ToString()))
                            {
                                extraideaShadowQuality.Removes.Add(ideaid.ToString());
                            }
                        }
                    }

                }
                // The lists hold every slice's results and are written once here, so one update
                // call covers all IDs.
                if (extraideaQuality.CpcExtraideaIds != null)
                {
                    BExtraidea.updateStatus(aDbkey, extraideaQuality.CpcExtraideaIds, extraideaQuality.SubchainStatusList, extraideaQuality.PicStatusList, extraideaQuality.PauseList, extraideaQuality.Validities, extraideaQuality.SubchainAuditFailedReasons, extraideaQuality.PicAuditFailedReasons, AsyncUpdateQualityCallback);
                    if (extraideaShadowQuality.Updates != null)
                    {
                        BExtraShadowIdea.updateStatus(aDbkey, extraideaShadowQuality.Updates, extraideaShadowQuality.SubchainStatusList, extraideaShadowQuality.PicStatusList, extraideaShadowQuality.PauseList, AsyncUpdateQualityCallback);
                        // Removal runs only after the pending update, and only when live IDs were
                        // collected and some pending copy is gone: with none, its status reset is an
                        // empty batch, which SQLite fails with a NullReferenceException.
                        if (extraideaShadowQuality.Removes.Count > 0 && !shadowQueryFailed)
                            BExtraShadowIdea.DeleteById(aDbkey, extraideaShadowQuality.Removes.ToArray(), null);
                    }
                }
                watcher.Stop();
                // Logs how many live and pending entries were collected, together with the elapsed
                // milliseconds.
                MyLog.TimeLog.Print.Debug(string.Format("附加创意 原{0}个,影{1}个,{2}毫秒", extraideaQuality.CpcExtraideaIds != null ? extraideaQuality.CpcExtraideaIds.Count : 0, extraideaShadowQuality.Updates != null ? extraideaShadowQuality.Updates.Count : 0, watcher.ElapsedMilliseconds));
            }
            catch (Exception ex)
            {
                //支持重入,出现异常就log一下,后面继续
                MyLog.APIMelrorix.Print.Error("更新创意质量度时失败", ex);
            }
        }
        /// <summary>
        /// Collector for live versions. Its parallel lists grow slice by slice, are sent to
        /// BExtraidea.updateStatus, and are not cleared by BatchSave.
        /// </summary>
        private MExtraideaQuality extraideaQuality = new MExtraideaQuality();
        /// <summary>
        /// Collector for pending versions. Updates and its status lists feed
        /// BExtraShadowIdea.updateStatus, and Removes feeds DeleteById.
        /// </summary>
        private MExtraideaShadowUpdateQuality extraideaShadowQuality = new MExtraideaShadowUpdateQuality();
        Stopwatch watcher = new Stopwatch();//计算使用时间
        public override string DownloadCompleteTip
        {
            get { return "附加创意下载完成"; }
        }

        public override string SaveTip
        {
            get { return "附加创意更新:{0}/{1}"; }
        }

        public override string StatusMessage
        {
            get { throw new NotImplementedException(); }
        }

        public override RENNOTIA.Model.EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.Extraidea; }
        }
    }
}
