/*
 * Runs an incremental download for one account as a background job. DoWork clears the temp folder
 * and starts a DownloadProducer task that fills the shared DownloadContext queue. It then dequeues
 * items and starts a DownloadCustomer task for each, holding back items whose filetype is not 0
 * until the account part is finished. When all consumer tasks end, each downloader's result goes
 * into TransferDatas. RunWorkerCompleted refreshes account settings on a separate task, chains the
 * next transfer, and writes back the change end time only when no thread failed. Errors from any
 * thread go through ThreadexceptionCatch, which records an errorinfo entry and cancels the
 * producer.
 */
using Caliburn.Micro;
using Melrorix.Framework;
using Melrorix.StartUp.Core.Transfer.Models;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core.Transfer.Download;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyClass.TransferLogic.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melrorix.Windows;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using HandleDic = System.Collections.Concurrent.ConcurrentDictionary<string, int>;
using DownLoadInfoEventArgs = Melrorix.StartUp.Core.Transfer.Models.DownLoadInfoEventArgs;
using Melrorix.Windows.MyClass.TransferLogic.Interfaces;
using Melrorix.Windows.MyClass.TransferLogic;

namespace Melrorix.StartUp.Core.Transfer.DownIncrement
{
    public class DownIncrementTransferImpl : ITransfer
    {
        #region member

        /// <summary>
        /// Used twice: DoWork caps both the worker and I/O thread pool limits at this value, and
        /// Process adds it as the base offset of ProgressValue, so progress starts at 10.
        /// </summary>
        private const int THREAD_POOL_COUNT = 10;

        #endregion member

        #region 属性

        public MAccountState AccountState
        {
            get;
            set;
        }

        public MelrorixEnum.TransferType TransferType
        {
            get;
            set;
        }

        public string AccountName
        {
            get;
            set;
        }

        public string Useruuid
        {
            get;
            set;
        }

        public int Total
        {
            get; set;
        }

        public int ProgressValue
        {
            get; set;
        }

        private string _result;
        public string Result
        {
            get
            {
                return _result;
            }
            set
            {
                _result = value;
                // Raises PropertyChanged under the name State, not Result, so listeners bound to
                // State refresh when the result text changes.
                this.NotifyPropertyChanged("State");
            }
        }

        public DateTime CreateTime
        {
            get;
            set;
        }

        public DateTime? BeginTime
        {
            get;
            set;
        }

        public DateTime? EndTime
        {
            get;
            set;
        }

        public List<TransferData> TransferDatas
        {
            get;
            set;
        } =new List<TransferData>();

        public MyControlDelegate.DisplayHandler RefreshShowCountCallback
        {
            get;
            set;
        }

        public TransferTypeDelegate StartNextTransferCallback
        {
            get;
            set;
        }

        #endregion 属性

        #region 属性changed

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion 属性changed

        #region 构造函数

        /// <summary>
        /// Copies the account and user from the arguments. It builds the DBKey later used to write
        /// back the download time, and the DownloadContext that the producer, every consumer and
        /// the error handler share.
        /// </summary>
        public DownIncrementTransferImpl(MAccountState accountState, DownLoadInfoEventArgs args)
        {
            this.AccountState = accountState;
            this.TransferType = MelrorixEnum.TransferType.下载;
            this.AccountName = args.User.Name;
            this.Useruuid = args.User.Useruuid;
            this.CreateTime = DateTime.Now;
            this._log = IoC.Get<ILogService>();

            _dbKey = new DBKey {
                Type = DBType.Account, AdType = this.AccountState.AdType,
                Key = args.User.AccountID.ToString()
            };
            _downloadContext = new DownloadContext {
                User = args.User,
                DownArgs = args
            };

            // Resolves the user by account id and builds the auth header from that user's login
            // dictionary and the account's AdType.
            var user = BUser.GetUserByAccountId(accountState.AccountID);
            aMyAuthHeader = new MyAuthHeader(BUser.LoginUserDicsGet(user), accountState.AdType);
            _splitDownloadAPI = IoC.Get<IAccountSplitDownloadAPI>();
        }

        #endregion 构造函数

        #region 方法

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 启动传输任务
        /// </summary>
        public void DoTransfer()
        {
            try
            {
                // Creates a new worker on each call. Only setup errors reach this catch;
                // exceptions inside DoWork are handled there.
                bgworker = new BackgroundWorker();
                bgworker.WorkerSupportsCancellation = true;
                bgworker.DoWork += new DoWorkEventHandler(DoWork);
                bgworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleted);
                bgworker.RunWorkerAsync();
          }
            catch (Exception ex)
            {
                _log.Error("启动时出错");
                _log.Error(ex);
            }
}

