/*
 * Main window of the application. The constructor generates tokens, checks the environment,
 * registers an account passed on the command line and shows a logo dialog; only after that does it
 * build the layout and the shared page controls held in MyApplication. A tab bar selection goes
 * through tabControlBar_TabSelectedChanged into SetTabContent, which swaps the page shown in
 * tabPanel and decides which sub-tab row is visible, while search box changes are forwarded to the
 * search control of the selected page. Ribbon events open dialogs for import, export, backup,
 * download, upload, reports and URL tracing, and a finished download or upload funnels into
 * DownOrUploadComplete, which reloads users and refreshes every page. On Shown a background worker
 * loads data behind a progress dialog, and a thread-pool timer polls for pushed messages. Closing
 * either hides the window or exits, depending on a stored setting, unless _SystemExit has been set
 * by the exit menu or an update path.
 */
namespace Melrorix.Windows {
	using Newtonsoft.Json;
	using Melrorix.MyControl;
	using Melrorix.MyControl.MyControl;
	using Melrorix.Present;
	using Melrorix.Windows.InputStyle;
	using Melrorix.Windows.MyClass;
	using Melrorix.Windows.MyClass.BatchLogic;
	using Melrorix.Windows.MyControl;
	using Melrorix.Windows.MyControl.CrownCommonKey;
	using Melrorix.Windows.MyControl.CrownList;
	using Melrorix.Windows.MyControl.Filter;
	using Melrorix.Windows.MyControl.SearchTermsReport;
	using Melrorix.Windows.Properties;
	using Melrorix.Windows.Upload;
	using ICSharpCode.SharpZipLib.Zip;
	using Melrorix.Language;
	using RENNOTIA.API.Melrorix;
	using RENNOTIA.API.Melrorix.Servers;
	using RENNOTIA.BizConstants;
	using RENNOTIA.Bll;
	using RENNOTIA.Common;
	using RENNOTIA.DalSqlite.Common;
	using RENNOTIA.Log;
	using RENNOTIA.Model;
	using RENNOTIA.Model.Common;
	using RENNOTIA.Model.SaveSetting;
	using RENNOTIA.Model.MelrorixEnum;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Management;
	using System.Net;
	using System.Runtime.InteropServices;
	using System.Text.RegularExpressions;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Web;
	using System.Windows.Forms;
	using TraceFramework;
	using MyTools = RENNOTIA.Common.MyTools;
	using Setting = RENNOTIA.Common.Setting;

	public partial class MyMainForm : MyForm {
		/// <summary>
		/// Win32 call that reads a window's style bits; MainForm_Load uses it with GWL_STYLE to get
		/// the current style before adding bits to it.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="GetWindowLong", CharSet = CharSet.Auto)]
		public static extern int GetWindowLong(HandleRef hWnd, int nIndex);
		/// <summary>
		/// Writes the style back; used with the value just read, so existing bits are kept and only
		/// the OR-ed flags are added.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="SetWindowLong", CharSet = CharSet.Auto)]
		public static extern IntPtr SetWindowLong(HandleRef hWnd, int nIndex, int dwNewLong);

		/// <summary>
		/// Index of the window style for GetWindowLong and SetWindowLong.
		/// </summary>
		private const int GWL_STYLE = -16;
		/// <summary>
		/// Style flags that MainForm_Load OR-s into the window style, giving the form a system menu
		/// and a minimize box.
		/// </summary>
		private const int WS_SYSMENU = 0x80000;
		private const int WS_MINIMIZEBOX = 0x20000;

		#region Common

		//新增二级tab页标志
		public const string tabPlan = "tabPlan";
		public const string tabGroup = "tabGroup";
		public const string tabKeyword = "tabKeyword";
		public const string tabIdea = "tabIdea";
		public const string tabAccount = "tabAccount";

		/// <summary>
		/// Parameterless delegate used to post UI work with BeginInvoke in the quality-status
		/// handlers.
		/// </summary>
		private delegate void DisplayHandler();
		// 判断新版本的时间间隔：15秒
		private static readonly int NOTIFY_INIT = 15 * 1000;
		// 判断新版本的时间间隔：30分钟
		private static readonly int NOTIFY_INTERVAL = 30 * 60 * 1000;
		/// <summary>
		/// Folder of the running executable, read once when the class is first used.
		/// </summary>
		public static readonly string INSTALL_DIRECTORY = Application.StartupPath;

		/// <summary>
		/// Set by the exit menu item and by the update paths; MainForm_FormClosing checks it first,
		/// so the window really closes instead of following the stored close behaviour.
		/// </summary>
		private bool _SystemExit;
		/// <summary>
		/// Its DoWork handler is hooked in the constructor, and it is started once in
		/// MyMainForm_Shown, so backWorker_DoWork runs off the UI thread.
		/// </summary>
		private BackgroundWorker worker = new BackgroundWorker();
		MainPresenter _mainPresenter;

		/// <summary>
		/// The popup currently open from the settings button; systemSettingPopupClosing moves it to
		/// closedSettingPopup and sets this field to null.
		/// </summary>
		private ToolStripDropDown systemSettingPopup;
		// The popup of the last click, closed: the next click disposes it with its MySetting, when
		// none of its handlers (a help item's dialog among them) is still running.
		private ToolStripDropDown closedSettingPopup;
		/// <summary>
		/// Progress dialog of a quality and status sync; it is created on the UI thread by the Init
		/// notification and disposed in MyMenu_UpdateQualityEvent before a new sync is prepared.
		/// </summary>
		private MyBackOperationMessageDialog updateQualityStatusDlg;
		/// <summary>
		/// Subject of the current sync run; closing the progress dialog calls Close on it.
		/// </summary>
		private UpdateQualityStatusSubject updateQualityStatusSubject;
		/// <summary>
		/// Database key built in MainForm_Load; GetReportType overwrites its Key with the current
		/// account id before each lookup, so the one instance is reused.
		/// </summary>
		private DBKey aDbkey;
		/// <summary>
		/// True when the last search-condition selection had the same Num as the one before;
		/// C_Search_OnSearchIndexChanged uses it to decide whether to reload when the tab does not
		/// change.
		/// </summary>
		private bool isSameIndex;
		/// <summary>
		/// Num of the previous search-condition selection; it starts at 0, so the first comparison
		/// is against 0.
		/// </summary>
		private int JudgeIndex;
		/// <summary>
		/// Thread-pool timer that calls CheckNotify first after NOTIFY_INIT and then every
		/// NOTIFY_INTERVAL; CheckNotify stops it after three failed polls.
		/// </summary>
		private System.Threading.Timer notifyTimer;
		/// <summary>
		/// Failed polls since the last shown message; a shown message resets it to 0.
		/// </summary>
		private int notifyFailedCount;
		/// <summary>
		/// Guard that makes a timer tick return at once while an earlier poll is still running, for
		/// example while its message dialog is open.
		/// </summary>
		private bool alreadyNotify;

		/// <summary>
		/// Settings object replaced as a whole by the setter or by SaveSettinAs; it starts as a new
		/// instance.
		/// </summary>
		public MPopulalize PopuSetting {
			get { return _popuSetting; }
			set { _popuSetting = value; }
		}

		/// <summary>
		/// Settings object replaced as a whole by the setter or by SaveSettingAs; it starts as a
		/// new instance.
		/// </summary>
		public MAccountTrend TrendSetting {
			get { return _trendSetting; }
			set { _trendSetting = value; }
		}

		MPopulalize _popuSetting = new MPopulalize();
		MAccountTrend _trendSetting = new MAccountTrend();

		/// <summary>
		/// Set in the constructor: the folder under local application data and the JSON file in it
		/// that CheckNotify reads and writes.
		/// </summary>
		string pathRalveDor = string.Empty;
		string pathConfig = string.Empty;

		/// <summary>
		/// Stores the given instance as it is, replacing the current trend setting.
		/// </summary>
		public void SaveSettingAs(MAccountTrend trendSetting) {
			_trendSetting = trendSetting;
		}

		/// <summary>
		/// Stores the given instance as it is, replacing the current populize setting.
		/// </summary>
		public void SaveSettinAs(MPopulalize popSetting) {
			_popuSetting = popSetting;
		}
		
		/// <summary>
		/// Reads and writes the tab bar's selection directly, so setting it selects that tab on the
		/// bar.
		/// </summary>
		public TabItem SelectedIndex {
			get { return tabControlBar.SelectedIndex; }
			set { tabControlBar.SelectedIndex = value; }
		}
		/// <summary>
		/// True while the left tree panel is shown; button_splitter_collapsed_Click flips it.
		/// </summary>
		private bool Collapsed = true;

		/// <summary>
		/// 搜索条件
		/// </summary>
		private string searchCondition = "全部物料";
		/// <summary>
		/// Last search condition forwarded from the search box; it starts as the all-materials
		/// label.
		/// </summary>
		public string SearchCondition {
			get { return searchCondition; }
			set { searchCondition = value; }
		}

		/// <summary>
		/// 搜索内容
		/// </summary>
		private string searchText = string.Empty;
		/// <summary>
		/// Last search text forwarded from the search box; it starts empty.
		/// </summary>
		public string SearchText {
			get { return searchText; }
			set { searchText = value; }
		}

		// 是否调用更新EXE，主要是梳理退出代码逻辑，梳理后可以改变
		public bool RunUpdate {
			// Set to true by CheckUpdate and UpdateEventHandler when Update.exe exists next to the
			// executable, and to false by the exit menu item; this class sets it but does not read
			// it.
			get; set;
		}

		#endregion

		#region Main
		/// <summary>
		/// The order of steps here: font, paths, tokens, environment check and command-line account
		/// all come before the logo dialog. If that dialog ends with OK the constructor returns
		/// early, so InitializeComponent, the notify timer and all shared page controls are never
		/// created.
		/// </summary>
		public MyMainForm(string[] args) {
			//全局字体统一设置
			this.Font = RENNOTIA.Common.DPIScaling.GetSiteFont(this.Font);
			// Under the user's local application data folder. The notify config and the download
			// temp folder both live in this RalveDor folder.
			pathRalveDor = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "RalveDor");
			// Only a path; the file may not exist yet, and CheckNotify then uses a new config when
			// loading gives null.
			pathConfig = System.IO.Path.Combine(pathRalveDor, "RalveDorConfig.json");
			GenerateTokens();
			RunRalveDorDoctor();
			// Registers an account passed as a launch argument before any data is loaded.
			LoadAccountEditorUsers(args);

			ShowLogo logo = new ShowLogo();
			// The logo dialog can raise UpdateEvent, which runs UpdateEventHandler on this form.
			logo.UpdateEvent += new EventHandler(UpdateEventHandler);
			worker.DoWork += new DoWorkEventHandler(backWorker_DoWork);

			// Modal with this form as owner, although this form is not yet shown.
			DialogResult logoResult = logo.ShowDialog(this);
			logo.Dispose();
			if (logoResult == DialogResult.OK)
				return;

			// The form stays hidden while it is built; the timer is started before
			// InitializeComponent, so the first poll comes no sooner than 15 seconds later.
			Visible = false;
			notifyTimer = new System.Threading.Timer(CheckNotify, null, NOTIFY_INIT, NOTIFY_INTERVAL);
			InitializeComponent();
			formHeader.WindowStateChanged += new EventHandler(FormHeader_WindowStateChanged);
			splitter_left.BackColor = RENNOTIA.Common.MyColor.SplitterBackground;
			groupBox_left.BackColor = RENNOTIA.Common.MyColor.TreeViewBackground;
			// Puts the settings button 5 px inside the ribbon's right edge; the ribbon sits at X 1
			// and is 1022 wide, so Right is 1023 and a 25 px button lands at X 993.
			// MyMainForm_SizeChanged repeats the same formula.
			settingButton.Location = new Point(rbMenu.Right - settingButton.Width - 5, rbMenu.Top); //写Load读不到Ribbon的宽度
			settingButton.BackGroundColor = RENNOTIA.Common.MyColor.RibbonMenuBackground;

			// The form and its tab bar are published through MyApplication statics before the page
			// controls below are created.
			MyApplication.C_MainForm = this;
			MyApplication.C_TabBar = this.tabControlBar;
			this._mainPresenter = new MainPresenter();

