/*
 * Downloads one account's data (plans, groups, ideas, keywords and the other categories) from the
 * server into the local SQLite database, reporting progress through bindable properties and a list
 * of TransferData status lines. DoTransfer starts a BackgroundWorker whose DoWork launches
 * ProducerThread, which gets a server task id, waits out the server queue, reads per-category
 * totals, clears the local rows being replaced and then pages through the file list, queueing each
 * new file URL. DoWork hands every queued file to CustomerThread on its own task, which downloads,
 * unzips and saves it. All threads share threadFailedCount: any non-zero value makes every stage
 * stop, and StopTransfer raises it to cancel. When DoWork returns, the completion handler cleans
 * up, starts the next transfer and sets the final State.
 */
using Caliburn.Micro;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using Melrorix.MyControl;
using Melrorix.Present;
using Melrorix.Windows.MyClass.TransferLogic.Interfaces;
using Melrorix.Windows.MyClass.TransferLogic.Models;
using Melrorix.Windows.Trace;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using TraceFramework;
using IOPath = System.IO.Path;
using IOFile = System.IO.File;

namespace Melrorix.Windows.MyClass.TransferLogic.Implements
{
    /// <summary>
    /// One instance runs one download. Counters, Total, threadFailedCount and the file queue start
    /// at zero only when the instance is built, and nothing in the class resets them.
    /// </summary>
    public class DownloadTransferImpl : ITransfer, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Ends the DoWork dispatch loop once the queue is also empty. ProducerThread sets it when
        /// paging ends or any step fails, and StopTransfer sets it on a cancel.
        /// </summary>
        private bool isdown = false;
        /// <summary>
        /// Filled by CancelTask in StopTransfer. When it is true, the completion handler keeps the
        /// temp folder instead of deleting it.
        /// </summary>
        private bool iscancel = false;
        /// <summary>
        /// Set only by a cancel during the download phase, which starts the next transfer itself.
        /// The completion handler then skips its own StartNextTransferCallback call.
        /// </summary>
        private bool isManualCancel = false;
        private DownLoadInfoEventArgs downargs { get; set; }
        /// <summary>
        /// Selects the local account database. It is built in the constructor from the ad type and
        /// account ID and passed to every delete and save.
        /// </summary>
        private DBKey dbKey { get; set; }

        object locker = new object();
        /// <summary>
        /// Filled by ProducerThread and drained by the DoWork loop. Each item is one file to
        /// download, unzip and save.
        /// </summary>
        private ConcurrentQueue<SGmodel> taskQueue = new ConcurrentQueue<SGmodel>();

        /// <summary>
        /// Every consumer task started by DoWork, awaited together before the summary is written.
        /// </summary>
        private List<Task> tasks = new List<Task>();
        private BackgroundWorker bgworker;

        /// <summary>
        /// 删除线程中断失败的数量
        /// </summary>
        private int threadFailedCount = 0;
        /// <summary>
        /// Set to 1 when DoWork starts and to 2 by the completion handler or ThreadexceptionCatch.
        /// StopTransfer sends nothing unless it is 1.
        /// </summary>
        private int status = 0; //1为正在下载 2为已经下载/未开始下载 ，即线程未执行某些任务（遇到中断）都算作2
        /// <summary>
        /// Built once in the constructor and sent with every service call, cancel included.
        /// </summary>
        private MyAuthHeader aMyAuthHeader;
        /// <summary>
        /// 线程池下载的限制
        /// </summary>
        private const int threadpoolLimit = 10;
        /// <summary>
        /// 下载下来的包存放路径
        /// </summary>
        private string savepath = IOPath.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalveDor" + "\\temp");
        private ServiceAccountSplitDownload service;
        /// <summary>
        /// Created in DoTransfer. Its Refreshlabel event feeds RefreshProcess, and its
        /// isAccountDown and isInputDown flags hold back plan and style-binding saves in
        /// InsertSqlite.
        /// </summary>
        private AccountDown ac;
        /// <summary>
        /// 创建下载任务时表示服务器繁忙
        /// </summary>
        private int waitcount = 0;
        /// <summary>
        /// 安装文件描述
        /// </summary>
        private int labelLocation = 0;

        /// <summary>
        /// Times the whole DoWork run. The elapsed time is logged only when nothing failed.
        /// </summary>
        private Stopwatch watcher = new Stopwatch();

        /// <summary>
        /// Each *count field holds what has been saved so far, and each *total field holds what the
        /// server reported in ProducerThread. The summary's Fail figures are total minus count.
        /// </summary>
        private int plancount = 0;
        private int plantotal = 0;
        private int groupcount = 0;
        private int grouptotal = 0;
        private int ideacount = 0;
        private int ideatotal = 0;
        private int inputcount = 0;
        private int inputtotal = 0;
        private int inputbindcount = 0;
        private int inputbindtotal = 0;
        private int cpccount = 0;
        private int cpctotal = 0;
        ///pc和移动的计数器
        private int crown_PC = 0;
        private int crown_PC_total = 0;
        private int crown_Mobile = 0;
        private int crown_mobile_total = 0;
       
        ///超级皇冠计数器
        private int pc_crown_idea = 0;
        private int pc_crown_idea_total = 0;
        private int mobile_crown_idea = 0;
        private int mobile_crown_idea_total = 0;
        private int pc_crown_keyword = 0;
        private int pc_crown_keyword_total = 0;
        private int mobile_crown_keyword = 0;
        private int mobile_crown_keyword_total = 0;

        //皇冠通用词计数
        private int pc_crown_common_keyword = 0;
        private int pc_crown_common_keyword_total = 0;
        private int mobile_crown_common_keyword = 0;
        private int mobile_crown_common_keyword_total = 0;

        //皇冠关键词列表计数
        private int pc_crownlistcount = 0;
        private int pc_crownlist_total = 0;
        private int mobile_crownlistcount = 0;
        private int mobile_crownlist_total = 0;

        private int _process = 0;
        public MAccountState AccountState { get; set; }
        public MelrorixEnum.TransferType TransferType { get; set; }
        public string AccountName { get; set; }
        public string Useruuid { get; set; }
        /// <summary>
        /// Sum of the totals of every requested category, added with += in ProducerThread. It is
        /// the denominator for ProgressValue and for each status line snapshot.
        /// </summary>
        public int Total { get; set; }
        /// <summary>
        /// Raises PropertyChanged only on a real change. It holds the items saved so far on top of
        /// the 1 set once the task id and material count are known; every increment happens under
        /// countObject.
        /// </summary>
        public int Process
        {
            get { return _process; }
            set
            {
                if (value != _process)
                {
                    _process = value;
                    NotifyPropertyChanged("Process");
                }
            }
        }
        public int ProgressValue
        {
            get
            {
                if (Total == 0) return 0;
                // Integer percentage, clamped at 100. Example: Process 37 and Total 200 give 3700
                // / 200 = 18; Process 250 gives 125, which is reported as 100. The setter discards
                // whatever is assigned.
                int value = Process * 100 / Total;
                return value > 100 ? 100 : value;
            }
            set { }
        }
        private MelrorixEnum.TransferState _state;
        /// <summary>
        /// A real change runs RefreshShowCountCallback first and then raises PropertyChanged;
        /// assigning the current value does neither. Producer failures only add Failed status
        /// lines, so the Failed state itself comes from the completion handler.
        /// </summary>
        public MelrorixEnum.TransferState State
        {
            get { return _state; }
            set
            {
                if (value != _state)
                {
                    if (_state == MelrorixEnum.TransferState.Failed || _state == MelrorixEnum.TransferState.Transfered)     // 传输失败、完成，不能再更改状态
                    {
                        return;
                    }
                    _state = value;
                    if (RefreshShowCountCallback != null)
                    {
                        RefreshShowCountCallback();
                    }
                    NotifyPropertyChanged("State");
                }
            }
        }
        public string Result { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime? BeginTime { get; set; }
        public DateTime? EndTime { get; set; }
        /// <summary>
        /// Status lines shown for this transfer, matched by their Type string. AddTransferData
        /// creates the list on first use.
        /// </summary>
        public List<TransferData> TransferDatas { get; set; }
        public MyControlDelegate.DisplayHandler RefreshShowCountCallback { get; set; }
        /// <summary>
        /// Called from StopTransfer on a download-phase cancel, and otherwise from the completion
        /// handler.
        /// </summary>
        public TransferTypeDelegate StartNextTransferCallback { get; set; }

        public DownLoadInfoEventArgs DownLoadInfoEventArgs { get; set; }

        /// <summary>
        /// Both maps are loaded from the local database before the old rows are deleted, then
        /// handed to SaveCPC and SaveIdea.
        /// </summary>
        private Dictionary<long, int> keywordClickValueDic = new Dictionary<long, int>();     // 关键词ID - URL转化数
        private Dictionary<long, int> ideaClickValueDic = new Dictionary<long, int>();     // 创意ID - URL转化数

        /// <summary>
        /// Single-count templates: {0} is the saved count and {1} the total.
        /// </summary>
        string lbl_plan_text = "保存推广计划 数量:  {0}/{1}";
        string lbl_group_text = "保存推广组  数量:  {0}/{1}";
        string lbl_idea_text = "保存创意  数量:  {0}/{1}";
        string lbl_input_text = "保存高级样式  数量:  {0}/{1}";
        string lbl_inputbind_text = "保存高级样式绑定  数量:  {0}/{1}";
        string lbl_keyword_text = "保存关键词  数量:  {0}/{1}";
        /// <summary>
        /// Two-platform templates: {0} and {1} are the PC and mobile saved counts, and {2} and {3}
        /// are their totals. For example, the arguments 3, 1, 10, 4 read as PC 3/10 and mobile 1/4.
        /// </summary>
        string lbl_crown_text = "保存皇冠样式 数量 : 计算机: {0}/{2}, 移动:  {1}/{3}";
        string lbl_crownIdea_text = "保存超级皇冠创意 数量:  计算机:  {0}/{2}, 移动:  {1}/{3}";
        string lbl_crown_Keyword_text = "保存超级皇冠关键词 数量: 计算机: {0}/{2}, 移动: {1}/{3} ";
        string lbl_crown_commonKeyword_text = "保存皇冠通用词 数量: 计算机: {0}/{2}, 移动: {1}/{3}";
        string lbl_crownList_text = "保存皇冠列表 数量: 计算机: {0}/{2}, 移动: {1}/{3}";

        /// <summary>
        /// 回溯fid
        /// </summary>
        private string fileid = "";
        /// <summary>
        /// Only stores state and builds the header and the service client. Nothing talks to the
        /// server until DoTransfer.
        /// </summary>
        public DownloadTransferImpl(MAccountState accountState, DownLoadInfoEventArgs args)
        {
            AccountState = accountState;
            DownLoadInfoEventArgs = args;
            TransferType = MelrorixEnum.TransferType.Download;
            AccountName = args.User.Name;
            Useruuid = args.User.Useruuid;
            CreateTime = DateTime.Now;
            dbKey = new DBKey
            {
                Type = DBType.Account,
                AdType = AccountState.AdType,
                Key = args.User.AccountID.ToString()
            };
            downargs = args;
            #region 获取登录用户相关参数，用于构造Header
            // The auth header is built from the logged-in user found by account ID, together with
            // the account's ad type.
            MUser user = BUser.GetUserByAccountId(accountState.AccountID);
            aMyAuthHeader = new MyAuthHeader(BUser.LoginUserDicsGet(user), accountState.AdType);
            service = new RENNOTIA.API.Melrorix.Servers.ServiceAccountSplitDownload();
            #endregion
        }

        /// <summary>
        /// Returns at once. The work runs in bgworker_DoWork on a worker thread, followed by
        /// bgworker_RunWorkerCompleted. A failure while wiring this up is only logged, so State
        /// stays as it was.
        /// </summary>
        public void DoTransfer()
        {
            try
            {
                bgworker = new BackgroundWorker();           
                // ac must exist before the worker starts, because consumer threads call its Save
                // methods and its progress event has to be attached before the first save.
                ac = new AccountDown(downargs); //包含所有保存数据库的接口
                ac.Refreshlabel += RefreshProcess;
                bgworker.WorkerSupportsCancellation = true;
                bgworker.DoWork += new DoWorkEventHandler(bgworker_DoWork);
                bgworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgworker_RunWorkerCompleted);
                bgworker.RunWorkerAsync();

            }
            catch (Exception ex)
            {
                MyLog.TimeLog.Print.Error("启动时出错" + ex.ToString());
            }
        }

