/*
 * Refreshes the stored status, pause flag and refusal reason of mobile super crown ideas, and of
 * their shadow copies, from the platform. BatchSave reads local IDs and queries them in chunks of
 * 10000, with flag 0 for live and flag 1 for shadow entries. It keeps only replies whose device
 * type is mobile and gathers them into index-aligned lists in two instance fields. After the loop,
 * live and shadow lists go through BMobileSuperCrownidea.updateStatus, told apart by a boolean.
 * Local mobile shadows returned by no chunk are deleted unless some shadow reply was null.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.API.Melrorix.SuperCrownService;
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
    public class MobileSuperCrownIdeaUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        private ServiceCpcSuperCrownidea _cpcSuperCrownIdeaService;
        /// <summary>
        /// Each getter overwrites this header. BatchSave here detects failure by a null shadow
        /// reply instead.
        /// </summary>
        private MyResHeader _resHeader;
        private Stopwatch watcher = new Stopwatch();
        /// <summary>
        /// Live replies from all chunks. The ID, status, pause and reason lists stay index-aligned.
        /// </summary>
        private MSupercrownideaQuality mobileSuperCrownIdeaQuality = new MSupercrownideaQuality();
        /// <summary>
        /// Shadow replies in Updates, StatusList and PauseList, plus Removes for local shadows the
        /// platform did not return.
        /// </summary>
        private MSupercrownideaShadowUpdateQuality mobileSuperCrownIdeaShadowQuality = new MSupercrownideaShadowUpdateQuality();
        public MobileSuperCrownIdeaUpdateQualityStatus(UpdateQualityStatusDirector director)
            : base(director)
        {
            _cpcSuperCrownIdeaService = new ServiceCpcSuperCrownidea();
        }

        public override void BatchSave()
        {
            // A null or empty list ends the run before the timer starts.
            var extraIdeaIDs = BMobileSuperCrownidea.GetExtraideaIdsServer(aDbkey);
            if (extraIdeaIDs == null || extraIdeaIDs.Count == 0)
                return;

            watcher.Reset();
            watcher.Start();
            try
            {
                // Set when a chunk's shadow reply is null and never reset. The shadow getter's
                // null start value makes null the failure signal.
                bool shadowQueryFailed = false;
                // Makes Count/10000 + 1 passes: 25000 IDs give chunks at 0, 10000 and 20000, the
                // last holding 5000 IDs.
                for (int i = 0; i < extraIdeaIDs.Count / 10000 + 1; i++)
                {
                    if (extraIdeaIDs.Count < i * 10000)
                        break;
                    List<long> extraIdeaIDsCopy = extraIdeaIDs.Skip(i * 10000).Take(10000).ToList();

                    // Both queries use the same chunk of IDs; only the shadow reply decides
                    // failure.
                    CpcSuperCrownType[] cpcSupercrownideaOptions = GetUpdatedSupercrownIdeas(extraIdeaIDsCopy);
                    CpcSuperCrownType[] shadowSupercrownideaOptions = GetUpdatedSupercrownShadowIdeas(extraIdeaIDsCopy);
                    if (shadowSupercrownideaOptions == null)
                        shadowQueryFailed = true;

                    if (cpcSupercrownideaOptions != null)
                        foreach (var cpcSupercrownidea in cpcSupercrownideaOptions)
                        {
                            // Replies can carry other device types. Only mobile ones are kept, so
                            // the lists may be shorter than the chunk.
                            if (cpcSupercrownidea.scDeviceType == (int)DeviceType.Mobile)
                            {
                                mobileSuperCrownIdeaQuality.CpcSupercrownideaIds.Add(cpcSupercrownidea.scId.ToString());
                                mobileSuperCrownIdeaQuality.StatusList.Add(cpcSupercrownidea.scStatus);
                                mobileSuperCrownIdeaQuality.PauseList.Add(cpcSupercrownidea.isPause);
                                mobileSuperCrownIdeaQuality.AuditFailedReasons.Add(cpcSupercrownidea.scRefuseReason);
                            }
                        }
                    if (shadowSupercrownideaOptions != null)
                    {
                        // Local shadow rows are reread for every chunk with a shadow reply, and
                        // the removal check below runs each time.
                        List<MSuperCrownidea> shadowSupercrownideas = BMobileSuperCrownidea.GetSuperCrownideaShadowByIds(aDbkey);
                        foreach (var shadowSupercrownidea in shadowSupercrownideaOptions)
                        {
                            if (shadowSupercrownidea.scDeviceType == (int)DeviceType.Mobile)
                            {
                                mobileSuperCrownIdeaShadowQuality.Updates.Add(shadowSupercrownidea.scId.ToString());
                                mobileSuperCrownIdeaShadowQuality.StatusList.Add(shadowSupercrownidea.scStatus);
                                mobileSuperCrownIdeaShadowQuality.PauseList.Add(shadowSupercrownidea.isPause);
                            }
                        }
                        // Runs for every chunk against the Updates gathered so far. Removes can
                        // therefore hold IDs that a later chunk returns; the filter at the
                        // deletion step drops those.
                        foreach (MSuperCrownidea shadowSupercrownidea in shadowSupercrownideas)
                        {
                            if (shadowSupercrownidea.DeviceType == (int)DeviceType.Mobile)
                            {
                                if (!mobileSuperCrownIdeaShadowQuality.Updates.Contains(shadowSupercrownidea.ExtraideaId.ToString()))
                                {
                                    mobileSuperCrownIdeaShadowQuality.Removes.Add(shadowSupercrownidea.ExtraideaId.ToString());
                                }
                            }
                        }
                    }
                }

                // The live write passes false and the shadow write below passes true with no
                // reasons list; the same method serves both.
                if (mobileSuperCrownIdeaQuality.CpcSupercrownideaIds != null)
                {
                    BMobileSuperCrownidea.updateStatus(aDbkey,
                        mobileSuperCrownIdeaQuality.CpcSupercrownideaIds, mobileSuperCrownIdeaQuality.StatusList,
                        mobileSuperCrownIdeaQuality.PauseList, mobileSuperCrownIdeaQuality.AuditFailedReasons,
                        false, AsyncUpdateQualityCallback);
                }
                // This block is not nested in the live one, so it runs on its own.
                if (mobileSuperCrownIdeaShadowQuality.Updates != null)
                {
                    BMobileSuperCrownidea.updateStatus(aDbkey, mobileSuperCrownIdeaShadowQuality.Updates,
                        mobileSuperCrownIdeaShadowQuality.StatusList, mobileSuperCrownIdeaShadowQuality.PauseList,
                        null, true, AsyncUpdateQualityCallback);
                    // Removes is filtered against the final Updates. Example: local shadow 5 is
                    // missing from chunk 0 but returned in chunk 1. It is added to Removes first,
                    // then kept out of the deletion.
                    if (!shadowQueryFailed)
                        BMobileSuperCrownidea.DeleteShadowById(aDbkey,
                            mobileSuperCrownIdeaShadowQuality.Removes.Where(id => !mobileSuperCrownIdeaShadowQuality.Updates.Contains(id)).ToArray());
                }
            }
            catch (Exception ex)
            {
                // An exception skips every write, since they follow the loop inside the same try.
                MyLog.APIMelrorix.Print.Error("更新皇冠通用词时出现异常", ex);
            }
            watcher.Stop();
            // Logs the local ID count, not the number returned, with the elapsed milliseconds.
            MyLog.TimeLog.Print.Debug(string.Format("移动超级皇冠创意 原{0}个,{1}毫秒", extraIdeaIDs.Count, watcher.ElapsedMilliseconds));
        }

        private CpcSuperCrownType[] GetUpdatedSupercrownIdeas(List<long> aExtraIdeaIDs)
        {
            // Empty start value, so a service that leaves the array unassigned yields an empty
            // array, not null.
            CpcSuperCrownType[] aModelOut = { };

            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:开始获取 生效移动超级皇冠创意");
            _resHeader = _cpcSuperCrownIdeaService.GetCpcSupercrownideaByCpcSupercrownideaId(_authHeader, aExtraIdeaIDs.ToArray(), 0, ref aModelOut);
            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:完成获取 生效移动超级皇冠创意");
            return aModelOut;
        }

        private CpcSuperCrownType[] GetUpdatedSupercrownShadowIdeas(List<long> aExtraShadowIdeaIDs)
        {
            // Null start value: if the service leaves the array unassigned, BatchSave receives
            // null and counts the shadow query as failed.
            CpcSuperCrownType[] aModelOut = null;

            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:开始获取 未生效移动超级皇冠创意");
            _resHeader = _cpcSuperCrownIdeaService.GetCpcSupercrownideaByCpcSupercrownideaId(_authHeader, aExtraShadowIdeaIDs.ToArray(), 1, ref aModelOut);
            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:完成获取 未生效移动超级皇冠创意");
            return aModelOut;

        }

        #region 实现

        public override string DownloadCompleteTip
        {
            get { return "移动皇冠创意下载完成"; }
        }

        public override string SaveTip
        {
            // Format string with two placeholders that the formatting code must supply.
            get { return "移动皇冠创意更新:{0}/{1}"; }
        }

        public override EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.MobileSuperCrownIdea; }
        }
        #endregion

        public override string StatusMessage
        {
            get { throw new NotImplementedException(); }
        }
    }
}