			//账户页面
			MyApplication.C_Account = new MyControl.MyAccount();
			MyApplication.C_Account.OnNodeDoubleClicked += C_Account_OnNodeDoubleClicked;
			MyApplication.C_Account.OnSelectNode += C_Account_OnSelectNode;
			MyApplication.C_Account.Dock = DockStyle.Fill;

			MyApplication.C_AccountHeader = new MyControl.MyAccountHeader();
			MyApplication.C_AccountHeader.Dock = DockStyle.Top;
			
			MyApplication.C_AccountBottom = new MyControl.MyAccountBottom();
			MyApplication.C_AccountBottom.Dock = DockStyle.Bottom;
			// The Fill tree is added before the Top header and the Bottom bar; WinForms docks
			// controls from the end of the collection back, so the header and bar take their edges
			// first and the tree fills the rest.
			this.groupBox_left.Controls.Add(MyApplication.C_Account);
			this.groupBox_left.Controls.Add(MyApplication.C_AccountHeader);
			this.groupBox_left.Controls.Add(MyApplication.C_AccountBottom);

			//搜索模块
			MyApplication.C_Search = new MyControl.MySearch();
			// Condition changes drive tab selection, text changes are forwarded to the selected
			// page.
			MyApplication.C_Search.OnSearchIndexChanged += new MyControl.MySearch.SelectIndexChange(C_Search_OnSearchIndexChanged);
			MyApplication.C_Search.AfterSearchTextChanged += new System.EventHandler(C_Search_AfterSearchTextChanged);
			MyApplication.C_Search.Dock = DockStyle.Fill;
			this.groupBox_select.Controls.Add(MyApplication.C_Search);
			// The account switch button lives inside the search control and is exposed through
			// MyApplication.
			MyApplication.C_AccountSwitch = MyApplication.C_Search.AccountButton;

			//各tab页
			MyApplication.C_Plan = new MyControl.MyPlan();
			MyApplication.C_Plan.Dock = DockStyle.Fill;
			MyApplication.C_Group = new MyControl.MyGroup();
			MyApplication.C_Group.Dock = DockStyle.Fill;
			MyApplication.C_KeyWord = new MyControl.MyKeyWord();
			MyApplication.C_KeyWord.Dock = DockStyle.Fill;
			//追踪URL
			MyApplication.C_KeyWord.TraceUrlClicked += new EventHandler(C_KeyWord_TraceUrlClicked);
			MyApplication.C_InputStyleSwitch = new MyInputStyleSwitch();
			MyApplication.C_InputStyleSwitch.Dock = DockStyle.Fill;
			MyApplication.C_Idea = new MyControl.MyIdea();
			MyApplication.C_Idea.Dock = DockStyle.Fill;
			MyApplication.C_Extraidea = new MyControl.MyExtraidea();
			MyApplication.C_Extraidea.Dock = DockStyle.Fill;
			MyApplication.C_PCCrownCommonKey = new Melrorix.Windows.MyControl.CrownCommonKey.MyPCCrownCommonKeyword();
			MyApplication.C_PCCrownCommonKey.Dock = DockStyle.Fill;
			MyApplication.C_MobileCrownCommonKey = new Melrorix.Windows.MyControl.MyMobileCrownCommonKeyword();
			MyApplication.C_MobileCrownCommonKey.Dock = DockStyle.Fill;
			MyApplication.C_MobileCrownList = new Melrorix.Windows.MyControl.CrownList.MyMobileCrownList();
			MyApplication.C_MobileCrownList.Dock = DockStyle.Fill;
			MyApplication.C_PCCrownList = new Melrorix.Windows.MyControl.CrownList.MyPCCrownList();
			MyApplication.C_PCCrownList.Dock = DockStyle.Fill;
			MyApplication.C_PCSuperCrownkeyword = new Melrorix.Windows.MyControl.MySupercrownkeyword();
			MyApplication.C_PCSuperCrownkeyword.Dock = DockStyle.Fill;
			MyApplication.C_MobileSuperCrownkeyword = new Melrorix.Windows.MyControl.MyMobileSupercrownkeyword();
			MyApplication.C_MobileSuperCrownkeyword.Dock = DockStyle.Fill;
			MyApplication.C_PCSuperCrownidea = new Melrorix.Windows.MyControl.MySuperCrownidea();
			MyApplication.C_PCSuperCrownidea.Dock = DockStyle.Fill;
			MyApplication.C_MobileSuperCrownidea = new Melrorix.Windows.MyControl.MyMobileSuperCrownidea();
			MyApplication.C_MobileSuperCrownidea.Dock = DockStyle.Fill;
			MyApplication.C_Tab_Account = new MyControl.MyTabAccount();
			MyApplication.C_Tab_Account.Dock = DockStyle.Fill;
			// The account page is the first content of tabPanel; DoLoading later selects it again
			// through SetTabContent.
			this.tabPanel.Controls.Add(MyApplication.C_Tab_Account);

			// Code that calls MyApplication.SetTabContent_Click reaches SetTabContent_Click on
			// this form.
			MyApplication.SetTabContent_Click += new MyApplication.SetTabContent(SetTabContent_Click);
			// With no current users every page control starts disabled.
			MenuButtonEnable();
		}

		/// <summary>
		/// Keeps the ribbon's look in step with the window state; also called directly on Shown and
		/// after a tray double-click.
		/// </summary>
		private void FormHeader_WindowStateChanged(object sender,EventArgs e) {
			rbMenu.ChangeToNormal(this.WindowState);
		}


		/// <summary>
		/// Runs on a thread-pool thread for each tick of notifyTimer. It returns at once while a
		/// poll is in progress, stops the timer after three failures, reads the last message id
		/// from the config, asks the service for a newer message, shows it modally and saves the id
		/// so that message is not shown again.
		/// </summary>
		public void CheckNotify(object stateInfo) {
			try {
				if (alreadyNotify) {
					return;
				}
				alreadyNotify = true;
				// Example: three failed polls in a row make the fourth tick stop the timer;
				// alreadyNotify was set just above and stays true, so any tick already queued also
				// returns at once.
				if (notifyFailedCount >= 3) {
					notifyTimer.Change(Timeout.Infinite, Timeout.Infinite);
					return;
				}

				int LastMsgId = 0;
				// When loading gives null a default config is used, so LastMsgId stays 0.
				var config = SettingUtils.Load<Melrorix.Windows.MyClass.RalveDorConfig>(pathConfig);
				if (config == null) {
					config = new Melrorix.Windows.MyClass.RalveDorConfig();
				}
				if (config.LastMsgId != 0) {
					LastMsgId = config.LastMsgId;
				}

				ServiceNotify service = new ServiceNotify();
				// The device id is passed for both of the first two arguments.
				var res = service.GetLastestMessage(TraceUtil.GetDeviceId(),TraceUtil.GetDeviceId(), LastMsgId);

				if (!res.success) {
					notifyFailedCount++;
					alreadyNotify = false;
					return;
				}

				if (res.data != null) {
					FormNotify formNotify = new FormNotify();
					formNotify.msg = res.data;
					// Modal from the timer thread; alreadyNotify stays true until the dialog
					// closes, so no other poll runs meanwhile.
					formNotify.ShowDialog();
					//标记为已读
					config.LastMsgId = res.data.msgId;
					// The failure counter resets only when a message was shown; a successful empty
					// response leaves it as it was.
					notifyFailedCount = 0;
				} else {
					// When the service has no new message, the stored id is kept, so the
					// next poll sends it again.
					config.LastMsgId = LastMsgId;
				}
				// Written on both branches, so the file exists after the first successful poll.
				SettingUtils.Save(config, pathConfig);
				alreadyNotify = false;
			} catch (Exception ex) {
				// Any exception counts as a failure, like an unsuccessful response, and clears the
				// guard for the next tick.
				MyLog.APIMelrorix.Print.Error("获取最新推送消息失败，错误:{0}", ex);
				notifyFailedCount++;
				alreadyNotify = false;
			}
		}

		/// <summary>
		/// Fills the five MyToken slots with the tokens generated for indexes 1 to 5, in that
		/// order, then the populize key; the constructor runs this before anything else that needs
		/// them.
		/// </summary>
		private void GenerateTokens() {
			MyToken.Agent = MySecurity.GenerateTokens(1);
			MyToken.AgentCS = MySecurity.GenerateTokens(2);
			MyToken.User = MySecurity.GenerateTokens(3);
			MyToken.AdminCS = MySecurity.GenerateTokens(4);
			MyToken.AccountManager = MySecurity.GenerateTokens(5);
			MyKeys.Popualize = MySecurity.GeneratePopulizeKey();
		}

		/// <summary>
		/// Reads the first launch argument as a query-like string and registers the account it
		/// describes; only when all five parameters AccountId, Role, AgentName, AccountName and
		/// Company are found is anything inserted. Null or empty args do nothing.
		/// </summary>
		private void LoadAccountEditorUsers(string[] args) {
			if (args != null && args.Length > 0) {
				MyLog.Windows.Print.Info(args[0].ToString());
				MyLog.Windows.Print.Info(HttpUtility.UrlDecode(args[0]));
				// Everything after the first ':' is kept; example:
				// scheme:?AccountId=12&Role=1&AgentName=a&AccountName=b&Company=c leaves
				// ?AccountId=12&Role=1&AgentName=a&AccountName=b&Company=c. Without any ':'
				// IndexOf gives -1, so the whole decoded string is used.
				var trimPrefix = HttpUtility.UrlDecode(args[0]).Substring(args[0].IndexOf(':') + 1);
				// Each pattern finds the key at the start, after '?' or after '&', and takes the
				// shortest value up to the next '&' or the end; AccountId and Role accept digits
				// only.
				Regex aidReg = new Regex(@"(^|\?|&)AccountId=(?<id>\d*?)(&|$)");
				Match aidMatch = aidReg.Match(trimPrefix);
				Regex roleReg = new Regex(@"(^|\?|&)Role=(?<role>\d*?)(&|$)");
				Match roleMatch = roleReg.Match(trimPrefix);
				Regex agentReg = new Regex(@"(^|\?|&)AgentName=(?<agent>.*?)(&|$)");
				Match agentMatch = agentReg.Match(trimPrefix);
				Regex accountReg = new Regex(@"(^|\?|&)AccountName=(?<account>.*?)(&|$)");
				Match accountMatch = accountReg.Match(trimPrefix);
				Regex companyReg = new Regex(@"(^|\?|&)Company=(?<company>.*?)(&|$)");
				Match companyMatch = companyReg.Match(trimPrefix);
				if (aidMatch.Success && roleMatch.Success && agentMatch.Success && accountMatch.Success && companyMatch.Success) {
					long aid = long.Parse(aidMatch.Groups["id"].ToString());
					string accountName = accountMatch.Groups["account"].ToString();
					string company = companyMatch.Groups["company"].ToString();
					string agentName = agentMatch.Groups["agent"].ToString();
					// Role 1 maps to CommonUser; any other number, for example 2, maps to
					// PopulizeUser, and the same value is stored as the account Type.
					MyRole role = int.Parse(roleMatch.Groups["role"].ToString()) == 1 ? MyRole.CommonUser : MyRole.PopulizeUser;
					// The account's database key is of user type with the account id as its key.
					DBKey key = new DBKey();
					key.Type = DBType.User;
					key.Key = aid.ToString();
					MAccount account = new MAccount {
						AccountID = aid,
						AccountName = accountName,
						Type = (int)role,
						Company = company
					};
					BAccount.Insert(key, account, role, agentName, false, string.Empty, null);
				}
			}
		}

		/// <summary>
		/// A failing environment check is only logged, so start-up goes on.
		/// </summary>
		private void RunRalveDorDoctor() {
			try {
				MyEnvironment.CheckEnviroment();
			} catch (Exception ex) {
				MyLog.Windows.Print.Error("error:{0}",ex);
			}
		}

