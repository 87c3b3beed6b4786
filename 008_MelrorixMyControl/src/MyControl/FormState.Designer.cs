namespace Melrorix.MyControl.MyControl
{
	partial class FormState
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormState));
			this.downloadMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.stateDownloadMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.stateDownloadAccountMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.stateDownloadQualityMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.reportMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.stateReportDisableMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.stateReportYesterdayMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.stateReportWeekMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.stateReportLastWeekMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.stateReportMonthMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.stateReportLastMonthMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.stateReportUserDefinedMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.reportButton = new StateButton();
			this.uploadButton = new StateButton();
			this.downloadButton = new StateButton();
			this.stateBar1 = new StateBar();
			this.downloadMenu.SuspendLayout();
			this.reportMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// downloadMenu
			// 
			this.downloadMenu.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.downloadMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.stateDownloadMenu,
			this.toolStripSeparator1,
			this.stateDownloadAccountMenu,
			this.toolStripSeparator2,
			this.stateDownloadQualityMenu});
			this.downloadMenu.Name = "downloadMenu";
			this.downloadMenu.Size = new System.Drawing.Size(179, 81);
			// 
			// stateDownloadMenu
			// 
			this.stateDownloadMenu.AutoToolTip = true;
			this.stateDownloadMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.stateDownloadMenu.Name = "stateDownloadMenu";
			this.stateDownloadMenu.Size = new System.Drawing.Size(178, 22);
			this.stateDownloadMenu.Text = "下载最近更新";
			this.stateDownloadMenu.Visible = false;
			this.stateDownloadMenu.Click += new System.EventHandler(this.stateMenu_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.AutoSize = false;
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(175, 1);
			this.toolStripSeparator1.Visible = false;
			// 
			// stateDownloadAccountMenu
			// 
			this.stateDownloadAccountMenu.AutoToolTip = true;
			this.stateDownloadAccountMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.stateDownloadAccountMenu.Name = "stateDownloadAccountMenu";
			this.stateDownloadAccountMenu.Size = new System.Drawing.Size(178, 22);
			this.stateDownloadAccountMenu.Text = "下载账户信息";
			this.stateDownloadAccountMenu.Click += new System.EventHandler(this.stateMenu_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.AutoSize = false;
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(175, 1);
			// 
			// stateDownloadQualityMenu
			// 
			this.stateDownloadQualityMenu.AutoToolTip = true;
			this.stateDownloadQualityMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.stateDownloadQualityMenu.Name = "stateDownloadQualityMenu";
			this.stateDownloadQualityMenu.Size = new System.Drawing.Size(178, 22);
			this.stateDownloadQualityMenu.Text = "更新状态及质量度";
			this.stateDownloadQualityMenu.Click += new System.EventHandler(this.stateMenu_Click);
			// 
			// reportMenu
			// 
			this.reportMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.stateReportDisableMenu,
			this.toolStripSeparator3,
			this.stateReportYesterdayMenu,
			this.toolStripSeparator4,
			this.stateReportWeekMenu,
			this.toolStripSeparator6,
			this.stateReportLastWeekMenu,
			this.toolStripSeparator5,
			this.stateReportMonthMenu,
			this.toolStripSeparator7,
			this.stateReportLastMonthMenu,
			this.toolStripSeparator8,
			this.stateReportUserDefinedMenu});
			this.reportMenu.Name = "reportMenu";
			this.reportMenu.Size = new System.Drawing.Size(161, 185);
			// 
			// stateReportDisableMenu
			// 
			this.stateReportDisableMenu.AutoToolTip = true;
			this.stateReportDisableMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.stateReportDisableMenu.Name = "stateReportDisableMenu";
			this.stateReportDisableMenu.Size = new System.Drawing.Size(160, 22);
			this.stateReportDisableMenu.Text = "不显示统计报告";
			this.stateReportDisableMenu.Click += new System.EventHandler(this.stateMenu_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.AutoSize = false;
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(157, 1);
			// 
			// stateReportYesterdayMenu
			// 
			this.stateReportYesterdayMenu.AutoToolTip = true;
			this.stateReportYesterdayMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.stateReportYesterdayMenu.Name = "stateReportYesterdayMenu";
			this.stateReportYesterdayMenu.Size = new System.Drawing.Size(160, 22);
			this.stateReportYesterdayMenu.Tag = "yesterday";
			this.stateReportYesterdayMenu.Text = "昨日";
			this.stateReportYesterdayMenu.Click += new System.EventHandler(this.stateMenu_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.AutoSize = false;
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(157, 1);
			// 
			// stateReportWeekMenu
			// 
			this.stateReportWeekMenu.AutoToolTip = true;
			this.stateReportWeekMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.stateReportWeekMenu.Name = "stateReportWeekMenu";
			this.stateReportWeekMenu.Size = new System.Drawing.Size(160, 22);
			this.stateReportWeekMenu.Tag = "week";
			this.stateReportWeekMenu.Text = "最近7天";
			this.stateReportWeekMenu.Click += new System.EventHandler(this.stateMenu_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.AutoSize = false;
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(157, 1);
			// 
			// stateReportLastWeekMenu
			// 
			this.stateReportLastWeekMenu.AutoToolTip = true;
			this.stateReportLastWeekMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.stateReportLastWeekMenu.Name = "stateReportLastWeekMenu";
			this.stateReportLastWeekMenu.Size = new System.Drawing.Size(160, 22);
			this.stateReportLastWeekMenu.Tag = "lastweek";
			this.stateReportLastWeekMenu.Text = "上周";
			this.stateReportLastWeekMenu.Click += new System.EventHandler(this.stateMenu_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.AutoSize = false;
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(157, 1);
			// 
			// stateReportMonthMenu
			// 
			this.stateReportMonthMenu.AutoToolTip = true;
			this.stateReportMonthMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.stateReportMonthMenu.Name = "stateReportMonthMenu";
			this.stateReportMonthMenu.Size = new System.Drawing.Size(160, 22);
			this.stateReportMonthMenu.Tag = "thismonth";
			this.stateReportMonthMenu.Text = "本月";
			this.stateReportMonthMenu.Click += new System.EventHandler(this.stateMenu_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.AutoSize = false;
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(157, 1);
			// 
			// stateReportLastMonthMenu
			// 
			this.stateReportLastMonthMenu.AutoToolTip = true;
			this.stateReportLastMonthMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.stateReportLastMonthMenu.Name = "stateReportLastMonthMenu";
			this.stateReportLastMonthMenu.Size = new System.Drawing.Size(160, 22);
			this.stateReportLastMonthMenu.Tag = "lastmonth";
			this.stateReportLastMonthMenu.Text = "上月";
			this.stateReportLastMonthMenu.Click += new System.EventHandler(this.stateMenu_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.AutoSize = false;
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(157, 1);
			// 
			// stateReportUserDefinedMenu
			// 
			this.stateReportUserDefinedMenu.AutoToolTip = true;
			this.stateReportUserDefinedMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.stateReportUserDefinedMenu.Name = "stateReportUserDefinedMenu";
			this.stateReportUserDefinedMenu.Size = new System.Drawing.Size(160, 22);
			this.stateReportUserDefinedMenu.Tag = "other";
			this.stateReportUserDefinedMenu.Text = "自定义";
			this.stateReportUserDefinedMenu.Click += new System.EventHandler(this.stateMenu_Click);
			// 
			// reportButton
			// 
			this.reportButton.Arrow = ((System.Drawing.Image)(resources.GetObject("reportButton.Arrow")));
			this.reportButton.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
			this.reportButton.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.reportButton.HasArrow = true;
			this.reportButton.Location = new System.Drawing.Point(201, 2);
			this.reportButton.Logo = ((System.Drawing.Image)(resources.GetObject("reportButton.Logo")));
			this.reportButton.Mode = StateState.Default;
			this.reportButton.Name = "reportButton";
			this.reportButton.Size = new System.Drawing.Size(132, 32);
			this.reportButton.TabIndex = 3;
			this.reportButton.Text = "查看统计报告";
			this.reportButton.Click += new System.EventHandler(this.stateButton_Click);
			// 
			// uploadButton
			// 
			this.uploadButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)));
			this.uploadButton.Arrow = null;
			this.uploadButton.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
			this.uploadButton.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.uploadButton.HasArrow = false;
			this.uploadButton.Location = new System.Drawing.Point(118, 2);
			this.uploadButton.Logo = ((System.Drawing.Image)(resources.GetObject("uploadButton.Logo")));
			this.uploadButton.Mode = StateState.Default;
			this.uploadButton.Name = "uploadButton";
			this.uploadButton.Size = new System.Drawing.Size(63, 32);
			this.uploadButton.TabIndex = 2;
			this.uploadButton.Text = "上传";
			this.uploadButton.Click += new System.EventHandler(this.stateButton_Click);
			// 
			// downloadButton
			// 
			this.downloadButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)));
			this.downloadButton.Arrow = ((System.Drawing.Image)(resources.GetObject("downloadButton.Arrow")));
			this.downloadButton.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
			this.downloadButton.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.downloadButton.HasArrow = true;
			this.downloadButton.Location = new System.Drawing.Point(22, 2);
			this.downloadButton.Logo = ((System.Drawing.Image)(resources.GetObject("downloadButton.Logo")));
			this.downloadButton.Margin = new System.Windows.Forms.Padding(0);
			this.downloadButton.Mode = StateState.Default;
			this.downloadButton.Name = "downloadButton";
			this.downloadButton.Size = new System.Drawing.Size(86, 32);
			this.downloadButton.TabIndex = 1;
			this.downloadButton.Text = "下载";
			this.downloadButton.Click += new System.EventHandler(this.stateButton_Click);
			// 
			// stateBar1
			// 
			this.stateBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.stateBar1.ArcHeight = 6;
			this.stateBar1.ArcWidth = 6;
			this.stateBar1.Location = new System.Drawing.Point(0, 0);
			this.stateBar1.Name = "stateBar1";
			this.stateBar1.Size = new System.Drawing.Size(600, 35);
			this.stateBar1.TabIndex = 0;
			this.stateBar1.Text = "stateBar1";
			// 
			// FormState
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.reportButton);
			this.Controls.Add(this.uploadButton);
			this.Controls.Add(this.downloadButton);
			this.Controls.Add(this.stateBar1);
			this.Name = "FormState";
			this.Size = new System.Drawing.Size(600, 35);
			this.downloadMenu.ResumeLayout(false);
			this.reportMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private StateBar stateBar1;
		private StateButton downloadButton;
		private StateButton uploadButton;
		private StateButton reportButton;
		private System.Windows.Forms.ContextMenuStrip downloadMenu;
		private System.Windows.Forms.ContextMenuStrip reportMenu;
		private System.Windows.Forms.ToolStripMenuItem stateDownloadMenu;
		private System.Windows.Forms.ToolStripMenuItem stateDownloadAccountMenu;
		private System.Windows.Forms.ToolStripMenuItem stateDownloadQualityMenu;
		private System.Windows.Forms.ToolStripMenuItem stateReportDisableMenu;
		private System.Windows.Forms.ToolStripMenuItem stateReportYesterdayMenu;
		private System.Windows.Forms.ToolStripMenuItem stateReportWeekMenu;
		private System.Windows.Forms.ToolStripMenuItem stateReportMonthMenu;
		private System.Windows.Forms.ToolStripMenuItem stateReportLastMonthMenu;
		private System.Windows.Forms.ToolStripMenuItem stateReportUserDefinedMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem stateReportLastWeekMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
	}
}
