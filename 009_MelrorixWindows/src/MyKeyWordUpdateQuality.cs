/*
 * Refreshes the current account's keyword, idea, extra idea, group, plan, super crown and crown
 * common key states from the remote services into the local store, while a dialog shows progress.
 * Load starts a BackgroundWorker whose DoWork runs ten download threads at once. Each thread fills
 * its own in-memory holder and then signals an AutoResetEvent. Once all ten have signalled, DoWork
 * saves the holders one kind at a time through the B* classes, passing AsyncUpdateQualityCallback
 * so that per-item progress reaches the labels and the bar. Closing the dialog before the work
 * ends asks for confirmation and then cancels the worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using RENNOTIA.DalSqlite;
using Melrorix.MyControl;
using Melrorix.Windows.Properties;

namespace Melrorix.Windows
{
    /// <summary>	
    /// 更新状态及质量度的对话框
    /// 包括：更新状态，质量度
    /// </summary>	
    public partial class MyKeyWordUpdateQuality : MyDialogForm
    {
        /// <summary>
        /// Every Started member equals 1 and every Completed member equals 100, so members that
        /// share a value cannot be told apart at run time. A comparison with DownloadCompleted is
        /// true for any Completed member. This class only assigns DownloadStarted and
        /// DownloadCompleted, and the timer only tests for the Completed value.
        /// </summary>
        private enum UpdateProgress
        {
            DownloadStarted = 1,
            DownloadCompleted = 100,

            KeywordSaveStarted = 1,
            KeywordSaveCompleted = 100,

            IdeaSaveStarted = 1,
            IdeaSaveCompleted = 100,

            ExtraideaSaveStarted = 1,
            ExtraideaSaveCompleted = 100,

            GroupSaveStarted = 1,
            GroupSaveCompleted = 100,

            PlanSaveStarted = 1,
            PlanSaveCompleted = 100,

            SupercrownideaSaveStarted = 1,
            SupercrownideaSaveCompleted = 100,

            MobileSupercrownideaSaveStarted = 1,
            MobileSupercrownideaSaveCompleted = 100,

            SupercrownkeywordSaveStarted = 1,
            SupercrownkeywordSaveCompleted = 100,

            MobileSupercrownkeywordSaveStarted = 1,
            MobileSupercrownkeywordSaveCompleted = 100,

            MobileCrownCommonkeySaveStarted = 1,
            MobileCrownCommonkeySaveCompleted = 100,

            PcCrownCommonkeySaveStarted = 1,
            PcCrownCommonkeySaveCompleted = 100
        }

        /// <summary>
        /// There is one service client per fetched kind, created in the constructor. Each is called
        /// only from the download threads, either through a GetUpdated* helper or directly from the
        /// group and plan methods.
        /// </summary>
        readonly ServiceCpc _keywordService;
        readonly ServiceCpcIdea _CpcIdeaService;
        readonly ServiceCpcExtraIdea _CpcExtraIdeaService;
        readonly ServiceCpcSuperCrownidea _CpcSupercrownIdeaService;
        readonly ServiceSuperCrownKeywords _CpcSupercrownkeywordService;
        readonly ServiceCrownCommonKey _CpcCrownCommonkeyService;
        readonly ServiceCpcGrp _GrpService;
        readonly ServiceCpcPlan _PlanService;
        /// <summary>
        /// Built once in the constructor from the logged-in user's dictionary and passed to every
        /// service call, so all ten download threads share this single instance.
        /// </summary>
        MyAuthHeader _authHeader;
        /// <summary>
        /// Every service call in this class assigns its response header to this one field, from
        /// whichever download thread made the call.
        /// </summary>
        MyResHeader _resHeader;
        /// <summary> 
        /// 是否已取消
        /// </summary>
        bool isCancel = false;
        /// <summary>
        /// Subscribed in the constructor to quality_AsyncDownCallback and handed to every save call
        /// in DoWork. The handler reads the item kind and position from the
        /// UpdateAsyncCallbackEvnetResult carried in AsyncState.
        /// </summary>
        public event AsyncCallback AsyncUpdateQualityCallback;
        /// <summary>
        /// Phase marker read by progressTimer_Tick. While it is DownloadCompleted the timer may
        /// move the bar. DoWork sets it to DownloadStarted at the end of each phase and back to
        /// DownloadCompleted when the next phase begins. It is written on the worker thread and
        /// read on the UI thread, where the Windows Forms timer ticks.
        /// </summary>
        MyKeyWordUpdateQuality.UpdateProgress NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadStarted;

        /// <summary>
        /// 是否弹出取消对话框
        /// </summary>
        bool IsMessageBox = true;

        /// <summary>
        /// Set in Load from Owner with a direct cast, so an owner of any other form type throws
        /// there. It is read only by btn_OpenOtherAccount_Click.
        /// </summary>
        MyMainForm mainform;

        //存放抓取的数据
        readonly MKeywordUpdateQuality kwdQuality = new MKeywordUpdateQuality();
        /// <summary>
        /// Each holder is filled by exactly one download thread and is read by DoWork only after
        /// WaitAll returns. No two threads write the same holder during the parallel phase, and the
        /// save phase always sees finished lists.
        /// </summary>
        readonly MIdeaUpdateQuality ideaQuality = new MIdeaUpdateQuality();
        /// <summary>
        /// A shadow holder collects the not-yet-effective copies in Updates, with matching
        /// StatusList and PauseList. Its Removes list holds locally stored shadow ids that the
        /// server no longer returned; DoWork deletes those after saving the updates.
        /// </summary>
        readonly MIdeaShadowUpdateQuality ideaShadowQuality = new MIdeaShadowUpdateQuality();
        readonly MExtraideaQuality extraideaQuality = new MExtraideaQuality();
        readonly MExtraideaShadowUpdateQuality extraideaShadowQuality = new MExtraideaShadowUpdateQuality();
        readonly MGroupQuality grpQuality = new MGroupQuality();
        readonly MPlanQuality planQuality = new MPlanQuality();

        /// <summary>
        /// The PC and mobile super crown idea holders share one type. UpdateSupercrownideaQuality
        /// fills both from a single response, using scDeviceType 1 for the PC holder and 2 for the
        /// mobile one.
        /// </summary>
        readonly MSupercrownideaQuality supercrownideaQuality = new MSupercrownideaQuality();
        readonly MSupercrownideaQuality mobilesupercrownideaQuality = new MSupercrownideaQuality();
        readonly MSupercrownideaShadowUpdateQuality supercrownideaShadowQuality = new MSupercrownideaShadowUpdateQuality();
        readonly MSupercrownideaShadowUpdateQuality mobileSupercrownideaShadowQuality = new MSupercrownideaShadowUpdateQuality();

        /// <summary>
        /// These two are filled by two separate threads, the PC one with device type 1 and the
        /// mobile one with 2. DoWork saves them in that order.
        /// </summary>
        readonly MSupercrownKeywordUpdateQuality supercrownkeywordQuality = new MSupercrownKeywordUpdateQuality();
        readonly MSupercrownKeywordUpdateQuality mobilesupercrownkeywordQuality = new MSupercrownKeywordUpdateQuality();

        /// <summary>
        /// The first pair (main and shadow) is filled by the PC crown common key thread and the
        /// second pair by the mobile one. The PC pair is saved first, because the mobile labels
        /// reuse its totals.
        /// </summary>
        readonly MCrownCommonkeyQuality pcCrownCommonkeyQuality = new MCrownCommonkeyQuality();
        readonly MCrownCommonkeyShadowUpdateQuality pcShadowCrownCommonkeyQuality = new MCrownCommonkeyShadowUpdateQuality();
        readonly MCrownCommonkeyQuality mobileCrownCommonkeyQuality = new MCrownCommonkeyQuality();
        readonly MCrownCommonkeyShadowUpdateQuality mobileShadowCrownCommonkeyQuality = new MCrownCommonkeyShadowUpdateQuality();


        /// <summary>
        /// 关键词更新信息
        /// </summary>
        private string KeywordMess = "关键词更新 {0}/{1}";
        /// <summary>
        /// 创意更新信息
        /// </summary>
        private string IdeaMess = "推广创意更新 {0}/{1}";
        /// <summary>
        /// 附加创意更新信息
        /// </summary>
        private string ExtraIdeaMess = "附加创意更新 {0}/{1}";

        /// <summary>
        /// In the group and plan formats, {0} is the number saved so far and {1} is the total, for
        /// example 7/12.
        /// </summary>
        private string GroupMess = "推广组更新 {0}/{1}";
        private string PlanMess = "推广计划更新 {0}/{1}";

        /// <summary>
        /// In the two-device formats, {0}/{1} are the PC done and total counts and {2}/{3} the
        /// mobile ones. While the PC part is saving, the mobile pair is printed as 0/0.
        /// </summary>
        private string SupercrownIdeaMess = "超级皇冠创意更新：计算机{0}/{1}，移动{2}/{3}";
        private string SupercrownKeywordMess = "超级皇冠关键词更新：计算机{0}/{1}，移动{2}/{3}";
        private string CrownCommonkeyMess = "皇冠通用词更新：计算机{0}/{1}，移动{2}/{3}";

        /// <summary>
        /// Identifies the current account's local store. It is built in Load before the worker
        /// starts and passed to every B* read and save, so it has to be set before DoWork runs.
        /// </summary>
        private DBKey aDbkey;

        /// <summary>
        /// Copied into the progress bar's Maximum when a progress report with percentage 0 reaches
        /// backgroundWorker_keyword_ProgressChanged.
        /// </summary>
        private int Maximum;

        public MyKeyWordUpdateQuality()
        {
            // InitializeComponent runs first because the event wiring it does, and every later
            // step, needs the controls and the worker to exist.
            InitializeComponent();
            // The auth header is taken from the user who is current when the dialog is
            // constructed. Every download in this run then authenticates as that user.
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _keywordService = new ServiceCpc();
            _CpcIdeaService = new ServiceCpcIdea();
            _CpcExtraIdeaService = new ServiceCpcExtraIdea();
            _CpcSupercrownIdeaService = new ServiceCpcSuperCrownidea();
            _CpcSupercrownkeywordService = new ServiceSuperCrownKeywords();
            _CpcCrownCommonkeyService = new ServiceCrownCommonKey();
            _GrpService = new ServiceCpcGrp();
            _PlanService = new ServiceCpcPlan();
            // Subscribing here means every save call in DoWork reports through
            // quality_AsyncDownCallback. Subscribing a second time would run the handler twice per
            // report.
            AsyncUpdateQualityCallback += new AsyncCallback(quality_AsyncDownCallback);
        }
        /// <summary>
        /// Turns one per-item save report into label text and a bar position. It is raised during
        /// save calls that DoWork makes on the worker thread, so controls are changed only through
        /// MyControlDelegate. A report whose AsyncState is not an UpdateAsyncCallbackEvnetResult is
        /// dropped.
        /// </summary>
        private void quality_AsyncDownCallback(IAsyncResult ar)
        {
            UpdateAsyncCallbackEvnetResult result = ar.AsyncState as UpdateAsyncCallbackEvnetResult;
            if (null == result) return;

            // The boxed Tag is unboxed straight to the enum, so it must hold that enum or its
            // underlying integer type. A null or differently typed Tag throws here.
            EnumUpdateQualityProgressType type = (EnumUpdateQualityProgressType)result.Tag;
            switch (type)
            {
                case EnumUpdateQualityProgressType.KeywordSave:
                    //关键词保存中 {0}/{1}
                    MyControlDelegate.Control_Text(label_keyWord, string.Format(KeywordMess, result.CurrentNumber, kwdQuality.CpcIds.Count));
                    // The bar position is CurrentNumber over the kind's total. For keyword 3 of 12
                    // with Maximum 100, UpdateProgressBarStatus sets ceil(300 / 12) = 25.
                    UpdateProgressBarStatus(result.CurrentNumber, kwdQuality.CpcIds.Count);
                    break;
                // Main ideas and their shadows share one counter and one total. For example, main
                // idea 5 of 40 with 10 shadow updates shows 5/50.
                case EnumUpdateQualityProgressType.IdeaSave:
                    //推广创意更新 {0}/{1}
                    MyControlDelegate.Control_Text(label_idea, string.Format(IdeaMess, result.CurrentNumber, (ideaQuality.CpcIdeas.Count + ideaShadowQuality.Updates.Count)));
                    UpdateProgressBarStatus(result.CurrentNumber, ideaQuality.CpcIdeas.Count + ideaShadowQuality.Updates.Count);
                    break;
                // Shadow positions are shifted past the main ideas, because shadows are saved
                // after them. Shadow 3, with 40 main ideas and 10 shadows, shows 43/50 and sets
                // the bar to ceil(4300 / 50) = 86 when Maximum is 100.
                case EnumUpdateQualityProgressType.IdeaShadowSave:
                    //推广创意更新 {0}/{1}
                    MyControlDelegate.Control_Text(label_idea, string.Format(IdeaMess, (result.CurrentNumber + ideaQuality.CpcIdeas.Count), (ideaQuality.CpcIdeas.Count + ideaShadowQuality.Updates.Count)));
                    UpdateProgressBarStatus(result.CurrentNumber + ideaQuality.CpcIdeas.Count, ideaQuality.CpcIdeas.Count + ideaShadowQuality.Updates.Count);
                    break;
                // Extra ideas use the same counting as ideas: main records first, shadow records
                // offset by the main count, one shared total.
                case EnumUpdateQualityProgressType.ExtraideaSave:
                    //附加创意更新 {0}/{1}
                    MyControlDelegate.Control_Text(label_extraidea, string.Format(ExtraIdeaMess, result.CurrentNumber, (extraideaQuality.CpcExtraideaIds.Count + extraideaShadowQuality.Updates.Count)));
                    UpdateProgressBarStatus(result.CurrentNumber, extraideaQuality.CpcExtraideaIds.Count + extraideaShadowQuality.Updates.Count);
                    break;
                case EnumUpdateQualityProgressType.ExtraideaShadowSave:
                    //附加创意更新 {0}/{1}
                    MyControlDelegate.Control_Text(label_extraidea, string.Format(ExtraIdeaMess, (result.CurrentNumber + extraideaQuality.CpcExtraideaIds.Count), (extraideaQuality.CpcExtraideaIds.Count + extraideaShadowQuality.Updates.Count)));
                    UpdateProgressBarStatus(result.CurrentNumber + extraideaQuality.CpcExtraideaIds.Count, extraideaQuality.CpcExtraideaIds.Count + extraideaShadowQuality.Updates.Count);
                    break;
                // This case covers the PC part only. The mobile pair stays 0/0, because mobile
                // super crown ideas are saved in a later phase.
                case EnumUpdateQualityProgressType.SupercrownideaSave:
                    MyControlDelegate.Control_Text(lb_supercrownidea, string.Format(SupercrownIdeaMess, result.CurrentNumber, (supercrownideaQuality.CpcSupercrownideaIds.Count + supercrownideaShadowQuality.Updates.Count), 0, 0));
                    UpdateProgressBarStatus(result.CurrentNumber, supercrownideaQuality.CpcSupercrownideaIds.Count + supercrownideaShadowQuality.Updates.Count);
                    break;
                // The PC shadow offset works as for ideas: shadow 2 after 20 main ideas and 5
                // shadows shows 22/25.
                case EnumUpdateQualityProgressType.SupercrownideaShadowSave:
                    MyControlDelegate.Control_Text(lb_supercrownidea, string.Format(SupercrownIdeaMess, (result.CurrentNumber + supercrownideaQuality.CpcSupercrownideaIds.Count), (supercrownideaQuality.CpcSupercrownideaIds.Count + supercrownideaShadowQuality.Updates.Count), 0, 0));
                    UpdateProgressBarStatus(result.CurrentNumber + supercrownideaQuality.CpcSupercrownideaIds.Count, supercrownideaQuality.CpcSupercrownideaIds.Count + supercrownideaShadowQuality.Updates.Count);
                    break;
                // The PC phase has already finished by the time mobile items save. The PC pair
                // therefore shows its total twice, for example 20/20, while the mobile pair counts
                // up.
                case EnumUpdateQualityProgressType.MobileSupercrownIdeaSave:
                    MyControlDelegate.Control_Text(lb_supercrownidea,
                                                   string.Format(SupercrownIdeaMess,
                                                                 supercrownideaQuality.CpcSupercrownideaIds.Count + supercrownideaShadowQuality.Updates.Count,
                                                                 supercrownideaQuality.CpcSupercrownideaIds.Count + supercrownideaShadowQuality.Updates.Count,
                                                                 result.CurrentNumber,
                                                                 (mobilesupercrownideaQuality.CpcSupercrownideaIds.Count + mobileSupercrownideaShadowQuality.Updates.Count)));
                    // The bar tracks only the mobile counts, so it starts again from the beginning
                    // for the mobile phase instead of continuing from the PC one.
                    UpdateProgressBarStatus(result.CurrentNumber, mobilesupercrownideaQuality.CpcSupercrownideaIds.Count + mobileSupercrownideaShadowQuality.Updates.Count);
                    break;
                case EnumUpdateQualityProgressType.MobileSupercrownIdeaShadowSave:
                    MyControlDelegate.Control_Text(lb_supercrownidea,
                                                   string.Format(SupercrownIdeaMess,
                                                                 supercrownideaQuality.CpcSupercrownideaIds.Count + supercrownideaShadowQuality.Updates.Count,
                                                                 supercrownideaQuality.CpcSupercrownideaIds.Count + supercrownideaShadowQuality.Updates.Count,
                                                                 (result.CurrentNumber + mobilesupercrownideaQuality.CpcSupercrownideaIds.Count),
                                                                 (mobilesupercrownideaQuality.CpcSupercrownideaIds.Count + mobileSupercrownideaShadowQuality.Updates.Count)));
                    UpdateProgressBarStatus(result.CurrentNumber + mobilesupercrownideaQuality.CpcSupercrownideaIds.Count, mobilesupercrownideaQuality.CpcSupercrownideaIds.Count + mobileSupercrownideaShadowQuality.Updates.Count);
                    break;
                // Super crown keywords have no shadow list, so the total is the keyword id count
                // alone.
                case EnumUpdateQualityProgressType.SupercrownkeywordSave:
                    MyControlDelegate.Control_Text(lb_supercrownkeyword, string.Format(SupercrownKeywordMess, result.CurrentNumber, supercrownkeywordQuality.KeywordIds.Count, 0, 0));
                    UpdateProgressBarStatus(result.CurrentNumber, supercrownkeywordQuality.KeywordIds.Count);
                    break;
                // As for super crown ideas, the PC pair is shown as finished (count/count) while
                // the mobile keywords are counted.
                case EnumUpdateQualityProgressType.MobileSupercrownkeywordSave:
                    MyControlDelegate.Control_Text(lb_supercrownkeyword,
                                                   string.Format(SupercrownKeywordMess,
                                                                 supercrownkeywordQuality.KeywordIds.Count,
                                                                 supercrownkeywordQuality.KeywordIds.Count,
                                                                 result.CurrentNumber,
                                                                 mobilesupercrownkeywordQuality.KeywordIds.Count));
                    UpdateProgressBarStatus(result.CurrentNumber, mobilesupercrownkeywordQuality.KeywordIds.Count);
                    break;
                // The PC figures come from pcCommonKeyCount and pcCommonKeyTotal, which DoWork
                // sets in the PC crown common key phase just before this one. If that phase had no
                // data, both are 0 and the label reads 0/0 for PC.
                case EnumUpdateQualityProgressType.MobileCrownCommonkeySave:
                    //皇冠通用词更新 {0}/{1}
                    MyControlDelegate.Control_Text(lb_crowncommonkey,
                                                   string.Format(CrownCommonkeyMess,
                                                                 pcCommonKeyCount,
                                                                 pcCommonKeyTotal,
                                                                 result.CurrentNumber,
                                                                 (mobileCrownCommonkeyQuality.CpcExtraideaIds.Count)));
                    UpdateProgressBarStatus(result.CurrentNumber, mobileCrownCommonkeyQuality.CpcExtraideaIds.Count);
                    break;
                // Groups and plans have no shadow records, so the done and total counts come
                // straight from the id list.
                case EnumUpdateQualityProgressType.GroupSave:
                    //推广组更新 {0}/{1}
                    MyControlDelegate.Control_Text(label_group_mess, string.Format(GroupMess, result.CurrentNumber, grpQuality.CpcGrpIds.Count));
                    UpdateProgressBarStatus(result.CurrentNumber, grpQuality.CpcGrpIds.Count);
                    break;
                case EnumUpdateQualityProgressType.PlanSave:
                    //推广计划更新 {0}/{1}
                    MyControlDelegate.Control_Text(label_plan_mess, string.Format(PlanMess, result.CurrentNumber, planQuality.CpcPlanIds.Count));
                    UpdateProgressBarStatus(result.CurrentNumber, planQuality.CpcPlanIds.Count);
                    break;
                // A kind with no case here leaves every label and the bar unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// Replaces only the header with the localized string from AppLanguage; the label texts are
        /// left as they are.
        /// </summary>
        private void LanguageUpdate()
        {
            HeaderText = AppLanguage.MyKeyworld_UpdateQuality;
        }

        private void MyKeyWordUpdateQuality_Load(object sender, EventArgs e)
        {
            // aDbkey must exist before RunWorkerAsync, because every download and save on the
            // other threads reads it.
            aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
            mainform = (MyMainForm)Owner;
            label_Account.Text = "正在下载账户信息：" + BUser.CurrentUser.Name;
            // Marks the current user as having a download in progress. RunWorkerCompleted and
            // FormClosing remove the mark again.
            BUser.DownUserDicsAdd(BUser.CurrentUser);
            // RunWorkerAsync throws InvalidOperationException on a busy worker, so a repeat Load
            // returns here without starting the work or the timer a second time.
            if (backgroundWorker_keyword.IsBusy)
                return;
            backgroundWorker_keyword.RunWorkerAsync();//开始执行后台操作
            // The timer ticks once a second on the UI thread. It changes the bar only while
            // NextProgressStatus is DownloadCompleted.
            progressTimer.Enabled = true;
            progressTimer.Start();
        }

        /// <summary>
        /// Counts timer ticks for the dialog's whole life and is never reset. The bar value written
        /// by the timer therefore only rises, and after the 95th tick the timer no longer moves the
        /// bar.
        /// </summary>
        int curProgress;

        /// <summary>
        /// Holds the exception from a failed download thread. RunDownload writes it and DoWork
        /// rethrows it after all handles are set; if several threads fail, the one written last is
        /// kept.
        /// </summary>
        Exception downloadError;

        /// <summary>
        /// An exception escaping a plain Thread ends the process, so each download runs inside this
        /// wrapper. A failure is logged and stored in downloadError for DoWork to rethrow on its
        /// own thread.
        /// </summary>
        private void RunDownload(Action<object> download, object args)
        {
            try
            {
                download(args);
            }
            catch (Exception ex)
            {
                MyLog.Windows.Print.Error("更新质量度异常:", ex);
                downloadError = ex;
                // A download method sets its handle when it ends; one that throws is set here.
                AutoResetEvent handle = args as AutoResetEvent;
                if (null != handle) handle.Set();
            }
        }
        /// <summary>
        /// Runs on the BackgroundWorker's thread: first a parallel download phase, then one save
        /// phase per kind in a fixed order, ending by disposing the dialog on success. Any
        /// exception, including one rethrown from a download thread, lands in the catch blocks.
        /// Those mark the run with isCancel and show an error dialog.
        /// </summary>
        private void backgroundWorker_keyword_DoWork(object sender, DoWorkEventArgs e)
        {
            MyLog.TimeLog.Print.Debug(string.Format(@"----------------------------{0}:更新质量度----------------------------", BAccount.CurrentAccount.AccountID));
            try
            {
                Stopwatch lStopWatch = new Stopwatch();

                //获取物料总数
                BKeyWord.GetTotalKeywordCount(aDbkey);
                BIdea.GetTotalIdeaCount(aDbkey);
                BExtraidea.GetTotalExtraideaCount(aDbkey);
                // Cancellation is checked here and again after the downloads. Once the download
                // threads start, CancelAsync no longer stops the downloads, but the saves that
                // follow are skipped.
                if (backgroundWorker_keyword.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                //所有线程同步
                lStopWatch.Reset();
                lStopWatch.Start();

                //更新关键词状态和质量度
                AutoResetEvent[] handles = new AutoResetEvent[10];
                // One event per download thread, created unsignalled. Each is set once, either by
                // its download method at the end or by RunDownload when that method throws.
                for (int i = 0; i < handles.Length; i++)
                    handles[i] = new AutoResetEvent(false);
                //所有线程下载同步
                backgroundWorker_keyword.ReportProgress(-1, "物料更新中");
                // Puts the bar back at the start; with Maximum 100 this is ceil(100 / 100) = 1.
                UpdateProgressBarStatus(1,100);
                // The download methods report no per-item progress, so this lets the timer creep
                // the bar forward while they run.
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadCompleted;
                progressTimer.Enabled = true;
                // Each lambda receives the object passed to Start, which is that thread's own
                // AutoResetEvent. Threads created this way are foreground threads, so they keep
                // running even after the dialog closes.
                Thread keywordThread = new Thread(args => RunDownload(UpdateKeywordQuality, args));
                Thread ideaThread = new Thread(args => RunDownload(UpdateIdeaQuality, args));
                Thread extraideaThread = new Thread(args => RunDownload(UpdateExtraideaQuality, args));
                Thread supercrownideaThread = new Thread(args => RunDownload(UpdateSupercrownideaQuality, args));
                Thread supercrownkeywordThread = new Thread(args => RunDownload(UpdateSupercrownkeywordQuality, args));
                Thread mobilesupercrownkeywordThread = new Thread(args => RunDownload(UpdateMobileSupercrownkeywordQuality, args));
                Thread PccrowncommonkeyThread = new Thread(args => RunDownload(UpdatePcCrownCommonkeyQuality, args));
                Thread MobilecrowncommonkeyThread = new Thread(args => RunDownload(UpdateMobileCrownCommonkeyQuality, args));
                Thread groupThread = new Thread(args => RunDownload(UpdateGroupQuality, args));
                Thread planThread = new Thread(args => RunDownload(UpdatePlanQuality, args));

                // Handles are paired as follows: 0 keywords, 1 ideas, 2 extra ideas, 3 groups, 4
                // plans, 5 super crown ideas, 6 and 7 PC and mobile super crown keywords, 8 mobile
                // and 9 PC crown common keys. An index given to no thread would never be set and
                // WaitAll would not return.
                keywordThread.Start(handles[0]);
                ideaThread.Start(handles[1]);
                extraideaThread.Start(handles[2]);
                groupThread.Start(handles[3]);
                planThread.Start(handles[4]);
                supercrownideaThread.Start(handles[5]);
                supercrownkeywordThread.Start(handles[6]);
                mobilesupercrownkeywordThread.Start(handles[7]);
                MobilecrowncommonkeyThread.Start(handles[8]);
                PccrowncommonkeyThread.Start(handles[9]);
                // WaitHandle.WaitAll is not allowed on an STA thread; it works here because DoWork
                // runs on a thread-pool (MTA) thread. Moving this wait onto the UI thread would
                // throw NotSupportedException. It returns only after all ten download threads have
                // called Set on their own handle; RunDownload sets it for a download that throws.
                WaitHandle.WaitAll(handles);
                // A failed download becomes an exception only after every thread has signalled.
                // The catch blocks therefore run with no download still writing into a holder.
                if (null != downloadError)
                    throw downloadError;
                if (backgroundWorker_keyword.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Closes the download phase with the bar full, the marker off and the timer
                // disabled. From here on the bar moves only through UpdateProgressBarStatus and
                // the save callbacks.
                backgroundWorker_keyword.ReportProgress(-1, "物料更新完成");
                UpdateProgressBarStatus(100, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadStarted;
                progressTimer.Enabled = false;

                //计时
                lStopWatch.Stop();
                //记录运行时间到日志
                MyLog.TimeLog.Print.Debug(string.Format(@"下载物料,{0}毫秒", lStopWatch.ElapsedMilliseconds));
                // Each save phase below follows the same pattern. The bar goes back to 1 and the
                // marker to DownloadCompleted; the save runs with AsyncUpdateQualityCallback; the
                // final counts go into the label; the bar goes to 100 and the marker to
                // DownloadStarted; the elapsed time is logged.
                UpdateProgressBarStatus(1, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadCompleted;
                //保持数据
                #region 保存关键词数据
                if (null != kwdQuality.CpcIds)
                {
                    lStopWatch.Reset();
                    lStopWatch.Start();

                    backgroundWorker_keyword.ReportProgress(-1, "关键词保存中");
                    // The lists are passed side by side. They stay aligned because
                    // UpdateKeywordQuality appends exactly one entry to each of them per returned
                    // keyword.
                    BKeyWord.UpdateQualityAndStatus(aDbkey, kwdQuality.CpcIds, kwdQuality.Qualities, kwdQuality.MBQualities, kwdQuality.StatusList, kwdQuality.PauseList, kwdQuality.IsShowList, kwdQuality.NotShowReasons, kwdQuality.IsNotInsertList, kwdQuality.NotInsertReasons, kwdQuality.AudiotFailedReasons, AsyncUpdateQualityCallback);

                    // Written after the save returns, so the label always ends on total/total, for
                    // example 250/250, whatever the last callback showed. An empty but non-null id
                    // list still runs this phase and shows 0/0.
                    MyControlDelegate.Control_Text(label_keyWord, string.Format(KeywordMess, kwdQuality.CpcIds.Count, kwdQuality.CpcIds.Count));
                    UpdateProgressBarStatus(100, 100);
                    NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadStarted;
                    lStopWatch.Stop();
                    //记录运行时间到日志
                    MyLog.TimeLog.Print.Debug(string.Format(@"关键词 {0}个,{1}毫秒", kwdQuality.CpcIds != null ? kwdQuality.CpcIds.Count : 0,
                                                  lStopWatch.ElapsedMilliseconds));

                }
                #endregion

                UpdateProgressBarStatus(1, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadCompleted;


                #region 保存创意数据

                lStopWatch.Reset();
                lStopWatch.Start();

                #region 推广创意
                // This phase needs at least one main idea. Shadow ideas are saved only inside this
                // block, so they are skipped too when no main idea came back.
                if (null != ideaQuality.CpcIdeas && ideaQuality.CpcIdeas.Count > 0)
                {
                    backgroundWorker_keyword.ReportProgress(-1, "推广创意保存中");
                    BIdea.UpdateStatus(aDbkey, ideaQuality.CpcIdeas, ideaQuality.StatusList, ideaQuality.PauseList, ideaQuality.AuditFailedReasons, ideaQuality.Qualities, AsyncUpdateQualityCallback);
                                
                    // iMax is the combined total that the callback also uses. With 40 main ideas
                    // and 10 shadow updates, the label reads 40/50 once the main save returns.
                    int iMax = ideaQuality.CpcIdeas.Count;
                    if (null != ideaShadowQuality.Updates)
                    {
                        iMax = ideaQuality.CpcIdeas.Count + ideaShadowQuality.Updates.Count;
                    }
                    MyControlDelegate.Control_Text(label_idea, string.Format(IdeaMess, ideaQuality.CpcIdeas.Count, iMax));

                    // The stale shadow ids are deleted in the same branch, so the deletion needs
                    // at least one shadow update.
                    if (null != ideaShadowQuality.Updates && ideaShadowQuality.Updates.Count > 0)
                    {
                        BShadowIdea.UpdateStatus(aDbkey, ideaShadowQuality.Updates, ideaShadowQuality.StatusList, ideaShadowQuality.PauseList, AsyncUpdateQualityCallback);
                        // Removes holds the local shadow ids the server did not return, gathered
                        // in UpdateIdeaQuality. The deletion passes null where the save calls pass
                        // the callback, so it reports no per-item progress.
                        BShadowIdea.DeleteById(aDbkey, ideaShadowQuality.Removes.ToArray(), null);
                    }
                }

                #endregion

                UpdateProgressBarStatus(100, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadStarted;
                lStopWatch.Stop();
                MyLog.TimeLog.Print.Debug(string.Format(@"创意 原{0}个,影{1}个,{2}毫秒", ideaQuality.CpcIdeas != null ? ideaQuality.CpcIdeas.Count : 0,
                                                  ideaShadowQuality.Updates != null ? ideaShadowQuality.Updates.Count : 0,
                                                  lStopWatch.ElapsedMilliseconds));
                UpdateProgressBarStatus(1, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadCompleted;



                #region 附加创意
                lStopWatch.Reset();
                lStopWatch.Start();
                // Unlike the idea phase, this phase runs for an empty list as well. Shadows are
                // saved whenever Updates is non-null, even if it is empty.
                if (null != extraideaQuality.CpcExtraideaIds)
                {
                    backgroundWorker_keyword.ReportProgress(-1, "附加创意保存中");
                    // Subchain and picture check statuses and their two refusal reason lists go in
                    // as separate parallel lists, next to the pause and validity lists.
                    BExtraidea.updateStatus(aDbkey, extraideaQuality.CpcExtraideaIds, extraideaQuality.SubchainStatusList, extraideaQuality.PicStatusList, extraideaQuality.PauseList, extraideaQuality.Validities, extraideaQuality.SubchainAuditFailedReasons, extraideaQuality.PicAuditFailedReasons, AsyncUpdateQualityCallback);
                   
                    int iMax = extraideaQuality.CpcExtraideaIds.Count;
                    if (null != extraideaShadowQuality.Updates)
                    {
                        iMax = extraideaQuality.CpcExtraideaIds.Count + extraideaShadowQuality.Updates.Count;
                    }
                    MyControlDelegate.Control_Text(label_extraidea, string.Format(ExtraIdeaMess, extraideaQuality.CpcExtraideaIds.Count, iMax));

                    if (null != extraideaShadowQuality.Updates)
                    {
                        BExtraShadowIdea.updateStatus(aDbkey, extraideaShadowQuality.Updates, extraideaShadowQuality.SubchainStatusList, extraideaShadowQuality.PicStatusList, extraideaShadowQuality.PauseList, AsyncUpdateQualityCallback);
                        BExtraShadowIdea.DeleteById(aDbkey, extraideaShadowQuality.Removes.ToArray(), null);

                        MyControlDelegate.Control_Text(label_extraidea, string.Format(ExtraIdeaMess, iMax, iMax));
                    }
                }

                #endregion

                UpdateProgressBarStatus(100, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadStarted;
                lStopWatch.Stop();
                MyLog.TimeLog.Print.Debug(string.Format(@"附加创意 原{0}个,影{1}个,{2}毫秒", extraideaQuality.CpcExtraideaIds != null ? extraideaQuality.CpcExtraideaIds.Count : 0,
                                                  extraideaShadowQuality.Updates != null ? extraideaShadowQuality.Updates.Count : 0,
                                                  lStopWatch.ElapsedMilliseconds));
                UpdateProgressBarStatus(1, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadCompleted;


                #region 超级皇冠创意


                lStopWatch.Reset();
                lStopWatch.Start();

                // pccount carries the PC total into the mobile phase, so the mobile label can show
                // the PC pair as finished, for example 20/20. It stays 0 when no PC ids came back.
                int pccount = 0;
                if (null != supercrownideaQuality.CpcSupercrownideaIds)
                {
                    backgroundWorker_keyword.ReportProgress(-1, "计算机超级皇冠创意保存中");
                    BSuperCrownidea.updateStatus(aDbkey, supercrownideaQuality.CpcSupercrownideaIds, supercrownideaQuality.StatusList, supercrownideaQuality.PauseList, supercrownideaQuality.AuditFailedReasons, false, AsyncUpdateQualityCallback);
                    int imax = supercrownideaQuality.CpcSupercrownideaIds.Count;
                    if (null != supercrownideaShadowQuality.Updates)
                    {
                        imax = supercrownideaQuality.CpcSupercrownideaIds.Count + supercrownideaShadowQuality.Updates.Count;
                    }
                    MyControlDelegate.Control_Text(lb_supercrownidea, string.Format(SupercrownIdeaMess, supercrownideaQuality.CpcSupercrownideaIds.Count, imax, 0, 0));

                    //影子
                    if (null != supercrownideaShadowQuality.Updates)
                    {
                        // Shadows go through the same updateStatus method, with null for the
                        // reason list (none are collected for shadows) and true in place of the
                        // false used for main records.
                        BSuperCrownidea.updateStatus(aDbkey, supercrownideaShadowQuality.Updates, supercrownideaShadowQuality.StatusList, supercrownideaShadowQuality.PauseList,null, true, AsyncUpdateQualityCallback);
                        BSuperCrownidea.DeleteShadowById(aDbkey, supercrownideaShadowQuality.Removes.ToArray());

                        MyControlDelegate.Control_Text(lb_supercrownidea, string.Format(SupercrownIdeaMess, imax, imax, 0, 0));
                    }

                    pccount = imax;
                }

                #endregion

                UpdateProgressBarStatus(100, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadStarted;
                lStopWatch.Stop();
                MyLog.TimeLog.Print.Debug(string.Format(@"计算机超级皇冠创意 原{0}个,影{1}个,{2}毫秒", supercrownideaQuality.CpcSupercrownideaIds != null ? supercrownideaQuality.CpcSupercrownideaIds.Count : 0,
                                                  supercrownideaShadowQuality.Updates != null ? supercrownideaShadowQuality.Updates.Count : 0,
                                                  lStopWatch.ElapsedMilliseconds));
                UpdateProgressBarStatus(1, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadCompleted;


                #region 超级皇冠创意 移动


                lStopWatch.Reset();
                lStopWatch.Start();

                // Mobile super crown ideas are saved through BMobileSuperCrownidea after the PC
                // ones, and pccount fills the PC pair of their label.
                if (null != mobilesupercrownideaQuality.CpcSupercrownideaIds)
                {
                    backgroundWorker_keyword.ReportProgress(-1, "移动超级皇冠创意保存中");
                    BMobileSuperCrownidea.updateStatus(aDbkey, mobilesupercrownideaQuality.CpcSupercrownideaIds, mobilesupercrownideaQuality.StatusList, mobilesupercrownideaQuality.PauseList, mobilesupercrownideaQuality.AuditFailedReasons,false, AsyncUpdateQualityCallback);
                    int imax = mobilesupercrownideaQuality.CpcSupercrownideaIds.Count;
                    if (null != mobileSupercrownideaShadowQuality.Updates)
                    {
                        imax = mobilesupercrownideaQuality.CpcSupercrownideaIds.Count + mobileSupercrownideaShadowQuality.Updates.Count;

                    }
                    MyControlDelegate.Control_Text(lb_supercrownidea, string.Format(SupercrownIdeaMess, pccount, pccount, mobilesupercrownideaQuality.CpcSupercrownideaIds.Count, imax));

                    if (null != supercrownideaShadowQuality.Updates)
                    {
                        BMobileSuperCrownidea.updateStatus(aDbkey, mobileSupercrownideaShadowQuality.Updates, mobileSupercrownideaShadowQuality.StatusList, mobileSupercrownideaShadowQuality.PauseList,null, true, AsyncUpdateQualityCallback);
                        BMobileSuperCrownidea.DeleteShadowById(aDbkey, mobileSupercrownideaShadowQuality.Removes.ToArray());

                        MyControlDelegate.Control_Text(lb_supercrownidea, string.Format(SupercrownIdeaMess, pccount, pccount, imax, imax));
                    }
                }

                #endregion

                UpdateProgressBarStatus(100, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadStarted;
                lStopWatch.Stop();
                MyLog.TimeLog.Print.Debug(string.Format(@"移动超级皇冠创意 原{0}个,影{1}个,{2}毫秒", mobilesupercrownideaQuality.CpcSupercrownideaIds != null ? mobilesupercrownideaQuality.CpcSupercrownideaIds.Count : 0,
                                                  mobileSupercrownideaShadowQuality.Updates != null ? mobileSupercrownideaShadowQuality.Updates.Count : 0,
                                                  lStopWatch.ElapsedMilliseconds));
                UpdateProgressBarStatus(1, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadCompleted;
                #endregion

                #region 超级皇冠关键词 计算机设备
                // Both super crown keyword phases require a non-empty list. The stopwatch is reset
                // inside the block, so nothing is timed or logged when a phase is skipped.
                if (null != supercrownkeywordQuality.KeywordIds && supercrownkeywordQuality.KeywordIds.Count > 0)
                {
                    lStopWatch.Reset();
                    lStopWatch.Start();

                    backgroundWorker_keyword.ReportProgress(-1, "超级皇冠计算机关键词保存中");
                    BSuperCrownkeyword.updateStatus(aDbkey, supercrownkeywordQuality.KeywordIds, supercrownkeywordQuality.StatusList, supercrownkeywordQuality.PauseList, supercrownkeywordQuality.Qualities, supercrownkeywordQuality.AudiotFailedReasons, supercrownkeywordQuality.NotShowReasons,supercrownkeywordQuality.IsShowLst,  AsyncUpdateQualityCallback);
                    MyControlDelegate.Control_Text(lb_supercrownkeyword, string.Format(SupercrownKeywordMess, supercrownkeywordQuality.KeywordIds.Count, supercrownkeywordQuality.KeywordIds.Count, 0, 0));
                    UpdateProgressBarStatus(100, 100);
                    NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadStarted;
                    lStopWatch.Stop();
                    //记录运行时间到日志
                    MyLog.TimeLog.Print.Debug(string.Format(@"超级皇冠计算机关键词 {0}个,{1}毫秒", supercrownkeywordQuality.KeywordIds != null ? supercrownkeywordQuality.KeywordIds.Count : 0,
                                                  lStopWatch.ElapsedMilliseconds));

                }
                #endregion
                UpdateProgressBarStatus(1, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadCompleted;
                #region 超级皇冠关键词 移动

                if (null != mobilesupercrownkeywordQuality.KeywordIds && mobilesupercrownkeywordQuality.KeywordIds.Count > 0)
                {
                    lStopWatch.Reset();
                    lStopWatch.Start();

                    backgroundWorker_keyword.ReportProgress(-1, "超级皇冠移动关键词保存中");
                    BMobileSuperCrownkeyword.updateStatus(aDbkey, mobilesupercrownkeywordQuality.KeywordIds, mobilesupercrownkeywordQuality.StatusList, mobilesupercrownkeywordQuality.PauseList, mobilesupercrownkeywordQuality.Qualities, mobilesupercrownkeywordQuality.AudiotFailedReasons, mobilesupercrownkeywordQuality.NotShowReasons, mobilesupercrownkeywordQuality.IsShowLst, AsyncUpdateQualityCallback);
                    // The PC keyword phase has already run, so the PC pair shows its own count
                    // twice next to the mobile figures.
                    MyControlDelegate.Control_Text(lb_supercrownkeyword, string.Format(SupercrownKeywordMess, supercrownkeywordQuality.KeywordIds.Count, supercrownkeywordQuality.KeywordIds.Count,
                        mobilesupercrownkeywordQuality.KeywordIds.Count, mobilesupercrownkeywordQuality.KeywordIds.Count));
                    UpdateProgressBarStatus(100, 100);
                    NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadStarted;
                    lStopWatch.Stop();
                    //记录运行时间到日志
                    MyLog.TimeLog.Print.Debug(string.Format(@"超级皇冠移动关键词 {0}个,{1}毫秒", mobilesupercrownkeywordQuality.KeywordIds != null ? mobilesupercrownkeywordQuality.KeywordIds.Count : 0,
                                                  lStopWatch.ElapsedMilliseconds));


                }
                #endregion

                UpdateProgressBarStatus(1, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadCompleted;
                #region 计算机皇冠通用词
                lStopWatch.Reset();
                lStopWatch.Start();
                if (null != pcCrownCommonkeyQuality.CpcExtraideaIds)
                {
                    backgroundWorker_keyword.ReportProgress(-1, "计算机皇冠通用词保存中");
                    BCrownCommonKey.updateStatus(aDbkey, pcCrownCommonkeyQuality.CpcExtraideaIds, pcCrownCommonkeyQuality.StatusList, pcCrownCommonkeyQuality.PauseList, pcCrownCommonkeyQuality.AuditFailedReasons, AsyncUpdateQualityCallback);
                    // The total includes shadows: 12 main keys and 3 shadow updates give 15. It is
                    // a field rather than a local because the mobile phase and
                    // quality_AsyncDownCallback both read it later.
                    pcCommonKeyTotal = pcCrownCommonkeyQuality.CpcExtraideaIds.Count;
                    if (null != pcShadowCrownCommonkeyQuality.Updates)
                    {

                        pcCommonKeyTotal = pcCrownCommonkeyQuality.CpcExtraideaIds.Count + pcShadowCrownCommonkeyQuality.Updates.Count;

                    }
                    MyControlDelegate.Control_Text(lb_crowncommonkey, string.Format(CrownCommonkeyMess, pcCrownCommonkeyQuality.CpcExtraideaIds.Count, pcCommonKeyTotal, 0, 0));
                    //影子
                    if (null != pcShadowCrownCommonkeyQuality.Updates)
                    {
                        BCrownCommonKey.updateShadowStatus(aDbkey, pcShadowCrownCommonkeyQuality.Updates, pcShadowCrownCommonkeyQuality.StatusList, pcShadowCrownCommonkeyQuality.PauseList, AsyncUpdateQualityCallback);
                        BCrownCommonKey.DeleteById(aDbkey, pcShadowCrownCommonkeyQuality.Removes.ToArray());

                        MyControlDelegate.Control_Text(lb_crowncommonkey, string.Format(CrownCommonkeyMess, pcCommonKeyTotal, pcCommonKeyTotal, 0, 0));
                    }


                }
                // Set after the block so that both PC figures match. They hold the total when PC
                // data came back and 0 otherwise, because pcCommonKeyTotal is assigned nowhere
                // else.
                pcCommonKeyCount = pcCommonKeyTotal;
                UpdateProgressBarStatus(100, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadStarted;
                lStopWatch.Stop();
                MyLog.TimeLog.Print.Debug(string.Format(@"计算机皇冠通用词 原{0}个,影{1}个,{2}毫秒", pcCrownCommonkeyQuality.CpcExtraideaIds != null ? pcCrownCommonkeyQuality.CpcExtraideaIds.Count : 0,
                                                  pcShadowCrownCommonkeyQuality.Updates != null ? pcShadowCrownCommonkeyQuality.Updates.Count : 0,
                                                  lStopWatch.ElapsedMilliseconds));
                UpdateProgressBarStatus(1, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadCompleted;

                #endregion

                #region 皇冠通用词
                lStopWatch.Reset();
                lStopWatch.Start();
                if (null != mobileCrownCommonkeyQuality.CpcExtraideaIds)
                {
                    backgroundWorker_keyword.ReportProgress(-1, "皇冠通用词保存中");
                    BMobileCrownCommonKey.updateStatus(aDbkey, mobileCrownCommonkeyQuality.CpcExtraideaIds, mobileCrownCommonkeyQuality.StatusList, mobileCrownCommonkeyQuality.PauseList, mobileCrownCommonkeyQuality.AuditFailedReasons, AsyncUpdateQualityCallback);

                    int imax = mobileCrownCommonkeyQuality.CpcExtraideaIds.Count;
                    if (null != mobileShadowCrownCommonkeyQuality.Updates)
                    {
                        imax = mobileCrownCommonkeyQuality.CpcExtraideaIds.Count + mobileShadowCrownCommonkeyQuality.Updates.Count;

                    }
                    // The PC pair is final at this point. With 15 PC keys and 8 mobile keys, the
                    // label first reads 15/15 for PC and the saved mobile count over 8.
                    MyControlDelegate.Control_Text(lb_crowncommonkey, string.Format(CrownCommonkeyMess, pcCommonKeyCount, pcCommonKeyTotal, mobileCrownCommonkeyQuality.CpcExtraideaIds.Count,
                         imax));

                    if (null != mobileShadowCrownCommonkeyQuality.Updates)
                    {
                        BMobileCrownCommonKey.updateShadowStatus(aDbkey, mobileShadowCrownCommonkeyQuality.Updates, mobileShadowCrownCommonkeyQuality.StatusList, mobileShadowCrownCommonkeyQuality.PauseList, AsyncUpdateQualityCallback);
                        BMobileCrownCommonKey.DeleteById(aDbkey, mobileShadowCrownCommonkeyQuality.Removes.ToArray());

                        MyControlDelegate.Control_Text(lb_crowncommonkey, string.Format(CrownCommonkeyMess, pcCommonKeyTotal, pcCommonKeyTotal, imax, imax));
                    }


                }

                UpdateProgressBarStatus(1, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadStarted;
                lStopWatch.Stop();
                MyLog.TimeLog.Print.Debug(string.Format(@"皇冠通用词 原{0}个,影{1}个,{2}毫秒", mobileCrownCommonkeyQuality.CpcExtraideaIds != null ? mobileCrownCommonkeyQuality.CpcExtraideaIds.Count : 0,
                                                  mobileShadowCrownCommonkeyQuality.Updates != null ? mobileShadowCrownCommonkeyQuality.Updates.Count : 0,
                                                  lStopWatch.ElapsedMilliseconds));
                UpdateProgressBarStatus(1, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadCompleted;

                #endregion

                #region 推广组
                lStopWatch.Reset();
                lStopWatch.Start();

                // Groups have no shadows, so this phase is a single save followed by the final
                // label. A null id list skips the save but still moves the bar and logs 0.
                if (null != grpQuality.CpcGrpIds)
                {
                    backgroundWorker_keyword.ReportProgress(-1, "推广组保存中");
                    BGroup.updateStatus(aDbkey, grpQuality.CpcGrpIds, grpQuality.StatusList, grpQuality.PauseList, AsyncUpdateQualityCallback);
                    MyControlDelegate.Control_Text(label_group_mess, string.Format(GroupMess, grpQuality.CpcGrpIds.Count, grpQuality.CpcGrpIds.Count));
                }
                UpdateProgressBarStatus(100, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadStarted;
                lStopWatch.Stop();
                MyLog.TimeLog.Print.Debug(string.Format(@"推广组 原{0}个,{1}毫秒", grpQuality.CpcGrpIds != null ? grpQuality.CpcGrpIds.Count : 0,
                                                  lStopWatch.ElapsedMilliseconds));
                UpdateProgressBarStatus(1, 100);
                NextProgressStatus = MyKeyWordUpdateQuality.UpdateProgress.DownloadCompleted;
                #endregion

                #region 推广计划
                lStopWatch.Reset();
                lStopWatch.Start();

                if (null != planQuality.CpcPlanIds)
                {
                    backgroundWorker_keyword.ReportProgress(-1, "推广计划保存中");
                    BPlan.updateStatus(aDbkey, planQuality.CpcPlanIds, planQuality.StatusList, planQuality.PauseList, AsyncUpdateQualityCallback);
                    MyControlDelegate.Control_Text(label_plan_mess, string.Format(PlanMess, planQuality.CpcPlanIds.Count, planQuality.CpcPlanIds.Count));
                }
                UpdateProgressBarStatus(100, 100);
                lStopWatch.Stop();
                MyLog.TimeLog.Print.Debug(string.Format(@"推广计划 原{0}个,{1}毫秒", planQuality.CpcPlanIds != null ? planQuality.CpcPlanIds.Count : 0,
                                                  lStopWatch.ElapsedMilliseconds));
                // IsMessageBox is cleared before disposal, so closing the form skips the
                // confirmation in FormClosing.
                IsMessageBox = false;
                // Disposes the dialog from the worker thread through MyControlDelegate once every
                // phase has finished.
                MyControlDelegate.Control_Dispose(this);
                #endregion
            }
            catch (WebException ex)
            {
                // Network errors go to the API log with a warning dialog; any other error is
                // handled by the next block, which uses the Windows log.
                MyLog.APIMelrorix.Print.Error("更新质量度发生异常:", ex);
                // isCancel makes RunWorkerCompleted skip its success message. IsMessageBox stays
                // true, so closing the dialog afterwards still asks for confirmation.
                isCancel = true;
                MyControlDelegate.MyMessageDialogShowDialog(this, "警告", "更新质量度错误:" + ex.Message, DialogType.MESSAGE, MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                MyLog.Windows.Print.Error("更新质量度异常:", ex);
                isCancel = true;
                MyControlDelegate.MyMessageDialogShowDialog(this, "提示", "更新质量度错误:" + ex.Message, DialogType.MESSAGE, MessageBoxButtons.OK);
            }


        }

        /// <summary>
        /// Runs on its own download thread and fills only kwdQuality. Each returned keyword appends
        /// exactly one entry to every list in the same order, so index i in CpcIds, Qualities,
        /// MBQualities, IsShowList, NotShowReasons, IsNotInsertList, NotInsertReasons, AudiotFailedReasons, StatusList and PauseList
        /// all describe the same keyword.
        /// </summary>
        private void UpdateKeywordQuality(object args)
        {
            AutoResetEvent handle = args as AutoResetEvent;
            // DoWork always passes an AutoResetEvent. Returning here would leave that handle unset
            // and WaitAll waiting.
            if (null == handle) return;

            // The keyword ids are read from the local account store and sent to the server to get
            // their current state.
            List<long> keywordIds = BKeyWord.GetKeywordIDsServer(aDbkey);
            CpcService.CpcType[] res = GetUpdatedCpcs(keywordIds);
            if (null != res)
            {
                for (int i = 0; i < res.Length; i++)
                {
                    kwdQuality.CpcIds.Add(res[i].cpcId.ToString());
                    kwdQuality.Qualities.Add(KeywordValue.GetKeyWordQuality(res[i].cpcQuality));
                    kwdQuality.IsShowList.Add(res[i].isShow);
                    long mobileQuality = KeywordValue.GetKeyWordQuality(ServiceCpc.GetDoubleOpt(res[i], "CpcMobileQuality"));
                    kwdQuality.MBQualities.Add(mobileQuality);
                    string notShowReason = ServiceCpc.GetStringOpt(res[i], "offlineReason");
                    kwdQuality.NotShowReasons.Add(notShowReason);
                    // bool.Parse throws on null or on any text other than true or false
                    // (case-insensitive). RunDownload catches that and fails the whole run.
                    // Convert.ToInt32 then stores true as 1 and false as 0.
                    kwdQuality.IsNotInsertList.Add(Convert.ToInt32(bool.Parse(ServiceCpc.GetStringOpt(res[i], "cpcNotFill"))));
                    kwdQuality.NotInsertReasons.Add(ServiceCpc.GetStringOpt(res[i], "cpcNotFillReason"));
                    string auditFailedReason = ServiceCpc.GetStringOpt(res[i], "refuseReason");
                    kwdQuality.AudiotFailedReasons.Add(auditFailedReason);
                    kwdQuality.StatusList.Add(res[i].status);
                    // A pause flag is stored as 1 or 0, as in the other download methods that read
                    // a bool pause.
                    kwdQuality.PauseList.Add(res[i].pause ? 1 : 0);
                }
            }
            // Signalled only after every list is filled, so DoWork never reads a half-built
            // holder.
            handle.Set();
        }

        /// <summary>
        /// Fetches both the effective and the not-yet-effective versions of the same local idea
        /// ids. It keeps the main records, the shadow records, and the local shadow ids that should
        /// be deleted.
        /// </summary>
        private void UpdateIdeaQuality(object args)
        {
            AutoResetEvent handle = args as AutoResetEvent;
            if (null == handle) return;

            List<long> ideaIds = BIdea.GetIdeaIDsServer(aDbkey);
            CpcIdeaService.CpcIdeaType[] res = GetUpdatedIdeas(ideaIds);
            CpcIdeaService.CpcIdeaType[] shadowRes = GetUpdatedShadowIdeas(ideaIds);

            if (null != res)
            {
                for (int i = 0; i < res.Length; i++)
                {
                    ideaQuality.CpcIdeas.Add(res[i].cpcIdeaId.ToString());
                    ideaQuality.StatusList.Add(res[i].status);
                    ideaQuality.PauseList.Add(res[i].pause ? 1 : 0);
                    // StatusList, PauseList, AuditFailedReasons and Qualities each grow by one
                    // entry per idea, keeping the same index as CpcIdeas.
                    ideaQuality.AuditFailedReasons.Add(ServiceCpcIdea.GetStringOpt(res[i], "refuseReason").ToString());
                    ideaQuality.Qualities.Add(ServiceCpcIdea.GetLongOpt(res[i], "qualityDegree"));
                }
            }
            if (null != shadowRes)
            {
                // Local shadow ids are read only when the server returned a shadow array. A null
                // shadow array leaves Updates and Removes empty.
                List<long> shadowIdeaIds = BShadowIdea.GetShadowIdeaIDs(aDbkey);
                for (int i = 0; i < shadowRes.Length; i++)
                {
                    ideaShadowQuality.Updates.Add(shadowRes[i].cpcIdeaId.ToString());
                    ideaShadowQuality.StatusList.Add(shadowRes[i].status);
                    ideaShadowQuality.PauseList.Add(shadowRes[i].pause ? 1 : 0);
                }
                // Removes gets every local shadow id that the server did not return. For example,
                // local ids {5, 7, 9} with server updates 5 and 9 give Removes {7}. Updates is a
                // List, so each Contains call scans it from the start.
                foreach (long id in shadowIdeaIds)
                {
                    if (!ideaShadowQuality.Updates.Contains(id.ToString()))
                    {
                        ideaShadowQuality.Removes.Add(id.ToString());
                    }
                }
            }
            handle.Set();
        }

        /// <summary>
        /// Follows the same steps as UpdateIdeaQuality, for extra ideas. Main records keep the
        /// picture and subchain check statuses, a validity value and two refusal reasons; shadow
        /// records keep the modified-check statuses and pause.
        /// </summary>
        private void UpdateExtraideaQuality(object args)
        {
            AutoResetEvent handle = args as AutoResetEvent;
            if (null == handle) return;

            List<long> extraideaIds = BExtraidea.GetExtraideaIdsServer(aDbkey);
            CpcExtraIdeaService.CpcExIdeaType[] res = GetUpdatedExtraIdeas(extraideaIds);
            CpcExtraIdeaService.CpcExIdeaType[] shadowRes = GetUpdatedExtraShadowIdeas(extraideaIds);
            if (null != res)
            {
                for (int i = 0; i < res.Length; i++)
                {
                    extraideaQuality.CpcExtraideaIds.Add(res[i].cpcExtraIdeaId.ToString());
                    extraideaQuality.PicStatusList.Add(res[i].picCheckStatus);
                    extraideaQuality.SubchainStatusList.Add(res[i].subChainCheckStatus);
                    extraideaQuality.PauseList.Add(res[i].pause ? 1 : 0);
                    // Validity is read from the optional status field, separately from the two
                    // check statuses.
                    int validity = ServiceCpcExtraIdea.GetIntOpt(res[i], "status");
                    extraideaQuality.Validities.Add(validity);
                    string subchainAuditFailedReason = ServiceCpcExtraIdea.GetStringOpt(res[i], "subChainRefuseReason");
                    extraideaQuality.SubchainAuditFailedReasons.Add(subchainAuditFailedReason);
                    string picAuditFailedReason = ServiceCpcExtraIdea.GetStringOpt(res[i], "picRefuseReason");
                    extraideaQuality.PicAuditFailedReasons.Add(picAuditFailedReason);
                }
            }
            if (null != shadowRes)
            {
                List<long> shadowExtraideaIds = BExtraShadowIdea.GetShadowIdeaIDs(aDbkey);
                for (int i = 0; i < shadowRes.Length; i++)
                {
                    extraideaShadowQuality.Updates.Add(shadowRes[i].cpcExtraIdeaId.ToString());
                    // Shadow records take the modi check statuses, not the plain ones used for
                    // main records.
                    extraideaShadowQuality.PicStatusList.Add(shadowRes[i].picModiCheckStatus);
                    extraideaShadowQuality.SubchainStatusList.Add(shadowRes[i].subChainModiCheckStatus);
                    extraideaShadowQuality.PauseList.Add(shadowRes[i].pause ? 1 : 0);
                }
                foreach (long id in shadowExtraideaIds)
                {
                    if (!extraideaShadowQuality.Updates.Contains(id.ToString()))
                    {
                        extraideaShadowQuality.Removes.Add(id.ToString());
                    }
                }
            }
            handle.Set();
        }
        /// <summary>
        /// Fetches super crown ideas once and splits them by scDeviceType into the PC (1) and
        /// mobile (2) holders. Records with any other device type are dropped.
        /// </summary>
        private void UpdateSupercrownideaQuality(object args)
        {
            AutoResetEvent handle = args as AutoResetEvent;
            if (null == handle) return;

            List<long> extraideaIds = BSuperCrownidea.GetExtraideaIdsServer(aDbkey);
            SuperCrownService.CpcSuperCrownType[] res = GetUpdatedSupercrownIdeas(extraideaIds);
            SuperCrownService.CpcSuperCrownType[] shadowRes = GetUpdatedSupercrownShadowIdeas(extraideaIds);
            if (null != res)
            {
                foreach (SuperCrownService.CpcSuperCrownType type in res)
                {
                    if (type.scDeviceType == 1)
                    {
                        supercrownideaQuality.CpcSupercrownideaIds.Add(type.scId.ToString());
                        supercrownideaQuality.StatusList.Add(type.scStatus);
                        supercrownideaQuality.PauseList.Add(type.isPause);
                        supercrownideaQuality.AuditFailedReasons.Add(type.scRefuseReason);
                    }
                    else if (type.scDeviceType == 2)
                    {
                        mobilesupercrownideaQuality.CpcSupercrownideaIds.Add(type.scId.ToString());
                        mobilesupercrownideaQuality.StatusList.Add(type.scStatus);
                        mobilesupercrownideaQuality.PauseList.Add(type.isPause);
                        mobilesupercrownideaQuality.AuditFailedReasons.Add(type.scRefuseReason);
                    }

                }
            }
            if (null != shadowRes)
            {
                // Local shadows are read from both the PC and the mobile store. Each row is judged
                // by its own DeviceType, so a row from either store goes into the Removes list of
                // the device it names.
                List<MSuperCrownidea> shadowExtraideaIds = BSuperCrownidea.GetSuperCrownideaShadowByIds(aDbkey);
                List<MSuperCrownidea> shadmobleworow = BMobileSuperCrownidea.GetSuperCrownideaShadowByIds(aDbkey);
                foreach (SuperCrownService.CpcSuperCrownType type in shadowRes)
                {
                    if (type.scDeviceType == 1)
                    {
                        supercrownideaShadowQuality.Updates.Add(type.scId.ToString());
                        supercrownideaShadowQuality.StatusList.Add(type.scStatus);
                        supercrownideaShadowQuality.PauseList.Add(type.isPause);
                    }
                    else if (type.scDeviceType == 2)
                    {
                        mobileSupercrownideaShadowQuality.Updates.Add(type.scId.ToString());
                        mobileSupercrownideaShadowQuality.StatusList.Add(type.scStatus);
                        mobileSupercrownideaShadowQuality.PauseList.Add(type.isPause);
                    }

                }
                // For example, a local PC shadow with id 4 that is not among the PC Updates is
                // added to the PC Removes.
                foreach (MSuperCrownidea id in shadowExtraideaIds)
                {
                    if (id.DeviceType == 1)
                    {
                        if (!supercrownideaShadowQuality.Updates.Contains(id.ExtraideaId.ToString()))
                        {
                            supercrownideaShadowQuality.Removes.Add(id.ExtraideaId.ToString());
                        }
                    }
                    else if (id.DeviceType == 2)
                    {
                        if (!mobileSupercrownideaShadowQuality.Updates.Contains(id.ExtraideaId.ToString()))
                        {
                            mobileSupercrownideaShadowQuality.Removes.Add(id.ExtraideaId.ToString());
                        }

                    }
                }
                foreach (MSuperCrownidea shadid in shadmobleworow)
                {
                    if (shadid.DeviceType == 1)
                    {
                        if (!supercrownideaShadowQuality.Updates.Contains(shadid.ExtraideaId.ToString()))
                        {
                            supercrownideaShadowQuality.Removes.Add(shadid.ExtraideaId.ToString());
                        }
                    }
                    else if (shadid.DeviceType == 2)
                    {
                        if (!mobileSupercrownideaShadowQuality.Updates.Contains(shadid.ExtraideaId.ToString()))
                        {
                            mobileSupercrownideaShadowQuality.Removes.Add(shadid.ExtraideaId.ToString());
                        }

                    }
                }

            }
            handle.Set();
        }

        /// <summary>
        /// 超级皇冠关键词
        /// </summary>
        /// <param name="args"></param>
        private void UpdateSupercrownkeywordQuality(object args)
        {
            AutoResetEvent handle = args as AutoResetEvent;
            if (null == handle) return;

            List<long> keywordIds = BSuperCrownkeyword.GetKeywordIdsServer(aDbkey);
            // Device type 1 selects the PC keywords; UpdateMobileSupercrownkeywordQuality passes 2
            // to the same helper.
            SuperCrownKeyService.CpcSuperCrownKeyType[] res = GetUpdatedSupercrownkeywords(keywordIds, 1);
            if (null != res)
            {
                for (int i = 0; i < res.Length; i++)
                {
                    supercrownkeywordQuality.KeywordIds.Add(res[i].cpcId.ToString());
                    supercrownkeywordQuality.Qualities.Add(KeywordValue.GetKeyWordQuality(res[i].cpcQuality));
                    string notShowReason = res[i].offlineReason;
                    supercrownkeywordQuality.NotShowReasons.Add(notShowReason);
                    string auditFailedReason = res[i].refuseReason;
                    supercrownkeywordQuality.AudiotFailedReasons.Add(auditFailedReason);
                    supercrownkeywordQuality.StatusList.Add(res[i].status);
                    // Only an isPause of exactly 1 counts as paused; any other value is stored as
                    // 0.
                    supercrownkeywordQuality.PauseList.Add(res[i].isPause == 1 ? 1 : 0);
                    supercrownkeywordQuality.IsShowLst.Add(res[i].isShow);
                }
            }
            handle.Set();
        }
        /// <summary>
        /// 超级皇冠关键词
        /// </summary>
        /// <param name="args"></param>
        private void UpdateMobileSupercrownkeywordQuality(object args)
        {
            AutoResetEvent handle = args as AutoResetEvent;
            if (null == handle) return;

            List<long> keywordIds = BMobileSuperCrownkeyword.GetKeywordIdsServer(aDbkey);
            SuperCrownKeyService.CpcSuperCrownKeyType[] res = GetUpdatedSupercrownkeywords(keywordIds, 2);
            if (null != res)
            {
                for (int i = 0; i < res.Length; i++)
                {
                    mobilesupercrownkeywordQuality.KeywordIds.Add(res[i].cpcId.ToString());
                    mobilesupercrownkeywordQuality.Qualities.Add(KeywordValue.GetKeyWordQuality(res[i].cpcQuality));
                    string notShowReason = res[i].offlineReason;
                    mobilesupercrownkeywordQuality.NotShowReasons.Add(notShowReason);
                    string auditFailedReason = res[i].refuseReason;
                    mobilesupercrownkeywordQuality.AudiotFailedReasons.Add(auditFailedReason);
                    mobilesupercrownkeywordQuality.StatusList.Add(res[i].status);
                    mobilesupercrownkeywordQuality.PauseList.Add(res[i].isPause == 1 ? 1 : 0);
                    mobilesupercrownkeywordQuality.IsShowLst.Add(res[i].isShow);

                }
            }
            handle.Set();
        }

        /// <summary>
        /// PC crown common key figures, written in DoWork's PC phase and read by the mobile phase
        /// and by the callback. Both stay 0 until that phase assigns them.
        /// </summary>
        int pcCommonKeyCount;
        int pcCommonKeyTotal;
        /// <summary>
        /// 计算机皇冠通用词
        /// </summary>
        /// <param name="args"></param>
        private void UpdatePcCrownCommonkeyQuality(object args)
        {
            AutoResetEvent handle = args as AutoResetEvent;
            if (null == handle) return;

            List<long> extraideaIds = BCrownCommonKey.GetExtraideaIdsServer(aDbkey);
            // The device enum is cast to int for the service. The mobile thread uses the same two
            // helpers with DeviceType.Mobile.
            CrownCommonKeyService.CrownCommonKeyType[] res = GetUpdatedCrownCommonkey(extraideaIds, MelrorixEnum.DeviceType.PC);
            CrownCommonKeyService.CrownCommonKeyType[] shadowRes = GetUpdatedShadowCrownCommonkey(extraideaIds, MelrorixEnum.DeviceType.PC);
            if (null != res)
            {
                for (int i = 0; i < res.Length; i++)
                {
                    pcCrownCommonkeyQuality.CpcExtraideaIds.Add(res[i].crownCommonKeyId.ToString());
                    pcCrownCommonkeyQuality.StatusList.Add(res[i].status);
                    pcCrownCommonkeyQuality.PauseList.Add(res[i].isPause);
                    pcCrownCommonkeyQuality.AuditFailedReasons.Add(res[i].refuseReason);
                }
            }
            if (null != shadowRes)
            {
                // Local PC shadow ids come from BCrownCommonKey; the mobile method reads its own
                // from BMobileCrownCommonKey.
                List<long> shadowExtraideaIds = BCrownCommonKey.GetShadowExtraideaIdsServer(aDbkey);
                for (int i = 0; i < shadowRes.Length; i++)
                {
                    pcShadowCrownCommonkeyQuality.Updates.Add(shadowRes[i].crownCommonKeyId.ToString());
                    pcShadowCrownCommonkeyQuality.StatusList.Add(shadowRes[i].status);
                    pcShadowCrownCommonkeyQuality.PauseList.Add(shadowRes[i].isPause);
                }
                // Any local shadow id missing from the server's shadow updates is queued in
                // Removes, for DoWork to delete after saving.
                foreach (long id in shadowExtraideaIds)
                {
                    if (!pcShadowCrownCommonkeyQuality.Updates.Contains(id.ToString()))
                    {
                        pcShadowCrownCommonkeyQuality.Removes.Add(id.ToString());
                    }
                }
            }
            handle.Set();
        }

        /// <summary>
        /// 移动皇冠通用词
        /// </summary>
        /// <param name="args"></param>
        private void UpdateMobileCrownCommonkeyQuality(object args)
        {
            AutoResetEvent handle = args as AutoResetEvent;
            if (null == handle) return;

            List<long> extraideaIds = BMobileCrownCommonKey.GetExtraideaIdsServer(aDbkey);
            CrownCommonKeyService.CrownCommonKeyType[] res = GetUpdatedCrownCommonkey(extraideaIds, MelrorixEnum.DeviceType.Mobile);
            CrownCommonKeyService.CrownCommonKeyType[] shadowRes = GetUpdatedShadowCrownCommonkey(extraideaIds, MelrorixEnum.DeviceType.Mobile);
            if (null != res)
            {
                for (int i = 0; i < res.Length; i++)
                {
                    mobileCrownCommonkeyQuality.CpcExtraideaIds.Add(res[i].crownCommonKeyId.ToString());
                    mobileCrownCommonkeyQuality.StatusList.Add(res[i].status);
                    mobileCrownCommonkeyQuality.PauseList.Add(res[i].isPause);
                    mobileCrownCommonkeyQuality.AuditFailedReasons.Add(res[i].refuseReason);
                }
            }
            if (null != shadowRes)
            {
                List<long> shadowExtraideaIds = BMobileCrownCommonKey.GetShadowExtraideaIdsServer(aDbkey);
                for (int i = 0; i < shadowRes.Length; i++)
                {
                    mobileShadowCrownCommonkeyQuality.Updates.Add(shadowRes[i].crownCommonKeyId.ToString());
                    mobileShadowCrownCommonkeyQuality.StatusList.Add(shadowRes[i].status);
                    mobileShadowCrownCommonkeyQuality.PauseList.Add(shadowRes[i].isPause);
                }
                foreach (long id in shadowExtraideaIds)
                {
                    if (!mobileShadowCrownCommonkeyQuality.Updates.Contains(id.ToString()))
                    {
                        mobileShadowCrownCommonkeyQuality.Removes.Add(id.ToString());
                    }
                }
            }
            handle.Set();
        }
        /// <summary>
        /// Fetches all groups for the local ids in one call. The service fills groups through ref,
        /// and the null check covers a call that sets it to null.
        /// </summary>
        private void UpdateGroupQuality(object args)
        {
            AutoResetEvent handle = args as AutoResetEvent;
            if (null == handle) return;
            List<long> groupIds = BGroup.GetGroupIDsServer(aDbkey);
            // Starts as an empty array, so a call that leaves it unchanged adds no entries.
            CpcGrpService.CpcGrpType[] groups = new CpcGrpService.CpcGrpType[0];

            MyLog.APIMelrorix.Print.Info("根据ID获取推广组：开始获取");
            _resHeader = _GrpService.GetCpcGrpByCpcGrpId(_authHeader, groupIds.ToArray(), ref groups);
            MyLog.APIMelrorix.Print.Info("根据ID获取推广组：完成获取");
            if (null != groups)
            {
                for (int i = 0; i < groups.Length; i++)
                {
                    grpQuality.CpcGrpIds.Add(groups[i].cpcGrpId.ToString());
                    grpQuality.StatusList.Add(groups[i].status);
                    grpQuality.PauseList.Add(groups[i].pause ? 1 : 0);
                }
            }
            handle.Set();
        }

        private void UpdatePlanQuality(object args)
        {
            AutoResetEvent handle = args as AutoResetEvent;
            if (null == handle) return;

            // Plans are fetched the same way as groups: local ids, one ref call, then one status
            // and one pause entry per plan.
            List<long> planIds = BPlan.GetPlanIDsServer(aDbkey);
            CpcPlanService.CpcPlanType[] plans = new CpcPlanService.CpcPlanType[0];

            MyLog.APIMelrorix.Print.Info("根据ID获取计划:开始获取");
            _resHeader = _PlanService.GetCpcPlanByCpcPlanId(_authHeader, planIds.ToArray(), ref plans);
            MyLog.APIMelrorix.Print.Info("根据ID获取计划:完成获取");
            if (null != plans)
            {
                for (int i = 0; i < plans.Length; i++)
                {
                    planQuality.CpcPlanIds.Add(plans[i].cpcPlanId.ToString());
                    planQuality.StatusList.Add(plans[i].status);
                    planQuality.PauseList.Add(plans[i].pause ? 1 : 0);
                }
            }
            handle.Set();
        }
        /// <summary>
        /// Flag 0 asks for the effective ideas, as the log text says; GetUpdatedShadowIdeas passes
        /// 1 for the not-yet-effective ones. Both helpers send the same id list.
        /// </summary>
        private CpcIdeaService.CpcIdeaType[] GetUpdatedIdeas(List<long> aIdeaIDs)
        {
            CpcIdeaService.CpcIdeaType[] ideas = new CpcIdeaService.CpcIdeaType[0];

            MyLog.APIMelrorix.Print.Info("根据ID获取创意:开始获取 生效创意");
            _resHeader = _CpcIdeaService.GetCpcIdeaByCpcIdeaId(_authHeader, aIdeaIDs.ToArray(), 0, ref ideas);
            MyLog.APIMelrorix.Print.Info("根据ID获取创意:完成获取 生效创意");

            return ideas;
        }

        private CpcIdeaService.CpcIdeaType[] GetUpdatedShadowIdeas(List<long> aIdeaIDs)
        {
            CpcIdeaService.CpcIdeaType[] ideas = new CpcIdeaService.CpcIdeaType[0];

            MyLog.APIMelrorix.Print.Info("根据ID获取创意:开始获取 未生效创意");
            _resHeader = _CpcIdeaService.GetCpcIdeaByCpcIdeaId(_authHeader, aIdeaIDs.ToArray(), 1, ref ideas);
            MyLog.APIMelrorix.Print.Info("根据ID获取创意:完成获取 未生效创意");

            return ideas;
        }

        /// <summary>
        /// Uses the same 0 and 1 flags as the idea helpers, against the extra idea service.
        /// </summary>
        private CpcExtraIdeaService.CpcExIdeaType[] GetUpdatedExtraIdeas(List<long> aExtraIdeaIDs)
        {
            CpcExtraIdeaService.CpcExIdeaType[] extraIdeas = new CpcExtraIdeaService.CpcExIdeaType[0];
            MyLog.APIMelrorix.Print.Info("根据ID获取附加创意:开始获取 生效附加创意");
            _resHeader = _CpcExtraIdeaService.GetCpcIdeaByCpcIdeaId(_authHeader, aExtraIdeaIDs.ToArray(), 0, ref extraIdeas);

            MyLog.APIMelrorix.Print.Info("根据ID获取附加创意:完成获取 生效附加创意");

            return extraIdeas;
        }
        private CpcExtraIdeaService.CpcExIdeaType[] GetUpdatedExtraShadowIdeas(List<long> aExtraShadowIdeaIDs)
        {
            CpcExtraIdeaService.CpcExIdeaType[] extraIdeas = new CpcExtraIdeaService.CpcExIdeaType[0];
            MyLog.APIMelrorix.Print.Info("根据ID获取附加创意:开始获取 未生效附加创意");
            _resHeader = _CpcExtraIdeaService.GetCpcIdeaByCpcIdeaId(_authHeader, aExtraShadowIdeaIDs.ToArray(), 1, ref extraIdeas);

            MyLog.APIMelrorix.Print.Info("根据ID获取附加创意:完成获取 未生效附加创意");

            return extraIdeas;
        }

        /// <summary>
        /// Uses the same 0 flag as the idea helpers, plus the device type as an int; the shadow
        /// helper below passes 1.
        /// </summary>
        private CrownCommonKeyService.CrownCommonKeyType[] GetUpdatedCrownCommonkey(List<long> aExtraIdeaIDs, MelrorixEnum.DeviceType devicetype)
        {
            CrownCommonKeyService.CrownCommonKeyType[] crownCommonkey = new CrownCommonKeyService.CrownCommonKeyType[0];
            MyLog.APIMelrorix.Print.Info("根据ID获取皇冠通用词:开始获取 生效皇冠通用词");
            _resHeader = _CpcCrownCommonkeyService.GetCrownCommonKeysById(_authHeader, aExtraIdeaIDs.ToArray(), 0, (int)devicetype, ref crownCommonkey);

            MyLog.APIMelrorix.Print.Info("根据ID获取皇冠通用词:完成获取 生效皇冠通用词");

            return crownCommonkey;
        }

        private CrownCommonKeyService.CrownCommonKeyType[] GetUpdatedShadowCrownCommonkey(List<long> aExtraShadowIdeaIDs, MelrorixEnum.DeviceType devicetype)
        {
            CrownCommonKeyService.CrownCommonKeyType[] crownCommonkey = new CrownCommonKeyService.CrownCommonKeyType[0];
            MyLog.APIMelrorix.Print.Info("根据ID获取皇冠通用词:开始获取 未生效皇冠通用词");
            _resHeader = _CpcCrownCommonkeyService.GetCrownCommonKeysById(_authHeader, aExtraShadowIdeaIDs.ToArray(), 1, (int)devicetype, ref crownCommonkey);

            MyLog.APIMelrorix.Print.Info("根据ID获取皇冠通用词:完成获取 未生效皇冠通用词");

            return crownCommonkey;
        }
        /// <summary>
        /// Flag 0 for effective super crown ideas; the next helper sends the same ids with 1 for
        /// the shadow versions.
        /// </summary>
        private SuperCrownService.CpcSuperCrownType[] GetUpdatedSupercrownIdeas(List<long> aExtraIdeaIDs)
        {
            SuperCrownService.CpcSuperCrownType[] supercrownIdeas = new SuperCrownService.CpcSuperCrownType[0];
            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:开始获取 生效超级皇冠创意");
            _resHeader = _CpcSupercrownIdeaService.GetCpcSupercrownideaByCpcSupercrownideaId(_authHeader, aExtraIdeaIDs.ToArray(), 0, ref supercrownIdeas);

            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:完成获取 生效超级皇冠创意");

            return supercrownIdeas;
        }
        private SuperCrownService.CpcSuperCrownType[] GetUpdatedSupercrownShadowIdeas(List<long> aExtraShadowIdeaIDs)
        {
            SuperCrownService.CpcSuperCrownType[] supercrownIdeas = new SuperCrownService.CpcSuperCrownType[0];
            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:开始获取 未生效超级皇冠创意");
            _resHeader = _CpcSupercrownIdeaService.GetCpcSupercrownideaByCpcSupercrownideaId(_authHeader, aExtraShadowIdeaIDs.ToArray(), 1, ref supercrownIdeas);

            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:完成获取 未生效超级皇冠创意");

            return supercrownIdeas;
        }


        /// <summary>
        /// There is no effective/shadow flag here. The second argument is the device type, which
        /// its callers pass as 1 or 2.
        /// </summary>
        private SuperCrownKeyService.CpcSuperCrownKeyType[] GetUpdatedSupercrownkeywords(List<long> keywordIds, int deviceType)
        {
            SuperCrownKeyService.CpcSuperCrownKeyType[] res = new SuperCrownKeyService.CpcSuperCrownKeyType[0];

            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:开始获取 生效超级皇冠关键词");
            _resHeader = _CpcSupercrownkeywordService.GetSuperCrownKeysById(_authHeader, keywordIds.ToArray(), deviceType, ref res);
            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:完成获取 生效超级皇冠关键词");
            return res;
        }
        /// <summary>
        /// Fetches keywords in both states and merges them, online records first. Offline records
        /// that match an online record are dropped.
        /// </summary>
        private CpcService.CpcType[] GetUpdatedCpcs(List<long> aKeywordIDs)
        {

            CpcService.CpcType[] cpcOffline = new CpcService.CpcType[0];
            CpcService.CpcType[] cpcOnline = new CpcService.CpcType[0];
            MyLog.APIMelrorix.Print.Info("根据ID获取关键词：开始获取 未生效关键词");
            _resHeader = _keywordService.GetCpcByCpcId(_authHeader, aKeywordIDs.ToArray(), 1, ref cpcOffline);
            MyLog.APIMelrorix.Print.Info("根据ID获取关键词：完成获取 未生效关键词");

            MyLog.APIMelrorix.Print.Info("根据ID获取关键词：开始获取 生效关键词");

            _resHeader = _keywordService.GetCpcByCpcId(_authHeader, aKeywordIDs.ToArray(), 0, ref cpcOnline);
            MyLog.APIMelrorix.Print.Info("根据ID获取关键词：完成获取 生效关键词");

            // Reported from the keyword thread once both calls return; ProgressChanged then shows
            // the text in label_mess.
            backgroundWorker_keyword.ReportProgress(-1, "数据下载成功");

            List<CpcService.CpcType> _cpcOffline1 = new List<CpcService.CpcType>();

            //------开始 对重复的关键词ID进行删除------------
            if (cpcOnline != null && cpcOffline != null)
            {
                foreach (CpcService.CpcType cpc in cpcOffline)
                {
                    // BinarySearch gives correct answers only when cpcOnline is sorted in
                    // CpcTypeComparer's order. A negative result means no match, so the offline
                    // record is kept.
                    if (System.Array.BinarySearch(cpcOnline, cpc, new CpcTypeComparer()) < 0)
                    {
                        _cpcOffline1.Add(cpc);
                    }
                }
            }

            //将不重复的关键词ID进行保存
            if (cpcOnline != null && cpcOffline != null)
            {
                // The filtered list replaces cpcOffline only when both arrays exist. If either
                // array is null, no duplicates are removed.
                cpcOffline = _cpcOffline1.ToArray();
            }

            //------结束 对重复的关键词ID进行删除------------
            CpcService.CpcType[] cpcs = new CpcService.CpcType[(cpcOnline == null ? 0 : cpcOnline.Length) + (cpcOffline == null ? 0 : cpcOffline.Length)];

            // A null array counts as length 0. Online [A, B] and filtered offline [C] give a
            // three-slot result [A, B, C].
            if (cpcOnline != null)
                cpcOnline.CopyTo(cpcs, 0);
            if (cpcOffline != null)
                cpcOffline.CopyTo(cpcs, (cpcOnline == null ? 0 : cpcOnline.Length));
            return cpcs;
        }
        /// <summary>
        /// Maps a count onto the bar as value = ceil(current × Maximum / total). For 1 of 3 with
        /// Maximum 100 this gives ceil(33.3) = 34, and for 100 of 100 it gives Maximum. Calls with
        /// a total of zero or less, or with current above total, change nothing.
        /// </summary>
        private void UpdateProgressBarStatus(int aCurrent, int aTotal)
        {
            if (aTotal <= 0 || aCurrent > aTotal) return;

            int current = aCurrent;
            int total = aTotal;
            int value = Convert.ToInt32(Math.Ceiling((double)(current * progressBar_update.Maximum) / total));
            // The bar is set through MyControlDelegate because callers include the worker thread
            // and the save callbacks, not just the UI thread.
            MyControlDelegate.ProgressBar_Value(progressBar_update, value);
        }
        /// <summary>
        /// The handler calls UserState.ToString(), so the state passed here must not be null;
        /// string.Empty meets that.
        /// </summary>
        private void ProgressChanged(int aCurrent, int aTotal)
        {
            backgroundWorker_keyword.ReportProgress(aCurrent, string.Empty);
        }

        /// <summary>
        /// The BackgroundWorker raises this on the thread that called RunWorkerAsync, which is the
        /// UI thread in Load, so controls are set directly. Percentage -1 carries state text, 0
        /// applies Maximum, and any other percentage does nothing.
        /// </summary>
        private void backgroundWorker_keyword_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Every report must carry a non-null UserState. All calls in this class pass a string.
            string userState = e.UserState.ToString();
            switch (e.ProgressPercentage)
            {
                case -1:
                    this.label_mess.Text = userState;
                    break;
                default: if (e.ProgressPercentage.Equals(0))
                    {
                        this.progressBar_update.Maximum = Maximum;
                    }
                    break;
            }

        }

        /// <summary>
        /// Always clears the user's download mark first. Then, unless isCancel was set by an error
        /// or by a confirmed close, it shows completion and the success dialog.
        /// </summary>
        private void backgroundWorker_keyword_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            BUser.DownUserDicsRemove(BUser.CurrentUser);
            if (isCancel) return;

            label_mess.Text = "完成下载";
            this.btn_Cancel.Text = "关闭";
            MyControlDelegate.MyMessageDialogShowDialog(this, "提示", "物料信息下载成功", DialogType.SUCCESS, MessageBoxButtons.OK);
            // After this, closing the dialog skips the confirmation in FormClosing.
            IsMessageBox = false;

        }

        /// <summary>
        /// Once the work has finished, IsMessageBox is false and the form closes directly.
        /// Otherwise FormClosing asks for confirmation and only then sets isCancel and calls
        /// CancelAsync.
        /// </summary>
        private void myButton1_Click(object sender, EventArgs e)
        {
            if (!IsMessageBox)
            {
                MyTools.FormClose(this);
                return;
            }

            MyTools.FormClose(this);

        }

        /// <summary>
        /// mainform comes from Owner in Load; the new account selection dialog is handed to it
        /// through GetDownLoad.
        /// </summary>
        private void btn_OpenOtherAccount_Click(object sender, EventArgs e)
        {
            MyAccountSelect selectDialog = new MyAccountSelect();
            mainform.GetDownLoad(selectDialog);
        }

        /// <summary>
        /// While IsMessageBox is true, closing asks the user in a dialog over the owner window. OK
        /// cancels the worker and lets the form close; any other answer sets e.Cancel and keeps the
        /// form open.
        /// </summary>
        private void MyKeyWordUpdateQuality_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsMessageBox)
            {
                MyMessageDialog tmpMyMessageDialog = new MyMessageDialog(AppErrors.System_Title_Ask, "取消下载任务将会下载停止，并保留已经成功下载的信息。确定要取消下载吗？", DialogType.QUESTION, MessageBoxButtons.OKCancel);
                if (DialogResult.OK == tmpMyMessageDialog.ShowDialog(this.Owner))
                {
                    //取消异步操作
                    if (!backgroundWorker_keyword.CancellationPending)
                    {
                        // isCancel is set before CancelAsync so that RunWorkerCompleted skips its
                        // success message. The CancellationPending check keeps a second confirmed
                        // close from repeating the cancel.
                        isCancel = true;
                        backgroundWorker_keyword.CancelAsync();
                        backgroundWorker_keyword.Dispose();
                    }
                    BUser.DownUserDicsRemove(BUser.CurrentUser);
                }
                else
                {
                    e.Cancel = true;
                }
            }
            // Runs on every close that goes ahead, so after a confirmed cancel the user's download
            // mark is removed twice.
            if (!e.Cancel)
                BUser.DownUserDicsRemove(BUser.CurrentUser);
        }
        /// <summary>
        /// Each tick adds 1 to curProgress and writes it as the bar value only while the count is
        /// at most 95 and the marker is DownloadCompleted. After 30 ticks in the download phase the
        /// bar reads 30, replacing whatever UpdateProgressBarStatus set.
        /// </summary>
        private void progressTimer_Tick(object sender, EventArgs e)
        {
            curProgress++;
            if (curProgress <= 95 && NextProgressStatus == MyKeyWordUpdateQuality.UpdateProgress.DownloadCompleted)
                MyControlDelegate.ProgressBar_Value(progressBar_update, (int)curProgress);
        }
    }
}
