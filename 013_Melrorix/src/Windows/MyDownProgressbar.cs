/*
 * Runs one account's data download behind a progress dialog and reports each stage and saved-row
 * count as it arrives. Load checks the shared downloading-accounts registry in BUser: a busy
 * account only gets a message, and a free one is registered before ThreadStart begins a
 * BAccountDown on a new thread. Every progress event goes to down_AsyncDownCallback, which moves
 * the bar, updates the status and count labels, and on the final stage calls DownOver or FailOver.
 * DownOver marks the user as successfully downloaded, raises DownCompleteEvent and sets
 * DialogResult to OK. FailOver and cancel set BAccountDown.StartCancel and close the form, and the
 * closing handlers take the account out of the registry again.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Melrorix.Windows
{
    /// <summary>
    /// 下载进度界面
    /// </summary>
    public class MyDownProgressbar : MyDialogForm
    {
        /// <summary>
        /// Raised from DownOver inside the UI-thread Invoke, after the success dialog is dismissed,
        /// with the user record that was just saved as Success.
        /// </summary>
        public event EventHandler<MyAccountDownloadArgs> DownCompleteEvent;
        /// <summary>
        /// Raised only by butto_Account_Click, with empty EventArgs; the form does nothing else
        /// when it fires.
        /// </summary>
        public event EventHandler OpenOtherAccountEvent;
        /// <summary>
        /// Set to true by DownOver and by FormClosed when the worker is not running. FormClosing
        /// reads it and skips its registry removal, because DownOver has already removed the
        /// account.
        /// </summary>
        private bool isCancel = false;
        private List<long> PlanIds;
        private Label label_Plan;
        private Label label_Group;
        private Label label_Keyword;
        private Label label_Idea;
        private Label label_ExtraIdea;
        private Label label_MobileCrownCommonkeyword;
        private MyProgressBar progressBar;
        private long iAccountID;
        private string iAcoountName;
        private Panel panel_Labels;
        private MUser aModelUser;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label_state_info;
        private Label label_state;
        /// <summary>
        /// Static, so every instance shares one counter. The constructor resets it to 0, and each
        /// TEXTCGI_START CallBackDone adds 3, so the bar keeps creeping forward while the server
        /// builds the file.
        /// </summary>
        private static int getFileStatusTimes = 0;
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
        private Label label7;
        private Label label8;
        public bool IsDeleteAccount = false;//当前下载是否是删除下载，是的话失败以后不让重试再下载
        //当前下载是否是全部账户下载，true是全部账户下载；就是不管有没有认领，都不带uuid找接口下载账户；false是认领账户下载，带着uuid获取认领账户下载
        private bool _isDownAll = true;

        /// <summary>
        /// Worker thread that runs ThreadStart. FailOver and the cancel button abort it, and
        /// FormClosed checks its ThreadState.
        /// </summary>
        private Thread aThread = null;

        /// <summary>
        /// Set to 1 when ThreadStart begins and back to 0 on cancel or when the ALLDone stage
        /// arrives.
        /// </summary>
        private int _startDown = 0;

        #region 下载相关参数
        /// <summary>
        /// Passed unchanged to BeginDownLoadFile. Its IsReportDown flag also decides whether
        /// dtRange is kept and whether the report callback is subscribed.
        /// </summary>
        private DataDownLoadType dataDownLoadType = new DataDownLoadType();
        public DataDownLoadType DataDownLoadType
        {
            get { return dataDownLoadType; }
            set { dataDownLoadType = value; }
        }

        /// <summary>
        /// Date range for the ReportBack dialog. It is replaced only for report downloads;
        /// otherwise it stays a default-constructed pair.
        /// </summary>
        private DateTimePair dtRange = new DateTimePair();
        #endregion

        /// <summary>
        /// The null check comes before InitializeComponent, so a null user throws before any
        /// controls are built; only the icon has been set by then.
        /// </summary>
        public MyDownProgressbar(MUser aModelUser, List<long> planids, bool isDownAll, DataDownLoadType dType, DateTimePair dtRange)
        {
            this.Icon = Resources.melrorix_ico;
            if (aModelUser == null)
            {
                throw new Exception("对不起用户不能为空");
            }

            InitializeComponent();

            // The working user is the entry that BUser.LoginUserDicsGet returns for the argument,
            // but the account id and name kept below come from the argument itself.
            this.aModelUser = BUser.LoginUserDicsGet(aModelUser);
            this.iAccountID = aModelUser.AccountID;
            this.iAcoountName = aModelUser.Name;
            this.PlanIds = planids;
            // Cancel is the default result, so any close that does not pass through DownOver
            // reports Cancel to the caller.
            this.DialogResult = DialogResult.Cancel;
            this.HeaderText = "当前下载账户:" + aModelUser.Name;

            _isDownAll = isDownAll;

            this.dataDownLoadType = dType;

            // Clears the shared static poll counter so the file-generation progress of a previous
            // download does not carry over into this one.
            getFileStatusTimes = 0;

            // Only report downloads take the caller's range; for other downloads the dtRange
            // parameter is ignored.
            if (dType.IsReportDown)
            {
                this.dtRange = dtRange;
            }
        }

        //
        // 摘要:
        //     下载类型
        public DataDown DownType { get; set; }

        /// <summary>
        /// Designer layout. Inside panel_Labels, controls docked Top stack in reverse order of
        /// Controls.Add, so flowLayoutPanel1, added last, holds the top row at y=0. Below it come
        /// label_Plan at 25, label_Group at 49, label_Idea at 73, label_ExtraIdea at 97 and
        /// label_Keyword at 121, each 24 high, then the flow rows at 145, 169 and 193. The Load,
        /// FormClosing and FormClosed handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Plan = new System.Windows.Forms.Label();
            this.label_Group = new System.Windows.Forms.Label();
            this.label_Keyword = new System.Windows.Forms.Label();
            this.label_Idea = new System.Windows.Forms.Label();
            this.label_ExtraIdea = new System.Windows.Forms.Label();
            this.progressBar = new MyProgressBar();
            this.panel_Labels = new System.Windows.Forms.Panel();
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
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.lbPcCrownComomkey = new System.Windows.Forms.Label();
            this.lbMbCrownCommonkey = new System.Windows.Forms.Label();
            this.flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel_Labels.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.flowLayoutPanel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Plan
            // 
            this.label_Plan.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Plan.Location = new System.Drawing.Point(0, 25);
            this.label_Plan.Name = "label_Plan";
            this.label_Plan.Size = new System.Drawing.Size(336, 24);
            this.label_Plan.TabIndex = 1;
            this.label_Plan.Text = "已下载的推广计划:0";
            this.label_Plan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Group
            // 
            this.label_Group.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Group.Location = new System.Drawing.Point(0, 49);
            this.label_Group.Name = "label_Group";
            this.label_Group.Size = new System.Drawing.Size(336, 24);
            this.label_Group.TabIndex = 2;
            this.label_Group.Text = "已下载的推广组:0";
            this.label_Group.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Keyword
            // 
            this.label_Keyword.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Keyword.Location = new System.Drawing.Point(0, 121);
            this.label_Keyword.Name = "label_Keyword";
            this.label_Keyword.Size = new System.Drawing.Size(336, 24);
            this.label_Keyword.TabIndex = 4;
            this.label_Keyword.Text = "已下载的关键词:0";
            this.label_Keyword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Idea
            // 
            this.label_Idea.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Idea.Location = new System.Drawing.Point(0, 73);
            this.label_Idea.Name = "label_Idea";
            this.label_Idea.Size = new System.Drawing.Size(336, 24);
            this.label_Idea.TabIndex = 3;
            this.label_Idea.Text = "已下载的创意:0";
            this.label_Idea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_ExtraIdea
            // 
            this.label_ExtraIdea.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_ExtraIdea.Location = new System.Drawing.Point(0, 97);
            this.label_ExtraIdea.Name = "label_ExtraIdea";
            this.label_ExtraIdea.Size = new System.Drawing.Size(336, 24);
            this.label_ExtraIdea.TabIndex = 5;
            this.label_ExtraIdea.Text = "已下载的皇冠样式:0";
            this.label_ExtraIdea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold);
            this.progressBar.ForeColor = System.Drawing.Color.FromArgb(50, 120, 172);
            this.progressBar.Location = new System.Drawing.Point(11, 268);
            this.progressBar.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar.MarqueeAnimationSpeed = 50;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(328, 25);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 5;
            this.progressBar.Text = "0%";
            // 
            // panel_Labels
            // 
            this.panel_Labels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Labels.Controls.Add(this.flowLayoutPanel6);
            this.panel_Labels.Controls.Add(this.flowLayoutPanel4);
            this.panel_Labels.Controls.Add(this.flowLayoutPanel2);
            this.panel_Labels.Controls.Add(this.label_Keyword);
            this.panel_Labels.Controls.Add(this.label_ExtraIdea);
            this.panel_Labels.Controls.Add(this.label_Idea);
            this.panel_Labels.Controls.Add(this.label_Group);
            this.panel_Labels.Controls.Add(this.label_Plan);
            this.panel_Labels.Controls.Add(this.flowLayoutPanel1);
            this.panel_Labels.Location = new System.Drawing.Point(8, 45);
            this.panel_Labels.Name = "panel_Labels";
            this.panel_Labels.Size = new System.Drawing.Size(336, 217);
            this.panel_Labels.TabIndex = 4;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.label_Supercrownkeyword);
            this.flowLayoutPanel4.Controls.Add(this.label_MobileSupercrownkeyword);
            this.flowLayoutPanel4.Controls.Add(this.flowLayoutPanel5);
            this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel4.Location = new System.Drawing.Point(0, 169);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(336, 24);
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
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 145);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(336, 24);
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
            this.flowLayoutPanel1.Size = new System.Drawing.Size(336, 25);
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
            this.label_state.ForeColor = System.Drawing.Color.FromArgb(50, 120, 172);
            this.label_state.Location = new System.Drawing.Point(103, 0);
            this.label_state.Margin = new System.Windows.Forms.Padding(0);
            this.label_state.Name = "label_state";
            this.label_state.Size = new System.Drawing.Size(225, 25);
            this.label_state.TabIndex = 2;
            this.label_state.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.Controls.Add(this.lbPcCrownComomkey);
            this.flowLayoutPanel6.Controls.Add(this.lbMbCrownCommonkey);
            this.flowLayoutPanel6.Controls.Add(this.flowLayoutPanel7);
            this.flowLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel6.Location = new System.Drawing.Point(0, 193);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.Size = new System.Drawing.Size(336, 24);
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
            this.flowLayoutPanel7.Controls.Add(this.label7);
            this.flowLayoutPanel7.Controls.Add(this.label8);
            this.flowLayoutPanel7.Location = new System.Drawing.Point(3, 21);
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.Size = new System.Drawing.Size(336, 24);
            this.flowLayoutPanel7.TabIndex = 10;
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
            this.ClientSize = new System.Drawing.Size(350, 313);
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
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel6.PerformLayout();
            this.flowLayoutPanel7.ResumeLayout(false);
            this.flowLayoutPanel7.PerformLayout();
            this.ResumeLayout(false);

        }


        #region 控件事件


        /// <summary>
        /// Starts the download only when the account is not already in BUser's downloading
        /// registry, so two dialogs cannot run the same account at once.
        /// </summary>
        private void MyDownProgressbar_Load(object sender, EventArgs e)
        {
            // The account is already downloading: the form is hidden and refreshed before the
            // message appears, and no thread is started. The form itself stays open.
            if (BUser.GetDownUserDics(aModelUser))
            {
                Hide();
                Refresh();

                MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Pompt, "该账户正在下载,不能重新下载", DialogType.MESSAGE, MessageBoxButtons.OK);
            }
            else
            {
                //将下载账户添加到正在下载账户哈希表
                BUser.DownUserDicsAdd(aModelUser);

                // The account is registered before the thread starts, so a second dialog for the
                // same account sees it as busy from this point on.
                isCancel = false;
                aThread = new Thread(ThreadStart);
                aThread.Start();
            }
        }

        /// <summary>
        /// Runs on aThread. Clearing the static StartCancel flag first stops a cancel left over
        /// from an earlier download from stopping this one.
        /// </summary>
        private void ThreadStart()
        {
            _startDown = 1;

            BAccountDown.StartCancel = 0;

            // The database key names the account store by the account id's decimal text.
            DBKey aKey;
            aKey = new DBKey();
            aKey.Type = DBType.Account;
            aKey.Key = aModelUser.AccountID.ToString();

            // The progress handler is attached before BeginDownLoadFile so that no early progress
            // event is missed.
            BAccountDown down = new BAccountDown();
            down.AsyncDownCallback += down_AsyncDownCallback;
            // Plan ids go in as an array, and the download-all flag decides whether the user's
            // uuid is used to pick up claimed accounts.
            down.BeginDownLoadFile(new MyAuthHeader(aModelUser), aKey, PlanIds.ToArray(), _isDownAll, aModelUser.Useruuid, aModelUser.Company, this.dataDownLoadType);
            // The report-completion handler is attached only for report downloads, and only after
            // BeginDownLoadFile has returned.
            if (this.dataDownLoadType.IsReportDown)
            {
                down.CompleteCallBackEvent += down_CompleteCallBackEvent;
            }
        }

        /// <summary>
        /// Runs when a report download completes. It is marshalled with BeginInvoke because the
        /// event is raised from the download, not from the UI.
        /// </summary>
        private void down_CompleteCallBackEvent(object sender,EventArgs e)
        {
            this.BeginInvoke(new MyControlDelegate.DisplayHandler(() =>
            {
                // The report dialog is built for the current logged-in user, not for the
                // downloaded account, and covers all devices over the stored dtRange.
                ReportBack frm = new ReportBack(BUser.LoginUserDicsGet(BUser.CurrentUser), ReportBack.Operate.Statistics, dtRange.BeginDate, dtRange.EndDate, ReportDevice.All, null, null);
                // Only an OK result pushes the date range to the tab bar; any other result leaves
                // the tabs unchanged.
                if (DialogResult.OK == frm.ShowDialog(this))
                {
                    MyApplication.C_TabBar.UpdateTabReportDate(ReportDevice.All, dtRange.BeginDate, dtRange.EndDate);
                }
            }));
        }

        /// <summary>
        /// 下载回调函数
        /// </summary>
        /// <param name="aMyResHeader">响应头信息</param>
        /// <param name="aResult">回调下载数据的事件</param>
        private void down_AsyncDownCallback(MyResHeader aMyResHeader, AsyncDownEventArgs aResult)
        {
            // On cancel the form is closed on the UI thread, and the handler returns without
            // running the progress update or the stage switch below.
            if (aResult.State == EnumState.Cancel)
            {
                // Clearing StartCancel here resets the shared flag that the cancel paths set to 1,
                // so the next download starts uncancelled.
                _startDown = 0;
                BAccountDown.StartCancel = 0;
                MyDelegate myDelete = null;
                if (myDelete == null)
                {
                    myDelete = () =>
                    {
                        Close();
                    };
                }
                // Invoke blocks this callback until Close has run on the UI thread.
                Invoke(myDelete);
                return;
            }

            // The stage enum's numeric value is used directly as the position on a scale of 1000
            // units.
            int iProgress = (int)aResult.ProgressType;

            // During file generation the shared poll counter is added on top of the stage value.
            // The sum is capped so that any total of 751 or more becomes 749; a total of exactly
            // 750 is kept.
            if (aResult.ProgressType == EnumProgressType.TEXTCGI_START)
            {
                iProgress = (int)aResult.ProgressType + getFileStatusTimes;
                // Example: after 20 CallBackDone polls, getFileStatusTimes is 60. If the stage
                // value plus 60 reaches 751 or more, the bar is held at 749 until the next stage.
                if ((iProgress - 1) >= 750)
                {
                    iProgress = 749;
                }
            }

            //设置进度条进度
            Download_Progress_Callback(iProgress, 1000);

            // Most stages follow the same pattern. Ready, Success and CallBackDone set a status
            // text in label_state, and Fail sets a failure text and calls FailOver, which blocks
            // this callback until the warning dialog is dismissed.
            switch (aResult.ProgressType)
            {
                // A report failure shows no status text and calls FailOver only when the state is
                // Fail.
                case EnumProgressType.REPORT_DOWN_FAIL:
                    if (aResult.State == EnumState.Fail)
                    {
                        FailOver();
                    }
                    break;
                // A connection failure calls FailOver whatever the state is.
                case EnumProgressType.CCDOWN_FAIL:
                    Download_State_Callback("网络连接异常");
                    FailOver();
                    break;
                case EnumProgressType.SESSION_REQUEST:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                            Download_State_Callback("请求下载");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("请求下载失败");
                            FailOver();
                            break;
                        case EnumState.Success:
                            Download_State_Callback("请求下载成功");
                            break;
                        case EnumState.CallBackDone:
                            break;
                    }
                    break;
                case EnumProgressType.TEXTCGI_START:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                            Download_State_Callback("文件生成中");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("文件生成失败");
                            FailOver();
                            break;
                        case EnumState.Success:
                            Download_State_Callback("文件生成成功");
                            break;
                        case EnumState.CallBackDone:
                            Download_State_Callback("文件生成中");
                            // The increment happens after the progress for this event has been
                            // computed, so it only affects the next TEXTCGI_START event.
                            getFileStatusTimes += 3;
                            break;
                    }
                    break;
                //文件下载
                case EnumProgressType.FILE_ACCESS:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                            Download_State_Callback("获取文件");
                            break;
                        case EnumState.Success:
                            Download_State_Callback("获取文件成功");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("获取文件失败");
                            FailOver();
                            break;
                    }
                    break;
                // fileLenth is declared in the case scope so that the Success and CallBackDone
                // branches can share it.
                case EnumProgressType.FILE_DOWNLOAD:
                    long fileLenth = 0;
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                            Download_State_Callback("下载文件");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("下载文件失败");
                            FailOver();
                            break;
                        case EnumState.Success:
                            // Data carries the byte count as a boxed long. Unboxing needs exactly
                            // long, so any other boxed numeric type would throw.
                            fileLenth = (long)aResult.Data;
                            Download_State_Callback("下载成功 " + MyTools.GetFileSizeStr(fileLenth));
                            break;
                        case EnumState.CallBackDone:
                            fileLenth = (long)aResult.Data;
                            Download_State_Callback("下载中 " + MyTools.GetFileSizeStr(fileLenth));
                            break;
                    }
                    break;
                case EnumProgressType.FILE_EXTRACT:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                        case EnumState.CallBackDone:
                            Download_State_Callback("解压中");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("解压失败");
                            FailOver();
                            break;
                        case EnumState.Success:
                            Download_State_Callback("解压成功");
                            break;
                    }
                    break;
                case EnumProgressType.FILEINFO_ACCESS:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                        case EnumState.CallBackDone:
                            Download_State_Callback("获取解压文件");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("获取解压文件失败");
                            FailOver();
                            break;
                        case EnumState.Success:
                            Download_State_Callback("获取解压文件成功");
                            break;
                    }
                    break;
                case EnumProgressType.ACCOUNT:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                        case EnumState.Success:
                        case EnumState.CallBackDone:
                            Download_State_Callback("解析账号数据");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("解析账号数据异常");
                            FailOver();
                            break;
                    }
                    break;
                case EnumProgressType.PLAN:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                        case EnumState.Success:
                        case EnumState.CallBackDone:
                            Download_State_Callback("解析推广计划数据");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("解析推广计划数据失败");
                            FailOver();
                            break;
                    }
                    break;
                case EnumProgressType.GROUP:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                        case EnumState.Success:
                        case EnumState.CallBackDone:
                            Download_State_Callback("解析推广组数据");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("解析推广组数据失败");
                            FailOver();
                            break;
                    }
                    break;
                case EnumProgressType.IDEA:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                        case EnumState.Success:
                        case EnumState.CallBackDone:
                            Download_State_Callback("解析创意数据");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("解析创意数据失败");
                            FailOver();
                            break;
                    }
                    break;
                case EnumProgressType.EXTRAIDEA:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                        case EnumState.Success:
                        case EnumState.CallBackDone:
                            Download_State_Callback("解析皇冠样式数据");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("解析皇冠样式数据失败");
                            FailOver();
                            break;
                    }
                    break;
                case EnumProgressType.SUPERCROWNIDEA:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                        case EnumState.Success:
                        case EnumState.CallBackDone:
                            Download_State_Callback("解析计算机超级皇冠创意数据");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("解析计算机超级皇冠创意数据失败");
                            FailOver();
                            break;
                    }
                    break;
                case EnumProgressType.SUPERCROWNKEYWORD:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                        case EnumState.Success:
                        case EnumState.CallBackDone:
                            Download_State_Callback("解析计算机超级皇冠关键词数据");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("解析计算机超级皇冠关键词数据失败");
                            FailOver();
                            break;
                    }
                    break;
                case EnumProgressType.MOBILESUPERCROWNIDEA:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                        case EnumState.Success:
                        case EnumState.CallBackDone:
                            Download_State_Callback("解析移动超级皇冠创意数据");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("解析移动超级皇冠创意数据失败");
                            FailOver();
                            break;
                    }
                    break;
                case EnumProgressType.MOBILESUPERCROWNKEYWORD:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                        case EnumState.Success:
                        case EnumState.CallBackDone:
                            Download_State_Callback("解析移动超级皇冠关键词数据");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("解析移动超级皇冠关键词数据失败");
                            FailOver();
                            break;
                    }
                    break;
                case EnumProgressType.MOBILECROWNCOMMONKEY:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                        case EnumState.Success:
                        case EnumState.CallBackDone:
                            Download_State_Callback("解析移动皇冠通用词数据");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("解析移动皇冠通用词数据失败");
                            FailOver();
                            break;
                    }
                    break;
                case EnumProgressType.KEYWORD:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                        case EnumState.Success:
                        case EnumState.CallBackDone:
                            Download_State_Callback("解析关键词数据");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("解析关键词数据失败");
                            FailOver();
                            break;
                    }
                    break;
                case EnumProgressType.HISTORYDATA_DELETE:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                            Download_State_Callback("删除历史数据");
                            break;
                        case EnumState.Fail:
                            Download_State_Callback("删除历史数据失败");
                            FailOver();
                            break;
                        case EnumState.Success:
                            Download_State_Callback("删除历史数据成功");
                            break;
                        case EnumState.CallBackDone:
                            break;
                    }
                    break;
                // Save stages: Ready names the table being saved, Success does nothing, and
                // CallBackDone reads a MyAsyncCallbackModel from Data and shows its running count
                // in the matching label.
                case EnumProgressType.PLAN_INSERT:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                            MyControlDelegate.Control_Text(label_state, "保存计划");
                            break;
                        case EnumState.Fail:
                            FailOver();
                            break;
                        case EnumState.Success:
                            break;
                        case EnumState.CallBackDone:
                            // CurrentNumber and Totality both come from the saver's callback
                            // model; the label helpers below display only CurrentNumber.
                            MyAsyncCallbackModel listResult = (MyAsyncCallbackModel)aResult.Data;
                            Plan_Insert_Callback(listResult.CurrentNumber, listResult.Totality);
                            break;
                    }
                    break;
                case EnumProgressType.GROUP_INSERT:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                            MyControlDelegate.Control_Text(label_state, "保存推广组");
                            break;
                        case EnumState.Fail:
                            FailOver();
                            break;
                        case EnumState.Success:
                            break;
                        case EnumState.CallBackDone:
                            MyAsyncCallbackModel listResult = (MyAsyncCallbackModel)aResult.Data;
                            Group_Insert_Callback(listResult.CurrentNumber, listResult.Totality);
                            break;
                    }
                    break;
                case EnumProgressType.IDEA_INSERT:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                            MyControlDelegate.Control_Text(label_state, "保存创意");
                            break;
                        case EnumState.Fail:
                            FailOver();
                            break;
                        case EnumState.Success:
                            break;
                        case EnumState.CallBackDone:
                            MyAsyncCallbackModel listResult = (MyAsyncCallbackModel)aResult.Data;
                            Idea_Insert_Callback(listResult.CurrentNumber, listResult.Totality);
                            break;
                    }
                    break;
                case EnumProgressType.EXTRAIDEA_INSERT:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                            MyControlDelegate.Control_Text(label_state, "保存附加创意");
                            break;
                        case EnumState.Fail:
                            FailOver();
                            break;
                        case EnumState.Success:
                            break;
                        case EnumState.CallBackDone:
                            MyAsyncCallbackModel listResult = (MyAsyncCallbackModel)aResult.Data;
                            ExtraIdea_Insert_Callback(listResult.CurrentNumber, listResult.Totality);
                            break;
                    }
                    break;
                case EnumProgressType.SUPERCROWNKEYWORD_INSERT:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                            MyControlDelegate.Control_Text(label_state, "保存超级皇冠关键词");
                            break;
                        case EnumState.Fail:
                            FailOver();
                            break;
                        case EnumState.Success:
                            break;
                        case EnumState.CallBackDone:
                            MyAsyncCallbackModel listResult = (MyAsyncCallbackModel)aResult.Data;
                            SuperCrownkeyword_Insert_Callback(listResult.CurrentNumber, listResult.Totality);
                            break;
                    }
                    break;
                case EnumProgressType.MOBILESUPERCROWNKEYWORD_INSERT:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                            MyControlDelegate.Control_Text(label_state, "保存移动超级皇冠关键词");
                            break;
                        case EnumState.Fail:
                            FailOver();
                            break;
                        case EnumState.Success:
                            break;
                        case EnumState.CallBackDone:
                            MyAsyncCallbackModel listResult = (MyAsyncCallbackModel)aResult.Data;
                            MobileSuperCrownkeyword_Insert_Callback(listResult.CurrentNumber, listResult.Totality);
                            break;
                    }
                    break;
                case EnumProgressType.KEYWORD_INSERT:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                            MyControlDelegate.Control_Text(label_state, "保存关键词");
                            break;
                        case EnumState.Fail:
                            FailOver();
                            break;
                        case EnumState.Success:
                            break;
                        case EnumState.CallBackDone:
                            MyAsyncCallbackModel listResult = (MyAsyncCallbackModel)aResult.Data;
                            Keyword_Insert_Callback(listResult.CurrentNumber, listResult.Totality);
                            break;
                    }
                    break;
                case EnumProgressType.MOBILESUPERCROWNIDEA_INSERT:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                            MyControlDelegate.Control_Text(label_state, "保存移动超级皇冠创意");
                            break;
                        case EnumState.Fail:
                            FailOver();
                            break;
                        case EnumState.Success:
                            break;
                        case EnumState.CallBackDone:
                            MyAsyncCallbackModel listResult = (MyAsyncCallbackModel)aResult.Data;
                            MobileSuperCrownidea_Insert_Callback(listResult.CurrentNumber, listResult.Totality);
                            break;
                    }
                    break;
                case EnumProgressType.MOBILECROWNCOMMONKEY_INSERT:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                            MyControlDelegate.Control_Text(label_state, "保存移动皇冠通用词");
                            break;
                        case EnumState.Fail:
                            FailOver();
                            break;
                        case EnumState.Success:
                            break;
                        case EnumState.CallBackDone:
                            MyAsyncCallbackModel listResult = (MyAsyncCallbackModel)aResult.Data;
                            MobileCrownCommonkey_Insert_Callback(listResult.CurrentNumber, listResult.Totality);
                            break;
                    }
                    break;
                case EnumProgressType.SUPERCROWNIDEA_INSERT:
                    switch (aResult.State)
                    {
                        case EnumState.Ready:
                            MyControlDelegate.Control_Text(label_state, "保存超级皇冠创意");
                            break;
                        case EnumState.Fail:
                            FailOver();
                            break;
                        case EnumState.Success:
                            break;
                        case EnumState.CallBackDone:
                            MyAsyncCallbackModel listResult = (MyAsyncCallbackModel)aResult.Data;
                            SuperCrownidea_Insert_Callback(listResult.CurrentNumber, listResult.Totality);
                            break;
                    }
                    break;
                // Final stage. _startDown is cleared for every state; Success goes to DownOver and
                // Fail goes to FailOver.
                case EnumProgressType.ALLDone:
                    _startDown = 0;
                    switch (aResult.State)
                    {
                        case EnumState.Fail:
                            FailOver();
                            break;
                        case EnumState.Success:
                            //下载完毕之后取消下载
                            DownOver();
                            break;
                        case EnumState.Ready:
                            break;
                        case EnumState.CallBackDone:
                            break;
                    }
                    // Runs for every ALLDone state, after DownOver or FailOver has returned.
                    UpdateConfig.LoadingSmallAccount();
                    break;
            }
        }

        /// <summary>
        /// 修改进度条
        /// </summary>
        /// <param name="aCurrent"></param>
        /// <param name="aTotal"></param>
        private void Download_Progress_Callback(int aCurrent, int aTotal)
        {
            // Multiplication comes before the integer division so that small values are not
            // truncated to 0. For example, with a Maximum of 100, 349 becomes 34900 / 1000 = 34.
            int timeout = aCurrent * ((ProgressBar)progressBar).Maximum / aTotal;
            // Takes the larger of the current value and the new one, so a later event with a lower
            // stage value leaves the bar where it is.
            int current = progressBar.Value > timeout ? progressBar.Value : timeout;
            MyControlDelegate.ProgressBar_Value(progressBar, current);
        }

        /// <summary>
        /// 显示下载状态
        /// </summary>
        /// <param name="message"></param>
        private void Download_State_Callback(string message)
        {
            string current = message;
            MyControlDelegate.Control_Text(label_state, current);
        }

        /// <summary>
        /// 保存计划进度显示
        /// </summary>
        /// <param name="aCurrent"></param>
        /// <param name="aTotal"></param>
        private void Plan_Insert_Callback(int aCurrent, int aTotal)
        {
            string text = "已下载的推广计划:" + aCurrent;
            MyControlDelegate.Control_Text(label_Plan, text);
        }

        /// <summary>
        /// 保存推广组进度显示
        /// </summary>
        /// <param name="aCurrent"></param>
        /// <param name="aTotal"></param>
        private void Group_Insert_Callback(int aCurrent, int aTotal)
        {
            string text = "已下载的推广组:" + aCurrent;
            MyControlDelegate.Control_Text(label_Group, text);
        }

        /// <summary>
        /// 保存关键词进度显示
        /// </summary>
        /// <param name="aCurrent"></param>
        /// <param name="aTotal"></param>
        private void Keyword_Insert_Callback(int aCurrent, int aTotal)
        {
            string text = "已下载的关键词:" + aCurrent;
            MyControlDelegate.Control_Text(label_Keyword, text);
        }

        /// <summary>
        /// 保存创意进度显示
        /// </summary>
        /// <param name="aCurrent"></param>
        /// <param name="aTotal"></param>
        private void Idea_Insert_Callback(int aCurrent, int aTotal)
        {
            string text = "已下载的创意:" + aCurrent;
            MyControlDelegate.Control_Text(label_Idea, text);
        }

        /// <summary>
        /// 皇冠样式进度显示
        /// </summary>
        /// <param name="aCurrent"></param>
        /// <param name="aTotal"></param>
        private void ExtraIdea_Insert_Callback(int aCurrent, int aTotal)
        {
            string text = "已下载的皇冠样式:" + aCurrent;
            MyControlDelegate.Control_Text(label_ExtraIdea, text);
        }

        /// <summary>
        /// 移动皇冠通用词进度显示
        /// </summary>
        /// <param name="aCurrent"></param>
        /// <param name="aTotal"></param>
        private void MobileCrownCommonkey_Insert_Callback(int aCurrent, int aTotal)
        {
            // The text starts with a comma because this label sits after its computer-count label
            // in the same flow row.
            string text = ",移动" + aCurrent;
            MyControlDelegate.Control_Text(lbMbCrownCommonkey, text);
        }

        /// <summary>
        /// 超级皇冠创意 类型:计算机或者移动
        /// </summary>
        /// <param name="aCurrent"></param>
        /// <param name="aTotal"></param>
        private void SuperCrownidea_Insert_Callback(int aCurrent, int aTotal)
        {
            // The computer count fills the first label of the flow row, and the mobile count is
            // appended by the label that follows it.
            string text = "已下载的超级皇冠创意:计算机" + aCurrent;
            MyControlDelegate.Control_Text(label_SuperCrownidea, text);
        }

        /// <summary>
        /// 超级皇冠移动创意显示
        /// </summary>
        /// <param name="aCurrent"></param>
        /// <param name="aTotal"></param>
        private void MobileSuperCrownidea_Insert_Callback(int aCurrent, int aTotal)
        {
            string text = ",移动" + aCurrent;
            MyControlDelegate.Control_Text(label_MobileSuperCrownidea, text);
        }

        /// <summary>
        /// 超级皇冠关键词显示
        /// </summary>
        /// <param name="aCurrent"></param>
        /// <param name="aTotal"></param>
        private void SuperCrownkeyword_Insert_Callback(int aCurrent, int aTotal)
        {
            string text = "已下载的超级皇冠关键词:计算机" + aCurrent;
            MyControlDelegate.Control_Text(label_Supercrownkeyword, text);
        }

        /// <summary>
        /// 超級皇冠關鍵詞-移動端顯示
        /// </summary>
        /// <param name="aCurrent"></param>
        /// <param name="aTotal"></param>
        private void MobileSuperCrownkeyword_Insert_Callback(int aCurrent, int aTotal)
        {
            string text = ",移动" + aCurrent;
            MyControlDelegate.Control_Text(label_MobileSupercrownkeyword, text);
        }
        #endregion
        #region 代码区

        /// <summary>
        /// Success path. It takes the account out of the registry, saves Success on a freshly
        /// loaded user record, and then shows the result and raises the completion event on the UI
        /// thread.
        /// </summary>
        private void DownOver()
        {
            // Set first so that FormClosing, when it runs later, skips a second registry removal.
            isCancel = true;
            //从正在下载账户哈希表移除
            BUser.DownUserDicsRemove(aModelUser);
            aModelUser.Use = UseType.Success;
            // The user is reloaded by uuid so that the saved record, not the working copy, is the
            // one updated and handed to DownCompleteEvent.
            MUser update_user = BUser.GetModelByUseruuid(aModelUser.Useruuid);
            update_user.Use = UseType.Success;
            //解除模型下载状态
            BUser.Update(update_user, null);

            // Invoke blocks until the success dialog is closed and the DownCompleteEvent handlers
            // have returned.
            Invoke(new MyDelegate(() =>
            {
                MyMessageDialog myMessageDialog = new MyMessageDialog(aModelUser.Name, AppErrors.MyDownProgressbar_DownLoadSuccess_Content, DialogType.SUCCESS, MessageBoxButtons.OK);
                myMessageDialog.ShowDialog(this);

                if (DownCompleteEvent != null)
                {
                    DownCompleteEvent(this, new MyAccountDownloadArgs()
                    {
                        UpdateUser= update_user
                    });
                }
            }));
            // Set only after the Invoke returns, so the caller sees OK only once the success
            // dialog and the event handlers have finished.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 下载失败后的操作
        /// </summary>
        private void FailOver()
        {
            // ShowDialog is called without an owner here, unlike the success dialog.
            MyMessageDialog myMessageDialog = new MyMessageDialog("下载失败", "下载失败，请尝试重新下载！", DialogType.WARNING, MessageBoxButtons.OK);
            if (DialogResult.OK == myMessageDialog.ShowDialog())
            {
                // StartCancel = 1 is the shared signal that the download should stop; ThreadStart
                // and the cancel branch of the callback reset it to 0.
                BAccountDown.StartCancel = 1;
                if (aThread != null)
                {
                    aThread.Abort();
                }
                // The close is queued with BeginInvoke only when the form has a window handle,
                // because BeginInvoke needs one.
                if (IsHandleCreated)
                {
                    BeginInvoke(new MyDelegate(() =>
                    {
                        MyTools.FormClose(this);
                    }));
                }
            }
        }

        #endregion

        //取消按钮
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // The confirmation is owned by this form's Owner; choosing Cancel leaves the download
            // running.
            MyMessageDialog myMessageDialog = new MyMessageDialog(AppErrors.System_Title_Ask, "取消下载任务将会下载停止，并保留已经成功下载的信息。确定要取消下载吗？", DialogType.QUESTION, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == myMessageDialog.ShowDialog(Owner))
            {
                BAccountDown.StartCancel = 1;
                if (aThread != null)
                {
                    // The worker is aborted only while its state is exactly Running; in any other
                    // state only the StartCancel flag and the form close apply.
                    if (aThread.ThreadState == ThreadState.Running)
                    {
                        aThread.Abort();
                    }
                }
                MyTools.FormClose(this);
            }
        }

        /// <summary>
        /// Forwards the click to OpenOtherAccountEvent subscribers; nothing happens when there are
        /// none.
        /// </summary>
        private void butto_Account_Click(object sender, EventArgs e)
        {
            if (OpenOtherAccountEvent != null)
            {
                OpenOtherAccountEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Runs after FormClosing. It clears the account from the registry again, looked up by
        /// account id.
        /// </summary>
        private void MyDownProgressbar_FormClosed(object sender, FormClosedEventArgs e)
        {
            // isCancel becomes true when the worker was never started or is no longer Running; a
            // Running worker leaves it unchanged.
            if (aThread == null || aThread.ThreadState != System.Threading.ThreadState.Running)
            {
                isCancel = true;
            }
            // The registry entry is found through GetUserByAccountId with the id stored in the
            // constructor, not through aModelUser.
            BUser.DownUserDicsRemove(BUser.GetUserByAccountId(iAccountID));
        }

        /// <summary>
        /// Removes the account from the registry while the form closes, unless isCancel shows it
        /// was already handled.
        /// </summary>
        private void MyDownProgressbar_FormClosing(object sender, FormClosingEventArgs e)
        {
            // isCancel is true once DownOver has run, and DownOver has already removed the account
            // itself.
            if (isCancel == true)
            {
                return;
            }
            BUser.DownUserDicsRemove(BUser.GetUserByAccountId(aModelUser.AccountID));
        }
    }
}
