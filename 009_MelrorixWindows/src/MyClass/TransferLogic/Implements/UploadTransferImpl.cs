/*
 * Uploads one account's locally tagged records on a BackgroundWorker, in a fixed order: the
 * account, then input styles for 移动 accounts, then plans, groups, keywords and ideas, and finally
 * either the 大客 crown sets or the style binds. Each stage reads the uuids tagged 删除, 更新 and 新建
 * through dbkey and sends them, in batches run as tasks, to the uploader's Delete, Update and Add
 * calls. Most stages wait for their deletes before queuing adds and updates, and many leave those
 * adds and updates in alltask, which is waited on once at the end of the worker. Every uploader
 * reports to OnCompleteHandler, which tallies counts and narrows the plan and group lists under a
 * lock, and to OnRunTimeFailed, which raises the shared stop counter. bgworker_RunWorkerCompleted
 * writes the trace totals, calls the next-transfer callback and sets the final state.
 */
using Melrorix.Windows.MyClass.TransferLogic.Models;
using Melrorix.Windows.MyClass.Upload_Logic.Uploader;
using Melrorix.Windows.Upload.Creator;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Windows.MyClass.TransferLogic.Interfaces;
using Melrorix.Windows.Trace;
using Melrorix.Windows.Upload;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TraceFramework;
using Melrorix.Windows.MyClass.TransferLogic.Implements;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Transfer.Models;

namespace Melrorix.Windows.MyClass.TransferLogic.Implements
{
    /// <summary>
    /// One instance drives one account's upload run. The constructor fixes TransferType as 上传, and
    /// DoTransfer starts the worker, which may also be stopped early through StopTransfer.
    /// </summary>
    public class UploadTransferImpl : ITransfer, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Passed to ThreadPool.SetMaxThreads in DoTransfer as both the worker and the
        /// completion-port limit. That setting applies to the whole process, so it also bounds the
        /// pool threads that run the batch tasks started here through Task.Factory.StartNew.
        /// </summary>
        private static readonly int threadPoolSIze = 5;
        /// <summary>
        /// Static, so every instance in the process shares this one counter. Any value above zero
        /// is the stop signal that each upload step and each queued batch task checks before doing
        /// work. OnRunTimeFailed raises it. DoTransfer, and bgworker_RunWorkerCompleted for a run
        /// that was not cancelled, put it back to zero.
        /// </summary>
        private static int FailedThreadCount = 0;

        /// <summary>
        /// Plan uuids to upload, taken from the constructor's args. UploadPlan loads plans from it,
        /// and every group, keyword, idea, crown and style-bind query receives it. bgworker_DoWork
        /// drops an empty first entry, and OnCompleteHandler removes each plan whose upload failed,
        /// so stages after the plans query only the plans that went up.
        /// </summary>
        private List<string> uploadPlanUUids = new List<string>();

        private List<string> failedPlanUUids = new List<string>();

        /// <summary>
        /// Starts as the failed group uuids from args and grows as OnCompleteHandler appends each
        /// group that fails in this run. Every query from UploadGroup on receives it.
        /// </summary>
        private List<string> failedGroupUUids = new List<string>();

        private Dictionary<string, string> planuuid2Name = new Dictionary<string, string>();

        private Dictionary<string, string> groupuuid2Name = new Dictionary<string, string>();

        /// <summary>
        /// A new worker is built by each DoTransfer call. StopTransfer cancels it only while IsBusy
        /// is true.
        /// </summary>
        private BackgroundWorker bgworker;


        /// <summary>
        /// Built once in the constructor from the account's AdType and AccountID, with Type set to
        /// DBType.Json. It is the first argument of every B* lookup in this class.
        /// </summary>
        private DBKey dbkey;

        /// <summary>
        /// Holds the add and update batch tasks queued by the keyword, idea, extra idea, crown and
        /// super crown stages. Nothing waits on them until the Task.WaitAll at the end of
        /// bgworker_DoWork. Being a ConcurrentBag, it takes additions without a lock.
        /// </summary>
        private ConcurrentBag<Task> alltask = new ConcurrentBag<Task>();

        private ConcurrentQueue<MUploadFailedResult> faillist = new ConcurrentQueue<MUploadFailedResult>();

        private int failedcount;

        /// <summary>
        /// One Stopwatch shared by the account, plan, keyword and super crown keyword stages. Each
        /// stage calls Reset and Start before timing. That holds up because these stages run one
        /// after another on the worker thread, never at the same time.
        /// </summary>
        private Stopwatch watcher = new Stopwatch();

        private readonly object mylocker = new object();

        /// <summary>
        /// Lock taken by OnCompleteHandler. Uploaders in several batch tasks can finish at once, so
        /// the lock keeps FailedList, the two uuid lists, the per-type counts and Process
        /// consistent.
        /// </summary>
        private readonly object addnewrows = new object();

        /// <summary>
        /// One entry for each CpcType whose PassedCount in the constructor's args was above zero.
        /// OnCompleteHandler adds to each entry's SuccessCount and FailedCount, and Total, Process
        /// and the trace counts are all sums over this list.
        /// </summary>
        public List<UploadCompleteModel> UploadCompleteList = new List<UploadCompleteModel>();
        /// <summary>
        /// Gathers every failed item reported by any uploader during the run. It is appended only
        /// under the addnewrows lock.
        /// </summary>
        public List<MUploadFailedResult> FailedList = new List<MUploadFailedResult>();

        #region  property

        public MAccountState AccountState { get; set; }

        public TransferType TransferType { get; set; }

        public string AccountName { get; set; }

        public string Useruuid { get; set; }

        /// <summary>
        /// Set once in the constructor to the sum of TotalCount over UploadCompleteList. It is the
        /// denominator of ProgressValue and is copied into each TransferData entry.
        /// </summary>
        public int Total { get; set; }

        /// <summary>
        /// Percentage of Total reported done, successes and failures alike. Integer division
        /// truncates, so Process 37 of Total 120 gives 3700 / 120 = 30. A Total of zero returns 0
        /// rather than dividing by zero, and a result above 100 is capped at 100. The setter
        /// discards whatever it is given.
        /// </summary>
        public int ProgressValue
        {
            get
            {
                if (Total == 0)
                {
                    return 0;
                }
                int result = (Process * 100) / Total;
                if (result > 100)
                {
                    return 100;
                }
                return result;
            }
            set
            {
            }
        }

        public string Result { get; set; }

        public DateTime CreateTime { get; set; }

        /// <summary>
        /// Set at the start of bgworker_DoWork. EndTime is set only by a completion that was not
        /// stopped.
        /// </summary>
        public DateTime? BeginTime { get; set; }

        public DateTime? EndTime { get; set; }

        /// <summary>
        /// Log of result rows. OnRunTimeFailed adds one 已经暂停 row for the first failure of a run,
        /// and a run that ends without error adds one 已经结束 row.
        /// </summary>
        public List<TransferData> TransferDatas { get; set; }

        public MyControlDelegate.DisplayHandler RefreshShowCountCallback { get; set; }

        /// <summary>
        /// Called by StopTransfer, and by bgworker_RunWorkerCompleted for a run that was not
        /// stopped, each time with this instance's TransferType.
        /// </summary>
        public TransferTypeDelegate StartNextTransferCallback { get; set; }
        #endregion

        private int _process;
        /// <summary>
        /// Number of items reported done, recomputed by OnCompleteHandler as all successes plus all
        /// failures. The setter raises PropertyChanged only when the value differs, so an event
        /// that changes no count sends no notification.
        /// </summary>
        public int Process
        {
            get
            {
                return _process;
            }
            set
            {
                if (value == _process)
                {
                    return;
                }
                _process = value;
                this.NotifyPropertyChanged("Process");
            }
        }

        private TransferState _state;
        public TransferState State
        {
            get
            {
                return _state;
            }
            set
            {
                // Ignores a repeated value. Once the state is 已经暂停 or 已经结束, it also ignores every
                // later value, so whichever of those two is set first stays final for this
                // instance. An accepted change calls RefreshShowCountCallback before raising
                // PropertyChanged.
                if (value == _state || _state == TransferState.已经暂停 || _state == TransferState.已经结束)
                {
                    return;
                }
                _state = value;

                if (this.RefreshShowCountCallback != null)
                {
                    this.RefreshShowCountCallback();
                }
                this.NotifyPropertyChanged("State");
            }
        }

