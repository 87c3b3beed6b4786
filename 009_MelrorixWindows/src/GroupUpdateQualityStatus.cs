/*
 * Refreshes the stored status and pause flag of groups. It reads the server group IDs under aDbkey
 * and requests them from the group service in slices of 10000. Each returned group is appended to
 * grpQuality, and after the last slice everything is written through BGroup.updateStatus with
 * AsyncUpdateQualityCallback. Exceptions inside the loop or the update are logged and swallowed,
 * and the timing log still runs.
 */
using RENNOTIA.API.Melrorix.CpcGrpService;

using RENNOTIA.Log;

using RENNOTIA.API.Melrorix.Servers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using RENNOTIA.Bll;
using RENNOTIA.Model;

namespace Melrorix.Windows
{
    public class GroupUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        private ServiceCpcGrp _grpService;
        private RENNOTIA.API.Melrorix.MyResHeader _resHeader;

        public GroupUpdateQualityStatus(UpdateQualityStatusDirector director)
            : base(director)
        {
            _grpService = new ServiceCpcGrp();
        }

        #region 业务

        ///<summary>
        /// 批量保存数据
        ///</summary>
        public override void BatchSave()
        {
            // The stopwatch field is reset so the logged time covers only this run.
            watcher.Reset();
            watcher.Start();
            //操作数据库
            List<long> list = BGroup.GetGroupIDsServer(aDbkey);
            if (list == null || list.Count == 0)
            {
                return;
            }

            try
            {
                //循环处理 传递arry 10000 数据
                for (int i = 0; i <= (list.Count / 10000) + 1; i++)
                {
                    // The loop bound is inclusive, so this break is what ends it. For 15000 IDs, i
                    // = 0 and 1 take 10000 and 5000 IDs, and at i = 2 the offset 20000 exceeds
                    // 15000 and the loop breaks.
                    if (list.Count < (i * 10000))
                    {
                        break;
                    }
                    long[] temp = list.Skip(i * 10000).Take(10000).ToArray();

                    #region API查询 && 调用
                    // Starts as an empty array, so a call that leaves the ref argument untouched
                    // adds no entries.
                    CpcGrpType[] groups = new CpcGrpType[0];
                    MyLog.APIMelrorix.Print.Info("根据ID获取推广组：开始获取");
                    _resHeader = _grpService.GetCpcGrpByCpcGrpId(_authHeader, temp , ref groups);
                    MyLog.APIMelrorix.Print.Info("根据ID获取推广组：完成获取");


                    #region 导入状态信息
                    if (groups != null)
                    {
                        for (int j = 0; j < groups.Length; j++)
                        {
                            // Three parallel lists get one entry per group, keeping index j
                            // aligned for updateStatus, and pause is stored as 1 or 0.
                            grpQuality.CpcGrpIds.Add(groups[j].cpcGrpId.ToString());
                            grpQuality.StatusList.Add(groups[j].status);
                            grpQuality.PauseList.Add(groups[j].pause ? 1 : 0);
                        }
                    }
                    #endregion
                    #endregion
                }
                //支持重入
                if (grpQuality.CpcGrpIds != null)
                {
                    // Runs once after all slices, so the database update receives every slice's
                    // groups together.
                    BGroup.updateStatus(aDbkey, grpQuality.CpcGrpIds, grpQuality.StatusList, grpQuality.PauseList, AsyncUpdateQualityCallback);
                }
            }
            catch (Exception ex)
            {
                //支持重入,出现异常就log一下,后面继续
                MyLog.APIMelrorix.Print.Error("分片更新组状态时出现异常", ex);
            }
            watcher.Stop();
            // Logs the number of IDs requested, not the number of groups the service returned.
            MyLog.TimeLog.Print.Debug(string.Format("推广组 原{0}个,{1}毫秒", list.Count, watcher.ElapsedMilliseconds));
        }


        #endregion 业务

        /// <summary>
        /// Collector kept for the lifetime of the instance; BatchSave only appends to it.
        /// </summary>
        private MGroupQuality grpQuality = new MGroupQuality();
        Stopwatch watcher = new Stopwatch();//计算使用时间
        public override string DownloadCompleteTip
        {
            get { return "推广组下载完成"; }
        }

        public override string SaveTip
        {
            get { return "推广组更新:{0}/{1}"; }
        }

        public override string StatusMessage
        {
            get { throw new NotImplementedException(); }
        }

        public override RENNOTIA.Model.EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.Group; }
        }
    }
}
