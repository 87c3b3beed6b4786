namespace Melrorix.Windows {
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using Melrorix.MyControl;
	using Melrorix.MyControl.MyControl;

	public partial class MyMainForm {
		private System.ComponentModel.IContainer components;
		#region 系统设置
		private System.Windows.Forms.NotifyIcon notifyIcon_pzoom;
		#endregion
		#region Panel
		private Melrorix.MyControl.MyControl.LeftCollapsed button_splitter_collapsed;
		private System.Windows.Forms.Panel groupBox_content;
		private System.Windows.Forms.Panel groupBox_select;
		private System.Windows.Forms.Panel groupBox_left;
		private System.Windows.Forms.Panel panel_content;
		private System.Windows.Forms.Splitter splitter_left;
		private Melrorix.MyControl.MyControl.FormHeader formHeader;
		private System.Windows.Forms.Panel tabPanel;
		private Melrorix.MyControl.MyControl.TabControlBar tabControlBar;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Exit;
		private Melrorix.MyControl.MyButton settingButton;
		#endregion

		#region Ribbon
		private Melrorix.Windows.MyControl.MyRibbon rbMenu;
		#endregion

		#region Search
		private System.Windows.Forms.Panel pSearchTab;
		#endregion

		#region Account

		private System.Windows.Forms.Panel pAccountTab;
		private Melrorix.Windows.MyControl.MyAccountTab AccountTab;
		#endregion

		private Panel pBorderLeft;
		private Panel pBorderBottom;
		private Panel pBorderRight;
		private SubTabControlBar superCrownTab;
		private SubTabControlBarExtraidea subTabExtraidea;

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Base

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.notifyIcon_pzoom = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ToolStripMenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
			this.button_splitter_collapsed = new Melrorix.MyControl.MyControl.LeftCollapsed();
			this.panel_content = new System.Windows.Forms.Panel();
			this.groupBox_content = new System.Windows.Forms.Panel();
			this.tabPanel = new System.Windows.Forms.Panel();
			this.subTabExtraidea = new Melrorix.MyControl.SubTabControlBarExtraidea();
			this.superCrownTab = new Melrorix.MyControl.SubTabControlBar();
			this.tabControlBar = new Melrorix.MyControl.MyControl.TabControlBar();
			this.splitter_left = new System.Windows.Forms.Splitter();
			this.groupBox_left = new System.Windows.Forms.Panel();
			this.groupBox_select = new System.Windows.Forms.Panel();
			this.formHeader = new Melrorix.MyControl.MyControl.FormHeader();
			this.settingButton = new Melrorix.MyControl.MyButton();
			this.pSearchTab = new System.Windows.Forms.Panel();
			this.pAccountTab = new System.Windows.Forms.Panel();
			this.AccountTab = new Melrorix.Windows.MyControl.MyAccountTab();
			this.pBorderLeft = new System.Windows.Forms.Panel();
			this.pBorderBottom = new System.Windows.Forms.Panel();
			this.pBorderRight = new System.Windows.Forms.Panel();
			this.rbMenu = new Melrorix.Windows.MyControl.MyRibbon();
			this.contextMenuStrip1.SuspendLayout();
			this.panel_content.SuspendLayout();
			this.groupBox_content.SuspendLayout();
			this.pSearchTab.SuspendLayout();
			this.pAccountTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// notifyIcon_pzoom
			// 
			this.notifyIcon_pzoom.BalloonTipText = "推广管家";
			this.notifyIcon_pzoom.BalloonTipTitle = "推广管家";
			this.notifyIcon_pzoom.ContextMenuStrip = this.contextMenuStrip1;
			this.notifyIcon_pzoom.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
			this.notifyIcon_pzoom.Text = "推广管家";
			this.notifyIcon_pzoom.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_pzoom_MouseDoubleClick);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Exit});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
			// 
			// ToolStripMenuItem_Exit
			// 
			this.ToolStripMenuItem_Exit.Name = "ToolStripMenuItem_Exit";
			this.ToolStripMenuItem_Exit.Size = new System.Drawing.Size(100, 22);
			this.ToolStripMenuItem_Exit.Text = "退出";
			this.ToolStripMenuItem_Exit.Click += new System.EventHandler(this.ToolStripMenuItem_Exit_Click);
			// 
			// button_splitter_collapsed
			// 
			this.button_splitter_collapsed.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.button_splitter_collapsed.ArcHeight = 20;
			this.button_splitter_collapsed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(242)))));
			this.button_splitter_collapsed.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
			this.button_splitter_collapsed.Location = new System.Drawing.Point(234, 155);
			this.button_splitter_collapsed.Margin = new System.Windows.Forms.Padding(0);
			this.button_splitter_collapsed.Name = "button_splitter_collapsed";
			this.button_splitter_collapsed.Size = new System.Drawing.Size(9, 61);
			this.button_splitter_collapsed.State = Melrorix.MyControl.MyControl.CollaspedState.False;
			this.button_splitter_collapsed.TabIndex = 0;
			this.button_splitter_collapsed.Text = "<";
			this.button_splitter_collapsed.Click += new System.EventHandler(this.button_splitter_collapsed_Click);
			// 
			// panel_content
			//
			this.panel_content.BackColor = System.Drawing.SystemColors.Control;
			this.panel_content.Controls.Add(this.button_splitter_collapsed);
			this.panel_content.Controls.Add(this.groupBox_content);
			this.panel_content.Controls.Add(this.splitter_left);
			this.panel_content.Controls.Add(this.groupBox_left);
			this.panel_content.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_content.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.panel_content.Location = new System.Drawing.Point(0, 30);
			this.panel_content.Name = "panel_content";
			this.panel_content.Size = new System.Drawing.Size(1022, 556);
			this.panel_content.TabIndex = 0;
			// 
			// groupBox_content
			// 
			this.groupBox_content.Controls.Add(this.tabPanel);
			this.groupBox_content.Controls.Add(this.subTabExtraidea);
			this.groupBox_content.Controls.Add(this.superCrownTab);
			this.groupBox_content.Controls.Add(this.tabControlBar);
			this.groupBox_content.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox_content.Location = new System.Drawing.Point(244, 0);
			this.groupBox_content.Margin = new System.Windows.Forms.Padding(0);
			this.groupBox_content.Name = "groupBox_content";
			this.groupBox_content.Size = new System.Drawing.Size(778, 556);
			this.groupBox_content.TabIndex = 1;
			// 
			// tabPanel
			// 
			this.tabPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(242)))));
			this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPanel.Location = new System.Drawing.Point(0, 95);
			this.tabPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tabPanel.Name = "tabPanel";
			this.tabPanel.Size = new System.Drawing.Size(778, 461);
			this.tabPanel.TabIndex = 2;
			// 
			// 附加创意tab对象
			// 
			this.subTabExtraidea.BackColor = Color.FromArgb(242,250,255);
			this.subTabExtraidea.Dock = DockStyle.Top;
			this.subTabExtraidea.Location = new Point(0,65);
			this.subTabExtraidea.Name = "subTabExtraidea";
			this.subTabExtraidea.SelectedIndex = TabItem.extraIdea;
			this.subTabExtraidea.SelectedIndexEvent = TabItem.extraIdea;
			this.subTabExtraidea.Size = new Size(778,30);
			this.subTabExtraidea.TabIndex = 4;
			this.subTabExtraidea.TabListForCrownCommonKey = null;
			this.subTabExtraidea.TabListForCrownList = null;
			this.subTabExtraidea.Visible = false;
			this.subTabExtraidea.TabSelectedChanged += new SubTabControlBarExtraidea.TabSelectedChanged_Event(this.tabControlBar_TabSelectedChanged);

			// 超级皇冠tab对象
			// 
			this.superCrownTab.BackColor = Color.FromArgb(242,250,255);
			this.superCrownTab.Dock = DockStyle.Top;
			this.superCrownTab.Location = new Point(0,35);
			this.superCrownTab.Name = "superCrownTab";
			this.superCrownTab.SelectedIndex = TabItem.PCSuperCrownkeyword;
			this.superCrownTab.SelectedIndexEvent = TabItem.PCSuperCrownkeyword;
			this.superCrownTab.Size = new Size(778,30);
			this.superCrownTab.TabIndex = 4;
			this.superCrownTab.Visible = false;
			this.superCrownTab.TabSelectedChanged += new SubTabControlBar.TabSelectedChanged_Event(this.tabControlBar_TabSelectedChanged);

			//第一级Tab
			this.tabControlBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabControlBar.ExtraideaSelectedIndex = TabItem.extraIdea;
			this.tabControlBar.Location = new System.Drawing.Point(0, 0);
			this.tabControlBar.Margin = new System.Windows.Forms.Padding(0);
			this.tabControlBar.MessageText = "未下载统计报告";
			this.tabControlBar.Name = "tabControlBar";
			this.tabControlBar.SelectedIndex = TabItem.account;
			this.tabControlBar.SelectedIndexEvent = TabItem.account;
			this.tabControlBar.Size = new System.Drawing.Size(778, 35);
			this.tabControlBar.SuperCrownSelectedIndex = TabItem.PCSuperCrownkeyword;
			this.tabControlBar.tabAccountEnable = true;
			this.tabControlBar.tabAccountText = "账户";
			this.tabControlBar.tabExtraideaEnable = true;
			this.tabControlBar.tabExtraideaText = "附加创意";
			this.tabControlBar.tabGroupEnable = true;
			this.tabControlBar.tabGroupText = "推广组";
			this.tabControlBar.tabIdeaEnable = true;
			this.tabControlBar.tabIdeaText = "创意";
			this.tabControlBar.TabIndex = 3;
			this.tabControlBar.tabInputStyleEnable = true;
			this.tabControlBar.tabInputStyleText = "高级样式";
			this.tabControlBar.tabKeywordEnable = true;
			this.tabControlBar.tabKeywordText = "关键词";
			this.tabControlBar.tabPlanEnable = true;
			this.tabControlBar.tabPlanText = "推广计划";
			this.tabControlBar.tabSuperCrownideaEnable = true;
			this.tabControlBar.tabSuperCrownideaText = "超级皇冠";
			this.tabControlBar.TabSelectedChanged += new TabControlBar.TabSelectedChanged_Event(this.tabControlBar_TabSelectedChanged);
			this.tabControlBar.PreTabSelected += new System.EventHandler<PreTabSelectedEventArgs>(this.tabControlBar_PreTabSelected);
			// 
			// splitter_left
			// 
			this.splitter_left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
			this.splitter_left.Location = new System.Drawing.Point(233, 0);
			this.splitter_left.Margin = new System.Windows.Forms.Padding(0);
			this.splitter_left.Name = "splitter_left";
			this.splitter_left.Size = new System.Drawing.Size(11, 556);
			this.splitter_left.TabIndex = 0;
			this.splitter_left.TabStop = false;
			this.splitter_left.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter_left_SplitterMoved);
			this.splitter_left.Paint += new System.Windows.Forms.PaintEventHandler(this.splitter_left_Paint);
			this.splitter_left.MouseDown += new System.Windows.Forms.MouseEventHandler(this.splitter_left_MouseDown);
	   
			// 树容器
			this.groupBox_left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
			this.groupBox_left.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBox_left.Font = new System.Drawing.Font("宋体", 9F);
			this.groupBox_left.Location = new System.Drawing.Point(0, 0);
			this.groupBox_left.Margin = new System.Windows.Forms.Padding(0);
			this.groupBox_left.Name = "groupBox_left";
			this.groupBox_left.Size = new System.Drawing.Size(233, 556);
			this.groupBox_left.TabIndex = 0;
			// 
			// groupBox_select
			// 
			this.groupBox_select.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox_select.Location = new System.Drawing.Point(0, 0);
			this.groupBox_select.Margin = new System.Windows.Forms.Padding(0);
			this.groupBox_select.Name = "groupBox_select";
			this.groupBox_select.Size = new System.Drawing.Size(1022, 30);
			this.groupBox_select.TabIndex = 1;
			// 
			// formHeader
			// 
			this.formHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.formHeader.Location = new System.Drawing.Point(0, 0);
			this.formHeader.Margin = new System.Windows.Forms.Padding(0);
			this.formHeader.Name = "formHeader";
			this.formHeader.Size = new System.Drawing.Size(1024, 32);
			this.formHeader.TabIndex = 1;
			this.formHeader.Title = "推广管家";

			// 
			// settingButton
			// 
			this.settingButton.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
			this.settingButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
			this.settingButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.settingButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.settingButton.Image = global::Melrorix.Windows.Properties.Resources.setting1;
			this.settingButton.Location = new System.Drawing.Point(922, 34);
			this.settingButton.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
			this.settingButton.Name = "settingButton";
			this.settingButton.Size = new System.Drawing.Size(25, 22);
			this.settingButton.State = Melrorix.MyControl.MyButtonState.Normal;
			this.settingButton.TabIndex = 7;
			this.settingButton.UseVisualStyleBackColor = true;
			this.settingButton.Click += new System.EventHandler(this.settingButton_Click);
			// 
			// pSearchTab
			// 
			this.pSearchTab.Controls.Add(this.panel_content);
			this.pSearchTab.Controls.Add(this.groupBox_select);
			this.pSearchTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pSearchTab.Location = new System.Drawing.Point(1, 124);
			this.pSearchTab.Margin = new System.Windows.Forms.Padding(0);
			this.pSearchTab.Name = "pSearchTab";
			this.pSearchTab.Size = new System.Drawing.Size(1022, 586);
			this.pSearchTab.TabIndex = 9;
			// 
			// pAccountTab
			//
			this.pAccountTab.BackColor = System.Drawing.Color.White;
			this.pAccountTab.Controls.Add(this.AccountTab);
			this.pAccountTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pAccountTab.Location = new System.Drawing.Point(1, 124);
			this.pAccountTab.Name = "pAccountTab";
			this.pAccountTab.Size = new System.Drawing.Size(1022, 586);
			this.pAccountTab.TabIndex = 10;
			this.pAccountTab.Visible = false;
			this.AccountTab.BackColor = System.Drawing.Color.White;
			this.AccountTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AccountTab.Location = new System.Drawing.Point(0, 0);
			this.AccountTab.Name = "AccountTab";
			this.AccountTab.Size = new System.Drawing.Size(1022, 586);
			this.AccountTab.TabIndex = 0;
			//
			//pBorderLeft
			//
			this.pBorderLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))),((int)(((byte)(120)))),((int)(((byte)(172)))));
			this.pBorderLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pBorderLeft.Location = new System.Drawing.Point(0,32);
			this.pBorderLeft.Name = "pBorderLeft";
			this.pBorderLeft.Size = new System.Drawing.Size(1,679);
			this.pBorderLeft.TabIndex = 11;
			//
			//pBorderBottom
			//
			this.pBorderBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))),((int)(((byte)(120)))),((int)(((byte)(172)))));
			this.pBorderBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pBorderBottom.Location = new System.Drawing.Point(1,710);
			this.pBorderBottom.Name = "pBorderBottom";
			this.pBorderBottom.Size = new System.Drawing.Size(1023,1);
			this.pBorderBottom.TabIndex = 12;
			//
			//pBorderRight
			//
			this.pBorderRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))),((int)(((byte)(120)))),((int)(((byte)(172)))));
			this.pBorderRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pBorderRight.Location = new System.Drawing.Point(1023,32);
			this.pBorderRight.Name = "pBorderRight";
			this.pBorderRight.Size = new System.Drawing.Size(1,678);
			this.pBorderRight.TabIndex = 13;
			//
			// rbMenu
			//
			this.rbMenu.AutoSize = true;
			this.rbMenu.BackColor = Color.White;
			this.rbMenu.Dock = DockStyle.Top;
			this.rbMenu.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.rbMenu.Location = new Point(1,32);
			this.rbMenu.Margin = new Padding(0);
			this.rbMenu.Name = "rbMenu";
			this.rbMenu.Size = new Size(1022,92);
			this.rbMenu.TabIndex = 8;
			this.rbMenu.ImportNewEvent += new System.EventHandler(this.ribbonButton_AddItem_Click);
			this.rbMenu.ImportModifyEvent += new System.EventHandler(this.ribbonButton_ModifyItem_Click);
			this.rbMenu.ImportOtherEvent += new System.EventHandler(this.ribbonButton_OtherItem_Click);
			this.rbMenu.ImportBackupEvent += new System.EventHandler(this.ribbonButton_ImportBackupAccount_Click);
			this.rbMenu.ExportAccountEvent += new System.EventHandler(this.ribbonButton_ExportAccount_Click);
			this.rbMenu.ExportSummaryEvent += new System.EventHandler(this.ribbonButton_ExportAccountSummary_Click);
			this.rbMenu.ExportReportEvent += new System.EventHandler(this.ribbonButton_ExportReport_Click);
			this.rbMenu.ExportBackupEvent += new System.EventHandler(this.ribbonButton_ExportBackupAccount_Click);
			this.rbMenu.AccountDownloadEvent += new System.EventHandler(this.ribbonButton_Down_Online);
			this.rbMenu.AccountUploadEvent += new System.EventHandler(this.ribbonButton_UpUpdate_Click);
			this.rbMenu.SyncQualityAndStatusEvent += new System.EventHandler(this.MyMenu_UpdateQualityEvent);
			this.rbMenu.PopulizeEvent += new System.EventHandler(this.ribbonButton_ToolPopualizeEvent);
			this.rbMenu.KeywordRecommendEvent += new System.EventHandler(this.ribbonButton_ToolWordRecommendEvent);
			this.rbMenu.KeywordGroupEvent += new System.EventHandler(this.ribbonButton_KeywordGroup_Click);
			this.rbMenu.KeywordSearchEvent += new System.EventHandler(this.ribbonButton_Search_keyworld_Click);
			this.rbMenu.AdvancedFilterEvent += new System.EventHandler(this.rbMenu_AdvancedFilterEvent);
			this.rbMenu.XURIEvent += new System.EventHandler(this.rbMenu_XURIEvent);
			this.rbMenu.ReportSummaryEvent += new System.EventHandler(this.rbMenu_ReportEvent);
			this.rbMenu.TabReportSearchItemsEvent += new System.EventHandler(this.rbMenu_TabSearchReportActivitedEvent);
			this.rbMenu.TabAccountActivitedEvent += new System.EventHandler(this.rbMenu_TabAccountActivitedEvent);
			this.rbMenu.TabSearchActivitedEvent += new System.EventHandler(this.rbMenu_TabSearchActivitedEvent);
			this.rbMenu.TabTraceUrlEvent += new EventHandler(this.rbMenu_TabTraceUrlEvent);
			this.rbMenu.TabResolveUrlEvent += new EventHandler(this.rbMenu_TabResolveUrlEvent);
			//
			// MyMainForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1024, 711);
			this.Controls.Add(this.pSearchTab);
			this.Controls.Add(this.pAccountTab);
			this.Controls.Add(this.settingButton);
			this.Controls.Add(this.rbMenu);
			this.Controls.Add(this.pBorderRight);
			this.Controls.Add(this.pBorderBottom);
			this.Controls.Add(this.pBorderLeft);
			this.Controls.Add(this.formHeader);
			this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
			this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			this.MaximumSize = new System.Drawing.Size(0, 0);
			this.Name = "MyMainForm";
			this.Text = "推广管家";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Shown += new System.EventHandler(this.MyMainForm_Shown);
			this.SizeChanged += new System.EventHandler(this.MyMainForm_SizeChanged);
			this.contextMenuStrip1.ResumeLayout(false);
			this.panel_content.ResumeLayout(false);
			this.groupBox_content.ResumeLayout(false);
			this.pSearchTab.ResumeLayout(false);
			this.pAccountTab.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion


		#endregion


	}
}
