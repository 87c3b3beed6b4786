/*
 * Refreshes stored keyword quality, status and reasons. It reads the server keyword IDs under
 * aDbkey and fetches them in slices of 10000 through GetUpdatedCpcs. Each returned keyword becomes
 * one entry in each of kwdQuality's ten parallel lists. After the loop,
 * BKeyWord.UpdateQualityAndStatus writes all collected entries in one call and reports through
 * AsyncUpdateQualityCallback. Exceptions are logged and swallowed, and the run's duration is
 * logged afterwards.
 */
using System;
using System.Collections.Generic;

using RENNOTIA.API.Melrorix.CpcService;
using RENNOTIA.Log;

using RENNOTIA.API.Melrorix.Servers;
using System.Diagnostics;
using System.Linq;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;

namespace Melrorix.Windows
{
    public class KeywordUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        private ServiceCpc _keywordService;
        private RENNOTIA.API.Melrorix.MyResHeader _resHeader;

        public KeywordUpdateQualityStatus(UpdateQualityStatusDirector director)
            : base(director)
        {
            _keywordService = new ServiceCpc();
        }

        #region 业务
        ///<summary>
        /// 批量保存数据
        ///</summary>
        public override void BatchSave()
        {
            // The stopwatch is a field, so it is reset before timing this run.
            watcher.Reset();
            watcher.Start();

            List<long> list = BKeyWord.GetKeywordIDsServer(aDbkey);
            if (list == null || list.Count == 0)
            {
                return;
            }

            try
            {
                //循环处理 传递arry 10000 数据
                for (int i = 0; i <= (list.Count / 10000) + 1; i++)
                {
                    // The loop bound is inclusive, so this break is what ends it. For 10000 IDs, i
                    // = 0 takes all of them, i = 1 takes an empty slice, and i = 2 breaks because
                    // 10000 < 20000.
                    if (list.Count < (i * 10000))
                    {
                        break;
                    }
                    long[] temp = list.Skip(i * 10000).Take(10000).ToArray();

                    #region API查询 && 调用
                    CpcType[] cpcType;
                    // The slice is copied back into a list because GetUpdatedCpcs takes a List.
                    cpcType = GetUpdatedCpcs(temp.ToList());
                    MyLog.APIMelrorix.Print.Info("根据ID获取推广组：开始获取");
                    // Null and empty results are both skipped, so a slice with no answers adds
                    // nothing.
                    if (cpcType != null && cpcType.Length != 0)
                    {
                        for (int j = 0; j < cpcType.Length; j++)
                        {
                            kwdQuality.CpcIds.Add(cpcType[j].cpcId.ToString());
                            // Desktop quality comes from the typed cpcQuality and mobile quality
                            // from the CpcMobileQuality option; both are converted by the same
                            // KeywordValue helper.
                            kwdQuality.Qualities.Add(KeywordValue.GetKeyWordQuality(cpcType[j].cpcQuality));
                            kwdQuality.IsShowList.Add(cpcType[j].isShow);
                            // cpcNotFill arrives as a string and is parsed as "true" or "false";
                            // anything else, including a missing value, counts as false.
                            bool notFill;
                            bool.TryParse(ServiceCpc.GetStringOpt(cpcType[j], "cpcNotFill"), out notFill);
                            // Convert.ToInt32 turns the parsed flag into 1 or 0 for the list.
                            int isNotInsert = Convert.ToInt32(notFill);
                            kwdQuality.IsNotInsertList.Add(isNotInsert);
                            long mbqual = KeywordValue.GetKeyWordQuality(ServiceCpc.GetDoubleOpt(cpcType[j], "CpcMobileQuality"));
                            kwdQuality.MBQualities.Add(mbqual);

                            string notShowReason = ServiceCpc.GetStringOpt(cpcType[j], "offlineReason");
                            kwdQuality.NotShowReasons.Add(notShowReason);

                            string notInsertReason = ServiceCpc.GetStringOpt(cpcType[j], "cpcNotFillReason");
                            kwdQuality.NotInsertReasons.Add(notInsertReason);

                            string auditFailedReason = ServiceCpc.GetStringOpt(cpcType[j], "refuseReason");
                            kwdQuality.AudiotFailedReasons.Add(auditFailedReason);

                            // Status and pause come last but are still one entry per keyword, so
                            // all ten lists stay the same length.
                            kwdQuality.StatusList.Add(cpcType[j].status);
                            kwdQuality.PauseList.Add(cpcType[j].pause ? 1 : 0);
                        }
                    }
                    #endregion
                }
                //支持重入
                if (kwdQuality.CpcIds != null)
                {
                    // Called once with every slice's results; the lists are passed in a different
                    // order than they were filled.
                    BKeyWord.UpdateQualityAndStatus(aDbkey, kwdQuality.CpcIds, kwdQuality.Qualities, kwdQuality.MBQualities, kwdQuality.StatusList, kwdQuality.PauseList, kwdQuality.IsShowList, kwdQuality.NotShowReasons, kwdQuality.IsNotInsertList, kwdQuality.NotInsertReasons, kwdQuality.AudiotFailedReasons, AsyncUpdateQualityCallback);

                }
            }
            catch (Exception ex)
            {
                //支持重入,出现异常就log一下,后面继续
                MyLog.APIMelrorix.Print.Error("分片更新关键词状态时出现异常", ex);
            }
            watcher.Stop();
            // Logs the number of IDs requested, together with the elapsed milliseconds.
            MyLog.TimeLog.Print.Debug(string.Format("关键词 {0}个,{1}毫秒", list.Count, watcher.ElapsedMilliseconds));
        }
        /// <summary>
        /// 获取生效关键词
        /// </summary>
        /// <param name="aKeywordIDs"></param>
        /// <returns></returns>
        private CpcType[] GetUpdatedCpcs(List<long> aKeywordIDs)
        {
            // Queries the type 0 keywords into tempArray, then appends any tempArray1 entry that a
            // binary search with CpcTypeComparer does not find in tempArray. That search expects
            // tempArray to be ordered by the same comparer. As written, tempArray1 stays empty, so
            // the result c holds just the fetched keywords, or is empty when the service returns
            // null.
            CpcType[] tempArray = new CpcType[] { };
            CpcType[] tempArray1 = new CpcType[] { };

            MyLog.APIMelrorix.Print.Info("根据ID获取关键词：开始获取 生效关键词");
            _resHeader = _keywordService.GetCpcByCpcId(_authHeader, aKeywordIDs.ToArray(), 0, ref tempArray);//aType 0生效 1 待生效
            MyLog.APIMelrorix.Print.Info("根据ID获取关键词：完成获取 生效关键词");

            List<CpcType> tempList = new List<CpcType>();

            if (tempArray != null && tempArray1 != null)
            {
                foreach (var item in tempArray1)
                {
                    if (Array.BinarySearch(tempArray, item, new CpcTypeComparer()) < 0)
                    {
                        tempList.Add(item);
                    }
                }
            }
            // tempArray1 is replaced only when the loop kept something; otherwise it keeps its
            // earlier contents.
            if (tempList != null && tempList.Count > 0)
            {
                tempArray1 = tempList.ToArray();
            }
            // c is sized from both arrays, with null counted as length 0. tempArray is copied to
            // the start and tempArray1 right after it.
            CpcType[] c = new CpcType[(tempArray != null ? tempArray.Length : 0) + (tempArray1 != null ? tempArray1.Length : 0)];
            if (tempArray != null)
            {
                tempArray.CopyTo(c, 0);
            }
            if (tempArray1 != null)
            {
                tempArray1.CopyTo(c, (tempArray != null ? tempArray.Length : 0));
            }
            return c;

        }

        #endregion 业务

        /// <summary>
        /// Collector whose parallel lists grow across slices; BatchSave does not clear them.
        /// </summary>
        private MKeywordUpdateQuality kwdQuality = new MKeywordUpdateQuality();
        Stopwatch watcher = new Stopwatch();//计算使用时间
        public override string DownloadCompleteTip
        {
            get { return "关键词下载完成"; }
        }

        public override string SaveTip
        {
            get { return "关键词更新:{0}/{1}"; }
        }

        public override string StatusMessage
        {
            get { throw new NotImplementedException(); }
        }

        public override RENNOTIA.Model.EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.keyword; }
        }
    }

}