        /// <summary>
        /// Returns false only when waitcount is -1, the short window after the queue wait ends.
        /// Outside a running download (status not 1) it returns true without acting. Otherwise it
        /// sends CancelTask and raises threadFailedCount, which stops the wait loop, the producer
        /// and every consumer, and it sets isdown so the dispatch loop ends.
        /// </summary>
        public bool StopTransfer()
        {
            if (waitcount == -1) //无需取消
            {
                return false;
            }
            else if (status == 1) //正在下载 该判断必须存在 防止在下载文件中取消 下载任务不会真正取消导致任务异常等问题
            {
                // A positive waitcount means the producer is still polling the server queue. That
                // loop sees the raised failure count at the top of its next round and returns.
                if (waitcount > 0) //在排队中取消
                {
                    if (!string.IsNullOrEmpty(fileid))
                    {
                        // Up to three tries. Only a WebException leads to another try; a success
                        // or any other error ends the loop after that try.
                        for (int attempt = 0; attempt < 3; attempt++)
                        {
                            try
                            {
                                service.CancelTask(aMyAuthHeader, fileid, ref iscancel);
                                MyLog.APIMelrorix.Print.Error("取消任务已发送,结果" + iscancel.ToString());
                            }
                            catch (WebException web)
                            {
                                MyLog.APIMelrorix.Print.Error(web.ToString());
                                continue;
                            }
                            catch (Exception ex)
                            {
                                MyLog.APIMelrorix.Print.Error(ex.ToString());
                            }
                            break;
                        }
                    }
                    // A cancel counts as a failure, so the completion handler ends with State
                    // Failed and skips the success summary.
                    Interlocked.Increment(ref threadFailedCount);
                    isdown = true;
                    return true;
                }
                else //在下载包时取消
                {
                    if (!string.IsNullOrEmpty(fileid))
                    {
                        for (int attempt = 0; attempt < 3; attempt++)
                        {
                            try
                            {
                                service.CancelTask(aMyAuthHeader, fileid, ref iscancel);
                                MyLog.APIMelrorix.Print.Error("取消任务已发送,结果" + iscancel.ToString());
                            }
                            catch (WebException web)
                            {
                                MyLog.APIMelrorix.Print.Error(web.ToString());
                                continue;
                            }
                            catch (Exception ex)
                            {
                                MyLog.APIMelrorix.Print.Error(ex.ToString());
                            }
                            break;
                        }
                    }
                    Interlocked.Increment(ref threadFailedCount);
                    isdown = true;
                    // Marks the cancel as manual so the completion handler does not start the next
                    // transfer a second time.
                    isManualCancel = true;
                    // The next transfer starts right away, without waiting for running consumers
                    // to notice the failure and finish.
                    if (StartNextTransferCallback != null)
                    {
                        StartNextTransferCallback(TransferType);
                    }
                    return true;
                }
            }
            // status is not 1, meaning the run has not begun or has already ended, so nothing is
            // sent.
            return true;
        }

        /// <summary>
        /// 后台线程，用于通知包下载成功后的后台解析
        /// </summary>
        private void bgworker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker thread and blocks until the producer is done and every
            // consumer task has ended.
            BeginTime = DateTime.Now;
            State = MelrorixEnum.TransferState.Transfering;

            watcher.Reset();
            watcher.Start();

            TraceUtil.TracePerformanceStart("DownloadALL");

