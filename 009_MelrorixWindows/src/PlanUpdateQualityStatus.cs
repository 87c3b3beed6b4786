/*
 * Refreshes the status and pause flag of every stored promotion plan from the remote plan service.
 * BatchSave reads the plan ids for aDbkey and requests them in slices of 10000 through
 * GetCpcPlanByCpcPlanId. It collects each plan's id, status and pause flag into the parallel lists
 * of one MPlanQuality. It then passes those lists with AsyncUpdateQualityCallback to
 * BPlan.updateStatus and logs the elapsed time.
 */
using RENNOTIA.Bll;
using RENNOTIA.Common;
using Melrorix.Language;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.API.Melrorix.CpcPlanService;
using RENNOTIA.Bll;
using RENNOTIA.BizConstants;
using System;
using RENNOTIA.Model;
using TraceFramework;
using System.Diagnostics;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Log;

namespace Melrorix.Windows
{
    /// <summary>
    /// 更新计划状态
    /// </summary>
    public class PlanUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        ServiceCpcPlan _planService;
        MyResHeader _resHeader = null;
        Stopwatch watcher = new Stopwatch();
        /// <summary>
        /// Shared across slices and never cleared here, so repeated BatchSave calls on one instance
        /// append to the same lists.
        /// </summary>
        MPlanQuality planQuality = new MPlanQuality();
        public PlanUpdateQualityStatus(UpdateQualityStatusDirector director) : base(director)
        {
            _planService = new ServiceCpcPlan();
        }
        public override void BatchSave()
        {
            watcher.Reset();
            watcher.Start();
            List<long> cpcPlanIds = BPlan.GetPlanIDsServer(aDbkey);
            try
            {
                // This return sits inside the try, so when there are no ids the stopwatch keeps
                // running and no timing line is logged.
                if (cpcPlanIds == null || cpcPlanIds.Count == 0)
                    return;
                //只获取一万个
                for (int temp = 0; temp <= cpcPlanIds.Count / 10000 + 1; temp++)
                {
                    // Same slicing as the super crown keyword class: 25000 ids give slices of
                    // 10000, 10000 and 5000, and then temp 3 stops because 25000 < 30000.
                    if (cpcPlanIds.Count < temp * 10000)
                        break;
                    List<long> ids = cpcPlanIds.Skip(temp * 10000).Take(10000).ToList();
                    CpcPlanType[] planstype = new CpcPlanType[0];
                    MyLog.APIMelrorix.Print.Info("根据ID获取计划:开始获取");
                    // planstype is replaced through the ref parameter. Starting from an empty
                    // array means an untouched result adds nothing, and a null result is skipped
                    // by the check below.
                    _resHeader = _planService.GetCpcPlanByCpcPlanId(_authHeader, ids.ToArray(), ref planstype);
                    MyLog.APIMelrorix.Print.Info("根据ID获取计划:完成获取");
                    if (planstype != null)
                    {
                        for (int i = 0; i < planstype.Length; i++)
                        {
                            planQuality.CpcPlanIds.Add(planstype[i].cpcPlanId.ToString());
                            planQuality.StatusList.Add(planstype[i].status);
                            // The boolean pause flag is stored as 1 or 0 to fit the integer list
                            // that updateStatus takes.
                            planQuality.PauseList.Add(planstype[i].pause ? 1 : 0);
                        }
                    }
                }

                // Unlike the super crown keyword class, this save runs without checking whether
                // any plan ids were collected.
                BPlan.updateStatus(aDbkey, planQuality.CpcPlanIds, planQuality.StatusList, planQuality.PauseList, AsyncUpdateQualityCallback);
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed. A failure in any slice skips the save for
                // every slice.
                MyLog.TimeLog.Print.Error("更新组质量度时出错,", e);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("推广计划 原{0}个,{1}毫秒", cpcPlanIds.Count, watcher.ElapsedMilliseconds));
        }

        public override string DownloadCompleteTip
        {
            get { return "推广计划下载完成"; }
        }

        public override string SaveTip
        {
            get { return "推广计划更新:{0}/{1}"; }
        }

        public override EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.PlanStatus; }
        }

        public override string StatusMessage
        {
            get { throw new NotImplementedException(); }
        }
    }
}
