using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Present;
using Melrorix.StartUp.Interfaces;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl.Filter;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.SaveSetting;
using TabItem = Melrorix.MyControl.MyControl.TabItem;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 关键词tab页：设计器所连的控件、事件处理和列表的状态。
    /// </summary>
    public partial class MyKeyWord
    {
        #region 设计器控件
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_MatchMethod;
        private System.Windows.Forms.Label label_cpcQuality;
        private System.Windows.Forms.Panel panel_info;
        private Melrorix.Windows.MyControl.MyErrorMessagecs myErrorMessagecs_content;
        private System.Windows.Forms.Panel panel_edit;
        private System.Windows.Forms.Label lb_MobileUrlRedirect;
        private System.Windows.Forms.Label lb_DefaultUrlRedirect;
        private System.Windows.Forms.Label lbl_AppPackage;
        private Melrorix.MyControl.MyTextBox textBox_appPackage;
        private System.Windows.Forms.Label lbl_AppUrl;
        private Melrorix.MyControl.MyTextBox textBox_appInvokeUrl;
        private System.Windows.Forms.Label lbl_colorTag;
        private System.Windows.Forms.Label label_Color;
        private System.Windows.Forms.PictureBox pbCpcQuality;
        private System.Windows.Forms.PictureBox pbCpcMBQuality;
        private System.Windows.Forms.Label label_KeywordMobileQuality;
        private System.Windows.Forms.Label label_CpcMBQuality;
        private System.Windows.Forms.Label label1;
        private Melrorix.MyControl.MyTextBox textBox_MobileVisitUrl;
        private System.Windows.Forms.CheckBox checkBox_groupprice;
        private System.Windows.Forms.Label label_PlanStatus;
        public Melrorix.MyControl.MyButton btn_Url;
        private System.Windows.Forms.Label label_Keyword;
        public Melrorix.MyControl.MyButton btn_Price;
        private System.Windows.Forms.Label label_TargetUrl;
        public Melrorix.MyControl.MyButton btn_PreSuf;
        private System.Windows.Forms.Label label_status;
        public Melrorix.MyControl.MyButton button_Replace;
        private System.Windows.Forms.Label label_KeywordBid;
        private System.Windows.Forms.Label label_jiange;
        private System.Windows.Forms.Label label_KeywordQuality;
        private Melrorix.MyControl.MyTextBox textBox_destinationUrl;
        private System.Windows.Forms.ComboBox comboBox_matchType;
        private Melrorix.MyControl.MyTextBox textBox_cpc;
        private System.Windows.Forms.ComboBox comboBox_pause;
        private Melrorix.MyControl.MyTextBox textBox_price;
        private System.Windows.Forms.Label label_Start_Pause;
        private System.Windows.Forms.ContextMenuStrip contextMenuKeyword;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Add;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Del;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Recover;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Cut;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Copy;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Paste;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_All;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_SearchReport;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_TraceUrl;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_ExportALL;
        private System.Windows.Forms.Panel panel_content;
        public Melrorix.MyControl.MyDataGirdView myDGV_keywords;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Label;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_PID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_GID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_CpcId;
        private System.Windows.Forms.DataGridViewImageColumn C_Img;
        private System.Windows.Forms.DataGridViewImageColumn C_LocalState;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Cpc;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_CpcLength;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Status;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_IsShow;
        private Melrorix.MyControl.MyDataGridViewImageDropDownColumn C_Pause;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Color;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Price;
        private Melrorix.MyControl.MyControl.DataGridView.MyDataGridViewImageColumn C_CpcQuality;
        private Melrorix.MyControl.MyControl.DataGridView.MyDataGridViewImageColumn C_CpcMobileQuality;
        private Melrorix.MyControl.MyDataGridViewImageDropDownColumn C_MatchType;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_destinationUrl;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_MobileVisitUrl;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_AppInvokeUrl;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_AppPackage;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_GroupName;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_GroupStatus;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_PlanName;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RCost;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RCpc;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RClick;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RImpression;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RCtr;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RAvgRank;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RTs;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_IsGroupPrice;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_MaxPrice;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_ClickValue;
        private System.Windows.Forms.Panel panel_bottom;
        private Melrorix.MyControl.MyControl.BottomCollapsed bottomCollapsed1;
        public System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        public System.Windows.Forms.Label lbCount;
        public System.Windows.Forms.Panel groupBox_top;
        private Melrorix.MyControl.MyButton btExport;
        private Melrorix.MyControl.MyButton btPopualize;
        private Melrorix.MyControl.MyButton myButton1;
        public Melrorix.MyControl.MyButton button_restore;
        private Melrorix.MyControl.MyButton button_adds;
        public Melrorix.MyControl.MyButtonWithMenu button_delete;
        private Melrorix.MyControl.MyButton button_add;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private Melrorix.MyControl.MyDataGridViewDropDownColumn dataGridViewDropDownColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private Melrorix.MyControl.MyDataGridViewDropDownColumn dataGridViewDropDownColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn3;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn1;
        private Melrorix.Windows.TabSearchListControl tabSearchListControl1;
        #endregion

        #region 状态
        private const string IDifferent = "<各异>";
        private const string iDifferent = IDifferent;
        private const string UpdateProgress = "数据修改中 {0}/{1}";
        private const string updateProgress = UpdateProgress;
        private static MPopulalize kwdPopulalize = new MPopulalize();
        private static object tableLoadingLock = "MyKeyWord.tableLoadingLock";
        private static object reloadLock = "MyKeyWord.reloadLock";

        private readonly log4net.ILog _log = MyLog.Windows.Print;
        private DBKey aDbkey;
        private KeywordPresenter _keywordPresenter;
        private ShowStateProgress iShowStateProgress;
        private ShowValueProgress show;
        private System.Threading.Timer runWorkerAsyncTimer;
        private MyMessageDialog m_Warning;
        private readonly object cbLock = new object();
        private readonly MyItem diffentItem = new MyItem { Value = -1, Text = IDifferent };
        private int matchTypeCount;
        private int totalNum = -1;
        private int curPageNo = -1;
        private int totalPageNo = -1;
        private string _tempTxt = string.Empty;
        private bool iEditOver;
        private double _keyPrice = 999999;
        private bool isShowReport;
        private int _rowSelectedCount;
        private string expFilePath = string.Empty;
        private bool exportSuccess;
        private bool MultiSelected;
        private string lastOrderColumnName = string.Empty;
        private Order tempOrder;
        private MyDataGridViewAutoFilterColumnHeaderCell curHeaderCell;
        private readonly Dictionary<string, string> columnNameTextDic = new Dictionary<string, string>();
        #endregion

        public MyKeyWord()
        {
            InitializeComponent();
            SelectedUuids = new List<int>();
            Keyworduuids = new List<string>();
            // The timer never fires by itself; Change(0, Infinite) runs one load on a pool thread.
            runWorkerAsyncTimer = new System.Threading.Timer(RunWorkerAsync, null, Timeout.Infinite, Timeout.Infinite);
        }

        #region IKeywordListView IMyKeyWord
        public DataTable KeywordDataSource { get; set; }

        public List<MKeyWord> KeywordToList { get; set; }

        public List<string> Keyworduuids { get; set; }

        /// <summary>
        /// 选中关键词的uuid（与表格行顺序一致）
        /// </summary>
        public List<int> SelectedUuids { get; set; }

        public List<SqlSort> SqlSorts { get; set; }

        /// <summary>
        /// 选中的关键词是否可以设置追踪URL
        /// </summary>
        public bool UrlTrace { get; set; }

        /// <summary>
        /// 列名与表头文字
        /// </summary>
        public Dictionary<string, string> TabSearchDic
        {
            get { return columnNameTextDic; }
        }

        public TabSearchListControl SearchControl
        {
            get { return tabSearchListControl1; }
        }

        MyDataGirdView IMyKeyWord.myDGV_keywords
        {
            get { return myDGV_keywords; }
        }

        public void AttachPresenter(KeywordPresenter keywordPresenter)
        {
            _keywordPresenter = keywordPresenter;
        }

        public void SetDbkey(DBKey key)
        {
            aDbkey = key;
        }
        #endregion

        #region 加载
        private void MyKeyWord_Load(object sender, EventArgs e)
        {
            myDGV_keywords.SetFilter(true);
            comboBox_pause.Items.Add(new MyItem { Value = false, Text = KeywordValue.PauseValue(false) });
            comboBox_pause.Items.Add(new MyItem { Value = true, Text = KeywordValue.PauseValue(true) });
            foreach (MatchType matchType in new[] { MatchType.精确, MatchType.广泛, MatchType.短语核心包含, MatchType.短语精确包含, MatchType.短语同义包含 })
            {
                comboBox_matchType.Items.Add(new MyItem { Value = (int)matchType, Text = KeywordValue.MatchTypeValue(matchType) });
            }
            matchTypeCount = comboBox_matchType.Items.Count;
            // TextBox_Leave and comboBox_SelectionChangeCommitted tell the fields apart by Tag.
            textBox_cpc.Tag = UpdateValue.EType.Cpc;
            textBox_price.Tag = UpdateValue.EType.Price;
            textBox_destinationUrl.Tag = UpdateValue.EType.Url;
            textBox_MobileVisitUrl.Tag = UpdateValue.EType.MobileVisitUrl;
            textBox_appInvokeUrl.Tag = UpdateValue.EType.AppInvokeUrl;
            textBox_appPackage.Tag = UpdateValue.EType.AppPackage;
            comboBox_pause.Tag = UpdateValue.EType.Pause;
            comboBox_matchType.Tag = UpdateValue.EType.MatchType;
            button_delete.MenuNames.Add(new ButtonMenuItem { Text = "删除" });
            button_delete.MenuNames.Add(new ButtonMenuItem { Text = "删除并提交" });
            MyClass.Common.InitContextMenuStrip(myDGV_keywords, contextMenuStrip1);
            myErrorMessagecs_content.ParentControl = panel_info;
            myErrorMessagecs_content.ParentControlHeight = 100;
            m_Warning = new MyMessageDialog(AppErrors.System_Title_Warning, DialogType.WARNING);
            foreach (DataGridViewColumn column in myDGV_keywords.Columns)
            {
                if (!string.IsNullOrEmpty(column.Name) && !string.IsNullOrEmpty(column.HeaderText) && !columnNameTextDic.ContainsKey(column.Name))
                {
                    columnNameTextDic.Add(column.Name, column.HeaderText);
                }
            }
            tabSearchListControl1.CloseLabel += tabSearchListControl1_CloseLabel;
            LanguageUpdate();
        }

        public void LanguageUpdate()
        {
            button_add.Text = AppLanguage.MyKeyWord_Button_Add;
            button_adds.Text = AppLanguage.MyKeyWord_Button_Adds;
            button_delete.Text = AppLanguage.MyKeyWord_Button_Delete;
            label_Keyword.Text = AppLanguage.MyKeyWord_Label_Keyword;
            label_MatchMethod.Text = AppLanguage.MyKeyWord_Label_MatchMethod;
            label_TargetUrl.Text = AppLanguage.MyKeyWord_Label_TargetUrl;
            label_KeywordBid.Text = AppLanguage.MyKeyWord_Label_KeywordBid;
            label_KeywordQuality.Text = AppLanguage.MyKeyWord_Label_KeywordQuality;
            label_Start_Pause.Text = AppLanguage.MyKeyWord_Label_Pause;
        }

        /// <summary>
        /// 按当前账户和搜索条件重新加载关键词列表
        /// </summary>
        public void Loading()
        {
            ShowNullInfo(string.Empty);
            if (BUser.CurrentUser == null)
            {
                myDGV_keywords.Rows.Clear();
                return;
            }
            aDbkey = BAccount.GetDBKey();
            AttachPresenter(new KeywordPresenter((Melrorix.Present.ViewInterface.IKeywordListView)this, aDbkey));
            SetSearchTabListFilters(BKeyWord.CurrentFilters);
            tabSearchListControl1.SearchCondition = MyApplication.C_MainForm.SearchCondition;
            tabSearchListControl1.SearchText = MyApplication.C_MainForm.SearchText;
            UpdateSearchAndFilterTabs();
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        public void RefreshAdvancedFilter()
        {
            Loading();
        }

        private void RunWorkerAsync(object o)
        {
            while (!myDGV_keywords.IsHandleCreated)
            {
                Thread.Sleep(100);
            }
            if (SqlSorts == null)
            {
                SqlSorts = new List<SqlSort> { new SqlSort { ColumnName = "rowid", Order = Order.desc } };
            }
            ShowValueProgress.Reload(myDGV_keywords, reloadLock, "加载关键词", () =>
            {
                lock (tableLoadingLock)
                {
                    try
                    {
                        System.Data.SQLite.SQLiteParameter[] parameters;
                        _keywordPresenter.BindingDataIndex(MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.Keyword, aDbkey, out parameters), SqlSorts, parameters);
                        SetDisplayDataCount();
                    }
                    catch (Exception ex)
                    {
                        _log.Error("加载关键词发生异常", ex);
                    }
                }
            });
        }

        /// <summary>
        /// 按索引列表设置表格行数（虚拟模式）
        /// </summary>
        public void SetDisplayDataCount()
        {
            myDGV_keywords.Rows.Clear();
            myDGV_keywords.RowCount = BKeyWord.UuidIndexList.Count;
            lbCount.Text = string.Format("{0}/{1}", myDGV_keywords.Rows.GetRowCount(DataGridViewElementStates.Selected), BKeyWord.UuidIndexList.Count);
            panel_edit.Enabled = BKeyWord.UuidIndexList.Count > 0;
            SelectedUuids = GetSelectedKwduuids();
            SetKeyWordControlInfo();
        }

        public void ClearUi()
        {
            tabSearchListControl1.ClearUi();
        }

        private void tabSearchListControl1_CloseLabel(object sender, SearchListCloseEventArgs e)
        {
            if (e.IsAllClose)
            {
                BKeyWord.CurrentFilters.Clear();
                ClearUi();
            }
            else if (columnNameTextDic.ContainsValue(e.LabelName))
            {
                BKeyWord.CurrentFilters.Remove(columnNameTextDic.First(d => d.Value.Equals(e.LabelName)).Key);
                SetSearchTabListFilters(BKeyWord.CurrentFilters);
                UpdateSearchAndFilterTabs();
            }
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        /// <summary>
        /// 筛选标签最多显示6个，多出的提示后去掉
        /// </summary>
        private void SetSearchTabListFilters(Dictionary<string, BaseFilter> filters)
        {
            MyPlan.SetSearchTabListFilters(tabSearchListControl1, columnNameTextDic, filters);
        }

        public bool ReportVisible
        {
            set
            {
                foreach (DataGridViewColumn column in myDGV_keywords.Columns)
                {
                    if (MyClass.Common.ReportColumns.Contains(column.Name))
                    {
                        if (value && !column.Visible)
                        {
                            column.Visible = true;
                            MyClass.Common.AddContextReportItem(column, contextMenuStrip1, myDGV_keywords);
                        }
                        else if (!value)
                        {
                            column.Visible = false;
                            MyClass.Common.RemoveContextReportItem(column, contextMenuStrip1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 列表中已上传的关键词的ID（报告下载用）
        /// </summary>
        public List<long> GetAllCpcID()
        {
            if (aDbkey == null || BKeyWord.UuidIndexList.Count == 0)
            {
                return new List<long>();
            }
            return BKeyWord.GetListCpcIdsByUuids(aDbkey, BKeyWord.UuidIndexList.ToArray()).Select(k => k.CpcId).Where(id => id > 0).ToList();
        }
        #endregion

        #region 编辑区
        /// <summary>
        /// 编辑区显示选中关键词的值，各关键词值不同时显示"&lt;各异&gt;"
        /// </summary>
        public void SetKeyWordControlInfo()
        {
            if (SelectedUuids == null || SelectedUuids.Count == 0 || aDbkey == null)
            {
                ShowNullInfo(string.Empty);
                return;
            }
            MKeyWord keyword = BKeyWord.GetKeywordByKeyworduuid(aDbkey, SelectedUuids[0]);
            if (keyword == null)
            {
                ShowNullInfo(string.Empty);
                return;
            }
            _keyPrice = 999999;
            KeywordInfoDisplay display = new KeywordInfoDisplay
            {
                owner = this,
                subLists = MyTools.SplitList(SelectedUuids, 50000),
                cpc = keyword.Cpc,
                status = ((int)keyword.Status).ToString(),
                price = keyword.Price.ToString("0.00"),
                visiturl = keyword.VisitUrl,
                mobilevisiturl = keyword.MobileVisitUrl,
                pause = keyword.Pause ? "1" : "0",
                matchType = ((int)keyword.MatchType).ToString(),
                cpcQuality = keyword.CpcQuality.ToString(),
                cpcMbQuality = keyword.CpcMobileQuality.ToString(),
                colorValue = keyword.Color.ToString(),
                groupuuid = keyword.Groupuuid,
                isgrpprice = keyword.IsGroupPrice,
                tag = keyword.Tag
            };
            MyControlDelegate.MyDelegateEvent(this, () =>
            {
                checkBox_groupprice.Checked = keyword.IsGroupPrice;
                textBox_appInvokeUrl.Text = SelectedUuids.Count > 1 ? IDifferent : keyword.AppInvokeUrl;
                textBox_appPackage.Text = SelectedUuids.Count > 1 ? IDifferent : keyword.AppPackage;
                display.ShowCpc();
                display.ShowPrice();
                display.ShowVisitUrl();
                display.ShowMobileVisitUrl();
                display.ShowStatus();
                display.ShowPause();
                display.ShowMatchType();
                display.ShowQuality();
                display.ShowMobileQuality();
                display.ShowColor();
            });
        }

        /// <summary>
        /// 选中变化后刷新编辑区和按钮；Shift多选进行中时等鼠标或按键抬起再刷新
        /// </summary>
        private void RefreshEditorUI()
        {
            if (MultiSelected)
            {
                return;
            }
            SetKeyWordControlInfo();
            UpdateButtonState();
        }

        /// <summary>
        /// 编辑结束后退出表格编辑状态并重画当前行
        /// </summary>
        private void recoverDispalyAfterEdit()
        {
            if (myDGV_keywords.IsCurrentCellDirty)
            {
                myDGV_keywords.NotifyCurrentCellDirty(false);
            }
            if (myDGV_keywords.IsCurrentCellInEditMode)
            {
                myDGV_keywords.EndEdit();
            }
            myDGV_keywords.Refresh();
        }

        /// <summary>
        /// 按各列的修改标记设置关键词的状态标记
        /// </summary>
        private void GetUpdateTag(MKeyWord keyword)
        {
            KeywordValue.GetTag(keyword);
        }

        private void textBox_Enter(object sender, EventArgs e)
        {
            iEditOver = false;
            _tempTxt = ((TextBox)sender).Text.Trim();
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                TextBox_Leave(sender, e);
            }
        }

        private void textBox_cpc_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is handled in KeyDown; swallowing it here stops the beep.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }

        private void textBox_Url_TextChanged(object sender, EventArgs e)
        {
            // A full-width full stop typed into a URL becomes ".".
            TextBox textBox = (TextBox)sender;
            if (textBox.Text.Contains("。"))
            {
                int index = textBox.SelectionStart;
                textBox.Text = textBox.Text.Replace("。", ".");
                textBox.SelectionStart = index;
            }
        }

        private void lb_DefaultUrlRedirect_Click(object sender, EventArgs e)
        {
            MyClass.Common.AccessUrl(textBox_destinationUrl.Text.Trim());
        }

        private void lb_MobileUrlRedirect_Click(object sender, EventArgs e)
        {
            MyClass.Common.AccessUrl(textBox_MobileVisitUrl.Text.Trim());
        }

        private void panel2_SizeChanged(object sender, EventArgs e)
        {
            bottomCollapsed1.Location = new Point((panel_bottom.Width - bottomCollapsed1.Width) / 2, bottomCollapsed1.Location.Y);
        }

        private void myButton1_Click(object sender, EventArgs e)
        {
            contextMenuStrip1.Show(this, new Point(myButton1.Location.X + myButton1.Width - contextMenuStrip1.Width, myButton1.Location.Y + myButton1.Height));
        }

        private void contextMenuStrip1_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            MyClass.Common.SaveDataGridViewSettings(myDGV_keywords, contextMenuStrip1);
            // Several columns can be toggled in one visit of the menu.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region 添加
        /// <summary>
        /// 添加关键词（当前计划、推广组下）
        /// </summary>
        public void KeywordAdd()
        {
            if (BUser.CurrentUser == null)
            {
                return;
            }
            MyKeywordAdd keywordAdd = new MyKeywordAdd();
            // The dialog inserts the keywords and refreshes this grid itself.
            if (keywordAdd.ShowDialog(this.ParentForm) == DialogResult.Yes)
            {
                UpdateButtonState();
                UpdateTabErrorInfo();
                // 保存并继续添加创意: the dialog left its plan and group current, on which 添加创意 opens.
                if (keywordAdd.IsContinue)
                {
                    MyApplication.C_Idea.IdeaAdd();
                }
            }
        }

        /// <summary>
        /// 添加/更新多个关键词
        /// </summary>
        public void KeywordAdds()
        {
            KeywordAdds(new List<string>());
        }

        /// <summary>
        /// 添加/更新多个关键词, its input box holding the given words, one a line
        /// </summary>
        private void KeywordAdds(List<string> words)
        {
            if (BUser.CurrentUser == null)
            {
                return;
            }
            MyKeyWordAdds keywordAdds = new MyKeyWordAdds();
            keywordAdds.Controls.Find("textBox_content", true)[0].Text = string.Join(Environment.NewLine, words.ToArray());
            if (keywordAdds.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                Loading();
                UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// 推荐新词：关键词推荐界面选中的词经"添加/更新多个关键词"加入账户
        /// </summary>
        public void KeywordRecommend()
        {
            MyKeywordRecommend recommend = new MyKeywordRecommend();
            if (recommend.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                KeywordAdds(recommend.SelectedWords);
            }
        }

        public void button_add_Click(object sender, EventArgs e)
        {
            KeywordAdd();
        }

        private void TSMI_Add_Click(object sender, EventArgs e)
        {
            KeywordAdd();
        }

        public void button_adds_Click(object sender, EventArgs e)
        {
            KeywordAdds();
        }
        #endregion

        #region 删除 还原
        /// <summary>
        /// 未上传过（没有关键词ID）的关键词直接删除，其余标记为删除；同组关键词重新校验
        /// </summary>
        private void DeleteKeywords(List<int> uuids)
        {
            List<int> removeUuids = new List<int>();
            List<MKeyWord> markKeywords = new List<MKeyWord>();
            HashSet<string> groupUuids = new HashSet<string>();
            HashSet<string> repeatTags = new HashSet<string>();
            foreach (List<int> page in MyTools.SplitList(uuids, 50000))
            {
                foreach (MKeyWord keyword in BKeyWord.GetListDeleteByIndex(aDbkey, page.ToArray()))
                {
                    if (keyword.CpcId <= 0)
                    {
                        removeUuids.Add(keyword.KeyWorduuid);
                    }
                    else if (keyword.Tag != OnlineType.Delete)
                    {
                        markKeywords.Add(keyword);
                    }
                    else
                    {
                        continue;
                    }
                    groupUuids.Add(keyword.Groupuuid);
                    repeatTags.Add(keyword.RepeatTag.ToString());
                }
            }
            if (removeUuids.Count > 0)
            {
                BKeyWord.DeleteById(aDbkey, removeUuids.ToArray());
                lock (BKeyWord.BindingDataKey)
                {
                    foreach (int uuid in removeUuids)
                    {
                        BKeyWord.UuidIndexList.Remove(uuid);
                        BKeyWord.BindingDataKey.Remove(uuid);
                    }
                }
            }
            if (markKeywords.Count > 0)
            {
                BKeyWord.UpdateStateByIDs(aDbkey, markKeywords, OnlineType.Delete);
                lock (BKeyWord.BindingDataKey)
                {
                    markKeywords.ForEach(k => BKeyWord.BindingDataKey.Remove(k.KeyWorduuid));
                }
            }
            UpdateKeywordData(groupUuids.ToList(), repeatTags.ToList(), new List<string>(), EValidationcolumn.Repeat);
        }

        /// <summary>
        /// 删除选中的关键词
        /// </summary>
        public void KeywordDelete()
        {
            if (SelectedUuids == null || SelectedUuids.Count == 0)
            {
                return;
            }
            MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            List<int> uuids = SelectedUuids.ToList();
            iShowStateProgress = new ShowStateProgress("关键词删除中...", () => DeleteKeywords(uuids));
            iShowStateProgress.ShowDialog();
            AfterRowsChanged();
        }

        /// <summary>
        /// 按给定列删除重复关键词中该列值最低的
        /// </summary>
        public void DeleteKeywordRepeat(string columnName)
        {
            if (aDbkey == null)
            {
                return;
            }
            List<int> uuids = columnName == "RCost" ? BKeyWord.GetDeleteRepeatKeywordCost(aDbkey, columnName) : BKeyWord.GetDeleteRepeatKeyword(aDbkey, columnName);
            if (uuids.Count == 0)
            {
                return;
            }
            MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format("将删除{0}个重复关键词，是否继续？", uuids.Count), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            iShowStateProgress = new ShowStateProgress("重复关键词删除中...", () => DeleteKeywords(uuids));
            iShowStateProgress.ShowDialog();
            Loading();
        }

        /// <summary>
        /// 未上传过的关键词删除，修改或删除过的关键词还原为备份值
        /// </summary>
        public void KeywordRestore()
        {
            if (SelectedUuids == null || SelectedUuids.Count == 0)
            {
                return;
            }
            MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyMain_IsResotreAPGKI_Content, "关键词"), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            List<int> uuids = SelectedUuids.ToList();
            iShowStateProgress = new ShowStateProgress("关键词还原中...", () =>
            {
                List<int> removeUuids = new List<int>();
                HashSet<string> groupUuids = new HashSet<string>();
                HashSet<string> aRepTags = new HashSet<string>();
                HashSet<string> bRepTags = new HashSet<string>();
                foreach (List<int> page in MyTools.SplitList(uuids, 50000))
                {
                    List<MKeyWord> restoreKeywords = new List<MKeyWord>();
                    foreach (MKeyWord keyword in BKeyWord.GetKeywordByIDs(aDbkey, page))
                    {
                        groupUuids.Add(keyword.Groupuuid);
                        aRepTags.Add(keyword.RepeatTag.ToString());
                        if (keyword.CpcId <= 0)
                        {
                            removeUuids.Add(keyword.KeyWorduuid);
                        }
                        else if (keyword.Tag != OnlineType.Default)
                        {
                            restoreKeywords.Add(keyword);
                        }
                    }
                    BKeyWord.Restore(aDbkey, restoreKeywords, null);
                    restoreKeywords.ForEach(k => bRepTags.Add(k.RepeatTag.ToString()));
                }
                if (removeUuids.Count > 0)
                {
                    BKeyWord.DeleteById(aDbkey, removeUuids.ToArray());
                }
                lock (BKeyWord.BindingDataKey)
                {
                    removeUuids.ForEach(k => BKeyWord.UuidIndexList.Remove(k));
                    uuids.ForEach(k => BKeyWord.BindingDataKey.Remove(k));
                }
                UpdateKeywordData(groupUuids.ToList(), aRepTags.ToList(), bRepTags.ToList(), EValidationcolumn.Repeat);
            });
            iShowStateProgress.ShowDialog();
            AfterRowsChanged();
        }

        /// <summary>
        /// 删除或还原后按索引列表重设行数并刷新界面
        /// </summary>
        private void AfterRowsChanged()
        {
            myDGV_keywords.RowCount = BKeyWord.UuidIndexList.Count;
            SelectedUuids = GetSelectedKwduuids();
            lbCount.Text = string.Format("{0}/{1}", SelectedUuids.Count, BKeyWord.UuidIndexList.Count);
            myDGV_keywords.Refresh();
            SetKeyWordControlInfo();
            UpdateButtonState();
            UpdateTabErrorInfo();
        }

        public void button_delete_Click(object sender, EventArgs e)
        {
            KeywordDelete();
        }

        public void button_delete_MenuClicked(object sender, MenuClickedEventArgs e)
        {
            if (e.MenuClickedIndex == 0)
            {
                KeywordDelete();
            }
            else
            {
                KeywordRecommit();
            }
        }

        private void TSMI_Del_Click(object sender, EventArgs e)
        {
            KeywordDelete();
        }

        public void button_restore_Click(object sender, EventArgs e)
        {
            KeywordRestore();
        }

        private void TSMI_Recover_Click(object sender, EventArgs e)
        {
            KeywordRestore();
        }

        /// <summary>
        /// 删除并提交：选中的已上传关键词标记为删除，同样的关键词作为新增再加入一次
        /// </summary>
        public void KeywordRecommit()
        {
            if (SelectedUuids == null || SelectedUuids.Count == 0)
            {
                return;
            }
            MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            List<int> uuids = SelectedUuids.ToList();
            iShowStateProgress = new ShowStateProgress("关键词删除并提交中...", () =>
            {
                List<MKeyWord> copies = new List<MKeyWord>();
                foreach (MKeyWord keyword in BKeyWord.GetKeywordByIDs(aDbkey, uuids).Where(k => k.CpcId > 0))
                {
                    MKeyWord copy = KeywordValue.Clone(keyword);
                    copy.CpcId = 0;
                    copy.KeyWorduuid = MyConvert.ToInt(BKeyWord.NewUuid(aDbkey));
                    copy.Tag = OnlineType.Add;
                    copies.Add(copy);
                }
                if (copies.Count > 0)
                {
                    BKeyWord.Recommit(aDbkey, copies);
                }
            });
            iShowStateProgress.ShowDialog();
            Loading();
        }
        #endregion

        #region 剪切 复制 粘贴 全选
        private void KeywordClip(OperateType operateType)
        {
            if (SelectedUuids == null || SelectedUuids.Count == 0)
            {
                return;
            }
            List<MKeyWord> keywords = BKeyWord.GetKeywordByIDs(aDbkey, SelectedUuids.ToList());
            if (MyApplication.EditModel == null)
            {
                MyApplication.EditModel = new MyEdit();
            }
            MyApplication.EditModel.OperateType = operateType;
            MyApplication.EditModel.EditType = TabItem.keyword;
            MyApplication.EditModel.myStateMessage = "关键词粘贴中...";
            MyApplication.EditModel.SetDataValue(keywords);
            UpdateButtonState();
        }

        public void KeywordCut()
        {
            KeywordClip(OperateType.Cut);
        }

        public void KeywordCopy()
        {
            KeywordClip(OperateType.Copy);
        }

        /// <summary>
        /// 粘贴到当前推广组
        /// </summary>
        public void KeywordPaste()
        {
            if (MyApplication.EditModel == null || MyApplication.EditModel.IsEmpty)
            {
                return;
            }
            MyApplication.EditModel.Paste(this.ParentForm);
        }

        public void KeywordSelectAll()
        {
            MultiSelected = true;
            myDGV_keywords.SelectAll();
            MultiSelected = false;
            RefreshEditorUI();
        }

        private void TSMI_Cut_Click(object sender, EventArgs e)
        {
            KeywordCut();
        }

        private void TSMI_Copy_Click(object sender, EventArgs e)
        {
            KeywordCopy();
        }

        private void TSMI_Paste_Click(object sender, EventArgs e)
        {
            KeywordPaste();
        }

        private void TSMI_All_Click(object sender, EventArgs e)
        {
            KeywordSelectAll();
        }
        #endregion

        #region 导出 推广实况
        public void btExport_click(object sender, EventArgs e)
        {
            TSMI_ExportALL_Click(sender, e);
        }

        public void btPopualize_Click(object sender, EventArgs e)
        {
            List<string> words = new List<string>();
            if (SelectedUuids != null && SelectedUuids.Count > 0)
            {
                words = BKeyWord.GetKeywordByIDs(aDbkey, SelectedUuids.Take(500).ToList()).Select(k => k.Cpc).ToList();
            }
            Popualize popualize = new Popualize(words, kwdPopulalize);
            popualize.ShowDialog(this.ParentForm);
        }
        #endregion

        #region 表格
        private void myDGV_keywords_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex >= BKeyWord.UuidIndexList.Count)
            {
                return;
            }
            int uuid = BKeyWord.UuidIndexList[e.RowIndex];
            DataRow row;
            if (!BKeyWord.BindingDataKey.TryGetValue(uuid, out row))
            {
                DataTable table = BKeyWord.GetTableAll(aDbkey, null, new[] { uuid });
                row = table != null && table.Rows.Count > 0 ? table.Rows[0] : null;
                lock (BKeyWord.BindingDataKey)
                {
                    BKeyWord.BindingDataKey[uuid] = row;
                }
            }
            string property = myDGV_keywords.Columns[e.ColumnIndex].DataPropertyName;
            if (row == null || !row.Table.Columns.Contains(property))
            {
                return;
            }
            e.Value = row[property].ToString();
            // The inline edit icon shows only when exactly one keyword is selected and this cell
            // is selected.
            bool showImage = SelectedUuids != null && SelectedUuids.Count == 1;
            MyDataGridViewTextAndImageCell cell = myDGV_keywords[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
            if (cell != null)
            {
                cell.ShowImage = showImage && cell.Selected && property != "CpcLength" && property != "Status" && property != "IsShow";
            }
            MyDataGridViewImageDropDownCell dropCell = myDGV_keywords[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
            if (dropCell != null)
            {
                dropCell.ShowImage = showImage && dropCell.Selected;
            }
            myDGV_keywords.Rows[e.RowIndex].DefaultCellStyle.Font = MyClass.Common.GetTreeViewFontStyle((OnlineType)MyConvert.ToInt(row["Tag"]));
        }

        private void myDGV_keywords_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || e.Button != MouseButtons.Left)
            {
                return;
            }
            DataGridViewCell cell = myDGV_keywords[e.ColumnIndex, e.RowIndex];
            MyDataGridViewTextAndImageCell textCell = cell as MyDataGridViewTextAndImageCell;
            MyDataGridViewImageDropDownCell dropCell = cell as MyDataGridViewImageDropDownCell;
            Image image = textCell != null ? textCell.Image : (dropCell != null ? dropCell.Image : null);
            if (image == null)
            {
                return;
            }
            Point location = textCell != null ? textCell.ImageLocation : dropCell.ImageLocation;
            // Only a click on the edit icon starts editing.
            if (!new Rectangle(location, image.Size).Contains(myDGV_keywords.PointToClient(Control.MousePosition)))
            {
                return;
            }
            if (myDGV_keywords.Columns[e.ColumnIndex].Name == "C_Color")
            {
                lbl_colorTag_Click(lbl_colorTag, e);
                return;
            }
            myDGV_keywords.CurrentCell = cell;
            myDGV_keywords.BeginEdit(true);
        }

        private void myDGV_keywords_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= BKeyWord.UuidIndexList.Count)
            {
                return;
            }
            MKeyWord keyword = BKeyWord.GetKeywordByKeyworduuid(aDbkey, BKeyWord.UuidIndexList[e.RowIndex]);
            if (keyword != null)
            {
                MyApplication.C_Account.ExpandPlan(BAccount.CurrentAccount.Accountuuid, keyword.Planuuid, keyword.Groupuuid);
            }
        }

        private void myDGV_keywords_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A click outside the cell being edited ends that edit first.
            if (myDGV_keywords.IsCurrentCellInEditMode && myDGV_keywords.CurrentCell != null
                && (e.ColumnIndex != myDGV_keywords.CurrentCell.ColumnIndex || e.RowIndex != myDGV_keywords.CurrentCell.RowIndex))
            {
                recoverDispalyAfterEdit();
            }
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && !myDGV_keywords.Rows[e.RowIndex].Selected)
            {
                myDGV_keywords.ClearSelection();
                myDGV_keywords.Rows[e.RowIndex].Selected = true;
            }
            if (e.Button == MouseButtons.Left && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                MultiSelected = true;
            }
        }

        private void myDGV_keywords_MouseUp(object sender, MouseEventArgs e)
        {
            if (MultiSelected)
            {
                MultiSelected = false;
                RefreshEditorUI();
            }
        }

        private void myDGV_keywords_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                KeywordDelete();
            }
            else if (e.Control && e.KeyCode == Keys.X)
            {
                KeywordCut();
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                KeywordCopy();
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                KeywordPaste();
            }
            else if (e.Shift || (e.Control && e.KeyCode == Keys.A))
            {
                MultiSelected = true;
            }
        }

        private void myDGV_keywords_KeyUp(object sender, KeyEventArgs e)
        {
            if (MultiSelected && !e.Shift)
            {
                MultiSelected = false;
                RefreshEditorUI();
            }
        }

        private void myDGV_keywords_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string property = myDGV_keywords.Columns[e.ColumnIndex].DataPropertyName;
            if (string.IsNullOrEmpty(property))
            {
                return;
            }
            // A new column sorts ascending; the same column again flips the order.
            tempOrder = lastOrderColumnName != property ? Order.asc : (tempOrder == Order.asc ? Order.desc : Order.asc);
            lastOrderColumnName = property;
            SqlSorts = new List<SqlSort> { new SqlSort { ColumnName = property, Order = tempOrder } };
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        private void myDGV_keywords_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            _log.Error("myDGV_keywords_DataError", e.Exception);
            e.ThrowException = false;
        }

        private void myDGV_keywords_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            string property = myDGV_keywords.Columns[myDGV_keywords.CurrentCell.ColumnIndex].DataPropertyName;
            ComboBox comboBox = e.Control as ComboBox;
            if (comboBox != null)
            {
                // The grid reuses one drop-down for pause and match type; it takes the items and
                // the Tag of the edit panel box for the column being edited.
                ComboBox source = property == "MatchType" ? comboBox_matchType : comboBox_pause;
                comboBox.Items.Clear();
                object[] items = new object[source.Items.Count];
                source.Items.CopyTo(items, 0);
                comboBox.Items.AddRange(items);
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.Tag = source.Tag;
                comboBox.SelectionChangeCommitted -= comboBox_SelectionChangeCommitted;
                comboBox.SelectionChangeCommitted += comboBox_SelectionChangeCommitted;
                comboBox.Text = MyTools.MyToString(myDGV_keywords.CurrentCell.FormattedValue);
                return;
            }
            TextBox textBox = e.Control as TextBox;
            if (textBox == null)
            {
                return;
            }
            switch (property)
            {
                case "Cpc":
                    textBox.Tag = UpdateValue.EType.Cpc;
                    break;
                case "Price":
                    textBox.Tag = UpdateValue.EType.Price;
                    break;
                case "VisitUrl":
                    textBox.Tag = UpdateValue.EType.Url;
                    break;
                case "MobileVisitUrl":
                    textBox.Tag = UpdateValue.EType.MobileVisitUrl;
                    break;
                case "AppInvokeUrl":
                    textBox.Tag = UpdateValue.EType.AppInvokeUrl;
                    break;
                case "AppPackage":
                    textBox.Tag = UpdateValue.EType.AppPackage;
                    break;
                default:
                    return;
            }
            textBox.Enter -= textBox_Enter;
            textBox.KeyDown -= textBox_KeyDown;
            textBox.Leave -= TextBox_Leave;
            textBox.Enter += textBox_Enter;
            textBox.KeyDown += textBox_KeyDown;
            textBox.Leave += TextBox_Leave;
            iEditOver = false;
            _tempTxt = MyTools.MyToString(myDGV_keywords.CurrentCell.FormattedValue);
        }

        private void myDGV_keywords_FilterClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            MyDataGridViewAutoFilterColumnHeaderCell headerCell = myDGV_keywords.Columns[e.ColumnIndex].HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
            curHeaderCell = headerCell;
            if (headerCell == null)
            {
                return;
            }
            string title = myDGV_keywords.Columns[e.ColumnIndex].HeaderText + ":";
            FilterMultiSelectType filter = new FilterMultiSelectType();
            filter.ColName = myDGV_keywords.Columns[e.ColumnIndex].Name;
            filter.DBField = myDGV_keywords.Columns[e.ColumnIndex].DataPropertyName;
            FilterPopupForm popup = null;
            switch (filter.ColName)
            {
                case "C_Cpc":
                case "C_GroupName":
                case "C_PlanName":
                    popup = new FilterNameTextPopupForm(EMAdvanceSearchType.Keyword, title, filter);
                    break;
                case "C_destinationUrl":
                case "C_MobileVisitUrl":
                    popup = new FilterUrlTextPopupForm(EMAdvanceSearchType.Keyword, title, filter);
                    break;
                case "C_Pause":
                    Dictionary<string, string> pauseMaps = new Dictionary<string, string>();
                    pauseMaps.Add(KeywordValue.PauseValue(false), "0");
                    pauseMaps.Add(KeywordValue.PauseValue(true), "1");
                    filter.FieldMappings = pauseMaps;
                    popup = new FilterSingleSelectPopupForm(EMAdvanceSearchType.Keyword, title, filter);
                    break;
                case "C_MatchType":
                    Dictionary<string, string> matchMaps = new Dictionary<string, string>();
                    foreach (MyItem item in comboBox_matchType.Items)
                    {
                        if (item.Text != IDifferent)
                        {
                            matchMaps[item.Text] = MyTools.MyToString(item.Value);
                        }
                    }
                    filter.FieldMappings = matchMaps;
                    popup = new FilterMultiSelectPopupForm(EMAdvanceSearchType.Keyword, title, filter);
                    break;
                case "C_Price":
                    popup = new FilterPriceRangePopupForm(EMAdvanceSearchType.Keyword, title, filter);
                    break;
                case "C_CpcQuality":
                case "C_CpcMobileQuality":
                    popup = new FilterStarRatingPopupForm(EMAdvanceSearchType.Keyword, title, filter);
                    break;
                case "C_RImpression":
                case "C_RClick":
                case "C_RCost":
                case "C_RCpc":
                    popup = new FilterReportRangePopupForm1(EMAdvanceSearchType.Keyword, title, filter);
                    break;
                case "C_RCtr":
                    popup = new FilterReportRangePopupForm2(EMAdvanceSearchType.Keyword, title, filter);
                    break;
            }
            if (popup != null)
            {
                popup.SetFilterEvent += SetFilter;
                headerCell.ShowFilterPopupWindow(popup);
            }
        }

        private void SetFilter(FilterEventArgs fe)
        {
            BKeyWord.AddFilters(fe.ExcuteFilter);
            SetSearchTabListFilters(BKeyWord.CurrentFilters);
            UpdateSearchAndFilterTabs();
            if (curHeaderCell != null)
            {
                curHeaderCell.Filtered = fe.ExcuteFilter.Keys.Any(k => BKeyWord.CurrentFilters.ContainsKey(k));
            }
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }
        #endregion
    }
}