        /// <summary>
        /// Copies the account and user details from args, keeps the plan and failed-group uuid
        /// lists it is given, and builds the per-type counters that Total and Process are measured
        /// against.
        /// </summary>
        public UploadTransferImpl(MAccountState accountState, UploadInfoEventArgs args)
        {
            AccountState = accountState;
            TransferType = TransferType.上传;
            AccountName = args.User.Name;
            Useruuid = args.User.Useruuid;
            uploadPlanUUids = args.PlanUUids;
            failedGroupUUids = args.FailedGroupUUids;

            CreateTime = DateTime.Now;
            dbkey = new DBKey { Type = DBType.Json, AdType = accountState.AdType, Key = AccountState.AccountID.ToString() };
            // Only result rows with PassedCount above zero get a counter. For example, rows 关键词
            // with 800 passed, 创意 with 0 and 推广组 with 20 give two entries and a Total of 820.
            foreach (var item in args.Results.Where(m => m.PassedCount > 0))
            {
                UploadCompleteList.Add(new UploadCompleteModel { CpcType = item.CpcType, TotalCount = item.PassedCount });
            }
            Total = UploadCompleteList.Sum(m => m.TotalCount);
            TransferDatas = new List<TransferData>();
        }

        /// <summary>
        /// Starts a run and returns at once: it clears the shared stop counter, builds a
        /// cancellable BackgroundWorker, caps the thread pool and wires both handlers. The upload
        /// itself runs in bgworker_DoWork on a pool thread, and its end is handled in
        /// bgworker_RunWorkerCompleted.
        /// </summary>
        public void DoTransfer()
        {
            // Cleared before anything is queued. Otherwise a value left by an earlier failed run,
            // or by a stopped run that skipped the reset in bgworker_RunWorkerCompleted, would
            // make every stage of this run return at its first check.
            FailedThreadCount = 0;
            bgworker = new BackgroundWorker();
            bgworker.WorkerSupportsCancellation = true;
            ThreadPool.SetMaxThreads(UploadTransferImpl.threadPoolSIze, UploadTransferImpl.threadPoolSIze);
            bgworker.DoWork += new DoWorkEventHandler(bgworker_DoWork);
            bgworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgworker_RunWorkerCompleted);
            bgworker.RunWorkerAsync();
        }

        /// <summary>
        /// Set by StopTransfer and never cleared in this class. After a stop, every stage and batch
        /// check and OnCompleteHandler return early for the rest of this instance's life, and
        /// bgworker_RunWorkerCompleted skips its summary.
        /// </summary>
        private bool cancel;
        /// <summary>
        /// Requests a stop. The cancel flag is what the stage and batch checks read, while
        /// CancelAsync only marks the worker's CancellationPending. The next-transfer callback is
        /// called here at once. If the stop comes before the worker finishes,
        /// bgworker_RunWorkerCompleted returns early and does not call it again. The method always
        /// returns true.
        /// </summary>
        public bool StopTransfer()
        {
            cancel = true;
            if (bgworker != null && bgworker.IsBusy)
            {
                bgworker.CancelAsync();
            }
            if (this.StartNextTransferCallback != null)
            {
                this.StartNextTransferCallback(this.TransferType);
            }
            return true;
        }

        /// <summary>
        /// Runs the stages in order on the worker thread. Before each later stage a nonzero
        /// FailedThreadCount ends the method, so a failure stops the stages that follow, although
        /// tasks already queued by the current stage keep running. The early returns all come
        /// before UploadKeyword, which is where alltask first gets tasks in a run.
        /// </summary>
        private void bgworker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.BeginTime = DateTime.Now;
            this.State = TransferState.正在进行;
            // Opens the UploadALL performance trace. bgworker_RunWorkerCompleted closes it with
            // the total count, or resets it for a stopped run.
            TraceUtil.TracePerformanceStart("UploadALL");
            if (e.Cancel)
            {
                return;
            }
            UploadAccount();
            // Input styles go up only for 移动 accounts and before the plans. UploadInputStyles
            // queries by dbkey alone and ignores the plan and group lists.
            if (this.AccountState.AdType == MelrorixAdTypes.移动)
            {
                if (e.Cancel || FailedThreadCount > 0)
                {
                    return;
                }
                UploadInputStyles();
            }

            // An empty string in the first position is dropped so it never reaches the plan lookup
            // or any later query. Only index 0 is tested, so an empty entry anywhere else stays.
            if (uploadPlanUUids.Count > 0 && string.IsNullOrEmpty(uploadPlanUUids[0]))
            {
                uploadPlanUUids.RemoveAt(0);
            }
            if (e.Cancel || FailedThreadCount > 0)
            {
                return;
            }
            // UploadPlan makes its uploader calls one after another on this thread. Plans that
            // fail are removed from uploadPlanUUids by OnCompleteHandler, which is why the
            // emptiness test below comes after it.
            UploadPlan();

            // 计划为0时，不需要上传组，直接返回。
            if (e.Cancel || FailedThreadCount > 0 || uploadPlanUUids == null || uploadPlanUUids.Count == 0)
            {
                return;
            }
            // 推广组
            UploadGroup();
            // 关键词
            UploadKeyword();
            // 创意
            UploadIdeas();

            // 大客 accounts go on to extra ideas and the PC and mobile crown and super crown sets,
            // while every other account uploads style binds. The crown methods wait only for their
            // own deletes and leave adds and updates in alltask, which the final WaitAll of this
            // method covers.
            if (this.AccountState.AdType == MelrorixAdTypes.大客)
            {
                UploadExtraIdeas();
                UploadSuperCrownKeyword();
                UploadMobileSuperCrownKeyword();
                UploadPCCrownlist();
                UploadMobileCrownlist();
                UploadPCCrownCommonKeyword();
                UploadMobileCrownCommonKeywrod();
                UploadSuperCrownIdes();
                UploadMobileSuperCrownIdes();
            }
            else
            {
                // UploadInputStyleBinds waits for all of its own tasks before returning. When it
                // runs, the final wait therefore covers only the keyword and idea add and update
                // tasks.
                UploadInputStyleBinds();
            }

            // task queue
            Task.WaitAll(alltask.ToArray());
        }

        /// <summary>
        /// Runs after DoWork returns or throws. hasError is read first because the shared counter
        /// is zeroed a few lines down. A stopped run only resets the trace and returns, so its
        /// state, EndTime and TransferDatas stay as they were.
        /// </summary>
        private void bgworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool hasError = FailedThreadCount > 0 || e.Error != null;
            if (e.Cancelled || cancel)
            {
                TraceUtil.TracePerformanceReset("UploadALL");
                return;
            }
            // Zeroed here because the counter is static and would otherwise block the next run of
            // any instance. It is not zeroed on the stopped path above.
            FailedThreadCount = 0;

            // 跟踪
            int totalCount = 0, sucCount = 0, ideaSucCount = 0;
            // Trace totals. totalCount is the planned count over all types, and only the 关键词 and
            // 创意 entries supply success counts. For example, 关键词 with 900 of 1000 successful and
            // 创意 with 40 of 50 give totalCount 1050, KeywordCount 900 and IdeaCount 40.
            totalCount = UploadCompleteList.Sum(m => m.TotalCount);
            UploadCompleteModel keyWordModel = UploadCompleteList.FirstOrDefault(m => m.CpcType == "关键词");
            if (keyWordModel != null)
            {
                sucCount = keyWordModel.SuccessCount;
            }
            UploadCompleteModel ideaModel = UploadCompleteList.FirstOrDefault(m => m.CpcType == "创意");
            if (ideaModel != null)
            {
                ideaSucCount = ideaModel.SuccessCount;
            }
            TraceUtil.TracePerformanceOver("UploadALL", TimeTypes.Count, totalCount);
            UploadContent content = new UploadContent
           {
               KeywordCount = sucCount,
               IdeaCount = ideaSucCount,
               AdjustPriceCount = 0
           };
            TraceUtil.TraceEvent(1000, content);

            // Called before EndTime and the final state are set, so a listener running inside the
            // callback still sees the state set by DoWork.
            if (!this.cancel && this.StartNextTransferCallback != null)
            {
                this.StartNextTransferCallback(this.TransferType);
            }

            this.EndTime = DateTime.Now;
            // On a reported failure, OnRunTimeFailed has already added the 已经暂停 entry, and on
            // an error from the worker only the state changes here. The state is set last because
            // the setter ignores every later assignment once it is 已经暂停 or 已经结束.
            if (hasError)
            {
                this.State = TransferState.已经暂停;
            }
            else
            {
                this.TransferDatas.Add(new TransferData
                {
                    Result = "上传结束",
                    State = TransferState.已经结束,
                    Total = this.Total,
                    Process = this.Process,
                    CreateTime = DateTime.Now
                });
                this.State = TransferState.已经结束;
            }
        }

        /// <summary>
        /// Loads the account record and uploads it only when its Tag is 更新. With any other tag, no
        /// uploader is made and only the elapsed time is logged. Runs synchronously, so the account
        /// is done before styles or plans start.
        /// </summary>
        private void UploadAccount()
        {
            watcher.Reset();
            watcher.Start();
            MAccount apiAccount = BAccount.GetAccountByAccountId(dbkey, AccountState.AccountID);
            if (apiAccount.Tag == OnlineType.更新)
            {
                if (FailedThreadCount > 0 || cancel)
                {
                    return;
                }
                // Both handlers are attached before Update is called, so a result or failure
                // reported during that call reaches this instance.
                var uploader = new AccountUploaderCreator(apiAccount).CreateUploader(true);
                uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                uploader.OnCompleted += this.OnCompleteHandler;
                uploader.Update();
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传更新账户信息：{0}毫秒", watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Loads the listed plans once, then uploads them one per uploader call in three passes: 删除
        /// through Delete, 更新 through Update and 新建 through Add, all on the worker thread. Each
        /// iteration first checks the stop signal. A stop returns at once, before the watcher is
        /// stopped and before the log line is written.
        /// </summary>
        private void UploadPlan()
        {
            List<MPlan> plans = BPlan.GetPlanByUuids(dbkey, uploadPlanUUids);
            watcher.Reset();
            watcher.Start();
            bool isFirst = true;
            var deleteplans = plans.FindAll(r => r.Tag == OnlineType.删除);
            int deleteplancount = deleteplans.Count;
            for (int i = 0; i < deleteplans.Count; i++)
            {
                // Plans are sent singly and synchronously, so a failure reported by one plan's
                // call stops the next iteration here, before another plan is tried.
                if (FailedThreadCount > 0 || cancel)
                {
                    return;
                }
                var uploader = new PlanUploadCreator(deleteplans[i]).CreateUploader(isFirst);
                uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                uploader.OnCompleted += this.OnCompleteHandler;
                uploader.Delete();
            }
            isFirst = true;
            var updateplans = plans.FindAll(r => r.Tag == OnlineType.更新);
            int updateplancount = updateplans.Count;
            for (int i = 0; i < updateplans.Count; i++)
            {
                if (FailedThreadCount > 0 || cancel)
                {
                    return;
                }
                var uploader = new PlanUploadCreator(updateplans[i]).CreateUploader(isFirst);

                uploader.OnCompleted += this.OnCompleteHandler;
                uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                uploader.Update();
            }
            isFirst = true;
            var addplans = plans.FindAll(r => r.Tag == OnlineType.新建);
            int newplancount = addplans.Count;
            for (int i = 0; i < addplans.Count; i++)
            {
                if (FailedThreadCount > 0 || cancel)
                {
                    return;
                }
                var uploader = new PlanUploadCreator(addplans[i]).CreateUploader(isFirst);

                uploader.OnCompleted += this.OnCompleteHandler;
                uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                uploader.Add();
            }

            watcher.Stop();
            // ElapsedMilliseconds / 1000 is integer division, so the log shows whole seconds, and
            // 2999 ms prints as 2.
            MyLog.TimeLog.Print.Info(string.Format("计划上传：删除{0}个；更新{1}个；新增{2}个。共计耗时{3}", deleteplancount, updateplancount, newplancount, watcher.ElapsedMilliseconds / 1000));
        }

        /// <summary>
        /// Uploads the groups returned for the current plan and failed-group lists, in batches of
        /// UploadBatchSize.Group, which is 10. Every delete batch is waited for first. Update and
        /// add batches then start together and are also waited for before returning, so every group
        /// call has finished before UploadKeyword passes failedGroupUUids to its queries.
        /// </summary>
        private void UploadGroup()
        {
            List<Task> deletetasklist = new List<Task>();
            List<Task> othertaskslist = new List<Task>();
            int batchSize = (int)UploadBatchSize.Group;
            int deleteindex;

            bool isFirst = true;

            List<MGroup> dbLists = BGroup.GetUploadGroups(dbkey, uploadPlanUUids, failedGroupUUids);
            List<MGroup> todeletelist = dbLists.FindAll(r => r.Tag == OnlineType.删除);

            // Runs Count / batchSize + 1 times. 25 groups give indices 0, 1 and 2 with slices of
            // 10, 10 and 5. 20 groups also give three indices, the last slice empty. 0 groups give
            // one task that returns at the empty check.
            for (deleteindex = 0; deleteindex <= todeletelist.Count / batchSize; deleteindex++)
            {
                // The index goes in as the task's state argument instead of being captured.
                // deleteindex is a single variable for the whole loop, so a captured copy could
                // already have moved on when the task runs. Convert.ToInt32 unboxes it.
                var task = Task.Factory.StartNew((index) =>
                {
                    // Tested when a task starts, not when it is queued. Batches still waiting for
                    // a pool thread when a failure or stop arrives do nothing, while batches
                    // already past this test run to the end.
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    // Skip(index * 10).Take(10) selects the index-th slice. For index 2 of 25
                    // groups, it skips 20 and takes the 5 left.
                    var grouplist = todeletelist.Skip(Convert.ToInt32(index) * batchSize).Take(batchSize).ToList();
                    if (grouplist == null || grouplist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new GroupUploaderCreator(grouplist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;

                    uploader.Delete();
                }, deleteindex);
                deletetasklist.Add(task);
            }
            Task.WaitAll(deletetasklist.ToArray());

            int otherindex;
            // Updates and adds share othertaskslist, so they may run at the same time as each
            // other, but only after every delete batch has finished.
            List<MGroup> toupdatelist = dbLists.FindAll(r => r.Tag == OnlineType.更新);
            for (otherindex = 0; otherindex <= toupdatelist.Count / batchSize; otherindex++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    var grouplist = toupdatelist.Skip(Convert.ToInt32(index) * batchSize).Take(batchSize).ToList();
                    if (grouplist == null || grouplist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new GroupUploaderCreator(grouplist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Update();
                }, otherindex);
                othertaskslist.Add(task);
            }

            int addindex;
            List<MGroup> toaddlist = dbLists.FindAll(r => r.Tag == OnlineType.新建);
            for (addindex = 0; addindex <= toaddlist.Count / batchSize; addindex++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    var grouplist = toaddlist.Skip(Convert.ToInt32(index) * batchSize).Take(batchSize).ToList();
                    if (grouplist == null || grouplist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new GroupUploaderCreator(grouplist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Add();
                }, addindex);
                othertaskslist.Add(task);
            }
            Task.WaitAll(othertaskslist.ToArray());
        }

        /// <summary>
        /// Uploads keywords in batches of UploadBatchSize.Keyword (1000). Up front, only the uuid
        /// lists are fetched, filtered by the plan and failed-group lists. Delete batches are
        /// waited for here. Add and update batches go into alltask and are waited for only at the
        /// end of bgworker_DoWork, so they may still be running while ideas and later stages
        /// upload.
        /// </summary>
        private void UploadKeyword()
        {
            int batchSize = (int)UploadBatchSize.Keyword;
            watcher.Reset();
            watcher.Start();

            bool isFirst = true;

            // Each task loads full records only for its own slice through
            // GetUploadKeywordByKeyworduuids, so records are read in parallel, one batch per task.
            List<string> ToDeleteList = BKeyWord.GetUploadkeyworduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除);
            List<Task> alltasks = new List<Task>();
            int deleteindex = 0;

            // A single check before any keyword task is queued. The add and update passes below
            // rely only on the test inside each task.
            if (FailedThreadCount > 0 || cancel)
            {
                return;
            }
            // Runs Count / 1000 + 1 times. 2500 uuids give indices 0, 1 and 2 and slices of 1000,
            // 1000 and 500. Exactly 1000 uuids give two tasks, the second with an empty slice that
            // returns.
            while (deleteindex <= ToDeleteList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    // batchSize * index is the slice start. For index 2 of 2500 uuids, the slice
                    // starts at 2000 and takes the 500 left.
                    var keywordlist = BKeyWord.GetUploadKeywordByKeyworduuids(dbkey, ToDeleteList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (keywordlist == null || keywordlist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new KeywordUploaderCreator(keywordlist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, deleteindex);
                alltasks.Add(task);
                deleteindex++;
            }
            Task.WaitAll(alltasks.ToArray());
            watcher.Stop();
            // The logged count is the number of uuids queried, not the number that uploaded
            // successfully.
            MyLog.TimeLog.Print.Debug(string.Format("删除关键词：{0}个,{1}毫秒", ToDeleteList.Count, watcher.ElapsedMilliseconds));
            watcher.Reset();
            watcher.Start();



            List<string> ToAddList = BKeyWord.GetUploadkeyworduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.新建);
            int addindex = 0;
            // Add batches start without any wait, and the update batches are queued right behind
            // them, so adds and updates of keywords may run at the same time. The watcher around
            // this loop times only the queuing, not the uploads.
            while (addindex <= ToAddList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    var keywordlist = BKeyWord.GetUploadKeywordByKeyworduuids(dbkey, ToAddList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (keywordlist == null || keywordlist.Count == 0)
                    {
                        return;
                    }

                    var uploader = new KeywordUploaderCreator(keywordlist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Add();

                }, addindex);
                addindex++;
                alltask.Add(task);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("添加关键词：{0}个,{1}毫秒", ToAddList.Count, watcher.ElapsedMilliseconds));
            watcher.Reset();
            watcher.Start();



            // Update uuids are fetched after the add tasks are queued, while some of those tasks
            // may already be running against the same store.
            List<string> ToUpdateList = BKeyWord.GetUploadkeyworduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.更新);
            int updateindex = 0;
            while (updateindex <= ToUpdateList.Count / batchSize)
            {

                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MKeyWord> keywordlist = new List<MKeyWord>();
                    keywordlist = BKeyWord.GetUploadKeywordByKeyworduuids(dbkey, ToUpdateList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (keywordlist == null || keywordlist.Count == 0)
                    {
                        return;
                    }

                    var uploader = new KeywordUploaderCreator(keywordlist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Update();
                }, updateindex);
                updateindex++;
                alltask.Add(task);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("更新关键词：{0}个,{1}毫秒", ToUpdateList.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// PC super crown keywords, in batches of 100, with the same layout as UploadKeyword:
        /// deletes waited for here, adds and updates left in alltask. Only for 大客 accounts.
        /// </summary>
        private void UploadSuperCrownKeyword()
        {
            watcher.Reset();
            watcher.Start();

            bool isFirst = true;

            int batchSize = (int)UploadBatchSize.SuperCrownkeywordPC;

            List<string> ToDeleteList = BSuperCrownkeyword.GetUploadSuperCrownkeyworduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除);
            List<Task> alltasks = new List<Task>();
            int deleteindex = 0;
            // With 250 uuids, this delete loop runs indices 0, 1 and 2, with slices of 100, 100
            // and 50.
            while (deleteindex <= ToDeleteList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MSuperCrownkeyword> ToDeleteModelList = BSuperCrownkeyword.GetSuperCrownKeywordByUUIds(dbkey, ToDeleteList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToDeleteModelList == null || ToDeleteModelList.Count == 0)
                    {
                        return;
                    }
                    var uploader = new SuperCrownkeywordUploaderCreator(ToDeleteModelList).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();

                }, deleteindex);
                alltasks.Add(task);
                deleteindex++;
            }
            Task.WaitAll(alltasks.ToArray());
            isFirst = true;
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除计算机超级皇冠关键词：{0}个,{1}毫秒", ToDeleteList.Count, watcher.ElapsedMilliseconds));
            watcher.Reset();
            watcher.Start();

            List<string> ToAddList = BSuperCrownkeyword.GetUploadSuperCrownkeyworduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.新建);
            int addindex = 0;
            // The + 1 makes this bound one higher than the delete loop's. With 250 uuids it starts
            // indices 0 to 3, and index 3 skips past the end, gets an empty record list and
            // returns.
            while (addindex <= ToAddList.Count / batchSize + 1)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MSuperCrownkeyword> ToAddModeList = BSuperCrownkeyword.GetSuperCrownKeywordByUUIds(dbkey, ToAddList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToAddModeList == null || ToAddModeList.Count == 0)
                    {
                        return;
                    }
                    var uploader = new SuperCrownkeywordUploaderCreator(ToAddModeList).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Add();
                }, addindex);
                addindex++;
                alltask.Add(task);
            }
            watcher.Stop();

            MyLog.TimeLog.Print.Debug(string.Format("添加计算机超级皇冠关键词：{0}个,{1}毫秒", ToAddList.Count, watcher.ElapsedMilliseconds));
            watcher.Reset();
            watcher.Start();

            List<string> ToUpadateList = BSuperCrownkeyword.GetUploadSuperCrownkeyworduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.更新);
            int updateindex = 0;
            // Same bound as the add loop. With an empty update list, indices 0 and 1 both start
            // and both return at the empty check.
            while (updateindex <= ToUpadateList.Count / batchSize + 1)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MSuperCrownkeyword> ToUpdateModeList = BSuperCrownkeyword.GetSuperCrownKeywordByUUIds(dbkey, ToUpadateList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToUpdateModeList == null || ToUpdateModeList.Count == 0)
                    {
                        return;
                    }
                    var uploader = new SuperCrownkeywordUploaderCreator(ToUpdateModeList).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Update();
                }, updateindex);
                updateindex++;
                alltask.Add(task);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("更新关键词：{0}个,{1}毫秒", ToUpadateList.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Mobile counterpart of UploadSuperCrownKeyword, with its own uuid and record queries and
        /// uploader creator. Deletes are waited for, while adds and updates go to alltask. Only for
        /// 大客 accounts.
        /// </summary>
        private void UploadMobileSuperCrownKeyword()
        {
            watcher.Reset();
            watcher.Start();

            bool isFirst = true;

            int batchSize = (int)UploadBatchSize.SuperCrownkeywordMobile;

            List<string> ToDeleteList = BSuperCrownkeyword.GetUploadMobileSuperCrownkeyworduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除);
            List<Task> alltasks = new List<Task>();
            int deleteindex = 0;
            // Deletes and adds here use the plain inclusive bound Count / batchSize, so 100 uuids
            // start two tasks, the second empty.
            while (deleteindex <= ToDeleteList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MSuperCrownkeyword> ToDeleteModelList = BSuperCrownkeyword.GetMobileSuperCrownKeywordByUUIds(dbkey, ToDeleteList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToDeleteModelList == null || ToDeleteModelList.Count == 0)
                    {
                        return;
                    }
                    var uploader = new MobileSuperCrownKeywordUploaderCreator(ToDeleteModelList).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();

                }, deleteindex);
                alltasks.Add(task);
                deleteindex++;
            }
            Task.WaitAll(alltasks.ToArray());
            isFirst = true;
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除计算机超级皇冠关键词：{0}个,{1}毫秒", ToDeleteList.Count, watcher.ElapsedMilliseconds));
            watcher.Reset();
            watcher.Start();

            int addindex = 0;
            List<string> ToAddList = BSuperCrownkeyword.GetUploadMobileSuperCrownkeyworduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.新建);
            while (addindex <= ToAddList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MSuperCrownkeyword> ToAddModeList = BSuperCrownkeyword.GetMobileSuperCrownKeywordByUUIds(dbkey, ToAddList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToAddModeList == null || ToAddModeList.Count == 0)
                    {
                        return;
                    }
                    var uploader = new MobileSuperCrownKeywordUploaderCreator(ToAddModeList).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Add();
                }, addindex);
                addindex++;
                alltask.Add(task);
            }
            watcher.Stop();

            MyLog.TimeLog.Print.Debug(string.Format("添加计算机超级皇冠关键词：{0}个,{1}毫秒", ToAddList.Count, watcher.ElapsedMilliseconds));
            watcher.Reset();
            watcher.Start();

            int updateindex = 0;
            List<string> ToUpdateList = BSuperCrownkeyword.GetUploadMobileSuperCrownkeyworduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.更新);
            // Only the update loop in this method has the + 1. 100 uuids start indices 0 to 2, and
            // the last two slices are empty.
            while (updateindex <= ToUpdateList.Count / batchSize + 1)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MSuperCrownkeyword> ToUpdateModeList = BSuperCrownkeyword.GetMobileSuperCrownKeywordByUUIds(dbkey, ToUpdateList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToUpdateModeList == null || ToUpdateModeList.Count == 0)
                    {
                        return;
                    }
                    var uploader = new MobileSuperCrownKeywordUploaderCreator(ToUpdateModeList).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Update();
                }, updateindex);
                updateindex++;
                alltask.Add(task);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("更新关键词：{0}个,{1}毫秒", ToUpdateList.Count, watcher.ElapsedMilliseconds));
        }


        /// <summary>
        /// Ideas in batches of 1000, in four passes: idea deletes waited for, then shadow idea
        /// deletes waited for, then adds and updates queued into alltask. Runs for every account
        /// type that reaches this stage.
        /// </summary>
        private void UploadIdeas()
        {
            List<string> ToDeleteList = BIdea.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除);
            int batchSize = (int)UploadBatchSize.Idea;
            List<Task> alltasks = new List<Task>();
            bool isFirst = true;
            int deletecount = 0;
            // 0 uuids still start one task, which returns at the empty check. 1001 uuids start two
            // tasks, with slices of 1000 and 1.
            while (deletecount <= ToDeleteList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MIdea> ToDeleteModelist = BIdea.GetUploadIdeaByuuids(dbkey, ToDeleteList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToDeleteModelist == null || ToDeleteModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new IdeaUploaderCreator(ToDeleteModelist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, deletecount);
                deletecount++;
                alltasks.Add(task);
            }
            Task.WaitAll(alltasks.ToArray());
            // Replaced so that the next wait covers only the shadow delete tasks.
            alltasks = new List<Task>();
            List<long> ToDeleteShadowList = BShadowIdea.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除);
            // Shadow ids are longs that need no record lookup, so each task slices the id list and
            // gives the slice straight to the shadow uploader. The counter is passed as state
            // because the for loop reuses one variable.
            for (deletecount = 0; deletecount <= ToDeleteShadowList.Count / batchSize; deletecount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<long> ToDeleteModelShadowlist = ToDeleteShadowList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList();
                    if (ToDeleteModelShadowlist == null || ToDeleteModelShadowlist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new IdeaShadowUploaderCreator(ToDeleteModelShadowlist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, deletecount);
                alltasks.Add(task);
            }
            Task.WaitAll(alltasks.ToArray());
            // Idea adds are fetched only after both delete passes have finished, so no idea delete
            // runs at the same time as an add from this method.
            List<string> ToAddList = BIdea.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.新建);
            int addcount = 0;
            while (addcount <= ToAddList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MIdea> ToAddModelist = BIdea.GetUploadIdeaByuuids(dbkey, ToAddList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToAddModelist == null || ToAddModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new IdeaUploaderCreator(ToAddModelist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Add();
                }, addcount);
                addcount++;
                alltask.Add(task);
            }
            List<string> ToUpdateList = BIdea.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.更新);
            int updatecount = 0;
            // Update tasks are queued right after the add tasks, with no wait between them, so
            // both kinds can run together until the final wait in bgworker_DoWork.
            while (updatecount <= ToUpdateList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MIdea> ToUpdateModelist = BIdea.GetUploadIdeaByuuids(dbkey, ToUpdateList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToUpdateModelist == null || ToUpdateModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new IdeaUploaderCreator(ToUpdateModelist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Update();
                }, updatecount);
                updatecount++;
                alltask.Add(task);
            }
        }

        /// <summary>
        /// Extra ideas in batches of 100, called only for 大客 accounts, after UploadIdeas. Delete
        /// batches are waited for, while adds and updates go into alltask.
        /// </summary>
        private void UploadExtraIdeas()
        {
            List<string> ToDeleteList = BExtraidea.GetUploaduuIds(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除);
            int batchSize = (int)UploadBatchSize.Extraidea;
            List<Task> alltasks = new List<Task>();
            bool isFirst = true;
            int deletecount = 0;
            // 250 uuids give indices 0 to 2, with slices of 100, 100 and 50.
            while (deletecount <= ToDeleteList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MExtraidea> ToDeleteModelist = BExtraidea.GetUploadByExtrauuids(dbkey, ToDeleteList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToDeleteModelist == null || ToDeleteModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new ExtraIdeaUploaderCreator(ToDeleteModelist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, deletecount);
                deletecount++;
                alltasks.Add(task);
            }
            Task.WaitAll(alltasks.ToArray());
            List<string> ToAddList = BExtraidea.GetUploaduuIds(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.新建);
            int addcount = 0;
            // Adds start right after the delete wait. Idea adds and updates queued by UploadIdeas
            // may still be running alongside them.
            while (addcount <= ToAddList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MExtraidea> ToAddModelist = BExtraidea.GetUploadByExtrauuids(dbkey, ToAddList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToAddModelist == null || ToAddModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new ExtraIdeaUploaderCreator(ToAddModelist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Add();
                }, addcount);
                addcount++;
                alltask.Add(task);
            }
            int updatecount = 0;
            List<string> ToUpdateList = BExtraidea.GetUploaduuIds(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.更新);
            while (updatecount <= ToUpdateList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MExtraidea> ToUpdateModelist = BExtraidea.GetUploadByExtrauuids(dbkey, ToUpdateList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToUpdateModelist == null || ToUpdateModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new ExtraIdeaUploaderCreator(ToUpdateModelist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Update();
                }, updatecount);
                updatecount++;
                alltask.Add(task);
            }
        }

        /// <summary>
        /// PC crown lists, with DeviceType.Pc on every query, in batches of 100. Deletes are waited
        /// for, then shadow deletes are waited for, then adds and updates are queued into alltask.
        /// The uploader here is built directly as PCCrownListUploader with isFirst, with no creator
        /// in between.
        /// </summary>
        private void UploadPCCrownlist()
        {
            List<string> ToDeleteList = BCrownList.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除, DeviceType.Pc);
            int batchSize = (int)UploadBatchSize.PCCrownList;
            List<Task> alltasks = new List<Task>();
            bool isFirst = true;
            int deletecount = 0;

            // An empty delete list still starts one task, which returns at the empty check.
            while (deletecount <= ToDeleteList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MCrownList> ToDeleteModelist = BCrownList.GetUploadCrownListByuuids(dbkey, ToDeleteList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList(), DeviceType.Pc);
                    if (ToDeleteModelist == null || ToDeleteModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new PCCrownListUploader(ToDeleteModelist, isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, deletecount);
                deletecount++;
                alltasks.Add(task);
            }
            Task.WaitAll(alltasks.ToArray());
            alltasks = new List<Task>();
            int ideletecount = 0;
            // The shadow list comes back as full MCrownList records, so tasks slice it in memory
            // with no second lookup by uuid.
            List<MCrownList> ToDeleteShadowList = BCrownList.GetUploadShadowCrownLists(dbkey, uploadPlanUUids, failedGroupUUids, DeviceType.Pc);
            while (ideletecount <= ToDeleteShadowList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MCrownList> ToDeleteModelShadowlist = ToDeleteShadowList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList();
                    if (ToDeleteModelShadowlist == null || ToDeleteModelShadowlist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new PCCrownlistShadowCreator(ToDeleteModelShadowlist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, ideletecount);
                ideletecount++;
                alltasks.Add(task);
            }
            Task.WaitAll(alltasks.ToArray());
            List<string> ToAddList = BCrownList.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.新建, DeviceType.Pc);
            int iaddcount = 0;
            // Adds and updates below go into the shared alltask, not the local alltasks, so this
            // method returns without waiting for them.
            while (iaddcount <= ToAddList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MCrownList> ToAddModelist = BCrownList.GetUploadCrownListByuuids(dbkey, ToAddList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList(), DeviceType.Pc);
                    if (ToAddModelist == null || ToAddModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new PCCrownListUploader(ToAddModelist, isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Add();
                }, iaddcount);
                iaddcount++;
                alltask.Add(task);
            }
            int iupdatecount = 0;
            List<string> ToUpdateList = BCrownList.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.更新, DeviceType.Pc);
            while (iupdatecount <= ToUpdateList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MCrownList> ToUpdateModelist = BCrownList.GetUploadCrownListByuuids(dbkey, ToUpdateList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList(), DeviceType.Pc);
                    if (ToUpdateModelist == null || ToUpdateModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new PCCrownListUploader(ToUpdateModelist, isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Update();
                }, iupdatecount);
                iupdatecount++;
                alltask.Add(task);
            }
        }

        /// <summary>
        /// Mobile counterpart of UploadPCCrownlist, using DeviceType.Mobile,
        /// MobileCrownListUploader and MobileShadowCrownListUploader. The loops are for loops, and
        /// the counter is still passed as task state because a for loop in C# has one counter
        /// variable for all its iterations.
        /// </summary>
        private void UploadMobileCrownlist()
        {
            List<string> ToDeleteList = BCrownList.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除, DeviceType.Mobile);
            int batchSize = (int)UploadBatchSize.MobileCrownList;
            List<Task> alltasks = new List<Task>();
            bool isFirst = true;
            //Delete
            for (int deletecount = 0; deletecount <= ToDeleteList.Count / batchSize; deletecount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MCrownList> ToDeleteModelist = BCrownList.GetUploadCrownListByuuids(dbkey, ToDeleteList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList(), DeviceType.Mobile);
                    if (ToDeleteModelist == null || ToDeleteModelist.Count == 0)
                    {
                        return;
                    }

                    var uploader = new MobileCrownListUploader(ToDeleteModelist, isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, deletecount);
                alltasks.Add(task);
            }
            Task.WaitAll(alltasks.ToArray());
            // A fresh list, so the wait after the shadow pass does not also cover the delete tasks
            // that have already finished.
            alltasks = new List<Task>();
            //DeleteShadow
            List<MCrownList> ToDeleteShadowList = BCrownList.GetUploadShadowCrownLists(dbkey, uploadPlanUUids, failedGroupUUids, DeviceType.Mobile);
            // As in the PC method, the shadow records are sliced in memory and handed to the
            // uploader without any further lookup.
            for (int ideletecount = 0; ideletecount <= ToDeleteShadowList.Count / batchSize; ideletecount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MCrownList> ToDeleteModelShadowlist = ToDeleteShadowList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList();
                    if (ToDeleteModelShadowlist == null || ToDeleteModelShadowlist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new MobileShadowCrownListUploader(ToDeleteModelShadowlist, isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, ideletecount);
                alltasks.Add(task);
            }
            Task.WaitAll(alltasks.ToArray());

            //Add
            List<string> ToAddList = BCrownList.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.新建, DeviceType.Mobile);
            for (int iaddcount = 0; iaddcount <= ToAddList.Count / batchSize; iaddcount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MCrownList> ToAddModelist = BCrownList.GetUploadCrownListByuuids(dbkey, ToAddList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList(), DeviceType.Mobile);
                    if (ToAddModelist == null || ToAddModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new MobileCrownListUploader(ToAddModelist, isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Add();
                }, iaddcount);
                alltask.Add(task);
            }
            //Update
            List<string> ToUpdateList = BCrownList.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.更新, DeviceType.Mobile);
            for (int iupdatecount = 0; iupdatecount <= ToUpdateList.Count / batchSize; iupdatecount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MCrownList> ToUpdateModelist = BCrownList.GetUploadCrownListByuuids(dbkey, ToUpdateList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList(), DeviceType.Mobile);
                    if (ToUpdateModelist == null || ToUpdateModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new MobileCrownListUploader(ToUpdateModelist, isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Update();
                }, iupdatecount);
                alltask.Add(task);
            }
        }

        /// <summary>
        /// PC super crown ideas, with long ids, in batches of 100. The bound &lt; Count / batchSize
        /// + 1 is the same as &lt;= Count / batchSize, so 230 ids give indices 0, 1 and 2 and
        /// slices of 100, 100 and 30. Deletes and shadow deletes are waited for, while adds and
        /// updates go to alltask.
        /// </summary>
        private void UploadSuperCrownIdes()
        {
            List<long> ToDeleteList = BSuperCrownidea.GetUploadSuperIdeasCrownuuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除);
            int batchSize = (int)UploadBatchSize.SuperCrownideaPC;
            List<Task> alltasks = new List<Task>();
            bool isFirst = true;
            // An empty id list still yields one index, 0, whose task finds nothing and returns.
            for (int deletecount = 0; deletecount < ToDeleteList.Count / batchSize + 1; deletecount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MSuperCrownidea> ToDeleteModelist = BSuperCrownidea.GetSuperCrownideaByuuids(dbkey, ToDeleteList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList(), DeviceType.Pc);
                    if (ToDeleteModelist == null || ToDeleteModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new SuperCrownideaUploaderCreator(ToDeleteModelist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, deletecount);
                alltasks.Add(task);
            }
            Task.WaitAll(alltasks.ToArray());
            alltasks = new List<Task>();
            // Unlike the crown list stage, shadow ids are looked up as records through
            // GetSuperCrownideaByuuids with DeviceType.Pc before they are uploaded.
            List<long> ToDeleteShadowList = BSuperCrownidea.GetUploadShadowSuperIdeasCrownuuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除);
            for (int ideletecount = 0; ideletecount < ToDeleteShadowList.Count / batchSize + 1; ideletecount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MSuperCrownidea> ToDeleteModelShadowlist = BSuperCrownidea.GetSuperCrownideaByuuids(dbkey, ToDeleteShadowList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList(), DeviceType.Pc);
                    if (ToDeleteModelShadowlist == null || ToDeleteModelShadowlist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new ShadowSuperCrownIdeaUploaderCreator(ToDeleteModelShadowlist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, ideletecount);
                alltasks.Add(task);
            }
            Task.WaitAll(alltasks.ToArray());
            List<long> ToAddList = BSuperCrownidea.GetUploadSuperIdeasCrownuuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.新建);
            for (int iaddcount = 0; iaddcount < ToAddList.Count / batchSize + 1; iaddcount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MSuperCrownidea> ToAddModelist = BSuperCrownidea.GetSuperCrownideaByuuids(dbkey, ToAddList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList(), DeviceType.Pc);
                    if (ToAddModelist == null || ToAddModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new SuperCrownideaUploaderCreator(ToAddModelist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Add();
                }, iaddcount);
                alltask.Add(task);
            }
            List<long> ToUpdateList = BSuperCrownidea.GetUploadSuperIdeasCrownuuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.更新);
            for (int iupdatecount = 0; iupdatecount < ToUpdateList.Count / batchSize + 1; iupdatecount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MSuperCrownidea> ToUpdateModelist = BSuperCrownidea.GetSuperCrownideaByuuids(dbkey, ToUpdateList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList(), DeviceType.Pc);
                    if (ToUpdateModelist == null || ToUpdateModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new SuperCrownideaUploaderCreator(ToUpdateModelist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Update();
                }, iupdatecount);
                alltask.Add(task);
            }
        }

        /// <summary>
        /// Mobile super crown ideas, using BMobileSuperCrownidea for both the id and record
        /// queries, in batches of 100. The delete and shadow delete uploaders get true directly.
        /// The shadow pass uses ShadowSuperCrownIdeaUploaderCreator, the same creator as the PC
        /// method.
        /// </summary>
        private void UploadMobileSuperCrownIdes()
        {
            List<long> ToDeleteList = BMobileSuperCrownidea.GetUploadSuperIdeasCrownuuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除);
            int batchSize = (int)UploadBatchSize.SuperCrownideaMobile;
            List<Task> alltasks = new List<Task>();
            // Same exclusive bound as the PC method. 100 ids give indices 0 and 1, the second with
            // an empty slice.
            for (int deletecount = 0; deletecount < ToDeleteList.Count / batchSize + 1; deletecount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MSuperCrownidea> ToDeleteModelist = BMobileSuperCrownidea.GetUploadSuperCrownideaByuuids(dbkey, ToDeleteList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToDeleteModelist == null || ToDeleteModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new MobileSuperCrownideaUploader(ToDeleteModelist, true);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, deletecount);
                alltasks.Add(task);
            }
            Task.WaitAll(alltasks.ToArray());
            alltasks = new List<Task>();
            List<long> ToDeleteShadowList = BMobileSuperCrownidea.GetUploadShadowSuperIdeasCrownuuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除);
            for (int ideletecount = 0; ideletecount < ToDeleteShadowList.Count / batchSize + 1; ideletecount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MSuperCrownidea> ToDeleteModelShadowlist = BMobileSuperCrownidea.GetUploadSuperCrownideaByuuids(dbkey, ToDeleteShadowList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToDeleteModelShadowlist == null || ToDeleteModelShadowlist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new ShadowSuperCrownIdeaUploaderCreator(ToDeleteModelShadowlist).CreateUploader(true);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, ideletecount);
                alltasks.Add(task);
            }
            // Adds begin only after both delete passes are done, which matches the order in every
            // other crown method.
            Task.WaitAll(alltasks.ToArray());
            bool isFirst = true;
            List<long> ToAddList = BMobileSuperCrownidea.GetUploadSuperIdeasCrownuuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.新建);
            for (int iaddcount = 0; iaddcount < ToAddList.Count / batchSize + 1; iaddcount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MSuperCrownidea> ToAddModelist = BMobileSuperCrownidea.GetUploadSuperCrownideaByuuids(dbkey, ToAddList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToAddModelist == null || ToAddModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new MobileSuperCrownideaUploader(ToAddModelist, isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Add();
                }, iaddcount);
                alltask.Add(task);
            }
            isFirst = true;
            List<long> ToUpdateList = BMobileSuperCrownidea.GetUploadSuperIdeasCrownuuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.更新);
            for (int iupdatecount = 0; iupdatecount < ToUpdateList.Count / batchSize + 1; iupdatecount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MSuperCrownidea> ToUpdateModelist = BMobileSuperCrownidea.GetUploadSuperCrownideaByuuids(dbkey, ToUpdateList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToUpdateModelist == null || ToUpdateModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new MobileSuperCrownideaUploader(ToUpdateModelist, isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Update();
                }, iupdatecount);
                alltask.Add(task);
            }
        }

        /// <summary>
        /// PC crown common keys, in batches of 100. The last argument of GetUploaduuids is 1 only
        /// for the shadow delete list, which is read through GetUploadShadowExtraideas. The other
        /// three lists pass 0 and are read through GetUploadExtraideas. Deletes and shadow deletes
        /// are waited for, while adds and updates go to alltask.
        /// </summary>
        private void UploadPCCrownCommonKeyword()
        {
            List<string> ToDeleteList = BCrownCommonKey.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除, DeviceType.Pc, 0);
            int batchSize = (int)UploadBatchSize.PcCrownCommonkey;
            List<Task> alltasks = new List<Task>();
            bool isFirst = true;
            // 199 uuids give indices 0 and 1, with slices of 100 and 99.
            for (int deletecount = 0; deletecount <= ToDeleteList.Count / batchSize; deletecount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MCrownCommonKey> ToDeleteModelist = BCrownCommonKey.GetUploadExtraideas(dbkey, ToDeleteList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToDeleteModelist == null || ToDeleteModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new PcCrownCommonkeyUploader(ToDeleteModelist, isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, deletecount);
                alltasks.Add(task);
            }
            Task.WaitAll(alltasks.ToArray());
            alltasks = new List<Task>();
            // Fetched after the regular deletes have finished, and uploaded through
            // PcShadowCrownCommonkeyUploader, built directly with isFirst.
            List<string> ToDeleteShadowList = BCrownCommonKey.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除, DeviceType.Pc, 1);
            for (int ideletecount = 0; ideletecount <= ToDeleteShadowList.Count / batchSize; ideletecount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MCrownCommonKey> ToDeleteModelShadowlist = BCrownCommonKey.GetUploadShadowExtraideas(dbkey, ToDeleteShadowList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToDeleteModelShadowlist == null || ToDeleteModelShadowlist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new PcShadowCrownCommonkeyUploader(ToDeleteModelShadowlist, isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, ideletecount);
                alltasks.Add(task);
            }
            Task.WaitAll(alltasks.ToArray());

            List<string> ToAddList = BCrownCommonKey.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.新建, DeviceType.Pc, 0);
            for (int iaddcount = 0; iaddcount <= ToAddList.Count / batchSize; iaddcount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MCrownCommonKey> ToAddModelist = BCrownCommonKey.GetUploadExtraideas(dbkey, ToAddList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToAddModelist == null || ToAddModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new PcCrownCommonkeyUploader(ToAddModelist, isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Add();
                }, iaddcount);

                alltask.Add(task);
            }
            List<string> ToUpdateList = BCrownCommonKey.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.更新, DeviceType.Pc, 0);
            for (int iupdatecount = 0; iupdatecount <= ToUpdateList.Count / batchSize; iupdatecount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MCrownCommonKey> ToUpdateModelist = BCrownCommonKey.GetUploadExtraideas(dbkey, ToUpdateList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToUpdateModelist == null || ToUpdateModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new PcCrownCommonkeyUploader(ToUpdateModelist, isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Update();
                }, iupdatecount);
                alltask.Add(task);
            }
        }

        /// <summary>
        /// Same layout as UploadPCCrownCommonKeyword, with DeviceType.Mobile and its own batch
        /// size. The regular passes build uploaders through MobileCrownCommonkeyUploaderCreator.
        /// The shadow pass builds MobileShadowCrownCommonkeyUploader directly.
        /// </summary>
        private void UploadMobileCrownCommonKeywrod()
        {

            List<string> ToDeleteList = BCrownCommonKey.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除, DeviceType.Mobile, 0);
            int batchSize = (int)UploadBatchSize.MobileCrownCommonkey;
            List<Task> alltasks = new List<Task>();
            bool isFirst = true;
            for (int deletecount = 0; deletecount <= ToDeleteList.Count / batchSize; deletecount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MCrownCommonKey> ToDeleteModelist = BCrownCommonKey.GetUploadExtraideas(dbkey, ToDeleteList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToDeleteModelist == null || ToDeleteModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new MobileCrownCommonkeyUploaderCreator(ToDeleteModelist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, deletecount);
                alltasks.Add(task);
            }
            Task.WaitAll(alltasks.ToArray());
            alltasks = new List<Task>();
            // Passing 1 selects the shadow delete list, as in the PC method, and
            // GetUploadShadowExtraideas reads its records.
            List<string> ToDeleteShadowList = BCrownCommonKey.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除, DeviceType.Mobile, 1);
            for (int ideletecount = 0; ideletecount <= ToDeleteShadowList.Count / batchSize; ideletecount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MCrownCommonKey> ToDeleteModelShadowlist = BCrownCommonKey.GetUploadShadowExtraideas(dbkey, ToDeleteShadowList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToDeleteModelShadowlist == null || ToDeleteModelShadowlist.Count == 0)
                    {
                        return;
                    }

                    var uploader = new MobileShadowCrownCommonkeyUploader(ToDeleteModelShadowlist, isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();

                }, ideletecount);
                alltasks.Add(task);
            }
            Task.WaitAll(alltasks.ToArray());

            List<string> ToAddList = BCrownCommonKey.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.新建, DeviceType.Mobile, 0);
            for (int iaddcount = 0; iaddcount <= ToAddList.Count / batchSize; iaddcount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MCrownCommonKey> ToAddModelist = BCrownCommonKey.GetUploadExtraideas(dbkey, ToAddList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToAddModelist == null || ToAddModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new MobileCrownCommonkeyUploaderCreator(ToAddModelist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Add();
                }, iaddcount);
                alltask.Add(task);
            }
            // The update tasks join alltask next to the add tasks. Both stay unwaited until the
            // end of bgworker_DoWork.
            List<string> ToUpdateList = BCrownCommonKey.GetUploaduuids(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.更新, DeviceType.Mobile, 0);
            for (int iupdatecount = 0; iupdatecount <= ToUpdateList.Count / batchSize; iupdatecount++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MCrownCommonKey> ToUpdateModelist = BCrownCommonKey.GetUploadExtraideas(dbkey, ToUpdateList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToUpdateModelist == null || ToUpdateModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new MobileCrownCommonkeyUploaderCreator(ToUpdateModelist).CreateUploader(isFirst);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Update();
                }, iupdatecount);
                alltask.Add(task);
            }

        }

        /// <summary>
        /// Style binds, for accounts other than 大客, in batches of the keyword size, 1000. Unlike
        /// the crown and keyword stages, it keeps adds and updates in its own list and waits for
        /// them before returning, so every bind upload finishes inside this method.
        /// </summary>
        private void UploadInputStyleBinds()
        {
            int deletecount = 0;

            List<Task> dtasks = new List<Task>();
            List<string> ToDeleteBindList = BInputStyleBind.GetUploaduuIds(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.删除);
            deletecount = 0;
            int batchSize = (int)UploadBatchSize.Keyword;

            // 0 uuids start one task that returns at the empty check. 1500 uuids give slices of
            // 1000 and 500.
            while (deletecount <= ToDeleteBindList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MInputStyleBind> ToDeleteModelist = BInputStyleBind.GetInputStyleBindByUuids(dbkey, ToDeleteBindList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToDeleteModelist == null || ToDeleteModelist.Count == 0)
                    {
                        return;
                    }
                    // The uploader here always gets true, not an isFirst variable.
                    var uploader = new InputStyleBindUploaderCreator(ToDeleteModelist).CreateUploader(true);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, deletecount);
                deletecount++;
                dtasks.Add(task);
            }
            Task.WaitAll(dtasks.ToArray());
            // Cleared after the wait, so the list then holds only the add and update tasks waited
            // for at the end.
            dtasks.Clear();
            int addcount = 0;
            List<string> ToAddBindList = BInputStyleBind.GetUploaduuIds(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.新建);
            while (addcount <= ToAddBindList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MInputStyleBind> ToAddModelist = BInputStyleBind.GetInputStyleBindByUuids(dbkey, ToAddBindList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToAddModelist == null || ToAddModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new InputStyleBindUploaderCreator(ToAddModelist).CreateUploader(true);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Add();
                }, addcount);
                addcount++;
                dtasks.Add(task);
            }
            int updatecount = 0;
            List<string> ToUpdateBindList = BInputStyleBind.GetUploaduuIds(dbkey, uploadPlanUUids, failedGroupUUids, OnlineType.更新);
            // Update tasks share dtasks with the adds, so the single wait below covers both kinds.
            while (updatecount <= ToUpdateBindList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MInputStyleBind> ToUpdateModelist = BInputStyleBind.GetInputStyleBindByUuids(dbkey, ToUpdateBindList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToUpdateModelist == null || ToUpdateModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new InputStyleBindUploaderCreator(ToUpdateModelist).CreateUploader(true);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Update();
                }, updatecount);
                updatecount++;
                dtasks.Add(task);
            }
            Task.WaitAll(dtasks.ToArray());
        }

        /// <summary>
        /// Input styles, only for 移动 accounts and before the plans. Queries take dbkey alone, with
        /// no plan or group list. Batches use a literal 100. Deletes and shadow deletes are each
        /// waited for, then adds and updates are waited for together, so every style upload has
        /// finished before UploadPlan starts.
        /// </summary>
        private void UploadInputStyles()
        {
            int deletecount = 0;
            int addcount = 0;
            int updatecount = 0;
            List<Task> aitasks = new List<Task>();
            List<string> ToDeleteList = BInputStyle.GetUploaduuIds(dbkey, OnlineType.删除);
            int batchSize = 100;
            // 250 uuids give indices 0 to 2, with slices of 100, 100 and 50.
            while (deletecount <= ToDeleteList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MInputStyle> ToDeleteModelist = BInputStyle.GetInputStyleByUuids(dbkey, ToDeleteList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToDeleteModelist == null || ToDeleteModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new InputStyleUploaderCreator(ToDeleteModelist).CreateUploader(true);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, deletecount);
                deletecount++;
                aitasks.Add(task);
            }
            Task.WaitAll(aitasks.ToArray());
            aitasks.Clear();
            // Shadow style ids are longs used as they are. Each task slices them and hands the
            // slice straight to the shadow uploader.
            List<long> ToDeleteShadowList = BInputStyle.GetUploadShadowStyleIds(dbkey);
            for (int dsc = 0; dsc <= ToDeleteShadowList.Count / batchSize; dsc++)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<long> ToDeleteModelist = ToDeleteShadowList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList();
                    if (ToDeleteModelist == null || ToDeleteModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new InputStyleShadowUploaderCreator(ToDeleteModelist).CreateUploader(true);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Delete();
                }, dsc);
                aitasks.Add(task);
            }
            Task.WaitAll(aitasks.ToArray());
            aitasks.Clear();



            List<string> ToAddList = BInputStyle.GetUploaduuIds(dbkey, OnlineType.新建);
            // Adds and updates share aitasks with no wait between them, so they can run together
            // until the wait at the end of the method.
            while (addcount <= ToAddList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MInputStyle> ToAddModelist = BInputStyle.GetInputStyleByUuids(dbkey, ToAddList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToAddModelist == null || ToAddModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new InputStyleUploaderCreator(ToAddModelist).CreateUploader(true);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Add();
                }, addcount); ;
                addcount++;
                aitasks.Add(task);
            }
            List<string> ToUpdateList = BInputStyle.GetUploaduuIds(dbkey, OnlineType.更新);
            while (updatecount <= ToUpdateList.Count / batchSize)
            {
                var task = Task.Factory.StartNew((index) =>
                {
                    if (FailedThreadCount > 0 || cancel)
                    {
                        return;
                    }
                    List<MInputStyle> ToUpdateModelist = BInputStyle.GetInputStyleByUuids(dbkey, ToUpdateList.Skip(batchSize * Convert.ToInt32(index)).Take(batchSize).ToList());
                    if (ToUpdateModelist == null || ToUpdateModelist.Count == 0)
                    {
                        return;
                    }
                    var uploader = new InputStyleUploaderCreator(ToUpdateModelist).CreateUploader(true);
                    uploader.OnCompleted += this.OnCompleteHandler;
                    uploader.OnRunTimeFailed += this.OnRunTimeFailed;
                    uploader.Update();
                }, updatecount); ;
                updatecount++;
                aitasks.Add(task);
            }
            Task.WaitAll(aitasks.ToArray());
            aitasks.Clear();
        }
        /// <summary>
        /// 统一失败时的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRunTimeFailed(object sender, RuntimeFailedEventArgs e)
        {
            // Raising the static counter is what stops the run. Each stage and batch task checks
            // it before doing work, and bgworker_RunWorkerCompleted treats any value above zero as
            // an error and ends in 已经暂停. Interlocked keeps the count exact when several batch
            // tasks fail at once.
            int failedNow = Interlocked.Increment(ref UploadTransferImpl.FailedThreadCount);
            var error = e;
            // The value returned by the increment is checked, so only the handler that got exactly 1
            // writes the pause entry. Later failures in the same run add nothing to TransferDatas.
            if (failedNow == 1)
            {
                string msg = error.CpcType + "\n上传时出错";
                TransferDatas.Add(new TransferData
                {
                    Type = error.CpcType,
                    Result = msg,
                    State = TransferState.已经暂停,
                    Total = Total,
                    Process = Process,
                    CreateTime = DateTime.Now
                });
            }
        }

        /// <summary>
        /// Called by an uploader when a batch finishes, possibly from several tasks at once. Under
        /// the addnewrows lock it records failures, updates the per-type counts and recomputes
        /// Process. It returns early once cancel is set, so nothing from a stopped run is recorded.
        /// </summary>
        private void OnCompleteHandler(object sender, UploadCompleteEventArgs e)
        {
            lock (addnewrows)
            {
                if (failedcount > 0 || cancel)
                {
                    return;
                }
                if (e.Failedlist != null && e.Failedlist.Count > 0)
                {
                    FailedList.AddRange(e.Failedlist);
                }
                // A plan event contributes only its first failed item's uuid: plans go up one per
                // uploader call, so that is the whole batch. Removing the plan from
                // uploadPlanUUids narrows every later query that takes that list.
                if (e.CpcType == "推广计划" && e.Failedlist != null && e.Failedlist.Count > 0)
                {
                    failedPlanUUids.Add(e.Failedlist[0].itemUUID);
                    uploadPlanUUids.Remove(e.Failedlist[0].itemUUID);

                }
                // Every failed group's uuid is appended to failedGroupUUids, which every later
                // keyword, idea, crown and style-bind query receives.
                if (e.CpcType == "推广组" && e.Failedlist != null && e.Failedlist.Count > 0)
                {
                    failedGroupUUids.AddRange(e.Failedlist.Select(m => m.itemUUID));
                }

                // Matched by CpcType. An event for a type with no entry still records its failures
                // above but adds to no count, so it cannot move Process.
                var model = UploadCompleteList.FirstOrDefault(m => m.CpcType == e.CpcType);
                if (model != null)
                {
                    model.SuccessCount += e.SuccessCount;
                    model.FailedCount += e.FailedCount;
                }

                // Recomputed as a full sum rather than incremented. With 关键词 at 600 successes and
                // 5 failures and 推广组 at 20 and 0, Process becomes 625, and against a Total of 820,
                // ProgressValue shows 62500 / 820 = 76.
                Process = UploadCompleteList.Sum(m => m.SuccessCount) + UploadCompleteList.Sum(m => m.FailedCount);
            }
        }

        /// <summary>
        /// Batch sizes per item kind. Each stage casts its member to int and uses it both as the
        /// slice length and as the divisor that sets how many batch tasks start.
        /// </summary>
        private enum UploadBatchSize
        {
            #region 通用批量上传
            Plan = 1,
            Group = 10,
            Keyword = 1000,
            Idea = 1000,
            Extraidea = 100,
            #endregion
            #region 皇冠
            MobileCrownCommonkey = 100,
            PcCrownCommonkey = 100,
            PCCrownList = 100,
            MobileCrownList = 100,
            #endregion
            #region 超级皇冠
            SuperCrownideaPC = 100,
            SuperCrownideaMobile = 100,
            SuperCrownkeywordPC = 100,
            SuperCrownkeywordMobile = 100,
            #endregion
        }

        private System.Collections.Concurrent.ConcurrentDictionary<string, bool> uploadType = new ConcurrentDictionary<string, bool>();

        #region 属性更改通知
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised by the Process and State setters only after their value has changed. Handlers run
        /// on whichever thread set the property.
        /// </summary>
        protected virtual void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        public void Dispose()
        {

        }
    }

}