        public void AddTransferData(string type, string msg, MelrorixEnum.TransferState state)
        {
            // Locked because the worker thread and consumer error handlers can all write entries
            // at the same time.
            lock (locker)
            {

            // Keeps one entry per type: an existing entry is updated in place with the current
            // Total and Process, otherwise a new one is added. CRLF becomes a space, and null or
            // empty messages are stored unchanged.
            var data = TransferDatas.FirstOrDefault(m => m.Type == type.ToString());
            if (data != null)
            {
                data.Result = string.IsNullOrEmpty(msg) ? msg : msg.Replace("\r\n", " ");
                data.State = state;
                data.Total = this.Total;
                data.Process = this.Process;
                data.UpdateTime = DateTime.Now;
            }
            else
            {
                TransferDatas.Add(new TransferData()
                {
                    Type = type.ToString(),
                    Result = string.IsNullOrEmpty(msg) ? msg : msg.Replace("\r\n", " "),
                    State = state,
                    Total = this.Total,
                    Process = this.Process,
                    CreateTime = DateTime.Now
                });
            }
            }
        }
        public bool StopTransfer()
        {
            // Returns false when the producer's WaitCount is -1. Otherwise it returns true, even
            // if nothing was running.
            if (_downloadProducer.WaitCount == -1)
                return false;
            else
            {
                // Status 1 is set by DoWork while the download runs. Cancelling marks the context
                // as failed, so RunWorkerCompleted takes the failure branch. isManualCancel stops
                // it from calling StartNextTransferCallback a second time, since the callback is
                // invoked here.
                if (_downloadContext.Status == 1)
                {
                    _downloadProducer.DoCancelTask();
                    _downloadContext.IncrementThreadFailedCount();
                    isManualCancel = true;
                    if (StartNextTransferCallback != null)
                        this.StartNextTransferCallback(this.TransferType);
                }
                return true;
            }
        }
        #endregion 方法

        #region 增量经理任务后台线程

