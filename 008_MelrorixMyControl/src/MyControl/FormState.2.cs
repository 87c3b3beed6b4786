/*
 * A strip control that lays three StateButtons over a rounded StateBar and turns clicks into the
 * public events declared below. Clicking download or report opens a context menu just above that
 * button, while clicking upload raises UploadLoadEvent at once. Every menu item feeds one shared
 * handler, which matches the clicked item by Name and raises the event for that item. The Text and
 * Enabled properties read and write the wrapped buttons and menu items directly, so a host can
 * relabel or disable any entry without reaching into the control.
 */
namespace Melrorix.MyControl.MyControl
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class FormState : UserControl
	{
		/// <summary>
		/// Both context menus are created with this container, so disposing it in Dispose also
		/// releases the menus.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Added to Controls last, so it sits at the back of the z-order and the three buttons draw
		/// on top of it.
		/// </summary>
		private StateBar stateBar1;
		private StateButton downloadButton;
		private StateButton uploadButton;
		private StateButton reportButton;

		private ContextMenuStrip downloadMenu;
		private ContextMenuStrip reportMenu;

		/// <summary>
		/// Starts hidden, along with toolStripSeparator1, so the download menu first shows only the
		/// account and quality items.
		/// </summary>
		private ToolStripMenuItem stateDownloadMenu;
		private ToolStripMenuItem stateDownloadAccountMenu;
		private ToolStripMenuItem stateDownloadQualityMenu;

		private ToolStripMenuItem stateReportDisableMenu;
		private ToolStripMenuItem stateReportYesterdayMenu;
		private ToolStripMenuItem stateReportWeekMenu;
		private ToolStripMenuItem stateReportMonthMenu;
		private ToolStripMenuItem stateReportLastMonthMenu;
		private ToolStripMenuItem stateReportUserDefinedMenu;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripMenuItem stateReportLastWeekMenu;
		private ToolStripSeparator toolStripSeparator5;

		/// <summary>
		/// The renderer must be set after InitializeComponent, because both menus are null until
		/// that call creates them.
		/// </summary>
		public FormState()
		{
			this.InitializeComponent();
			this.downloadMenu.Renderer = ToolStripRendererEx.GetInstance();
			this.reportMenu.Renderer = ToolStripRendererEx.GetInstance();
		}

		/// <summary>
		/// Each Text property reads and writes the wrapped control's Text directly with no cached
		/// copy, so a read returns whatever the control shows, including the designer's default
		/// text.
		/// </summary>
		public string DownloadText
		{
			get { return this.downloadButton.Text; }
			set { this.downloadButton.Text = value; }
		}

		public string UpdateLatelyText
		{
			get { return this.stateDownloadMenu.Text; }
			set { this.stateDownloadMenu.Text = value; }
		}

		public string UpdateAccountText
		{
			get { return this.stateDownloadAccountMenu.Text; }
			set { this.stateDownloadAccountMenu.Text = value; }
		}

		public string UpdateQualityText
		{
			get { return this.stateDownloadQualityMenu.Text; }
			set { this.stateDownloadQualityMenu.Text = value; }
		}

		public string UploadText
		{
			get { return this.uploadButton.Text; }
			set { this.uploadButton.Text = value; }
		}

		public string ReportText
		{
			get { return this.reportButton.Text; }
			set { this.reportButton.Text = value; }
		}

		public string OptionReportDisableText
		{
			get { return this.stateReportDisableMenu.Text; }
			set { this.stateReportDisableMenu.Text = value; }
		}

		public string OptionReportYesterdayText
		{
			get { return this.stateReportYesterdayMenu.Text; }
			set { this.stateReportYesterdayMenu.Text = value; }
		}

		public string OptionReportWeekText
		{
			get { return this.stateReportWeekMenu.Text; }
			set { this.stateReportWeekMenu.Text = value; }
		}

		public string OptionReportLastWeekText
		{
			get { return this.stateReportLastWeekMenu.Text; }
			set { this.stateReportLastWeekMenu.Text = value; }
		}

		public string OptionReportMonthText
		{
			get { return this.stateReportMonthMenu.Text; }
			set { this.stateReportMonthMenu.Text = value; }
		}

		public string OptionReportLastMonthText
		{
			get { return this.stateReportLastMonthMenu.Text; }
			set { this.stateReportLastMonthMenu.Text = value; }
		}

		public string OptionReportUserDefinedText
		{
			get { return this.stateReportUserDefinedMenu.Text; }
			set { this.stateReportUserDefinedMenu.Text = value; }
		}

		/// <summary>
		/// A disabled button raises no Click, so its menu cannot open. A disabled menu item raises
		/// no Click either, so its event is never fired.
		/// </summary>
		public bool DownloadEnabled
		{
			get { return this.downloadButton.Enabled; }
			set { this.downloadButton.Enabled = value; }
		}

		public bool UpdateLatelyEnabled
		{
			get { return this.stateDownloadMenu.Enabled; }
			set { this.stateDownloadMenu.Enabled = value; }
		}

		public bool UpdateAccountEnabled
		{
			get { return this.stateDownloadAccountMenu.Enabled; }
			set { this.stateDownloadAccountMenu.Enabled = value; }
		}
		public bool UpdateQualityEnabled
		{
			get { return this.stateDownloadQualityMenu.Enabled; }
			set { this.stateDownloadQualityMenu.Enabled = value; }
		}

		public bool UploadEnabled
		{
			get { return this.uploadButton.Enabled; }
			set { this.uploadButton.Enabled = value; }
		}


		public bool ReportEnabled
		{
			get { return this.reportButton.Enabled; }
			set { this.reportButton.Enabled = value; }
		}

		public bool OptionReportDisableEnabled
		{
			get { return this.stateReportDisableMenu.Enabled; }
			set { this.stateReportDisableMenu.Enabled = value; }
		}

		public bool OptionReportYesterdayEnabled
		{
			get { return this.stateReportYesterdayMenu.Enabled; }
			set { this.stateReportYesterdayMenu.Enabled = value; }
		}

		public bool OptionReportWeekEnabled
		{
			get { return this.stateReportWeekMenu.Enabled; }
			set { this.stateReportWeekMenu.Enabled = value; }
		}

		public bool OptionReportLastWeekEnabled
		{
			get { return this.stateReportLastWeekMenu.Enabled; }
			set { this.stateReportLastWeekMenu.Enabled = value; }
		}

		public bool OptionReportMonthEnable
		{
			get { return this.stateReportMonthMenu.Enabled; }
			set { this.stateReportMonthMenu.Enabled = value; }
		}

		public bool OptionReportLastMonthEnabled
		{
			get { return this.stateReportLastMonthMenu.Enabled; }
			set { this.stateReportLastMonthMenu.Enabled = value; }
		}

		public bool OptionReportUserDefinedEnable
		{
			get { return this.stateReportUserDefinedMenu.Enabled; }
			set { this.stateReportUserDefinedMenu.Enabled = value; }
		}


		/// <summary>
		/// The Category and Description attributes only group and label these events in the
		/// designer's property grid.
		/// </summary>
		[Category("自定义")]
		[Description("下载最近更新")]
		public event EventHandler DownLoadEvent;

		[Category("自定义")]
		[Description("下载账户信息")]
		public event EventHandler DownLoadAccountEvent;

		[Category("自定义")]
		[Description("更新状态及质量度")]
		public event EventHandler DownLoadQualityEvent;

		[Category("自定义")]
		[Description("不显示统计报告")]
		public event EventHandler ReportDisableEvent;

		[Category("自定义")]
		[Description("统计报告显示昨日")]
		public event EventHandler ReportYesterdayEvent;

		[Category("自定义")]
		[Description("统计报告显示今天")]
		public event EventHandler ReportTodayEvent;

		[Category("自定义")]
		[Description("统计报告显示最近7天")]
		public event EventHandler ReportWeekEvent;

		[Category("自定义")]
		[Description("统计报告显示上周")]
		public event EventHandler ReportLastWeekEvent;

		[Category("自定义")]
		[Description("统计报告显示本月")]
		public event EventHandler ReportMonthEvent;

		[Category("自定义")]
		[Description("统计报告显示上月")]
		public event EventHandler ReportLastMonthEvent;

		[Category("自定义")]
		[Description("统计报告显示自定义")]
		public event EventHandler ReportUserDefinedEvent;

		[Category("自定义")]
		[Description("上传事件")]
		public event EventHandler UploadLoadEvent;

		/// <summary>
		/// Handles Click for the three StateButtons only, as wired in InitializeComponent, and
		/// tells them apart by Name. Each menu opens at the button's left edge and one menu height
		/// above its top, in this control's coordinates. For example, with the download button at
		/// (22, 2) and an 81-pixel menu, the menu opens at (22, -79), so it rises above the strip
		/// rather than covering it.
		/// </summary>
		private void stateButton_Click(object sender, EventArgs e)
		{
			StateButton button = sender as StateButton;
			if (button.Name == this.downloadButton.Name)
			{
				this.downloadMenu.Show(this, button.Location.X, button.Location.Y - this.downloadMenu.Height);
				return;
			}

			if (button.Name == this.reportButton.Name)
			{
				this.reportMenu.Show(this, button.Location.X, button.Location.Y - this.reportMenu.Height);
				return;
			}

			if (button.Name == this.uploadButton.Name)
			{
				// With no subscriber, clicking upload does nothing.
				if (this.UploadLoadEvent != null)
					this.UploadLoadEvent(this, new EventArgs());
				return;
			}
		}

		/// <summary>
		/// Handles Click for all nine menu items and raises the event whose item Name matches,
		/// returning on the first match. The sender passed on is the menu item, not this control,
		/// so a subscriber can read the item's Tag, such as "week" or "lastmonth", to tell which
		/// report range was chosen. The order of the checks differs from the menu order, which is
		/// harmless because every item Name is distinct.
		/// </summary>
		private void stateMenu_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			if (item.Name == this.stateDownloadMenu.Name)
			{
				if (this.DownLoadEvent != null)
					this.DownLoadEvent(item, new EventArgs());
				return;
			}

			if (item.Name == this.stateDownloadAccountMenu.Name)
			{
				if (this.DownLoadAccountEvent != null)
					this.DownLoadAccountEvent(item, new EventArgs());
				return;
			}

			if (item.Name == this.stateDownloadQualityMenu.Name)
			{
				if (this.DownLoadQualityEvent != null)
					this.DownLoadQualityEvent(item, new EventArgs());
				return;
			}

			if (item.Name == this.stateReportDisableMenu.Name)
			{
				if (this.ReportDisableEvent != null)
					this.ReportDisableEvent(item, new EventArgs());
				return;
			}

			if (item.Name == this.stateReportYesterdayMenu.Name)
			{
				if (this.ReportYesterdayEvent != null)
					this.ReportYesterdayEvent(item, new EventArgs());
				return;
			}

			if (item.Name == this.stateReportWeekMenu.Name)
			{
				if (this.ReportWeekEvent != null)
					this.ReportWeekEvent(item, new EventArgs());
				return;
			}

			if (item.Name == this.stateReportMonthMenu.Name)
			{
				if (this.ReportMonthEvent != null)
					this.ReportMonthEvent(item, new EventArgs());
				return;
			}

			if (item.Name == this.stateReportLastMonthMenu.Name)
			{
				if (this.ReportLastMonthEvent != null)
					this.ReportLastMonthEvent(item, new EventArgs());
				return;
			}

			if (item.Name == this.stateReportUserDefinedMenu.Name)
			{
				if (this.ReportUserDefinedEvent != null)
					this.ReportUserDefinedEvent(item, new EventArgs());
				return;
			}

			if (item.Name == this.stateReportLastWeekMenu.Name)
			{
				if (this.ReportLastWeekEvent != null)
					this.ReportLastWeekEvent(item, new EventArgs());
				return;
			}
		}

		/// <summary>
		/// Releases the component container, and with it both menus, before the base class disposes
		/// the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds both menus and the four child controls. Separators have AutoSize off and are 1
		/// pixel high, and each item has a 3-pixel top margin, which sets the menu's spacing. The
		/// buttons are placed left to right at x 22, 118 and 201 over the 600 by 35 StateBar. Their
		/// logo and arrow images come from the control's resource file. Button clicks go to
		/// stateButton_Click and item clicks go to stateMenu_Click.
		/// </summary>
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
			this.reportButton = new Melrorix.MyControl.MyControl.StateButton();
			this.uploadButton = new Melrorix.MyControl.MyControl.StateButton();
			this.downloadButton = new Melrorix.MyControl.MyControl.StateButton();
			this.stateBar1 = new Melrorix.MyControl.MyControl.StateBar();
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
			this.reportButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.reportButton.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.reportButton.HasArrow = true;
			this.reportButton.Location = new System.Drawing.Point(201, 2);
			this.reportButton.Logo = ((System.Drawing.Image)(resources.GetObject("reportButton.Logo")));
			this.reportButton.Mode = Melrorix.MyControl.MyControl.StateState.Default;
			this.reportButton.Name = "reportButton";
			this.reportButton.Size = new System.Drawing.Size(132, 32);
			this.reportButton.TabIndex = 3;
			this.reportButton.Text = "查看统计报告";
			this.reportButton.Click += new System.EventHandler(this.stateButton_Click);
			// 
			// uploadButton
			// 
			this.uploadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left));
			this.uploadButton.Arrow = null;
			this.uploadButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.uploadButton.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.uploadButton.HasArrow = false;
			this.uploadButton.Location = new System.Drawing.Point(118, 2);
			this.uploadButton.Logo = ((System.Drawing.Image)(resources.GetObject("uploadButton.Logo")));
			this.uploadButton.Mode = Melrorix.MyControl.MyControl.StateState.Default;
			this.uploadButton.Name = "uploadButton";
			this.uploadButton.Size = new System.Drawing.Size(63, 32);
			this.uploadButton.TabIndex = 2;
			this.uploadButton.Text = "上传";
			this.uploadButton.Click += new System.EventHandler(this.stateButton_Click);
			// 
			// downloadButton
			// 
			this.downloadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left));
			this.downloadButton.Arrow = ((System.Drawing.Image)(resources.GetObject("downloadButton.Arrow")));
			this.downloadButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.downloadButton.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.downloadButton.HasArrow = true;
			this.downloadButton.Location = new System.Drawing.Point(22, 2);
			this.downloadButton.Logo = ((System.Drawing.Image)(resources.GetObject("downloadButton.Logo")));
			this.downloadButton.Margin = new System.Windows.Forms.Padding(0);
			this.downloadButton.Mode = Melrorix.MyControl.MyControl.StateState.Default;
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
	}
}
