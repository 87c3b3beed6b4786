/*
 * Holds the shared state of one download run: a queue of SGmodel tasks, maps from plan and group
 * ids to uuids, the change window, progress per DownType, and flags for finish, cancel and thread
 * failure. LoadPlanGroupDic seeds the id maps from the database before GetPlanUUid and
 * GetGroupUUid are used. Those getters fill any gap with a new uuid, so each id keeps one uuid for
 * the rest of the run. The concurrent collections and the interlocked counter let several download
 * threads share one instance.
 */
using Caliburn.Micro;
using RENNOTIA.Bll.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using RENNOTIA.Model;
using System.IO;
using System.Threading;
using RENNOTIA.Bll;
using Melrorix.StartUp.Core.Transfer.Models;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Core.Transfer.Download
{
    public class DownloadContext
    {
        public static string SAVE_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"RalveDor\temp");

        public DownLoadInfoEventArgs DownArgs { get; set; }
        /// <summary>
        /// 任务下载 txt 文件队列
        /// </summary>
        public ConcurrentQueue<SGmodel> TaskQueqe = new ConcurrentQueue<SGmodel>();//common

        /// <summary>
        /// planid对应planuuid
        /// </summary>
        public ConcurrentDictionary<long, string> PlanIdDic = new ConcurrentDictionary<long, string>();//perconfig
        /// <summary>
        /// groupid对应groupuuid
        /// </summary>
        public ConcurrentDictionary<long, string> GroupIdDic = new ConcurrentDictionary<long, string>();//perconfig

        public Dictionary<long, int> KeywordClickValueDic = new Dictionary<long, int>();//wordsresult
        public Dictionary<long, int> IdeaClickValueDic = new Dictionary<long, int>();

        /// <summary>
        /// 下载变更部分开始时间
        /// </summary>
        public DateTime ChangeStartTime { get; set; }

        public DateTime ChangeEndTime { get; set; }
        /// <summary>
        /// 变更下载的进度量
        /// </summary>
        public Dictionary<DownType, long[]> DownChangedScale { get; set; }

        public bool IsAccountDownFinished { get; set; }

        /// <summary>
        /// 清除Id_uuid字典
        /// </summary>
        public void ClearIdDic()
        {
            PlanIdDic.Clear();
            GroupIdDic.Clear();
        }

        /// <summary>
        /// Replaces both maps with the id-to-uuid pairs stored for dbkey. Each Clear runs before
        /// its refill, so ids from an earlier load do not survive into this one.
        /// </summary>
        public void LoadPlanGroupDic(DBKey dbkey)
        {
            var pdic = IoC.Get<IPlanBusiness>().GetDicIdUUID(dbkey);
            PlanIdDic.Clear();
            foreach (var item in pdic)
            {
                PlanIdDic.TryAdd(item.Key, item.Value);
                
            }

            var gdic = IoC.Get<IGroupBusiness>().GetDicIdUUID(dbkey);
            GroupIdDic.Clear();
            foreach (var item in gdic)
            {
                GroupIdDic.TryAdd(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Returns the stored uuid for planid, or makes one with BPlan.NewUUID and stores it, so
        /// later calls for the same id get the same uuid. Under contention the factory may run more
        /// than once, but only one result is kept.
        /// </summary>
        public string GetPlanUUid(long planid, DBKey dbkey)
        {
            return PlanIdDic.GetOrAdd(planid, id =>
            {
                return BPlan.NewUUID(dbkey);
            });
        }

        public string GetGroupUUid(long groupid, DBKey dbkey)
        {
            return GroupIdDic.GetOrAdd(groupid, id =>
            {
                return BGroup.NewUUID(dbkey);
            });
        }

        public MUser User { get; set; }

        public int Status { get; set; }

        /// <summary>
        /// Changed only through Interlocked, so concurrent threads don't lose increments. Nothing
        /// in this class resets it, so once ThreadIsFailed is true it stays true for this context.
        /// </summary>
        private int _threadFailedCount = 0;

        public void IncrementThreadFailedCount()
        {
            Interlocked.Increment(ref _threadFailedCount);
        }


        public bool ThreadIsFailed()
        {
            return _threadFailedCount > 0;
        }


        public bool IsDownFinished { get; set; }

        public bool IsCancel { get; set; }
    }
}
