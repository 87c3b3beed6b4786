/*
 * Pushes one account's locally edited data through uploader objects in a fixed order, inside a
 * borderless form that shows a progress bar, a step label and a grid of counts per kind. The
 * constructor keeps the caller's lists and sets up a BackgroundWorker. Load fills the grid and
 * starts the worker, whose DoWork runs Upload, calling each step method in turn. A step picks
 * items by Tag, splits them into batches, queues one pool callback per batch, and waits on each
 * batch's ManualResetEvent before counting it. OnFailed handlers raise fail counters and store
 * error text, which ProgressChanged and the CSV export later read.
 */
using RENNOTIA.Model.MelrorixEnum;
namespace Melrorix.Windows
{
    using RENNOTIA.API.Melrorix;
    using RENNOTIA.API.Melrorix.AccountService;
    using RENNOTIA.BizConstants;
    using RENNOTIA.Bll;
    using RENNOTIA.Bll.ModelService;
    using RENNOTIA.Common;
    using RENNOTIA.Log;
    using RENNOTIA.Model;
    using Melrorix.Language;
    using Melrorix.MyControl;
    using Melrorix.Windows;
    using Melrorix.Windows.MyClass;
    using Melrorix.Windows.MyClass.BatchLogic;
    using Melrorix.Windows.MyClass.Upload_Logic;
    using Melrorix.Windows.MyClass.Upload_Logic.Uploader;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public class MyUpload : Form
    {
        /// <summary>
        /// References to the caller's lists, stored without copying. Steps filter them by Tag only
        /// when the step starts, so a Tag changed between construction and that moment changes what
        /// the step sends. The group and plan steps also search or pass these whole lists for child
        /// items.
        /// </summary>
        private List<MPlan> _plans;
        private List<MGroup> _groups;
        private List<MKeyWord> _keys;
        private List<MIdea> _ideas;
        /// <summary>
        /// Shadow lists. The steps that use them send every element to a delete callback with no
        /// Tag filter. Those callbacks attach no OnFailed handler, so the shadow figures in the
        /// grid show items attempted, with no failure figure beside them.
        /// </summary>
        private List<MShadowIdea> _ideaShadows;
        private List<MExtraidea> _exideas;
        private List<MSuperCrownidea> _supercrownideas;
        private List<MSuperCrownidea> _shadowSuperCrownIdeas;
        private List<MSuperCrownidea> _mobileSupercrownideas;
        private List<MSuperCrownidea> _shadowMobileSuperCrownIdeas;
        private List<MSuperCrownkeyword> _supercrownkeywords;
        private List<MSuperCrownkeyword> _mobileSupercrownkeywords;
        private List<MCrownCommonKey> _pcCrownCommonKeys;
        private List<MCrownCommonKey> _pcShadowCrownCommonKeys;
        private List<MCrownCommonKey> _mobileCrownCommonKeys;
        private List<MCrownCommonKey> _mobileShadowCrownCommonKeys;
        private List<MCrownList> _pcCrownLists;
        private List<MCrownList> _pcShadowCrownLists;
        private List<MCrownList> _mobileCrownLists;
        private List<MCrownList> _mobileShadowCrownLists;
        /// <summary>
        /// Public, so code outside this class can reach it. The constructor turns on progress
        /// reporting and hooks DoWork, ProgressChanged and RunWorkerCompleted. MyUpload_Load starts
        /// it when it is not already busy.
        /// </summary>
        public BackgroundWorker backWorker;
        /// <summary>
        /// Value handed to ThreadPool.SetMaxThreads for both worker and completion-port threads.
        /// The pool belongs to the whole process, so the cap also applies to work queued by any
        /// other code in it.
        /// </summary>
        private static readonly int threadPoolSIze = 5;
        /// <summary>
        /// Account being published. Its name heads row 0 of the grid, its AccountID keys aDbkey,
        /// and its Tag decides whether UploadAccount sends an account update at all.
        /// </summary>
        private MAccount _account;
        /// <summary>
        /// Built once in the constructor from the account's id with DBType.SubDb.
        /// </summary>
        private DBKey aDbkey;
        private AddOrUpdate addOrUpdate;

        /// <summary>
        /// Fail counters, each raised by one OnFailed handler by the event's FailCount. The
        /// handlers are attached inside batch callbacks on pool threads, so a counter can grow
        /// while its step is still dispatching, before the matching upload counter has been raised.
        /// </summary>
        private int planFailCount;
        private int groupFailCount;
        private int keywordFailCount;
        private int ideaFailCount;
        private int exideaFailCount;
        private int pcSuperCrownideaFailCount;
        private int mobileSuperCrownideaFailCount;
        private int pcSuperCrownkeywordFailCount;
        private int mobileSuperCrownkeywordFailCount;
        private int pcCrownCommonKeyFailedCount;
        private int mobileCrownCommonKeyFailedCount;
        private int pcCrownListFailedCount;
        private int mobileCrownListFailedCount;
        /// <summary>
        /// Upload counters hold how many items were sent, not how many succeeded. The plan steps
        /// add one per plan before calling the uploader, and every batched step adds a batch's size
        /// only after WaitOne returns for it. ProgressChanged subtracts the matching fail counter,
        /// and the shadow counters are shown as successes directly.
        /// </summary>
        private int planUploadCount;
        private int groupUploadCount;
        private int keywordUploadCount;
        private int ideaUploadCount;
        private int ideaShadowUploadCount;
        private int exideaUploadCount;
        private int supercrownideaUploadCount;
        private int superShadowCrownIdeaUploadCount;
        private int mobileSupercrownideaUploadCount;
        private int mobileShadowSuperCrownIdeaUploadCount;
        private int supercrownkeywordUploadCount;
        private int mobileSupercrownkeywordUploadCount;
        private int pcCrownCommonKeyUploadCount;
        private int pcShadowCrownCommonKeyUploadCount;
        private int mobileCrownCommonKeyUploadCount;
        private int mobileShadowCrownCommonKeyUploadCount;
        private int pcCrownListUploadCount;
        private int pcShadowCrownListUploadCount;
        private int mobileCrownListUploadCount;
        private int mobileShadowCrownListUploadCount;

        /// <summary>
        /// Raised from RunWorkerCompleted, with the worker as sender and the completion args, only
        /// when IsUserCancel is still false after DoWork returns. A run that hit an exception in
        /// DoWork never raises it.
        /// </summary>
        public event EventHandler OnUploadFinished;

        /// <summary>
        /// Stop flag shared by the UI side and the worker. DoWork's catch sets it, and any code
        /// that can reach this public setter can set it too. Upload checks it before each step,
        /// each step checks it before queuing a batch, and RunWorkerCompleted uses it to skip the
        /// finish message and OnUploadFinished.
        /// </summary>
        public bool IsUserCancel { get; set; }

        private enum AddOrUpdate
        {
            Add,
            Update
        }

        /// <summary>
        /// Formatted error lines in arrival order. ShowErrorDetail treats an empty list as the
        /// first error and adds a red banner row only then. UploadErrorMessagesToFile later parses
        /// these lines into CSV rows, relying on the quote layout that OutputErrorToFile builds.
        /// </summary>
        private List<string> errorMessages = new List<string>();

        /// <summary>
        /// Parameterless delegate used to wrap anonymous methods for Control.Invoke, which takes a
        /// Delegate and so needs a concrete delegate type around the anonymous method.
        /// </summary>
        private delegate void DisplayHandler();

        /// <summary>
        /// One stopwatch shared by every step: each step resets and starts it, then stops it and
        /// logs the elapsed milliseconds. Sharing works because Upload runs the steps one after
        /// another on the worker thread. A step that returns early on cancel leaves it running and
        /// logs nothing.
        /// </summary>
        private Stopwatch watcher = new Stopwatch();

        /// <summary>
        /// Passed to every uploader factory and to each uploader built directly. It starts true,
        /// and the shown code only ever assigns false, so once cleared it stays cleared for the
        /// life of the form. Batch callbacks read it when they run on a pool thread, not when
        /// queued, so they see whatever value is current at that moment.
        /// </summary>
        private bool isFirst = true;

        /// <summary>
        /// One batch's work item for ThreadPool.QueueUserWorkItem. A step fills only the list its
        /// callback reads. The group steps are the exception: they also fill the child lists found
        /// for the batch's groups. Every instance gets its own mrEvent.
        /// </summary>
        private class UploadParam
        {
            public List<MGroup> grouplist;
            public List<MPlan> planlist;
            public List<MKeyWord> keywordlist;
            public List<MShadowIdea> shadowIdealist;
            public List<MIdea> idealist;
            public List<MExtraidea> extraidealist;
            public List<MSuperCrownidea> superCrownidealist;
            public List<MSuperCrownidea> superShadowCrownidealist;
            public List<MSuperCrownidea> mobileSuperCrownidealist;
            public List<MSuperCrownidea> mobileShadowSuperCrownidealist;
            public List<MSuperCrownkeyword> superCrownkeywordlist;
            public List<MSuperCrownkeyword> mobileSuperCrownkeywordlist;
            public List<MCrownCommonKey> pcCrownCommonkeylist;
            public List<MCrownCommonKey> pcShadowCrownCommonkeylist;
            public List<MCrownCommonKey> mobileCrownCommonkeylist;
            public List<MCrownCommonKey> mobileShadowCrownCommonkeylist;
            public List<MCrownList> pcCrownListlist;
            public List<MCrownList> pcShadowCrownListlist;
            public List<MCrownList> mobileCrownListlist;
            public List<MCrownList> mobileShadowCrownListlist;
            /// <summary>
            /// Created unsignaled for each batch. The callback sets it, or SetOnFailure does when
            /// the callback throws. The step waits on it in queue order and then closes it, so
            /// after that wait loop the event handle is no longer usable.
            /// </summary>
            public ManualResetEvent mrEvent;
        }

        /// <summary>
        /// Stores the twenty lists and the account, builds the worker and caps the thread pool;
        /// nothing is sent here. MyUpload_Load starts the worker, so nothing is uploaded until the
        /// form's Load event fires. Steps read Count or call FindAll on these lists without a null
        /// check.
        /// </summary>
        public MyUpload(List<MPlan> plans, List<MGroup> groups, List<MKeyWord> keys, List<MIdea> ideas,
            List<MShadowIdea> shadowIdeas, List<MExtraidea> exideas, List<MSuperCrownidea> superCrownideas,
            List<MSuperCrownidea> shadowSuperCrownIdeas, List<MSuperCrownidea> mobileSuperCrownideas,
            List<MSuperCrownidea> shadowMobileSuperCrownIdeas, List<MSuperCrownkeyword> superCrownkeywords,
            List<MSuperCrownkeyword> mobileSupercrownkeywords, List<MCrownCommonKey> pcCrownCommonKeys,
            List<MCrownCommonKey> pcShadowCrownCommonKeys, List<MCrownCommonKey> mobileCrownCommonKeys,
            List<MCrownCommonKey> shadowMobileCrownCommonKeys, List<MCrownList> pcCrownLists, List<MCrownList> pcShadowCrownLists,
            List<MCrownList> mobileCrownLists, List<MCrownList> mobileShadowCrownLists, MAccount account)
        {
            // Creates dgv_message, progressBar_Upload and lbProgressTip and hooks Load. It runs
            // first because everything after it, and every handler, assumes those controls exist.
            InitializeComponent();
            this._account = account;
            this._plans = plans;
            this._groups = groups;
            this._keys = keys;
            this._ideas = ideas;
            this._ideaShadows = shadowIdeas;
            this._exideas = exideas;
            this._supercrownideas = superCrownideas;
            this._shadowSuperCrownIdeas = shadowSuperCrownIdeas;
            this._mobileSupercrownideas = mobileSuperCrownideas;
            this._shadowMobileSuperCrownIdeas = shadowMobileSuperCrownIdeas;
            this._supercrownkeywords = superCrownkeywords;
            this._mobileSupercrownkeywords = mobileSupercrownkeywords;
            this._pcCrownCommonKeys = pcCrownCommonKeys;
            this._pcShadowCrownCommonKeys = pcShadowCrownCommonKeys;
            this._mobileCrownCommonKeys = mobileCrownCommonKeys;
            this._mobileShadowCrownCommonKeys = shadowMobileCrownCommonKeys;
            this._pcCrownLists = pcCrownLists;
            this._pcShadowCrownLists = pcShadowCrownLists;
            this._mobileCrownLists = mobileCrownLists;
            this._mobileShadowCrownLists = mobileShadowCrownLists;
            // Keyed by the account id as text, so _account must be non-null by this line or the
            // constructor throws.
            aDbkey = new DBKey() { Type = DBType.SubDb, Key = _account.AccountID.ToString()};
            IsUserCancel = false;
            // ReportProgress needs WorkerReportsProgress set to true, or it throws
            // InvalidOperationException. Every step calls it, so the two flags below must stay on.
            backWorker = new BackgroundWorker();
            backWorker.WorkerReportsProgress = true;
            backWorker.WorkerSupportsCancellation = true;
            backWorker.DoWork += backWorker_DoWork;
            backWorker.ProgressChanged += backWorker_ProgressChanged;
            backWorker.RunWorkerCompleted += backWorker_RunWorkerCompleted;
            // Limits the process-wide pool's worker and I/O threads to threadPoolSIze, which
            // bounds how many queued batches run together. SetMaxThreads leaves the limits
            // unchanged and returns false when the value is below the processor count.
            ThreadPool.SetMaxThreads(threadPoolSIze, threadPoolSIze);
        }

        /// <summary>
        /// Runs after DoWork returns, whether Upload finished or the catch swallowed an exception.
        /// Because the catch does not rethrow, e.Error stays unset in that case, and IsUserCancel
        /// is what tells the two outcomes apart here.
        /// </summary>
        private void backWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!IsUserCancel)
            {
                // Overwrites row 0, which ShowInitItem filled with the account line, with the
                // finish text. The count rows 1 to 13 keep the values the last ProgressChanged
                // wrote.
                this.dgv_message.Rows[0].Cells[0].Value = AppErrors.MyUpload_ReleaseFinish_Content;
                if (OnUploadFinished != null)
                {
                    this.OnUploadFinished(sender, e);
                }
            }
        }

        /// <summary>
        /// 进度改变响应
        /// </summary>
        private void backWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Success is upload minus fail, floored at zero. Fail counters grow as soon as a batch
            // reports, but upload counters grow only after the batch's wait, so mid-step the
            // difference can drop below zero. With 0 groups counted and 3 failures reported, 0 - 3
            // = -3 shows as 0. Once the 10-group batch is counted, the row reads 10 - 3 = 7.
            int planSuccessCount = planUploadCount - planFailCount;
            planSuccessCount = planSuccessCount > 0 ? planSuccessCount : 0;
            int groupSuccessCount = groupUploadCount - groupFailCount;
            groupSuccessCount = groupSuccessCount > 0 ? groupSuccessCount : 0;
            int keywordSuccessCount = keywordUploadCount - keywordFailCount;
            keywordSuccessCount = keywordSuccessCount > 0 ? keywordSuccessCount : 0;
            int ideaSuccessCount = ideaUploadCount - ideaFailCount;
            ideaSuccessCount = ideaSuccessCount > 0 ? ideaSuccessCount : 0;
            int exideaSuccessCount = exideaUploadCount - exideaFailCount;
            exideaSuccessCount = exideaSuccessCount > 0 ? exideaSuccessCount : 0;
            int pcSuperCrownideaSuccessCount = supercrownideaUploadCount - pcSuperCrownideaFailCount;
            pcSuperCrownideaSuccessCount = pcSuperCrownideaSuccessCount > 0 ? pcSuperCrownideaSuccessCount : 0;
            int mobileSuperCrwonideaSuccessCount = mobileSupercrownideaUploadCount - mobileSuperCrownideaFailCount;
            mobileSuperCrwonideaSuccessCount = mobileSuperCrwonideaSuccessCount > 0
                ? mobileSuperCrwonideaSuccessCount
                : 0;
            int pcSuperCrownkeywordSuccessCount = supercrownkeywordUploadCount - pcSuperCrownkeywordFailCount;
            pcSuperCrownkeywordSuccessCount = pcSuperCrownkeywordSuccessCount > 0
                ? pcSuperCrownkeywordSuccessCount
                : 0;
            int mobileSuperCrownkeywordSuccessCount = mobileSupercrownkeywordUploadCount -
                                                      mobileSuperCrownkeywordFailCount;
            mobileSuperCrownkeywordSuccessCount = mobileSuperCrownkeywordSuccessCount > 0
                ? mobileSuperCrownkeywordSuccessCount
                : 0;
            int pcCrownCommonKeySuccessCount = pcCrownCommonKeyUploadCount - pcCrownCommonKeyFailedCount;
            pcCrownCommonKeySuccessCount = pcCrownCommonKeySuccessCount > 0 ? pcCrownCommonKeySuccessCount : 0;
            int mobileCrownCommonKeySuccessCount = mobileCrownCommonKeyUploadCount - mobileCrownCommonKeyFailedCount;
            mobileCrownCommonKeySuccessCount = mobileCrownCommonKeySuccessCount > 0
                ? mobileCrownCommonKeySuccessCount
                : 0;
            int pcCrownListSuccessCount = pcCrownListUploadCount - pcCrownListFailedCount;
            pcCrownListSuccessCount = pcCrownListSuccessCount > 0 ? pcCrownListSuccessCount : 0;
            int mobileCrownListSuccessCount = mobileCrownListUploadCount - mobileCrownListFailedCount;
            mobileCrownListSuccessCount = mobileCrownListSuccessCount > 0 ? mobileCrownListSuccessCount : 0;

            // The counter fields are read when this handler runs, which can be after the reporting
            // step has moved on, so rows show the latest values rather than those at the moment of
            // the report. The shadow upload counters go in directly as their success figures.
            ShowListItemCount(ref this.dgv_message, planSuccessCount, planFailCount,
                groupSuccessCount, groupFailCount,
                keywordSuccessCount, keywordFailCount,
                ideaSuccessCount, ideaFailCount, ideaShadowUploadCount,
                exideaSuccessCount, exideaFailCount,
                pcSuperCrownideaSuccessCount, pcSuperCrownideaFailCount, superShadowCrownIdeaUploadCount,
                mobileSuperCrwonideaSuccessCount, mobileSuperCrownideaFailCount, mobileShadowSuperCrownIdeaUploadCount,
                pcSuperCrownkeywordSuccessCount, pcSuperCrownkeywordFailCount,
                mobileSuperCrownkeywordSuccessCount, mobileSuperCrownkeywordFailCount,
                pcCrownCommonKeySuccessCount, pcCrownCommonKeyFailedCount, pcShadowCrownCommonKeyUploadCount,
                mobileCrownCommonKeySuccessCount, mobileCrownCommonKeyFailedCount, mobileShadowCrownCommonKeyUploadCount,
                pcCrownListSuccessCount, pcCrownListFailedCount, pcShadowCrownListUploadCount,
                mobileCrownListSuccessCount, mobileCrownListFailedCount, mobileShadowCrownListUploadCount);
            // e.ProgressPercentage comes from a step: 0 from SetProgressTip, then percentages per
            // plan or per batch up to 100. The bar therefore restarts at 0 for each step instead
            // of tracking the whole run. The Invoke branch covers the case where this handler is
            // raised off the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayHandler(delegate
                {
                    this.progressBar_Upload.Value = e.ProgressPercentage;
                }));
            }
            else
            {
                this.progressBar_Upload.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// 显示列表成功和失败的数目
        /// </summary>
        public void ShowListItemCount(ref DataGridView dgv,
            int planSuccessCount, int planFailedCount,
            int groupSuccessCount, int groupFailedCount,
            int keywordSuccessCount, int keywordFailedCount,
            int ideaSuccessCount, int ideaFailedCount, int ideaShadowSuccessCount,
            int exideaSuccessCount, int exideaFailedCount,
            int superCrownideaSuccessCount, int superCrownideaFailedCount, int superShadowCrownIdeaSuccessCount,
            int mobileSuperCrownideaSuccessCount, int mobileSuperCrownideaFailedCount, int mobileShadowSuperCrownIdeaSuccessCount,
            int superCrownkeywordSuccessCount, int superCrownkeywordFailedCount,
            int mobileSuperCrownkeywordSuccessCount, int mobileSuperCrownkeywordFailedCount,
            int pcCrownCommonKeySuccessCount, int pcCrownCommonKeyFailedCount, int pcShadowCrownCommonKeySuccessCount,
            int mobileCrownCommonKeySuccessCount, int mobileCrownCommonKeyFailedCount, int mobileShadowCrownCommonKeySuccessCount,
            int pcCrownListSuccessCount, int pcCrownListFailedCount, int pcShadowCrownListSuccessCount,
            int mobileCrownListSuccessCount, int mobileCrownListFailedCount, int mobileShadowCrownListSuccessCount)
        {

            // Row indexes here must match the order in which ShowInitItem adds its labels. Row 1
            // is plans, 2 groups, 3 keywords, 4 ideas, 5 extra ideas, 6 and 7 PC and mobile super
            // crown ideas, 8 and 9 their keywords, 10 and 11 common keys, and 12 and 13 crown
            // lists. Adding or reordering a kind means changing both methods together.
            dgv.Rows[4].Cells[0].Value = string.Format("创意：{0}成功，{1}失败,影子:{2}成功",
                Convert.ToString(ideaSuccessCount), ideaFailedCount.ToString(), ideaShadowSuccessCount);

            dgv.Rows[1].Cells[0].Value = string.Format("推广计划：{0}成功，{1}失败",
                Convert.ToString(planSuccessCount), planFailedCount.ToString());
            dgv.Rows[2].Cells[0].Value = string.Format("推广组：{0}成功，{1}失败",
                Convert.ToString(groupSuccessCount), groupFailedCount.ToString());
            dgv.Rows[3].Cells[0].Value = string.Format("关键词：{0}成功，{1}失败",
                Convert.ToString(keywordSuccessCount), keywordFailedCount.ToString());

            dgv.Rows[5].Cells[0].Value = string.Format("皇冠样式：{0}成功，{1}失败",
                Convert.ToString(exideaSuccessCount), exideaFailedCount.ToString());

            dgv.Rows[6].Cells[0].Value = string.Format("计算机超级皇冠创意：{0}成功，{1}失败,影子:{2}成功",
                Convert.ToString(superCrownideaSuccessCount), superCrownideaFailedCount.ToString(), superShadowCrownIdeaSuccessCount);
            dgv.Rows[7].Cells[0].Value = string.Format("移动超级皇冠创意：{0}成功，{1}失败,影子:{2}成功",
                Convert.ToString(mobileSuperCrownideaSuccessCount), mobileSuperCrownideaFailedCount.ToString(), mobileShadowSuperCrownIdeaSuccessCount);
            dgv.Rows[8].Cells[0].Value = string.Format("计算机超级皇冠关键词：{0}成功，{1}失败",
                Convert.ToString(superCrownkeywordSuccessCount), superCrownkeywordFailedCount.ToString());
            dgv.Rows[9].Cells[0].Value = string.Format("移动超级皇冠关键词：{0}成功，{1}失败",
                Convert.ToString(mobileSuperCrownkeywordSuccessCount), mobileSuperCrownkeywordFailedCount.ToString());

            dgv.Rows[10].Cells[0].Value = string.Format("计算机皇冠通用词：{0}成功，{1}失败,影子:{2}成功",
                Convert.ToString(pcCrownCommonKeySuccessCount), pcCrownCommonKeyFailedCount.ToString(), pcShadowCrownCommonKeySuccessCount);
            dgv.Rows[11].Cells[0].Value = string.Format("移动皇冠通用词：{0}成功，{1}失败,影子:{2}成功",
                Convert.ToString(mobileCrownCommonKeySuccessCount), mobileCrownCommonKeyFailedCount.ToString(), mobileShadowCrownCommonKeySuccessCount);
            dgv.Rows[12].Cells[0].Value = string.Format("计算机皇冠列表：{0}成功，{1}失败,影子:{2}成功",
                Convert.ToString(pcCrownListSuccessCount), pcCrownListFailedCount.ToString(), pcShadowCrownListSuccessCount);
            dgv.Rows[13].Cells[0].Value = string.Format("移动皇冠列表：{0}成功，{1}失败,影子:{2}成功",
                Convert.ToString(mobileCrownListSuccessCount), mobileCrownListFailedCount.ToString(), mobileShadowCrownListSuccessCount);
        }


        /// <summary>
        /// 使用线程上传
        /// </summary>
        private void backWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Exceptions thrown inside batch callbacks are caught by SetOnFailure on the pool
            // thread and never arrive here. What does arrive are exceptions from the parts of
            // Upload that run on this thread, such as UploadAccount, the plan steps and the step
            // loops themselves.
            try
            {
                
                // The log line takes the id from BAccount.CurrentAccount, not from _account.
                MyLog.TimeLog.Print.Debug(string.Format("----------------------------{0}:上传更新性能数据----------------------------", BAccount.CurrentAccount.AccountID));

                Upload();
                
            }
            catch (Exception error)
            {
                // Marks the run as stopped, so RunWorkerCompleted shows no finish message and
                // raises no OnUploadFinished. It then clears and disposes CommonState, shows a
                // modal warning and logs the exception. The exception is not rethrown, so the
                // worker completes normally.
                IsUserCancel = true;
                CommonState.ClearTag();
                CommonState.Dispose();
                MyMessageDialog a_MessageDialog = new MyMessageDialog(AppErrors.System_Title_Warning, "网络链接发生异常:请稍后再试", DialogType.WARNING, MessageBoxButtons.OK);
                a_MessageDialog.ShowDialog();
                if(MyApplication.logError.IsErrorEnabled)
                {
                    MyApplication.logError.Error("上传错误：", error);
                }

            }
        }

        /// <summary>
        /// 重载加载时的方法
        /// 开始的时候显示账户名称 
        /// 开始发布
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyUpload_Load(object sender, EventArgs e)
        {
            // Row 0 gets the account line and rows 1 to 13 get the kind labels before the worker
            // starts. This order matters because ProgressChanged and RunWorkerCompleted write to
            // those row indexes.
            ShowInitItem(ref this.dgv_message, _account.AccountName);
            // RunWorkerAsync throws InvalidOperationException while the worker is busy, so this
            // guard keeps a repeated Load from failing.
            if (!backWorker.IsBusy)
            {
                backWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// ucUpload用户控件加载时显示
        /// </summary>
        public void ShowInitItem(ref DataGridView dgv,
                       string accountName)
        {
            // Builds the fixed layout that ShowListItemCount and RunWorkerCompleted depend on: 14
            // rows, index 0 for the account and 1 to 13 for the kinds. A second call would append
            // another set of rows after the first, and the index-based writes would keep updating
            // the first set.
            AddMessage(ref dgv, "正在发布账户：" + accountName);
            AddMessage(ref dgv, "推广计划：");
            AddMessage(ref dgv, "推广组：");
            AddMessage(ref dgv, "关键词：");
            AddMessage(ref dgv, "创意：");
            AddMessage(ref dgv, "皇冠样式：");
            AddMessage(ref dgv, "计算机超级皇冠创意：");
            AddMessage(ref dgv, "移动超级皇冠创意：");
            AddMessage(ref dgv, "计算机超级皇冠关键词：");
            AddMessage(ref dgv, "移动超级皇冠关键词：");
            AddMessage(ref dgv, "计算机皇冠通用词：");
            AddMessage(ref dgv, "移动皇冠通用词：");
            AddMessage(ref dgv, "计算机皇冠列表：");
            AddMessage(ref dgv, "移动皇冠列表：");
        }

        private void AddMessage(ref DataGridView dgv, string message)
        {
            // Appends one single-cell row. The grid has one column and disallows rows added by the
            // user, so its rows come only from calls like this.
            dgv.Rows.Add(new object[] { message });
        }

        #region 逻辑
        /// <summary>
        /// 上传数据过程
        /// </summary>
        private void Upload()
        {
            // Fixed publishing order. Plans and groups are added and updated before any keyword,
            // idea or crown step, and groups and plans are deleted only after all of those. Within
            // a kind, shadow deletes run first where a kind has them, then deletes, then adds,
            // then updates. IsUserCancel is rechecked before every call, so a cancelled run stops
            // at the next boundary.
            if (!IsUserCancel)
            {
                // Sends the account first, and only when its Tag is Modify.
                UploadAccount();
            }

            if (!IsUserCancel)
            {
                // Plans are added and updated here, but their deletion waits until the end of this
                // method.
                AddPlan();
            }

            if (!IsUserCancel)
            {
                UpdatePlan();
            }

            if (!IsUserCancel)
            {
                // Groups follow the same pattern as plans: add and update now, delete at the end.
                AddGroup();
            }

            if (!IsUserCancel)
            {

                UpdateGroup();
            }
            if (!IsUserCancel)
            {
                // Keyword changes run in three steps: deletes, then adds, then updates. Each step
                // waits for all its batches before the next step begins.
                DeleteKeyword();
            }
            if (!IsUserCancel)
            {
                AddKeyword();
            }

            if (!IsUserCancel)
            {

                UpdateKeyword();
            }
            if (!IsUserCancel)
            {
                // Every shadow idea is deleted before any idea step runs.
                DeleteShadowIdea();
            }
            if (!IsUserCancel)
            {
                DeleteIdea();
            }
            if (!IsUserCancel)
            {
                AddIdea();
            }
            if (!IsUserCancel)
            {
                UpdateIdea();
            }
            if (!IsUserCancel)
            {
                // Extra ideas follow the same delete, add, update order, using their own counters
                // and row 5.
                DeleteExtraIdea();
            }
            if (!IsUserCancel)
            {
                AddExtraidea();
            }
            if (!IsUserCancel)
            {
                UpdateExtraIdea();
            }

            //皇冠功能相关的更新
            //计算机皇冠创意
            if (!IsUserCancel)
            {
                // PC super crown ideas: shadow copies first, then deletes, adds and updates. The
                // mobile block below repeats the same order with its own lists and counters.
                DeleteShadowPCSuperCrownIdea();
            }
            if (!IsUserCancel)
            {
                DeleteSuperCrownidea();
            }
            if (!IsUserCancel)
            {
                AddSuperCrownidea();
            }
            if (!IsUserCancel)
            {
                UpdateSuperCrownidea();
            }

            //移动皇冠创意
            if (!IsUserCancel)
            {
                DeleteShadowMobileSuperCrownIdea();
            }
            if (!IsUserCancel)
            {
                DeleteMobileSuperCrownidea();
            }
            if (!IsUserCancel)
            {
                AddMobileSuperCrownidea();
            }
            if (!IsUserCancel)
            {
                UpdateMobileSuperCrownidea();
            }

            //计算机皇冠关键词
            if (!IsUserCancel)
            {
                // Crown keywords have no shadow list, so each of the PC and mobile blocks is just
                // delete, add, update.
                DeleteSuperCrownkeyword();
            }
            if (!IsUserCancel)
            {
                AddSuperCrownkeyword();
            }
            if (!IsUserCancel)
            {
                UpdateSuperCrownkeyword();
            }

            //移动皇冠关键词
            if (!IsUserCancel)
            {
                DeleteMobileSuperCrownkeyword();
            }
            if (!IsUserCancel)
            {
                AddMobileSuperCrownkeyword();
            }
            if (!IsUserCancel)
            {
                UpdateMobileSuperCrownkeyword();
            }

            //计算机皇冠通用词
            if (BAccount.IsSmallAccountOrFullAccount(BAccount.CurrentAccount.AccountID, "crown_commonkey_sample"))
            {
                // The whole PC common-key block runs only when
                // BAccount.IsSmallAccountOrFullAccount returns true for the current account and
                // the given key. When it returns false, the four steps are skipped and row 10
                // keeps zero counts. The mobile common-key steps below have no such check.
                if (!IsUserCancel)
                {
                    DeletePcShadowCommonKey();
                }
                if (!IsUserCancel)
                {
                    DeletePcCrownCommonKey();
                }
                if (!IsUserCancel)
                {
                    AddPcCrownCommonKey();
                }
                if (!IsUserCancel)
                {
                    UpdatePcCrownCommonkey();
                }
            }

            //移动皇冠通用词
            if (!IsUserCancel)
            {
                // Mobile common keys run for every account: shadow delete, delete, add, update.
                DeleteMobileShadowCrownCommonKey();
            }
            if (!IsUserCancel)
            {
                DeleteMobileCrownCommonKey();
            }
            if (!IsUserCancel)
            {
                AddMobileCrownCommonKey();
            }
            if (!IsUserCancel)
            {
                UpdateMobileCrownCommonkey();
            }

            if (!IsUserCancel)
            {
                // PC and mobile crown lists follow the same shadow-delete, delete, add, update
                // order.
                DeleteShadowPCCrownList();
            }
            if (!IsUserCancel)
            {
                DeletePCCrownList();
            }
            if (!IsUserCancel)
            {
                AddPCCrownList();
            }
            if (!IsUserCancel)
            {
                UpdatePCCrownList();
            }

            if (!IsUserCancel)
            {
                DeleteMobileShadowCrownList();
            }
            if (!IsUserCancel)
            {
                DeleteMobileCrownList();
            }
            if (!IsUserCancel)
            {
                AddMobileCrownList();
            }
            if (!IsUserCancel)
            {
                UpdateMobileCrownList();
            }
            if (!IsUserCancel)
            {
                // Groups are deleted here and plans right after, once every child kind has been
                // processed.
                DeleteGroup();
            }
            if (!IsUserCancel)
            {
                DeletePlan();
            }
            // Reached even when IsUserCancel is set, because only the step calls are guarded. An
            // exception thrown from a step skips these lines, since control jumps to DoWork's
            // catch.
            MyControlDelegate.Control_Visible(lbProgressTip, false);
            MyControlDelegate.Control_Visible(progressBar_Upload, false);   
        }

        /// <summary>
        /// Starts a step's display. Reporting 0 resets the bar and refreshes every count row; the
        /// label then reads 正在发布 plus the kind and an ellipsis, so "关键词" becomes 正在发布关键词.... The
        /// plan steps call it even when no plan matches. The batched steps call it only after
        /// passing their empty check.
        /// </summary>
        private void SetProgressTip(string tip)
        {
            backWorker.ReportProgress(0);
            tip = "正在发布" + tip + "...";
            MyControlDelegate.Control_Text(lbProgressTip, tip);
            
        }
        #region 分为5步上传
        /// <summary>
        /// 上传账户
        /// </summary>
        /// <returns></returns>
        private void UploadAccount()
        {
            // Runs only for an account whose Tag is Modify. Otherwise nothing is sent, nothing is
            // logged and isFirst keeps its value.
            if (_account.Tag == MelrorixEnum.OnlineType.Modify)
            {
                watcher.Reset();
                watcher.Start();
                SetProgressTip("账户");
                AccountUploaderCreator creator = new AccountUploaderCreator(_account);
                // When it happens, the account update is the first uploader created in the run,
                // and it is built with isFirst still true. Clearing the flag right after means no
                // later uploader sees true.
                IUploader actUploder = creator.CreateUploader(isFirst);
                isFirst = false;
                actUploder.OnFailed += AccUploader_OnFailed;
                // Runs on this worker thread, so an exception here goes to DoWork's catch and ends
                // the run. A failure reported through OnFailed only adds an error entry, because
                // AccUploader_OnFailed keeps no counter.
                actUploder.Update();
                watcher.Stop();
                MyLog.TimeLog.Print.Debug(string.Format("上传更新账户信息：{0}毫秒", watcher.ElapsedMilliseconds));
            }
        }

        #region 计划的逻辑
        /// <summary>
        /// 删除推广计划
        /// </summary>
        private void DeletePlan()
        {
            // Deletes plans tagged UnSelect one plan at a time on this worker thread, without the
            // batching and pool used elsewhere. It runs last in Upload, after the groups are
            // deleted. Unlike the batched steps it has no empty check: with no match it still
            // resets the bar and label and logs a count of 0.
            List<MPlan> selectedPlans = _plans.FindAll(model => model.Tag == MelrorixEnum.OnlineType.UnSelect);
            watcher.Reset();
            watcher.Start();
            SetProgressTip("推广计划");
            foreach (MPlan plan in selectedPlans)
            {
                if (IsUserCancel)
                {
                    return;
                }
                // planUploadCount is shared by the add, update and delete steps, so only the very
                // first plan sent in the whole run keeps isFirst as it stands; every later plan
                // clears it. If the account was updated, even the first plan sees false.
                if (planUploadCount > 0)
                {
                    isFirst = false;
                }
                // Counted before the upload, so a plan is counted even if its uploader then
                // throws, and that exception leaves this method for DoWork's catch.
                planUploadCount += 1;

                // Each plan's uploader gets the full loaded child lists, not lists filtered to
                // this plan.
                PlanUploadCreator creator = new PlanUploadCreator(plan,
                    _groups, _keys, _ideas, _ideaShadows, _exideas, _supercrownideas, _mobileSupercrownideas, _supercrownkeywords, _mobileSupercrownkeywords,
                    _pcCrownCommonKeys, _mobileCrownCommonKeys, _mobileCrownLists);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += planUploader_OnFailed;
                uploader.Delete();
                // Progress is measured over all loaded plans, unchanged ones included, using the
                // counter shared by the three plan steps. With 8 plans, 2 added and 2 deleted, the
                // adds report 12 and 25, and the deletes, which run last, report 37 and 50. The
                // division only runs inside the loop, which needs a match, so _plans.Count is at
                // least 1.
                backWorker.ReportProgress(planUploadCount * 100 / _plans.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除创意：{0}个,{1}毫秒", selectedPlans.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Sends plans tagged Modify one at a time, just after AddPlan. It shares planUploadCount
        /// with the other plan steps, so its progress values continue from where AddPlan stopped.
        /// </summary>
        private void UpdatePlan()
        {
            List<MPlan> selectedPlans = _plans.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Modify);
            watcher.Reset();
            watcher.Start();
            SetProgressTip("推广计划");
            foreach (MPlan plan in selectedPlans)
            {
                if (IsUserCancel)
                {
                    return;
                }
                if (planUploadCount > 0)
                {
                    isFirst = false;
                }
                planUploadCount += 1;

                PlanUploadCreator creator = new PlanUploadCreator(plan,
                    _groups, _keys, _ideas, _ideaShadows, _exideas, _supercrownideas, _mobileSupercrownideas, _supercrownkeywords, _mobileSupercrownkeywords,
                    _pcCrownCommonKeys, _mobileCrownCommonKeys, _mobileCrownLists);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += planUploader_OnFailed;
                uploader.Update();
                backWorker.ReportProgress(planUploadCount * 100 / _plans.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传更新推广计划：{0}个,{1}毫秒", selectedPlans.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Sends plans tagged Initialized one at a time. As the first plan step it runs right after
        /// the account and before any group step.
        /// </summary>
        private void AddPlan()
        {
            List<MPlan> selectedPlans = _plans.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Initialized);
            watcher.Reset();
            watcher.Start();
            SetProgressTip("推广计划");
            foreach (MPlan plan in selectedPlans)
            {
                if (IsUserCancel)
                {
                    return;
                }
                if (planUploadCount > 0)
                {
                    isFirst = false;
                }
                planUploadCount += 1;

                PlanUploadCreator creator = new PlanUploadCreator(plan,
                    _groups, _keys, _ideas, _ideaShadows, _exideas, _supercrownideas, _mobileSupercrownideas, _supercrownkeywords, _mobileSupercrownkeywords,
                    _pcCrownCommonKeys, _mobileCrownCommonKeys, _mobileCrownLists);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += planUploader_OnFailed;
                uploader.Add();
                backWorker.ReportProgress(planUploadCount * 100 / _plans.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传添加推广计划：{0}个,{1}毫秒", selectedPlans.Count, watcher.ElapsedMilliseconds));
        }
        #endregion

        #region 组的逻辑
        /// <summary>
        /// Deletes groups tagged UnSelect in batches of UploadBatchSize.Group (10) on the thread
        /// pool, each batch carrying the child items of its groups. It runs near the end of Upload,
        /// just before DeletePlan. With no match it returns at once, without touching the bar, the
        /// label or the log.
        /// </summary>
        private void DeleteGroup()
        {
            List<MGroup> selectedGroups = _groups.FindAll(model => model.Tag == MelrorixEnum.OnlineType.UnSelect);
            if (selectedGroups.Count < 1)
            {
                return;
            }
            int groupbatch = Convert.ToInt32(UploadBatchSize.Group);
            // Adds one batch for a remainder. 25 groups give 25 / 10 = 2 full batches plus
            // divideBar 1, so 3 batches; 20 groups give 2 plus 0, so 2.
            int divideBar = selectedGroups.Count % groupbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("推广组");
            // The bound depends only on values that do not change inside the loop, so it stays at
            // the batch count worked out above.
            for (int i = 0; i < selectedGroups.Count / groupbatch + divideBar; i++)
            {
                // Returning here skips the wait loop below. Batches already queued keep running,
                // their events are never waited on or closed, their sizes are not added to
                // groupUploadCount, and the stopwatch is left running.
                if (IsUserCancel)
                {
                    return;
                }
                // The count is the smaller of the batch size and what is left. For 25 groups, i =
                // 0 gives GetRange(0, 10), i = 1 gives (10, 10), and i = 2 gives (20, 5). GetRange
                // returns a new list, so no two batches share a list object.
                List<MGroup> listModel = selectedGroups.GetRange(i * groupbatch,
                    (((selectedGroups.Count - i * groupbatch) > groupbatch) ? groupbatch : (selectedGroups.Count - i * groupbatch)));
                // groupUploadCount only changes in the wait loops, after dispatching ends, so
                // during this loop it holds the totals from earlier group steps. In DeleteGroup,
                // earlier add or update steps have usually counted something, and the flag is
                // cleared.
                if (groupUploadCount > 0)
                {
                    isFirst = false;
                }
                // A set of the batch's group uuids, so each child lookup below costs one hash
                // check per item instead of a scan of the batch.
                HashSet<string> groupUuids = new HashSet<string>();
                listModel.ForEach(g =>
                {
                    groupUuids.Add(g.Groupuuid);
                });

                // Children are matched by Groupuuid against the whole loaded lists, whatever their
                // own Tag, so a batch carries every loaded keyword, idea and crown item belonging
                // to its groups.
                List<MKeyWord> subKeys = _keys.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MIdea> subIdeas = _ideas.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MShadowIdea> subShadowIdeas = _ideaShadows.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MExtraidea> subExideas = _exideas.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MSuperCrownidea> subSupercrownideas = _supercrownideas.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MSuperCrownidea> subMobileSupercrownideas = _mobileSupercrownideas.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MSuperCrownkeyword> subSupercrownkeywords = _supercrownkeywords.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MSuperCrownkeyword> subMobileSupercrownkeywords = _mobileSupercrownkeywords.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MCrownCommonKey> subPcCrownCommonKeys = _pcCrownCommonKeys.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MCrownCommonKey> subMobileCrownCommonKeys = _mobileCrownCommonKeys.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MCrownList> subMobileCrownLists = _mobileCrownLists.FindAll(model => groupUuids.Contains(model.Groupuuid));

                UploadParam param = new UploadParam();
                param.grouplist = listModel;
                param.keywordlist = subKeys;
                param.idealist = subIdeas;
                param.extraidealist = subExideas;
                param.superCrownidealist = subSupercrownideas;
                param.mobileSuperCrownidealist = subMobileSupercrownideas;
                param.superCrownkeywordlist = subSupercrownkeywords;
                param.mobileSuperCrownkeywordlist = subMobileSupercrownkeywords;
                param.pcCrownCommonkeylist = subPcCrownCommonKeys;
                param.mobileCrownCommonkeylist = subMobileCrownCommonKeys;
                param.mobileCrownListlist = subMobileCrownLists;
                // One unsignaled event per batch. Its index in mrEvents matches its index in
                // mrBatchSizes, and the wait loop relies on that to add the right size for each
                // batch.
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                // SetOnFailure wraps doGroupDelete, so an exception from the uploader is logged
                // and the event is still set. If the pool cap took effect, at most threadPoolSIze
                // batches run at once and the rest wait in the pool's queue.
                ThreadPool.QueueUserWorkItem(SetOnFailure(doGroupDelete), param);
            }
            // Waits in queue order, not completion order. If batch 2 finishes before batch 0, its
            // count and progress are applied only after batch 0's wait returns. With 3 batches the
            // reports are 33, 66 and 100.
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                // Adds the batch size whether or not the batch succeeded. Its failures arrive
                // separately through GroupUploader_OnFailed, and ProgressChanged subtracts them.
                groupUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除推广组：{0}个,{1}毫秒", selectedGroups.Count, watcher.ElapsedMilliseconds));
        }


        /// <summary>
        /// Same batching and child gathering as DeleteGroup, for groups tagged Modify, sent through
        /// doGroupUpdate. It runs right after AddGroup, so groupUploadCount already includes the
        /// added groups, and isFirst is cleared if any group was counted.
        /// </summary>
        private void UpdateGroup()
        {
            List<MGroup> selectedGroups = _groups.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Modify);
            if (selectedGroups.Count < 1)
            {
                return;
            }
            int groupbatch = Convert.ToInt32(UploadBatchSize.Group);
            int divideBar = selectedGroups.Count % groupbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("推广组");
            for (int i = 0; i < selectedGroups.Count / groupbatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MGroup> listModel = selectedGroups.GetRange(i * groupbatch,
                    (((selectedGroups.Count - i * groupbatch) > groupbatch) ? groupbatch : (selectedGroups.Count - i * groupbatch)));
                if (groupUploadCount > 0)
                {
                    isFirst = false;
                }

                HashSet<string> groupUuids = new HashSet<string>();
                listModel.ForEach(g =>
                {
                    groupUuids.Add(g.Groupuuid);
                });

                List<MKeyWord> subKeys = _keys.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MIdea> subIdeas = _ideas.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MShadowIdea> subShadowIdeas = _ideaShadows.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MExtraidea> subExideas = _exideas.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MSuperCrownidea> subSupercrownideas = _supercrownideas.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MSuperCrownidea> subMobileSupercrownideas = _mobileSupercrownideas.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MSuperCrownkeyword> subSupercrownkeywords = _supercrownkeywords.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MSuperCrownkeyword> subMobileSupercrownkeywords = _mobileSupercrownkeywords.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MCrownCommonKey> subPcCrownCommonKeys = _pcCrownCommonKeys.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MCrownCommonKey> subMobileCrownCommonKeys = _mobileCrownCommonKeys.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MCrownList> subMobileCrownLists = _mobileCrownLists.FindAll(model => groupUuids.Contains(model.Groupuuid));

                UploadParam param = new UploadParam();
                param.grouplist = listModel;
                param.keywordlist = subKeys;
                param.idealist = subIdeas;
                param.extraidealist = subExideas;
                param.superCrownidealist = subSupercrownideas;
                param.mobileSuperCrownidealist = subMobileSupercrownideas;
                param.superCrownkeywordlist = subSupercrownkeywords;
                param.mobileSuperCrownkeywordlist = subMobileSupercrownkeywords;
                param.pcCrownCommonkeylist = subPcCrownCommonKeys;
                param.mobileCrownCommonkeylist = subMobileCrownCommonKeys;
                param.mobileCrownListlist = subMobileCrownLists;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doGroupUpdate), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                groupUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传更新推广组：{0}个,{1}毫秒", selectedGroups.Count, watcher.ElapsedMilliseconds));
        }


        /// <summary>
        /// Adds groups tagged Initialized in batches of 10, with their child items, through
        /// doGroupAdd. As the first group step it sees groupUploadCount at 0, so its own batches
        /// never clear isFirst, although plans or the account may already have cleared it.
        /// </summary>
        private void AddGroup()
        {
            List<MGroup> selectedGroups = _groups.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Initialized);
            if (selectedGroups.Count < 1)
            {
                return;
            }
            int groupbatch = Convert.ToInt32(UploadBatchSize.Group);
            int divideBar = selectedGroups.Count % groupbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("推广组");
            for (int i = 0; i < selectedGroups.Count / groupbatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MGroup> listModel = selectedGroups.GetRange(i * groupbatch,
                    (((selectedGroups.Count - i * groupbatch) > groupbatch) ? groupbatch : (selectedGroups.Count - i * groupbatch)));
                if (groupUploadCount > 0)
                {
                    isFirst = false;
                }

                HashSet<string> groupUuids = new HashSet<string>();
                listModel.ForEach(g => { groupUuids.Add(g.Groupuuid); });

                List<MKeyWord> subKeys = _keys.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MIdea> subIdeas = _ideas.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MShadowIdea> subShadowIdeas = _ideaShadows.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MExtraidea> subExideas = _exideas.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MSuperCrownidea> subSupercrownideas = _supercrownideas.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MSuperCrownidea> subMobileSupercrownideas = _mobileSupercrownideas.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MSuperCrownkeyword> subSupercrownkeywords = _supercrownkeywords.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MSuperCrownkeyword> subMobileSupercrownkeywords = _mobileSupercrownkeywords.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MCrownCommonKey> subPcCrownCommonKeys = _pcCrownCommonKeys.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MCrownCommonKey> subMobileCrownCommonKeys = _mobileCrownCommonKeys.FindAll(model => groupUuids.Contains(model.Groupuuid));
                List<MCrownList> subMobileCrownLists = _mobileCrownLists.FindAll(model => groupUuids.Contains(model.Groupuuid));

                UploadParam param = new UploadParam();
                param.grouplist = listModel;
                param.keywordlist = subKeys;
                param.idealist = subIdeas;
                param.extraidealist = subExideas;
                param.superCrownidealist = subSupercrownideas;
                param.mobileSuperCrownidealist = subMobileSupercrownideas;
                param.superCrownkeywordlist = subSupercrownkeywords;
                param.mobileSuperCrownkeywordlist = subMobileSupercrownkeywords;
                param.pcCrownCommonkeylist = subPcCrownCommonKeys;
                param.mobileCrownCommonkeylist = subMobileCrownCommonKeys;
                param.mobileCrownListlist = subMobileCrownLists;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                // Each batch goes through doGroupAdd, whose Set is the only completion signal this
                // step's wait loop receives.
                ThreadPool.QueueUserWorkItem(SetOnFailure(doGroupAdd), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                groupUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传添加推广组：{0}个,{1}毫秒", selectedGroups.Count, watcher.ElapsedMilliseconds));
        }
        #endregion

        #region 关键词的逻辑
        /// <summary>
        /// Deletes keywords tagged UnSelect in batches of UploadBatchSize.Keyword (1000) through
        /// doKeyWordDelete. As the first keyword step it sees keywordUploadCount at 0 while
        /// dispatching, so none of its batches clear isFirst. For example, 2,500 keywords give 2 +
        /// 1 = 3 batches of 1,000, 1,000 and 500.
        /// </summary>
        private void DeleteKeyword()
        {
            List<MKeyWord> selectKeys = _keys.FindAll(k => k.Tag == MelrorixEnum.OnlineType.UnSelect);
            if (selectKeys.Count < 1)
            {
                return;
            }
            int keywordbatch = Convert.ToInt32(UploadBatchSize.Keyword);
            int divideBar = selectKeys.Count % keywordbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("关键词");
            for (int i = 0; i < selectKeys.Count / keywordbatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MKeyWord> listModel = selectKeys.GetRange(i * keywordbatch,
                    (((selectKeys.Count - i * keywordbatch) > keywordbatch) ? keywordbatch : (selectKeys.Count - i * keywordbatch)));
                if (keywordUploadCount > 0)
                {
                    isFirst = false;
                }
                // Only keywordlist is set, which is the field doKeyWordDelete checks before doing
                // any work.
                UploadParam param = new UploadParam();
                param.keywordlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doKeyWordDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                // Keyword failures are added atomically by KeyUploader_OnFailed on pool threads,
                // while this size is added here on the worker thread after the wait.
                keywordUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除关键词：{0}个,{1}毫秒", selectKeys.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Sends keywords tagged Modify, 1000 per batch, through doKeyWordUpload. As the last
        /// keyword step it runs after AddKeyword, whose batches have already been counted, so its
        /// batches clear isFirst when any keyword was deleted or added.
        /// </summary>
        private void UpdateKeyword()
        {
            List<MKeyWord> selectKeys = _keys.FindAll(k => k.Tag == MelrorixEnum.OnlineType.Modify);
            if (selectKeys.Count < 1)
            {
                return;
            }
            int keywordbatch = Convert.ToInt32(UploadBatchSize.Keyword);
            int divideBar = selectKeys.Count % keywordbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("关键词");
            for (int i = 0; i < selectKeys.Count / keywordbatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MKeyWord> listModel = selectKeys.GetRange(i * keywordbatch,
                    (((selectKeys.Count - i * keywordbatch) > keywordbatch) ? keywordbatch : (selectKeys.Count - i * keywordbatch)));
                if (keywordUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.keywordlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doKeyWordUpload), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                keywordUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传更新关键词：{0}个,{1}毫秒", selectKeys.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Adds keywords tagged Initialized, 1000 per batch, through doKeyWordAdd, between the
        /// delete and update steps for keywords.
        /// </summary>
        private void AddKeyword()
        {
            List<MKeyWord> selectKeys = _keys.FindAll(k => k.Tag == MelrorixEnum.OnlineType.Initialized);
            if (selectKeys.Count < 1)
            {
                return;
            }
            int keywordbatch = Convert.ToInt32(UploadBatchSize.Keyword);
            int divideBar = selectKeys.Count % keywordbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("关键词");
            for (int i = 0; i < selectKeys.Count / keywordbatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                // This step clears isFirst by batch index rather than by counter. Batch 0 is
                // queued with the flag as it stands, and from batch 1 on it is false. Callbacks
                // read the field when they run, so batch 0 sees false if it starts after batch 1
                // has been queued.
                if (i > 0)
                {
                    isFirst = false;
                }
                List<MKeyWord> listModel = selectKeys.GetRange(i * keywordbatch,
                    (((selectKeys.Count - i * keywordbatch) > keywordbatch) ? keywordbatch : (selectKeys.Count - i * keywordbatch)));
                UploadParam param = new UploadParam();
                param.keywordlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);

                ThreadPool.QueueUserWorkItem(SetOnFailure(doKeyWordAdd), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                keywordUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传添加关键词：{0}个,{1}毫秒", selectKeys.Count, watcher.ElapsedMilliseconds));
        }
        #endregion

        /// <summary>
        /// 删除影子创意
        /// </summary>
        private void DeleteShadowIdea()
        {
            // Deletes every shadow idea in the list, with no Tag filter, in batches of
            // UploadBatchSize.Idea (100) through doShadowIdeaDelete. It runs before DeleteIdea,
            // and its count becomes the shadow figure on the idea row.
            if (_ideaShadows.Count < 1)
            {
                return;
            }
            int allowBatch = Convert.ToInt32(UploadBatchSize.Idea);
            int divideBar = _ideaShadows.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("影子创意");
            for (int i = 0; i < _ideaShadows.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                // Slices _ideaShadows itself rather than a filtered copy. For example, 250 shadow
                // ideas go out as 100, 100 and 50.
                List<MShadowIdea> listModel = _ideaShadows.GetRange(i * allowBatch,
                    (((_ideaShadows.Count - i * allowBatch) > allowBatch) ? allowBatch : (_ideaShadows.Count - i * allowBatch)));
                if (ideaShadowUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.shadowIdealist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doShadowIdeaDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                // The shadow count grows by whole batches, and no fail counter is subtracted from
                // it.
                ideaShadowUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除创意：{0}个,{1}毫秒", _ideaShadows.Count, watcher.ElapsedMilliseconds));
        }
        #region 创意的逻辑
        /// <summary>
        /// 删除创意
        /// </summary>
        private void DeleteIdea()
        {
            // Deletes ideas tagged UnSelect, 100 per batch, through doIdeaDelete. It runs after
            // the shadow ideas are deleted and before the adds.
            List<MIdea> selectedIdeas = _ideas.FindAll(model => model.Tag == MelrorixEnum.OnlineType.UnSelect);
            if (selectedIdeas.Count < 1)
            {
                return;
            }
            int allowBatch = Convert.ToInt32(UploadBatchSize.Idea);
            int divideBar = selectedIdeas.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("创意");
            for (int i = 0; i < selectedIdeas.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MIdea> listModel = selectedIdeas.GetRange(i * allowBatch,
                    (((selectedIdeas.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedIdeas.Count - i * allowBatch)));
                if (ideaUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.idealist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doIdeaDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                ideaUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除创意：{0}个,{1}毫秒", selectedIdeas.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Selection differs from the other update steps. An idea qualifies when its Tag is not
        /// Initialized and IdeaValue.ValidateTag returns Modify for it, so the decision rests on
        /// ValidateTag's result, not only on the stored Tag. Initialized ideas are left to AddIdea,
        /// which ran just before.
        /// </summary>
        private void UpdateIdea()
        {
            List<MIdea> selectedIdeas = _ideas.FindAll(model => ((model.Tag != MelrorixEnum.OnlineType.Initialized) && (IdeaValue.ValidateTag(model) == MelrorixEnum.OnlineType.Modify)));
            if (selectedIdeas.Count < 1)
            {
                return;
            }
            int allowBatch = Convert.ToInt32(UploadBatchSize.Idea);
            int divideBar = selectedIdeas.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("创意");
            for (int i = 0; i < selectedIdeas.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MIdea> listModel = selectedIdeas.GetRange(i * allowBatch,
                    (((selectedIdeas.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedIdeas.Count - i * allowBatch)));
                if (ideaUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.idealist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doIdeaUpdate), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                ideaUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传更新创意：{0}个,{1}毫秒", selectedIdeas.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Adds ideas tagged Initialized, 100 per batch, through doIdeaAdd. ideaUploadCount already
        /// includes the ideas deleted by DeleteIdea, so here isFirst is cleared if any idea was
        /// deleted.
        /// </summary>
        private void AddIdea()
        {
            List<MIdea> selectedIdeas = _ideas.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Initialized);
            if (selectedIdeas.Count < 1)
            {
                return;
            }
            int allowBatch = Convert.ToInt32(UploadBatchSize.Idea);
            int divideBar = selectedIdeas.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("创意");
            for (int i = 0; i < selectedIdeas.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MIdea> listModel = selectedIdeas.GetRange(i * allowBatch,
                    (((selectedIdeas.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedIdeas.Count - i * allowBatch)));
                if (ideaUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.idealist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doIdeaAdd), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                // Both the idea add and idea delete steps feed this one counter, so row 4 shows
                // their combined totals.
                ideaUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传添加创意：{0}个,{1}毫秒", selectedIdeas.Count, watcher.ElapsedMilliseconds));
        }
        #endregion

        #region 附加创意的逻辑
        /// <summary>
        /// 删除附加创意
        /// </summary>
        private void DeleteExtraIdea()
        {
            // Deletes extra ideas tagged UnSelect in batches of UploadBatchSize.Extraidea (100)
            // through doExtraIdeaDelete. Its counts appear on row 5 of the grid.
            List<MExtraidea> selectedExtraidea = _exideas.FindAll(model => model.Tag == MelrorixEnum.OnlineType.UnSelect);
            if (selectedExtraidea.Count < 1)
            {
                return;
            }
            int allowBatch = Convert.ToInt32(UploadBatchSize.Extraidea);
            int divideBar = selectedExtraidea.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("附加创意");
            for (int i = 0; i < selectedExtraidea.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MExtraidea> listModel = selectedExtraidea.GetRange(i * allowBatch,
                    (((selectedExtraidea.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedExtraidea.Count - i * allowBatch)));
                if (exideaUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.extraidealist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doExtraIdeaDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                exideaUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除附加创意：{0}个,{1}毫秒", selectedExtraidea.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Sends extra ideas tagged Modify, 100 per batch, through doExtraIdeaUpdate. In Upload it
        /// runs after AddExtraidea, so exideaUploadCount here already holds the deleted and added
        /// items.
        /// </summary>
        private void UpdateExtraIdea()
        {
            List<MExtraidea> selectedExtraidea = _exideas.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Modify);
            if (selectedExtraidea.Count < 1)
            {
                return;
            }
            int allowBatch = Convert.ToInt32(UploadBatchSize.Extraidea);
            int divideBar = selectedExtraidea.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("附加创意");
            for (int i = 0; i < selectedExtraidea.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MExtraidea> listModel = selectedExtraidea.GetRange(i * allowBatch,
                    (((selectedExtraidea.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedExtraidea.Count - i * allowBatch)));
                if (exideaUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.extraidealist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doExtraIdeaUpdate), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                exideaUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传更新附加创意：{0}个,{1}毫秒", selectedExtraidea.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Adds extra ideas tagged Initialized, 100 per batch, through doExtraIdeaAdd, between the
        /// delete and update steps for this kind.
        /// </summary>
        private void AddExtraidea()
        {
            List<MExtraidea> selectedExtraidea = _exideas.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Initialized);
            if (selectedExtraidea.Count < 1)
            {
                return;
            }
            int allowBatch = Convert.ToInt32(UploadBatchSize.Extraidea);
            int divideBar = selectedExtraidea.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("附加创意");
            for (int i = 0; i < selectedExtraidea.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MExtraidea> listModel = selectedExtraidea.GetRange(i * allowBatch,
                    (((selectedExtraidea.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedExtraidea.Count - i * allowBatch)));
                if (exideaUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.extraidealist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doExtraIdeaAdd), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                exideaUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传添加附加创意：{0}个,{1}毫秒", selectedExtraidea.Count, watcher.ElapsedMilliseconds));
        }
        #endregion


        #region 皇冠通用词的逻辑

        /// <summary>
        /// Runs only inside the account check in Upload. Deletes every PC shadow common key, with
        /// no Tag filter, through doPcShadowCrownCommonkeyDelete; its count becomes the shadow
        /// figure on row 10.
        /// </summary>
        private void DeletePcShadowCommonKey()
        {
            if (_pcShadowCrownCommonKeys.Count < 1)
            {
                return;
            }
            // The batch size comes from the MobileCrownCommonkey member, which like
            // PcCrownCommonkey is 100, so 230 keys go out as 100, 100 and 30.
            int pcbatch = Convert.ToInt32(UploadBatchSize.MobileCrownCommonkey);

            int divideBar = _pcShadowCrownCommonKeys.Count % pcbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("影子计算机皇冠通用词");
            for (int i = 0; i < _pcShadowCrownCommonKeys.Count / pcbatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MCrownCommonKey> listModel = _pcShadowCrownCommonKeys.GetRange(i * pcbatch,
                    (((_pcShadowCrownCommonKeys.Count - i * pcbatch) > pcbatch) ? pcbatch : (_pcShadowCrownCommonKeys.Count - i * pcbatch)));
                if (pcShadowCrownCommonKeyUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.pcShadowCrownCommonkeylist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doPcShadowCrownCommonkeyDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                pcShadowCrownCommonKeyUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除计算机皇冠通用词：{0}个,{1}毫秒", _pcShadowCrownCommonKeys.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Deletes PC common keys tagged UnSelect, 100 per batch, through doPcCrownCommonkeyDelete.
        /// Failures go to pcCrownCommonKeyFailedCount through PcCrwonCommonKeyUploader_OnFailed.
        /// </summary>
        private void DeletePcCrownCommonKey()
        {
            List<MCrownCommonKey> selectedPCCrownCommonKeys = _pcCrownCommonKeys.FindAll(model => model.Tag == MelrorixEnum.OnlineType.UnSelect);
            if (selectedPCCrownCommonKeys.Count < 1)
            {
                return;
            }
            int pcbatch = Convert.ToInt32(UploadBatchSize.MobileCrownCommonkey);

            int divideBar = selectedPCCrownCommonKeys.Count % pcbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("计算机皇冠通用词");
            for (int i = 0; i < selectedPCCrownCommonKeys.Count / pcbatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MCrownCommonKey> listModel = selectedPCCrownCommonKeys.GetRange(i * pcbatch,
                    (((selectedPCCrownCommonKeys.Count - i * pcbatch) > pcbatch) ? pcbatch : (selectedPCCrownCommonKeys.Count - i * pcbatch)));
                if (pcCrownCommonKeyUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.pcCrownCommonkeylist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doPcCrownCommonkeyDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                pcCrownCommonKeyUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除计算机皇冠通用词：{0}个,{1}毫秒", selectedPCCrownCommonKeys.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Sends PC common keys tagged Modify, 100 per batch, through doPcCrownCommonkeyUpdate. It
        /// is the last of the four PC common-key steps, and like them it runs only when the account
        /// check in Upload passes.
        /// </summary>
        private void UpdatePcCrownCommonkey()
        {
            List<MCrownCommonKey> selectedPCCrownCommonKeys = _pcCrownCommonKeys.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Modify);
            if (selectedPCCrownCommonKeys.Count < 1)
            {
                return;
            }
            int pcbatch = Convert.ToInt32(UploadBatchSize.MobileCrownCommonkey);

            int divideBar = selectedPCCrownCommonKeys.Count % pcbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("计算机皇冠通用词");
            for (int i = 0; i < selectedPCCrownCommonKeys.Count / pcbatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MCrownCommonKey> listModel = selectedPCCrownCommonKeys.GetRange(i * pcbatch,
                    (((selectedPCCrownCommonKeys.Count - i * pcbatch) > pcbatch) ? pcbatch : (selectedPCCrownCommonKeys.Count - i * pcbatch)));
                if (pcCrownCommonKeyUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.pcCrownCommonkeylist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doPcCrownCommonkeyUpdate), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                pcCrownCommonKeyUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传更新计算机皇冠关键词：{0}个,{1}毫秒", selectedPCCrownCommonKeys.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Adds PC common keys tagged Initialized through doPcCrownCommonkeyAdd, with the batch
        /// size taken from PcCrownCommonkey (100). The loop variable is named x, but the slicing
        /// and waiting match the other steps.
        /// </summary>
        private void AddPcCrownCommonKey()
        {
            List<MCrownCommonKey> selectedPcCrownCommonKeys = _pcCrownCommonKeys.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Initialized);
            if (selectedPcCrownCommonKeys.Count < 1)
            {
                return;
            }
            int pcbatch = Convert.ToInt32(UploadBatchSize.PcCrownCommonkey);

            int divideBar = selectedPcCrownCommonKeys.Count % pcbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("计算机皇冠通用词");

            for (int x = 0; x < selectedPcCrownCommonKeys.Count / pcbatch + divideBar; x++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MCrownCommonKey> list = selectedPcCrownCommonKeys.GetRange(x * pcbatch,
                    (((selectedPcCrownCommonKeys.Count - x * pcbatch) > pcbatch) ? pcbatch : (selectedPcCrownCommonKeys.Count - x * pcbatch)));
                if (pcCrownCommonKeyUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.pcCrownCommonkeylist = list;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(list.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doPcCrownCommonkeyAdd), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                pcCrownCommonKeyUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传添加计算机皇冠通用词：{0}个,{1}毫秒", selectedPcCrownCommonKeys.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Deletes every mobile shadow common key, with no Tag filter, 100 per batch, through
        /// doMobileShadowCrownCommonkeyDelete. The mobile common-key steps run for every account.
        /// </summary>
        private void DeleteMobileShadowCrownCommonKey()
        {
            if (_mobileShadowCrownCommonKeys.Count < 1)
            {
                return;
            }
            int mobilebatch = Convert.ToInt32(UploadBatchSize.MobileCrownCommonkey);

            int divideBar = _mobileShadowCrownCommonKeys.Count % mobilebatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("影子移动皇冠通用词");
            for (int i = 0; i < _mobileShadowCrownCommonKeys.Count / mobilebatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MCrownCommonKey> listModel = _mobileShadowCrownCommonKeys.GetRange(i * mobilebatch,
                    (((_mobileShadowCrownCommonKeys.Count - i * mobilebatch) > mobilebatch) ? mobilebatch : (_mobileShadowCrownCommonKeys.Count - i * mobilebatch)));
                if (mobileShadowCrownCommonKeyUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.mobileShadowCrownCommonkeylist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doMobileShadowCrownCommonkeyDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                // This count becomes the shadow figure on row 11.
                mobileShadowCrownCommonKeyUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除影子移动皇冠通用词：{0}个,{1}毫秒", _mobileShadowCrownCommonKeys.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Deletes mobile common keys tagged UnSelect, 100 per batch, through
        /// doMobileCrownCommonkeyDelete. It runs after the mobile shadow keys are deleted and
        /// before the adds.
        /// </summary>
        private void DeleteMobileCrownCommonKey()
        {
            List<MCrownCommonKey> selectedMobileCrownCommonKeys = _mobileCrownCommonKeys.FindAll(model => model.Tag == MelrorixEnum.OnlineType.UnSelect);
            if (selectedMobileCrownCommonKeys.Count < 1)
            {
                return;
            }
            int mobilebatch = Convert.ToInt32(UploadBatchSize.MobileCrownCommonkey);

            int divideBar = selectedMobileCrownCommonKeys.Count % mobilebatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("移动皇冠通用词");
            for (int i = 0; i < selectedMobileCrownCommonKeys.Count / mobilebatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MCrownCommonKey> listModel = selectedMobileCrownCommonKeys.GetRange(i * mobilebatch,
                    (((selectedMobileCrownCommonKeys.Count - i * mobilebatch) > mobilebatch) ? mobilebatch : (selectedMobileCrownCommonKeys.Count - i * mobilebatch)));
                if (mobileCrownCommonKeyUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.mobileCrownCommonkeylist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doMobileCrownCommonkeyDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                mobileCrownCommonKeyUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除移动皇冠通用词：{0}个,{1}毫秒", selectedMobileCrownCommonKeys.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Sends mobile common keys tagged Modify, 100 per batch, through
        /// doMobileCrownCommonkeyUpdate. It is the last mobile common-key step, so its counter
        /// already holds the deleted and added keys.
        /// </summary>
        private void UpdateMobileCrownCommonkey()
        {
            List<MCrownCommonKey> selectedMobileCrownCommonKeys = _mobileCrownCommonKeys.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Modify);
            if (selectedMobileCrownCommonKeys.Count < 1)
            {
                return;
            }
            int mobilebatch = Convert.ToInt32(UploadBatchSize.MobileCrownCommonkey);

            int divideBar = selectedMobileCrownCommonKeys.Count % mobilebatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("移动皇冠通用词");
            for (int i = 0; i < selectedMobileCrownCommonKeys.Count / mobilebatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MCrownCommonKey> listModel = selectedMobileCrownCommonKeys.GetRange(i * mobilebatch,
                    (((selectedMobileCrownCommonKeys.Count - i * mobilebatch) > mobilebatch) ? mobilebatch : (selectedMobileCrownCommonKeys.Count - i * mobilebatch)));
                if (mobileCrownCommonKeyUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.mobileCrownCommonkeylist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doMobileCrownCommonkeyUpdate), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                mobileCrownCommonKeyUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传更新移动皇冠关键词：{0}个,{1}毫秒", selectedMobileCrownCommonKeys.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Adds mobile common keys tagged Initialized, 100 per batch, through
        /// doMobileCrownCommonkeyAdd. Failures reach mobileCrownCommonKeyFailedCount through
        /// MobileCrwonCommonKeyUploader_OnFailed.
        /// </summary>
        private void AddMobileCrownCommonKey()
        {
            List<MCrownCommonKey> selectedMobileCrownCommonKeys = _mobileCrownCommonKeys.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Initialized);
            if (selectedMobileCrownCommonKeys.Count < 1)
            {
                return;
            }
            int mobilebatch = Convert.ToInt32(UploadBatchSize.MobileCrownCommonkey);

            int divideBar = selectedMobileCrownCommonKeys.Count % mobilebatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("移动皇冠通用词");
            for (int i = 0; i < selectedMobileCrownCommonKeys.Count / mobilebatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MCrownCommonKey> listModel = selectedMobileCrownCommonKeys.GetRange(i * mobilebatch,
                    (((selectedMobileCrownCommonKeys.Count - i * mobilebatch) > mobilebatch) ? mobilebatch : (selectedMobileCrownCommonKeys.Count - i * mobilebatch)));
                if (mobileCrownCommonKeyUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.mobileCrownCommonkeylist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doMobileCrownCommonkeyAdd), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                mobileCrownCommonKeyUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传添加移动皇冠通用词：{0}个,{1}毫秒", selectedMobileCrownCommonKeys.Count, watcher.ElapsedMilliseconds));
        }
        #endregion

        #region 皇冠登陆页列表相关的逻辑
        /// <summary>
        /// Deletes every PC shadow crown list entry, with no Tag filter, through
        /// doPCShadowCrownListDelete. The batch size comes from the MobileCrownList member (100),
        /// and the count becomes the shadow figure on row 12.
        /// </summary>
        private void DeleteShadowPCCrownList()
        {
            if (_pcShadowCrownLists.Count < 1)
            {
                return;
            }
            int pcbatch = Convert.ToInt32(UploadBatchSize.MobileCrownList);

            int divideBar = _pcShadowCrownLists.Count % pcbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("影子计算机皇冠列表");
            for (int i = 0; i < _pcShadowCrownLists.Count / pcbatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MCrownList> listModel = _pcShadowCrownLists.GetRange(i * pcbatch,
                    (((_pcShadowCrownLists.Count - i * pcbatch) > pcbatch) ? pcbatch : (_pcShadowCrownLists.Count - i * pcbatch)));
                if (pcShadowCrownListUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.pcShadowCrownListlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doPCShadowCrownListDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                pcShadowCrownListUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除影子计算机皇冠列表：{0}个,{1}毫秒", _pcShadowCrownLists.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Deletes PC crown lists tagged UnSelect in batches of UploadBatchSize.PCCrownList (100)
        /// through doPCCrownListDelete. It opens the PC crown-list changes after the shadow entries
        /// are gone.
        /// </summary>
        private void DeletePCCrownList()
        {
            List<MCrownList> selectedCrownLists = _pcCrownLists.FindAll(model => model.Tag == MelrorixEnum.OnlineType.UnSelect);
            if (selectedCrownLists.Count < 1)
            {
                return;
            }
            int pcbatch = Convert.ToInt32(UploadBatchSize.PCCrownList);

            int divideBar = selectedCrownLists.Count % pcbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("计算机皇冠列表");
            for (int i = 0; i < selectedCrownLists.Count / pcbatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MCrownList> listModel = selectedCrownLists.GetRange(i * pcbatch,
                    (((selectedCrownLists.Count - i * pcbatch) > pcbatch) ? pcbatch : (selectedCrownLists.Count - i * pcbatch)));
                if (pcCrownListUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.pcCrownListlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doPCCrownListDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                pcCrownListUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除计算机皇冠列表：{0}个,{1}毫秒", selectedCrownLists.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Sends PC crown lists tagged Modify, 100 per batch, through doPCCrownListUpdate, as the
        /// last PC crown-list step.
        /// </summary>
        private void UpdatePCCrownList()
        {
            List<MCrownList> selectedCrownLists = _pcCrownLists.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Modify);
            if (selectedCrownLists.Count < 1)
            {
                return;
            }
            int pcbatch = Convert.ToInt32(UploadBatchSize.PCCrownList);

            int divideBar = selectedCrownLists.Count % pcbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("计算机皇冠列表");
            for (int i = 0; i < selectedCrownLists.Count / pcbatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MCrownList> listModel = selectedCrownLists.GetRange(i * pcbatch,
                    (((selectedCrownLists.Count - i * pcbatch) > pcbatch) ? pcbatch : (selectedCrownLists.Count - i * pcbatch)));
                if (pcCrownListUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.pcCrownListlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doPCCrownListUpdate), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                pcCrownListUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传更新计算机皇冠列表：{0}个,{1}毫秒", selectedCrownLists.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Adds PC crown lists tagged Initialized, 100 per batch, through doPCCrownListAdd.
        /// Failures reach pcCrownListFailedCount through PCCrwonListUploader_OnFailed.
        /// </summary>
        private void AddPCCrownList()
        {
            List<MCrownList> selectedCrownLists = _pcCrownLists.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Initialized);
            if (selectedCrownLists.Count < 1)
            {
                return;
            }
            int pcbatch = Convert.ToInt32(UploadBatchSize.PCCrownList);

            int divideBar = selectedCrownLists.Count % pcbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("计算机皇冠列表");
            for (int i = 0; i < selectedCrownLists.Count / pcbatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MCrownList> listModel = selectedCrownLists.GetRange(i * pcbatch,
                    (((selectedCrownLists.Count - i * pcbatch) > pcbatch) ? pcbatch : (selectedCrownLists.Count - i * pcbatch)));
                if (pcCrownListUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.pcCrownListlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doPCCrownListAdd), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                pcCrownListUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传添加计算机皇冠列表：{0}个,{1}毫秒", selectedCrownLists.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Deletes every mobile shadow crown list entry, with no Tag filter, 100 per batch, through
        /// doMobileShadowCrownListDelete. Its count becomes the shadow figure on row 13.
        /// </summary>
        private void DeleteMobileShadowCrownList()
        {
            if (_mobileShadowCrownLists.Count < 1)
            {
                return;
            }
            int mobilebatch = Convert.ToInt32(UploadBatchSize.MobileCrownList);

            int divideBar = _mobileShadowCrownLists.Count % mobilebatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("影子移动皇冠列表");
            for (int i = 0; i < _mobileShadowCrownLists.Count / mobilebatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MCrownList> listModel = _mobileShadowCrownLists.GetRange(i * mobilebatch,
                    (((_mobileShadowCrownLists.Count - i * mobilebatch) > mobilebatch) ? mobilebatch : (_mobileShadowCrownLists.Count - i * mobilebatch)));
                if (mobileShadowCrownListUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.mobileShadowCrownListlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doMobileShadowCrownListDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                mobileShadowCrownListUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除影子移动皇冠列表：{0}个,{1}毫秒", _mobileShadowCrownLists.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Deletes mobile crown lists tagged UnSelect through doMobileCrownListDelete, with the
        /// batch size taken from MobileCrownList (100).
        /// </summary>
        private void DeleteMobileCrownList()
        {
            List<MCrownList> selectedCrownLists = _mobileCrownLists.FindAll(model => model.Tag == MelrorixEnum.OnlineType.UnSelect);
            if (selectedCrownLists.Count < 1)
            {
                return;
            }
            int pcbatch = Convert.ToInt32(UploadBatchSize.MobileCrownList);

            int divideBar = selectedCrownLists.Count % pcbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("移动皇冠列表");
            for (int i = 0; i < selectedCrownLists.Count / pcbatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MCrownList> listModel = selectedCrownLists.GetRange(i * pcbatch,
                    (((selectedCrownLists.Count - i * pcbatch) > pcbatch) ? pcbatch : (selectedCrownLists.Count - i * pcbatch)));
                if (mobileCrownListUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.mobileCrownListlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doMobileCrownListDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                mobileCrownListUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除移动皇冠列表：{0}个,{1}毫秒", selectedCrownLists.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Sends mobile crown lists tagged Modify, 100 per batch, through doMobileCrownListUpdate.
        /// It is the last crown step before the groups and plans are deleted.
        /// </summary>
        private void UpdateMobileCrownList()
        {
            List<MCrownList> selectedCrownLists = _mobileCrownLists.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Modify);
            if (selectedCrownLists.Count < 1)
            {
                return;
            }
            int pcbatch = Convert.ToInt32(UploadBatchSize.MobileCrownList);

            int divideBar = selectedCrownLists.Count % pcbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("移动皇冠列表");
            for (int i = 0; i < selectedCrownLists.Count / pcbatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MCrownList> listModel = selectedCrownLists.GetRange(i * pcbatch,
                    (((selectedCrownLists.Count - i * pcbatch) > pcbatch) ? pcbatch : (selectedCrownLists.Count - i * pcbatch)));
                if (mobileCrownListUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.mobileCrownListlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doMobileCrownListUpdate), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                mobileCrownListUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传更新移动皇冠列表：{0}个,{1}毫秒", selectedCrownLists.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Adds mobile crown lists tagged Initialized, 100 per batch, through doMobileCrownListAdd.
        /// Failures reach mobileCrownListFailedCount through MobileCrwonListUploader_OnFailed.
        /// </summary>
        private void AddMobileCrownList()
        {
            List<MCrownList> selectedCrownLists = _mobileCrownLists.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Initialized);
            if (selectedCrownLists.Count < 1)
            {
                return;
            }
            int pcbatch = Convert.ToInt32(UploadBatchSize.MobileCrownList);

            int divideBar = selectedCrownLists.Count % pcbatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("移动皇冠列表");
            for (int i = 0; i < selectedCrownLists.Count / pcbatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MCrownList> listModel = selectedCrownLists.GetRange(i * pcbatch,
                    (((selectedCrownLists.Count - i * pcbatch) > pcbatch) ? pcbatch : (selectedCrownLists.Count - i * pcbatch)));
                if (mobileCrownListUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.mobileCrownListlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doMobileCrownListAdd), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                mobileCrownListUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传添加移动皇冠列表：{0}个,{1}毫秒", selectedCrownLists.Count, watcher.ElapsedMilliseconds));
        }
        #endregion

        #region 皇冠创意的逻辑

        /// <summary>
        /// Deletes every PC shadow super crown idea, with no Tag filter, in batches of
        /// UploadBatchSize.SuperCrownideaPC (100) through doShadowPCSuperCrownIdeaDelete. It is the
        /// first crown step in Upload, and its count becomes the shadow figure on row 6.
        /// </summary>
        private void DeleteShadowPCSuperCrownIdea()
        {
            if (_shadowSuperCrownIdeas.Count < 1)
            {
                return;
            }

            int allowBatch = Convert.ToInt32(UploadBatchSize.SuperCrownideaPC);
            int divideBar = _shadowSuperCrownIdeas.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("影子计算机超级皇冠创意");
            for (int i = 0; i < _shadowSuperCrownIdeas.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MSuperCrownidea> listModel = _shadowSuperCrownIdeas.GetRange(i * allowBatch,
                    (((_shadowSuperCrownIdeas.Count - i * allowBatch) > allowBatch) ? allowBatch : (_shadowSuperCrownIdeas.Count - i * allowBatch)));
                if (superShadowCrownIdeaUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.superShadowCrownidealist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doShadowPCSuperCrownIdeaDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                superShadowCrownIdeaUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除影子计算机超级皇冠创意：{0}个,{1}毫秒", _shadowSuperCrownIdeas.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Deletes PC super crown ideas tagged UnSelect, 100 per batch, through
        /// doSuperCrownideaDelete. Failures reach pcSuperCrownideaFailCount through
        /// SuperCrownideaUploader_OnFailed.
        /// </summary>
        private void DeleteSuperCrownidea()
        {
            List<MSuperCrownidea> selectedSupercrownidea = _supercrownideas.FindAll(model => model.Tag == MelrorixEnum.OnlineType.UnSelect);
            if (selectedSupercrownidea.Count < 1)
            {
                return;
            }

            int allowBatch = Convert.ToInt32(UploadBatchSize.SuperCrownideaPC);
            int divideBar = selectedSupercrownidea.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("计算机超级皇冠创意");
            for (int i = 0; i < selectedSupercrownidea.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MSuperCrownidea> listModel = selectedSupercrownidea.GetRange(i * allowBatch,
                    (((selectedSupercrownidea.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedSupercrownidea.Count - i * allowBatch)));
                if (supercrownideaUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.superCrownidealist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doSuperCrownideaDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                supercrownideaUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除计算机超级皇冠创意：{0}个,{1}毫秒", selectedSupercrownidea.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Sends PC super crown ideas tagged Modify, 100 per batch, through doSuperCrownideaUpdate,
        /// last in the PC super crown idea block.
        /// </summary>
        private void UpdateSuperCrownidea()
        {
            List<MSuperCrownidea> selectedSupercrownidea = _supercrownideas.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Modify);
            if (selectedSupercrownidea.Count < 1)
            {
                return;
            }

            int allowBatch = Convert.ToInt32(UploadBatchSize.SuperCrownideaPC);
            int divideBar = selectedSupercrownidea.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("计算机超级皇冠创意");
            for (int i = 0; i < selectedSupercrownidea.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MSuperCrownidea> listModel = selectedSupercrownidea.GetRange(i * allowBatch,
                    (((selectedSupercrownidea.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedSupercrownidea.Count - i * allowBatch)));
                if (supercrownideaUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.superCrownidealist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doSuperCrownideaUpdate), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                supercrownideaUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传更新计算机超级皇冠创意：{0}个,{1}毫秒", selectedSupercrownidea.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Adds PC super crown ideas tagged Initialized, 100 per batch, through
        /// doSuperCrownideaAdd. supercrownideaUploadCount already holds any deletes, so isFirst is
        /// cleared here when something was deleted.
        /// </summary>
        private void AddSuperCrownidea()
        {
            List<MSuperCrownidea> selectedSupercrownidea = _supercrownideas.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Initialized);
            if (selectedSupercrownidea.Count < 1)
            {
                return;
            }

            int allowBatch = Convert.ToInt32(UploadBatchSize.SuperCrownideaPC);
            int divideBar = selectedSupercrownidea.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("计算机超级皇冠创意");
            for (int i = 0; i < selectedSupercrownidea.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MSuperCrownidea> listModel = selectedSupercrownidea.GetRange(i * allowBatch,
                    (((selectedSupercrownidea.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedSupercrownidea.Count - i * allowBatch)));
                if (supercrownideaUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.superCrownidealist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doSuperCrownideaAdd), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                supercrownideaUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传添加计算机超级皇冠创意：{0}个,{1}毫秒", selectedSupercrownidea.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Deletes every mobile shadow super crown idea, with no Tag filter, in batches of
        /// UploadBatchSize.SuperCrownideaMobile (100) through doShadowMobileSuperCrownIdeaDelete.
        /// Its count becomes the shadow figure on row 7.
        /// </summary>
        private void DeleteShadowMobileSuperCrownIdea()
        {
            if (_shadowMobileSuperCrownIdeas.Count < 1)
            {
                return;
            }

            int allowBatch = Convert.ToInt32(UploadBatchSize.SuperCrownideaMobile);
            int divideBar = _shadowMobileSuperCrownIdeas.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("影子移动超级皇冠创意");
            for (int i = 0; i < _shadowMobileSuperCrownIdeas.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MSuperCrownidea> listModel = _shadowMobileSuperCrownIdeas.GetRange(i * allowBatch,
                    (((_shadowMobileSuperCrownIdeas.Count - i * allowBatch) > allowBatch) ? allowBatch : (_shadowMobileSuperCrownIdeas.Count - i * allowBatch)));
                if (mobileShadowSuperCrownIdeaUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.mobileShadowSuperCrownidealist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doShadowMobileSuperCrownIdeaDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                mobileShadowSuperCrownIdeaUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除影子移动超级皇冠创意：{0}个,{1}毫秒", _shadowMobileSuperCrownIdeas.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Deletes mobile super crown ideas tagged UnSelect, 100 per batch, through
        /// doMobileSuperCrownideaDelete. Failures reach mobileSuperCrownideaFailCount.
        /// </summary>
        private void DeleteMobileSuperCrownidea()
        {
            List<MSuperCrownidea> selectedMobileSuperCrownidea = _mobileSupercrownideas.FindAll(model => model.Tag == MelrorixEnum.OnlineType.UnSelect);
            if (selectedMobileSuperCrownidea.Count < 1)
            {
                return;
            }

            int allowBatch = Convert.ToInt32(UploadBatchSize.SuperCrownideaMobile);
            int divideBar = selectedMobileSuperCrownidea.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("移动超级皇冠创意");
            for (int i = 0; i < selectedMobileSuperCrownidea.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MSuperCrownidea> listModel = selectedMobileSuperCrownidea.GetRange(i * allowBatch,
                    (((selectedMobileSuperCrownidea.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedMobileSuperCrownidea.Count - i * allowBatch)));
                if (mobileSupercrownideaUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.mobileSuperCrownidealist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doMobileSuperCrownideaDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                mobileSupercrownideaUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除移动超级皇冠创意：{0}个,{1}毫秒", selectedMobileSuperCrownidea.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Sends mobile super crown ideas tagged Modify, 100 per batch, through
        /// doMobileSuperCrownideaUpdate, after the adds for this kind.
        /// </summary>
        private void UpdateMobileSuperCrownidea()
        {
            List<MSuperCrownidea> selectedMobileSuperCrownidea = _mobileSupercrownideas.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Modify);
            if (selectedMobileSuperCrownidea.Count < 1)
            {
                return;
            }

            int allowBatch = Convert.ToInt32(UploadBatchSize.SuperCrownideaMobile);
            int divideBar = selectedMobileSuperCrownidea.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("移动超级皇冠创意");
            for (int i = 0; i < selectedMobileSuperCrownidea.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MSuperCrownidea> listModel = selectedMobileSuperCrownidea.GetRange(i * allowBatch,
                    (((selectedMobileSuperCrownidea.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedMobileSuperCrownidea.Count - i * allowBatch)));
                if (mobileSupercrownideaUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.mobileSuperCrownidealist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doMobileSuperCrownideaUpdate), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                mobileSupercrownideaUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传更新移动超级皇冠创意：{0}个,{1}毫秒", selectedMobileSuperCrownidea.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Adds mobile super crown ideas tagged Initialized, 100 per batch, through
        /// doMobileSuperCrownideaAdd, between the delete and update steps of the mobile block.
        /// </summary>
        private void AddMobileSuperCrownidea()
        {
            List<MSuperCrownidea> selectedMobileSuperCrownidea = _mobileSupercrownideas.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Initialized);
            if (selectedMobileSuperCrownidea.Count < 1)
            {
                return;
            }

            int allowBatch = Convert.ToInt32(UploadBatchSize.SuperCrownideaMobile);
            int divideBar = selectedMobileSuperCrownidea.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("移动超级皇冠创意");
            for (int i = 0; i < selectedMobileSuperCrownidea.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MSuperCrownidea> listModel = selectedMobileSuperCrownidea.GetRange(i * allowBatch,
                    (((selectedMobileSuperCrownidea.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedMobileSuperCrownidea.Count - i * allowBatch)));
                if (mobileSupercrownideaUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.mobileSuperCrownidealist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doMobileSuperCrownideaAdd), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                mobileSupercrownideaUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传添加移动超级皇冠创意：{0}个,{1}毫秒", selectedMobileSuperCrownidea.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Deletes PC super crown keywords tagged UnSelect in batches of
        /// UploadBatchSize.SuperCrownkeywordPC (100) through doSuperCrownkeywordDelete. This kind
        /// has no shadow list, so this is the block's first step.
        /// </summary>
        private void DeleteSuperCrownkeyword()
        {
            List<MSuperCrownkeyword> selectedSupercrownkeyword = _supercrownkeywords.FindAll(model => model.Tag == MelrorixEnum.OnlineType.UnSelect);
            if (selectedSupercrownkeyword.Count < 1)
            {
                return;
            }

            int allowBatch = Convert.ToInt32(UploadBatchSize.SuperCrownkeywordPC);
            int divideBar = selectedSupercrownkeyword.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("计算机超级皇冠关键词");
            for (int i = 0; i < selectedSupercrownkeyword.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MSuperCrownkeyword> listModel = selectedSupercrownkeyword.GetRange(i * allowBatch,
                    (((selectedSupercrownkeyword.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedSupercrownkeyword.Count - i * allowBatch)));
                if (supercrownkeywordUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.superCrownkeywordlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doSuperCrownkeywordDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                supercrownkeywordUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除计算机超级皇冠关键词：{0}个,{1}毫秒", selectedSupercrownkeyword.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Sends PC super crown keywords tagged Modify, 100 per batch, through
        /// doSuperCrownkeywordUpdate. Failures reach pcSuperCrownkeywordFailCount through
        /// SuperCrownkeywordUploader_OnFailed.
        /// </summary>
        private void UpdateSuperCrownkeyword()
        {
            List<MSuperCrownkeyword> selectedSupercrownkeyword = _supercrownkeywords.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Modify);
            if (selectedSupercrownkeyword.Count < 1)
            {
                return;
            }

            int allowBatch = Convert.ToInt32(UploadBatchSize.SuperCrownkeywordPC);
            int divideBar = selectedSupercrownkeyword.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("计算机超级皇冠关键词");
            for (int i = 0; i < selectedSupercrownkeyword.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MSuperCrownkeyword> listModel = selectedSupercrownkeyword.GetRange(i * allowBatch,
                    (((selectedSupercrownkeyword.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedSupercrownkeyword.Count - i * allowBatch)));
                if (supercrownkeywordUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.superCrownkeywordlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doSuperCrownkeywordUpdate), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                supercrownkeywordUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传更新计算机超级皇冠关键词：{0}个,{1}毫秒", selectedSupercrownkeyword.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Adds PC super crown keywords tagged Initialized, 100 per batch, through
        /// doSuperCrownkeywordAdd. Their counts appear on row 8 of the grid.
        /// </summary>
        private void AddSuperCrownkeyword()
        {
            List<MSuperCrownkeyword> selectedSupercrownkeyword = _supercrownkeywords.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Initialized);
            if (selectedSupercrownkeyword.Count < 1)
            {
                return;
            }

            int allowBatch = Convert.ToInt32(UploadBatchSize.SuperCrownkeywordPC);
            int divideBar = selectedSupercrownkeyword.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("计算机超级皇冠关键词");
            for (int i = 0; i < selectedSupercrownkeyword.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MSuperCrownkeyword> listModel = selectedSupercrownkeyword.GetRange(i * allowBatch,
                    (((selectedSupercrownkeyword.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedSupercrownkeyword.Count - i * allowBatch)));
                if (supercrownkeywordUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.superCrownkeywordlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doSuperCrownkeywordAdd), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                supercrownkeywordUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传添加计算机超级皇冠关键词：{0}个,{1}毫秒", selectedSupercrownkeyword.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Deletes mobile super crown keywords tagged UnSelect in batches of
        /// UploadBatchSize.SuperCrownkeywordMobile (100) through doMobileSuperCrownkeywordDelete.
        /// </summary>
        private void DeleteMobileSuperCrownkeyword()
        {
            List<MSuperCrownkeyword> selectedMobileSupercrownkeyword = _mobileSupercrownkeywords.FindAll(model => model.Tag == MelrorixEnum.OnlineType.UnSelect);
            if (selectedMobileSupercrownkeyword.Count < 1)
            {
                return;
            }

            int allowBatch = Convert.ToInt32(UploadBatchSize.SuperCrownkeywordMobile);
            int divideBar = selectedMobileSupercrownkeyword.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("移动超级皇冠关键词");
            for (int i = 0; i < selectedMobileSupercrownkeyword.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MSuperCrownkeyword> listModel = selectedMobileSupercrownkeyword.GetRange(i * allowBatch,
                    (((selectedMobileSupercrownkeyword.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedMobileSupercrownkeyword.Count - i * allowBatch)));
                if (mobileSupercrownkeywordUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.mobileSuperCrownkeywordlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doMobileSuperCrownkeywordDelete), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                mobileSupercrownkeywordUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("删除移动超级皇冠关键词：{0}个,{1}毫秒", selectedMobileSupercrownkeyword.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Sends mobile super crown keywords tagged Modify, 100 per batch, through
        /// doMobileSuperCrownkeywordUpdate, as the last step before the common-key blocks.
        /// </summary>
        private void UpdateMobileSuperCrownkeyword()
        {
            List<MSuperCrownkeyword> selectedMobileSupercrownkeyword = _mobileSupercrownkeywords.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Modify);
            if (selectedMobileSupercrownkeyword.Count < 1)
            {
                return;
            }

            int allowBatch = Convert.ToInt32(UploadBatchSize.SuperCrownkeywordMobile);
            int divideBar = selectedMobileSupercrownkeyword.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("移动超级皇冠关键词");
            for (int i = 0; i < selectedMobileSupercrownkeyword.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MSuperCrownkeyword> listModel = selectedMobileSupercrownkeyword.GetRange(i * allowBatch,
                    (((selectedMobileSupercrownkeyword.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedMobileSupercrownkeyword.Count - i * allowBatch)));
                if (mobileSupercrownkeywordUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.mobileSuperCrownkeywordlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doMobileSuperCrownkeywordUpdate), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                mobileSupercrownkeywordUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传更新移动超级皇冠关键词：{0}个,{1}毫秒", selectedMobileSupercrownkeyword.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Adds mobile super crown keywords tagged Initialized, 100 per batch, through
        /// doMobileSuperCrownkeywordAdd. Failures reach mobileSuperCrownkeywordFailCount and appear
        /// on row 9.
        /// </summary>
        private void AddMobileSuperCrownkeyword()
        {
            List<MSuperCrownkeyword> selectedMobileSupercrownkeyword = _mobileSupercrownkeywords.FindAll(model => model.Tag == MelrorixEnum.OnlineType.Initialized);
            if (selectedMobileSupercrownkeyword.Count < 1)
            {
                return;
            }

            int allowBatch = Convert.ToInt32(UploadBatchSize.SuperCrownkeywordMobile);
            int divideBar = selectedMobileSupercrownkeyword.Count % allowBatch > 0 ? 1 : 0;
            List<ManualResetEvent> mrEvents = new List<ManualResetEvent>();
            List<int> mrBatchSizes = new List<int>();
            watcher.Reset();
            watcher.Start();
            SetProgressTip("移动超级皇冠关键词");
            for (int i = 0; i < selectedMobileSupercrownkeyword.Count / allowBatch + divideBar; i++)
            {
                if (IsUserCancel)
                {
                    return;
                }
                List<MSuperCrownkeyword> listModel = selectedMobileSupercrownkeyword.GetRange(i * allowBatch,
                    (((selectedMobileSupercrownkeyword.Count - i * allowBatch) > allowBatch) ? allowBatch : (selectedMobileSupercrownkeyword.Count - i * allowBatch)));
                if (mobileSupercrownkeywordUploadCount > 0)
                {
                    isFirst = false;
                }
                UploadParam param = new UploadParam();
                param.mobileSuperCrownkeywordlist = listModel;
                param.mrEvent = new ManualResetEvent(false);
                mrEvents.Add(param.mrEvent);
                mrBatchSizes.Add(listModel.Count);
                ThreadPool.QueueUserWorkItem(SetOnFailure(doMobileSuperCrownkeywordAdd), param);
            }
            for (int i = 0; i < mrEvents.Count; i++)
            {
                mrEvents[i].WaitOne();
                mrEvents[i].Close();
                mobileSupercrownkeywordUploadCount += mrBatchSizes[i];
                backWorker.ReportProgress((i + 1) * 100 / mrEvents.Count);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("上传添加移动超级皇冠关键词：{0}个,{1}毫秒", selectedMobileSupercrownkeyword.Count, watcher.ElapsedMilliseconds));
        }
        #endregion

        #region 线程响应方法


        /// <summary>
        /// Wraps a batch callback for the pool: an uploader call that throws is logged and the
        /// batch's event set, so the step's WaitOne does not block for ever.
        /// </summary>
        private WaitCallback SetOnFailure(WaitCallback callback)
        {
            // The lambda runs on the pool thread in place of the wrapped callback, so each batch
            // callback here is queued only through this wrapper.
            return obj =>
            {
                try
                {
                    callback(obj);
                }
                catch (Exception error)
                {
                    if (MyApplication.logError.IsErrorEnabled)
                    {
                        MyApplication.logError.Error("上传错误：", error);
                    }
                    // The cast is null-checked, so an exception from a work item that is not an
                    // UploadParam is logged but sets no event.
                    UploadParam param = obj as UploadParam;
                    if (param != null)
                    {
                        param.mrEvent.Set();
                    }
                }
            };
        }

        /// <summary>
        /// Runs on a pool thread for one AddGroup batch. The factory gets the group slice and the
        /// child lists gathered for it, and failures raise groupFailCount through
        /// GroupUploader_OnFailed.
        /// </summary>
        private void doGroupAdd(object obj)
        {
            UploadParam param = obj as UploadParam;
            if (param != null && param.grouplist != null)
            {
                GroupUploaderCreator creator = new GroupUploaderCreator(param.grouplist, param.keywordlist, param.idealist, param.extraidealist,
                    param.superCrownidealist, param.mobileSuperCrownidealist, param.superCrownkeywordlist, param.mobileSuperCrownkeywordlist,
                    param.pcCrownCommonkeylist, param.mobileCrownCommonkeylist);
                // isFirst is read here, when the pool thread runs, not when the batch was queued.
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += GroupUploader_OnFailed;
                uploader.Add();

                // This Set is the only signal the waiting step receives. Any path that returns
                // without reaching it keeps that step's WaitOne blocked; SetOnFailure sets it when
                // the call throws.
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// Pool-thread body for one UpdateGroup batch. Same factory inputs as doGroupAdd, but it
        /// calls Update. Group failures are counted through GroupUploader_OnFailed.
        /// </summary>
        private void doGroupUpdate(object obj)
        {
            UploadParam param = obj as UploadParam;
            if (param != null && param.grouplist != null)
            {
                GroupUploaderCreator creator = new GroupUploaderCreator(param.grouplist, param.keywordlist, param.idealist, param.extraidealist,
                    param.superCrownidealist, param.mobileSuperCrownidealist, param.superCrownkeywordlist, param.mobileSuperCrownkeywordlist,
                    param.pcCrownCommonkeylist, param.mobileCrownCommonkeylist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += GroupUploader_OnFailed;
                uploader.Update();
                
                param.mrEvent.Set();

            }
        }

        /// <summary>
        /// Pool-thread body for one DeleteGroup batch. The uploader receives the groups together
        /// with the child lists the step collected for them, then Delete is called.
        /// </summary>
        private void doGroupDelete(object obj)
        {
            UploadParam param = obj as UploadParam;
            if (param != null && param.grouplist != null)
            {
                GroupUploaderCreator creator = new GroupUploaderCreator(param.grouplist, param.keywordlist, param.idealist, param.extraidealist,
                    param.superCrownidealist, param.mobileSuperCrownidealist, param.superCrownkeywordlist, param.mobileSuperCrownkeywordlist,
                    param.pcCrownCommonkeylist, param.mobileCrownCommonkeylist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += GroupUploader_OnFailed;
                uploader.Delete();

                param.mrEvent.Set();

            }
        }


        /// <summary>
        /// 添加关键词线程
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doKeyWordAdd(object obj)
        {
            // Pool-thread body for one AddKeyword batch of up to 1000 keywords, built through
            // KeywordUploaderCreator with isFirst as read now. Failures are counted atomically
            // through KeyUploader_OnFailed.
            UploadParam param = obj as UploadParam;
            if (param != null && param.keywordlist != null)
            {
                KeywordUploaderCreator creator = new KeywordUploaderCreator(param.keywordlist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += KeyUploader_OnFailed;
                uploader.Add();
                
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 上传关键词
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doKeyWordUpload(object obj)
        {
            // Pool-thread body for one UpdateKeyword batch. It calls Update on the keyword
            // uploader and then signals the step.
            UploadParam param = obj as UploadParam;
            if (param != null && param.keywordlist != null)
            {
                KeywordUploaderCreator creator = new KeywordUploaderCreator(param.keywordlist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += KeyUploader_OnFailed;
                uploader.Update();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// Pool-thread body for one DeleteKeyword batch. Several of these can run at once, which is
        /// why the keyword fail handler uses Interlocked.
        /// </summary>
        private void doKeyWordDelete(object obj)
        {
            UploadParam param = obj as UploadParam;
            if (param != null && param.keywordlist != null)
            {
                KeywordUploaderCreator creator = new KeywordUploaderCreator(param.keywordlist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += KeyUploader_OnFailed;
                uploader.Delete();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// Pool-thread body for one AddIdea batch of up to 100 ideas. Failures raise ideaFailCount
        /// through IdeaUploader_OnFailed.
        /// </summary>
        private void doIdeaAdd(object obj)
        {
            UploadParam param = obj as UploadParam;
            if (param != null && param.idealist != null)
            {
                IdeaUploaderCreator creator = new IdeaUploaderCreator(param.idealist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += IdeaUploader_OnFailed;
                uploader.Add();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// Pool-thread body for one UpdateIdea batch. Its ideas are those that ValidateTag
        /// classified as modified when the step started.
        /// </summary>
        private void doIdeaUpdate(object obj)
        {
            UploadParam param = obj as UploadParam;
            if (param != null && param.idealist != null)
            {
                IdeaUploaderCreator creator = new IdeaUploaderCreator(param.idealist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += IdeaUploader_OnFailed;
                uploader.Update();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// Pool-thread body for one DeleteIdea batch, sharing ideaFailCount with the idea add and
        /// update callbacks.
        /// </summary>
        private void doIdeaDelete(object obj)
        {
            UploadParam param = obj as UploadParam;
            if (param != null && param.idealist != null)
            {
                IdeaUploaderCreator creator = new IdeaUploaderCreator(param.idealist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += IdeaUploader_OnFailed;
                uploader.Delete();
                param.mrEvent.Set();
            }
        }


        /// <summary>
        /// Pool-thread body for one DeleteShadowIdea batch. No OnFailed handler is attached, so
        /// failures this uploader reports are neither counted nor written to errorMessages; only an
        /// exception reaches the log, through SetOnFailure.
        /// </summary>
        private void doShadowIdeaDelete(object obj)
        {
            UploadParam param = obj as UploadParam;
            if (param != null && param.shadowIdealist != null)
            {
                IdeaShadowUploaderCreator creator = new IdeaShadowUploaderCreator(param.shadowIdealist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.Delete();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 线程体
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doExtraIdeaAdd(object obj)
        {
            // Pool-thread body for one AddExtraidea batch. Failures raise exideaFailCount through
            // ExIdeaUploader_OnFailed.
            UploadParam param = obj as UploadParam;
            if (param != null && param.extraidealist != null)
            {
                ExtraIdeaUploaderCreator creator = new ExtraIdeaUploaderCreator(param.extraidealist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += ExIdeaUploader_OnFailed;
                uploader.Add();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 线程体
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doExtraIdeaUpdate(object obj)
        {
            // Pool-thread body for one UpdateExtraIdea batch, calling Update on an uploader from
            // ExtraIdeaUploaderCreator.
            UploadParam param = obj as UploadParam;
            if (param != null && param.extraidealist != null)
            {
                ExtraIdeaUploaderCreator creator = new ExtraIdeaUploaderCreator(param.extraidealist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += ExIdeaUploader_OnFailed;
                uploader.Update();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 线程体
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doExtraIdeaDelete(object obj)
        {
            // Pool-thread body for one DeleteExtraIdea batch, counted on row 5 once the step's
            // wait for it returns.
            UploadParam param = obj as UploadParam;
            if (param != null && param.extraidealist != null)
            {
                ExtraIdeaUploaderCreator creator = new ExtraIdeaUploaderCreator(param.extraidealist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += ExIdeaUploader_OnFailed;
                uploader.Delete();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        ///批量计算机通用词
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doPcCrownCommonkeyAdd(object obj)
        {
            // Pool-thread body for one AddPcCrownCommonKey batch.
            UploadParam param = obj as UploadParam;
            if (param != null && param.pcCrownCommonkeylist != null)
            {
                // This kind has no creator: the uploader is built directly from the slice and
                // isFirst. The common-key and crown-list callbacks below use the same pattern.
                PcCrownCommonkeyUploader uploader = new PcCrownCommonkeyUploader(param.pcCrownCommonkeylist, isFirst);
                uploader.OnFailed += PcCrwonCommonKeyUploader_OnFailed;
                uploader.Add();
                param.mrEvent.Set();
            }
        }


        /// <summary>
        /// 批量更新计算机皇冠通用词
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doPcCrownCommonkeyUpdate(object obj)
        {
            // Pool-thread body for one UpdatePcCrownCommonkey batch. Failures raise
            // pcCrownCommonKeyFailedCount.
            UploadParam param = obj as UploadParam;
            if (param != null && param.pcCrownCommonkeylist != null)
            {
                PcCrownCommonkeyUploader uploader = new PcCrownCommonkeyUploader(param.pcCrownCommonkeylist, isFirst);
                uploader.OnFailed += PcCrwonCommonKeyUploader_OnFailed;
                uploader.Update();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 删除计算机皇冠通用词
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doPcCrownCommonkeyDelete(object obj)
        {
            // Pool-thread body for one DeletePcCrownCommonKey batch, built directly with the
            // current isFirst.
            UploadParam param = obj as UploadParam;
            if (param != null && param.pcCrownCommonkeylist != null)
            {
                PcCrownCommonkeyUploader uploader = new PcCrownCommonkeyUploader(param.pcCrownCommonkeylist, isFirst);
                uploader.OnFailed += PcCrwonCommonKeyUploader_OnFailed;
                uploader.Delete();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// Pool-thread body for one DeletePcShadowCommonKey batch. No fail handler is attached, so
        /// only exceptions, logged by SetOnFailure, leave a trace.
        /// </summary>
        private void doPcShadowCrownCommonkeyDelete(object obj)
        {
            UploadParam param = obj as UploadParam;
            if (param != null && param.pcShadowCrownCommonkeylist != null)
            {
                PcShadowCrownCommonkeyUploader uploader = new PcShadowCrownCommonkeyUploader(param.pcShadowCrownCommonkeylist, isFirst);
                uploader.Delete();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 批量添加移动皇冠通用词
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doMobileCrownCommonkeyAdd(object obj)
        {
            // Pool-thread body for one AddMobileCrownCommonKey batch. Failures raise
            // mobileCrownCommonKeyFailedCount.
            UploadParam param = obj as UploadParam;
            if (param != null && param.mobileCrownCommonkeylist != null)
            {
                MobileCrownCommonkeyUploader uploader = new MobileCrownCommonkeyUploader(param.mobileCrownCommonkeylist, isFirst);
                uploader.OnFailed += MobileCrwonCommonKeyUploader_OnFailed;
                uploader.Add();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 批量添加计算机皇冠登陆页列表
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doPCCrownListAdd(object obj)
        {
            // Pool-thread body for one AddPCCrownList batch. Failures raise pcCrownListFailedCount
            // through PCCrwonListUploader_OnFailed.
            UploadParam param = obj as UploadParam;
            if (param != null && param.pcCrownListlist != null)
            {
                PCCrownListUploader uploader = new PCCrownListUploader(param.pcCrownListlist, isFirst);
                uploader.OnFailed += PCCrwonListUploader_OnFailed;
                uploader.Add();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 批量添加移动皇冠登陆页列表
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doMobileCrownListAdd(object obj)
        {
            // Pool-thread body for one AddMobileCrownList batch. Failures raise
            // mobileCrownListFailedCount.
            UploadParam param = obj as UploadParam;
            if (param != null && param.mobileCrownListlist != null)
            {
                MobileCrownListUploader uploader = new MobileCrownListUploader(param.mobileCrownListlist, isFirst);
                uploader.OnFailed += MobileCrwonListUploader_OnFailed;
                uploader.Add();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 批量更新皇冠通用词
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doMobileCrownCommonkeyUpdate(object obj)
        {
            // Pool-thread body for one UpdateMobileCrownCommonkey batch, sharing its fail handler
            // with the mobile add and delete callbacks.
            UploadParam param = obj as UploadParam;
            if (param != null && param.mobileCrownCommonkeylist != null)
            {
                MobileCrownCommonkeyUploader uploader = new MobileCrownCommonkeyUploader(param.mobileCrownCommonkeylist, isFirst);
                uploader.OnFailed += MobileCrwonCommonKeyUploader_OnFailed;
                uploader.Update();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 批量更新计算机皇冠登陆页列表
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doPCCrownListUpdate(object obj)
        {
            // Pool-thread body for one UpdatePCCrownList batch.
            UploadParam param = obj as UploadParam;
            if (param != null && param.pcCrownListlist != null)
            {
                PCCrownListUploader uploader = new PCCrownListUploader(param.pcCrownListlist, isFirst);
                uploader.OnFailed += PCCrwonListUploader_OnFailed;
                uploader.Update();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 批量更新移动皇冠登陆页列表
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doMobileCrownListUpdate(object obj)
        {
            // Pool-thread body for one UpdateMobileCrownList batch, built directly with the
            // current isFirst.
            UploadParam param = obj as UploadParam;
            if (param != null && param.mobileCrownListlist != null)
            {
                MobileCrownListUploader uploader = new MobileCrownListUploader(param.mobileCrownListlist, isFirst);
                uploader.OnFailed += MobileCrwonListUploader_OnFailed;
                uploader.Update();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 批量删除皇冠通用词
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doMobileCrownCommonkeyDelete(object obj)
        {
            // Pool-thread body for one DeleteMobileCrownCommonKey batch.
            UploadParam param = obj as UploadParam;
            if (param != null && param.mobileCrownCommonkeylist != null)
            {
                MobileCrownCommonkeyUploader uploader = new MobileCrownCommonkeyUploader(param.mobileCrownCommonkeylist, isFirst);
                uploader.OnFailed += MobileCrwonCommonKeyUploader_OnFailed;
                uploader.Delete();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// Pool-thread body for one DeleteMobileShadowCrownCommonKey batch. It has no fail handler,
        /// so the shadow figure on row 11 counts every key sent.
        /// </summary>
        private void doMobileShadowCrownCommonkeyDelete(object obj)
        {
            UploadParam param = obj as UploadParam;
            if (param != null && param.mobileShadowCrownCommonkeylist != null)
            {
                MobileShadowCrownCommonkeyUploader uploader = new MobileShadowCrownCommonkeyUploader(param.mobileShadowCrownCommonkeylist, isFirst);
                uploader.Delete();
                param.mrEvent.Set();
            }
        }


        /// <summary>
        /// Pool-thread body for one DeleteShadowPCCrownList batch. It has no fail handler, like the
        /// other shadow callbacks.
        /// </summary>
        private void doPCShadowCrownListDelete(object obj)
        {
            UploadParam param = obj as UploadParam;
            if (param != null && param.pcShadowCrownListlist != null)
            {
                PCShadowCrownListUploader uploader = new PCShadowCrownListUploader(param.pcShadowCrownListlist, isFirst);
                uploader.Delete();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 批量删除皇冠计算机皇冠登陆页列表
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doPCCrownListDelete(object obj)
        {
            // Pool-thread body for one DeletePCCrownList batch, sharing pcCrownListFailedCount
            // with the PC list add and update callbacks.
            UploadParam param = obj as UploadParam;
            if (param != null && param.pcCrownListlist != null)
            {
                PCCrownListUploader uploader = new PCCrownListUploader(param.pcCrownListlist, isFirst);
                uploader.OnFailed += PCCrwonListUploader_OnFailed;
                uploader.Delete();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// Pool-thread body for one DeleteMobileShadowCrownList batch. It has no fail handler.
        /// </summary>
        private void doMobileShadowCrownListDelete(object obj)
        {
            UploadParam param = obj as UploadParam;
            if (param != null && param.mobileShadowCrownListlist != null)
            {
                MobileShadowCrownListUploader uploader = new MobileShadowCrownListUploader(param.mobileShadowCrownListlist, isFirst);
                uploader.Delete();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 批量删除皇冠移动皇冠登陆页列表
        /// </summary>
        /// <param name="obj">上传参数</param>
        private void doMobileCrownListDelete(object obj)
        {
            // Pool-thread body for one DeleteMobileCrownList batch.
            UploadParam param = obj as UploadParam;
            if (param != null && param.mobileCrownListlist != null)
            {
                MobileCrownListUploader uploader = new MobileCrownListUploader(param.mobileCrownListlist, isFirst);
                uploader.OnFailed += MobileCrwonListUploader_OnFailed;
                uploader.Delete();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// Pool-thread body for one DeleteShadowPCSuperCrownIdea batch, built through
        /// ShadowSuperCrownIdeaUploaderCreator with no fail handler.
        /// </summary>
        private void doShadowPCSuperCrownIdeaDelete(object obj)
        {
            UploadParam param = obj as UploadParam;
            if (param != null && param.superShadowCrownidealist != null)
            {
                ShadowSuperCrownIdeaUploaderCreator creator = new ShadowSuperCrownIdeaUploaderCreator(param.superShadowCrownidealist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.Delete();
                param.mrEvent.Set();
            }
        }
        /// <summary>
        /// 线程体
        /// </summary>
        private void doSuperCrownideaDelete(object obj)
        {
            // Pool-thread body for one DeleteSuperCrownidea batch. Failures raise
            // pcSuperCrownideaFailCount.
            UploadParam param = obj as UploadParam;
            if (param != null && param.superCrownidealist != null)
            {
                SuperCrownideaUploaderCreator creator = new SuperCrownideaUploaderCreator(param.superCrownidealist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += SuperCrownideaUploader_OnFailed;
                uploader.Delete();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// Pool-thread body for one DeleteShadowMobileSuperCrownIdea batch. It has no fail handler,
        /// so row 7's shadow figure counts every item sent.
        /// </summary>
        private void doShadowMobileSuperCrownIdeaDelete(object obj)
        {
            UploadParam param = obj as UploadParam;
            if (param != null && param.mobileShadowSuperCrownidealist != null)
            {
                ShadowMobileSuperCrownIdeaUploaderCreator creator = new ShadowMobileSuperCrownIdeaUploaderCreator(param.mobileShadowSuperCrownidealist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.Delete();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 批量删除皇冠移动皇冠创意
        /// </summary>
        private void doMobileSuperCrownideaDelete(object obj)
        {
            // Pool-thread body for one DeleteMobileSuperCrownidea batch. Failures raise
            // mobileSuperCrownideaFailCount.
            UploadParam param = obj as UploadParam;
            if (param != null && param.mobileSuperCrownidealist != null)
            {
                MobileSuperCrownideaUploaderCreator creator = new MobileSuperCrownideaUploaderCreator(param.mobileSuperCrownidealist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += MobileSuperCrownideaUploader_OnFailed;
                uploader.Delete();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 线程体
        /// </summary>
        private void doSuperCrownkeywordDelete(object obj)
        {
            // Pool-thread body for one DeleteSuperCrownkeyword batch. Failures raise
            // pcSuperCrownkeywordFailCount.
            UploadParam param = obj as UploadParam;
            if (param != null && param.superCrownkeywordlist != null)
            {
                SuperCrownkeywordUploaderCreator creator = new SuperCrownkeywordUploaderCreator(param.superCrownkeywordlist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += SuperCrownkeywordUploader_OnFailed;
                uploader.Delete();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 批量删除移动超级皇冠关键词
        /// </summary>
        private void doMobileSuperCrownkeywordDelete(object obj)
        {
            // Pool-thread body for one DeleteMobileSuperCrownkeyword batch, built through
            // MobileSuperCrownKeywordUploaderCreator.
            UploadParam param = obj as UploadParam;
            if (param != null && param.mobileSuperCrownkeywordlist != null)
            {
                MobileSuperCrownKeywordUploaderCreator creator = new MobileSuperCrownKeywordUploaderCreator(param.mobileSuperCrownkeywordlist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += MobileSuperCrownkeywordUploader_OnFailed;
                uploader.Delete();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 线程体
        /// </summary>
        private void doSuperCrownideaAdd(object obj)
        {
            // Pool-thread body for one AddSuperCrownidea batch, built through
            // SuperCrownideaUploaderCreator with isFirst as read now.
            UploadParam param = obj as UploadParam;
            if (param != null && param.superCrownidealist != null)
            {
                SuperCrownideaUploaderCreator creator = new SuperCrownideaUploaderCreator(param.superCrownidealist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += SuperCrownideaUploader_OnFailed;
                uploader.Add();
                param.mrEvent.Set();
            }
        }
        /// <summary>
        /// 线程体
        /// </summary>
        private void doMobileSuperCrownideaAdd(object obj)
        {
            // Pool-thread body for one AddMobileSuperCrownidea batch.
            UploadParam param = obj as UploadParam;
            if (param != null && param.mobileSuperCrownidealist != null)
            {
                MobileSuperCrownideaUploaderCreator creator = new MobileSuperCrownideaUploaderCreator(param.mobileSuperCrownidealist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += MobileSuperCrownideaUploader_OnFailed;
                uploader.Add();

                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 线程体
        /// </summary>
        private void doSuperCrownideaUpdate(object obj)
        {
            // Pool-thread body for one UpdateSuperCrownidea batch.
            UploadParam param = obj as UploadParam;
            if (param != null && param.superCrownidealist != null)
            {
                SuperCrownideaUploaderCreator creator = new SuperCrownideaUploaderCreator(param.superCrownidealist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += SuperCrownideaUploader_OnFailed;
                uploader.Update();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 线程体
        /// </summary>
        private void doMobileSuperCrownideaUpdate(object obj)
        {
            // Pool-thread body for one UpdateMobileSuperCrownidea batch.
            UploadParam param = obj as UploadParam;
            if (param != null && param.mobileSuperCrownidealist != null)
            {
                MobileSuperCrownideaUploaderCreator creator = new MobileSuperCrownideaUploaderCreator(param.mobileSuperCrownidealist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += MobileSuperCrownideaUploader_OnFailed;
                uploader.Update();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 线程体
        /// </summary>
        private void doSuperCrownkeywordAdd(object obj)
        {
            // Pool-thread body for one AddSuperCrownkeyword batch.
            UploadParam param = obj as UploadParam;
            if (param != null && param.superCrownkeywordlist != null)
            {
                SuperCrownkeywordUploaderCreator creator = new SuperCrownkeywordUploaderCreator(param.superCrownkeywordlist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += SuperCrownkeywordUploader_OnFailed;
                uploader.Add();
                param.mrEvent.Set();
            }
        }
        /// <summary>
        /// 线程体
        /// </summary>
        private void doMobileSuperCrownkeywordAdd(object obj)
        {
            // Pool-thread body for one AddMobileSuperCrownkeyword batch. Failures raise
            // mobileSuperCrownkeywordFailCount.
            UploadParam param = obj as UploadParam;
            if (param != null && param.mobileSuperCrownkeywordlist != null)
            {
                MobileSuperCrownKeywordUploaderCreator creator = new MobileSuperCrownKeywordUploaderCreator(param.mobileSuperCrownkeywordlist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += MobileSuperCrownkeywordUploader_OnFailed;
                uploader.Add();

                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 线程体
        /// </summary>
        private void doSuperCrownkeywordUpdate(object obj)
        {
            // Pool-thread body for one UpdateSuperCrownkeyword batch.
            UploadParam param = obj as UploadParam;
            if (param != null && param.superCrownkeywordlist != null)
            {
                SuperCrownkeywordUploaderCreator creator = new SuperCrownkeywordUploaderCreator(param.superCrownkeywordlist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += SuperCrownkeywordUploader_OnFailed;
                uploader.Update();
                param.mrEvent.Set();
            }
        }

        /// <summary>
        /// 线程体
        /// </summary>
        private void doMobileSuperCrownkeywordUpdate(object obj)
        {
            // Pool-thread body for one UpdateMobileSuperCrownkeyword batch, the last crown keyword
            // callback queued in a run.
            UploadParam param = obj as UploadParam;
            if (param != null && param.mobileSuperCrownkeywordlist != null)
            {
                MobileSuperCrownKeywordUploaderCreator creator = new MobileSuperCrownKeywordUploaderCreator(param.mobileSuperCrownkeywordlist);
                IUploader uploader = creator.CreateUploader(isFirst);
                uploader.OnFailed += MobileSuperCrownkeywordUploader_OnFailed;
                uploader.Update();
                param.mrEvent.Set();
            }
        }

        #endregion

        #region 成功失败事件的逻辑


        /// <summary>
        /// Attached by the plan steps, which call their uploaders from the worker thread. It adds
        /// e.FailCount to planFailCount and records the message for display.
        /// </summary>
        private void planUploader_OnFailed(object sender, UploadFailedArgs e)
        {
            planFailCount += e.FailCount;
            // Invoke blocks the calling thread until ShowErrorDetail has run on the UI thread, so
            // when reached from these handlers, errorMessages is changed only on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayHandler(delegate
                {
                    ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
                }));
            }
            else
            {
                ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
            }
        }

        /// <summary>
        /// Attached by the three group callbacks on pool threads. It adds each report's FailCount
        /// to groupFailCount and records the message.
        /// </summary>
        private void GroupUploader_OnFailed(object sender, UploadFailedArgs e)
        {
            groupFailCount += e.FailCount;
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayHandler(delegate
                {
                    ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
                }));
            }
            else
            {
                ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
            }
        }

        /// <summary>
        /// Account failures keep no counter; they only add an error entry, and the first one of the
        /// run adds the red banner row.
        /// </summary>
        private void AccUploader_OnFailed(object sender, UploadFailedArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayHandler(delegate
                {
                    ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
                }));
            }
            else
            {
                ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
            }
        }
        /// <summary>
        /// 创意上传失败
        /// </summary>
        private void IdeaUploader_OnFailed(object sender, UploadFailedArgs e)
        {
            // Adds each report's FailCount from the three idea callbacks to ideaFailCount before
            // recording the message.
            ideaFailCount += e.FailCount;
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayHandler(delegate
                {
                    ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
                }));
            }
            else
            {
                ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
            }
        }

        /// <summary>
        /// 附加创意上传失败
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExIdeaUploader_OnFailed(object sender, UploadFailedArgs e)
        {
            // Adds each report's FailCount from the extra idea callbacks to exideaFailCount before
            // recording the message.
            exideaFailCount += e.FailCount;
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayHandler(delegate
                {
                    ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
                }));
            }
            else
            {
                ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
            }
        }

        /// <summary>
        /// Shared by the add, update and delete PC common-key callbacks, so row 10's failure figure
        /// covers all three.
        /// </summary>
        private void PcCrwonCommonKeyUploader_OnFailed(object sender, UploadFailedArgs e)
        {
            pcCrownCommonKeyFailedCount += e.FailCount;
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayHandler(delegate
                {
                    ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
                }));
            }
            else
            {
                ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
            }
        }

        /// <summary>
        /// Shared by the mobile common-key callbacks, so row 11's failure figure covers add, update
        /// and delete together.
        /// </summary>
        private void MobileCrwonCommonKeyUploader_OnFailed(object sender, UploadFailedArgs e)
        {
            mobileCrownCommonKeyFailedCount += e.FailCount;
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayHandler(delegate
                {
                    ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
                }));
            }
            else
            {
                ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
            }
        }

        /// <summary>
        /// Shared by the PC crown-list callbacks; it feeds the failure figure on row 12.
        /// </summary>
        private void PCCrwonListUploader_OnFailed(object sender, UploadFailedArgs e)
        {
            pcCrownListFailedCount += e.FailCount;
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayHandler(delegate
                {
                    ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
                }));
            }
            else
            {
                ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
            }
        }

        /// <summary>
        /// Shared by the mobile crown-list callbacks; it feeds the failure figure on row 13.
        /// </summary>
        private void MobileCrwonListUploader_OnFailed(object sender, UploadFailedArgs e)
        {
            mobileCrownListFailedCount += e.FailCount;
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayHandler(delegate
                {
                    ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
                }));
            }
            else
            {
                ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
            }
        }

        /// <summary>
        /// Collects PC super crown idea failures for row 6.
        /// </summary>
        private void SuperCrownideaUploader_OnFailed(object sender, UploadFailedArgs e)
        {
            pcSuperCrownideaFailCount += e.FailCount;
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayHandler(delegate
                {
                    ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
                }));
            }
            else
            {
                ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
            }
        }

        /// <summary>
        /// Collects mobile super crown idea failures for row 7.
        /// </summary>
        private void MobileSuperCrownideaUploader_OnFailed(object sender, UploadFailedArgs e)
        {
            mobileSuperCrownideaFailCount += e.FailCount;
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayHandler(delegate
                {
                    ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
                }));
            }
            else
            {
                ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
            }
        }

        /// <summary>
        /// Collects PC super crown keyword failures for row 8.
        /// </summary>
        private void SuperCrownkeywordUploader_OnFailed(object sender, UploadFailedArgs e)
        {
            pcSuperCrownkeywordFailCount += e.FailCount;
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayHandler(delegate
                {
                    ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
                }));
            }
            else
            {
                ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
            }
        }

        /// <summary>
        /// Collects mobile super crown keyword failures for row 9.
        /// </summary>
        private void MobileSuperCrownkeywordUploader_OnFailed(object sender, UploadFailedArgs e)
        {
            mobileSuperCrownkeywordFailCount += e.FailCount;
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayHandler(delegate
                {
                    ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
                }));
            }
            else
            {
                ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
            }
        }
        private void KeyUploader_OnFailed(object sender, UploadFailedArgs e)
        {
            // Interlocked makes the addition atomic, because several keyword batches can report
            // failures from different pool threads at the same time.
            Interlocked.Add(ref keywordFailCount, e.FailCount);
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayHandler(delegate
                {
                    ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
                }));
            }
            else
            {
                ShowErrorDetail(ref this.dgv_message, e.ItemType, e.ItemName, e.ErrMessage);
            }
        }
        #endregion

        #endregion

        #region 下载错误文件

        #region 详细错误校验开关
        /// <summary>
        /// Entry point for every failure handler. The first error of the run adds one red banner
        /// row asking the user to export errors, and every error, the first included, is stored
        /// through OutputErrorToFile. Later errors add no grid rows, so this method adds at most
        /// one row to the grid.
        /// </summary>
        public void ShowErrorDetail(ref DataGridView dgv, string itemType, string itemName, string errMsg)
        {
            if (errorMessages.Count == 0)
            {
                AddMessage(ref dgv, "您的发布信息失败，请您通过“导出错误”查看!");
                // Rows.Count - 1 is the row AddMessage just appended, which is the one coloured
                // red.
                int colsIndex = dgv.Rows.Count;
                dgv.Rows[colsIndex - 1].DefaultCellStyle.ForeColor = Color.Red;
            }
            OutputErrorToFile(ref dgv, itemType, itemName, errMsg);
        }

        /// <summary>
        /// Writes one error as its own red row, in the same text layout that OutputErrorToFile
        /// stores.
        /// </summary>
        private void OutputErrorToGridView(ref DataGridView dgv, string itemType, string itemName, string errMsg)
        {
            AddMessage(ref dgv, itemType + "\"" + itemName + "\"校验不通过：" + errMsg);
            int colsIndex = dgv.Rows.Count;
            dgv.Rows[colsIndex - 1].DefaultCellStyle.ForeColor = Color.Red;
        }


        /// <summary>
        /// Stores the text as itemType, the name in double quotes, the marker 校验不通过 and a
        /// full-width colon, then errMsg. UploadErrorMessagesToFile finds the name by the first two
        /// double quotes and turns both colon forms into commas, so this layout and that parser
        /// must change together.
        /// </summary>
        private void OutputErrorToFile(ref DataGridView dgv, string itemType, string itemName, string errMsg)
        {
            string itemErrMsg = itemType + "\"" + itemName + "\"校验不通过：" + errMsg;
            errorMessages.Add(itemErrMsg);
        }

        /// <summary>
        /// Public entry for the export: writes this form's stored errors to fileName as CSV lines.
        /// </summary>
        public void ImportErrorFile(string fileName)
        {
            UploadErrorMessagesToFile(ref dgv_message, fileName);
        }

        /// <summary>
        /// Writes a header line and one CSV line per stored error, appending to fileName rather
        /// than replacing it, so an existing file keeps its earlier content above the new lines.
        /// With no stored errors it still writes the header line.
        /// </summary>
        public void UploadErrorMessagesToFile(ref DataGridView dgv, string fileName)
        {
            int msgsCnt = errorMessages.Count;


            List<string> outputErrorMsgs = new List<string>();
            // Five header columns: type, name, result, error code and error reason.
            outputErrorMsgs.Add("类型,名称,结果,错误码,错误原因");

            for (int i = 0; i < msgsCnt; i++)
            {
                string expression = errorMessages[i];
                // Worked through for the stored line T"N"校验不通过：E1:bad. beginIndex is 1; endIndex
                // is 1, the closing quote's offset counted after the opening one; and itemName is
                // N.
                int beginIndex = expression.IndexOf("\"");
                int endIndex = expression.Substring(beginIndex + 1).IndexOf("\"");
                string itemName = expression.Substring(beginIndex + 1, endIndex);

                // Remove(1, 3) drops the name and both quotes, giving T校验不通过：E1:bad. The Insert
                // below puts back ,"N", to give T,"N",校验不通过：E1:bad.
                expression = expression.Remove(beginIndex, endIndex + 2);
                itemName = ",\"" + itemName.Replace("\"", "\"\"") + "\",";
                expression = expression.Insert(beginIndex, itemName);
                // Both the ASCII and the full-width colon become commas, so the example ends as
                // T,"N",校验不通过,E1,bad, which fills the five header columns.
                expression = expression.Replace(':', ',').Replace('：', ',');

                outputErrorMsgs.Add(expression);

                // Flushes whenever the buffer reaches 10,000 lines. The header counts toward the
                // first flush, so that one happens after 9,999 errors. The buffer then restarts
                // empty, and later flushes come every 10,000 errors.
                if (outputErrorMsgs.Count % 10000 == 0)
                {
                    // Each flush appends using the GB2312 encoding, and the first write creates
                    // the file if it does not exist.
                    File.AppendAllLines(fileName, outputErrorMsgs, Encoding.GetEncoding("GB2312"));
                    outputErrorMsgs = new List<string>();
                }
            }

            // Writes whatever is left after the last full flush, including the header alone when
            // there were no errors.
            if (outputErrorMsgs.Count > 0)
            {
                File.AppendAllLines(fileName, outputErrorMsgs, Encoding.GetEncoding("GB2312"));
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// InitializeComponent here does not create components, so it is null unless assigned
        /// elsewhere, and then only the base Form disposal does work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Batch sizes read through Convert.ToInt32 by the batched steps: 10 for groups, 1000 for
        /// keywords and 100 for every other batched kind. The plan steps send one plan per uploader
        /// and do not read the Plan member.
        /// </summary>
        private enum UploadBatchSize
        {
            Plan = 1,
            Group = 10,
            Keyword = 1000,
            Idea = 100,
            Extraidea = 100,
            MobileCrownCommonkey = 100,
            PcCrownCommonkey = 100,
            PCCrownList = 100,
            MobileCrownList = 100,
            SuperCrownideaPC = 100,
            SuperCrownideaMobile = 100,
            SuperCrownkeywordPC = 100,
            SuperCrownkeywordMobile = 100
        }

        /// <summary>
        /// Stage numbers in order, from Prepare (0) to AllFinished (4).
        /// </summary>
        private enum UploadProgress
        {
            Prepare = 0,
            GenerateUploadFile = 1,
            UploadFile = 2,
            DownloadFinished = 3,
            AllFinished = 4
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Custom progress bar. ProgressChanged sets its Value from 0 to 100 within each step, and
        /// Upload hides it after the last step.
        /// </summary>
        Melrorix.MyControl.MyProgressBar progressBar_Upload;
        /// <summary>
        /// Read-only single-column grid. Rows 0 to 13 from ShowInitItem hold the account line and
        /// the counts per kind, and ShowErrorDetail may append one red banner row after them.
        /// </summary>
        private DataGridView dgv_message;
        private DataGridViewTextBoxColumn C_message;
        /// <summary>
        /// Step label set by SetProgressTip, hidden together with the bar at the end of Upload.
        /// </summary>
        private Label lbProgressTip;


        /// <summary>
        /// Lays out a 430 by 350 borderless form with the grid on top and the label and bar below
        /// it. It also wires Load to MyUpload_Load, which is what starts the upload once the form
        /// loads.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.progressBar_Upload = new Melrorix.MyControl.MyProgressBar();
            this.dgv_message = new System.Windows.Forms.DataGridView();
            this.C_message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbProgressTip = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_message)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar_Upload
            // 
            this.progressBar_Upload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.progressBar_Upload.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold);
            this.progressBar_Upload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(120)))), ((int)(((byte)(172)))));
            this.progressBar_Upload.Location = new System.Drawing.Point(10, 320);
            this.progressBar_Upload.Name = "progressBar_Upload";
            this.progressBar_Upload.Size = new System.Drawing.Size(408, 23);
            this.progressBar_Upload.TabIndex = 1;
            this.progressBar_Upload.Text = "0%";
            // 
            // dgv_message
            // 
            this.dgv_message.AllowUserToAddRows = false;
            this.dgv_message.AllowUserToDeleteRows = false;
            this.dgv_message.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgv_message.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgv_message.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_message.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_message.BackgroundColor = System.Drawing.Color.White;
            this.dgv_message.ColumnHeadersVisible = false;
            this.dgv_message.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_message});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_message.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgv_message.Location = new System.Drawing.Point(12, 5);
            this.dgv_message.Margin = new System.Windows.Forms.Padding(0);
            this.dgv_message.MultiSelect = false;
            this.dgv_message.Name = "dgv_message";
            this.dgv_message.ReadOnly = true;
            this.dgv_message.RowHeadersVisible = false;
            this.dgv_message.RowTemplate.Height = 23;
            this.dgv_message.Size = new System.Drawing.Size(406, 290);
            this.dgv_message.TabIndex = 4;
            // 
            // C_message
            // 
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.C_message.DefaultCellStyle = dataGridViewCellStyle6;
            this.C_message.HeaderText = "";
            this.C_message.Name = "C_message";
            this.C_message.ReadOnly = true;
            // 
            // lbProgressTip
            // 
            this.lbProgressTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbProgressTip.AutoSize = true;
            this.lbProgressTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(120)))), ((int)(((byte)(172)))));
            this.lbProgressTip.Location = new System.Drawing.Point(13, 302);
            this.lbProgressTip.Name = "lbProgressTip";
            this.lbProgressTip.Size = new System.Drawing.Size(71, 12);
            this.lbProgressTip.TabIndex = 5;
            this.lbProgressTip.Text = "正在发布...";
            // 
            // MyUpload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(430, 350);
            this.Controls.Add(this.lbProgressTip);
            this.Controls.Add(this.dgv_message);
            this.Controls.Add(this.progressBar_Upload);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Name = "MyUpload";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "MyUpload";
            this.Load += new System.EventHandler(this.MyUpload_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_message)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
