/*
 * Refreshes the stored status and pause flag of promotion groups from the remote group service.
 * BatchSave gets group ids from GetPlanIdListValue and fetches them in chunks of 10000. It
 * collects id, status and pause into one set of parallel lists, then writes them all with a single
 * BGroup.updateStatus call after the last chunk.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Melrorix.StartUp;

using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.CpcGrpService;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;

using Melrorix.Language;

namespace Melrorix.StartUp
{
    /// <summary>
    /// 推广组质量度状态实体
    /// </summary>
    public class GroupUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        /// <summary>
        /// 方案ID列表
        /// </summary>
        private List<long> planidList = null;
      
        private ServiceCpcGrp _grpService = null;
       MyResHeader _resHeader = null;

        /// <summary>
        /// 统计使用时间
        /// </summary>
        System.Diagnostics.Stopwatch watcher = new System.Diagnostics.Stopwatch();

        /// <summary>
        /// 推广组质量度
        /// </summary>
        MGroupQuality grpQuality = new MGroupQuality();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="director"></param>
        public GroupUpdateQualityStatus(UpdateQualityStatusDirector director, List<long> planidList)
            : base(director)
        {
            _grpService = new ServiceCpcGrp();
            this.planidList = planidList;
        }


        /// <summary>
        /// 推广组质量度及状态保存
        /// </summary>
        public override void BatchSave()
        {
            watcher.Reset();
            watcher.Start();
           
            // Read outside the try, so an exception here is not caught by this method. An empty
            // result returns before the stopwatch is stopped.
            var grpIDs = GetPlanIdListValue();
            if (grpIDs == null || grpIDs.Count == 0)
            {
                return;
            }

            try
            {
                // Runs at most Count/10000 + 2 passes and relies on the break. For example, 25000
                // ids use offsets 0, 10000 and 20000, then stop at i = 3 because 30000 exceeds the
                // count.
                for (var i = 0; i <= grpIDs.Count / 10000 + 1; i++)
                {
                    if (grpIDs.Count < (i * 10000))
                    {
                        break;
                    }

                    long[] aGrpIDs = grpIDs.Skip(i*10000).Take(10000).ToArray();
                    CpcGrpType[] grpWork = new CpcGrpType[0];
                    Log.Info("根据ID获取推广组：开始获取");
                    _resHeader = _grpService.GetCpcGrpByCpcGrpId(_authHeader, aGrpIDs, ref grpWork);
                    Log.Info("根据ID获取推广组：完成获取");

                    if (grpWork != null)
                    {
                        for (int j = 0; j < grpWork.Length; ++j)
                        {
                            grpQuality.CpcGrpIds.Add(grpWork[j].cpcGrpId.ToString());
                            grpQuality.StatusList.Add(grpWork[j].status);
                            grpQuality.PauseList.Add(grpWork[j].pause ? 1 : 0);
                        }
                    }
                }

                if (grpQuality.CpcGrpIds != null)
                {
                    BGroup.updateStatus(aDbkey, grpQuality.CpcGrpIds, grpQuality.StatusList, grpQuality.PauseList, AsyncUpdateQualityCallback);
                }
            }
            catch (Exception ex)
            {
                Log.Error("分片更新组状态时出现异常", ex);
            }
            // Stopped after the try, so the elapsed time and id count are logged even when a chunk
            // throws.
            watcher.Stop();
            Log.Info($"推广组 原{(grpIDs.Count)}个,{(watcher.ElapsedMilliseconds)}毫秒");
        }

        /// <summary>
        /// Without plans, the ids come from BGroup.GetGroupIDsServer. With plans, they come from
        /// the group business layer resolved through IoC, filtered by those plan ids.
        /// </summary>
        private List<long> GetPlanIdListValue()
        {
            if (planidList == null || planidList.Count == 0)
                return BGroup.GetGroupIDsServer(aDbkey);

            return Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IGroupBusiness>().GetIdsByPlanIds(aDbkey, planidList).ToList();
        }

        /// <summary>
        /// Fixed texts and the Group progress kind. SaveTip keeps two placeholders.
        /// </summary>
        public override string DownloadCompleteTip
        {
            get { return "推广组下载完成"; }
        }

        public override string SaveTip
        {
            get { return ("推广组更新:{0}/{1}"); }
        }

        public override RENNOTIA.Model.EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.Group; }
        }
    }
}