        private object locker = new object();
        private BackgroundWorker bgworker;
        private List<Task> tasks = new List<Task>();
        private bool isManualCancel;
        private object countObject = new object();
        //缓存目录
        private string savepath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"RalveDor\temp");
        Stopwatch watcher = new Stopwatch();

        private Dictionary<long, int> keywordClickValueDic = new Dictionary<long, int>();
        private Dictionary<long, int> ideaClickValueDic = new Dictionary<long, int>();

        private DBKey _dbKey;
        private DownloadContext _downloadContext;
        private DownloaderFactory _downloaderFactory = new DownloaderFactory();
        private MyAuthHeader aMyAuthHeader;
        private IAccountSplitDownloadAPI _splitDownloadAPI;
        private ILogService _log;
        private int _process;
        private int _progressValue;
        private string _errorMessage;
        private DownloadProducer _downloadProducer;
        private MelrorixEnum.TransferState _state;

        public int Process
        {
            get
            {
                return _process;
            }

            set
            {
                // Maps Process onto 10..100 with integer division. For example, with Total 200 and
                // Process 100 the value is 100*90/200 = 45, plus 10 = 55. When Total is 0,
                // ProgressValue is left as it is.
                if (value != _process)
                {
                    _process = value;
                    if (this.Total > 0)
                    {
                        var progress = _process * 90 / this.Total;
                        ProgressValue = progress + THREAD_POOL_COUNT;
                    }
                }
            }
        }

        public MelrorixEnum.TransferState State
        {
            get
            {
                return this._state;
            }
            set
            {
                // Once State is 下载完成 or 下载派发失败, later assignments are ignored, so the final state
                // stays fixed. Each real change triggers the refresh callback and a State
                // notification.
                if ((value != _state)&& _state != MelrorixEnum.TransferState.下载完成 && _state != MelrorixEnum.TransferState.下载派发失败)
                {
                    this._state = value;
                    if (this.RefreshShowCountCallback != null)
                    {
                        this.RefreshShowCountCallback();
                    }
                    this.NotifyPropertyChanged("State");
                }
            }
        }

        /// <summary>
        /// 执行下载任务
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            _log.Info("开始增量下载");
            BeginTime = DateTime.Now;
            State = MelrorixEnum.TransferState.下载中;
            // The stopwatch is reset per run so the elapsed time logged on success covers this run
            // only.
            watcher.Reset();
            watcher.Start();
            var traceId = "DownloadIncrement_" + this.AccountState.AccountID.ToString();
            TraceFramework.TraceUtil.TracePerformanceStart(traceId);
            //初始化参数
            DeleteDownloadTempFold(true);
            _downloadContext.ClearIdDic();
            _downloadContext.Status = 1;
            var exceptioncatch = new ThreadExceptionDelegate(ThreadexceptionCatch);
            // SetMaxThreads applies to the whole process's thread pool, not only to this transfer.
            ThreadPool.SetMaxThreads(THREAD_POOL_COUNT, THREAD_POOL_COUNT);
            try
            {
                //生产者
                _downloadProducer = new DownloadProducer( this, _downloaderFactory, _downloadContext)
                {
                    ExceptionCatch = ThreadexceptionCatch
                };
                // The producer task is not added to tasks, so Task.WaitAll waits only for the
                // consumers.
                Task.Factory.StartNew(_downloadProducer.ProducerThread);
                //消费者
                AddTasks(exceptioncatch);
                Task.WaitAll(tasks.ToArray());

                // On success Process is set to Total, so ProgressValue reaches 100 when Total is
                // positive (Total*90/Total = 90, plus 10). Each downloader with a result text then
                // adds an entry tagged with the current State.
                if (!_downloadContext.ThreadIsFailed())
                {
                    Process = Total;

                    foreach (var downloader in _downloaderFactory.DownloaderDic.Values)
                    {
                        if (downloader.GetResultLblText() != null)
                        {
                            AddTransferData(downloader.DownType.ToString(), downloader.GetResultLblText(), State);
                        }
                    }
                    TraceDownload(traceId);
                    watcher.Stop();
                    _log.Info("---------------------------------完成账户" + _downloadContext.DownArgs.User.AccountID.ToString() + "下载!本次增量下载共计花费" + watcher.Elapsed.ToString() + "秒------------------------------------");
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                // The handler runs only if no failure was recorded before. An earlier failure has
                // already reported through ThreadexceptionCatch.
                if (!_downloadContext.ThreadIsFailed())
                {
                    _downloadContext.IncrementThreadFailedCount();
                    exceptioncatch(ex);
                }
            }
        }

        private void TraceDownload(string traceId)
        {
                // Sums the totals of all downloaders; each downloader's failed count is taken as
                // Total minus SuccessCount.
                var ktotal = _downloaderFactory.DownloaderDic.Values.Sum(m => m.Total);
            TraceFramework.TraceUtil.TracePerformanceOver("DownloadALL", traceId, TraceFramework.TimeTypes.InfoTrace,
                new
                {
                    execType = "DownloadIncrement",
                    total = ktotal,
                    fields = _downloaderFactory.DownloaderDic.Values.Select(m => new
                    {
                        type = m.DownType.ToString(),
                        success = m.SuccessCount,
                        failed = m.Total - m.SuccessCount,
                        total = m.Total
                    })
                });
        }

      


        /// <summary>
        /// 添加消费者任务列表
        /// </summary>
        /// <param name="exceptioncatch"></param>
        private void AddTasks(ThreadExceptionDelegate exceptioncatch)
        {
            // Keeps running while the producer is still adding items or items remain queued. A
            // recorded failure stops new consumers from starting, but tasks already started are
            // still awaited.
            while (!_downloadContext.IsDownFinished || _downloadContext.TaskQueqe.Count > 0)
            {
                if (_downloadContext.ThreadIsFailed())
                    break;
                SGmodel t = null;
                _downloadContext.TaskQueqe.TryDequeue(out t);
                // An empty dequeue waits three seconds through SleepThread. Once the producer has
                // finished or a failure exists, SleepThread returns at once and the loop checks
                // again immediately.
                if (t == null)
                    SleepThread();
                else
                {
                    // Items with filetype 0 run first. Any other item is put back at the end of
                    // the queue until IsAccountDownFinished is true.
                    if (t.filetype != 0 && !_downloadContext.IsAccountDownFinished)
                    {
                        //因为账户信息还没下载完成，所以无法执行其他类型接口采集
                        SleepThread();
                        _downloadContext.TaskQueqe.Enqueue(t);
                    }
                    else
                    {
                        // t is declared inside the loop, so each task gets its own item and its
                        // own DownloadCustomer over the shared factory and context.
                        var task = Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                var customer = new DownloadCustomer(this, _downloaderFactory, _downloadContext);
                                customer.CustomerThread(t);
                            }
                            catch (Exception ex)
                            {
                                // A consumer exception marks the context as failed and is passed
                                // to the handler.
                                if (!_downloadContext.ThreadIsFailed())
                                {
                                    _downloadContext.IncrementThreadFailedCount();
                                }
                                // Called even when another thread has already marked the failure.
                                // ThreadexceptionCatch then overwrites the errorinfo entry with
                                // this exception's message.
                                exceptioncatch(ex);
                            }
                        });

                        tasks.Add(task);
                    }
                }
            }
        }

        private void SleepThread()
        {
            // Sleeps only while the producer is still working and no thread has failed; otherwise
            // it returns without waiting.
            if (!_downloadContext.IsDownFinished)
            {
                if (!_downloadContext.ThreadIsFailed())
                {
                    System.Threading.Thread.Sleep(3000);
                }
            }
        }

        /// <summary>
        /// 结束报告进度任务
        /// </summary>
        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Status 2 marks the job as ended. The id and click dictionaries are emptied, and the
            // temp folder is removed unless the context is cancelled.
            _downloadContext.Status = 2;

            _downloadContext.ClearIdDic();

            keywordClickValueDic.Clear();
            ideaClickValueDic.Clear();

            DeleteDownloadTempFold(false);

            // The account settings refresh runs as a separate task that nothing waits for. Its
            // errors are logged and not shown in the transfer state.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    UpdateConfig.LoadingSmallAccount();
                    UpdateConfig.GetAccountStarLevelAndLimits();
                    UpdateConfig.GetAccountStarLevelLimits();

                    UpdateConfig.LoadColorTagInfos(this.AccountState);

                    BUser.UpdateSmallAccount(this.AccountState.AccountID);
                    BUser.UpdateAccountStarLevel(this.AccountState.AccountID);
                    BUser.UpdateAccountStarLevelLimits(this.AccountState.AccountID);

                }
                catch(Exception ex)
                {
                    _log.Error("保存小流量和用户权限时出错");
                    _log.Error(ex);
                }
            });

            //线程完成了被取消 状态是完成还是失败 保存时间
            _log.Info("结束增量下载任务:" + DateTime.Now.ToString() + " 失败任务数为：" + _downloadContext.ThreadIsFailed());     

            // Skipped after a manual stop, because StopTransfer has already started the next
            // transfer.
            if (this.isManualCancel == false && StartNextTransferCallback != null)
                StartNextTransferCallback(this.TransferType);

            // BeginTime is set at the start of DoWork, so the logged cost covers the whole run
            // including the wait for consumers.
            EndTime = DateTime.Now;
            System.Diagnostics.Trace.WriteLine("[" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "] Download, " +
                                               $"cost ms:{(EndTime.Value - BeginTime.Value).TotalMilliseconds}");

            // On success a closeinfo entry is added, and State is set to 下载完成, which fixes it. The
            // context's ChangeEndTime, ids and data type are then saved under the account DBKey.
            // Any recorded failure, including a manual stop, sets 下载失败 and saves nothing.
            if (!_downloadContext.ThreadIsFailed())
            {
                AddTransferData("closeinfo", "账户信息下载完毕", MelrorixEnum.TransferState.下载完成);

                State = MelrorixEnum.TransferState.下载完成;

                //反写下载时间
                IoC.Get<IDbSettingBusiness>().Update(_dbKey, _downloadContext.ChangeEndTime, _downloadContext.DownArgs.Ids, _downloadContext.DownArgs.DataType);
            }
            else
                State = MelrorixEnum.TransferState.下载失败;
        }

        #endregion 增量经理任务后台线程
        #region menthod

        #region 删除缓存文件夹

        /// <summary>
        /// 删除缓存文件夹
        /// </summary>
        void DeleteDownloadTempFold(bool forceDel = false)
        {
            // Deletion is skipped while the context is cancelled. I/O errors, such as files still
            // in use, are logged and do not stop the run.
            try
            {
                if (Directory.Exists(savepath))
                {
                    if (!_downloadContext.IsCancel)
                    {
                        if (forceDel)
                        {
                            Directory.Delete(savepath, true);
                        }
                        else
                        {
                            Directory.Delete(savepath,true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }
        }

        #endregion 删除缓存文件夹

        #region 多线程异常处理

        /// <summary>
        /// 多线程异常处理
        /// </summary>
        /// <param name="threadexception"></param>
        private void ThreadexceptionCatch(Exception threadexception)
        {
            // Can run on several consumer threads. Each call sets Status to 2 and clears the id
            // dictionary. When a failure is recorded, it writes the message to the errorinfo
            // entry, replacing messages that contain "unexpected eof" with a hint to download in
            // smaller batches. It then cancels the producer.
            _downloadContext.Status = 2;
            _downloadContext.ClearIdDic();
            if (_downloadContext.ThreadIsFailed())
            {
                var msg = threadexception.Message.ToString();
                if (msg.ToLower().Contains("unexpected eof"))
                {
                    msg = "文件太大获取失败，请稍后尝试分批下载。";
                }
                AddTransferData("errorinfo",
                    msg,
                    MelrorixEnum.TransferState.下载派发失败);
            }
            //取消线程
            _downloadProducer.DoCancelTask();
        }

        #endregion 多线程异常处理

        #endregion menthod
    }
}