            //账户新建任务时  清空全局数据 考虑任务列表的其他情况
            AccountDown.groupDic.Clear();
            // groupDic, planDic and inputDic are static members of AccountDown. They are cleared
            // here, on completion and in ThreadexceptionCatch so that entries from another run do
            // not carry over.
            AccountDown.planDic.Clear();
            AccountDown.inputDic.Clear();
            // From this point StopTransfer may send a cancel.
            status = 1;
            // Exceptions thrown by consumer tasks are routed through this delegate to
            // ThreadexceptionCatch.
            Thread_Exception exceptioncatch = new Thread_Exception(ThreadexceptionCatch);
            // 设置线程池可以同时下载的线程数量 因为需要保证数据的一致性 故不需要线程数量设置过多 在获取与状态对象绑定的线程安全数据时不需要用lock保证线程安全 且保证数据库id对应正确
            ThreadPool.SetMaxThreads(threadpoolLimit, threadpoolLimit);
            int availableWorkerThreads, availableAsyncIOThreads;
            ThreadPool.GetAvailableThreads(out availableWorkerThreads, out availableAsyncIOThreads);
            MyLog.APIMelrorix.Print.Info("下载前线程池可用线程数" + availableWorkerThreads.ToString() + ":" + availableAsyncIOThreads.ToString());
            try
            {
                //1.1 启动生产者线程 获取文件列表 下载账户所经过的步骤必须按照顺序进行，1.生成文件-2获取任务排队等待时间-3获取任务物料总量
                Task.Factory.StartNew(ProducerThread);
                // Runs until the producer marks the listing done and every queued file has been
                // handed out. With an empty queue it waits 5 seconds before looking again. Each
                // file gets its own task on a thread of its own: the download of a file waits on
                // pool threads under Mono, and the pool capped above ran out with every thread
                // blocked in one.
                while (!isdown || taskQueue.Count > 0)
                {
                    //Task数量控制
                    SGmodel model = null;
                    // TryDequeue leaves model null when the queue is empty, which leads to the
                    // 5-second sleep below.
                    taskQueue.TryDequeue(out model);
                    if (model != null)
                    {
                        Task task = Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                var begin = DateTime.Now;
                                //2.1 启动消费者线程
                                CustomerThread(model);
                                var end = DateTime.Now;
                                string i = string.Format("{0} DownloadCustomerThread {1} end cost: {2}秒, Key:{3}", DateTime.Now, Thread.CurrentThread.ManagedThreadId, (end - begin).TotalSeconds, dbKey.Key);
                                MyLog.Windows.Print.Info(i);

                            }
                            catch (System.Exception ex)
                            {
                                // CustomerThread throws only after raising threadFailedCount to 1,
                                // so its failure reaches ThreadexceptionCatch. An exception in
                                // this body while the count is still 0 is swallowed.
                                if (threadFailedCount >= 1)
                                {
                                    exceptioncatch.Invoke(ex);
                                }
                            }
                        }, TaskCreationOptions.LongRunning);
                        // Only this thread adds to tasks, so the list is not shared while it
                        // grows.
                        tasks.Add(task);
                    }
                    else
                    {
                        Thread.Sleep(5000);
                    }
                }
                // Waits for every consumer, including those that returned early after a failure.
                // No exception surfaces here, because each task body catches its own.
                Task.WaitAll(tasks.ToArray());
                // Skipped when anything failed or was cancelled, which leaves the labels and
                // Process where they stopped.
                if (threadFailedCount <= 0)
                {
                    #region 确保下载成功后Label显示和Progress进度是满的
                    // Process jumps to Total so the bar reads 100% even when saves reported fewer
                    // items than the server totals.
                    Process = Total;
                    // isNew false only rewrites lines added earlier, so categories that were not
                    // requested never get a line here.
                    AddTransferData("lbl_plan", string.Format(lbl_plan_text, plancount, plantotal), State, false);
                    AddTransferData("lbl_group", string.Format(lbl_group_text, groupcount, groupcount), State, false);
                    AddTransferData("lbl_idea", string.Format(lbl_idea_text, ideacount, ideacount), State, false);
                    AddTransferData("lbl_input", string.Format(lbl_input_text, inputcount, inputcount), State, false);
                    AddTransferData("lbl_inputbind", string.Format(lbl_inputbind_text, inputbindcount, inputbindcount), State, false);

                    AddTransferData("lbl_crown_commonKeyword", string.Format(lbl_crown_commonKeyword_text, pc_crown_common_keyword, mobile_crown_common_keyword, pc_crown_common_keyword, mobile_crown_common_keyword), State, false);
                    AddTransferData("lbl_crownList", string.Format(lbl_crownList_text, pc_crownlistcount, mobile_crownlistcount, pc_crownlistcount, mobile_crownlistcount), State, false);
                    AddTransferData("lbl_crownIdea", string.Format(lbl_crownIdea_text, pc_crown_idea, mobile_crown_idea, pc_crown_idea, mobile_crown_idea), State, false);
                    AddTransferData("lbl_keyword", string.Format(lbl_keyword_text, cpccount, cpccount), State, false);
                    AddTransferData("lbl_crown_Keyword", string.Format(lbl_crown_Keyword_text, pc_crown_keyword, mobile_crown_keyword, pc_crown_keyword, mobile_crown_keyword), State, false);
                    AddTransferData("lbl_crown", string.Format(lbl_crown_text, crown_PC, crown_Mobile, crown_PC, crown_Mobile),
                        State, false);

                    //添加数据日志记录
                    var item = new OperateResult() { OperateType = "DownloadALL" };
                    item.PlanSuccess = plancount;
                    item.PlanFail = plantotal - plancount;
                    item.GroupSuccess = groupcount;
                    item.GroupFail = grouptotal - groupcount;
                    item.IdeaSuccess = ideacount;
                    item.IdeaFail = ideatotal - ideacount;
                    item.KeywordSuccess = cpccount;
                    item.KeywordFail = cpctotal - cpccount;

                    item.PCExtraideaSuccess = crown_PC;
                    item.PCExtraideaFail = crown_PC_total - crown_PC;
                    item.MobileExtraideaSuccess = crown_Mobile;
                    item.MobileExtraideaFail = crown_mobile_total - crown_Mobile;

                    item.SuperCrownideaSuccess = pc_crown_idea;
                    item.SuperCrownideaFail = pc_crown_idea_total - pc_crown_idea;
                    item.MobileSuperCrownideaSuccess = mobile_crown_idea;
                    item.MobileSuperCrownideaFail = mobile_crown_idea_total - mobile_crown_idea;

                    item.SuperCrownkeywordSuccess = pc_crown_keyword;
                    item.SuperCrownkeywordFail = pc_crown_keyword_total - pc_crown_keyword;
                    item.MobileSuperCrownkeywordSuccess = mobile_crown_keyword;
                    item.MobileSuperCrownkeywordFail = mobile_crown_keyword_total - mobile_crown_keyword;
                    item.PcCrownCommonkeySuccess = pc_crown_common_keyword;
                    item.PcCrownCommonkeyFail = pc_crown_common_keyword_total - pc_crown_common_keyword;
                    item.MobileCrownCommonkeySuccess = mobile_crown_common_keyword;
                    item.MobileCrownCommonkeyFail = mobile_crown_common_keyword_total - mobile_crown_common_keyword;
                    item.PCCrownListSuccess = pc_crownlistcount;
                    item.PCCrownListFail = pc_crownlist_total - pc_crownlistcount;
                    item.MobileCrownListSuccess = mobile_crownlistcount;
                    item.MobileCrownListFail = mobile_crownlist_total - mobile_crownlistcount;
                    TraceUtil.TracePerformanceOver("DownloadALL", TimeTypes.S, item);

                    #endregion
                    watcher.Stop();
                    MyLog.TimeLog.Print.Info("---------------------------------完成账户" + downargs.User.AccountID.ToString() + "下载!本次下载共计花费" + this.watcher.Elapsed.ToString() + "秒------------------------------------");
                }
            }
            catch (Exception f)
            {
                MyLog.DalSqlite.Print.Error(f.ToString());
            }
        }

        /// <summary>
        /// 后台线程运行结束fs
        /// </summary>
        private void bgworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after DoWork returns. From here on StopTransfer no longer sends a cancel.
            status = 2;

            //账户新建任务时  清空全局数据 考虑任务列表的其他情况
            AccountDown.groupDic.Clear();
            AccountDown.planDic.Clear();
            AccountDown.inputDic.Clear();

            // The click-value maps belong to this run only and are emptied with the static maps.
            keywordClickValueDic.Clear();
            ideaClickValueDic.Clear();

            try
            {
                // The temp folder, with the downloaded zips and extracted files, is removed unless
                // CancelTask set iscancel to true. A delete error is only logged.
                if (Directory.Exists(savepath) && iscancel != true)
                {
                    Directory.Delete(savepath, true);
                }
            }
            catch (System.Exception ex)
            {
                MyLog.Windows.Print.Error(ex);
            }

            // 顺便更新下小流量的清单
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Runs in the background without being awaited; its errors are only logged.
                    UpdateConfig.LoadingSmallAccount();
                    UpdateConfig.GetAccountStarLevelLimits();
                    UpdateConfig.LoadColorTagInfos(AccountState);
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Error("保存小流量和用户权限时出错" + ex?.ToString());
                }
            });
            MyLog.TimeLog.Print.Info("结束下载任务:" + DateTime.Now.ToString() + "失败任务数为" + threadFailedCount.ToString());
            // Starts the next transfer unless StopTransfer already did.
            if (!isManualCancel && StartNextTransferCallback!=null)
            {
                StartNextTransferCallback(TransferType); //自动获取下一个需要下载的账户并执行
            }
            EndTime = DateTime.Now;
            // threadFailedCount is 0 only when no step failed and no cancel happened. The
            // closeinfo line is added before State becomes Transfered, after which State can no
            // longer change.
            if (this.threadFailedCount == 0)
            {
                AddTransferData("closeinfo", "账户信息下载完毕", MelrorixEnum.TransferState.Transfered, true);
                State = MelrorixEnum.TransferState.Transfered;
            }
            else
            {
                State = MelrorixEnum.TransferState.Failed;
            }
        }

        #region 线程委托和消费者生产者模式
        ///牵扯到变量的地方，一定要立即返回，否则牵扯到变量的动作和输入的判断会有出入
        /// <summary>
        /// 委托类型
        /// </summary>
        private delegate void Thread_Exception(System.Exception ex);
        #endregion

        #region 生产者线程 下载账户2
        /// <summary>
        /// 生产者线程   获取文件列表
        /// </summary>
        private void ProducerThread()
        {
            // Runs on a task started by DoWork. The steps run strictly in order: task id, queue
            // wait, material totals, local cleanup, status lines, then file-list paging. hashSet
            // holds URLs already queued and errorHashSet holds fid=null URLs already logged; both
            // persist across every page.
            HashSet<string> hashSet = new HashSet<string>();
            HashSet<string> errorHashSet = new HashSet<string>();
            string result = "";                    //获取文件列表的结果 需要清空
            Stopwatch producerwatch = new Stopwatch();  //生产者消耗时间
            // Passed by ref to GetFilelist, which updates it. After each parsed page, isdown is
            // set from whether it is non-zero.
            int ssize = 0;     //下次获取应的起始位置
            ///1.1线程异常记录
            MyResHeader reshead = null;
            Exception exception = null;
            int attempt = 0;

            MyLog.TimeLog.Print.Info("开始执行联网操作");
            producerwatch.Start();
            // The folder must exist before fid.txt is written and before any consumer writes a
            // file.
            if (!Directory.Exists(savepath))
            {
                Directory.CreateDirectory(savepath);
            }
            ///1.2获取任务的fid
            while (attempt < 3)
            {
                try
                {
                    exception = null;
                    // The server returns the new task id in fileid, which every later call and any
                    // cancel use.
                    reshead = service.GetAccountFileId(aMyAuthHeader, downargs.Ids.ToArray(), downargs.DataType, ref fileid);
                }
                catch (WebException ex)
                {
                    exception = new Exception("网络连接异常，请检查网络连接后重试!");
                    MyLog.APIMelrorix.Print.Error("创建FId" + ex.Status.ToString() + ex.Message);
                    attempt++;
                    continue;
                }
                catch (Exception ex)
                {
                    exception = new Exception("下载物料失败,请稍后重试");
                    MyLog.APIMelrorix.Print.Error("创建FId" + ex.ToString());
                }
                break;
            }
            // Transport failure: the download stops after adding two status lines, the second a
            // generic retry message.
            if (exception != null)
            {
                Interlocked.Increment(ref threadFailedCount);
                isdown = true;
                AddTransferData("failed", "发送下载请求:失败  " + exception.Message.ToString(), MelrorixEnum.TransferState.Failed);
                AddTransferData("failed1", "下载物料失败，请稍后重试!", MelrorixEnum.TransferState.Failed);
                return;
            }
            // The server answered but refused; its first failure message is shown in the status
            // line.
            if (reshead.IsFail)
            {
                Interlocked.Increment(ref threadFailedCount);
                AddTransferData("failed", "发送下载请求:失败  " + reshead.failures[0].message, MelrorixEnum.TransferState.Failed);
                AddTransferData("failed1", "下载物料失败，请稍后重试!", MelrorixEnum.TransferState.Failed);
                isdown = true;
                return;
            }
            MyLog.APIMelrorix.Print.Info("当前账户为" + this.AccountState.AccountID + "获取fid完成:" + fileid);
            // fid.txt keeps the task id on disk. A write error is logged and does not stop the
            // download.
            if (!reshead.IsFail && !string.IsNullOrEmpty(fileid))
            {
                try
                {
                    File.WriteAllText(IOPath.Combine(savepath, "fid.txt"), fileid);
                }
                catch (Exception ex)
                {
                    MyLog.Windows.Print.Error("写fid文件时发生异常", ex);
                }
                // First visible progress step, once the server task exists.
                Process = 1;
            }
            producerwatch.Stop();
            MyLog.TimeLog.Print.Info("完成获取fid操作,耗时" + producerwatch.Elapsed.TotalMilliseconds + "毫秒");

            ///1.3获取任务所在服务器的排队人数
            producerwatch.Reset();
            producerwatch.Start();
            attempt = 0;
            while (attempt < 3)
            {
                try
                {
                    exception = null;
                    // waitcount receives the number of tasks ahead of this one on the server.
                    reshead = service.GetWaitCount(aMyAuthHeader, fileid, ref waitcount);
                }
                catch (WebException ex)
                {
                    exception = new Exception("网络连接异常，请检查网络连接后重试!");
                    MyLog.APIMelrorix.Print.Error("服务器交互时失败" + ex.Status.ToString() + ex.Message);
                    attempt++;
                    continue;
                }
                catch (Exception ex)
                {
                    exception = new Exception("下载物料失败,请稍后重试");
                    MyLog.APIMelrorix.Print.Error("获取物料信息失败" + ex.ToString());
                }
                break;
            }
            if (exception != null)
            {
                Interlocked.Increment(ref threadFailedCount);
                isdown = true;
                AddTransferData("failed", "获取排队人数:失败  " + exception.Message.ToString(), MelrorixEnum.TransferState.Failed);
                AddTransferData("failed1", "下载物料失败，请稍后重试!", MelrorixEnum.TransferState.Failed);
                return;
            }
            if (reshead.IsFail)
            {
                Interlocked.Increment(ref threadFailedCount);
                isdown = true;
                AddTransferData("failed", "获取排队人数:失败  服务器连接异常，请重试或联系客服!", MelrorixEnum.TransferState.Failed);
                AddTransferData("failed1", "下载物料失败，请稍后重试!", MelrorixEnum.TransferState.Failed);
                return;
            }
            MyLog.APIMelrorix.Print.Info("获取到当前的排队人数是" + waitcount.ToString());
            if (!reshead.IsFail)
            {
                // A cancel from StopTransfer may already have counted a failure, in which case the
                // producer leaves without a status line.
                if (threadFailedCount > 0)
                {
                    return;
                }
                // The first count is kept as the denominator of the queue text, so a first count
                // of 8 gives (8/8). Result is not updated while polling.
                int maxWaitingCount = waitcount;
                if (waitcount > 0)
                {
                    Result = string.Format("排队中({0}/{1})", waitcount, maxWaitingCount);
                    State = MelrorixEnum.TransferState.Waiting;
                    // Polls every 5 seconds until the server reports 0 or a check fails. A failure
                    // counted elsewhere, such as a cancel, makes it return at the top of the next
                    // round.
                    while (true)
                    {
                        if (threadFailedCount > 0)
                        {
                            return;
                        }
                        // Up to three tries per round; only a WebException leads to another try.
                        for (int flagstate = 0; flagstate < 3; flagstate++)
                        {
                            try
                            {
                                exception = null;
                                reshead = service.GetWaitCount(aMyAuthHeader, fileid, ref waitcount);
                            }
                            catch (WebException ex)
                            {
                                exception = new Exception("网络连接异常，请检查网络连接后重试!");
                                MyLog.APIMelrorix.Print.Error("服务器交互时失败" + ex.Status.ToString() + ex.Message);
                                continue;
                            }
                            catch (Exception ex)
                            {
                                exception = new Exception("下载物料失败,请稍后重试");
                                MyLog.APIMelrorix.Print.Error("获取物料信息失败" + ex.ToString());
                            }
                            break;
                        }
                        // A failed round ends the wait with waitcount 0. Because exception or
                        // IsFail is still set, the checks after the loop report it.
                        if (exception != null || reshead.IsFail)
                        {
                            waitcount = 0;
                            break;
                        }
                        // An empty queue ends the wait. The value -1 makes StopTransfer return
                        // false until waitcount is reset to 0 below.
                        if (waitcount == 0)
                        {
                            waitcount = -1;
                            break;
                        }
                        Thread.Sleep(5000);
                    }
                    //当排队为0后 需要将状态切换为下载中
                }
            }
            if (exception != null)
            {
                Interlocked.Increment(ref threadFailedCount); //全局变量 账户下载失败后,list.Remove(ManualResetEvent) bgwork.complete
                isdown = true;
                AddTransferData("failed", "获取排队人数:失败  " + exception.Message.ToString(), MelrorixEnum.TransferState.Failed);
                AddTransferData("failed1", "下载物料失败，请稍后重试!", MelrorixEnum.TransferState.Failed);
                return;
            }
            if (reshead.IsFail)
            {
                Interlocked.Increment(ref threadFailedCount);
                isdown = true;
                AddTransferData("failed", "获取排队人数:失败  服务器连接异常，请重试或联系客服!", MelrorixEnum.TransferState.Failed);
                AddTransferData("failed1", "下载物料失败，请稍后重试!", MelrorixEnum.TransferState.Failed);
                return;
            }
            MyLog.APIMelrorix.Print.Info("获取到当前的排队人数是" + waitcount.ToString());
            // Reset to 0 so that StopTransfer treats everything from here as the download phase.
            waitcount = 0;
            producerwatch.Stop();
            MyLog.TimeLog.Print.Info("完成获取排队操作,耗时" + producerwatch.Elapsed.TotalMilliseconds + "毫秒");

            ///1.4获取任务物料总量
            State = MelrorixEnum.TransferState.Transfering;

            producerwatch.Reset();
            producerwatch.Start();
            string metrialcount = "";
            attempt = 0;
            while (attempt < 3)
            {
                try
                {
                    exception = null;
                    // Asks for the item counts of the same IDs and data types that were sent when
                    // the task was created.
                    reshead = service.GetMetrialCount(aMyAuthHeader, downargs.DataType, downargs.Ids.ToArray(), ref metrialcount);
                }
                catch (WebException ex)
                {
                    exception = new Exception("网络连接异常，请检查网络连接后重试!");
                    MyLog.APIMelrorix.Print.Error("服务器交互时失败" + ex.Status.ToString() + ex.Message);
                    attempt++;
                    continue;
                }
                catch (Exception ex)
                {
                    exception = new Exception("下载物料失败,请稍后重试");
                    MyLog.APIMelrorix.Print.Error("获取物料总量失败" + ex.ToString());
                }
                break;
            }
            if (exception != null)
            {
                Interlocked.Increment(ref threadFailedCount);
                isdown = true;
                AddTransferData("failed", "获取物料总量 : 失败  " + exception.Message.ToString(), MelrorixEnum.TransferState.Failed, true);
                AddTransferData("failed1", "下载物料失败，请稍后重试!", MelrorixEnum.TransferState.Failed);
                return;
            }
            if (reshead.IsFail)
            {
                Interlocked.Increment(ref threadFailedCount);
                isdown = true;
                AddTransferData("failed", "获取物料总量 : 失败 服务器连接异常，请重试或联系客服!", MelrorixEnum.TransferState.Failed);
                AddTransferData("failed1", "下载物料失败，请稍后重试!", MelrorixEnum.TransferState.Failed);
                return;
            }
            MyLog.TimeLog.Print.Info("完成获取物料操作,耗时" + producerwatch.Elapsed.TotalMilliseconds + "毫秒");
            // Process is set to 1 again, not incremented.
            Process = 1;
            ///1.4.1在当前获取文件列表过程中  所有可能的异常均记录到 threadfilecount中 由于设置了限制100个文件 故对其他线程或者数据库插入异常或者 格式异常不做考虑 只考虑网络配置 文件获取不完整问题
            if (!reshead.IsFail && !string.IsNullOrEmpty(metrialcount))
            {
                // Example: {"PLAN":2,"GROUP":5,"IDEA":40} with only ideas requested gives Total 2
                // + 5 + 40 = 47; keys for categories that were not requested are not read. An
                // absent key yields null, which Convert.ToInt32 turns into 0.
                JContainer pj = JObject.Parse(metrialcount);
                grouptotal = Convert.ToInt32(pj["GROUP"]);
                plantotal = Convert.ToInt32(pj["PLAN"]);
                Total += grouptotal + plantotal;
                if (downargs.DataType.IsIdeaDown)      // 如果获取创意
                {
                    ideatotal = Convert.ToInt32(pj["IDEA"]);
                    Total += ideatotal;
                }
                if (downargs.DataType.IsInputStyleDown)    // 如果获取样板
                {
                    inputtotal = Convert.ToInt32(pj["INPUT_STYLE"]);
                    Total += inputtotal;
                    inputbindtotal = Convert.ToInt32(pj["INPUT_GROUP"]);     //输入绑定
                    Total += inputbindtotal;
                }
                if (downargs.DataType.IsKwdDown)    // 如果获取关键词
                {
                    cpctotal = Convert.ToInt32(pj["CPC"]);
                    Total += cpctotal;
                }
                if (downargs.DataType.IsExtraideaDown)    // 如果获取皇冠
                {
                    crown_PC_total = Convert.ToInt32(pj["CROWN_PC"]);
                    crown_mobile_total = Convert.ToInt32(pj["CROWN_MOBILE"]);
                    Total += crown_PC_total + crown_mobile_total;
                }
                if (downargs.DataType.IsSuperCrownDown)    // 如果获取超级皇冠
                {
                    pc_crown_idea_total = Convert.ToInt32(pj["SUPERCROWN_STYLE_PC"]);
                    mobile_crown_idea_total = Convert.ToInt32(pj["SUPERCROWN_STYLE_MOBILE"]);
                    pc_crown_keyword_total = Convert.ToInt32(pj["SUPERCROWN_KEY_PC"]);
                    mobile_crown_keyword_total = Convert.ToInt32(pj["SUPERCROWN_KEY_MOBILE"]);
                    Total += pc_crown_idea_total + mobile_crown_idea_total + pc_crown_keyword_total + mobile_crown_keyword_total;
                }

                if (downargs.DataType.IsCrownCommonKeyDown)    // 如果获取皇冠创意通用词
                {
                    pc_crown_common_keyword_total = Convert.ToInt32(pj["CROWNCOMMON_PC"]);
                    mobile_crown_common_keyword_total = Convert.ToInt32(pj["CROWNCOMMON_MOBILE"]);
                    Total += pc_crown_common_keyword_total + mobile_crown_common_keyword_total;
                }

                if (downargs.DataType.IsCrownListDown)    // 如果获取皇冠关键词列表   
                {
                    pc_crownlist_total = Convert.ToInt32(pj["CROWNLIST_PC"]);
                    mobile_crownlist_total = Convert.ToInt32(pj["CROWNLIST_MOBILE"]);
                    Total += pc_crownlist_total + mobile_crownlist_total;
                }
                //记录埋点日志，明确获取的总量
                TraceMetrialCount();
            }
            else
            {
                // Reached when the material count came back empty.
                Interlocked.Increment(ref threadFailedCount);
                AddTransferData("failed", "获取物料总量：失败 服务器连接异常，请重试或联系客服!", MelrorixEnum.TransferState.Failed);
                AddTransferData("failed1", "下载物料失败，请稍后重试!", MelrorixEnum.TransferState.Failed);
                Interlocked.Increment(ref threadFailedCount);
                isdown = true;
                return;
            }
            producerwatch.Stop();
            MyLog.TimeLog.Print.Info("完成获取排队操作,耗时" + producerwatch.Elapsed.TotalMilliseconds + "毫秒");

            #region 插入数据之前的清理工作
            producerwatch.Reset();
            producerwatch.Start();

            // 获取URL转化数
            try
            {
                // The URL conversion values of existing keywords and ideas are read before the
                // local rows are deleted below, so the saves can carry them over. ToDictionary
                // throws on a duplicate ID; the error is logged and the maps keep their previous
                // contents.
                var keywordClickValues = BKeyWord.GetAllClickValues(dbKey, new EKeyWord[] { EKeyWord.CpcId, EKeyWord.ClickValue });
                keywordClickValueDic = keywordClickValues.ToDictionary(cv => cv.CpcId, cv => cv.ClickValue);     // 关键词ID - URL转化数

                var ideaClickValues = BIdea.GetAllClickValues(dbKey, new EIdea[] { EIdea.IdeaID, EIdea.ClickValue });
                ideaClickValueDic = ideaClickValues.ToDictionary(cv => cv.IdeaID, cv => cv.ClickValue);     // 创意ID - URL转化数
            }
            catch (Exception e)
            {
                MyLog.DalSqlite.Print.Error("加载URL转化数据异常：",e);
            }

            // Full replace: the whole account database is deleted and every UUID pool is cleared.
            // Otherwise only the rows of the requested plans are removed.
            if (downargs.IsDeleteAccount)    //通过状态判断 下载账户 删除原有数据
            {
                ///清除账户内原有数据
                bool success = ManagerConnection.DeleteDataBase(dbKey);
                // Each value of UUIDGeneratorType has its pool cleared for this account key.
                foreach (MelrorixEnum.UUIDGeneratorType item in Enum.GetValues(typeof(MelrorixEnum.UUIDGeneratorType)))
                {
                    UUIDGenerator.ClearUUIDPool(dbKey, item);
                }
                if (success)
                {
                    AddTransferData("lbl_deleteDB", "删除历史数据: 成功", State, true);
                }
                else
                {
                    // The database could not be deleted, so the run stops before anything is
                    // downloaded.
                    AddTransferData("lbl_deleteDB", "删除历史数据: 失败 文件可能被其他程序打开", MelrorixEnum.TransferState.Failed, true);
                    Interlocked.Increment(ref threadFailedCount);
                    isdown = true;
                    return;
                }
            }
            else
            {
                // With no plan IDs there is nothing to replace, so the run fails without adding a
                // status line.
                if (downargs.Ids.Count == 0)   //不存在的情况
                {
                    Interlocked.Increment(ref threadFailedCount);
                    isdown = true;
                    MyLog.DalSqlite.Print.Error("未传入计划ID");
                    return;
                }
                try
                {
                    // The IDs are passed as strings to each DeleteByCpcPlanId call. Keywords and
                    // ideas are removed before groups, and groups before plans.
                    var ids = downargs.Ids.Select(m => m.ToString()).ToList();
                    if (ids.Count > 0)
                    {
                        string[] id = ids.ToArray();
                        BKeyWord.DeleteByCpcPlanId(dbKey, id);
                        BIdea.DeleteByCpcPlanId(dbKey, id);
                        /// 添加对新创意的数据库的清理
                        BShadowIdea.DeleteByCpcPlanId(dbKey, id);

                        BExtraidea.DeleteByCpcPlanId(dbKey, id);
                        BGroup.DeleteByCpcPlanId(dbKey, id);
                        BPlan.DeleteByCpcPlanId(dbKey, id);
                        // 对影子关键词也执行清理
                        BExtraShadowIdea.DeleteByCpcPlanId(dbKey, id);
                        //超级皇冠
                        BSuperCrownidea.DeleteByCpcPlanId(dbKey, id);
                        BMobileSuperCrownidea.DeleteByCpcPlanId(dbKey, id);
                        BCrownCommonKey.DeleteByCpcPlanId(dbKey, id);//皇冠通用词
                        BMobileCrownCommonKey.DeleteByCpcPlanId(dbKey, id);//皇冠通用词
                        BCrownList.DeleteByCpcPlanId(dbKey, id);//皇冠列表
                        BSuperCrownkeyword.DeleteByCpcPlanId(dbKey, id);
                        BMobileSuperCrownkeyword.DeleteByCpcPlanId(dbKey, id);
                    }
                }
                catch (Exception)
                {
                    // The failure is recorded and isdown set before rethrowing, so the dispatch
                    // loop can still end; the exception ends the producer task.
                    Interlocked.Increment(ref threadFailedCount);
                    isdown = true;
                    throw new Exception("清除本地数据时出错!");
                }
            }
            producerwatch.Stop();
            MyLog.TimeLog.Print.Info("完成数据库清理工作,耗时" + producerwatch.Elapsed.TotalMilliseconds + "毫秒");
            #endregion

            #region 动态标签追加
            producerwatch.Reset();
            producerwatch.Start();
            // Status lines are created here with isNew true and zero counts, and later progress
            // updates find them by Type. Plans and groups always get a line; the other categories
            // only get one when requested.
            AddTransferData("lbl_plan", string.Format(lbl_plan_text, 0, plantotal), State, true);
            AddTransferData("lbl_group", string.Format(lbl_group_text, 0, grouptotal), State, true);
            if (downargs.DataType.IsIdeaDown)    // 如果获取创意
            {
                AddTransferData("lbl_idea", string.Format(lbl_idea_text, 0, ideatotal), State, true);
            }
            if (downargs.DataType.IsKwdDown)    // 如果获取关键词   
            {
                AddTransferData("lbl_keyword", string.Format(lbl_keyword_text, 0, cpctotal), State, true);
            }
            if (downargs.DataType.IsInputStyleDown)    // 如果获取样板   
            {
                AddTransferData("lbl_input", string.Format(lbl_input_text, 0, inputtotal), State, true);
                AddTransferData("lbl_inputbind", string.Format(lbl_inputbind_text, 0, inputbindtotal), State, true);
            }
            if (downargs.DataType.IsExtraideaDown)    // 如果获取皇冠   
            {
                AddTransferData("lbl_crown", string.Format(lbl_crown_text, 0, 0, crown_PC_total, crown_mobile_total),
                    State, true);
            }
            if (downargs.DataType.IsSuperCrownDown)    // 如果获取超级皇冠   
            {
                AddTransferData("lbl_crownIdea", string.Format(lbl_crownIdea_text, 0, 0, pc_crown_idea_total, mobile_crown_idea_total), State, true);
                AddTransferData("lbl_crown_Keyword", string.Format(lbl_crown_Keyword_text, 0, 0, pc_crown_keyword_total, mobile_crown_keyword_total), State, true);
            }
            if (downargs.DataType.IsCrownCommonKeyDown)    // 如果获取皇冠通用词   
            {
                AddTransferData("lbl_crown_commonKeyword", string.Format(lbl_crown_commonKeyword_text, 0, 0, pc_crown_common_keyword_total, mobile_crown_common_keyword_total), State, true);
            }
            if (downargs.DataType.IsCrownListDown)    // 如果获取皇冠列表   
            {
                AddTransferData("lbl_crownList", string.Format(lbl_crownList_text, 0, 0, pc_crownlist_total, mobile_crownlist_total), State, true);
            }
            #endregion
            producerwatch.Stop();
            MyLog.TimeLog.Print.Info("动态追加label操作,耗时" + producerwatch.Elapsed.TotalMilliseconds + "毫秒");

            producerwatch.Reset();
            producerwatch.Start();
            ///1.5获取文件列表 
            do
            {
                // A cancel or a consumer failure stops the paging.
                if (threadFailedCount > 0)                                  //如果遇到错误则取消线程
                {
                    isdown = true;
                    break;
                }
                Exception ex = null;
                // Up to three tries per page; only a WebException leads to another try.
                for (int index = 0; index < 3; index++) //如包含有3个以上网络异常视为需要取消账户的生成
                {
                    try
                    {
                        ex = null;
                        // result receives the page JSON and ssize the server's position value.
                        reshead = service.GetFilelist(aMyAuthHeader, fileid, ref result, ref ssize);
                    }
                    catch (WebException webEx)
                    {
                        ex = new Exception("网络连接异常，请检查网络连接后重试!");
                        MyLog.APIMelrorix.Print.Error("服务器交互时失败 " + webEx.Status.ToString() + webEx.Message);
                        continue;
                    }
                    catch (Exception error)
                    {
                        ex = error;
                        MyLog.APIMelrorix.Print.Error("获取文件列表失败 " + error.ToString());
                    }
                    break;
                }
                // The page could not be fetched, so the run fails and paging ends.
                if (ex != null)
                {
                    isdown = true;
                    Interlocked.Increment(ref threadFailedCount);
                    if (reshead.failures != null && reshead.failures.Count > 0)
                    {
                        MyLog.APIMelrorix.Print.Error("获取文件列表失败: " + MyJson.SerializeObject(reshead.failures));
                    }
                    AddTransferData("failed", "获取文件列表:失败  " + ex.Message.ToString(), MelrorixEnum.TransferState.Failed);
                    AddTransferData("failed1", "下载物料失败，请稍后重试!", MelrorixEnum.TransferState.Failed);
                    break;
                }
                if (reshead.IsFail)
                {
                    Interlocked.Increment(ref threadFailedCount);
                    if (reshead.failures != null && reshead.failures.Count > 0)
                    {
                        MyLog.APIMelrorix.Print.Error("获取文件列表失败: " + MyJson.SerializeObject(reshead.failures));
                    }
                    AddTransferData("failed", "获取文件列表 : 失败  服务器连接异常，请重试或联系客服!", MelrorixEnum.TransferState.Failed);
                    AddTransferData("failed", "下载物料失败,请稍后重试!", MelrorixEnum.TransferState.Failed);
                    isdown = true;
                    break;
                }
                try
                {
                    // An empty result adds nothing; the loop sleeps and asks again.
                    if (!string.IsNullOrEmpty(result))
                    {
                        JContainer jsondata = JObject.Parse(result);
                        // When materialList is empty, continue jumps straight to the loop
                        // condition and skips the 3-second pause.
                        if (string.IsNullOrEmpty((jsondata["materialList"]).ToString()))
                        {
                            continue;
                        }
                        // Each entry carries a type, a status and an array of file URLs. Every
                        // usable URL becomes one SGmodel with that type and status.
                        JArray materialList = JArray.Parse(jsondata["materialList"].ToString());
                        List<SGmodel> todolist = new List<SGmodel>();
                        foreach (JToken jToken in materialList)
                        {
                            var type = JObject.Parse(jToken.ToString())["type"].ToString();
                            var stutas = JObject.Parse(jToken.ToString())["status"].ToString();

                            var jarray = JArray.Parse(JObject.Parse(jToken.ToString())["fid"].ToString());
                            foreach (JToken item in jarray)
                            {
                                string url = item.ToString();
                                // URLs with fid=null name no file. Each one is logged once and
                                // skipped.
                                if (url.Contains("fid=null"))
                                {
                                    if (!errorHashSet.Contains(url))
                                    {
                                        errorHashSet.Add(url);
                                        MyLog.APIMelrorix.Print.Error("文件列表为空：" + url);
                                    }
                                    continue;
                                }
                                else
                                {
                                    // A URL seen on an earlier page is not queued again, so
                                    // repeated pages do not save a file twice.
                                    if (!hashSet.Contains(url))
                                    {
                                        hashSet.Add(url);
                                        SGmodel sgmodel = new SGmodel();
                                        sgmodel.filetype = Convert.ToInt32(type);
                                        sgmodel.status = Convert.ToInt32(stutas);
                                        sgmodel.url = url;
                                        sgmodel.retrycount = 0;
                                        todolist.Add(sgmodel);
                                    }
                                }

                            }
                        }
                        /// 解决单账户下载繁忙中断后无法获取数据问题
                        foreach (var item in todolist)
                        {
                            // Items are queued only after the whole page has been parsed, so a
                            // parse error queues nothing from that page.
                            taskQueue.Enqueue(item);
                        }
                        lock (locker)
                        {
                            // A zero ssize keeps paging and any other value ends it, after which
                            // DoWork drains whatever is queued.
                            isdown = ssize == 0 ? false : true;
                        }
                    }

                    // Pause between page requests.
                    Thread.Sleep(3000);
                }
                catch (Exception parseError)
                {
                    MyLog.Windows.Print.Error("解析文件列表时失败" + parseError);
                    // Only the failure that takes the count from 0 to 1 reports through
                    // ThreadexceptionCatch. The next round sees the count and stops.
                    if (Interlocked.Increment(ref threadFailedCount) == 1)      // 防止连续执行
                    {
                        ThreadexceptionCatch(new Exception("服务器连接异常，请稍后重试!"));
                    }
                }
            } while (!isdown);

            producerwatch.Stop();
            MyLog.TimeLog.Print.Info("从服务端获取文件列表操作完成,耗时" + producerwatch.Elapsed.TotalMilliseconds + "毫秒");

        }

        //埋点，记录下载操作的对象总量
        void TraceMetrialCount()
        {
            var item = new MetrialCountContent();
            item.PlanCount = plantotal;
            item.GroupCount = grouptotal;
            item.KeywordCount = cpctotal;
            item.IdeaCount = ideatotal;
            TraceUtil.TraceEvent(1008, item);
        }
        #endregion

        /// <summary>
        /// 消费者线程1-n 下载 解压 写入数据库
        /// </summary>
        /// <param name="model">模型</param>
        private void CustomerThread(SGmodel model)
        {
            // Runs on its own task for each file. The stages run in order (download, unzip, save),
            // each filling a path in model for the next. threadFailedCount is checked before and
            // between them so a cancel stops the file early.
            Exception failure = null;

            if (threadFailedCount >= 1)
            {
                return;
            }
            ///1.5.1循环下载文件 尝试次数为3次
            for (int attempt = 0; attempt < 3; attempt++)
            {
                // A WebException or ZipException retries the whole file from the download, up to
                // three tries. IO, SQLite and other errors stop at once.
                try
                {
                    if (threadFailedCount > 0)                                  //如果遇到错误则取消线程
                    {
                        return;
                    }
                    // Under Mono a synchronous request waits on pool threads, and more: at most half the capped pool's
                    // threads fetch at once, or every one of them could wait for another (the download stayed at 0%).
                    downloadSlots.Wait();
                    // The finally block frees the slot even when the download throws.
                    try { DownloadFile(ref model); } finally { downloadSlots.Release(); }
                    if (threadFailedCount > 0)                                  //如果遇到错误则取消线程
                    {
                        return;
                    }
                    
                    // Extracts the zip just saved and records the csv path in model.
                    UnZipFile(ref model); 
                    if (threadFailedCount > 0)                                  //如果遇到错误则取消线程
                    {
                        return;
                    }
                    // InsertSqlite may first wait for account or style data to be saved.
                    InsertSqlite(ref model);
                    failure = null; //当程序正常运行后 需要清空相关的账户异常信息
                }
                catch (WebException ex)
                {
                    MyLog.APIMelrorix.Print.Error(ex.ToString());
                    failure = new Exception("网络连接异常，请检查网络连接后重试!");
                    continue;
                }
                catch (ZipException ex)
                {
                    MyLog.APIMelrorix.Print.Error(ex.ToString());
                    failure = new Exception("下载物料失败，请稍后重试!");
                    continue;
                }
                catch (IOException ex)
                {
                    MyLog.Windows.Print.Error(ex.ToString());
                    failure = ex;
                }
                catch (SQLiteException ex)
                {
                    MyLog.DalSqlite.Print.Error(ex.ToString());
                    failure = ex;
                }
                catch (Exception ex)
                {
                    MyLog.Windows.Print.Error(ex.ToString());
                    failure = ex;
                }
                break;
            }

            // Each failed file raises the count, but only the first one throws. DoWork's task
            // catches that throw and calls ThreadexceptionCatch; later failures end silently.
            if (failure != null)
            {
                if (Interlocked.Increment(ref threadFailedCount) == 1)      // 防止连续执行
                {
                    throw failure;
                }
            }
        }

        /// <summary>
        /// 账户下载过程中的异常处理
        /// </summary>
        private void ThreadexceptionCatch(System.Exception threadexception)
        {
            // Reached for the failure that took threadFailedCount to 1. It sets status 2 so
            // StopTransfer no longer acts, clears AccountDown's static maps, adds the error as a
            // status line and asks the server to cancel the task.
            status = 2;
            //账户新建任务时  清空全局数据 考虑任务列表的其他情况
            AccountDown.groupDic.Clear();
            AccountDown.planDic.Clear();
            AccountDown.inputDic.Clear();

            if (threadFailedCount >= 1)      // 防止连续执行
            {
                AddTransferData("errorinfo", threadexception.Message.ToString(), MelrorixEnum.TransferState.Failed);
            }
            int attempt = 0;
            // The cancel result goes into a local variable, not iscancel, so the completion
            // handler still deletes the temp folder.
            bool iscancelsentsucceed = false;
            if (!string.IsNullOrEmpty(fileid))
            {
                // Up to three tries; only a WebException leads to another try.
                while (attempt < 3)
                {
                    try
                    {
                        service.CancelTask(aMyAuthHeader, fileid, ref iscancelsentsucceed);
                        MyLog.APIMelrorix.Print.Error("取消任务已发送,结果" + iscancelsentsucceed.ToString());
                    }
                    catch (WebException ex)
                    {
                        MyLog.APIMelrorix.Print.Error("取消任务时网络异常" + ex.Status.ToString() + ",原因:" + ex.InnerException);
                        attempt++;
                        continue;
                    }
                    catch (Exception ex)
                    {
                        MyLog.APIMelrorix.Print.Error("取消任务时网络异常" + ex.ToString());
                    }
                    break;
                }
            }

        }

        #region 下载线程
        /// <summary>
        /// 按照download包里的网址 下载文件
        /// </summary>
        /// <param name="downloadinfo">下载链接信息</param>

        private void DownloadFile(ref SGmodel downloadinfo)
        {
            // Synchronous GET of one file URL into savepath. On success model.zipPath names the
            // saved file.
            Stopwatch apiWatcher = new Stopwatch();
            apiWatcher.Start();
            // GetResponse is outside the try, so a WebException here goes straight to
            // CustomerThread, which retries.
            HttpWebResponse response = (HttpWebRequest.Create(downloadinfo.url) as HttpWebRequest).GetResponse() as HttpWebResponse;
            try
            {
                using (Stream responseStream = response.GetResponseStream())
                {
                    //从下载的URL发现真实文件名
                    Regex r = new Regex(@"fid=(.+)");
                    // The name is everything after fid= in the final response URI's query, so
                    // redirects are followed. Example: the query ?fid=pkg_1.zip gives pkg_1.zip.
                    // With no fid= the name is empty and CombineInSavePath refuses it.
                    string filename = r.Match(response.ResponseUri.Query).Groups[1].Value;
                    // FileMode.Create overwrites a file of the same name.
                    string localPath = CombineInSavePath(filename);

                    //再将响应流写成本地文件
                    using (Stream stream = new FileStream(localPath, FileMode.Create))
                    {
                        // The copy uses a 1 MB buffer and ends when Read returns 0.
                        byte[] data = new byte[1024 * 1024];
                        int size = responseStream.Read(data, 0, data.Length);
                        while (size > 0)
                        {
                            stream.Write(data, 0, size);
                            size = responseStream.Read(data, 0, data.Length);
                        }
                        stream.Close();
                    }
                    responseStream.Close();
                    downloadinfo.zipPath = localPath;
                }
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error(e.ToString());
                throw e;
            }
            finally
            {
                // The response is closed whether or not the copy succeeded.
                response.Close();
                response = null;
            }
            apiWatcher.Stop();
            MyLog.TimeLog.Print.Info("下载文件完成!文件类型" + downloadinfo.filetype.ToString() + "共耗时" + apiWatcher.ElapsedMilliseconds.ToString() + "毫秒");
        }


        /// <summary>
        /// 组合存放路径下的文件路径，并确认其位于存放目录之内
        /// </summary>
        private string CombineInSavePath(string name)
        {
            // Returns the combined path, not its full form, once the full form has been shown to
            // lie under savepath.
            string path = IOPath.Combine(savepath, name);
            // The trailing separator stops a sibling folder that shares the prefix. With savepath
            // ...\RalveDor\temp, the name ..\temp2\x resolves to ...\RalveDor\temp2\x, which does
            // not start with ...\RalveDor\temp\. A rooted name replaces savepath in Combine and is
            // refused the same way.
            string basePath = IOPath.GetFullPath(savepath).TrimEnd(IOPath.DirectorySeparatorChar, IOPath.AltDirectorySeparatorChar) + IOPath.DirectorySeparatorChar;
            string fullPath = IOPath.GetFullPath(path);
            // Example: the name "..\x.csv" resolves to the RalveDor folder itself and is
            // rejected with an IOException. An empty name resolves to savepath without the
            // trailing separator, so it is rejected too.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("文件路径不在临时目录内: " + name);
            }
            return path;
        }

        /// <summary>
        /// 解压缩文件
        /// </summary>
        private void UnZipFile(ref SGmodel model)
        {
            // Extracts every file entry of model.zipPath into savepath, keeping the entries'
            // folder structure.
            Stopwatch apiWatcher = new Stopwatch();
            apiWatcher.Start();
            try
            {
                using (ZipInputStream s = new ZipInputStream(File.OpenRead(model.zipPath)))
                {
                    // The folder is created if absent before any entry is written.
                    if (!Directory.Exists(savepath))
                    {
                        Directory.CreateDirectory(savepath);
                    }

                    ZipEntry theEntry;
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        // Directory entries and unnamed entries are skipped; folders are created
                        // from the file paths instead.
                        if (!string.IsNullOrEmpty(theEntry.Name) && theEntry.IsFile)
                        {
                            // A leading / is stripped so the name stays relative, and
                            // CombineInSavePath refuses any name that leaves savepath.
                            string path = CombineInSavePath(theEntry.Name.TrimStart("/".ToCharArray()));
                            //判断目录是否存在 如果不存在就创建
                            FileInfo fileInfo = new FileInfo(path);
                            // Nested entries need their parent folder before File.Create.
                            if (!Directory.Exists(fileInfo.DirectoryName))
                            {
                                Directory.CreateDirectory(fileInfo.DirectoryName);
                            }
                            // The match is case-sensitive, so .CSV does not count. Each match
                            // replaces the previous csvPath, leaving the last .csv entry.
                            if (path.EndsWith(".csv"))
                            {
                                model.csvPath = path;
                            }
                            // File.Create truncates an existing file. The entry is copied 1 KB at
                            // a time until Read returns 0.
                            using (FileStream streamWriter = File.Create(path))
                            {
                                int size = 1024;
                                byte[] data = new byte[1024];
                                while (true)
                                {
                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        streamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                streamWriter.Close();
                            }
                        }
                    }
                    s.Close();
                }
            }
            catch (ZipException ex)
            {
                MyLog.DalSqlite.Print.Error(ex.ToString());
                throw ex;
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error(ex.ToString());
                throw ex;
            }
            apiWatcher.Stop();
            MyLog.TimeLog.Print.Info("解压文件完成!文件类型" + model.filetype.ToString() + "共耗时" + apiWatcher.ElapsedMilliseconds.ToString() + "毫秒");
        }

        /// <summary>
        /// 插入数据库 1.物料下载 2.物料插入
        /// </summary>
        /// <param name="model">模型</param>
        private void InsertSqlite(ref SGmodel model)
        {
            // The saves share the account database's one connection, whose transactions must not
            // overlap: one save at a time, and the plans and style bindings only once what they
            // wait for is saved (they wait inside it).
            while (model.filetype == 1 && !ac.isAccountDown || model.filetype == 13 && !ac.isInputDown)
            {
                // The wait polls every 100 ms outside saveLocker, so the account or style save it
                // waits for can take the lock. A failure elsewhere ends the wait, and the file is
                // not saved.
                if (threadFailedCount > 0) return;
                Thread.Sleep(100);
            }
            // Enter before the try and Exit in finally keep the lock paired even when a save
            // throws.
            Monitor.Enter(saveLocker);
            try
            {
                //2.2通过类型判断需要插入的数据库
                switch (model.filetype)
                {
                    // Types without a case do nothing. Keyword and super crown keyword saves
                    // return their counts, which are added here. The other categories are counted
                    // by RefreshProcess, which ac's Refreshlabel event calls with a type name.
                    case 0: // 账户
                        ac.SaveAccount(model, dbKey);
                        break;
                    case 1: // 计划
                        ac.SavePlan(model, dbKey);
                        break;
                    case 2: // 推广组
                        ac.SaveGroup(model, dbKey);
                        break;
                    case 3: // 创意
                        // ideaClickValueDic lets the save restore each idea's URL conversion
                        // value.
                        ac.SaveIdea(model, dbKey, ideaClickValueDic);
                        break;
                    case 10: // 关键词
                        var keywordCount = ac.SaveCPC(model, dbKey, keywordClickValueDic);
                        // countObject is shared with RefreshProcess, so the count and Process
                        // change together.
                        lock (countObject)
                        {
                            cpccount = cpccount + keywordCount;
                            Process = Process + keywordCount;
                        }
                        AddTransferData("lbl_keyword", string.Format(lbl_keyword_text, cpccount, cpctotal), State, false);
                        break;
                    case 40: // 皇冠
                    case 41:
                        ac.SaveExtra_Idea(model, dbKey);
                        break;

                    case 51: // 超级皇冠关键词
                        var pc_crown_key_num = ac.SavePC_SUPER_CROWN_KEY(model, dbKey);
                        lock (countObject)
                        {
                            pc_crown_keyword = pc_crown_keyword + pc_crown_key_num;
                        }
                        AddTransferData("lbl_crown_Keyword", string.Format(lbl_crown_Keyword_text, pc_crown_keyword, mobile_crown_keyword, pc_crown_keyword_total, mobile_crown_keyword_total), State, false);
                        break;

                    case 61: // 超级皇冠关键词
                        var mobile_crown_key_num = ac.SaveMOBILE_SUPER_CROWN_KEY(model, dbKey);
                        lock (countObject)
                        {
                            mobile_crown_keyword = mobile_crown_keyword + mobile_crown_key_num;
                        }
                        AddTransferData("lbl_crown_Keyword", string.Format(lbl_crown_Keyword_text, pc_crown_keyword, mobile_crown_keyword, pc_crown_keyword_total, mobile_crown_keyword_total), State, false);
                        break;

                    case 50: // 超级皇冠创意计算机
                        ac.SavePC_SUPER_CROWN_IDEA(model, dbKey);
                        break;

                    case 60: // 超级皇冠创意移动
                        ac.SaveMOBILE_SUPER_CROWN_IDEA(model, dbKey);
                        break;

                    case 8: // 移动皇冠关键词列表
                        ac.SaveMOBILE_CROWN_LIST(model, dbKey);
                        break;

                    case 9: // 计算机皇冠关键词列表
                        ac.SavePC_CROWN_LIST(model, dbKey);
                        break;

                    case 70: // 计算机皇冠通用词
                        ac.SavePC_CROWN_COMMON_KEY(model, dbKey);
                        break;

                    case 71: // 移动皇冠通用词
                        ac.SaveMOBILE_CROWN_COMMON_KEY(model, dbKey);
                        break;

                    case 12: // 输入样式
                        ac.SaveInputStyle(model, dbKey);
                        break;
                    case 13: // 输入样式绑定
                        ac.SaveInputStyleBind(model, dbKey);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logged and rethrown; CustomerThread does not retry SQLite or other save errors.
                MyLog.DalSqlite.Print.Error(ex.ToString());
                throw ex;
            }
            finally
            {
                Monitor.Exit(saveLocker);
            }
        }
        #endregion

        /// <summary>
        /// Serialises every save in InsertSqlite.
        /// </summary>
        private readonly object saveLocker = new object();

        /// <summary>
        /// Half the pool limit: 10 / 2 = 5 downloads at once.
        /// </summary>
        private readonly SemaphoreSlim downloadSlots = new SemaphoreSlim(threadpoolLimit / 2);

        /// <summary>
        /// Guards every counter and Process update in InsertSqlite and RefreshProcess.
        /// </summary>
        private object countObject = new object();

        /// <summary>
        /// 刷新进度条
        /// </summary>
        private void RefreshProcess(string type, int count, int count1)
        {
            // Handler for ac's Refreshlabel event. type names the category, count is the number
            // just saved and count1 the mobile count where one is sent. Each case adds under
            // countObject and then rewrites that category's status line; an unknown type changes
            // nothing. Example: ("extraidea", 3, 2) adds 3 to crown_PC, 2 to crown_Mobile and 5 to
            // Process.
            switch (type)
            {
                case "plan":
                    lock (countObject)
                    {
                        plancount = plancount + count;
                        Process = Process + count;
                    }
                    // The line is formatted outside the lock, so another thread may have moved the
                    // count on by the time it is written.
                    AddTransferData("lbl_plan", string.Format(lbl_plan_text, plancount, plantotal), State, false);
                    break;
                case "group":
                    lock (countObject)
                    {
                        groupcount = groupcount + count;
                        Process = Process + count;
                    }
                    AddTransferData("lbl_group", string.Format(lbl_group_text, groupcount, grouptotal), State, false);
                    break;
                case "idea":
                    lock (countObject)
                    {
                        ideacount = ideacount + count;
                        Process = Process + count;
                    }
                    AddTransferData("lbl_idea", string.Format(lbl_idea_text, ideacount, ideatotal), State, false);
                    break;
                case "extraidea":
                    lock (countObject)
                    {
                        crown_PC = crown_PC + count;
                        crown_Mobile = crown_Mobile + count1;
                        Process = Process + count + count1;
                    }
                    AddTransferData("lbl_crown", string.Format(lbl_crown_text, crown_PC, crown_Mobile, crown_PC_total, crown_mobile_total), State, false);
                    break;
                // Each common-keyword case updates one platform; the other platform's figure in
                // the line keeps its last value.
                case "pccrowncommon"://计算机皇冠创意通用词
                    lock (countObject)
                    {
                        pc_crown_common_keyword = pc_crown_common_keyword + count;
                        Process = Process + count + count1;
                    }
                    AddTransferData("lbl_crown_commonKeyword", string.Format(lbl_crown_commonKeyword_text, pc_crown_common_keyword, mobile_crown_common_keyword, pc_crown_common_keyword_total, mobile_crown_common_keyword_total), State, false);
                    break;
                case "mobilecrowncommon"://移动皇冠创意通用词
                    lock (countObject)
                    {
                        mobile_crown_common_keyword = mobile_crown_common_keyword + count;
                        Process = Process + count + count1;
                    }
                    AddTransferData("lbl_crown_commonKeyword", string.Format(lbl_crown_commonKeyword_text, pc_crown_common_keyword, mobile_crown_common_keyword, pc_crown_common_keyword_total, mobile_crown_common_keyword_total), State, false);
                    break;
                case "mobilecrownlist"://移动皇冠创意关键词列表状态
                    lock (countObject)
                    {
                        mobile_crownlistcount = mobile_crownlistcount + count;
                        Process = Process + count;
                    }
                    AddTransferData("lbl_crownList", string.Format(lbl_crownList_text, pc_crownlistcount, mobile_crownlistcount, pc_crownlist_total, mobile_crownlist_total), State, false);
                    break;
                case "pccrownlist"://计算机皇冠创意关键词列表状态
                    lock (countObject)
                    {
                        pc_crownlistcount = pc_crownlistcount + count;
                        Process = Process + count;
                    }
                    AddTransferData("lbl_crownList", string.Format(lbl_crownList_text, pc_crownlistcount, mobile_crownlistcount, pc_crownlist_total, mobile_crownlist_total), State, false);
                    break;
                case "superpccrownidea":
                    lock (countObject)
                    {
                        pc_crown_idea = pc_crown_idea + count;
                        Process = Process + count;
                    }
                    AddTransferData("lbl_crownIdea", string.Format(lbl_crownIdea_text, pc_crown_idea, mobile_crown_idea, pc_crown_idea_total, mobile_crown_idea_total), State, false);
                    break;
                case "supermobilecrownidea":
                    lock (countObject)
                    {
                        mobile_crown_idea = mobile_crown_idea + count;
                        Process = Process + count;
                    }
                    AddTransferData("lbl_crownIdea", string.Format(lbl_crownIdea_text, pc_crown_idea, mobile_crown_idea, pc_crown_idea_total, mobile_crown_idea_total), State, false);
                    break;
                case "inputStyle":
                    lock (countObject)
                    {
                        inputcount = inputcount + count;
                        Process = Process + count;
                    }
                    AddTransferData("lbl_input", string.Format(lbl_input_text, inputcount, inputtotal), State, false);
                    break;
                case "inputStyleBind":
                    lock (countObject)
                    {
                        inputbindcount = inputbindcount + count;
                        Process = Process + count;
                    }
                    AddTransferData("lbl_inputbind", string.Format(lbl_inputbind_text, inputbindcount, inputbindtotal), State, false);
                    break;
            }
        }

        /// <summary>
        /// 添加数据显示
        /// </summary>
        /// <param name="type"></param>
        /// <param name="msg"></param>
        /// <param name="state"></param>
        private void AddTransferData(string type, string msg, MelrorixEnum.TransferState state, bool isNew = true)
        {
            // Creates the list on first use.
            if (TransferDatas == null)
            {
                TransferDatas = new List<TransferData>();
            }
            // isNew appends a line with a snapshot of Total and Process. Several lines may share a
            // Type, such as "failed".
            if (isNew)
            {
                TransferDatas.Add(new TransferData
                {
                    Type = type,
                    Result = msg,
                    State = state,
                    Total = Total,
                    Process = Process,
                    CreateTime = DateTime.Now
                });
            }
            else
            {
                // Otherwise the first line of that Type is updated in place. If there is none the
                // call does nothing, which is why categories never added get no label.
                var transferData = TransferDatas.FirstOrDefault(m => m.Type == type);
                if (transferData != null)
                {
                    transferData.Result = msg;
                    transferData.State = state;
                    transferData.Total = Total;
                    transferData.Process = Process;
                    transferData.UpdateTime = DateTime.Now;
                }
            }
        }

        #region notifyproperty

        // Declare the event 
        public event PropertyChangedEventHandler PropertyChanged;

        // NotifyPropertyChanged will raise the PropertyChanged event passing the
        // source property that is being updated.
        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            // Raised on whichever thread changed the property, including consumer threads for
            // Process.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

        }
        #endregion

        public void Dispose()
        {
            foreach (Task task in tasks)
            {
            }
        }
    }
}
