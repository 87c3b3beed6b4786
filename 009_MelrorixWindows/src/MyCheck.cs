/*
 * Runs a pre-upload check over the plans given to the constructor and the items fetched beneath
 * them, sorting each category into items that can be published and items that cannot, and shows
 * both in grids behind two button-style tabs. MyCheck_Load fills each grid with fourteen summary
 * rows, then starts a BackgroundWorker whose DoWork calls CheckValidate. CheckValidate runs the
 * GetValidate methods in a fixed order: plans and groups come first because the New ones that fail
 * are passed to every later fetch. Each method updates its summary row, appends failure lines and
 * reports progress for its own category. The completion handler shows the totals and raises
 * OnCheckFinished or OnUserCanceled, and callers then read the Passed lists.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using Melrorix.Language;
using System.Runtime.InteropServices;
using RENNOTIA.Log;
using Melrorix.MyControl;
using Melrorix.MyControl.MyControl;
using System.Drawing;
using OnlineType = RENNOTIA.Model.MelrorixEnum.OnlineType;
using ErrorCode = RENNOTIA.Model.MelrorixEnum.ErrorCode;

namespace Melrorix.Windows
{
    public partial class MyCheck : Form
    {
        #region Public Field

        //用户是否取消操作，若取消则不会提示操作成功，直接关闭
        public bool IsUserCancel { get; set; }
        /// <summary>
        /// Set only by the two-argument constructor. CheckValidate reads its Tag, and the keyword
        /// and idea checks read its domains, so it must be non-null before the worker starts.
        /// </summary>
        public MAccount PassedAccount { get; private set; }
        /// <summary>
        /// Each Passed list is assigned by CheckValidate on the worker thread and has its final
        /// content only once RunWorkerCompleted has run; before that it is null. Items tagged
        /// LocalOnly are added to these lists without any validation.
        /// </summary>
        public List<MPlan> PassedPlan { get; private set; }
        public List<MGroup> PassedGroup { get; private set; }
        public List<MKeyWord> PassedKey { get; private set; }
        public List<MIdea> PassedIdea { get; private set; }
        /// <summary>
        /// The shadow lists are the fetch results returned as they are, with no per-item check, so
        /// every fetched shadow item counts as passed.
        /// </summary>
        public List<MShadowIdea> PassedShadowIdea { get; private set; }
        public List<MExtraidea> PassedExtraIdea { get; private set; }
        public List<MSuperCrownidea> PassedSuperCrownidea { get; private set; }
        public List<MSuperCrownidea> PassedShadowSuperCrownIdea { get; private set; }
        public List<MSuperCrownidea> PassedMobileSuperCrownidea { get; private set; }
        public List<MSuperCrownidea> PassedShadowMobileSuperCrownIdea { get; private set; }
        public List<MSuperCrownkeyword> PassedSuperCrownkeyword { get; private set; }
        public List<MSuperCrownkeyword> PassedMobileSuperCrownkeyword { get; private set; }
        public List<MCrownCommonKey> PassedPcCrownCommonKeys { get; private set; }
        public List<MCrownCommonKey> PassedPcShadowCrownCommonKeys { get; private set; }
        public List<MCrownCommonKey> PassedMobileShadowCrownCommonKeys { get; private set; }
        public List<MCrownCommonKey> PassedMobileCrownCommonKeys { get; private set; }
        /// <summary>
        /// Crown lists are checked only by the ModelService validators; no MyUploadService check
        /// runs for them.
        /// </summary>
        public List<MCrownList> PassedPCCrownLists { get; private set; }
        public List<MCrownList> PassedPCShadowCrownLists { get; private set; }
        public List<MCrownList> PassedMobileCrownLists { get; private set; }
        public List<MCrownList> PassedMobileShadowCrownLists { get; private set; }

        /// <summary>
        /// 完成检查触发的事件
        /// </summary>
        public event EventHandler OnCheckFinished;

        /// <summary>
        /// 操作取消触发的事件
        /// </summary>
        public event EventHandler OnUserCanceled;


        /// <summary>
        /// Win32 LockWindowUpdate: given a window handle it suspends drawing of that window, and
        /// given IntPtr.Zero it releases the lock. Only one window can be locked at a time, so each
        /// lock in the tab switch is paired with an unlock.
        /// </summary>
        [DllImport("user32.dll ", EntryPoint = "LockWindowUpdate")]
        private extern static bool LockWindowUpdate(IntPtr handle);
        #endregion

        #region Private Filed
        //BackGround Worker
        public BackgroundWorker _backWorker;

        /// <summary>
        /// The plans chosen by the caller. The four shadow crown common key and crown list methods
        /// read this field directly instead of their planSelected parameter; CheckValidate passes
        /// this same list as planSelected anyway.
        /// </summary>
        private List<RENNOTIA.Model.MPlan> _plans;

        /// <summary>
        /// Built in MyCheck_Load from BAccount.CurrentAccount, not from PassedAccount. Every
        /// B-layer fetch and the plan and group upload checks take it.
        /// </summary>
        private DBKey aDbKey;
        #endregion
        /// <summary>
        /// Counts the ideas that have passed so far in each group, keyed by Groupuuid, so that
        /// MAX_IDEA_COUNT can be enforced per group. It is a field and is never cleared, so its
        /// counts last as long as the form.
        /// </summary>
        private Dictionary<string, int> _dIdeasCount = new Dictionary<string, int>();
        private Dictionary<string, int> _dExtraideasCount = new Dictionary<string, int>();

        /// <summary>
        /// Counts the keywords that have passed so far in each group, keyed by Groupuuid, for the
        /// 5000-per-group cap in GetValidateKeywords. Like the idea counter it is never cleared.
        /// </summary>
        private Dictionary<string, int> _dKeywordCount = new Dictionary<string, int>();

        /// <summary>
        /// Per-group idea ceiling. With 50, the 51st idea of one group that passes both checks is
        /// moved to the failed side with a message that states the limit.
        /// </summary>
        private Int32 MAX_IDEA_COUNT = 50;

        /// <summary>
        /// Failure counts per category. Each one is copied from its method's local failedCount
        /// after the loop and then summed into FailedTotal. Plans and groups have no field here:
        /// they add to FailedTotal only through the New items placed in failedPlan and failedGroup.
        /// </summary>
        private int failedKeysCount = 0;
        private int failedIdeasCount = 0;
        private int failedExtrasCount = 0;
        private int failedSuperCrownideaCount = 0;
        private int failedMobileSuperCrownideaCount = 0;
        private int failedSuperCrownkeywordCount = 0;
        private int failedMobileSuperCrownkeywordCount = 0;
        private Int32 failedPcCrownCommonKeyCount = 0;
        private Int32 failedMobileCrownCommonKeyCount = 0;
        private Int32 failedPCCrownListCount = 0;
        private Int32 failedPCShadowCrownListCount = 0;
        private Int32 failedMobileCrownListCount = 0;
        private Int32 failedMobileShadowCrownListCount = 0;
        /// <summary>
        /// FailedTotal and passTotal are written on the worker thread. The completion handler,
        /// AfterPaint and the tab click read them to set button captions and colours.
        /// </summary>
        private Int32 FailedTotal = 0;
        public int passTotal = 0;

        /// <summary>
        /// Builds only the controls. No worker is created here, and MyCheck_Load calls
        /// _backWorker.IsBusy, so a working form needs the two-argument constructor.
        /// </summary>
        public MyCheck()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the designer's fixed label and tab-page texts with localized ones. Load calls
        /// it after both grids are filled.
        /// </summary>
        private void LanguageUpdate()
        {
            this.label_CheckResult.Text = AppLanguage.MyCheck_Label_CheckResult;
            this.tabPage_Passed.Text = AppLanguage.MyCheck_Tabcontrol_Passed;
            this.tabPage_Failed.Text = AppLanguage.MyCheck_Tabcontrol_Failed;
        }
        /// <summary>
        /// Stores the plans and the account and wires the worker's three events. The worker is
        /// started in MyCheck_Load, not here, so the grid rows it writes to already exist when it
        /// runs.
        /// </summary>
        public MyCheck(List<RENNOTIA.Model.MPlan> plans, MAccount account)
        {
            InitializeComponent();

            _plans = plans;
            PassedAccount = account;
            _backWorker = new BackgroundWorker();
            _backWorker.WorkerReportsProgress = true;
            // The loops in this class stop when IsUserCancel is set; nothing shown here reads
            // CancellationPending.
            _backWorker.WorkerSupportsCancellation = true;
            _backWorker.ProgressChanged += new ProgressChangedEventHandler(_backWorker_ProgressChanged);
            _backWorker.DoWork += new DoWorkEventHandler(_backWorker_DoWork);
            _backWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backWorker_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs after CheckValidate returns, with three outcomes. An exception from DoWork is
        /// logged and its message replaces the status label. A normal finish writes the totals into
        /// both button captions and raises OnCheckFinished. A cancel raises OnUserCanceled if it
        /// has subscribers.
        /// </summary>
        private void _backWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MyLog.Windows.Print.Error("error:{0}", e.Error);
                // The progress bar and captions are left as they were, so the user sees the error
                // text next to partial counts.
                this.label_CheckResult.Text = e.Error.Message;
            }
            else if (!IsUserCancel)
            {
                // Captions are rebuilt from the totals. For example, FailedTotal 3 and passTotal
                // 12 give 不可发布的更改(3) and 可发布的更改(12).
                this.tabControlButton2.Text = "不可发布的更改(" + FailedTotal.ToString() + ")";
                this.tabControlButton1.Text = "可发布的更改(" + passTotal.ToString() + ")";
                // Forced to 100 because the last ReportProgress call belongs only to the last
                // category processed, and an empty last category reports nothing.
                this.progressBar_Check.Value = 100;
                this.label_CheckResult.Text = "检查完成，需将本地更改内容发布到线上。请点击\" 发布更改\"";

                this.label_CheckResult.ForeColor = Color.Red;
                // Blocks the UI thread for 100 ms. Refresh then repaints the form synchronously,
                // so the final bar, label and captions are drawn before OnCheckFinished
                // subscribers run.
                Thread.Sleep(100);
                this.Refresh();
                
                if (FailedTotal > 0)  //如果有校验失败的，则将不可发布的按钮标红   	--BUG7005
                {
                    // Red marks the failed tab whenever anything failed. AfterPaint, attached
                    // below, reapplies the red after each repaint.
                    this.tabControlButton2.ForeColor = Color.Red;
                }
                //完成检查触发事件
                OnCheckFinished(sender, e);
            }
            else //操作取消
            {
                // OnUserCanceled is raised only when it has subscribers.
                if (OnUserCanceled != null)
                {
                    OnUserCanceled(sender, e);
                }
            }

            // Removing the handler before adding it keeps exactly one AfterPaint subscription,
            // because delegate removal matches on target and method. Without the removal, every
            // completion or click would attach one more handler.
            this.tabControlButton2.AfterPaint -= new EventHandler(tabControlButton2_AfterPaint);
            this.tabControlButton2.AfterPaint += new EventHandler(tabControlButton2_AfterPaint);
        }

        /// <summary>
        /// Keeps the failed-tab caption red after every paint while FailedTotal is above zero. With
        /// no failures, the colour follows the button state: Normal gives ControlText and any other
        /// state gives ControlLightLight.
        /// </summary>
        private void tabControlButton2_AfterPaint(object sender, EventArgs e)
        {
            if (FailedTotal > 0)
            {
                this.tabControlButton2.ForeColor = Color.Red;
            }
            else
            {
                if (tabControlButton2.State == TabControlButtonState.Normal)
                {
                    this.tabControlButton2.ForeColor = SystemColors.ControlText;
                }
                else
                {
                    this.tabControlButton2.ForeColor = SystemColors.ControlLightLight;
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread. Exceptions from CheckValidate are not caught here;
        /// BackgroundWorker passes them to RunWorkerCompleted as e.Error.
        /// </summary>
        private void _backWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyLog.DalSqlite.Print.Debug("Start call CheckValidate");
            this.CheckValidate();
            MyLog.DalSqlite.Print.Debug("Start call CheckValidate");
        }

        #region Check Validate

        /// <summary>
        /// 检查对象可行性
        /// </summary>
        private void CheckValidate()
        {
            // Row 0 of the pass grid reflects whether the account itself changed. Like most grid
            // writes made from the worker, it goes through MyControlDelegate.MyDelegateEvent with
            // this form.
            MyControlDelegate.MyDelegateEvent(this, delegate() { ShowAccount(); });
            //BUG9882 计算错误数量时需要置0
            failedKeysCount = 0;
            // Only these five totals are reset here. The other failed counters are overwritten at
            // the end of their own methods, so each run replaces them even when a cancel cuts a
            // loop short.
            failedExtrasCount = 0;
            failedIdeasCount = 0;
            FailedTotal = 0;
            passTotal = 0;
            // failedPlan and failedGroup collect the ids of New plans and groups that failed. The
            // first two calls fill them, and every later fetch receives them.
            List<string> failedPlan = new List<string>();
            List<string> failedGroup = new List<string>();

            // The order matters: GetValidatedPlans fills failedPlan, GetValidateGroups reads it
            // and fills failedGroup, and every call after that takes both lists.
            PassedPlan = GetValidatedPlans(ref failedPlan);
            PassedGroup = GetValidateGroups(_plans, failedPlan, ref failedGroup);
            // Each shadow call runs after its non-shadow twin, because it appends its count to the
            // summary cell that the twin has just rewritten.
            PassedKey = GetValidateKeywords(_plans, failedPlan, failedGroup);
            PassedIdea = GetValidateIdeas(_plans, failedPlan, failedGroup);
            PassedShadowIdea = GetValidateShadowIdeas(_plans, failedPlan, failedGroup);
            PassedExtraIdea = GetValidateExtraIdeas(_plans, failedPlan, failedGroup);
            PassedSuperCrownidea = GetValidateSuperCrownideas(_plans, failedPlan, failedGroup);
            PassedShadowSuperCrownIdea = GetValidateShadowSuperCrownideas(_plans, failedPlan, failedGroup);
            PassedMobileSuperCrownidea = GetValidateMobileSuperCrownideas(_plans, failedPlan, failedGroup);
            PassedShadowMobileSuperCrownIdea = GetValidateShadowMobileSuperCrownideas(_plans, failedPlan, failedGroup);

            PassedSuperCrownkeyword = GetValidateSuperCrownkeywords(_plans, failedPlan, failedGroup);
            PassedMobileSuperCrownkeyword = GetValidateMobileSuperCrownkeywords(_plans, failedPlan, failedGroup);
            PassedPcCrownCommonKeys = GetValidatePcCrownCommonKeys(_plans, failedPlan, failedGroup);
            PassedPcShadowCrownCommonKeys = GetValidateShadowPcCrownCommonKeys(_plans, failedPlan, failedGroup);

            PassedMobileCrownCommonKeys = GetValidateMobileCrownCommonKeys(_plans, failedPlan, failedGroup);
            PassedMobileShadowCrownCommonKeys = GetValidateShadowMobileCrownCommonKeys(_plans, failedPlan, failedGroup);

            PassedPCCrownLists = GetValidatePCCrownLists(_plans, failedPlan, failedGroup);
            PassedPCShadowCrownLists = GetValidateShadowPCCrownLists(_plans, failedPlan, failedGroup);
            PassedMobileCrownLists = GetValidateMobileCrownLists(_plans, failedPlan, failedGroup);
            PassedMobileShadowCrownLists = GetValidateShadowMobileCrownLists(_plans, failedPlan, failedGroup);

            // FailedTotal adds the per-category counters to failedGroup.Count and
            // failedPlan.Count, so a failing plan or group counts only when it was New. Example: 2
            // failed keywords, 1 failed idea and one failed New plan give 4.
            FailedTotal = failedKeysCount + failedIdeasCount + failedExtrasCount + failedSuperCrownideaCount + failedMobileSuperCrownideaCount + failedSuperCrownkeywordCount + failedMobileSuperCrownkeywordCount + failedPcCrownCommonKeyCount + failedMobileCrownCommonKeyCount + failedPCCrownListCount + failedPCShadowCrownListCount + failedMobileCrownListCount + failedMobileShadowCrownListCount + failedGroup.Count + failedPlan.Count;
            // passTotal counts every passed item, shadow items included. The account row is not
            // part of it.
            passTotal = PassedPlan.Count + PassedGroup.Count + PassedIdea.Count
                + PassedShadowIdea.Count + PassedExtraIdea.Count + PassedSuperCrownidea.Count
                + PassedShadowSuperCrownIdea.Count + PassedMobileSuperCrownidea.Count + PassedShadowMobileSuperCrownIdea.Count
                + PassedSuperCrownkeyword.Count + PassedMobileSuperCrownkeyword.Count + PassedKey.Count
                + PassedMobileCrownCommonKeys.Count + PassedMobileShadowCrownCommonKeys.Count + PassedPcCrownCommonKeys.Count
                + PassedPcShadowCrownCommonKeys.Count + PassedPCCrownLists.Count + PassedPCShadowCrownLists.Count
                + PassedMobileCrownLists.Count + PassedMobileShadowCrownLists.Count;

            //如果该账户下所有的东西都没有达到上传的要求，那么进度条直接是100%
            if ((PassedPlan == null || PassedPlan.Count < 1)
                && (PassedGroup == null || PassedGroup.Count < 1)
                && (PassedIdea == null || PassedIdea.Count < 1)
                && (PassedExtraIdea == null || PassedExtraIdea.Count < 1)
                && (PassedSuperCrownidea == null || PassedSuperCrownidea.Count < 1)
                && (PassedShadowSuperCrownIdea == null || PassedShadowSuperCrownIdea.Count < 1)
                && (PassedSuperCrownkeyword == null || PassedSuperCrownkeyword.Count < 1)
                 && (PassedMobileSuperCrownidea == null || PassedMobileSuperCrownidea.Count < 1)
                 && (PassedShadowMobileSuperCrownIdea == null || PassedShadowMobileSuperCrownIdea.Count < 1)
                 && (PassedMobileSuperCrownkeyword == null || PassedMobileSuperCrownkeyword.Count < 1)
                && (PassedPcCrownCommonKeys == null || PassedPcCrownCommonKeys.Count < 1)
                && (PassedPcShadowCrownCommonKeys == null || PassedPcShadowCrownCommonKeys.Count < 1)
                && (PassedMobileCrownCommonKeys == null || PassedMobileCrownCommonKeys.Count < 1)
                && (PassedMobileShadowCrownCommonKeys == null || PassedMobileShadowCrownCommonKeys.Count < 1)
                && (PassedPCCrownLists == null || PassedPCCrownLists.Count < 1)
                && (PassedPCShadowCrownLists == null || PassedPCShadowCrownLists.Count < 1)
                && (PassedMobileCrownLists == null || PassedMobileCrownLists.Count < 1)
                && (PassedMobileShadowCrownLists == null || PassedMobileShadowCrownLists.Count < 1)
                && (PassedKey == null || PassedKey.Count < 1))
            {
                // CheckValidate normally runs on the worker, so InvokeRequired is true and the bar
                // is set synchronously through Invoke. The else branch covers a direct call on the
                // UI thread.
                if (this.InvokeRequired)
                {
                    this.Invoke(new ShowItemCountHandler(() =>
                    {
                        this.progressBar_Check.Value = 100;
                    }));
                }
                else
                {
                    this.progressBar_Check.Value = 100;
                }
            }
        }

        /// <summary>
        /// Writes only to the pass grid. When the account is tagged Changed, row 0 shows a count of
        /// 1; otherwise the row keeps the zero text from DisplayItemInit. Row 0 of the failed grid
        /// is never updated.
        /// </summary>
        private void ShowAccount()
        {
            if (PassedAccount.Tag == OnlineType.Changed)
            {
                this.dgv_pass.Rows[0].Cells[0].Value = "账户更改:1";
            }
            
        }

        /// <summary>
        /// Copies the percentage to the bar, going through Invoke when called off the UI thread.
        /// The values come from per-category ReportProgress calls, so the bar climbs toward 100
        /// within each category and drops back when the next category starts.
        /// </summary>
        private void _backWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ShowItemCountHandler(() =>
                {
                    this.progressBar_Check.Value = e.ProgressPercentage;

                }));
            }
            else
            {
                this.progressBar_Check.Value = e.ProgressPercentage;
            }
        }

        private void MyCheck_Load(object sender, EventArgs e)
        {
            // OptimizedDoubleBuffer together with AllPaintingInWmPaint makes the form paint
            // through a back buffer during WM_PAINT only, which reduces flicker. UpdateStyles
            // applies the new styles to the window that already exists.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();

            // 100 matches the integer percentages passed to ReportProgress and the value forced at
            // completion.
            this.progressBar_Check.Maximum = 100;

            // Both grids get the same fourteen summary rows at indices 0 to 13. Every validation
            // method writes to fixed indices, so failure messages appended later start at index
            // 14.
            DisplayItemInit(ref dgv_pass);
            DisplayItemInit(ref dgv_fail);
            LanguageUpdate();
            // Comes from BAccount.CurrentAccount rather than PassedAccount, so both are taken to
            // refer to the same account.
            aDbKey = new DBKey { Type = DBType.Account, Key = BAccount.CurrentAccount.AccountID.ToString() };

            // The worker started here uses aDbKey and rows 0 to 13 of both grids, which the lines
            // above set up on this thread.
            if (!_backWorker.IsBusy)
            {
                _backWorker.RunWorkerAsync(); //异步计算所选择账户可以发布的数据
            }

            // Shows the failed page first, which matches the designer, where tabControlButton2
            // starts in the Pressed state.
            tabControl_CheckResult.SelectedTab = tabPage_Failed;


        }

        /// <summary>
        /// Appends the fourteen summary rows with zero counts. The row order is the contract: 0
        /// account, 1 plan, 2 group, 3 idea and shadow, 4 keyword, 5 extra idea, 6 and 7 PC and
        /// mobile super crown idea, 8 and 9 PC and mobile super crown keyword, 10 and 11 PC and
        /// mobile crown common key, 12 and 13 PC and mobile crown list. Adding or reordering a row
        /// means updating every hard-coded Rows index in this class.
        /// </summary>
        private void DisplayItemInit(ref DataGridView dgv)
        {
            //添加item
            this.AddMessage(string.Format(AppErrors.MyCheck_AccountChanged_Content, "0"), ref dgv);
            //dgvItemPlan
            this.AddMessage(string.Format(AppErrors.MyCheck_PlanChanged_Content, "0"), ref dgv);
            //dgvItemGroup            
            this.AddMessage(string.Format(AppErrors.MyCheck_GroupChanged_Content, "0"), ref dgv);
            // Rows that have a shadow variant start as two formatted texts joined together. The
            // main validation method later replaces the cell with a single count text, and its
            // shadow method appends the shadow text with +=.
            this.AddMessage(string.Format(AppErrors.MyCheck_IdeaChanged_Content, "0") + string.Format(AppErrors.MyCheck_ShadowChanged_Content, "0"), ref dgv);
            //dgvItemKeyWord            
            this.AddMessage(string.Format(AppErrors.MyCheck_KeywordChanged_Content, "0"), ref dgv);
            //dgvItemExtraidea            
            this.AddMessage(string.Format(AppErrors.MyCheck_ExtraIdeaChanged_Content, "0"), ref dgv);
            this.AddMessage(string.Format(AppErrors.MyCheck_SuperCrownideaChanged_Content, "0") + string.Format(AppErrors.MyCheck_ShadowChanged_Content, "0"), ref dgv);
            this.AddMessage(string.Format(AppErrors.MyCheck_MobileSuperCrownideaChanged_Content, "0") + string.Format(AppErrors.MyCheck_ShadowChanged_Content, "0"), ref dgv);
            this.AddMessage(string.Format(AppErrors.MyCheck_SuperCrownkeywordChanged_Content, "0"), ref dgv);
            this.AddMessage(string.Format(AppErrors.MyCheck_MobileSuperCrownkeywordChanged_Content, "0"), ref dgv);
            this.AddMessage(string.Format(AppErrors.MyCheck_PCCrownCommonKeyChanged_Content, "0") + string.Format(AppErrors.MyCheck_ShadowChanged_Content, "0"), ref dgv);
            this.AddMessage(string.Format(AppErrors.MyCheck_MobileCrownCommonKeyChanged_Content, "0") + string.Format(AppErrors.MyCheck_ShadowChanged_Content, "0"), ref dgv);
            this.AddMessage(string.Format(AppErrors.MyCheck_PCCrownListChanged_Content, "0") + string.Format(AppErrors.MyCheck_ShadowChanged_Content, "0"), ref dgv);
            this.AddMessage(string.Format(AppErrors.MyCheck_MobileCrownListChanged_Content, "0") + string.Format(AppErrors.MyCheck_ShadowChanged_Content, "0"), ref dgv);
           
        }

        #endregion

        #region Display DataGridView

        /// <summary>
        /// Both tab buttons use this handler for Click and for MouseEnter, so hovering over a
        /// button switches pages just as a click does. The real tab strip is only 1 pixel high (the
        /// designer sets ItemSize to 102 by 1), which leaves these buttons as the way to change
        /// pages.
        /// </summary>
        private void tabControlButton1_Click(object sender, EventArgs e)
        {
            // Both buttons are reset to Normal and only the sender is set to Pressed, so exactly
            // one button shows as pressed.
            this.tabControlButton1.State = Melrorix.MyControl.MyControl.TabControlButtonState.Normal;
            this.tabControlButton2.State = Melrorix.MyControl.MyControl.TabControlButtonState.Normal;

            // The handler is attached only to the two tab buttons, so sender is one of them and
            // the cast yields a button.
            UpLoadTabButton btn = sender as UpLoadTabButton;
            btn.State = Melrorix.MyControl.MyControl.TabControlButtonState.Pressed;
            if (btn.Name == this.tabControlButton1.Name)
            {
                // BeginInvoke queues the page switch to run after this handler returns. The
                // LockWindowUpdate pair around SelectedTab stops the tab control from redrawing
                // part-way, and the unlock with IntPtr.Zero has to follow or the window stays
                // locked.
                this.tabControl_CheckResult.BeginInvoke(new MyControlDelegate.DisplayHandler(() =>
                {
                    MyCheck.LockWindowUpdate(this.tabControl_CheckResult.Handle);

                    this.tabControl_CheckResult.SelectedTab = tabPage_Passed;

                    MyCheck.LockWindowUpdate(IntPtr.Zero);
                }));
            }
            else if (btn.Name == this.tabControlButton2.Name)
            {
                this.tabControl_CheckResult.BeginInvoke(new MyControlDelegate.DisplayHandler(() =>
                {
                    MyCheck.LockWindowUpdate(this.tabControl_CheckResult.Handle);

                    this.tabControl_CheckResult.SelectedTab = tabPage_Failed;

                    MyCheck.LockWindowUpdate(IntPtr.Zero);
                }));
                // Choosing the failed page sets the other button's caption to ControlText. The
                // colour block below then sets it again from that button's state.
                this.tabControlButton1.ForeColor = SystemColors.ControlText;
            }
            // Same remove-then-add pattern as in RunWorkerCompleted, so repeated clicks and hovers
            // never stack AfterPaint handlers.
            tabControlButton2.AfterPaint -= new EventHandler(tabControlButton2_AfterPaint);
            tabControlButton2.AfterPaint += new EventHandler(tabControlButton2_AfterPaint);

            // A pressed button gets the light caption colour and a normal one gets ControlText.
            if (this.tabControlButton1.State == Melrorix.MyControl.MyControl.TabControlButtonState.Normal)
            {
                this.tabControlButton1.ForeColor = SystemColors.ControlText;
            }
            else
                this.tabControlButton1.ForeColor = SystemColors.ControlLightLight;

            // The failed button is recoloured here only when there are no failures. When there are
            // failures, its red caption from completion and AfterPaint is left alone.
            if (FailedTotal == 0)
            {
                if (this.tabControlButton2.State == Melrorix.MyControl.MyControl.TabControlButtonState.Normal)
                {
                    this.tabControlButton2.ForeColor = SystemColors.ControlText;
                }
                else
                    this.tabControlButton2.ForeColor = SystemColors.ControlLightLight;
            }
        }

        /// <summary>
        /// Validates every plan not tagged Unchanged. LocalOnly plans pass without checks. Any
        /// other plan passes only when PlanUploadValidate succeeds and the model validation returns
        /// 成功. Because &amp;&amp; binds tighter than ||, the upload check runs for every
        /// non-LocalOnly plan even when the model check has already failed, and its errmsg takes
        /// priority.
        /// </summary>
        private List<MPlan> GetValidatedPlans(ref List<string> failedPlan)
        {
            int i = 0;
            List<RENNOTIA.Model.MPlan> planPass = new List<MPlan>();
            int failedCount = 0;
            // FindAll keeps the input order. When it finds nothing, the loop is skipped, so the
            // percentage division below never divides by zero.
            List<RENNOTIA.Model.MPlan> p = _plans.FindAll(
                delegate(RENNOTIA.Model.MPlan model)
                {
                    if (model.Tag == OnlineType.Unchanged)
                    {
                        return false;
                    }
                    return true;
                });
            foreach (var item in p)
            {
                // Cancel stops at the next item. Plans checked so far stay in planPass and are
                // returned.
                if (this.IsUserCancel)
                {
                    break;
                }
                var errorCode = ModelService.PlanValue.Validate(item);
                MyControlDelegate.DisplayHandler displayFailedHandler = null;
                string errmsg = string.Empty;
                if (item.Tag == OnlineType.LocalOnly || MyUploadService.PlanUploadValidate(this.aDbKey, item, out errmsg) && errorCode == ErrorCode.成功)
                {
                    planPass.Add(item);
                }
                else
                {
                    // When the upload check left no message, the text for the error code is used
                    // instead, so a failure line gets a reason whenever either source has one.
                    if (string.IsNullOrEmpty(errmsg))
                    {
                        errmsg = ModelService.ErrorCodeMessage.GetMessage(errorCode);
                    }
                    failedCount++;
                    if (item.Tag == OnlineType.New)//add for bug8924 只将新建失败的加进去
                    {
                        // Only New plans go into failedPlan. A failing plan with another tag still
                        // gets a failure line here but does not reach FailedTotal.
                        failedPlan.Add(item.Planuuid);
                    }
                    // BeginInvoke queues the UI update without waiting. The lambda captures the
                    // variable failedCount, not its current value, so when it runs it may show a
                    // later count; because the last lambda is queued after the last increment, the
                    // final update shows the full count. displayFailedHandler only holds the
                    // lambda being passed.
                    dgv_fail.BeginInvoke(displayFailedHandler = () =>
                    {
                        this.dgv_fail.Rows[1].Cells[0].Value = string.Format(AppErrors.MyCheck_PlanChanged_Content, failedCount.ToString());
                        // AddMessage appends a row after the summary rows. %d is replaced with the
                        // plan name and %s with the reason.
                        this.AddMessage(AppErrors.MyCheck_PlanError.Replace("%d", item.CpcPlanName).Replace("%s", errmsg), ref this.dgv_fail);
                    });

                }
                // Row 1 of the pass grid is refreshed after every plan, whether or not it passed.
                MyControlDelegate.MyDelegateEvent(this, delegate()
                {
                    this.dgv_pass.Rows[1].Cells[0].Value = string.Format(AppErrors.MyCheck_PlanChanged_Content, planPass.Count.ToString());
                });

                // Integer percentage within this category: with 3 plans the reports are 33, 66 and
                // 100.
                i++;
                //不可能出现n/0错误，如果有的话，程序应该停止检查
                _backWorker.ReportProgress((i * 100 / p.Count));
            }

            return planPass;
        }
        /// <summary>
        /// Same pattern as plans, applied to the groups that BGroup.GetUploadGroupsAll returns for
        /// the selected plans and the failed New plan ids. Failing New groups add their GroupID
        /// text to failedGroup, which every later fetch receives.
        /// </summary>
        private List<MGroup> GetValidateGroups(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, ref List<string> failedGroup)
        {
            int i = 0;
            List<RENNOTIA.Model.MGroup> groupPass = new List<MGroup>();
            int failedCount = 0;
            List<RENNOTIA.Model.MGroup> l = BGroup.GetUploadGroupsAll(this.aDbKey, planSelected, failedPlan);
            foreach (var item in l)
            {
                if (this.IsUserCancel)
                {
                    break;
                }

                string errmsg = string.Empty;
                var errorCode = ModelService.GroupValue.Validate(item);
                MyControlDelegate.DisplayHandler displayFailedHandler = null;

                // LocalOnly groups pass untouched. Any other group needs both GroupUploadValidate
                // and the model check to succeed, and the same precedence as for plans applies.
                if (item.Tag == OnlineType.LocalOnly || MyUploadService.GroupUploadValidate(this.aDbKey, item, out errmsg) && errorCode == ErrorCode.成功)
                {
                    groupPass.Add(item);
                }
                else
                {
                    if (string.IsNullOrEmpty(errmsg))
                    {
                        errmsg = ModelService.ErrorCodeMessage.GetMessage(errorCode);
                    }
                    failedCount++;
                    if (item.Tag == OnlineType.New)
                    {
                        failedGroup.Add(item.GroupID.ToString());
                    }
                    
                    dgv_fail.BeginInvoke(displayFailedHandler = () =>
                    {
                        // Row 2 of the failed grid holds the group failure count. The lambda reads
                        // the captured failedCount when it runs, not when it was queued.
                        this.dgv_fail.Rows[2].Cells[0].Value = string.Format(AppErrors.MyCheck_GroupChanged_Content, failedCount.ToString());
                        this.AddMessage(AppErrors.MyCheck_GroupError.Replace("%d", item.GroupName).Replace("%s", errmsg), ref this.dgv_fail);
                    });
                }
                MyControlDelegate.MyDelegateEvent(this, delegate()
                {
                    this.dgv_pass.Rows[2].Cells[0].Value = string.Format(AppErrors.MyCheck_GroupChanged_Content, groupPass.Count.ToString());
                });

                i++;
                //不可能出现n/0错误，如果有的话，程序应该停止检查
                _backWorker.ReportProgress((i * 100 / l.Count));
            }

            return groupPass;
        }
        /// <summary>
        /// Keywords that pass both checks are also capped at 5000 per group through _dKeywordCount;
        /// the 5001st passing keyword of a group is counted as failed with an over-limit message.
        /// Any exception inside is logged and the method returns null instead of a list.
        /// </summary>
        private List<MKeyWord> GetValidateKeywords(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            try
            {
                int i = 0;
                List<RENNOTIA.Model.MKeyWord> keyPass = new List<MKeyWord>();
                int failedCount = 0;

                MyLog.Bll.Print.Debug("Begin GetUploadKeywordsAll");
                List<RENNOTIA.Model.MKeyWord> l = BKeyWord.GetUploadKeywordsAll(this.aDbKey, planSelected, failedPlan, failedGroup);
             
                MyLog.Bll.Print.Debug("End GetUploadKeywordsAll");
                foreach (var k in l)
                {
                    if (this.IsUserCancel)
                    {
                        break;
                    }

                    string errmsg = string.Empty;
                    // The model check needs the account's domains. md is the selected plan whose
                    // Planuuid matches the keyword; List.Find returns null when none matches, and
                    // that null is passed on to KeyUploadValidate.
                    var errorCode = ModelService.KeywordValue.Validate(k, PassedAccount.domains);

                    var md = planSelected.Find(p=>p.Planuuid.Equals(k.Planuuid));

                    MyControlDelegate.DisplayHandler displayFailedHandler = null;
                    MyControlDelegate.DisplayHandler displayFailedHandler2 = null;

                    // LocalOnly keywords skip both checks but still go through the per-group cap
                    // below.
                    if (k.Tag == OnlineType.LocalOnly || MyUploadService.KeyUploadValidate(this.PassedAccount,md, k, out errmsg) && errorCode == ErrorCode.成功)
                    {
                        if (_dKeywordCount.ContainsKey(k.Groupuuid))
                        {
                            // Example: when a group already has 5000 counted keywords, the next
                            // keyword that passes both checks lands here. Whatever text the upload
                            // check left in errmsg is kept, and the limit text is added to it.
                            if (_dKeywordCount[k.Groupuuid] >= 5000)
                            {
                                failedCount++;
                                errmsg += "一次上传同组下的关键词数不能超过" + 5000 + "个;";
                                dgv_fail.BeginInvoke(displayFailedHandler = () =>
                                {
                                    this.dgv_fail.Rows[4].Cells[0].Value = string.Format(AppErrors.MyCheck_KeywordChanged_Content, failedCount.ToString());
                                    this.AddMessage(AppErrors.MyCheck_PVIdeaError.Replace("%d", k.Cpc).Replace("%s", errmsg), ref this.dgv_fail);
                                });
                            }
                            else
                            {
                                _dKeywordCount[k.Groupuuid]++;
                                keyPass.Add(k);
                            }
                        }
                        else
                        {
                            // The first passing keyword of a group starts that group's count at 1.
                            _dKeywordCount.Add(k.Groupuuid, 1);
                            keyPass.Add(k);
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(errmsg))
                        {
                            errmsg = ModelService.ErrorCodeMessage.GetMessage(errorCode);
                        }
                        failedCount++;

                        dgv_fail.BeginInvoke(displayFailedHandler2 = () =>
                        {
                            this.dgv_fail.Rows[4].Cells[0].Value = string.Format(AppErrors.MyCheck_KeywordChanged_Content, failedCount.ToString());
                            this.AddMessage(AppErrors.MyCheck_KeywordError.Replace("%d", k.Cpc).Replace("%s", errmsg), ref this.dgv_fail);
                        });
                    }

                    // The pass row is refreshed only when the count is a multiple of 1000, such as
                    // 0, 1000 or 2000. Since 0 qualifies, the row refreshes on every keyword until
                    // one passes, and again on every item while the count stays on a multiple.
                    if ((keyPass.Count % 1000) == 0)
                    {
                        MyControlDelegate.MyDelegateEvent(this, delegate()
                        {
                            this.dgv_pass.Rows[4].Cells[0].Value = string.Format(AppErrors.MyCheck_KeywordChanged_Content, keyPass.Count.ToString());
                        });
                    }

                    //不可能出现n/0错误，如果有的话，程序应该停止检查
                    _backWorker.ReportProgress((++i* 100 / l.Count));
                }

                // Stored only after the loop, so a cancel mid-loop still records the failures seen
                // up to that point.
                failedKeysCount = failedCount;
                // The final refresh shows the exact count, which the multiple-of-1000 refreshes
                // inside the loop may have skipped.
                MyControlDelegate.MyDelegateEvent(this, delegate()
                {
                    this.dgv_pass.Rows[4].Cells[0].Value = string.Format(AppErrors.MyCheck_KeywordChanged_Content, keyPass.Count.ToString());
                });


                return keyPass;
            }
            catch (Exception ex)
            {
                // Exceptions from the fetch or from the loop end here. The null returned below
                // becomes PassedKey.
                MyLog.Windows.Print.Error("error:{0}", ex);
            }

            return null;
        }

        

        /// <summary>
        /// Ideas get the same two checks as keywords, plus a per-group cap of MAX_IDEA_COUNT
        /// through _dIdeasCount; the 51st passing idea of a group fails with a message that states
        /// the limit. Counts go to row 3.
        /// </summary>
        private List<MIdea> GetValidateIdeas(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            int i = 0;



            List<RENNOTIA.Model.MIdea> ideaPass = new List<MIdea>();
            int failedCount = 0;
            MyLog.Bll.Print.Debug("Begin GetUploadIdeas");
            List<RENNOTIA.Model.MIdea> l = BIdea.GetUploadIdeas(this.aDbKey, planSelected, failedPlan, failedGroup);
            MyLog.Bll.Print.Debug("END GetUploadIdeas");
            if(l.Count > 0)   //过滤掉T 为2的idea
            {
                // Before validation, Changed ideas for which ValidateTag returns Unchanged are
                // removed. They are then neither passed nor failed and do not count toward
                // progress.
                l.RemoveAll(idea => idea.Tag == OnlineType.Changed && ModelService.IdeaValue.ValidateTag(idea)==OnlineType.Unchanged);
            }
            foreach (var item in l)
            {
                if (this.IsUserCancel)
                {
                    break;
                }


                string errmsg = string.Empty;
                var errorCode = ModelService.IdeaValue.Validate(item, PassedAccount.domains);
                MyControlDelegate.DisplayHandler displayFailedHandler = null;
                MyControlDelegate.DisplayHandler displayFailedHandler2 = null;

                // LocalOnly ideas skip both checks but are still subject to the per-group cap.
                if (item.Tag == OnlineType.LocalOnly || MyUploadService.IdeaUploadValidate(PassedAccount, item, out errmsg) && errorCode == ErrorCode.成功)
                {
                    if (_dIdeasCount.ContainsKey(item.Groupuuid))
                    {
                        if (_dIdeasCount[item.Groupuuid] >= this.MAX_IDEA_COUNT)
                        {
                            failedCount++;
                            // string.Format puts the limit into {0}; with the default it reads 50.
                            errmsg += string.Format("一次上传同组下的创意数不能超过{0}个;", this.MAX_IDEA_COUNT);
                            dgv_fail.BeginInvoke(displayFailedHandler = () =>
                                {
                                    this.dgv_fail.Rows[3].Cells[0].Value = string.Format(AppErrors.MyCheck_IdeaChanged_Content, failedCount.ToString());
                                    this.AddMessage(AppErrors.MyCheck_PVIdeaError.Replace("%d", item.Title).Replace("%s", errmsg), ref this.dgv_fail);
                                });
                        }
                        else
                        {

                            _dIdeasCount[item.Groupuuid]++;
                            ideaPass.Add(item);
                        }
                    }
                    else
                    {
                        // The first passing idea of a group starts that group's count at 1.
                        _dIdeasCount.Add(item.Groupuuid, 1);
                        ideaPass.Add(item);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(errmsg))
                    {
                        errmsg = ModelService.ErrorCodeMessage.GetMessage(errorCode);
                    }
                    failedCount++;

                    dgv_fail.BeginInvoke(displayFailedHandler2 = () =>
                    {
                        this.dgv_fail.Rows[3].Cells[0].Value = string.Format(AppErrors.MyCheck_IdeaChanged_Content, failedCount.ToString());
                        this.AddMessage(AppErrors.MyCheck_PVIdeaError.Replace("%d", item.Title).Replace("%s", errmsg), ref this.dgv_fail);
                    });
                }
                // Same multiple-of-1000 refresh as for keywords, applied to row 3.
                if ((ideaPass.Count % 1000) == 0)
                {
                    MyControlDelegate.MyDelegateEvent(this, delegate()
                       {
                           this.dgv_pass.Rows[3].Cells[0].Value = string.Format(AppErrors.MyCheck_IdeaChanged_Content, ideaPass.Count.ToString());
                       });
                }
                i++;

                //不可能出现n/0错误，如果有的话，程序应该停止检查
                _backWorker.ReportProgress((i * 100 / l.Count));
            }
            failedIdeasCount = failedCount;
            MyControlDelegate.MyDelegateEvent(this, delegate()
            {
                this.dgv_pass.Rows[3].Cells[0].Value = string.Format(AppErrors.MyCheck_IdeaChanged_Content, ideaPass.Count.ToString());
            });
            MyLog.Bll.Print.Debug("END Validate");
            return ideaPass;
        }
        /// <summary>
        /// Shadow ideas are fetched and all returned as passed: no per-item checks, no failure rows
        /// and no progress reports. Their count is appended to row 3 after the idea count.
        /// </summary>
        private List<MShadowIdea> GetValidateShadowIdeas(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            List<RENNOTIA.Model.MShadowIdea> shadowIdeaPass = BShadowIdea.GetUploadShadowIdeas(this.aDbKey, planSelected, failedPlan, failedGroup); ;
            MyControlDelegate.MyDelegateEvent(this, delegate()
            {
                // += on the object-typed cell joins text onto whatever the cell already holds,
                // which is the count text that GetValidateIdeas wrote.
                this.dgv_pass.Rows[3].Cells[0].Value += string.Format(AppErrors.MyCheck_ShadowChanged_Content, shadowIdeaPass.Count);
            });
            return shadowIdeaPass;
        }

        /// <summary>
        /// Extra ideas get the same two checks but no per-group cap. A failure line names the group
        /// and device type rather than the item, so the group's name is looked up through
        /// BGroup.GetGroupByID. Counts go to row 5.
        /// </summary>
        private List<MExtraidea> GetValidateExtraIdeas(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            int i = 0;

            List<MExtraidea> extraideaPass = new List<MExtraidea>();
            int failedCount = 0;
            MyLog.Bll.Print.Debug("Begin GetUploadExtraIdeas");
            List<MExtraidea> l = BExtraidea.GetUploadExtraideas(this.aDbKey, planSelected, failedPlan, failedGroup);
            MyLog.Bll.Print.Debug("END GetUploadExtraIdeas");

            // Caches group names by Groupuuid for this call only, so each group is looked up at
            // most once, however many of its items fail.
            Dictionary<string, string> t = new Dictionary<string, string>();
            foreach (var item in l)
            {
                if (this.IsUserCancel)
                {
                    break;
                }

                string errmsg = string.Empty;
                var errorCode = ModelService.ExtraideaValue.Validate(item, PassedAccount.domains);

                if (item.Tag == OnlineType.LocalOnly || ((MyUploadService.ExtraIdeaUploadValidate(PassedAccount, item, out errmsg)) && errorCode == ErrorCode.成功))
                {
                    extraideaPass.Add(item);
                }
                else
                {
                    if (string.IsNullOrEmpty(errmsg))
                    {
                        errmsg = ModelService.ErrorCodeMessage.GetMessage(errorCode);
                    }
                    failedCount++;

                    //BUG8542 界面存在小流程冲突，故修改文字提示
                    string groupuuid = string.Copy(item.Groupuuid);
                    string grpName = "";
                    // grpName and device are declared inside the loop body, so each queued lambda
                    // captures its own copies and shows this item's group and device.
                    int device = item.DeviceType;
                    if (t.ContainsKey(groupuuid))
                    {
                        grpName = t[groupuuid];
                    }
                    else
                    {
                        MGroup g = BGroup.GetGroupByID(this.aDbKey, groupuuid);
                        grpName = g.GroupName;
                        t.Add(groupuuid, grpName);
                    }

                    dgv_fail.BeginInvoke(new MyControlDelegate.DisplayHandler(() =>
                    {
                        this.dgv_fail.Rows[5].Cells[0].Value = string.Format(AppErrors.MyCheck_ExtraIdeaChanged_Content, failedCount.ToString());
                        this.AddMessage(AppErrors.MyCheck_PVExtraIdeaError.Replace("%d", "推广组：" + grpName + "(" + ModelService.ExtraideaValue.DeviceTypeStr(device) + ")").Replace("%s", errmsg), ref this.dgv_fail);
                    }));

                }
                // Same multiple-of-1000 refresh of the pass row, applied to row 5.
                if ((extraideaPass.Count % 1000) == 0)
                {
                    MyControlDelegate.MyDelegateEvent(this, delegate()
                    {
                        this.dgv_pass.Rows[5].Cells[0].Value = string.Format(AppErrors.MyCheck_ExtraIdeaChanged_Content, extraideaPass.Count.ToString());
                    });
                }

                //不可能出现n/0错误，如果有的话，程序应该停止检查
                _backWorker.ReportProgress((++i * 100 / l.Count));
            }
            failedExtrasCount = failedCount;
            MyControlDelegate.MyDelegateEvent(this, delegate()
                   {
                       this.dgv_pass.Rows[5].Cells[0].Value = string.Format(AppErrors.MyCheck_ExtraIdeaChanged_Content, extraideaPass.Count.ToString());
                   });
            MyLog.Bll.Print.Debug("END Validate");

            return extraideaPass;
        }

        /// <summary>
        /// PC super crown ideas follow the extra-idea pattern, using ValidatePC for the model
        /// check. Counts go to row 6, and the pass row refreshes at multiples of 100 instead of
        /// 1000.
        /// </summary>
        private List<MSuperCrownidea> GetValidateSuperCrownideas(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            int i = 0;

            List<RENNOTIA.Model.MSuperCrownidea> superCrownideaPass = new List<MSuperCrownidea>();
            int failedCount = 0;
            MyLog.Bll.Print.Debug("Begin GetUploadSuperCrownideas");
            List<RENNOTIA.Model.MSuperCrownidea> l = BSuperCrownidea.GetUploadSuperCrownideas(this.aDbKey, planSelected, failedPlan, failedGroup);
            MyLog.Bll.Print.Debug("END GetUploadSuperCrownideas");
            Dictionary<string, string> t = new Dictionary<string, string>();
            foreach (var item in l)
            {
                if (this.IsUserCancel)
                {
                    break;
                }

                string errmsg = string.Empty;
                var errorCode = ModelService.SuperCrownideaValue.ValidatePC(item, PassedAccount.domains);

                if (item.Tag == OnlineType.LocalOnly || ((MyUploadService.SuperCrownideaUploadValidate(PassedAccount, item, out errmsg)) && errorCode == ErrorCode.成功))
                {
                    superCrownideaPass.Add(item);
                }
                else
                {
                    if (string.IsNullOrEmpty(errmsg))
                    {
                        errmsg = ModelService.ErrorCodeMessage.GetMessage(errorCode);
                    }
                    failedCount++;

                    //BUG8542 界面存在小流程冲突，故修改文字提示
                    string groupuuid = string.Copy(item.Groupuuid);
                    string grpName = "";
                    int device = item.DeviceType;
                    if (t.ContainsKey(groupuuid))
                    {
                        grpName = t[groupuuid];
                    }
                    else
                    {
                        MGroup g = BGroup.GetGroupByID(this.aDbKey, groupuuid);
                        grpName = g.GroupName;
                        t.Add(groupuuid, grpName);
                    }

                    dgv_fail.BeginInvoke(new MyControlDelegate.DisplayHandler(() =>
                    {
                        this.dgv_fail.Rows[6].Cells[0].Value = string.Format(AppErrors.MyCheck_SuperCrownideaChanged_Content, failedCount.ToString());
                        this.AddMessage(AppErrors.MyCheck_PVSuperCrownideaError.Replace("%d", "推广组：" + grpName + "(" + ModelService.SuperCrownideaValue.DeviceTypeStr(device) + ")").Replace("%s", errmsg), ref this.dgv_fail);
                    }));
                }
                // Refreshes at 0, 100, 200 and so on; while the count sits on such a value, it
                // refreshes on every item.
                if ((superCrownideaPass.Count % 100) == 0)
                {
                    MyControlDelegate.MyDelegateEvent(this, delegate()
                    {
                        this.dgv_pass.Rows[6].Cells[0].Value = string.Format(AppErrors.MyCheck_SuperCrownideaChanged_Content, superCrownideaPass.Count.ToString());
                    });
                }

                //不可能出现n/0错误，如果有的话，程序应该停止检查
                _backWorker.ReportProgress((++i * 100 / l.Count));
            }
            failedSuperCrownideaCount = failedCount;
            MyControlDelegate.MyDelegateEvent(this, delegate()
            {
                this.dgv_pass.Rows[6].Cells[0].Value = string.Format(AppErrors.MyCheck_SuperCrownideaChanged_Content, superCrownideaPass.Count.ToString());
            });
            MyLog.Bll.Print.Debug("END Validate");

            return superCrownideaPass;
        }

        /// <summary>
        /// Returns the fetched shadow super crown ideas as passed and appends their count to row 6.
        /// </summary>
        private List<MSuperCrownidea> GetValidateShadowSuperCrownideas(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            List<RENNOTIA.Model.MSuperCrownidea> shadowSuperCrownPass = BSuperCrownidea.GetUploadShadowSuperCrownIdeas(this.aDbKey, planSelected, failedPlan, failedGroup);
            this.dgv_pass.Rows[6].Cells[0].Value += string.Format(AppErrors.MyCheck_ShadowChanged_Content, shadowSuperCrownPass.Count);
            return shadowSuperCrownPass;
        }

        /// <summary>
        /// Mobile super crown ideas: the model check uses MobileSuperCrownideaValue, and the upload
        /// check is the same SuperCrownideaUploadValidate used for PC. Counts go to row 7.
        /// </summary>
        private List<MSuperCrownidea> GetValidateMobileSuperCrownideas(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            int i = 0;

            List<RENNOTIA.Model.MSuperCrownidea> superCrownideaPass = new List<MSuperCrownidea>();
            int failedCount = 0;
            MyLog.Bll.Print.Debug("Begin GetUploadMobileSuperCrownideas");
            List<MSuperCrownidea> l = BMobileSuperCrownidea.GetUploadSuperCrownideas(this.aDbKey, planSelected, failedPlan, failedGroup);
            MyLog.Bll.Print.Debug("END GetUploadMobileSuperCrownideas");
            Dictionary<string, string> t = new Dictionary<string, string>();
            foreach (var item in l)
            {
                if (this.IsUserCancel)
                {
                    break;
                }

                string errmsg = string.Empty;
                var errorCode = ModelService.MobileSuperCrownideaValue.Validate(item, PassedAccount.domains);

                if (item.Tag == OnlineType.LocalOnly || ((MyUploadService.SuperCrownideaUploadValidate(PassedAccount, item, out errmsg)) && errorCode == ErrorCode.成功))                    
                {
                    superCrownideaPass.Add(item);
                }
                else
                {
                    if (string.IsNullOrEmpty(errmsg))
                    {
                        errmsg = ModelService.ErrorCodeMessage.GetMessage(errorCode);
                    }
                    failedCount++;

                    //BUG8542 界面存在小流程冲突，故修改文字提示
                    string groupuuid = string.Copy(item.Groupuuid);
                    string grpName = "";
                    int device = item.DeviceType;
                    if (t.ContainsKey(groupuuid))
                    {
                        grpName = t[groupuuid];
                    }
                    else
                    {
                        MGroup g = BGroup.GetGroupByID(this.aDbKey, groupuuid);
                        grpName = g.GroupName;
                        t.Add(groupuuid, grpName);
                    }

                    dgv_fail.BeginInvoke(new MyControlDelegate.DisplayHandler(() =>
                    {
                        this.dgv_fail.Rows[7].Cells[0].Value = string.Format(AppErrors.MyCheck_MobileSuperCrownideaChanged_Content, failedCount.ToString());
                        this.AddMessage(AppErrors.MyCheck_PVMobileSuperCrownideaError.Replace("%d", "推广组：" + grpName + "(" + ModelService.SuperCrownideaValue.DeviceTypeStr(device) + ")").Replace("%s", errmsg), ref this.dgv_fail);
                    }));
                }
                if ((superCrownideaPass.Count % 100) == 0)
                {
                    MyControlDelegate.MyDelegateEvent(this, delegate()
                    {
                        this.dgv_pass.Rows[7].Cells[0].Value = string.Format(AppErrors.MyCheck_MobileSuperCrownideaChanged_Content, superCrownideaPass.Count.ToString());
                    });
                }

                //不可能出现n/0错误，如果有的话，程序应该停止检查
                _backWorker.ReportProgress((++i * 100 / l.Count));
            }
            failedMobileSuperCrownideaCount = failedCount;
            MyControlDelegate.MyDelegateEvent(this, delegate()
            {
                this.dgv_pass.Rows[7].Cells[0].Value = string.Format(AppErrors.MyCheck_MobileSuperCrownideaChanged_Content, superCrownideaPass.Count.ToString());
            });
            MyLog.Bll.Print.Debug("END Validate");

            return superCrownideaPass;
        }

        /// <summary>
        /// Returns the fetched mobile shadow super crown ideas as passed and appends their count to
        /// row 7.
        /// </summary>
        private List<MSuperCrownidea> GetValidateShadowMobileSuperCrownideas(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            List<RENNOTIA.Model.MSuperCrownidea> shadowSuperCrownPass = BMobileSuperCrownidea.GetShadowUploadSuperCrownIdeas(this.aDbKey, planSelected, failedPlan, failedGroup);
            this.dgv_pass.Rows[7].Cells[0].Value += string.Format(AppErrors.MyCheck_ShadowChanged_Content, shadowSuperCrownPass.Count);
            return shadowSuperCrownPass;
        }

        /// <summary>
        /// PC super crown keywords. SuperCrownKeywordValue.Validate is called with no item, so only
        /// the upload check looks at the individual keyword. Counts go to row 8.
        /// </summary>
        private List<MSuperCrownkeyword> GetValidateSuperCrownkeywords(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            int i = 0;

            List<RENNOTIA.Model.MSuperCrownkeyword> superCrownkeywordPass = new List<MSuperCrownkeyword>();
            int failedCount = 0;
            MyLog.Bll.Print.Debug("Begin GetUploadSuperCrownkeywords");
            List<RENNOTIA.Model.MSuperCrownkeyword> l = BSuperCrownkeyword.GetUploadSuperCrownkeywords(this.aDbKey, planSelected, failedPlan, failedGroup);
            MyLog.Bll.Print.Debug("END GetUploadSuperCrownkeywords");
            Dictionary<string, string> t = new Dictionary<string, string>();
            foreach (var item in l)
            {
                if (this.IsUserCancel)
                {
                    break;
                }

                string errmsg = string.Empty;
                var errorCode = ModelService.SuperCrownKeywordValue.Validate();

                if (item.Tag == OnlineType.LocalOnly || ((MyUploadService.SuperCrownkeywordUploadValidate(PassedAccount, item, out errmsg)) && errorCode == ErrorCode.成功))
                {
                    superCrownkeywordPass.Add(item);

                }
                else
                {
                    if (string.IsNullOrEmpty(errmsg))
                    {
                        errmsg = ModelService.ErrorCodeMessage.GetMessage(errorCode);
                    }
                    failedCount++;

                    //BUG8542 界面存在小流程冲突，故修改文字提示
                    string groupuuid = string.Copy(item.Groupuuid);
                    string grpName = "";
                    int device = item.DeviceType;
                    if (t.ContainsKey(groupuuid))
                    {
                        grpName = t[groupuuid];
                    }
                    else
                    {
                        MGroup g = BGroup.GetGroupByID(this.aDbKey, groupuuid);
                        grpName = g.GroupName;
                        t.Add(groupuuid, grpName);
                    }
                    dgv_fail.BeginInvoke(new MyControlDelegate.DisplayHandler(() =>
                    {
                        this.dgv_fail.Rows[8].Cells[0].Value = string.Format(AppErrors.MyCheck_SuperCrownkeywordChanged_Content, failedCount.ToString());
                        this.AddMessage(AppErrors.MyCheck_PVSuperCrownkeywordError.Replace("%d", "推广组：" + grpName + "(" + ModelService.SuperCrownKeywordValue.DeviceTypeStr(device) + ")").Replace("%s", errmsg), ref this.dgv_fail);
                    }));
                }
                if ((superCrownkeywordPass.Count % 100) == 0)
                {
                    MyControlDelegate.MyDelegateEvent(this, delegate()
                    {
                        this.dgv_pass.Rows[8].Cells[0].Value = string.Format(AppErrors.MyCheck_SuperCrownkeywordChanged_Content, superCrownkeywordPass.Count.ToString());
                    });


                }
                //不可能出现n/0错误，如果有的话，程序应该停止检查
                _backWorker.ReportProgress((++i * 100 / l.Count));
            }
            failedSuperCrownkeywordCount = failedCount;
            MyControlDelegate.MyDelegateEvent(this, delegate()
            {
                this.dgv_pass.Rows[8].Cells[0].Value = string.Format(AppErrors.MyCheck_SuperCrownkeywordChanged_Content, superCrownkeywordPass.Count.ToString());
            });
            MyLog.Bll.Print.Debug("END Validate");

            return superCrownkeywordPass;
        }

        /// <summary>
        /// Mobile super crown keywords, using the same checks as the PC method. Counts go to row 9.
        /// </summary>
        private List<MSuperCrownkeyword> GetValidateMobileSuperCrownkeywords(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            int i = 0;

            List<RENNOTIA.Model.MSuperCrownkeyword> superCrownkeywordPass = new List<MSuperCrownkeyword>();
            int failedCount = 0;
            MyLog.Bll.Print.Debug("Begin GetUploadMobileSuperCrownkeywords");
            List<RENNOTIA.Model.MSuperCrownkeyword> l = BMobileSuperCrownkeyword.GetUploadSuperCrownkeywords(this.aDbKey, planSelected, failedPlan, failedGroup);
            MyLog.Bll.Print.Debug("END GetUploadMobileSuperCrownkeywords");
            Dictionary<string, string> t = new Dictionary<string, string>();
            foreach (var item in l)
            {
                if (this.IsUserCancel)
                {
                    break;
                }

                string errmsg = string.Empty;
                var errorCode = ModelService.SuperCrownKeywordValue.Validate();

                if (item.Tag == OnlineType.LocalOnly || ((MyUploadService.SuperCrownkeywordUploadValidate(PassedAccount, item, out errmsg)) && errorCode == ErrorCode.成功))
                {
                    superCrownkeywordPass.Add(item);
                }
                else
                {
                    if (string.IsNullOrEmpty(errmsg))
                    {
                        errmsg = ModelService.ErrorCodeMessage.GetMessage(errorCode);
                    }
                    failedCount++;

                    //BUG8542 界面存在小流程冲突，故修改文字提示
                    string groupuuid = string.Copy(item.Groupuuid);
                    string grpName = "";
                    int device = item.DeviceType;
                    if (t.ContainsKey(groupuuid))
                    {
                        grpName = t[groupuuid];
                    }
                    else
                    {
                        MGroup g = BGroup.GetGroupByID(this.aDbKey, groupuuid);
                        grpName = g.GroupName;
                        t.Add(groupuuid, grpName);
                    }
                    dgv_fail.BeginInvoke(new MyControlDelegate.DisplayHandler(() =>
                    {
                        this.dgv_fail.Rows[9].Cells[0].Value = string.Format(AppErrors.MyCheck_MobileSuperCrownkeywordChanged_Content, failedCount.ToString());
                        this.AddMessage(AppErrors.MyCheck_PVMobileSuperCrownkeywordError.Replace("%d", "推广组：" + grpName + "(" + ModelService.SuperCrownKeywordValue.DeviceTypeStr(device) + ")").Replace("%s", errmsg), ref this.dgv_fail);
                    }));

                }
                if ((superCrownkeywordPass.Count % 100) == 0)
                {
                    MyControlDelegate.MyDelegateEvent(this, delegate()
                    {
                        this.dgv_pass.Rows[9].Cells[0].Value = string.Format(AppErrors.MyCheck_MobileSuperCrownkeywordChanged_Content, superCrownkeywordPass.Count.ToString());
                    });


                }
                //不可能出现n/0错误，如果有的话，程序应该停止检查
                _backWorker.ReportProgress((++i * 100 / l.Count));
            }
            failedMobileSuperCrownkeywordCount = failedCount;
            MyControlDelegate.MyDelegateEvent(this, delegate()
            {
                this.dgv_pass.Rows[9].Cells[0].Value = string.Format(AppErrors.MyCheck_MobileSuperCrownkeywordChanged_Content, superCrownkeywordPass.Count.ToString());
            });
            MyLog.Bll.Print.Debug("END Validate");

            return superCrownkeywordPass;
        }

        /// <summary>
        /// PC crown common keys come from BCrownCommonKey.GetUploadExtraideas. The model check uses
        /// BAccount.CurrentAccount.domains rather than PassedAccount.domains. Counts go to row 10,
        /// and the pass row refreshes at multiples of 100.
        /// </summary>
        private List<MCrownCommonKey> GetValidatePcCrownCommonKeys(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            int i = 0;

            List<RENNOTIA.Model.MCrownCommonKey> pcCrownCommonKeys = new List<MCrownCommonKey>();
            int failedCount = 0;
            MyLog.Bll.Print.Debug("Begin GetValidatePcCrownCommonKeys");
            List<RENNOTIA.Model.MCrownCommonKey> l = BCrownCommonKey.GetUploadExtraideas(this.aDbKey, planSelected, failedPlan, failedGroup);
            MyLog.Bll.Print.Debug("END GetValidatePcCrownCommonKeys");
            Dictionary<string, string> t = new Dictionary<string, string>();
            foreach (var item in l)
            {
                if (this.IsUserCancel)
                {
                    break;
                }

                string errmsg = string.Empty;
                var errorCode = ModelService.CrownCommonKeyValue.Validate(item, BAccount.CurrentAccount.domains);

                if (item.Tag == OnlineType.LocalOnly || ((MyUploadService.CrownCommonKeyUploadValidate(PassedAccount, item, out errmsg)) && errorCode == ErrorCode.成功))
                {
                    
                     pcCrownCommonKeys.Add(item);
                    
                }
                else
                {
                    if (string.IsNullOrEmpty(errmsg))
                    {
                        errmsg = ModelService.ErrorCodeMessage.GetMessage(errorCode);
                    }
                    failedCount++;

                    //BUG8542 界面存在小流程冲突，故修改文字提示
                    string groupuuid = string.Copy(item.Groupuuid);
                    string grpName = "";
                    int device = item.DeviceType;
                    if (t.ContainsKey(groupuuid))
                    {
                        grpName = t[groupuuid];
                    }
                    else
                    {
                        MGroup g = BGroup.GetGroupByID(this.aDbKey, groupuuid);
                        grpName = g.GroupName;
                        t.Add(groupuuid, grpName);
                    }
                    dgv_fail.BeginInvoke(new MyControlDelegate.DisplayHandler(() =>
                    {
                        this.dgv_fail.Rows[10].Cells[0].Value = string.Format(AppErrors.MyCheck_PCCrownCommonKeyChanged_Content, failedCount.ToString());
                        this.AddMessage(AppErrors.MyCheck_PVPCCrownCommonKeyError.Replace("%d", "推广组：" + grpName + "(" + ModelService.CrownCommonKeyValue.DeviceTypeStr(device) + ")").Replace("%s", errmsg), ref this.dgv_fail);
                    }));

                }
                if ((pcCrownCommonKeys.Count % 100) == 0)
                {
                    MyControlDelegate.MyDelegateEvent(this, delegate()
                    {
                        this.dgv_pass.Rows[10].Cells[0].Value = string.Format(AppErrors.MyCheck_PCCrownCommonKeyChanged_Content, pcCrownCommonKeys.Count.ToString());
                    });


                }
                //不可能出现n/0错误，如果有的话，程序应该停止检查
                _backWorker.ReportProgress((++i * 100 / l.Count));
            }
            failedPcCrownCommonKeyCount = failedCount;
            MyControlDelegate.MyDelegateEvent(this, delegate()
            {
                this.dgv_pass.Rows[10].Cells[0].Value = string.Format(AppErrors.MyCheck_PCCrownCommonKeyChanged_Content, pcCrownCommonKeys.Count.ToString());
            });
            MyLog.Bll.Print.Debug("END Validate");

            return pcCrownCommonKeys;
        }

        /// <summary>
        /// Returns the fetched PC shadow crown common keys as passed and appends their count to row
        /// 10. The fetch is given this._plans rather than planSelected.
        /// </summary>
        private List<MCrownCommonKey> GetValidateShadowPcCrownCommonKeys(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {

            List<RENNOTIA.Model.MCrownCommonKey> shadowCrownCommonKeyPass = BCrownCommonKey.GetUploadShadowExtraideas(this.aDbKey, this._plans, failedPlan, failedGroup);
            this.dgv_pass.Rows[10].Cells[0].Value += string.Format(AppErrors.MyCheck_ShadowChanged_Content, shadowCrownCommonKeyPass.Count);
            return shadowCrownCommonKeyPass;
        }

        /// <summary>
        /// Mobile crown common keys use the same upload check as PC but MobileCrownCommonKeyValue
        /// for the model check. Counts go to row 11.
        /// </summary>
        private List<MCrownCommonKey> GetValidateMobileCrownCommonKeys(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            int i = 0;

            List<RENNOTIA.Model.MCrownCommonKey> mobileCrownCommonKeys = new List<MCrownCommonKey>();
            int failedCount = 0;
            MyLog.Bll.Print.Debug("Begin GetValidateMobileCrownCommonKeys");
            List<RENNOTIA.Model.MCrownCommonKey> l = BMobileCrownCommonKey.GetUploadExtraideas(this.aDbKey, planSelected, failedPlan, failedGroup);
            MyLog.Bll.Print.Debug("END GetValidateMobileCrownCommonKeys");
            Dictionary<string, string> t = new Dictionary<string, string>();
            foreach (var item in l)
            {
                if (this.IsUserCancel)
                {
                    break;
                }

                string errmsg = string.Empty;
                var errorCode = ModelService.MobileCrownCommonKeyValue.Validate(item, BAccount.CurrentAccount.domains);

                if (item.Tag == OnlineType.LocalOnly || ((MyUploadService.CrownCommonKeyUploadValidate(PassedAccount, item, out errmsg)) && errorCode == ErrorCode.成功))
                {
                    
                     mobileCrownCommonKeys.Add(item);
                   
                }
                else
                {
                    if (string.IsNullOrEmpty(errmsg))
                    {
                        errmsg = ModelService.ErrorCodeMessage.GetMessage(errorCode);
                    }
                    failedCount++;

                    //BUG8542 界面存在小流程冲突，故修改文字提示
                    string groupuuid = string.Copy(item.Groupuuid);
                    string grpName = "";
                    int device = item.DeviceType;
                    if (t.ContainsKey(groupuuid))
                    {
                        grpName = t[groupuuid];
                    }
                    else
                    {
                        MGroup g = BGroup.GetGroupByID(this.aDbKey, groupuuid);
                        grpName = g.GroupName;
                        t.Add(groupuuid, grpName);
                    }
                    dgv_fail.BeginInvoke(new MyControlDelegate.DisplayHandler(() =>
                    {
                        this.dgv_fail.Rows[11].Cells[0].Value = string.Format(AppErrors.MyCheck_MobileCrownCommonKeyChanged_Content, failedCount.ToString());
                        this.AddMessage(AppErrors.MyCheck_PVPCCrownCommonKeyError.Replace("%d", "推广组：" + grpName + "(" + ModelService.SuperCrownKeywordValue.DeviceTypeStr(device) + ")").Replace("%s", errmsg), ref this.dgv_fail);
                    }));

                }
                if ((mobileCrownCommonKeys.Count % 100) == 0)
                {
                    MyControlDelegate.MyDelegateEvent(this, delegate()
                    {
                        this.dgv_pass.Rows[11].Cells[0].Value = string.Format(AppErrors.MyCheck_MobileCrownCommonKeyChanged_Content, mobileCrownCommonKeys.Count.ToString());
                    });


                }
                //不可能出现n/0错误，如果有的话，程序应该停止检查
                _backWorker.ReportProgress((++i * 100 / l.Count));
            }
            failedMobileCrownCommonKeyCount = failedCount;
            MyControlDelegate.MyDelegateEvent(this, delegate()
            {
                this.dgv_pass.Rows[11].Cells[0].Value = string.Format(AppErrors.MyCheck_MobileCrownCommonKeyChanged_Content, mobileCrownCommonKeys.Count.ToString());
            });
            MyLog.Bll.Print.Debug("END Validate");

            return mobileCrownCommonKeys;
        }

        /// <summary>
        /// Returns the fetched mobile shadow crown common keys as passed and appends their count to
        /// row 11.
        /// </summary>
        private List<MCrownCommonKey> GetValidateShadowMobileCrownCommonKeys(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            List<RENNOTIA.Model.MCrownCommonKey> shadowCrownCommonKeyPass = BMobileCrownCommonKey.GetUploadShadowExtraideas(this.aDbKey, this._plans, failedPlan, failedGroup);
            this.dgv_pass.Rows[11].Cells[0].Value += string.Format(AppErrors.MyCheck_ShadowChanged_Content, shadowCrownCommonKeyPass.Count);
            return shadowCrownCommonKeyPass;
        }

        /// <summary>
        /// PC crown lists are checked only by the model validator. No upload check runs, so errmsg
        /// stays empty and every failure reason comes from the error code. Counts go to row 12.
        /// </summary>
        private List<MCrownList> GetValidatePCCrownLists(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            int i = 0;

            List<RENNOTIA.Model.MCrownList> pcCrownlists = new List<MCrownList>();
            int failedCount = 0;
            MyLog.Bll.Print.Debug("Begin GetValidatePCCrownLists");
            List<RENNOTIA.Model.MCrownList> l = BCrownList.GetUploadPCCrownLists(this.aDbKey, planSelected, failedPlan, failedGroup);
            MyLog.Bll.Print.Debug("END GetValidatePCCrownLists");
            Dictionary<string, string> t = new Dictionary<string, string>();
            foreach (var item in l)
            {
                if (this.IsUserCancel)
                {
                    break;
                }

                string errmsg = string.Empty;
                var errorCode = ModelService.PcCrownListValue.Validate(item, BAccount.CurrentAccount.domains);

                if (item.Tag == OnlineType.LocalOnly || (errorCode == ErrorCode.成功))
                {
                   
                     pcCrownlists.Add(item);
                    
                }
                else
                {
                    if (string.IsNullOrEmpty(errmsg))
                    {
                        errmsg = ModelService.ErrorCodeMessage.GetMessage(errorCode);
                    }
                    failedCount++;

                    //BUG8542 界面存在小流程冲突，故修改文字提示
                    string groupuuid = string.Copy(item.Groupuuid);
                    string grpName = "";
                    int device = item.DeviceType;
                    if (t.ContainsKey(groupuuid))
                    {
                        grpName = t[groupuuid];
                    }
                    else
                    {
                        MGroup g = BGroup.GetGroupByID(this.aDbKey, groupuuid);
                        grpName = g.GroupName;
                        t.Add(groupuuid, grpName);
                    }

                    dgv_fail.BeginInvoke(new MyControlDelegate.DisplayHandler(() =>
                    {
                        this.dgv_fail.Rows[12].Cells[0].Value = string.Format(AppErrors.MyCheck_PCCrownListChanged_Content, failedCount.ToString());
                        this.AddMessage(AppErrors.MyCheck_PVPCCrownListError.Replace("%d", "推广组：" + grpName + "(" + ModelService.SuperCrownKeywordValue.DeviceTypeStr(device) + ")").Replace("%s", errmsg), ref this.dgv_fail);
                    }));

                }
                if ((pcCrownlists.Count % 100) == 0)
                {
                    MyControlDelegate.MyDelegateEvent(this, delegate()
                    {
                        this.dgv_pass.Rows[12].Cells[0].Value = string.Format(AppErrors.MyCheck_PCCrownListChanged_Content, pcCrownlists.Count.ToString());
                    });


                }
                //不可能出现n/0错误，如果有的话，程序应该停止检查
                _backWorker.ReportProgress((++i * 100 / l.Count));
            }
            failedPCCrownListCount = failedCount;
            MyControlDelegate.MyDelegateEvent(this, delegate()
            {
                this.dgv_pass.Rows[12].Cells[0].Value = string.Format(AppErrors.MyCheck_PCCrownListChanged_Content, pcCrownlists.Count.ToString());
            });
            MyLog.Bll.Print.Debug("END Validate");

            return pcCrownlists;
        }

        /// <summary>
        /// Returns the fetched PC shadow crown lists as passed and appends their count to row 12.
        /// </summary>
        private List<MCrownList> GetValidateShadowPCCrownLists(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            List<RENNOTIA.Model.MCrownList> shadowCrownCommonKeyPass = BCrownList.GetUploadPCShadowCrownLists(this.aDbKey, this._plans, failedPlan, failedGroup);
            this.dgv_pass.Rows[12].Cells[0].Value += string.Format(AppErrors.MyCheck_ShadowChanged_Content, shadowCrownCommonKeyPass.Count);
            return shadowCrownCommonKeyPass;
        }

        /// <summary>
        /// Mobile crown lists use CrownListValue for the model check and likewise have no upload
        /// check. Counts go to row 13, the last summary row.
        /// </summary>
        private List<MCrownList> GetValidateMobileCrownLists(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            int i = 0;

            List<RENNOTIA.Model.MCrownList> mobileCrownLists = new List<MCrownList>();
            int failedCount = 0;
            MyLog.Bll.Print.Debug("Begin GetValidateMobileCrownLists");
            List<RENNOTIA.Model.MCrownList> l = BCrownList.GetUploadMobileCrownLists(this.aDbKey, planSelected, failedPlan, failedGroup);
            MyLog.Bll.Print.Debug("END GetValidateMobileCrownLists");
            Dictionary<string, string> t = new Dictionary<string, string>();
            foreach (var item in l)
            {
                if (this.IsUserCancel)
                {
                    break;
                }

                string errmsg = string.Empty;
                var errorCode = ModelService.CrownListValue.Validate(item, BAccount.CurrentAccount.domains);

                if (item.Tag == OnlineType.LocalOnly || (errorCode == ErrorCode.成功))
                {
                 
                     mobileCrownLists.Add(item);

                    
                }
                else
                {
                    if (string.IsNullOrEmpty(errmsg))
                    {
                        errmsg = ModelService.ErrorCodeMessage.GetMessage(errorCode);
                    }
                    failedCount++;

                    //BUG8542 界面存在小流程冲突，故修改文字提示
                    string groupuuid = string.Copy(item.Groupuuid);
                    string grpName = "";
                    int device = item.DeviceType;
                    if (t.ContainsKey(groupuuid))
                    {
                        grpName = t[groupuuid];
                    }
                    else
                    {
                        MGroup g = BGroup.GetGroupByID(this.aDbKey, groupuuid);
                        grpName = g.GroupName;
                        t.Add(groupuuid, grpName);
                    }
                    dgv_fail.BeginInvoke(new MyControlDelegate.DisplayHandler(() =>
                    {
                        this.dgv_fail.Rows[13].Cells[0].Value = string.Format(AppErrors.MyCheck_MobileCrownListChanged_Content, failedCount.ToString());
                        this.AddMessage(AppErrors.MyCheck_PVMobileCrownListError.Replace("%d", "推广组：" + grpName + "(" + ModelService.SuperCrownKeywordValue.DeviceTypeStr(device) + ")").Replace("%s", errmsg), ref this.dgv_fail);
                    }));

                }
                if ((mobileCrownLists.Count % 100) == 0)
                {
                    MyControlDelegate.MyDelegateEvent(this, delegate()
                    {
                        this.dgv_pass.Rows[13].Cells[0].Value = string.Format(AppErrors.MyCheck_MobileCrownListChanged_Content, mobileCrownLists.Count.ToString());
                    });


                }
                //不可能出现n/0错误，如果有的话，程序应该停止检查
                _backWorker.ReportProgress((++i * 100 / l.Count));
            }
            failedMobileCrownListCount = failedCount;
            MyControlDelegate.MyDelegateEvent(this, delegate()
            {
                this.dgv_pass.Rows[13].Cells[0].Value = string.Format(AppErrors.MyCheck_MobileCrownListChanged_Content, mobileCrownLists.Count.ToString());
            });
            MyLog.Bll.Print.Debug("END Validate");

            return mobileCrownLists;
        }

        /// <summary>
        /// Returns the fetched mobile shadow crown lists as passed and appends their count to row
        /// 13.
        /// </summary>
        private List<MCrownList> GetValidateShadowMobileCrownLists(List<RENNOTIA.Model.MPlan> planSelected, List<string> failedPlan, List<string> failedGroup)
        {
            List<RENNOTIA.Model.MCrownList> shadowCrownCommonKeyPass = BCrownList.GetUploadMobileShadowCrownLists(this.aDbKey, this._plans, failedPlan, failedGroup);
            this.dgv_pass.Rows[13].Cells[0].Value += string.Format(AppErrors.MyCheck_ShadowChanged_Content, shadowCrownCommonKeyPass.Count);
            return shadowCrownCommonKeyPass;
        }


        /// <summary>
        /// 获取展示Label
        /// </summary>
        private Label GetSpaceLabel(FlowLayoutPanel flp)
        {
            // Builds a spacer label 5 pixels high and 10 pixels narrower than the given panel.
            // AutoSize is off so that the Height and Width set here are kept.
            Label lb = new Label();
            lb.AutoSize = false;
            lb.Height = 5;
            lb.Width = flp.Width - 10;
            return lb;
        }


        /// <summary>
        /// Appends one row with the message in the grid's single column. The ref parameter is only
        /// read, never reassigned.
        /// </summary>
        private void AddMessage(string message, ref DataGridView dgv)
        {
            dgv.Rows.Add(new object[] { message });
        }      
        #endregion


        /// <summary>
        /// Entering either button runs the shared click handler with that button as sender, so
        /// hovering behaves like a click.
        /// </summary>
        private void tabControl1_MouseEnter(object sender, EventArgs e)
        {
            this.tabControlButton1_Click(sender, e);
        }
        private void tabControl2_MouseEnter(object sender, EventArgs e)
        {
            this.tabControlButton1_Click(sender, e);
        }

        /// <summary>
        /// Parameterless delegate type used to wrap lambdas for Control.Invoke, which needs a
        /// concrete delegate type rather than a bare lambda.
        /// </summary>
        private delegate void ShowItemCountHandler();

       
    }
}
