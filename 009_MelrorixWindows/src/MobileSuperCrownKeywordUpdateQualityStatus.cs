/*
 * Refreshes the quality, status, pause, display flag and both reason fields of mobile super crown
 * keywords from the platform. BatchSave reads local keyword IDs and requests them in chunks of
 * 10000. Each reply becomes index-aligned entries on one instance field. After all chunks, a
 * single BMobileSuperCrownkeyword.updateStatus call writes them back, if any were gathered. There
 * is no shadow pass here.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.API.Melrorix.SuperCrownKeyService;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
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
    public class MobileSuperCrownKeywordUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        private ServiceSuperCrownKeywords _cpcSupercrownKeywordService;
        private MyResHeader _resHeader;
        private Stopwatch watcher = new Stopwatch();
        /// <summary>
        /// Lists for every reply of a run, all index-aligned with KeywordIds, so one index names
        /// one keyword across them.
        /// </summary>
        private MSupercrownKeywordUpdateQuality  mobilesupercrownkeywordQuality = new MSupercrownKeywordUpdateQuality();

        public MobileSuperCrownKeywordUpdateQualityStatus(UpdateQualityStatusDirector director)
            : base(director)
        {
            _cpcSupercrownKeywordService = new ServiceSuperCrownKeywords();
        }

        public override void BatchSave()
        {
            // A null or empty list ends the run before the timer starts, so nothing is logged.
            var keywordIds = BMobileSuperCrownkeyword.GetKeywordIdsServer(aDbkey);
            if (keywordIds == null || keywordIds.Count == 0) return;

            watcher.Reset();
            watcher.Start();
            try
            {
                // The bound is Count/10000 + 1 inclusive, so the break ends the loop. With 25000
                // IDs, chunks run at i = 0, 1 and 2, and i = 3 stops because 25000 < 30000. With
                // 5000 IDs, the loop stops at i = 1.
                for (int i = 0; i <= keywordIds.Count / 10000 + 1; i++)
                {
                    if (keywordIds.Count < i * 10000)
                        break;
                    List<long> keywords_temp = keywordIds.Skip(i * 10000).Take(10000).ToList();

                    // One request per chunk; a null reply adds nothing for it.
                    CpcSuperCrownKeyType[] aModelOut = GetUpdatedSupercrownkeywords(keywords_temp, 2);

                    if (aModelOut != null)
                    {
                        for (int j = 0; j < aModelOut.Length; j++)
                        {
                            mobilesupercrownkeywordQuality.KeywordIds.Add(aModelOut[j].cpcId.ToString());
                            // The platform's quality value is converted by
                            // KeywordValue.GetKeyWordQuality before it is stored.
                            mobilesupercrownkeywordQuality.Qualities.Add(KeywordValue.GetKeyWordQuality(aModelOut[j].cpcQuality));
                            var offlineReason = aModelOut[j].offlineReason;
                            // Reason lists store an empty string for empty values, so they stay
                            // index-aligned with KeywordIds, like the status lists.
                            if (!String.IsNullOrEmpty(offlineReason))
                            {
                                mobilesupercrownkeywordQuality.NotShowReasons.Add(offlineReason);
                            }
                            else
                            {
                                mobilesupercrownkeywordQuality.NotShowReasons.Add(string.Empty);
                            }
                            var refuseReason = aModelOut[j].refuseReason;
                            if (!String.IsNullOrEmpty(refuseReason))
                            {
                                mobilesupercrownkeywordQuality.AudiotFailedReasons.Add(refuseReason);
                            }
                            else
                            {
                                mobilesupercrownkeywordQuality.AudiotFailedReasons.Add(string.Empty);
                            }
                            mobilesupercrownkeywordQuality.StatusList.Add(aModelOut[j].status);
                            // Pause is normalised: 1 stays 1 and any other value becomes 0.
                            mobilesupercrownkeywordQuality.PauseList.Add(aModelOut[j].isPause == 1 ? 1 : 0);
                            mobilesupercrownkeywordQuality.IsShowLst.Add(aModelOut[j].isShow);
                        }
                    }
                }
                // Writes only when at least one reply arrived; a run of null replies leaves the
                // store untouched.
                if (mobilesupercrownkeywordQuality.KeywordIds != null && mobilesupercrownkeywordQuality.KeywordIds.Count > 0)
                {
                    BMobileSuperCrownkeyword.updateStatus(aDbkey, mobilesupercrownkeywordQuality.KeywordIds,
                    mobilesupercrownkeywordQuality.StatusList, mobilesupercrownkeywordQuality.PauseList,
                    mobilesupercrownkeywordQuality.Qualities,
                    mobilesupercrownkeywordQuality.AudiotFailedReasons,
                    mobilesupercrownkeywordQuality.NotShowReasons,
                    mobilesupercrownkeywordQuality.IsShowLst, AsyncUpdateQualityCallback);
                }
            }
            catch(Exception ex)
            {
                // Any exception skips the write, which sits after the loop in the same try.
                MyLog.TimeLog.Print.Error("更新移动皇冠关键词质量度时出错,", ex);
            }

            watcher.Stop();
            // Logs the local ID count, not the number returned, with the elapsed milliseconds.
            MyLog.TimeLog.Print.Debug(string.Format("移动超级皇冠质量度 {0}个,{1}毫秒", keywordIds.Count, watcher.ElapsedMilliseconds));
        }

        private CpcSuperCrownKeyType[] GetUpdatedSupercrownkeywords(List<long> keywordIds, int deviceType)
        {
            // Starts empty and is filled by ref. Unlike the crown getters, no live or shadow flag
            // is sent, only the device type.
            CpcSuperCrownKeyType[] aModelOut = { };

            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:开始获取 生效超级皇冠关键词");
            _resHeader = _cpcSupercrownKeywordService.GetSuperCrownKeysById(_authHeader, keywordIds.ToArray(), deviceType, ref aModelOut);
            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:完成获取 生效超级皇冠关键词");
            return aModelOut;
        }

        #region 实现
        public override string DownloadCompleteTip
        {
            get { return "移动超级皇冠创意下载完成"; }
        }

        public override string SaveTip
        {
            // Format string with two placeholders for the formatting code to fill.
            get { return "移动超级皇冠创意更新:{0}/{1}"; }
        }

        public override EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.MobileSuperCrownKeyword; }
        }
        #endregion 

        public override string StatusMessage
        {
            get { throw new NotImplementedException(); }
        }
    }
}
