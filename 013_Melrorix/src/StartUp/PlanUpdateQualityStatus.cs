/*
 * Fetches the current status and pause flag of a set of plans from the remote plan service and
 * writes them back to the local store. BatchSave takes either the IDs given to the constructor or,
 * when none were given, the IDs read from the local store. It requests them in batches of 10000
 * and appends each returned plan to three parallel lists in planQuality. After each batch it
 * reports progress through the base callback, which relays it to the director; the collected lists
 * are saved in one call at the end and the elapsed time is logged.
 */
using RENNOTIA.Bll;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Melrorix.StartUp
{
    public class PlanUpdateQualityStatus : UpdateQuliatyStatusBase
    {

        /// <summary>
        /// Optional caller-supplied plan IDs; null or empty means every ID from the local store is
        /// used.
        /// </summary>
        private List<Int64> planidList = null;
        private RENNOTIA.API.Melrorix.Servers.ServiceCpcPlan _planService;
        private RENNOTIA.API.Melrorix.MyResHeader _resHeader;
        private Stopwatch watcher = new Stopwatch();
        /// <summary>
        /// Holds three parallel lists with one entry per returned plan at the same index, filled
        /// across all batches and saved together.
        /// </summary>
        private MPlanQuality planQuality = new MPlanQuality();
        public PlanUpdateQualityStatus(UpdateQualityStatusDirector director, List<Int64> planidList)
            : base(director)
        {
            _planService = new RENNOTIA.API.Melrorix.Servers.ServiceCpcPlan();
            this.planidList = planidList;
        }

        public override void BatchSave()
        {
            watcher.Reset();
            watcher.Start();
            List<Int64> planIds = GetaPlanIDsValue();
            try
            {//分批请求。
                if (planIds == null || planIds.Count == 0)
                {
                    // Returning here skips the timing log at the end; BatchUpdateStatus still sets
                    // the completion event afterwards.
                    return;
                }

                // For 25000 IDs, i runs from 0 to 3: batches 0 and 1 take 10000 each, batch 2
                // takes the last 5000, and at i = 3 the check below breaks because 25000 < 30000.
                for (int i = 0; i <= planIds.Count / 10000 + 1; i++)
                {
                    if (planIds.Count < i * 10000)
                    {
                        break;
                    }
                    List<Int64> reqIds = planIds.Skip(i * 10000).Take(10000).ToList();
                    var cpcPalns = new RENNOTIA.API.Melrorix.CpcPlanService.CpcPlanType[] { };

                    Log.Info("根据ID获取计划:开始获取");
                    // The service fills cpcPalns through the ref argument; the empty starting
                    // array and the null check below cover a batch that returns nothing.
                    _resHeader = _planService.GetCpcPlanByCpcPlanId(_authHeader, reqIds.ToArray(), ref cpcPalns);
                    Log.Info("根据ID获取计划:完成获取");
                    if (cpcPalns != null)
                    {
                        for (int j = 0; j < cpcPalns.Length; j++)
                        {
                            planQuality.CpcPlanIds.Add(cpcPalns[j].cpcPlanId.ToString());
                            planQuality.StatusList.Add(cpcPalns[j].status);
                            // The pause flag is stored as 1 when the plan is paused and 0
                            // otherwise.
                            planQuality.PauseList.Add(cpcPalns[j].pause ? 1 : 0);
                        }
                    }
					
					///下载完成
					UpdateAsyncCallbackEvnetResult asyncCallback = new UpdateAsyncCallbackEvnetResult()
					{
						Tag = RENNOTIA.Model.EnumUpdateQualityProgressType.Plan,
						Totality = planIds.Count,
						CurrentNumber = i * 10000 + (cpcPalns == null ? 0 : cpcPalns.Length),
						State = MyAsyncCallbackModel.StateType.SUCCESS,
						UpdateTip = "推广计划获取完成",
					};
					AsyncUpdateQualityCallback(new RENNOTIA.Model.Common.MyAsyncResult(asyncCallback));
                }
                // All batches are written in one call after the loop, so nothing is saved if any
                // batch throws; the base callback is passed along with the lists.
                RENNOTIA.Bll.BPlan.updateStatus(this.aDbkey, planQuality.CpcPlanIds,planQuality.StatusList,planQuality.PauseList,new AsyncCallback(AsyncUpdateQualityCallback));
            }
            catch (Exception ex)
            {
                Log.Error("更新组质量度时出错,", ex);
            }

            watcher.Stop();
            Log.Info(string.Format("推广计划 原{0}个,{1}毫秒",planIds.Count,watcher.ElapsedMilliseconds));
        }


		private List<Int64> GetaPlanIDsValue()
		{
			if (planidList != null && planidList.Count != 0)
			{
				return planidList;
			}
            return BPlan.GetPlanIDsServer(aDbkey);
		}

        public override string DownloadCompleteTip
        {
            get { return "推广计划下载完成"; }
        }

        public override string SaveTip
        {
            get { return "推广计划更新:{0}/{1}"; }
        }

        public override string StatusMessage
        {
            get { return string.Empty; }
        }

        public override RENNOTIA.Model.EnumUpdateQualityProgressType Type
        {
            get
            {
                return EnumUpdateQualityProgressType.Plan;
            }
        }

    }
}
