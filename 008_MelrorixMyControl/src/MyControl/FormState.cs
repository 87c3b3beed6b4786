/*
 * Builds a status bar user control with download, upload and report buttons over a StateBar
 * background. The download and report buttons open context menus, while the upload button and each
 * menu item raise a public event. Host code customises the control through pass-through properties
 * that read and write the Text and Enabled state of the child buttons and menu items directly, so
 * no value is cached here. Each public event stores its subscribers in its own private delegate
 * field through explicit add and remove accessors. Clicks arrive at the designer-wired handlers
 * stateButton_Click and stateMenu_Click, which find the target by comparing the sender's Name with
 * each child's Name and invoke the matching delegate only when it has subscribers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Melrorix.Language;

namespace Melrorix.MyControl.MyControl
{
	/// <summary>
	/// 表格状态栏控件
	/// </summary>
	public partial class FormState : UserControl
	{
		/// <summary>
		/// InitializeComponent must run before the renderer assignments, because it creates
		/// downloadMenu and reportMenu; until then those fields are null.
		/// </summary>
		public FormState()
		{
			InitializeComponent();
			// Both context menus get the renderer returned by ToolStripRendererEx.GetInstance, so
			// they share that drawing instead of the default ToolStrip renderer.
			downloadMenu.Renderer = ToolStripRendererEx.GetInstance();
			reportMenu.Renderer = ToolStripRendererEx.GetInstance();
		}

		/// <summary>
		/// 下载按钮文本
		/// </summary>
		public string DownloadText
		{
			// Each text property reads and writes the child control's Text with no backing field,
			// so a value set by the host shows at once and the getter reflects any change made
			// elsewhere to that child.
			get
			{
				return downloadButton.Text;
			}
			set
			{
				downloadButton.Text = value;
			}
		}

		/// <summary>
		/// 下载最近更新文本
		/// </summary>
		public string UpdateLatelyText
		{
			// The designer sets stateDownloadMenu and the separator after it to Visible = false,
			// so this text and UpdateLatelyEnabled only reach users if that item's Visible is
			// changed at runtime.
			get
			{
				return stateDownloadMenu.Text;
			}
			set
			{
				stateDownloadMenu.Text = value;
			}
		}

		/// <summary>
		/// 下载账户信息文本
		/// </summary>
		public string UpdateAccountText
		{
			get
			{
				return stateDownloadAccountMenu.Text;
			}
			set
			{
				stateDownloadAccountMenu.Text = value;
			}
		}

		/// <summary>
		/// 更新状态及质量度文本
		/// </summary>
		public string UpdateQualityText
		{
			get
			{
				return stateDownloadQualityMenu.Text;
			}
			set
			{
				stateDownloadQualityMenu.Text = value;
			}
		}

		/// <summary>
		/// 上传钮文本
		/// </summary>
		public string UploadText
		{
			get
			{
				return uploadButton.Text;
			}
			set
			{
				uploadButton.Text = value;
			}
		}

		/// <summary>
		/// 统计报告按钮文本
		/// </summary>
		public string ReportText
		{
			get
			{
				return reportButton.Text;
			}
			set
			{
				reportButton.Text = value;
			}
		}

		/// <summary>
		/// 不显示统计报告文本
		/// </summary>
		public string OptionReportDisableText
		{
			get
			{
				return stateReportDisableMenu.Text;
			}
			set
			{
				stateReportDisableMenu.Text = value;
			}
		}

		/// <summary>
		/// 统计报告显示昨天文本
		/// </summary>
		public string OptionReportYesterdayText
		{
			get
			{
				return stateReportYesterdayMenu.Text;
			}
			set
			{
				stateReportYesterdayMenu.Text = value;
			}
		}

		/// <summary>
		/// 统计报告显示最近7天文本
		/// </summary>
		public string OptionReportWeekText
		{
			get
			{
				return stateReportWeekMenu.Text;
			}
			set
			{
				stateReportWeekMenu.Text = value;
			}
		}

        /// <summary>
        /// 统计报告显示上周文本
        /// </summary>
        public string OptionReportLastWeekText
        {
            get
            {
                return stateReportLastWeekMenu.Text;
            }
            set
            {
                stateReportLastWeekMenu.Text = value;
            }
        }

		/// <summary>
		/// 统计报告显示本月文本
		/// </summary>
		public string OptionReportMonthText
		{
			get
			{
				return stateReportMonthMenu.Text;
			}
			set
			{
				stateReportMonthMenu.Text = value;
			}
		}

		/// <summary>
		/// 统计报告显示上月文本
		/// </summary>
		public string OptionReportLastMonthText
		{
			get
			{
				return stateReportLastMonthMenu.Text;
			}
			set
			{
				stateReportLastMonthMenu.Text = value;
			}
		}

		/// <summary>
		/// 统计报告显示用户自定义文本
		/// </summary>
		public string OptionReportUserDefinedText
		{
			get
			{
				return stateReportUserDefinedMenu.Text;
			}
			set
			{
				stateReportUserDefinedMenu.Text = value;
			}
		}

		/// <summary>
		/// 下载按钮是否可用
		/// </summary>
		public bool DownloadEnabled
		{
			// Enabled properties forward to the child control in the same way. A disabled menu
			// item stays in its menu but raises no Click, so stateMenu_Click never fires its
			// event. A disabled download or report button cannot open its menu.
			get
			{
				return downloadButton.Enabled;
			}
			set
			{
				downloadButton.Enabled = value;
			}
		}

		/// <summary>
		/// 下载最近更新是否可用
		/// </summary>
		public bool UpdateLatelyEnabled
		{
			get
			{
				return stateDownloadMenu.Enabled;
			}
			set
			{
				stateDownloadMenu.Enabled = value;
			}
		}

		/// <summary>
		/// 下载账户信息是否可用
		/// </summary>
		public bool UpdateAccountEnabled
		{
			get
			{
				return stateDownloadAccountMenu.Enabled;
			}
			set
			{
				stateDownloadAccountMenu.Enabled = value;
			}
		}

		/// <summary>
		/// 更新状态及质量度
		/// </summary>
		public bool UpdateQualityEnabled
		{
			get
			{
				return stateDownloadQualityMenu.Enabled;
			}
			set
			{
				stateDownloadQualityMenu.Enabled = value;
			}
		}

		/// <summary>
		/// 上传按钮可用
		/// </summary>
		public bool UploadEnabled
		{
			get
			{
				return uploadButton.Enabled;
			}
			set
			{
				uploadButton.Enabled = value;
			}
		}

		/// <summary>
		/// 统计报告按钮可用
		/// </summary>
		public bool ReportEnabled
		{
			get
			{
				return reportButton.Enabled;
			}
			set
			{
				reportButton.Enabled = value;
			}
		}
		
		/// <summary>
		/// 不显示统计报告
		/// </summary>
		public bool OptionReportDisableEnabled
		{
			get
			{
				return stateReportDisableMenu.Enabled;
			}
			set
			{
				stateReportDisableMenu.Enabled = value;
			}
		}

		/// <summary>
		/// 统计报告显示昨日
		/// </summary>
		public bool OptionReportYesterdayEnabled
		{
			get
			{
				return stateReportYesterdayMenu.Enabled;
			}
			set
			{
				stateReportYesterdayMenu.Enabled = value;
			}
		}

		/// <summary>
		/// 统计报告显示最近7天
		/// </summary>
		public bool OptionReportWeekEnabled
		{
			get
			{
				return stateReportWeekMenu.Enabled;
			}
			set
			{
				stateReportWeekMenu.Enabled = value;
			}
		}

        /// <summary>
        /// 统计报告显示上周
        /// </summary>
        public bool OptionReportLastWeekEnabled
        {
            get
            {
                return stateReportLastWeekMenu.Enabled;
            }
            set
            {
                stateReportLastWeekMenu.Enabled = value;
            }
        }

		/// <summary>
		/// 统计报告显示本月
		/// </summary>
		public bool OptionReportMonthEnable
		{
			get
			{
				return stateReportMonthMenu.Enabled;
			}
			set
			{
				stateReportMonthMenu.Enabled = value;
			}
		}

		/// <summary>
		/// 统计报告显示上月
		/// </summary>
		public bool OptionReportLastMonthEnabled
		{
			get
			{
				return stateReportLastMonthMenu.Enabled;
			}
			set
			{
				stateReportLastMonthMenu.Enabled = value;
			}
		}

		/// <summary>
		/// 统计报告显示用户自定义
		/// </summary>
		public bool OptionReportUserDefinedEnable
		{
			get
			{
				return stateReportUserDefinedMenu.Enabled;
			}
			set
			{
				stateReportUserDefinedMenu.Enabled = value;
			}
		}

		#region 状态栏事件
		#region 下载事件
		/// <summary>
		/// Each event keeps its handlers in a private delegate field that add and remove combine
		/// into and take out of. The field is null until the first handler is added and becomes
		/// null again after the last one is removed, which is why the raising code checks for null.
		/// </summary>
		private EventHandler _downLoadEventHandler;
		/// <summary>
		/// 下载最近更新，需要自定义
		/// </summary>
		[Category("自定义"),Description("下载最近更新")]
		public event EventHandler DownLoadEvent
		{
			add { _downLoadEventHandler += value; }
			remove { _downLoadEventHandler -= value; }
		}

		private EventHandler _downLoadAccountEventHandler;
		/// <summary>
		/// 下载账户信息，需要自定义
		/// </summary>
		[Category("自定义"), Description("下载账户信息")]
		public event EventHandler DownLoadAccountEvent
		{
			add { _downLoadAccountEventHandler += value; }
			remove { _downLoadAccountEventHandler -= value; }
		}

		private EventHandler _downLoadQualityEventHandler;
		/// <summary>
		/// 更新账户信息及质量度，需要自定义
		/// </summary>
		[Category("自定义"), Description("更新状态及质量度")]
		public event EventHandler DownLoadQualityEvent
		{
			add { _downLoadQualityEventHandler += value; }
			remove { _downLoadQualityEventHandler -= value; }
		}
		#endregion

		#region 统计报告事件
		private EventHandler _reportDisableEventHandler;
		/// <summary>
		/// 统计报告不显示，需要自定义
		/// </summary>
		[Category("自定义"), Description("不显示统计报告")]
		public event EventHandler ReportDisableEvent
		{
			add { _reportDisableEventHandler += value; }
			remove { _reportDisableEventHandler -= value; }
		}

		private EventHandler _reportYesterdayEventHandler;
		/// <summary>
		/// 统计报告显示昨日，需要自定义
		/// </summary>
		[Category("自定义"), Description("统计报告显示昨日")]
		public event EventHandler ReportYesterdayEvent
		{
			add { _reportYesterdayEventHandler += value; }
			remove { _reportYesterdayEventHandler -= value; }
		}

		private EventHandler _reportTodayEventHandler;
		/// <summary>
		/// 统计报告显示今日，需要自定义
		/// </summary>
		[Category("自定义"), Description("统计报告显示今天")]
		public event EventHandler ReportTodayEvent
		{
			add { _reportTodayEventHandler += value; }
			remove { _reportTodayEventHandler -= value; }
		}

		private EventHandler _reportWeekEventHandler;
		/// <summary>
		/// 统计报告显示最近7天，需要自定义
		/// </summary>
		[Category("自定义"), Description("统计报告显示最近7天")]
		public event EventHandler ReportWeekEvent
		{
			add { _reportWeekEventHandler += value; }
			remove { _reportWeekEventHandler -= value; }
		}

		private EventHandler _reportLastWeekEventHandler;
		/// <summary>
		/// 统计报告显示上周，需要自定义
		/// </summary>
		[Category("自定义"), Description("统计报告显示上周")]
		public event EventHandler ReportLastWeekEvent
		{
			add { _reportLastWeekEventHandler += value; }
			remove { _reportLastWeekEventHandler -= value; }
		}

		private EventHandler _reportMonthEventHandler;
		/// <summary>
		/// 统计报告显示本月，需要自定义
		/// </summary>
		[Category("自定义"), Description("统计报告显示本月")]
		public event EventHandler ReportMonthEvent
		{
			add { _reportMonthEventHandler += value; }
			remove { _reportMonthEventHandler -= value; }
		}

		private EventHandler _reportLastMonthEventHandler;
		/// <summary>
		/// 统计报告显示上月，需要自定义
		/// </summary>
		[Category("自定义"), Description("统计报告显示上月")]
		public event EventHandler ReportLastMonthEvent
		{
			add { _reportLastMonthEventHandler += value; }
			remove { _reportLastMonthEventHandler -= value; }
		}

		private EventHandler _reportUserDefinedEventHandler;
		/// <summary>
		/// 统计报告显示自定义，需要自定义
		/// </summary>
		[Category("自定义"), Description("统计报告显示自定义")]
		public event EventHandler ReportUserDefinedEvent
		{
			add { _reportUserDefinedEventHandler += value; }
			remove { _reportUserDefinedEventHandler -= value; }
		}
		#endregion

		#region 上传事件
		/// <summary>
		/// The upload event is raised straight from the button click, with no menu in between, and
		/// with the FormState itself as sender.
		/// </summary>
		private EventHandler _uploadLoadEventHandler;
		/// <summary>
		/// 上传事件，需要自定义
		/// </summary>
		[Category("自定义"), Description("上传事件")]
		public event EventHandler UploadLoadEvent
		{
			add { _uploadLoadEventHandler += value; }
			remove { _uploadLoadEventHandler -= value; }
		}
		#endregion
		#endregion

		#region 状态栏菜单事件
		/// <summary>
		/// Click handler shared by all three StateButtons. The download and report buttons open
		/// their menus, and the upload button raises its event.
		/// </summary>
		private void stateButton_Click(object sender, EventArgs e)
		{
			// The sender is expected to be one of the designer-wired StateButtons. The as-cast
			// yields null for any other sender, and reading Name on it would then throw
			// NullReferenceException.
			StateButton stateButton = sender as StateButton;
			// The button is identified by Name, which relies on the designer giving each button a
			// distinct Name. The menu opens at the button's X and at its Y minus the menu height,
			// in this control's coordinates, so it appears above the bar. For example, with
			// downloadButton at (22, 2) and a menu height of 81, the top-left lands at (22, -79);
			// the report menu with height 185 lands at (201, -183).
			if (stateButton.Name == downloadButton.Name)
				downloadMenu.Show(this, stateButton.Location.X, stateButton.Location.Y - downloadMenu.Height);
			else if (stateButton.Name == reportButton.Name)
				reportMenu.Show(this, stateButton.Location.X, stateButton.Location.Y - reportMenu.Height);
			else if (stateButton.Name == uploadButton.Name)
				if (_uploadLoadEventHandler != null)
					_uploadLoadEventHandler(this, new EventArgs());
		}

		/// <summary>
		/// Click handler shared by every item in both menus, mapping each item to its event. Menu
		/// events pass the clicked ToolStripMenuItem as sender, so subscribers can read its Text or
		/// Tag. Every report item except the disable item carries a designer Tag: yesterday, week,
		/// lastweek, thismonth, lastmonth or other.
		/// </summary>
		private void stateMenu_Click(object sender, EventArgs e)
		{
			// As with the buttons, a sender that is not a ToolStripMenuItem makes the cast null,
			// and the Name access then throws.
			ToolStripMenuItem stateMenu = sender as ToolStripMenuItem;
			// Branch order does not change the result, because each menu item has a distinct Name;
			// the last-week branch at the end is matched like any other.
			if (stateMenu.Name == stateDownloadMenu.Name)
			{
				// The null check skips raising when nobody has subscribed. A new EventArgs is
				// created for each click; handlers see an empty argument just as with
				// EventArgs.Empty.
				if (_downLoadEventHandler != null)
					_downLoadEventHandler(stateMenu, new EventArgs());
			}
			else if (stateMenu.Name == stateDownloadAccountMenu.Name)
			{
				if (_downLoadAccountEventHandler != null)
					_downLoadAccountEventHandler(stateMenu, new EventArgs());
			}
			else if (stateMenu.Name == stateDownloadQualityMenu.Name)
			{
				if (_downLoadQualityEventHandler != null)
					_downLoadQualityEventHandler(stateMenu, new EventArgs());
			}
			else if (stateMenu.Name == stateReportDisableMenu.Name)
			{
				if (_reportDisableEventHandler != null)
					_reportDisableEventHandler(stateMenu, new EventArgs());
			}
			else if (stateMenu.Name == stateReportYesterdayMenu.Name)
			{
				if (_reportYesterdayEventHandler != null)
					_reportYesterdayEventHandler(stateMenu, new EventArgs());
			}
			else if (stateMenu.Name == stateReportWeekMenu.Name)
			{
				if (_reportWeekEventHandler != null)
					_reportWeekEventHandler(stateMenu, new EventArgs());
			}
			else if (stateMenu.Name == stateReportMonthMenu.Name)
			{
				if (_reportMonthEventHandler != null)
					_reportMonthEventHandler(stateMenu, new EventArgs());
			}
			else if (stateMenu.Name == stateReportLastMonthMenu.Name)
			{
				if (_reportLastMonthEventHandler != null)
					_reportLastMonthEventHandler(stateMenu, new EventArgs());
			}
			else if (stateMenu.Name == stateReportUserDefinedMenu.Name)
			{
				if (_reportUserDefinedEventHandler != null)
					_reportUserDefinedEventHandler(stateMenu, new EventArgs());
			}
            else if (stateMenu.Name == stateReportLastWeekMenu.Name)
            {
                if (_reportLastWeekEventHandler != null)
                    _reportLastWeekEventHandler(stateMenu, new EventArgs());
            }
		}
		#endregion
	}
}