		/// <summary>
		/// 搜索内容改变
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void C_Search_AfterSearchTextChanged(object sender,EventArgs e) {
			// Only MyCommonArgs carries the text; any other EventArgs is ignored. The text goes to
			// the search control of the page selected in the tab bar; on tabs not listed, such as
			// account or the crown pages, only SearchText is updated.
			MyCommonArgs x = e as MyCommonArgs;
			if (x != null) {
				switch (tabControlBar.SelectedIndex) {
					case TabItem.idea:
						MyApplication.C_Idea.SearchControl.SearchText = x.Str;
						break;
					case TabItem.keyword:
						MyApplication.C_KeyWord.SearchControl.SearchText = x.Str;
						break;
					case TabItem.extraIdea:
						MyApplication.C_Extraidea.SearchControl.SearchText = x.Str;
						break;
					case TabItem.PCSuperCrownkeyword:
						MyApplication.C_PCSuperCrownkeyword.SearchControl.SearchText = x.Str;
						break;
					case TabItem.MobileSuperCrownkeyword:
						MyApplication.C_MobileSuperCrownkeyword.SearchControl.SearchText = x.Str;
						break;
					case TabItem.PCSuperCrownidea:
						MyApplication.C_PCSuperCrownidea.SearchControl.SearchText = x.Str;
						break;
					case TabItem.MobileSuperCrownidea:
						MyApplication.C_MobileSuperCrownidea.SearchControl.SearchText = x.Str;
						break;
					case TabItem.group:
						MyApplication.C_Group.SearchControl.SearchText = x.Str;
						break;
					case TabItem.plan:
						MyApplication.C_Plan.SearchControl.SearchText = x.Str;
						break;
					case TabItem.inputStyle:
						MyApplication.C_InputStyle.SearchControl.SearchText = x.Str;
						break;
				}
				SearchText = x.Str;
			}
		}

		/// <summary>
		/// The tab that C_Search_OnSearchIndexChanged chose on its last call.
		/// </summary>
		public TabItem OriSelectedTab { get; private set; }  

		/// <summary>
		/// 在创意、关键词、推广计划、推广组页面之间进行跳转。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		void C_Search_OnSearchIndexChanged(object sender,RENNOTIA.Model.Common.MyCommonArgs args, params bool[] needRefresh) {
			// An args with null or empty Str, as sent by ribbonButton_Search_keyworld_Click, skips
			// this block and only drives the tab choice below.
			if (args != null && !String.IsNullOrEmpty(args.Str)) {
				switch (tabControlBar.SelectedIndex) {
					case TabItem.idea:
						MyApplication.C_Idea.SearchControl.SearchCondition = args.Str;
						break;
					case TabItem.keyword:
						MyApplication.C_KeyWord.SearchControl.SearchCondition = args.Str;
						break;
					case TabItem.group:
						MyApplication.C_Group.SearchControl.SearchCondition = args.Str;
						break;
					case TabItem.plan:
						MyApplication.C_Plan.SearchControl.SearchCondition = args.Str;
						break;
					case TabItem.extraIdea:
						MyApplication.C_Extraidea.SearchControl.SearchCondition = args.Str;
						break;
					case TabItem.PCSuperCrownidea:
						MyApplication.C_PCSuperCrownidea.SearchControl.SearchCondition = args.Str;
						break;
					case TabItem.MobileSuperCrownidea:
						MyApplication.C_MobileSuperCrownidea.SearchControl.SearchCondition = args.Str;
						break;
					case TabItem.PCCrownCommonKey:
						MyApplication.C_PCCrownCommonKey.SearchControl.SearchCondition = args.Str;
						break;
					case TabItem.MobileCrownCommonKey:
						MyApplication.C_MobileCrownCommonKey.SearchControl.SearchCondition = args.Str;
						break;
					case TabItem.PCCrownList:
						MyApplication.C_PCCrownList.SearchControl.SearchCondition = args.Str;
						break;
					case TabItem.MobileCrownList:
						MyApplication.C_MobileCrownList.SearchControl.SearchCondition = args.Str;
						break;
					case TabItem.inputStyle:
						MyApplication.C_InputStyle.SearchControl.SearchCondition = args.Str;
						break;
				}
				SearchCondition = args.Str;
			}

