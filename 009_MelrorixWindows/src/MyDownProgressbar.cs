/*
 * Shows a modal progress dialog while one account's data is downloaded on a worker thread and
 * saved, then reports success or failure. The Load handler refuses to start if BUser already lists
 * the account as downloading; otherwise it registers the account and starts a thread that calls
 * BAccountDown.BeginDownLoadFile with down_AsyncDownCallback as the progress sink. Each callback
 * maps a stage and state to a never-decreasing bar value, a status line and per-type saved counts,
 * and ends in DownOver or FailOver. The static BAccountDown.StartCancel flag, the isCancel and
 * isFailOver fields and the BUser downloading registry tie start, cancel, failure and closing
 * together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.Language;
using RENNOTIA.Bll;
using System.Threading;
using RENNOTIA.Model;
using Melrorix.Windows.MyClass;
using RENNOTIA.Log;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Common;
using RENNOTIA.Model.Common;
using DataDownLoadType = RENNOTIA.API.Melrorix.DataDownLoadType;

namespace Melrorix.Windows
{
    /// <summary>
    /// Dialog form whose lifetime matches one download run: construct it with the user and options,
    /// show it, and the Load handler starts the work. DialogResult stays Cancel unless DownOver
    /// switches it to OK.
    /// </summary>
    public class MyDownProgressbar : MyDialogForm
    {
        #region 属性

        /// <summary>
        /// Raised only from DownOver, on the UI thread, after the user dismisses the success
        /// message; UpdateUser carries the record re-read by Useruuid and saved with Use set, not
        /// the cached aModelUser.
        /// </summary>
        public event EventHandler<RENNOTIA.Model.Common.MyAccountDownloadArgs> DownCompleteEvent;

        private delegate void ShowUploadInfoHandler();

        /// <summary>
        /// Raised by butto_Account_Click with empty EventArgs, and only when at least one handler
        /// is attached.
        /// </summary>
        public event EventHandler OpenOtherAccountEvent;
        private Label label_Plan;
        private Label label_Group;
        private Label label_Keyword;
        private Label label_Idea;
        private Label label_MobileCrownCommonkeyword;
        private MyProgressBar progressBar;
        /// <summary>
        /// Taken from the constructor argument rather than the looked-up user; FormClosed uses it
        /// to find the user again when removing the account from the downloading registry.
        /// </summary>
        private long iAccountID;
        private string iAccountName;
        private Panel panel_Labels;

        /// <summary>
        /// Must be non-null, because ThreadStart calls ToArray on it before handing the ids to
        /// BeginDownLoadFile; an empty list is passed through as an empty array.
        /// </summary>
        private List<long> PlanIds;
        /// <summary>
        /// Holds whatever BUser.LoginUserDicsGet returns for the constructor argument, so the
        /// registry add, check and remove calls and the auth header all use that instance.
        /// </summary>
        private MUser aModelUser;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label_state_info;
        private Label label_state;
        /// <summary>
        /// Static, so every instance shares one value; each constructor resets it to 0. Each refuse
        /// state in the GetFileStatus stage adds 3, which is then added to that stage's progress
        /// value so repeated polling moves the bar.
        /// </summary>
        private static int  getFileStatusTimes =0;
        private Label label_SuperCrownidea;
        private FlowLayoutPanel flowLayoutPanel2;
        private Label label_MobileSuperCrownidea;
        private FlowLayoutPanel flowLayoutPanel3;
        private Label label1;
        private Label label2;
        private FlowLayoutPanel flowLayoutPanel4;
        private Label label_Supercrownkeyword;
        private Label label_MobileSupercrownkeyword;
        private FlowLayoutPanel flowLayoutPanel5;
        private Label label5;
        private Label label6;

        private FlowLayoutPanel flowLayoutPanel6;
        private Label lbPcCrownComomkey;
        private Label lbMbCrownCommonkey;
        private FlowLayoutPanel flowLayoutPanel7;
        private Label lbMbCrownList;
        private Label lbPcCrownList;
        private FlowLayoutPanel flowLayoutPanel8;
        private Label label_ExtraIdea;
        private Label label_MbExtraIdea;
        private FlowLayoutPanel flowLayoutPanel9;
        private Label label7;
        private Label label8;
        /// <summary>
        /// Passed straight through to BeginDownLoadFile as its delete flag; the form itself does
        /// nothing else with it.
        /// </summary>
        public bool IsDeleteAccount ;
        /// <summary>
        /// When true, MyDownProgressbar_FormClosing skips its registry removal. DownOver sets it
        /// because it has already removed the account, and FormClosed sets it when the worker
        /// thread is absent or not in the Running state.
        /// </summary>
        private bool isCancel ;//用来判断是不是要取消下载操作
        /// <summary>
        /// Reset to false in the Load handler; FailOver sets it before showing its warning, so
        /// later fail callbacks of the same run show nothing more.
        /// </summary>
        private bool isFailOver = false;//下载失败后，不再跳转出错误框

        /// <summary>
        /// Its IsReportDown flag decides two things: whether the constructor keeps the date range
        /// and whether ThreadStart subscribes to CompleteCallBackEvent.
        /// </summary>
        private DataDownLoadType dataDownLoadType = new DataDownLoadType();
        public DataDownLoadType DataDownLoadType
        {
            get { return dataDownLoadType; }
            set { dataDownLoadType = value; }
        }

        /// <summary>
        /// Starts as an empty pair and is replaced only for report downloads; its begin and end
        /// dates feed the ReportBack dialog and the tab bar update in down_CompleteCallBackEvent.
        /// </summary>
        private DateTimePair dtRange = new DateTimePair();

        #endregion

        /// <summary>
        /// A null user throws before InitializeComponent runs, so no controls exist in that case.
        /// Note that the header text and iAccountID/iAccountName come from the argument, while
        /// aModelUser is replaced by the registry lookup result.
        /// </summary>
        public MyDownProgressbar(MUser aModelUser, List<long> planids, bool isDeleteAll,DataDownLoadType dType,DateTimePair dtRange)
        {
            this.Icon = Melrorix.Windows.Properties.Resources.melrorix_ico;
            if (aModelUser == null)
            {
                throw new Exception("对不起用户不能为空");
            }
            InitializeComponent();

            // The lookup result, not the argument, becomes the form's user; every later BUser
            // registry call and the auth header built in ThreadStart use this instance.
            this.aModelUser = BUser.LoginUserDicsGet(aModelUser);
            iAccountID = aModelUser.AccountID;
            iAccountName = aModelUser.Name;
            PlanIds = planids;
            // Defaults the result to Cancel so any close other than a successful download reports
            // Cancel to the caller; DownOver sets OK.
            base.DialogResult = DialogResult.Cancel;
            base.HeaderText = "当前下载账户:" + aModelUser.Name;
            IsDeleteAccount = isDeleteAll;
            dataDownLoadType = dType;
            // Clears the static stage offset left over from any earlier dialog, so the file-status
            // progress starts from the raw stage value.
            getFileStatusTimes = 0;
            // For other download types dtRange keeps its empty default and the report dialog is
            // never opened, since the completion event is not subscribed.
            if (dType.IsReportDown)
            {
                this.dtRange = dtRange;
            }
        }

        public MelrorixEnum.DataDown DownType { get; set; }

        #region 窗体属性注入

        /// <summary>
        /// Builds the count panel and progress bar and wires Load, FormClosing and FormClosed.
        /// Controls docked to Top stack from the last-added one down: the state row at y 0, then
        /// plan, group, idea and keyword labels at 25 to 97, then the four PC/mobile rows at 121,
        /// 145, 169 and 193. The two crown-list labels are not docked and sit at a fixed y of 220
        /// beneath them. Each mobile label sits directly after its PC label in the same flow row,
        /// which is why its text begins with a comma.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Plan = new System.Windows.Forms.Label();
            this.label_Group = new System.Windows.Forms.Label();
            this.label_Keyword = new System.Windows.Forms.Label();
            this.label_Idea = new System.Windows.Forms.Label();
            this.progressBar = new Melrorix.MyControl.MyProgressBar();
            this.panel_Labels = new System.Windows.Forms.Panel();
            this.lbPcCrownList = new System.Windows.Forms.Label();
            this.lbMbCrownList = new System.Windows.Forms.Label();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.lbPcCrownComomkey = new System.Windows.Forms.Label();
            this.lbMbCrownCommonkey = new System.Windows.Forms.Label();
            this.flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.label_Supercrownkeyword = new System.Windows.Forms.Label();
            this.label_MobileSupercrownkeyword = new System.Windows.Forms.Label();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label_SuperCrownidea = new System.Windows.Forms.Label();
            this.label_MobileSuperCrownidea = new System.Windows.Forms.Label();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label_state_info = new System.Windows.Forms.Label();
            this.label_state = new System.Windows.Forms.Label();
            this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            this.label_ExtraIdea = new System.Windows.Forms.Label();
            this.label_MbExtraIdea = new System.Windows.Forms.Label();
            this.flowLayoutPanel9 = new System.Windows.Forms.FlowLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel_Labels.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel8.SuspendLayout();
            this.flowLayoutPanel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Plan
            // 
            this.label_Plan.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Plan.Location = new System.Drawing.Point(0, 25);
            this.label_Plan.Name = "label_Plan";
            this.label_Plan.Size = new System.Drawing.Size(486, 24);
            this.label_Plan.TabIndex = 1;
            this.label_Plan.Text = "已下载的推广计划:0";
            this.label_Plan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Group
            // 
            this.label_Group.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Group.Location = new System.Drawing.Point(0, 49);
            this.label_Group.Name = "label_Group";
            this.label_Group.Size = new System.Drawing.Size(486, 24);
            this.label_Group.TabIndex = 2;
            this.label_Group.Text = "已下载的推广组:0";
            this.label_Group.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Keyword
            // 
            this.label_Keyword.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Keyword.Location = new System.Drawing.Point(0, 97);
            this.label_Keyword.Name = "label_Keyword";
            this.label_Keyword.Size = new System.Drawing.Size(486, 24);
            this.label_Keyword.TabIndex = 4;
            this.label_Keyword.Text = "已下载的关键词:0";
            this.label_Keyword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Idea
            // 
            this.label_Idea.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Idea.Location = new System.Drawing.Point(0, 73);
            this.label_Idea.Name = "label_Idea";
            this.label_Idea.Size = new System.Drawing.Size(486, 24);
            this.label_Idea.TabIndex = 3;
            this.label_Idea.Text = "已下载的创意:0";
            this.label_Idea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold);
            this.progressBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(120)))), ((int)(((byte)(172)))));
            this.progressBar.Location = new System.Drawing.Point(11, 287);
            this.progressBar.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar.MarqueeAnimationSpeed = 50;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(480, 25);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 5;
            this.progressBar.Text = "0%";
            // 
            // panel_Labels
            // 
            this.panel_Labels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.panel_Labels.Controls.Add(this.lbPcCrownList);
            this.panel_Labels.Controls.Add(this.lbMbCrownList);
            this.panel_Labels.Controls.Add(this.flowLayoutPanel6);
            this.panel_Labels.Controls.Add(this.flowLayoutPanel4);
            this.panel_Labels.Controls.Add(this.flowLayoutPanel2);
            this.panel_Labels.Controls.Add(this.flowLayoutPanel8);
            this.panel_Labels.Controls.Add(this.label_Keyword);
            this.panel_Labels.Controls.Add(this.label_Idea);
            this.panel_Labels.Controls.Add(this.label_Group);
            this.panel_Labels.Controls.Add(this.label_Plan);
            this.panel_Labels.Controls.Add(this.flowLayoutPanel1);
            this.panel_Labels.Location = new System.Drawing.Point(8, 45);
            this.panel_Labels.Name = "panel_Labels";
            this.panel_Labels.Size = new System.Drawing.Size(486, 239);
            this.panel_Labels.TabIndex = 4;
            // 
            // lbPcCrownList
            // 
            this.lbPcCrownList.AutoSize = true;
            this.lbPcCrownList.Location = new System.Drawing.Point(1, 220);
            this.lbPcCrownList.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lbPcCrownList.Name = "lbPcCrownList";
            this.lbPcCrownList.Size = new System.Drawing.Size(155, 12);
            this.lbPcCrownList.TabIndex = 13;
            this.lbPcCrownList.Text = "已下载的皇冠列表：计算机0";
            this.lbPcCrownList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMbCrownList
            // 
            this.lbMbCrownList.AutoSize = true;
            this.lbMbCrownList.Location = new System.Drawing.Point(161, 220);
            this.lbMbCrownList.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lbMbCrownList.Name = "lbMbCrownList";
            this.lbMbCrownList.Size = new System.Drawing.Size(41, 12);
            this.lbMbCrownList.TabIndex = 12;
            this.lbMbCrownList.Text = ",移动0";
            this.lbMbCrownList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.Controls.Add(this.lbPcCrownComomkey);
            this.flowLayoutPanel6.Controls.Add(this.lbMbCrownCommonkey);
            this.flowLayoutPanel6.Controls.Add(this.flowLayoutPanel7);
            this.flowLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel6.Location = new System.Drawing.Point(0, 169);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.Size = new System.Drawing.Size(486, 24);
            this.flowLayoutPanel6.TabIndex = 11;
            // 
            // lbPcCrownComomkey
            // 
            this.lbPcCrownComomkey.AutoSize = true;
            this.lbPcCrownComomkey.Location = new System.Drawing.Point(0, 3);
            this.lbPcCrownComomkey.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lbPcCrownComomkey.Name = "lbPcCrownComomkey";
            this.lbPcCrownComomkey.Size = new System.Drawing.Size(161, 12);
            this.lbPcCrownComomkey.TabIndex = 8;
            this.lbPcCrownComomkey.Text = "已下载的皇冠通用词:计算机0";
            this.lbPcCrownComomkey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMbCrownCommonkey
            // 
            this.lbMbCrownCommonkey.AutoSize = true;
            this.lbMbCrownCommonkey.Location = new System.Drawing.Point(161, 3);
            this.lbMbCrownCommonkey.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lbMbCrownCommonkey.Name = "lbMbCrownCommonkey";
            this.lbMbCrownCommonkey.Size = new System.Drawing.Size(41, 12);
            this.lbMbCrownCommonkey.TabIndex = 9;
            this.lbMbCrownCommonkey.Text = ",移动0";
            this.lbMbCrownCommonkey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel7
            // 
            this.flowLayoutPanel7.Location = new System.Drawing.Point(3, 21);
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.Size = new System.Drawing.Size(336, 24);
            this.flowLayoutPanel7.TabIndex = 10;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.label_Supercrownkeyword);
            this.flowLayoutPanel4.Controls.Add(this.label_MobileSupercrownkeyword);
            this.flowLayoutPanel4.Controls.Add(this.flowLayoutPanel5);
            this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel4.Location = new System.Drawing.Point(0, 145);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(486, 24);
            this.flowLayoutPanel4.TabIndex = 10;
            // 
            // label_Supercrownkeyword
            // 
            this.label_Supercrownkeyword.AutoSize = true;
            this.label_Supercrownkeyword.Location = new System.Drawing.Point(0, 3);
            this.label_Supercrownkeyword.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label_Supercrownkeyword.Name = "label_Supercrownkeyword";
            this.label_Supercrownkeyword.Size = new System.Drawing.Size(185, 12);
            this.label_Supercrownkeyword.TabIndex = 8;
            this.label_Supercrownkeyword.Text = "已下载的超级皇冠关键词:计算机0";
            this.label_Supercrownkeyword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_MobileSupercrownkeyword
            // 
            this.label_MobileSupercrownkeyword.AutoSize = true;
            this.label_MobileSupercrownkeyword.Location = new System.Drawing.Point(185, 3);
            this.label_MobileSupercrownkeyword.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label_MobileSupercrownkeyword.Name = "label_MobileSupercrownkeyword";
            this.label_MobileSupercrownkeyword.Size = new System.Drawing.Size(41, 12);
            this.label_MobileSupercrownkeyword.TabIndex = 9;
            this.label_MobileSupercrownkeyword.Text = ",移动0";
            this.label_MobileSupercrownkeyword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.label5);
            this.flowLayoutPanel5.Controls.Add(this.label6);
            this.flowLayoutPanel5.Location = new System.Drawing.Point(3, 21);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(336, 24);
            this.flowLayoutPanel5.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0, 3);
            this.label5.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(173, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "已下载的超级皇冠创意:计算机0";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(173, 3);
            this.label6.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = ",移动0";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.label_SuperCrownidea);
            this.flowLayoutPanel2.Controls.Add(this.label_MobileSuperCrownidea);
            this.flowLayoutPanel2.Controls.Add(this.flowLayoutPanel3);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 121);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(486, 24);
            this.flowLayoutPanel2.TabIndex = 9;
            // 
            // label_SuperCrownidea
            // 
            this.label_SuperCrownidea.AutoSize = true;
            this.label_SuperCrownidea.Location = new System.Drawing.Point(0, 3);
            this.label_SuperCrownidea.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label_SuperCrownidea.Name = "label_SuperCrownidea";
            this.label_SuperCrownidea.Size = new System.Drawing.Size(173, 12);
            this.label_SuperCrownidea.TabIndex = 8;
            this.label_SuperCrownidea.Text = "已下载的超级皇冠创意:计算机0";
            this.label_SuperCrownidea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_MobileSuperCrownidea
            // 
            this.label_MobileSuperCrownidea.AutoSize = true;
            this.label_MobileSuperCrownidea.Location = new System.Drawing.Point(173, 3);
            this.label_MobileSuperCrownidea.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label_MobileSuperCrownidea.Name = "label_MobileSuperCrownidea";
            this.label_MobileSuperCrownidea.Size = new System.Drawing.Size(41, 12);
            this.label_MobileSuperCrownidea.TabIndex = 9;
            this.label_MobileSuperCrownidea.Text = ",移动0";
            this.label_MobileSuperCrownidea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.label1);
            this.flowLayoutPanel3.Controls.Add(this.label2);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(3, 21);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(336, 24);
            this.flowLayoutPanel3.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(173, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "已下载的超级皇冠创意:计算机0";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(173, 3);
            this.label2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = ",移动0";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label_state_info);
            this.flowLayoutPanel1.Controls.Add(this.label_state);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(486, 25);
            this.flowLayoutPanel1.TabIndex = 7;
            // 
            // label_state_info
            // 
            this.label_state_info.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_state_info.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label_state_info.Location = new System.Drawing.Point(0, 0);
            this.label_state_info.Margin = new System.Windows.Forms.Padding(0);
            this.label_state_info.Name = "label_state_info";
            this.label_state_info.Size = new System.Drawing.Size(103, 25);
            this.label_state_info.TabIndex = 1;
            this.label_state_info.Text = "整账户下载状态:";
            this.label_state_info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_state
            // 
            this.label_state.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_state.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold);
            this.label_state.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(120)))), ((int)(((byte)(172)))));
            this.label_state.Location = new System.Drawing.Point(103, 0);
            this.label_state.Margin = new System.Windows.Forms.Padding(0);
            this.label_state.Name = "label_state";
            this.label_state.Size = new System.Drawing.Size(225, 25);
            this.label_state.TabIndex = 2;
            this.label_state.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.Controls.Add(this.label_ExtraIdea);
            this.flowLayoutPanel8.Controls.Add(this.label_MbExtraIdea);
            this.flowLayoutPanel8.Controls.Add(this.flowLayoutPanel9);
            this.flowLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel8.Location = new System.Drawing.Point(0, 193);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.Size = new System.Drawing.Size(486, 24);
            this.flowLayoutPanel8.TabIndex = 15;
            // 
            // label_ExtraIdea
            // 
            this.label_ExtraIdea.AutoSize = true;
            this.label_ExtraIdea.Location = new System.Drawing.Point(0, 3);
            this.label_ExtraIdea.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label_ExtraIdea.Name = "label_ExtraIdea";
            this.label_ExtraIdea.Size = new System.Drawing.Size(149, 12);
            this.label_ExtraIdea.TabIndex = 8;
            this.label_ExtraIdea.Text = "已下载的皇冠样式:计算机0";
            this.label_ExtraIdea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_MbExtraIdea
            // 
            this.label_MbExtraIdea.AutoSize = true;
            this.label_MbExtraIdea.Location = new System.Drawing.Point(149, 3);
            this.label_MbExtraIdea.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label_MbExtraIdea.Name = "label_MbExtraIdea";
            this.label_MbExtraIdea.Size = new System.Drawing.Size(41, 12);
            this.label_MbExtraIdea.TabIndex = 9;
            this.label_MbExtraIdea.Text = ",移动0";
            this.label_MbExtraIdea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel9
            // 
            this.flowLayoutPanel9.Controls.Add(this.label7);
            this.flowLayoutPanel9.Controls.Add(this.label8);
            this.flowLayoutPanel9.Location = new System.Drawing.Point(3, 21);
            this.flowLayoutPanel9.Name = "flowLayoutPanel9";
            this.flowLayoutPanel9.Size = new System.Drawing.Size(336, 24);
            this.flowLayoutPanel9.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(0, 3);
            this.label7.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(173, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "已下载的超级皇冠创意:计算机0";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(173, 3);
            this.label8.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 9;
            this.label8.Text = ",移动0";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MyDownProgressbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(500, 335);
            this.CloseButton = true;
            this.Controls.Add(this.panel_Labels);
            this.Controls.Add(this.progressBar);
            this.HeaderText = "数据下载进度";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyDownProgressbar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "数据下载进度";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MyDownProgressbar_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyDownProgressbar_FormClosed);
            this.Load += new System.EventHandler(this.MyDownProgressbar_Load);
            this.Controls.SetChildIndex(this.progressBar, 0);
            this.Controls.SetChildIndex(this.panel_Labels, 0);
            this.panel_Labels.ResumeLayout(false);
            this.panel_Labels.PerformLayout();
            this.flowLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel6.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel8.ResumeLayout(false);
            this.flowLayoutPanel8.PerformLayout();
            this.flowLayoutPanel9.ResumeLayout(false);
            this.flowLayoutPanel9.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #region 事件
        /// <summary>
        /// Runs when the dialog is first shown and is the only place the download starts. If the
        /// account is already in the downloading registry, the form hides itself, shows a message
        /// and returns without registering or starting a thread.
        /// </summary>
        private void MyDownProgressbar_Load(object sender, EventArgs e)
        {
            // Checks the shared registry so two dialogs cannot download the same account at once;
            // the registry entry is added just below and removed in DownOver, FormClosing and
            // FormClosed.
            if (RENNOTIA.Bll.BUser.GetDownUserDics(aModelUser))
            {
                this.Hide();
                this.Refresh();
                MyControlDelegate.MyMessageDialogShowDialog(this,AppErrors.System_Title_Pompt,"该账户正在下载,不能重新下载",DialogType.MESSAGE, MessageBoxButtons.OK);
                return;
            }
            // Registering before the thread starts means a second dialog opened during this run
            // already sees the account as busy.
            BUser.DownUserDicsAdd(aModelUser);
            isCancel = false;
            isFailOver = false;
            // The download runs off the UI thread, so every control update in the callbacks goes
            // through MyControlDelegate helpers or Invoke/BeginInvoke.
            aThread = new Thread(ThreadStart);
            aThread.Start();
           
        }

        /// <summary>
        /// Read by FailOver, button_Cancel_Click and MyDownProgressbar_FormClosed to abort or to
        /// judge whether work is still running.
        /// </summary>
        private Thread aThread;
        /// <summary>
        /// Set to 1 when the worker begins and back to 0 when a complete state or the
        /// DownLoad_complete stage arrives.
        /// </summary>
        private int _startDown = 0;
        /// <summary>
        /// Worker-thread body: clears the shared StartCancel flag, which FailOver and
        /// button_Cancel_Click set to 1, then starts the download with the progress callback
        /// attached.
        /// </summary>
        private void ThreadStart()
        {
            _startDown = 1;
            BAccountDown.StartCancel = 0;
            BAccountDown aBLLAccount = new BAccountDown();
            // Subscribed before BeginDownLoadFile is called so the earliest stage callbacks
            // already reach this form.
            aBLLAccount.AsyncDownCallback += new AsyncDownCallbackMethod(down_AsyncDownCallback);
            // The data key is the account id as a string; plan ids, the delete flag, the user's
            // uuid and company and the download type are passed through unchanged.
            aBLLAccount.BeginDownLoadFile(new RENNOTIA.API.Melrorix.MyAuthHeader(aModelUser), new DBKey
            {
                Type = DBType.Accountid,
                Key = aModelUser.AccountID.ToString()
            }
            , PlanIds.ToArray(), IsDeleteAccount, aModelUser.Useruuid, aModelUser.Company, dataDownLoadType);
            // Subscribed only after BeginDownLoadFile returns, and only for report downloads, so
            // the report dialog opens for those runs alone.
            if (dataDownLoadType.IsReportDown)
            {
                aBLLAccount.CompleteCallBackEvent += new EventHandler(down_CompleteCallBackEvent);
            }
            AsyncDownEventArgs result = new AsyncDownEventArgs();
        }

        /// <summary>
        /// Marshals to the UI thread with BeginInvoke and opens a ReportBack statistics dialog for
        /// the computer device over dtRange. It uses the current logged-in user from
        /// BUser.CurrentUser, not this form's user. Only an OK result updates the tab bar's
        /// computer report dates to the same range.
        /// </summary>
        void down_CompleteCallBackEvent(object sender, EventArgs e)
        {
            BeginInvoke(new MyControlDelegate.DisplayHandler(delegate()
            {
                ReportBack reportBack = new ReportBack(BUser.LoginUserDicsGet(BUser.CurrentUser),
            ReportBack.Operate.Statistics,
             dtRange.BeginDate,
            dtRange.EndDate,
            MelrorixEnum.ReportDevice.Computer, null, null);
                if (reportBack.ShowDialog(this) == DialogResult.OK)
                {
                    MyApplication.C_TabBar.UpdateTabReportDate(MelrorixEnum.ReportDevice.Computer, dtRange.BeginDate,
                                      dtRange.EndDate);
                }
            }));
        }

        /// <summary>
        /// Central progress sink, called for each stage and state of the download. In order: a
        /// complete state closes the form, then the bar is advanced from the stage value, then the
        /// switch sets status text and counts or calls FailOver, and finally DownLoad_complete
        /// settles the run through DownOver or FailOver.
        /// </summary>
        private void down_AsyncDownCallback(MyResHeader aMyResHeader, AsyncDownEventArgs aResult)
        {

            // Invoke blocks the calling thread until Close has run on the UI thread; execution
            // then continues through the rest of this method with the same arguments.
            if (aResult.State == EnumState.complete)
            {
                _startDown = 0;
                BAccountDown.StartCancel = 0;
                MyDelegate aFromMethodDelegate = delegate()
                {
                    Close(); 
                };
                Invoke(aFromMethodDelegate);
            }
            // The bar position comes from the stage enum's integer value, so stages advance the
            // bar in their declared order.
            int progress = (int)aResult.ProgressType;
            // During file-status polling the shared offset is added, then capped: any sum of 5 or
            // more (progress - 1 >= 4) is replaced by 3. For example, a stage value of 2 plus one
            // refuse offset of 3 gives 5, which becomes 3.
            if (aResult.ProgressType == EnumProgressType.GetFileStatus)
            {
                progress += getFileStatusTimes;
                if (progress - 1 >= 4)
                    progress = 3;
            }

            // The stage value is scaled against a fixed total of 41; Download_Progress_Callback
            // turns that into a bar value that never goes down.
            Download_Progress_Callback(progress, 41);

            // Per-stage handling. Download and parse stages show a status line and call FailOver
            // on fail; insert stages also update the saved-count labels from the refuse state's
            // data. States not listed in a stage fall to default and do nothing.
            switch (aResult.ProgressType)
            {
                // Login shows no status text; only a fail state matters here, and it ends the run
                // through FailOver.
                case EnumProgressType.Login:
                    {
                        if (aResult.State == EnumState.fail)
                        {
                            FailOver();
                        }
                    }
                    break;
                // This stage is treated as failure whatever its state: the message is shown and
                // FailOver runs every time.
                case EnumProgressType.Network_Connectivity:
                    {
                        Download_State_Callback("网络连接异常");
                        FailOver();
                    }
                    break;
                case EnumProgressType.GetKey:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                Download_State_Callback("请求下载");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("请求下载失败");
                                FailOver();
                                break;
                            case EnumState.success:
                                Download_State_Callback("请求下载成功");
                                break;
                            // A refuse state during the key request changes nothing on screen.
                            case EnumState.refuse:
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.GetFileStatus:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                Download_State_Callback("文件生成中");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("文件生成失败");
                                FailOver();
                                break;
                            case EnumState.success:
                                Download_State_Callback("文件生成成功");
                                break;
                            // Refuse shows the same text as onGoing but also raises the shared
                            // offset by 3, so each repeat pushes the next file-status progress
                            // value higher until the cap applies.
                            case EnumState.refuse:
                                Download_State_Callback("文件生成中");//queuing
                                getFileStatusTimes = getFileStatusTimes + 3;
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.GetFile:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                Download_State_Callback("获取文件");
                                break;
                            case EnumState.success:
                                Download_State_Callback("获取文件成功");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("获取文件失败");
                                FailOver();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                // Success and refuse both expect a boxed long byte count in Data;
                // MyTools.GetFileSizeStr formats it for the status line. Any other Data type
                // throws on the cast.
                case EnumProgressType.DownLoad_File:
                    {
                        long intProgress = 0;
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                Download_State_Callback("下载文件");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("下载文件失败");
                                FailOver();
                                break;
                            case EnumState.success:
                                intProgress = (long)aResult.Data;
                                Download_State_Callback("下载成功 " + MyTools.GetFileSizeStr(intProgress));
                                break;
                            case EnumState.refuse:
                                intProgress = (long)aResult.Data;
                                Download_State_Callback("下载中 " + MyTools.GetFileSizeStr(intProgress));
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                // onGoing and refuse share one message here, as they do in the next stage.
                case EnumProgressType.Decompressed:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                            case EnumState.refuse:
                                Download_State_Callback("解压中");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("解压失败");
                                FailOver();
                                break;
                            case EnumState.success:
                                Download_State_Callback("解压成功");
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.GetDecompressedFileName:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                            case EnumState.refuse:
                                Download_State_Callback("获取解压文件");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("获取解压文件失败");
                                FailOver();
                                break;
                            case EnumState.success:
                                Download_State_Callback("获取解压文件成功");
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                // For every parse stage onGoing, success and refuse show the same text; only fail
                // changes the message and calls FailOver.
                case EnumProgressType.ParseAccount:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                            case EnumState.success:
                            case EnumState.refuse:
                                Download_State_Callback("解析账号数据");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("解析账号数据异常");
                                FailOver();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.ParsePlan:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                            case EnumState.success:
                            case EnumState.refuse:
                                Download_State_Callback("解析推广计划数据");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("解析推广计划数据失败");
                                FailOver();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.ParseGroup:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                            case EnumState.success:
                            case EnumState.refuse:
                                Download_State_Callback("解析推广组数据");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("解析推广组数据失败");
                                FailOver();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.ParseIdea:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                            case EnumState.success:
                            case EnumState.refuse:
                                Download_State_Callback("解析创意数据");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("解析创意数据失败");
                                FailOver();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.ParseExtraidea:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                            case EnumState.success:
                            case EnumState.refuse:
                                Download_State_Callback("解析皇冠样式数据");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("解析皇冠样式数据失败");
                                FailOver();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.ParseSuperCrownidea:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                            case EnumState.success:
                            case EnumState.refuse:
                                Download_State_Callback("解析计算机超级皇冠创意数据");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("解析计算机超级皇冠创意数据失败");
                                FailOver();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.ParseMobileSuperCrownidea:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                            case EnumState.success:
                            case EnumState.refuse:
                                Download_State_Callback("解析移动超级皇冠创意数据");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("解析移动超级皇冠创意数据失败");
                                FailOver();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.ParseSuperCrownkeyword:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                            case EnumState.success:
                            case EnumState.refuse:
                                Download_State_Callback("解析计算机超级皇冠关键词数据");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("解析计算机超级皇冠关键词数据失败");
                                FailOver();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.ParseMobileSuperCrownkeyword:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                            case EnumState.success:
                            case EnumState.refuse:
                                Download_State_Callback("解析移动超级皇冠关键词数据");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("解析移动超级皇冠关键词数据失败");
                                FailOver();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.ParseMobileCrownCommonkeyword:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                            case EnumState.success:
                            case EnumState.refuse:
                                Download_State_Callback("解析移动皇冠通用词数据");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("解析移动皇冠通用词数据失败");
                                FailOver();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                // Despite the combined stage name, this stage's text refers to the mobile crown
                // list.
                case EnumProgressType.ParsePcMobileCrownList:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                            case EnumState.success:
                            case EnumState.refuse:
                                Download_State_Callback("解析移动皇冠列表数据");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("解析移动皇冠列表数据失败");
                                FailOver();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.ParsePcCrownList:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                            case EnumState.success:
                            case EnumState.refuse:
                                Download_State_Callback("解析计算机皇冠列表数据");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("解析计算机皇冠列表数据失败");
                                FailOver();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.ParseKeyword:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                            case EnumState.success:
                            case EnumState.refuse:
                                Download_State_Callback("解析关键词数据");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("解析关键词数据失败");
                                FailOver();
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.DeleteOldData:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                Download_State_Callback("删除历史数据");
                                break;
                            case EnumState.fail:
                                Download_State_Callback("删除历史数据失败");
                                FailOver();
                                break;
                            case EnumState.success:
                                Download_State_Callback("删除历史数据成功");
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                // For insert stages onGoing writes label_state directly, refuse carries a
                // MyAsyncCallbackModel whose CurrentNumber updates the matching count label, and
                // complete does nothing. A fail calls FailOver without changing the status text,
                // so the last message stays visible.
                case EnumProgressType.PlanInsert:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                MyControlDelegate.Control_Text(label_state, "保存计划");
                                break;
                            case EnumState.fail:
                                FailOver();
                                break;
                            case EnumState.refuse:
                                // Data must be a MyAsyncCallbackModel here or the cast throws;
                                // only CurrentNumber reaches the label even though Totality is
                                // passed along.
                                MyAsyncCallbackModel planCall = (MyAsyncCallbackModel)aResult.Data;
                                Plan_Insert_Callback(planCall.CurrentNumber, planCall.Totality);
                                break;
                            case EnumState.complete:
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.GroupInsert:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                MyControlDelegate.Control_Text(label_state, "保存推广组");
                                break;
                            case EnumState.fail:
                                FailOver();
                                break;
                            case EnumState.refuse:
                                MyAsyncCallbackModel planCall = (MyAsyncCallbackModel)aResult.Data;
                                Group_Insert_Callback(planCall.CurrentNumber, planCall.Totality);
                                break;
                            case EnumState.complete:
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.IdeaInsert:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                MyControlDelegate.Control_Text(label_state, "保存创意");
                                break;
                            case EnumState.fail:
                                FailOver();
                                break;
                            case EnumState.refuse:
                                MyAsyncCallbackModel planCall = (MyAsyncCallbackModel)aResult.Data;
                                Idea_Insert_Callback(planCall.CurrentNumber, planCall.Totality);
                                break;
                            case EnumState.complete:
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                // PC and mobile pairs share one flow row: this stage fills the first label and the
                // next stage fills the comma-prefixed label beside it.
                case EnumProgressType.ExtraIdeaInsert:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                MyControlDelegate.Control_Text(label_state, "保存附加创意");
                                break;
                            case EnumState.fail:
                                FailOver();
                                break;
                            case EnumState.refuse:
                                MyAsyncCallbackModel planCall = (MyAsyncCallbackModel)aResult.Data;
                                ExtraIdea_Insert_Callback(planCall.CurrentNumber, planCall.Totality);
                                break;
                            case EnumState.complete:
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.MobileExtraIdeaInsert:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                MyControlDelegate.Control_Text(label_state, "保存移动附加创意");
                                break;
                            case EnumState.fail:
                                FailOver();
                                break;
                            case EnumState.refuse:
                                MyAsyncCallbackModel planCall = (MyAsyncCallbackModel)aResult.Data;
                                MobileExtraIdea_Insert_Callback(planCall.CurrentNumber, planCall.Totality);
                                break;
                            case EnumState.complete:
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                // Crown common words follow the same PC/mobile split, writing lbPcCrownComomkey
                // and then, in the next stage, lbMbCrownCommonkey.
                case EnumProgressType.CrownCommonkeyInsert:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                MyControlDelegate.Control_Text(label_state, "保存计算机皇冠通用词");
                                break;
                            case EnumState.fail:
                                FailOver();
                                break;
                            case EnumState.refuse:
                                MyAsyncCallbackModel planCall = (MyAsyncCallbackModel)aResult.Data;
                                CrownCommonkey_Insert_Callback(planCall.CurrentNumber, planCall.Totality);
                                break;
                            case EnumState.complete:
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.MobileCrownCommonkeyInsert:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                MyControlDelegate.Control_Text(label_state, "保存移动皇冠通用词");
                                break;
                            case EnumState.fail:
                                FailOver();
                                break;
                            case EnumState.refuse:
                                MyAsyncCallbackModel planCall = (MyAsyncCallbackModel)aResult.Data;
                                MobileCrownCommonkey_Insert_Callback(planCall.CurrentNumber, planCall.Totality);
                                break;
                            case EnumState.complete:
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                // Super crown ideas and keywords each have a PC stage followed by a mobile stage,
                // each updating its own label in the shared row.
                case EnumProgressType.SuperCrownideaInsert:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                MyControlDelegate.Control_Text(label_state, "保存超级皇冠创意");
                                break;
                            case EnumState.fail:
                                FailOver();
                                break;
                            case EnumState.refuse:
                                MyAsyncCallbackModel planCall = (MyAsyncCallbackModel)aResult.Data;
                                SuperCrownidea_Insert_Callback(planCall.CurrentNumber, planCall.Totality);
                                break;
                            case EnumState.complete:
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.MobileSuperCrownideaInsert:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                MyControlDelegate.Control_Text(label_state, "保存移动超级皇冠创意");
                                break;
                            case EnumState.fail:
                                FailOver();
                                break;
                            case EnumState.refuse:
                                MyAsyncCallbackModel planCall = (MyAsyncCallbackModel)aResult.Data;
                                MobileSuperCrownidea_Insert_Callback(planCall.CurrentNumber, planCall.Totality);
                                break;
                            case EnumState.complete:
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.SupercrownkeywordInsert:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                MyControlDelegate.Control_Text(label_state, "保存超级皇冠关键词");
                                break;
                            case EnumState.fail:
                                FailOver();
                                break;
                            case EnumState.refuse:
                                MyAsyncCallbackModel planCall = (MyAsyncCallbackModel)aResult.Data;
                                SuperCrownkeyword_Insert_Callback(planCall.CurrentNumber, planCall.Totality);
                                break;
                            case EnumState.complete:
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.MobileSupercrownkeywordInsert:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                MyControlDelegate.Control_Text(label_state, "保存移动超级皇冠关键词");
                                break;
                            case EnumState.fail:
                                FailOver();
                                break;
                            case EnumState.refuse:
                                MyAsyncCallbackModel planCall = (MyAsyncCallbackModel)aResult.Data;
                                MobileSuperCrownkeyword_Insert_Callback(planCall.CurrentNumber, planCall.Totality);
                                break;
                            case EnumState.complete:
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                // The mobile crown list updates lbMbCrownList and the PC stage below updates
                // lbPcCrownList; both labels sit at the bottom of the panel.
                case EnumProgressType.MobileCrownListInsert:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                MyControlDelegate.Control_Text(label_state, "保存移动超级皇冠列表");
                                break;
                            case EnumState.fail:
                                FailOver();
                                break;
                            case EnumState.refuse:
                                MyAsyncCallbackModel planCall = (MyAsyncCallbackModel)aResult.Data;
                                MobileCrownList_Insert_Callback(planCall.CurrentNumber, planCall.Totality);
                                break;
                            case EnumState.complete:
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.PcCrownListInsert:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                MyControlDelegate.Control_Text(label_state, "保存计算机超级皇冠列表");
                                break;
                            case EnumState.fail:
                                FailOver();
                                break;
                            case EnumState.refuse:
                                MyAsyncCallbackModel planCall = (MyAsyncCallbackModel)aResult.Data;
                                PcCrownList_Insert_Callback(planCall.CurrentNumber, planCall.Totality);
                                break;
                            case EnumState.complete:
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case EnumProgressType.KeywordInsert:
                    {
                        switch (aResult.State)
                        {
                            case EnumState.onGoing:
                                MyControlDelegate.Control_Text(label_state, "保存关键词");
                                break;
                            case EnumState.fail:
                                FailOver();
                                break;
                            case EnumState.refuse:
                                MyAsyncCallbackModel planCall = (MyAsyncCallbackModel)aResult.Data;
                                Keyword_Insert_Callback(planCall.CurrentNumber, planCall.Totality);
                                break;
                            case EnumState.complete:
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                // Deliberately empty here; completion is handled after the switch so it runs after
                // the progress update above.
                case EnumProgressType.DownLoad_complete:
                default:
                    break;
            }
           
            // Final stage of a run: marks the download as no longer started, then fail goes to
            // FailOver and success to DownOver; onGoing and refuse only clear the flag.
            if (aResult.ProgressType == EnumProgressType.DownLoad_complete)
            {
                _startDown = 0;
                switch (aResult.State)
                {
                    case EnumState.fail:
                        FailOver();
                        break;
                    case EnumState.success:
                        DownOver();
                        break;
                    case EnumState.onGoing:
                    case EnumState.refuse:
                    default:
                        break;
                }
                // These two reloads run for any state of the final stage, whether the run failed
                // or succeeded.
                Melrorix.Windows.MyClass.UpdateConfig.LoadingSmallAccount();
                Melrorix.Windows.MyClass.UpdateConfig.GetAccountStarLevelLimits();
            }

        }
        /// <summary>
        /// Turns a step count into a bar value by integer scaling and keeps the larger of that and
        /// the current value. With a Maximum of 100, step 20 of 41 gives 20 * 100 / 41 = 48. aTotal
        /// must not be 0; the only caller passes 41.
        /// </summary>
        private void Download_Progress_Callback(int aCurrent, int aTotal)
        {
            int per = aCurrent * progressBar.Maximum / aTotal;

            // Keeps the bar from moving backwards: if it already shows 48 and a later stage maps
            // to 7, it stays at 48.
            int thisValue = (progressBar.Value > per ? progressBar.Value : per);
            MyControlDelegate.ProgressBar_Value(progressBar, thisValue);

        }
        /// <summary>
        /// Every stage status message passes through here to label_state by way of
        /// MyControlDelegate.Control_Text, which handles the cross-thread update.
        /// </summary>
        private void Download_State_Callback(string message)
        {
            string temp = message;
            MyControlDelegate.Control_Text(label_state, temp);
        }

        /// <summary>
        /// Count callbacks rebuild their label from a fixed prefix plus the current number; aTotal
        /// is accepted but not displayed, so a label reads, for example, the prefix followed by
        /// 120.
        /// </summary>
        private void Plan_Insert_Callback(int aCurrent, int aTotal)
        {
            string temp = "已下载的推广计划:" + aCurrent;
            MyControlDelegate.Control_Text(label_Plan, temp);
        }
        private void Group_Insert_Callback(int aCurrent, int aTotal)
        {
            string temp = "已下载的推广组:" + aCurrent;

            MyControlDelegate.Control_Text(label_Group, temp);
        }
        private void Keyword_Insert_Callback(int aCurrent, int aTotal)
        {
            string temp = "已下载的关键词:" + aCurrent;

            MyControlDelegate.Control_Text(label_Keyword, temp);
        }
        private void Idea_Insert_Callback(int aCurrent, int aTotal)
        {

            string temp = "已下载的创意:" + aCurrent;

            MyControlDelegate.Control_Text(label_Idea, temp);
        }
        private void ExtraIdea_Insert_Callback(int aCurrent, int aTotal)
        {

            string temp = "已下载的皇冠样式:计算机" + aCurrent;

            MyControlDelegate.Control_Text(label_ExtraIdea, temp);
        }
        /// <summary>
        /// Mobile labels show only a comma-prefixed suffix with the count, since they follow the PC
        /// label in the same row.
        /// </summary>
        private void MobileExtraIdea_Insert_Callback(int aCurrent, int aTotal)
        {

            string temp =  ",移动:" + aCurrent;

            MyControlDelegate.Control_Text(label_MbExtraIdea, temp);
        }
        //皇冠通用词
        private void CrownCommonkey_Insert_Callback(int aCurrent, int aTotal)
        {

            string temp = "已下载的皇冠通用词:计算机" + aCurrent;
            MyControlDelegate.Control_Text(lbPcCrownComomkey, temp);
        }
        private void MobileCrownCommonkey_Insert_Callback(int aCurrent, int aTotal)
        {

            string temp = ",移动" + aCurrent;
            MyControlDelegate.Control_Text(lbMbCrownCommonkey, temp);
        }


        /// <summary>
        /// Super crown idea and keyword callbacks follow the same PC-then-mobile pattern, each
        /// writing its own label.
        /// </summary>
        private void SuperCrownidea_Insert_Callback(int aCurrent, int aTotal)
        {
            string temp = "已下载的超级皇冠创意:计算机" + aCurrent;
            MyControlDelegate.Control_Text(label_SuperCrownidea, temp);
        }
        private void MobileSuperCrownidea_Insert_Callback(int aCurrent, int aTotal)
        {
            string temp = ",移动" + aCurrent;
            MyControlDelegate.Control_Text(label_MobileSuperCrownidea, temp);
        }
        private void SuperCrownkeyword_Insert_Callback(int aCurrent, int aTotal)
        {
            string temp = "已下载的超级皇冠关键词:计算机" + aCurrent;
            MyControlDelegate.Control_Text(label_Supercrownkeyword, temp);
        }
        private void MobileSuperCrownkeyword_Insert_Callback(int aCurrent, int aTotal)
        {
            string temp = ",移动" + aCurrent;
            MyControlDelegate.Control_Text(label_MobileSupercrownkeyword, temp);
        }
        //皇冠列表
        private void PcCrownList_Insert_Callback(int aCurrent, int aTotal)
        {
            string temp = "已下载的皇冠列表:计算机" + aCurrent;
            MyControlDelegate.Control_Text(lbPcCrownList, temp);
        }
        private void MobileCrownList_Insert_Callback(int aCurrent, int aTotal)
        {
            string temp = ",移动" + aCurrent;
            MyControlDelegate.Control_Text(lbMbCrownList, temp);
        }
        #endregion
        /// <summary>
        /// Success path, reached from the final-stage callback. Sets isCancel first so FormClosing
        /// will not remove the registry entry a second time, removes it here, and marks both the
        /// cached user and its stored record as in use. Invoke blocks the calling thread until the
        /// user dismisses the success message and the event handlers return; only then is the
        /// result set to OK.
        /// </summary>
        private void DownOver()
        {
            
            isCancel = true;
            BUser.DownUserDicsRemove(aModelUser);
            aModelUser.Use = MelrorixEnum.UseType.Use;
            // The record is re-read by uuid and saved with the new Use value; this fresh record,
            // not aModelUser, is what DownCompleteEvent passes on.
            MUser update_user = BUser.GetModelByUseruuid(aModelUser.Useruuid);
            update_user.Use = MelrorixEnum.UseType.Use;
            BUser.Update(update_user);

            Invoke(new MyDelegate(delegate
                {

                    // Shown with this form as owner, and the event is raised only after the user
                    // closes it.
                    MyMessageDialog downSuccess = new MyMessageDialog(aModelUser.Name, AppErrors.MyDownProgressbar_DownLoadSuccess_Content, DialogType.SUCCESS, MessageBoxButtons.OK);
                    downSuccess.ShowDialog(this);
                    if (DownCompleteEvent != null)
                    {
                        DownCompleteEvent.Invoke(this,new MyAccountDownloadArgs() {UpdateUser = update_user });
                    }
                }));
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Failure path, shown at most once per run because isFailOver is set before the warning
        /// appears. Only an OK answer sets the shared StartCancel flag, aborts the worker thread
        /// and closes the form; any other answer leaves the dialog open.
        /// </summary>
        private void FailOver()
        {
            if (!isFailOver)
            {
                MyMessageDialog thisMelrorixMessageBox;
                isFailOver = true;
                thisMelrorixMessageBox = new MyMessageDialog("下载失败", "下载失败，请尝试重新下载！", DialogType.WARNING, MessageBoxButtons.OK);
                // Shown without an owner window, unlike the success message in DownOver.
                if (DialogResult.OK == thisMelrorixMessageBox.ShowDialog())
                {
                    BAccountDown.StartCancel = 1;
                    if (aThread != null)
                        aThread.Abort();


                    // BeginInvoke needs a window handle; without one the method returns and the
                    // form is not closed.
                    if (!this.IsHandleCreated)
                        return;
                    this.BeginInvoke((MyDelegate)delegate()
                    {
                        MyTools.FormClose(this);
                    });
                }
            }
        }

        /// <summary>
        /// Runs after FormClosing. A worker thread that is missing or in any state other than
        /// Running marks the run as cancelled; the account is then removed from the registry by
        /// looking the user up from iAccountID, whatever isCancel holds.
        /// </summary>
        private void MyDownProgressbar_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.aThread == null || this.aThread.ThreadState != ThreadState.Running)
            {
                isCancel = true;
            }
            BUser.DownUserDicsRemove(BUser.GetUserByAccountId(iAccountID));
        }

        /// <summary>
        /// Asks for confirmation with the owner form as parent; on OK sets the shared StartCancel
        /// flag, aborts the worker only while its state is Running, and closes the form through
        /// MyTools.FormClose.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            MyMessageDialog thisMelrorixMessageBox = new MyMessageDialog(AppErrors.System_Title_Ask, "取消下载任务将会下载停止，并保留已经成功下载的信息。确定要取消下载吗？", DialogType.QUESTION, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == thisMelrorixMessageBox.ShowDialog(base.Owner))
            {
                BAccountDown.StartCancel = 1;
                if (this.aThread != null)
                {
                    if (this.aThread.ThreadState == ThreadState.Running)
                        this.aThread.Abort();
                }
                MyTools.FormClose(this);
            }
        }

        /// <summary>
        /// Hands the request on to whoever subscribed to OpenOtherAccountEvent; nothing happens
        /// when no handler is attached.
        /// </summary>
        private void butto_Account_Click(object sender, EventArgs e)
        {
            if (OpenOtherAccountEvent != null)
            {
                OpenOtherAccountEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Removes the account from the downloading registry unless isCancel is already true, as
        /// after DownOver. The user is looked up again by aModelUser.AccountID, and FormClosed then
        /// removes the same account once more.
        /// </summary>
        private void MyDownProgressbar_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isCancel)
                return;
            BUser.DownUserDicsRemove(BUser.GetUserByAccountId(aModelUser.AccountID));
        }

        private void label_ExtraIdea_Click(object sender, EventArgs e)
        {

        }
    }
}