			// Records whether the same condition number came twice in a row; the first call
			// compares against the initial 0.
			if (this.JudgeIndex == args.Num) {
				this.isSameIndex = true;
			} else {
				this.isSameIndex = false;
			}
			this.JudgeIndex = args.Num;
			// Num is cast to SearchConType and mapped to the tab that can show that condition; the
			// current tab is kept when it already fits, and the last three cases keep it always.
			SearchConType index = (SearchConType)args.Num;
			OriSelectedTab = SelectedIndex;
			switch (index)	{
				case SearchConType.idea:
				case SearchConType.newIdea:
				   // Example: an idea condition while on the plan tab moves to the idea tab; while
				   // on the keyword tab it stays there, since only group, plan and account are
				   // left.
				   if (SelectedIndex == TabItem.group || SelectedIndex == TabItem.plan || SelectedIndex == TabItem.account) {
						OriSelectedTab = TabItem.idea;
					}                    
					break;
				case SearchConType.keyword:
				case SearchConType.reuse:
				case SearchConType.traceUrl:
				case SearchConType.resolveUrl:
					// Keyword, reuse and both URL conditions always end on the keyword tab.
					if (SelectedIndex != TabItem.keyword) {
						OriSelectedTab = TabItem.keyword;
					}
					break;
				case SearchConType.groupName:
				case SearchConType.newGroup:
				case SearchConType.copySet:
					if (SelectedIndex != TabItem.group) {
						OriSelectedTab = TabItem.group;
					}
					break;
				case SearchConType.newPlan:
					if (SelectedIndex != TabItem.plan) {
						OriSelectedTab = TabItem.plan;
					}
					break;
				case SearchConType.inputStyle:
					if (SelectedIndex != TabItem.idea) {
						OriSelectedTab = TabItem.idea;
					}
					break;
                case SearchConType.NewIdeaByPreview:
                    break;
                case SearchConType.IdeaSeeVersion:
                    break;
                case SearchConType.RemoveOnekey:
                    break;
			}
			// A different tab is only selected here; when the tab stays the same, the pages reload
			// only for a new condition number or when needRefresh has an entry. Example: choosing
			// keyword twice on the keyword tab reloads only when called with true, as the repeat
			// keyword search does.
			if (SelectedIndex != OriSelectedTab) {
				SelectedIndex = OriSelectedTab;
			} else {
				if (isSameIndex == false|| (needRefresh != null && needRefresh.Length >0) ) {
					MyApplication.Loading();
				}
			}
		}

		/// <summary>
		/// 账户、推广计划、推广组选择
		/// </summary>
		/// <param name="MelrorixType"></param>
		public void C_Account_OnSelectNode(Melrorix.MyControl.MyTreeNode.MelrorixType MelrorixType) {
			// A tree selection narrows the enabled top tabs: root enables account, plan and group;
			// a plan disables account and moves off it to plan; a group disables account and plan
			// and moves to group from either.
			switch (MelrorixType) {
				case MyTreeNode.MelrorixType.root:
					tabControlBar.tabAccountEnable = true;
					tabControlBar.tabPlanEnable = true;
					tabControlBar.tabGroupEnable = true;
					break;
				case MyTreeNode.MelrorixType.plan:
					if (tabControlBar.SelectedIndex.Equals(TabItem.account)) { tabControlBar.SelectedIndex = TabItem.plan; }
					tabControlBar.tabAccountEnable = false;
					tabControlBar.tabPlanEnable = true;
					tabControlBar.tabGroupEnable = true;
					break;
				case MyTreeNode.MelrorixType.group:
					if (tabControlBar.SelectedIndex.Equals(TabItem.account) || tabControlBar.SelectedIndex.Equals(TabItem.plan)) { tabControlBar.SelectedIndex = TabItem.group; }
					tabControlBar.tabAccountEnable = false;
					tabControlBar.tabPlanEnable = false;
					tabControlBar.tabGroupEnable = true;
					break;
			}
		}

		/// <summary>
		/// 账户区域的节点被双击。
		/// </summary>
		/// <param name="sType"></param>
		void C_Account_OnNodeDoubleClicked(Melrorix.MyControl.MyTreeNode.MelrorixType sType) {
			// A double-click selects the tab matching the node type; other node types change
			// nothing.
			switch (sType) {
				case MyTreeNode.MelrorixType.root:
					tabControlBar.SelectedIndex = TabItem.account;
					break;
				case MyTreeNode.MelrorixType.plan:
					tabControlBar.SelectedIndex = TabItem.plan;
					break;
				case MyTreeNode.MelrorixType.group:
					tabControlBar.SelectedIndex = TabItem.group;
					break;
			}
		}

		/// <summary>
		/// The title becomes the localized main text plus " V" and the first two parts of the
		/// configured version code, so 3.2.1 gives " V3.2"; the four main tab labels and the tree
		/// header are localized too. Called from MyMainForm_Shown.
		/// </summary>
		public void LanguageUpdate() {
			var arrVersions = RENNOTIA.Common.Setting.ConfigInfo.VersionCode.Split('.');
			 this.formHeader.Title = AppLanguage.MyMain_Text;
			if (!String.IsNullOrEmpty(arrVersions[0]) && !String.IsNullOrEmpty(arrVersions[1]))
			 this.formHeader.Title += String.Format(" V{0}.{1}", arrVersions[0], arrVersions[1]);
			 MyApplication.C_AccountHeader.Text = AppLanguage.Left_Title;
			 this.tabControlBar.tabPlanText = AppLanguage.Tab_Plan;
			 this.tabControlBar.tabGroupText = AppLanguage.Tab_Group;
			 this.tabControlBar.tabIdeaText = AppLanguage.Tab_Idea;
			 this.tabControlBar.tabKeywordText = AppLanguage.Tab_Keyword;
		}

		/// <summary>
		/// For each user whose download had no data: warns, marks it unselected in memory and in
		/// the database, drops it from the download dictionary and puts it at the front of
		/// CurrentUsers, then selects the account tab for CPCAD and the keyword tab otherwise. Null
		/// entries are skipped.
		/// </summary>
		private void ShowDownLoadMessageEmpty(List<MUser> list) {
			foreach (var args in list) {
				if (args != null) {
					
					string message = "对不起，此账户下无下载数据:" + @args.Name;
					MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Pompt, message, DialogType.WARNING, MessageBoxButtons.OK);
					// The entry with the same account id is removed first and the passed object is
					// inserted at index 0, so the list holds this object instead of the old one.
					MUser user = BUser.CurrentUsers.Find(M => M.AccountID == @args.AccountID);
					if (user != null) {
						BUser.CurrentUsers.Remove(user);
					}
					@args.Use = UseType.UnSelected;
					var userInDB = BUser.GetModelByUseruuid(args.Useruuid);
					userInDB.Use = UseType.UnSelected;
					BUser.Update(userInDB, null);
					BUser.DownUserDicsRemove(@args);
					BUser.CurrentUsers.Insert(0, @args);
					MenuButtonEnable();
					TabItem item = BAccount.CurrentAdType == MelrorixAdTypes.CPCAD ? TabItem.account : TabItem.keyword;
					MyApplication.SetTabContent_Click(item);
				}
			}
		}

		private void ShowDownLoadMessage(List<DownLoadInfoEventArgs> list) {
			foreach (var args in list) {
				ThreadPool.QueueUserWorkItem(obj => {
					this.Invoke((Action<string>)delegate(string x) {
					}, string.Empty);
				}, args);
			}
		}

		/// <summary>
		/// 1、更新账户数据列表。
		/// 2、更新底层账户的上传、下载的信息
		/// </summary>
		private void DownOrUploadComplete() {
			// Runs after a download or upload: reloads the user list, re-enables pages, clears the
			// current plan and group, then refreshes the search header, tree, small-account UI,
			// report dates, page contents and each page's error info, in that order.
			BUser.CurrentUsers = MyClass.Common.LoadingUsers(this);
			MenuButtonEnable();
			// Cleared so no plan or group stays current from the data before the reload.
			if (BPlan.CurrentPlan != null) {
				BPlan.CurrentPlan = null;  
			}
			if (BGroup.CurrentGroup != null) {
				BGroup.CurrentGroup = null;  
			}
			MyApplication.C_Search.SetAccountInfo(BAccount.CurrentAccount);
			MyApplication.C_Account.NodesAccountLoading();
			MyApplication.C_MainForm.RefreshSmallAccountUI();
			MyApplication.C_MainForm.SetTabReportDate();
			MyApplication.Loading();
			UpdateTabErrorInfo();
		}

		/// <summary>
		/// Shows the tray icon, prepares aDbkey for the current user's account, with Key "0" when
		/// there is no user, and adds style bits to the window.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e) {
			notifyIcon_pzoom.Visible = true;

			long aid = BUser.CurrentUser == null ? 0 : BUser.CurrentUser.AccountID;
			aDbkey = new DBKey {
				Type = DBType.User,
				Key = aid.ToString()
			};

			// OR-ing keeps every bit already set and adds 0x80000 and 0x20000.
			int wl = GetWindowLong(new HandleRef(this, Handle), GWL_STYLE);
			SetWindowLong(new HandleRef(this, Handle), GWL_STYLE, wl | WS_SYSMENU | WS_MINIMIZEBOX);
		}

		/// <summary>
		/// With _SystemExit set the form closes at once. Otherwise the stored CloseType decides:
		/// the minimize option hides the window and cancels, the close option lets it close, and
		/// the ask option shows MyCloseForm.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
			if (_SystemExit) {
				e.Cancel = false;
				return;
			}
			Config c = Setting.ReadConfig();
			if (c.SystemSetting.CloseType == Setting.radio_Min) {
				this.WindowState = FormWindowState.Minimized;
				this.Visible = false;
				e.Cancel = true;

			} else if (c.SystemSetting.CloseType == Setting.radio_Close) {
				e.Cancel = false;
			} else if (c.SystemSetting.CloseType == Setting.radio_Show) {
				// When mcf.ExitAsk is true the chosen action replaces CloseType, so later closes
				// take that branch without this dialog; the config is written back either way.
				MyCloseForm mcf = new MyCloseForm();
				if (mcf.ShowDialog() == DialogResult.OK) {
					if (mcf.ExitAsk) {
						if (mcf.ExitSystem) {
							c.SystemSetting.CloseType = Setting.radio_Close;
						} else {
							c.SystemSetting.CloseType = Setting.radio_Min;
						}
					}
					Setting.WriteConfig(c);
					if (mcf.ExitSystem) {
						e.Cancel = false;
					} else {
						this.WindowState = FormWindowState.Minimized;
						e.Cancel = true;
					}
					// Hidden in both outcomes of OK; cancelling the dialog leaves the window as it
					// was.
					this.Visible = false;
				} else {
					e.Cancel = true;
					return;
				}
			}
		}

		private void ribbonButton_ToolWordRecommendEvent(object sender, System.EventArgs e) {
			MyApplication.C_KeyWord.KeywordRecommend();
		}

		/// <summary>
		/// A minimized window is put back in the taskbar, shown and restored; a normal but hidden
		/// window is only shown. The ribbon is then updated for the new state.
		/// </summary>
		private void notifyIcon_pzoom_MouseDoubleClick(object sender, MouseEventArgs e) {
			if (this.WindowState == FormWindowState.Minimized) {
				this.ShowInTaskbar = true;
				this.Visible = true;
				this.WindowState = FormWindowState.Normal;
				this.TopLevel = true;
			}
			if (this.WindowState == FormWindowState.Normal && this.Visible == false) {
				this.Visible = true;
			}
			this.FormHeader_WindowStateChanged(this, EventArgs.Empty);
		}

		#endregion

		#region Other

		/// <summary>
		/// 关于页面
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TSMI_About_Click(object sender, System.EventArgs e) {
			var aboutMain = new Frm_AboutMelrorix();
			aboutMain.ShowDialog(this);
		}

		private void TSMI_Noticeofuse_Click(object sender, System.EventArgs e) {
			var notice = new ShowNoticeOfUse();
			notice.ShowDialog(this);
		}

		/// <summary>
		/// Needs a usable login: when the auth header state is not Normal the login dialog opens
		/// and cancelling it stops here. Any previous progress dialog is then disposed, a new
		/// subject gets its three notification handlers, and MyApplication.Loading is called.
		/// </summary>
		private void MyMenu_UpdateQualityEvent(object sender,EventArgs e) {
			MUser user = BUser.LoginUserDicsGet(BUser.CurrentUser);
			RENNOTIA.API.Melrorix.MyAuthHeader h = new RENNOTIA.API.Melrorix.MyAuthHeader(user);
			if (h.State != RENNOTIA.API.Melrorix.MyAuthHeader.UserState.Normal) {
				MyUserLogin frm = new MyUserLogin(user);
				frm.LabelText = "客户账号：";
				frm.TitleText = "账户登录";
				if (System.Windows.Forms.DialogResult.OK != frm.ShowDialog()) {
					return;
				}
			}
			if (updateQualityStatusDlg != null) {
				updateQualityStatusDlg.Dispose();
				updateQualityStatusDlg = null;
			}
			
			updateQualityStatusSubject = new UpdateQualityStatusSubject();
			updateQualityStatusSubject.InitNotify += new BackOperationSubject.InitHandler(updateQualityStatusSubject_InitNotify);
			updateQualityStatusSubject.UpdateNotify += new BackOperationSubject.UpdateHandler(updateQualityStatusSubject_UpdateNotify);
			updateQualityStatusSubject.CompleteNotify += new BackOperationSubject.CompleteHandler(updateQualityStatusSubject_CompleteNotify);

			MyApplication.Loading();
		}

		/// <summary>
		/// The subject's notifications are marshalled to the UI thread with BeginInvoke. The posted
		/// callbacks run in order, after Init's has made the dialog.
		/// </summary>
		void updateQualityStatusSubject_CompleteNotify(object sender, string msg) {
			// The subject's Complete notification may come from another thread, so the dialog is
			// updated on the UI thread; nothing happens if the dialog is gone.
			this.BeginInvoke(new DisplayHandler(delegate {
				if (updateQualityStatusDlg != null) {
					updateQualityStatusDlg.Complete(msg);
				}
			}));
		}

		void updateQualityStatusSubject_UpdateNotify(object sender, BackOperationMessage msg) {
			// Forwards progress to the dialog on the UI thread; nothing happens if the dialog is
			// gone.
			this.BeginInvoke(new DisplayHandler(delegate {
				if (updateQualityStatusDlg != null) {
					updateQualityStatusDlg.Update(msg);
				}
			}));
		}

		void updateQualityStatusSubject_InitNotify(object sender, BackOperationMessage msg) {
			// Only an Init that finds no dialog posts one; ShowDialog blocks inside the posted
			// delegate, while later Update and Complete posts still run through the modal message
			// loop.
			if (updateQualityStatusDlg == null) {
				this.BeginInvoke(new DisplayHandler(delegate {
					updateQualityStatusDlg = new MyBackOperationMessageDialog(msg);
					updateQualityStatusDlg.CloseNotify += new EventHandler(updateQualityStatusDlg_CloseNotify);
					updateQualityStatusDlg.ShowDialog(this);
				}));
			}
		}

		/// <summary>
		/// Closing the dialog also closes the subject, when there is one.
		/// </summary>
		void updateQualityStatusDlg_CloseNotify(object sender, EventArgs e) {
			if (updateQualityStatusSubject != null) {
				updateQualityStatusSubject.Close();
			}
		}

		/// <summary>
		/// Toggles the left tree; the arrow text and State follow the direction, and the button
		/// moves to one pixel right of the splitter's X. Example: the splitter at X 233 puts the
		/// button at 234, as in the designer layout.
		/// </summary>
		private void button_splitter_collapsed_Click(object sender, EventArgs e) {
			if (Collapsed) {
				Collapsed = false;
				button_splitter_collapsed.Text = ">";
				groupBox_left.Visible = false;
				button_splitter_collapsed.State = Melrorix.MyControl.MyControl.CollaspedState.Ture;
				int x = this.splitter_left.Location.X + 1;
				this.button_splitter_collapsed.Location = new Point(x, this.button_splitter_collapsed.Location.Y);
			} else {
				Collapsed = true ;
				button_splitter_collapsed.Text = "<";
				groupBox_left.Visible = true;
				button_splitter_collapsed.State = Melrorix.MyControl.MyControl.CollaspedState.False;
				int x = this.splitter_left.Location.X + 1;
				this.button_splitter_collapsed.Location = new Point(x, this.button_splitter_collapsed.Location.Y);
			}
			this.Refresh();
		}

		/// <summary>
		/// Repaints the form when the left mouse button goes down on the splitter; other buttons do
		/// nothing.
		/// </summary>
		void splitter_left_MouseDown(object sender, MouseEventArgs e) {
			if (e.Button != MouseButtons.Left) {
				return;
			}
			Refresh();
		}

		/// <summary>
		/// After a drag the collapse button follows the splitter's new X, without the +1 used by
		/// the toggle.
		/// </summary>
		void splitter_left_SplitterMoved(object sender, SplitterEventArgs e) {
			button_splitter_collapsed.Location = new Point(splitter_left.Location.X, button_splitter_collapsed.Location.Y);
			Refresh();
		}

		private void ribbonButton_ExportAccountSummary_Click(object sender, System.EventArgs e) {
			MyAccountSummary form = new MyAccountSummary();
			form.ShowDialog(this);
		}

		private void ribbonButton_ExportAccount_Click(object sender, System.EventArgs e) {
			var form = new MyExportAccount();
			form.ShowDialog(this);
		}

		private void ribbonButton_ExportReport_Click(object sender, System.EventArgs e) {
			// While MyApplication.ReportDown is set a warning is shown and no export starts.
			if (MyApplication.ReportDown) {
                MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Pompt, "报告正在下载中请稍后再试", DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
				return;
			}
			var dlg = new MyAccountReport();
			if (DialogResult.Yes == dlg.ShowDialog(this)) {
				// ADay is the default mode; a collected report uses GroupAll when
				// IsMaterialProperty is set and Group otherwise.
				var mode = ReportBack.Operate.ADay;
				if (dlg.IsCollect) {
					if (dlg.IsMaterialProperty) {
						mode = ReportBack.Operate.GroupAll;
					} else {
						mode = ReportBack.Operate.Group;
					}
				}
				var reportback = new ReportBack(
					BUser.LoginUserDicsGet(dlg.aUserReport),
					mode,
					dlg.StartDate,
					dlg.EndDate,
					dlg.Decice,
					dlg.Planuuids,
					null, null);
				reportback.ShowDialog(this);
			}
		}

		/// <summary>
		/// Records the tab in MyApplication.GetTabItem at once, then posts the swap to tabPanel's
		/// thread, so callers such as the background loader may call it from any thread. Unlisted
		/// tabs show the account page.
		/// </summary>
		public void SetTabContent(TabItem aEditType) {
			MyApplication.GetTabItem = aEditType;
			this.tabPanel.BeginInvoke(new MyDelegate(() => {
				// Clear only detaches; the pages live on in MyApplication and are added again on a
				// later switch.
				tabPanel.Controls.Clear();
				switch (aEditType) {
					case TabItem.plan:
						this.tabPanel.Controls.Add(MyApplication.C_Plan);
						break;
					case TabItem.group:
						this.tabPanel.Controls.Add(MyApplication.C_Group);
						break;
					case TabItem.keyword:
						this.tabPanel.Controls.Add(MyApplication.C_KeyWord);
						break;
					case TabItem.idea:
						this.tabPanel.Controls.Add(MyApplication.C_Idea);
						break;
					case TabItem.extraIdea:
						this.tabPanel.Controls.Add(MyApplication.C_Extraidea);
						// Crown and extra-idea pages tell the tab bar which sub-tab of that row is
						// now shown; super-crown pages do the same through SuperCrownSelectedIndex
						// below.
						MyApplication.C_TabBar.ExtraideaSelectedIndex = TabItem.extraIdea;
						break;
					case TabItem.PCCrownCommonKey:
						this.tabPanel.Controls.Add(MyApplication.C_PCCrownCommonKey);
						MyApplication.C_TabBar.ExtraideaSelectedIndex = TabItem.PCCrownCommonKey;
						break;
					case TabItem.MobileCrownCommonKey:
						this.tabPanel.Controls.Add(MyApplication.C_MobileCrownCommonKey);
						MyApplication.C_TabBar.ExtraideaSelectedIndex = TabItem.MobileCrownCommonKey;
						break;
					case TabItem.PCCrownList:
						this.tabPanel.Controls.Add(MyApplication.C_PCCrownList);
						MyApplication.C_TabBar.ExtraideaSelectedIndex = TabItem.PCCrownList;
						break;
					case TabItem.MobileCrownList:
						this.tabPanel.Controls.Add(MyApplication.C_MobileCrownList);
						MyApplication.C_TabBar.ExtraideaSelectedIndex = TabItem.MobileCrownList;
						break;
					case TabItem.PCSuperCrownkeyword:
						this.tabPanel.Controls.Add(MyApplication.C_PCSuperCrownkeyword);
						MyApplication.C_TabBar.SuperCrownSelectedIndex = TabItem.PCSuperCrownkeyword;
						break;
					case TabItem.MobileSuperCrownkeyword:
						this.tabPanel.Controls.Add(MyApplication.C_MobileSuperCrownkeyword);
						MyApplication.C_TabBar.SuperCrownSelectedIndex = TabItem.MobileSuperCrownkeyword;
						break;
					case TabItem.PCSuperCrownidea:
						this.tabPanel.Controls.Add(MyApplication.C_PCSuperCrownidea);
						MyApplication.C_TabBar.SuperCrownSelectedIndex = TabItem.PCSuperCrownidea;
						break;
					case TabItem.MobileSuperCrownidea:
						this.tabPanel.Controls.Add(MyApplication.C_MobileSuperCrownidea);
						MyApplication.C_TabBar.SuperCrownSelectedIndex = TabItem.MobileSuperCrownidea;
						break;
					case TabItem.account:
						this.tabPanel.Controls.Add(MyApplication.C_Tab_Account);
						break;
					//高级样式
					case TabItem.inputStyle:
						this.tabPanel.Controls.Add(MyApplication.C_InputStyleSwitch);
						break;
					default:
						this.tabPanel.Controls.Add(MyApplication.C_Tab_Account);
						break;
				}
				// The sub-tab row, the page reload and the menu check all run after the new page
				// is in place.
				LayoutSubTabs(aEditType);
				MyApplication.Loading();
				EditMenuEnableCheck();
			}));
		}

		/// <summary>
		/// Two sub-tab rows share the space under the top tab bar: extra-idea and crown pages show
		/// subTabExtraidea, super-crown pages show superCrownTab, and every other tab hides both,
		/// so at most one row is visible.
		/// </summary>
		private void LayoutSubTabs(TabItem aEditType) {
			switch (aEditType) {
				case TabItem.extraIdea:
				case TabItem.MobileCrownCommonKey:
				case TabItem.PCCrownCommonKey:
				case TabItem.PCCrownList:
				case TabItem.MobileCrownList:
				case TabItem.extraBlank://此处空白
					this.subTabExtraidea.Visible = true;
					this.superCrownTab.Visible = false;
					break;
				case TabItem.PCSuperCrownidea:
				case TabItem.MobileSuperCrownidea:
				case TabItem.PCSuperCrownkeyword:
				case TabItem.MobileSuperCrownkeyword:
					this.subTabExtraidea.Visible = false;
					this.superCrownTab.Visible = true;
					break;
				default:
					this.subTabExtraidea.Visible = false;
					this.superCrownTab.Visible = false;
					break;
			}
		}

		/// <summary>
		/// 小账户相关方式处理
		/// </summary>
		public void UpdateLayoutAccordingToSmallAccount() {
			// Gives the extra-idea sub-tab row both crown common-key tabs and both crown list
			// tabs, then lets it update which of its tabs show.
			List<TabItem> listForCrownCommonKey = new List<TabItem> {
				TabItem.PCCrownCommonKey,
				TabItem.MobileCrownCommonKey
			};
			this.subTabExtraidea.TabListForCrownCommonKey = listForCrownCommonKey;
			
			// Moves from the PC to the mobile common-key tab when the PC page is current and the
			// row lists a single tab.
			if (MyApplication.GetTabItem == TabItem.PCCrownCommonKey && this.subTabExtraidea.TabListForCrownCommonKey.Count == 1) {
				this.subTabExtraidea.SelectedIndexEvent = TabItem.MobileCrownCommonKey;
			}

			List<TabItem> listForCrownList = new List<TabItem> {
				TabItem.PCCrownList,
				TabItem.MobileCrownList
			};
			this.subTabExtraidea.TabListForCrownList = listForCrownList;
			this.subTabExtraidea.UpdateTabVisibles();
		}

		/// <summary>
		/// Posted to the tab bar's thread: reloads BAccount.CurrentAccount from the database for
		/// the current user and, when found, shows its report device and date range on the tab bar.
		/// Without a current user nothing changes.
		/// </summary>
		public void SetTabReportDate() {
			MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_TabBar, delegate {
				if (BUser.CurrentUser != null) {
					BAccount.CurrentAccount = BAccount.GetAccountByAccountId(new DBKey { Type = DBType.User, Key = BUser.CurrentUser.AccountID.ToString() }, BUser.CurrentUser.AccountID);
					if (BAccount.CurrentAccount != null)
						MyApplication.C_TabBar.UpdateTabReportDate(BAccount.CurrentAccount.RDevice, BAccount.CurrentAccount.RBeginDate, BAccount.CurrentAccount.REndDate);
				}
			});//结束
		}

		private void EditMenuEnableCheck() {
			int i = 0;
			switch (tabControlBar.SelectedIndex) {
				case TabItem.plan:
					i = MyApplication.C_Plan.myDGV_plans.Rows.Count;
					break;
				case TabItem.group:
					i = MyApplication.C_Group.myDGV_group.Rows.Count;
					break;
				case TabItem.keyword:
					i = MyApplication.C_KeyWord.myDGV_keywords.Rows.Count;
					break;
				case TabItem.idea:
					i = MyApplication.C_Idea.myDGV_idea.Rows.Count;
					break;
			}
		}

		/// <summary>
		/// Every page is enabled when there is at least one current user and disabled when the list
		/// is empty.
		/// </summary>
		public void MenuButtonEnable() {
			bool aEnv = BUser.CurrentUsers.Count > 0;
			MyApplication.C_Idea.Enabled = aEnv;
			MyApplication.C_KeyWord.Enabled = aEnv;
			MyApplication.C_Extraidea.Enabled = aEnv;
			MyApplication.C_PCCrownCommonKey.Enabled = aEnv;
			MyApplication.C_MobileCrownCommonKey.Enabled = aEnv;
			MyApplication.C_PCSuperCrownidea.Enabled = aEnv;
			MyApplication.C_MobileSuperCrownidea.Enabled = aEnv;
			MyApplication.C_PCSuperCrownkeyword.Enabled = aEnv;
			MyApplication.C_MobileSuperCrownkeyword.Enabled = aEnv;
			MyApplication.C_Group.Enabled = aEnv;
			MyApplication.C_Plan.Enabled = aEnv;
			MyApplication.C_Tab_Account.Enabled = aEnv ;
			MyApplication.C_InputStyle.Enabled = aEnv;
		}

		/// <summary>
		/// Copies the current account's database file into a folder under ComData._pubPath named by
		/// the account id, zips it, deletes the folder, copies the zip to the chosen file and
		/// removes the zip, all inside a progress dialog. Without a current user nothing happens.
		/// </summary>
		private void ribbonButton_ExportBackupAccount_Click(object sender , EventArgs e) {
			if (BUser.CurrentUser == null) {
				return;
			}
			long id = BUser.CurrentUser.AccountID;
			DBKey key = new DBKey() {
				Type = DBType.User,
				Key = id.ToString(),
				AdType = BAccount.CurrentAdType
			};
			string filePath = ManagerFile.GetDataBasePath(key);
			// Without a database file there is nothing to back up, so a warning is shown.
			if (!File.Exists(filePath)) {
				MyMessageDialog dlg = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.Export_Account_backup_DirectoryNotExist_Content, DialogType.WARNING);
				dlg.ShowDialog();
				return;
			}
			// CPS is labelled with the input-and-search text and every other type with the
			// web-search text; the import checks file names for part of the CPS label.
			string adTypeName = BAccount.CurrentAdType == MelrorixAdTypes.CPS ? "输入与搜索生态推广" : "网页搜索推广";
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.FileName = string.Format("{0}_{1}_{2}_{3:yyyyMMdd}" , BUser.CurrentUser.Name , AppErrors.Export_Account_backup_AccountBackUp , adTypeName , DateTime.Now);
			// Every '.' in the suggested name becomes '_', so a user name a.b appears as a_b.
			sfd.FileName = sfd.FileName.Replace("." , "_");
			sfd.Filter = "zip file|*.zip";
			sfd.Title = "导出账户备份";
			sfd.AddExtension = true;
			if (sfd.ShowDialog() == DialogResult.OK) {
				//文件源路径
				string tempDic = string.Concat(ComData._pubPath , id);
				//压缩包目标路径
				string zipFile = string.Format("{0}{1}.zip" , ComData._pubPath , id);
				// The folder is created if needed so the copy below has a target.
				if (!Directory.Exists(tempDic)) {
					Directory.CreateDirectory(tempDic);
				}
				//显示进度条
				ShowValueProgress progress = new ShowValueProgress("账户备份保存中...", delegate {
					string filename = ManagerFile.GetDataBaseFilename(key);
					// The database goes into the folder under its own file name, so the zip holds
					// it under that name.
					MyTools.CopyFile(filePath, tempDic + Path.DirectorySeparatorChar+filename , true);
					MyFileCompress.CreateZip(tempDic , zipFile);
					MyPicUtils.DeleteFolder(tempDic);
					string filePathName = sfd.FileName;
					MyTools.CopyFile(zipFile ,filePathName , true);
					MyTools.RemoveFile(zipFile);
				});
				progress.ShowDialog();
				MyMessageDialog dlg = new MyMessageDialog(AppErrors.System_Title_Pompt , string.Format(AppErrors.Export_Account_backup_ExportSuccess_Content , sfd.FileName) , DialogType.SUCCESS);
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Asks each page that exists to refresh its error info; pages still null are skipped.
		/// </summary>
		public void UpdateTabErrorInfo() {
			if (MyApplication.C_Plan != null) {
				MyApplication.C_Plan.UpdateTabErrorInfo();
			}
			if (MyApplication.C_Group != null) {
				MyApplication.C_Group.UpdateTabErrorInfo();
			}
			if (MyApplication.C_KeyWord != null) {
				MyApplication.C_KeyWord.UpdateTabErrorInfo();
			}
			if (MyApplication.C_Idea != null) {
				MyApplication.C_Idea.UpdateTabErrorInfo();
			}
			if (MyApplication.C_Extraidea != null) {
				MyApplication.C_Extraidea.UpdateTabErrorInfo();
			}
			if (MyApplication.C_MobileCrownCommonKey != null) {
				MyApplication.C_MobileCrownCommonKey.UpdateTabErrorInfo();
			}
			if (MyApplication.C_MobileCrownList != null) {
				MyApplication.C_MobileCrownList.UpdateTabErrorInfo();
			}
			if (MyApplication.C_PCSuperCrownidea != null) {
				MyApplication.C_PCSuperCrownidea.UpdateTabErrorInfo();
			}
			if (MyApplication.C_MobileSuperCrownidea != null) {
				MyApplication.C_MobileSuperCrownidea.UpdateTabErrorInfo();
			}
			if (MyApplication.C_PCSuperCrownkeyword != null) {
				MyApplication.C_PCSuperCrownkeyword.UpdateTabErrorInfo();
			}
			if (MyApplication.C_MobileSuperCrownkeyword != null) {
				MyApplication.C_MobileSuperCrownkeyword.UpdateTabErrorInfo();
			}
			if (MyApplication.C_InputStyle != null)
			{
				MyApplication.C_InputStyle.UpdateTabErrorInfo();
			}
		}

		/// <summary>
		/// Restores a zip made by the export into the current account: the zip is unpacked to a
		/// folder named by the account id, the first file whose path contains .dll is copied over a
		/// bak copy of the account database, its plans are copied into the live database and added
		/// to the tree, then the bak database and the folder are removed.
		/// </summary>
		private void ribbonButton_ImportBackupAccount_Click(object sender , EventArgs e) {
			if (BUser.CurrentUser == null) {
				return;
			}
			try {
				OpenFileDialog ofd = new OpenFileDialog() {
					Filter = "zip file|*.zip",
					Title = "导入账户备份"
				};
				if (ofd.ShowDialog() == DialogResult.OK) {
					// A file whose name carries the CPS label is refused unless the current ad
					// type is CPS.
					if (ofd.SafeFileName.Contains("生态推广") && BAccount.CurrentAdType != MelrorixAdTypes.CPS) {
						MyMessageDialog errDlg = new MyMessageDialog(AppErrors.System_Title_Pompt , "请选择有效的备份数据，暂不支持导入输入与搜索生态推广的物料" , DialogType.MESSAGE , MessageBoxButtons.OK);
						errDlg.ShowDialog();
						return;
					}
					long accID = BUser.CurrentUser.AccountID;
					DBKey key = new DBKey() {
						Type = DBType.User,
						Key = accID.ToString(),
						AdType = BAccount.CurrentAdType
					};
					ShowValueProgress progress = new ShowValueProgress("导入备份中...", delegate {
						string pathUnzip = ComData._pubPath + accID;
						try {
							TraceUtil.TracePerformanceStart("ImportBackup");
							DBKey bakKey = new DBKey() {
								Type = DBType.User,
								Key = accID.ToString(),
								AdType = BAccount.CurrentAdType,
								Suffix = "bak"
							};
							string bakDataBasePath = ManagerFile.GetDataBasePath(bakKey);
							string pathZip = ofd.FileName;
							// A folder left from an earlier run is removed so only the newly
							// unpacked files are scanned.
							if (Directory.Exists(pathUnzip)) {
								MyPicUtils.DeleteFolder(pathUnzip);
							}
							Directory.CreateDirectory(pathUnzip);
							MyFileCompress.UnMakeZipFile(pathZip , pathUnzip , "");
							if (!Directory.Exists(pathUnzip)) {
								return;
							}
							//遍历文件夹中的文件，获得文件路径
							string[] files =System.IO.Directory.GetFiles(pathUnzip);
							string targetFilename = string.Empty;
							foreach (string s in files) {

								// When no file matches, targetFilename stays empty for the copy
								// below.
								if (s.LastIndexOf(".dll") != -1) {
									targetFilename = s;
									break;
								}
							}
							try {
								MyTools.CopyFile(targetFilename , bakDataBasePath, true);
								// The strings returned from the copy go to the tree so it can add
								// those plans under the current account.
								List<string> Plans = BCommon.CopyDb(bakKey , key);
								MyApplication.C_Account.NodesPlanAppend(key, BAccount.CurrentAccount.Accountuuid, Plans);
							} finally {
								// The bak database is released through ManagerConnection before its
								// file is deleted, also when the merge throws; keep that order.
								ManagerConnection.DeleteDataBase(bakKey);
								if (File.Exists(bakDataBasePath)) {
									File.Delete(bakDataBasePath);
								}
							}
						} finally {
							// The unpacked folder is deleted and the timing closed even when the
							// copy or merge throws.
							MyPicUtils.DeleteFolder(pathUnzip);
							TraceUtil.TracePerformanceOver("ImportBackup" , TimeTypes.UIOperation , null);
						}
						// The tree reloads from the account as now stored and the node is selected
						// again.
						MAccount account = BAccount.GetAccountByAccountId(key ,accID);
						MyApplication.C_Account.LoadNodes(account);
						MyApplication.C_Account.Loading();
						MyApplication.C_Account.SelectNode();
					});
					progress.ShowDialog();
					MyMessageDialog dlg = new MyMessageDialog(AppErrors.System_Title_Pompt , AppErrors.Import_Account_backup_ImportSuccess_Content , DialogType.SUCCESS , MessageBoxButtons.OK);
					dlg.ShowDialog();
					// Back on the UI thread after the progress dialog: the pages reload and
					// refresh their error info.
					MyApplication.Loading();
					UpdateTabErrorInfo();
				}
			} catch (Exception ex) {
				// Any exception outside the progress work is logged and goes no further.
				MyLog.Windows.Print.Error("error:{0}", ex);
			}
		}

		/// <summary>
		/// 显示添加物料窗口
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ribbonButton_AddItem_Click(object sender, EventArgs e) {
			MyImportFrame frmAdd = new MyImportFrame("添加");
			// ShowDialog does not dispose a form when it closes, so it is disposed here; the edit
			// and other entries below follow the same pattern with their own mode strings.
			frmAdd.ShowDialog();
            frmAdd.Dispose();
		}

		/// <summary>
		/// 显示修改物料窗口
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ribbonButton_ModifyItem_Click(object sender, EventArgs e) {
			MyImportFrame frmModify = new MyImportFrame("修改");
			frmModify.ShowDialog();
            frmModify.Dispose();
		}

		/// <summary>
		/// 重复关键词搜索按钮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ribbonButton_Search_keyworld_Click(object sender, EventArgs e) {
			// After confirming, when C_Search.IfRepeatKeyword is true the search handler is called
			// directly with needRefresh set, which forces a reload even if the keyword condition
			// was already active; otherwise the combo box is set to the keyword condition.
			SearchRepeatKeyword dlg = new SearchRepeatKeyword();
			if (dlg.ShowDialog(this) == DialogResult.OK) {
				if (MyApplication.C_Search.IfRepeatKeyword()) {
					MyCommonArgs args = new MyCommonArgs {
						 Num = (int) SearchConType.keyword
					};
					this.C_Search_OnSearchIndexChanged(null ,args , true);
				} else {
					MyApplication.C_Search.SetCommboBoxSelected(SearchConType.keyword);
				}
			}
		}

		/// <summary>
		/// 推广助手
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ribbonButton_ToolPopualizeEvent(object sender , EventArgs e) {
			// A refused or failed login stops here; otherwise the relative path is opened through
			// Common.RedirectUrl with this form as owner.
			if (!Common.LoginIfNeed()) {
				return;
			}
			Common.RedirectUrl("/cpcadindex/init2.action#/adlive" , this);
		}

		/// <summary>
		/// 小蜜蜂
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rbMenu_XURIEvent(object sender , EventArgs e) {
			// Same login check as the populize tool, then a different relative path.
			if (!Common.LoginIfNeed()) {
				return;
			}
			Common.RedirectUrl("/cpcadindex/init2.action#/index" , this);
		}

		/// <summary>
		/// 关键词成组
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ribbonButton_KeywordGroup_Click(object sender, EventArgs e) {
			KeywordGroup dlg = new KeywordGroup();
			dlg.ShowDialog(this);
		}

		/// <summary>
		/// 其他字段
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ribbonButton_OtherItem_Click(object sender, EventArgs e) {
			MyImportFrame frmOther = new MyImportFrame("其他");
			frmOther.ShowDialog();
            frmOther.Dispose();
		}

		/// <summary>
		/// 上传更新
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ribbonButton_UpUpdate_Click(object sender, EventArgs e) {
			// Upload needs a login; only when the upload form ends at the Complete step are the
			// pages reloaded, the tree's plans expanded and DownOrUploadComplete run.
			if (!Common.LoginIfNeed()) {
				return;
			}
			Melrorix.Windows.Upload.UploadForm form = new Melrorix.Windows.Upload.UploadForm();
			form.ShowDialog();
			if (form.currentStep == UploadStep.Complete) {
				MyApplication.Loading();
				MyApplication.C_Account.ExpendLeftPlan();
				DownOrUploadComplete();
			}
		}

		/// <summary>
		/// 账户物料下载
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ribbonButton_Down_Online(object sender, System.EventArgs e) {
			// Users whose download found no plans are gathered by ShowDownDataForm and then
			// handled by ShowDownLoadMessageEmpty.
			var emptyUsers = new List<MUser>();
			ShowDownDataForm(DataDown.OnLine, ref emptyUsers);
			if (emptyUsers != null && emptyUsers.Count > 0) {
				ShowDownLoadMessageEmpty(emptyUsers);
			}
		}

		/// <summary>
		/// Opens the download options for the current user. On OK the download page runs modally,
		/// the downloaded user becomes current and everything is refreshed; otherwise, when the
		/// dialog found no plans, its user is added to EmptyUsers.
		/// </summary>
		void ShowDownDataForm(DataDown aDataDown, ref List<MUser> EmptyUsers) {
			//加入账户切换后的传入值
			var cilentdown = new MyDownInfo(BUser.CurrentUser) {
				DownType = aDataDown,
				SelectType = SelectType.Account,
				AutoDown = false
			};
			if (cilentdown.ShowDialog(this) == DialogResult.OK) {
				DownLoadInfoEventArgs args = cilentdown.DownLoadEventArgs;
				AccountDownPage bpgorgress = new AccountDownPage(cilentdown.DownLoadEventArgs);
				bpgorgress.ShowDialog();
				BUser.CurrentUser = args.User;
				DownOrUploadComplete();
			} else {
				if (cilentdown.PlanIsNull) {
					EmptyUsers.Add(cilentdown.CurrentUser);
				}
			}
		}
		#endregion


		/// <summary>
		/// Selects the tab on the bar, then runs the menu check.
		/// </summary>
		private void SetTabContent_Click(TabItem aEditType) {
			tabControlBar.SelectedIndex = aEditType;
			EditMenuEnableCheck();
		}

		/// <summary>
		/// All three tab bars have their TabSelectedChanged wired here, so a sub-tab pick goes
		/// through SetTabContent just like a top tab.
		/// </summary>
		private void tabControlBar_TabSelectedChanged(TabItem aEditType) {
			SetTabContent(aEditType);
		}

		/// <summary>
		/// Draws a 1 px line at each outer edge of the splitter; at the designer width of 11 the
		/// lines sit at x 0 and x 10.
		/// </summary>
		private void splitter_left_Paint(object sender,PaintEventArgs e) {
			using (Pen pen = new Pen(Color.FromArgb(170, 195, 215), 1)) {
				e.Graphics.DrawLine(pen,0,0,0,splitter_left.Height);
				e.Graphics.DrawLine(pen, splitter_left.Width-1,0,splitter_left.Width - 1, splitter_left.Height);
			}
		}

		/// <summary>
		/// Hides report data on the five main pages when the user chooses not to show reports.
		/// </summary>
		private static void OptionReportDisableEvent() {
			MyApplication.C_Tab_Account.ReportVisible = false;
			MyApplication.C_Plan.ReportVisible = false;
			MyApplication.C_Group.ReportVisible = false;
			MyApplication.C_Idea.ReportVisible = false;
			MyApplication.C_KeyWord.ReportVisible = false;
		}

		/// <summary>
		/// Returns the report type of the tab, the ids of that page's rows and its resolver.
		/// ReportType.CrownCommonKeyword with null ids and resolver means no report: no current
		/// user, no stored account, or a tab other than the five main ones; callers check resolve
		/// for null.
		/// </summary>
		private ReportType GetReportType(TabItem itemType, out long[] ids, out IResolveReport resolve) {
			ids = null;
			resolve = null;
			if (BUser.CurrentUser == null)
				return ReportType.CrownCommonKeyword;
			// aDbkey is shared, so its Key is set to the current account before each lookup.
			aDbkey.Key = BUser.CurrentUser.AccountID.ToString();
			MAccount account = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
			ReportType reportType;
			if (account == null)
				return ReportType.CrownCommonKeyword;
			switch (itemType) {
				case TabItem.account:
					reportType = ReportType.Account;
					resolve = new ResolveAccountReport(account.AccountID, account.AccountName);
					break;
				case TabItem.plan:
					reportType = ReportType.Plan;
					ids = MyApplication.C_Plan.GetAllPlanID().ToArray();
					resolve = new ResolvePlanReport(account.AccountID, account.AccountName);
					break;
				case TabItem.group:
					reportType = ReportType.Group;
					ids = MyApplication.C_Group.GetAllGroupID().ToArray();
					resolve = new ResolveGroupReport(account.AccountID, account.AccountName);
					break;
				case TabItem.keyword:
					reportType = ReportType.Keyword;
					ids = MyApplication.C_KeyWord.GetAllCpcID().ToArray();
					resolve = new ResolveKeywordReport(account.AccountID, account.AccountName);
					break;
				case TabItem.idea:
					reportType = ReportType.Idea;
					ids = MyApplication.C_Idea.GetAllIdeaID().ToArray();
					resolve = new ResolveIdeaReport(account.AccountID, account.AccountName);
					break;
				default:
					reportType = ReportType.CrownCommonKeyword;
					ids = null;
					resolve = null;
					break;
			}
			return reportType;
		}

		/// <summary>
		/// Shows report data again on each page, posting each change to that page's thread, then
		/// reloads; rbMenu_ReportEvent passes it as the completion callback of the statistics
		/// download.
		/// </summary>
		private static void ReportUpdateComplete() {
			MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_Tab_Account, delegate {
				MyApplication.C_Tab_Account.ReportVisible = true;
			});
			MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_Plan, delegate {
				MyApplication.C_Plan.ReportVisible = true;
			});
			MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_Group, delegate {
				MyApplication.C_Group.ReportVisible = true;
			});
			MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_Idea, delegate {
				MyApplication.C_Idea.ReportVisible = true;
			});
			MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_Extraidea, delegate {
				MyApplication.C_Extraidea.ReportVisible = true;
			});
			MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_PCCrownCommonKey, delegate {
				MyApplication.C_PCCrownCommonKey.ReportVisible = true;
			});
			MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_MobileCrownCommonKey, delegate {
				MyApplication.C_MobileCrownCommonKey.ReportVisible = true;
			});
			MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_PCCrownList, delegate {
				MyApplication.C_PCCrownList.ReportVisible = true;
			});
			MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_MobileCrownList, delegate {
				MyApplication.C_MobileCrownList.ReportVisible = true;
			});
			MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_PCSuperCrownkeyword, delegate {
				MyApplication.C_PCSuperCrownkeyword.ReportVisible = true;
			});
			MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_MobileSuperCrownkeyword, delegate {
				MyApplication.C_MobileSuperCrownkeyword.ReportVisible = true;
			});
			MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_PCSuperCrownidea, delegate {
				MyApplication.C_PCSuperCrownidea.ReportVisible = true;
			});
			MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_KeyWord, delegate {
				MyApplication.C_KeyWord.ReportVisible = true;
			});
			MyApplication.Loading();
		}

		/// <summary>
		/// Exit from the tray menu: marks a real exit so MainForm_FormClosing does not hide the
		/// window, clears RunUpdate, closes the form and ends the message loop.
		/// </summary>
		private void ToolStripMenuItem_Exit_Click(object sender,EventArgs e) {
			RunUpdate = false;
			_SystemExit = true;
			Close();
			Application.Exit();
		}

		/// <summary>
		/// Compares the update config with the local config; missing either one counts as up to
		/// date. With IfNeedUpdate true a message box with only OK announces the version, otherwise
		/// an OK/Cancel dialog lets the user decline.
		/// </summary>
		public void CheckUpdate() {
			var cf = MyClass.UpdateConfig.Loading();
			var client = RENNOTIA.Common.Setting.ReadConfig();
			bool isNeedUpdate = false;
			if (cf != null && client != null) {
				if (MyClass.UpdateConfig.hasNewVersion(cf, client)) {
					if (Melrorix.Windows.MyClass.UpdateConfig.IfNeedUpdate(cf)) {
						if (MessageBox.Show("软件发现新的版本，请更新", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK) {
							isNeedUpdate = true;
						}
					} else {
						if ((new MyMessageDialog("提示", "软件发现新的版本，是否更新", DialogType.WARNING, MessageBoxButtons.OKCancel).ShowDialog()) == DialogResult.OK) {
							isNeedUpdate = true;
						}
					}
				} else {
					(new MyMessageDialog("提示", "软件已是最新版本。", DialogType.WARNING, MessageBoxButtons.OK)).ShowDialog();
				}
			} else {
				(new MyMessageDialog("提示", "软件已是最新版本。", DialogType.WARNING, MessageBoxButtons.OK)).ShowDialog();
			}
			// Exits only when Update.exe sits next to the executable; otherwise nothing more
			// happens. RunUpdate and _SystemExit are set first, so FormClosing lets the window
			// close.
			if (isNeedUpdate) {
				string pathTest = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Update.exe");
				System.IO.FileInfo fileInfoP1 = new System.IO.FileInfo(pathTest);  //二级管理器主程序
				if (fileInfoP1.Exists) {//同级目录下检查到二级管理器主程序，则运行，并关闭当前应用程序
					this.RunUpdate = true;
					_SystemExit = true;
					Application.Exit();
				}
			}
		}

		private void MyMenu_HelpCheckUpdateEvent(object sender, System.EventArgs e) {
			CheckUpdate();
		}

		/// <summary>
		/// Same exit path as CheckUpdate without the version check; the logo dialog's UpdateEvent
		/// calls it.
		/// </summary>
		private void UpdateEventHandler(object sender, EventArgs args) {
			string pathTest = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Update.exe");
			System.IO.FileInfo fileInfoP1 = new System.IO.FileInfo(pathTest);  //二级管理器主程序
			if (fileInfoP1.Exists) {//同级目录下检查到二级管理器主程序，则运行，并关闭当前应用程序
				this.RunUpdate = true;
				_SystemExit = true;
				Application.Exit();
			}
		}
 
		private void MyMenu_HelpSuggestionsAndFeedBackEvent(object sender, System.EventArgs e) {
			// Opens the feedback page in the default browser through the shell.
			Process.Start("http://feedback.example/guanjia/index.html");
		}

		private void MyMenu_HelpCheckNewsEvent(object sender, System.EventArgs e) {
			MyUpdateMainForm dlg = new MyUpdateMainForm();
			dlg.ShowDialog();
		}
		/// <summary>
		/// First-show sequence: caps the size at the primary screen's working area and maximizes,
		/// updates the ribbon and localized texts, pumps messages, checks the framework, starts the
		/// background loader, and finally shows the start configuration dialog when the setting
		/// asks for it.
		/// </summary>
		private void MyMainForm_Shown(object sender , EventArgs e) {
			this.MaximumSize = new System.Drawing.Size(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height);
			this.WindowState = FormWindowState.Maximized;
			this.FormHeader_WindowStateChanged(this, EventArgs.Empty);
			this.LanguageUpdate();
			// Lets the maximized window paint before the checks and dialogs below.
			Application.DoEvents();
			// The check reads the Windows registry; where it can't be read, the failure is logged and
			// the start goes on.
			bool isEnv = true;
			try {
				isEnv = MyEnvironment.CheckFramework();
			} catch (Exception ex) {
				MyLog.Windows.Print.Error(ex);
			}
			if (!isEnv) {
				UsageNotice notice = new UsageNotice();
				notice.ShowDialog(this);
			}
			// RunWorkerAsync throws while the worker is busy; Shown is raised only the first time
			// the form is shown, so it starts once.
			worker.RunWorkerAsync();
			this.Cursor = Cursors.Arrow;

			bool ConfigShow = Setting.ConfigInfo.SystemSetting.ConfigShow;
			if (ConfigShow) {
				MyControl.StartConfig.StartConfig configbox = new MyControl.StartConfig.StartConfig();
				configbox.ShowDialog(this);
			}
		}
		#region 启动加载数据

		/// <summary>
		/// Runs on the worker thread: the progress dialog runs DoLoading, then a separate task
		/// sends a cancel for a leftover split download whose task id is stored in fid.txt under
		/// the temp folder, and deletes that folder.
		/// </summary>
		private void backWorker_DoWork(object sender, DoWorkEventArgs e) {
			ShowStateProgress progress = new ShowStateProgress("加载数据...", this.DoLoading);
			progress.ShowDialog(this.ParentForm);

			Task.Factory.StartNew(() => {
				try {
					string temp = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "RalveDor\\temp");
					if (!Directory.Exists(temp)) {
						return;
					}
					// At most three tries. A missing user or fid file ends the loop without
					// sending; a sent cancel also ends it; a WebException or any other exception
					// is logged and the next try follows. Example: two WebExceptions then success
					// make three calls.
					for (int i = 0; i < 3; i++) {
						try {
							ServiceAccountSplitDownload SASDownload = new ServiceAccountSplitDownload();
							if (BUser.CurrentUser == null) {
								break;
							}
							MyAuthHeader authHeader = new MyAuthHeader(BUser.CurrentUser);
							bool rel = false;
							string fidFile = Path.Combine(temp, "fid.txt");
							if (!File.Exists(fidFile)) {
								break;
							}
							string fid = File.ReadAllText(fidFile).Trim();
							SASDownload.CancelTask(authHeader, fid, ref rel);
							MyLog.APIMelrorix.Print.Error("取消任务已发送,结果" + rel);
							break;
						} catch (WebException ex) {
							MyLog.APIMelrorix.Print.Error(ex.ToString());
							continue;
						} catch (Exception ex) {
							MyLog.APIMelrorix.Print.Error(ex.ToString());
						}
					}
					// Reached after any loop outcome, so the folder goes even when cancelling
					// failed.
					Directory.Delete(temp, true);
				} catch (Exception ex) {
					MyLog.APIMelrorix.Print.Error(ex.ToString());
				}
			});
		}

		/// <summary>
		/// Loading order: tree, small-account data, city codes, star level and limits, then the
		/// small-account UI, the account tab and the report dates; SetTabContent and
		/// SetTabReportDate post their UI work, so they can be called from this thread.
		/// </summary>
		private void DoLoading() {
			MyApplication.C_Account.LoadingMain();
			MyClass.UpdateConfig.LoadingSmallAccount();
			MyClass.UpdateConfig.LoadingCityCode();
			MyClass.UpdateConfig.GetAccountStarLevelAndLimits();
			this.RefreshSmallAccountUI();
			this.SetTabContent(TabItem.account);
			this.SetTabReportDate();
		}
		#endregion
		/// <summary>
		/// 查询小账户，配置小账户设置
		/// </summary>
		public void RefreshSmallAccountUI() {
			// Without a current user nothing changes; otherwise daily activity is recorded, then
			// the UI thread sets the ribbon tab from the input_search_sample check and, for CPCAD,
			// the recommend menu from key_recommend_sample and the populize menu from the agent
			// role. Tab item visibility is refreshed before and after.
			if (BUser.CurrentUser == null) {
				return;
			}
			TraceUtil.TraceDailyActivate("", BUser.CurrentUser.AgentName, BUser.CurrentUser.AccountID.ToString(), BUser.CurrentUser.Name,(int)BUser.CurrentUser.Role);
			MyControlDelegate.MyDelegateEvent(this, delegate {
				MyApplication.C_TabBar.SetTabItemVisible();
				bool isSmallAccountOrFullAccount = BAccount.IsSmallAccountOrFullAccount("input_search_sample");
				this.rbMenu.SetTabVisible(isSmallAccountOrFullAccount);

				if (BAccount.CurrentAdType == MelrorixAdTypes.CPCAD) {
					isSmallAccountOrFullAccount = BAccount.IsSmallAccountOrFullAccount("key_recommend_sample");
					bool isAgent = BUser.CurrentUser.Role == MyRole.AgentUser;
					this.rbMenu.SetMenuVisible(RibbonMenus.Recommend, isSmallAccountOrFullAccount);
					this.rbMenu.SetMenuVisible(RibbonMenus.Populize, isAgent);
				}

				MyApplication.C_TabBar.SetTabItemVisible();
			});
		}

		/// <summary>
		/// Wired both to MySetting.OnClosed and to the popup's Closed event; the null check makes
		/// the second call do nothing.
		/// </summary>
		private void systemSettingPopupClosing(object sender, EventArgs e) {
			if (systemSettingPopup != null) {
				systemSettingPopup.Close();
				closedSettingPopup = systemSettingPopup;
				systemSettingPopup = null;
			}
		}

		/// <summary>
		/// Keeps the settings button at the ribbon's right edge with the constructor's formula,
		/// then repaints.
		/// </summary>
		private void MyMainForm_SizeChanged(object sender, EventArgs e) {
			settingButton.Location = new Point(rbMenu.Right - settingButton.Width - 5, rbMenu.Top);
			this.Refresh();
		}

		/// <summary>
		/// 统计报告
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rbMenu_ReportEvent(object sender, EventArgs e) {
			// Picks range and device; turning reports off hides them and stops. The range maps to
			// a date pair, Custom uses the dialog's own range, and an unknown value gives null.
			MyReportSelect select = new MyReportSelect();
			if (select.ShowDialog() == DialogResult.OK) {
				ReportRange range = select.ReportRange;
				ReportDevice device = select.ReportDeviceType;
				if (!select.IsShowReport) {
					OptionReportDisableEvent();
					return;
				}
				DateTimePair pair;
				switch (range) {
					case ReportRange.Yesterday:
						pair = ReportDateRange.Yesterday;
						break;
					case ReportRange.RecentSevenDays:
						pair = ReportDateRange.RecentSevenDays;
						break;
					case ReportRange.ThisMonth:
						pair = ReportDateRange.ThisMonth;
						break;
					case ReportRange.LastMonth:
						pair = ReportDateRange.LastMonth;
						break;
					case ReportRange.LastWeek:
						pair = ReportDateRange.LastWeek;
						break;
					case ReportRange.Custom:
						pair = select.CustomerRange;
						break;
					default:
						pair = null;
						break;
				}
				MUser user = BUser.LoginUserDicsGet(BUser.CurrentUser);
				long[] ids;
				IResolveReport resolve;
				// Only the resolver is used here; null means the tab has no report, and the method
				// ends below.
				GetReportType(tabControlBar.SelectedIndex, out ids, out resolve);
				if (pair == null || resolve == null) {
					return;
				}
				string message = string.Format("{0}至{1}的{2}尚未完全下载到本地，是否立即下载？", pair.BeginDate.ToShortDateString(), pair.EndDate.ToShortDateString(), RENNOTIA.Model.ModelService.GetValue.DeviceTypeValue(device));
				if (DialogResult.Yes != MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Ask, message, DialogType.QUESTION, MessageBoxButtons.YesNo)) {
					return;
				}
				// With no stored password the login dialog must succeed before the download
				// starts.
				if (string.IsNullOrEmpty(user.Password)) {
					MyUserLogin login = new MyUserLogin(user);
					if (DialogResult.OK != login.ShowDialog(this)) {
						return;
					}
				}
				ReportBack reportback = new ReportBack(user, ReportBack.Operate.Statistics, pair.BeginDate, pair.EndDate, device, null, null, new ReportBack.CompleteCallBackEvent(ReportUpdateComplete));
				// The tab bar takes the chosen dates only on OK; the dates are then read back from
				// the stored account in any case.
				if (reportback.ShowDialog(this) == DialogResult.OK) {
					MyApplication.C_TabBar.UpdateTabReportDate(select.ReportDeviceType, pair.BeginDate, pair.EndDate);
				}
				SetTabReportDate();
			}
		}

		/// <summary>
		/// 系统设置点击响应
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void settingButton_Click(object sender, EventArgs e) {
			// Each click disposes the popup from the previous close, builds a new MySetting inside
			// a new ToolStripDropDown, wires its close and help events, and shows it right-aligned
			// under the button.
			MyButton btn = sender as MyButton;
			if (btn != null) {
				if (closedSettingPopup != null) {
					closedSettingPopup.Dispose();
				}
				MySetting my = new MySetting();

				systemSettingPopup = new ToolStripDropDown();
				my.OnClosed += new EventHandler(this.systemSettingPopupClosing);
				systemSettingPopup.Closed += new ToolStripDropDownClosedEventHandler(this.systemSettingPopupClosing);
				my.OnHelpNewsClicked += new EventHandler(MyMenu_HelpCheckNewsEvent);
				my.OnHelpSuggestionsClicked += new EventHandler(MyMenu_HelpSuggestionsAndFeedBackEvent);
				my.OnHelpAboutClicked += new EventHandler(TSMI_About_Click);
				my.OnHelpUpdateClicked += new EventHandler(MyMenu_HelpCheckUpdateEvent);
				my.OnHelpAgreementClicked += new EventHandler(TSMI_Noticeofuse_Click);

				// The control scales for the popup's font before the host takes its size.
				my.Font = systemSettingPopup.Font;
				ToolStripControlHost Systemhost = new ToolStripControlHost(my);
				Systemhost.Padding = Padding.Empty;
				Systemhost.Margin = Padding.Empty;
				// AutoSize off so the host keeps the size the control has.
				Systemhost.AutoSize = false;
				systemSettingPopup.Padding = Padding.Empty;
				systemSettingPopup.Items.Add(Systemhost);
				// X is the button's right edge minus the control width, e.g. a 25 px button at 993
				// and a 200 px control give 818; Y is just below the button.
				systemSettingPopup.Show(this, new Point(btn.Location.X + btn.Width - my.Width, btn.Location.Y + btn.Height));
			}
		}

		//禁用右键全部
		public void AccountEmptyMenuState() {
			// Used when there is no account: ribbon buttons, tab bar and bottom bar are disabled;
			// AccountNoEmptyMenuState turns all three back on.
			rbMenu.DisableRibbonButtons();
			MyApplication.C_TabBar.Enabled = false;
			MyApplication.C_AccountBottom.Enabled = false;
		}

		//启用右键全部
		public void AccountNoEmptyMenuState() {
			rbMenu.EnableRibbonButtons();
			MyApplication.C_TabBar.Enabled = true;
			MyApplication.C_AccountBottom.Enabled = true;
		}


		/// <summary>
		/// Shows the search view and hides the account view, refreshes the search header and tab
		/// visibility, and for a CPS account on the account tab or any extra-idea or crown tab
		/// moves to the keyword tab.
		/// </summary>
		private void rbMenu_TabSearchActivitedEvent(object sender, EventArgs e) {
			Application.DoEvents();
			this.pSearchTab.Visible = true;
			this.pAccountTab.Visible = false;
			MyApplication.C_Search.AfterSwitchAccount(true);
			MyApplication.C_TabBar.SetTabItemVisible();
			// CPS is taken as a small account here.
			bool isSmallAccount = BAccount.CurrentAdType == MelrorixAdTypes.CPS;
			if (tabControlBar.SelectedIndex == TabItem.account ||
				tabControlBar.SelectedIndex == TabItem.extraIdea ||
				tabControlBar.SelectedIndex == TabItem.MobileCrownCommonKey ||
				tabControlBar.SelectedIndex == TabItem.MobileCrownList ||
				tabControlBar.SelectedIndex == TabItem.MobileSuperCrownidea ||
				tabControlBar.SelectedIndex == TabItem.MobileSuperCrownkeyword ||
				tabControlBar.SelectedIndex == TabItem.PCCrownCommonKey ||
				tabControlBar.SelectedIndex == TabItem.PCCrownList ||
				tabControlBar.SelectedIndex == TabItem.PCSuperCrownidea ||
				tabControlBar.SelectedIndex == TabItem.PCSuperCrownkeyword ||
				tabControlBar.SelectedIndex == TabItem.extraBlank ||
				tabControlBar.SelectedIndex == TabItem.MobileCrownCommonKey)
				if (isSmallAccount)
					tabControlBar.SelectedIndex = TabItem.keyword;
		}

		/// <summary>
		/// The two panels fill the same area, so one is shown and the other hidden.
		/// </summary>
		private void rbMenu_TabAccountActivitedEvent(object sender, EventArgs e) {
			Application.DoEvents();
			this.pAccountTab.Visible = true;
			this.pSearchTab.Visible = false;
		}
		
        /// <summary>
		/// 搜索推广报告
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rbMenu_TabSearchReportActivitedEvent(object sender, EventArgs e)
        {
            GenerateSearchTermReport Dlg = new GenerateSearchTermReport();
            Dlg.ShowDialog(this);
        }

        /// <summary>
        /// 高级筛选条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbMenu_AdvancedFilterEvent(object sender, EventArgs e) {
            FilterTemplateForm form = new FilterTemplateForm();
            if (form.ShowDialog() == DialogResult.OK) {
                // The chosen template is applied only on OK, then the filter UI is refreshed.
                MyApplication.SetFilterTemplate(form.ApplyFilterTemplate);
                MyApplication.RefreshAdvancedFilterUi();
            }
        }

		//关键词列表中的追踪URL
		private void C_KeyWord_TraceUrlClicked(object sender, EventArgs e) {
			// The keyword list's trace link runs the ribbon handler, so both go through the same
			// checks.
			this.rbMenu_TabTraceUrlEvent(sender, e);
		}

		/// <summary>
		/// 追踪URL 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rbMenu_TabTraceUrlEvent(object sender, EventArgs e) {
			//如果不是关键词界面
			if (tabControlBar.SelectedIndex != TabItem.keyword) {
				// Off the keyword tab it offers to go there and returns either way, so the trace
				// dialog opens only from the keyword tab.
				var form = new MyMessageDialog(AppErrors.System_Title_Pompt, "请选择需要设置追踪URL的关键词，前往关键词列表进行选择。", DialogType.MESSAGE,MessageBoxButtons.OKCancel);
                if (form.ShowDialog()== DialogResult.OK) {
                    tabControlBar.SelectedIndex = TabItem.keyword;
                }
				return;
			}
			//如果没有选中关键词
			if (MyApplication.C_KeyWord.SelectedUuids.Count == 0) {
                var form = new MyMessageDialog(AppErrors.System_Title_Pompt, "请选择要追踪的关键词", DialogType.MESSAGE, MessageBoxButtons.OK);
                form.ShowDialog();
                return;
			}
			if (MyApplication.C_KeyWord.UrlTrace == false) {
                var messageMyWindow = new MyMessageDialog(AppErrors.System_Title_Pompt, "关键词状态不能全部为删除", DialogType.MESSAGE, MessageBoxButtons.OK);
                messageMyWindow.ShowDialog();
                return;
			}
			// Selected ids are passed as strings together with the page's current sort; the grid
			// is refreshed after the dialog whatever its result.
			var trace = new UrlTraceDialog(MyApplication.C_KeyWord.SelectedUuids.ConvertAll(new Converter<int, string>(id => { return id.ToString(); })), MyApplication.C_KeyWord.SqlSorts);
			trace.ShowDialog();
			MyApplication.C_KeyWord.RefreshGridAndUI();
		}

        /// <summary>
        /// 链接自助解析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbMenu_TabResolveUrlEvent(object sender, EventArgs e) {
            var dlg = new UrlResolveDialog();
            // The pages reload only when the dialog ends with OK.
            if (dlg.ShowDialog() == DialogResult.OK) {
                MyApplication.Loading();
            }
        }

		private void tabControlBar_PreTabSelected(object sender, PreTabSelectedEventArgs e) {
			// Runs before the tab changes: choosing the account tab under CPS asks to move to
			// CPCAD; OK switches the ribbon's ad type, Cancel sets Prevent so the tab stays.
			if (e.NextTabItem == TabItem.account && BAccount.CurrentAdType == MelrorixAdTypes.CPS) {
				MyMessageDialog mdlg = new MyMessageDialog(AppErrors.System_Title_Pompt, "本平台和“网页搜索推广平台”共享账户设置内容，点击确认按钮，将跳转到“网页搜索推广平台”，您可以在搜索推广平台修改相关设置。", DialogType.MESSAGE, MessageBoxButtons.OKCancel);
				if (mdlg.ShowDialog() == DialogResult.OK) {
					rbMenu.SwitchAdType(MelrorixAdTypes.CPCAD);
				} else {
					e.Prevent = true;
				}
			}
		}

		public void TabSelected(MelrorixAdTypes type) {
			// Public way for other code to switch the ribbon's ad type.
			rbMenu.SwitchAdType(type);
		}
	}
}
