/*
 * Lists mobile crown common keywords in a grid and shows an edit panel for the selected rows.
 * Loading builds an account DBKey from the current user and attaches a new
 * MobileCrownCommonKeyPresenter. It then refreshes the search and filter tabs and fires a one-shot
 * threading timer. The timer's callback, RunWorkerAsync, has the presenter fill
 * BMobileCrownCommonKey.extraIdeaIndexList, and SetDisplayDataCount sizes the grid from that list.
 * Filters live in the shared static BMobileCrownCommonKey.CurrentFilters dictionary; closing a
 * filter tab edits that dictionary and fires the same reload. Grid selection is mapped back to ids
 * through the same index list, which drives the edit area, the buttons and the counter label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melrorix.Present.ViewInterface;
using Melrorix.Present.MyPresenter;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using Melrorix.Windows.MyClass;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.MyControl.MyControl;
using System.Threading;
using System.Linq;
using System.Drawing;
using System.Web;
using System.Text.RegularExpressions;
using RENNOTIA.Common;
using Melrorix.Windows;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using System.Data;
using RENNOTIA.Log;


namespace Melrorix.Windows.MyControl
{
    public partial class MyMobileCrownCommonKeyword : UserControl, IMobileCrownCommonKeyListView, IMyMobileCrownCommonKeyword
    {
        private int rightClickRowIndex = -1;
        private Dictionary<string, Dictionary<string, string>> filterDisplayValueMaps = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Account-scoped key, rebuilt on every Loading call from the current user's AccountID;
        /// both the presenter and the search WHERE clause receive it.
        /// </summary>
        private DBKey aDbkey;
        private string iDifferent = "<各异>";
        private bool IsDeleteLoading;
        private bool IsRecovLoading;
        /// <summary>
        /// Search condition names this tab does not apply. When the main form's current condition
        /// is one of these, Loading shows a fixed fallback condition in its place.
        /// </summary>
        private List<string> _commonKeywordsNoSearchConditionList = new List<string>() { "搜索无效", "计算机搜索无效", "移动搜索无效", "重复的关键词", "不包含通配符的创意", "关键词或创意为空的推广组" };
        /// <summary>
        /// Maps each column Name to its HeaderText and is filled once in the constructor.
        /// SetSearchTabListFilters uses it to turn a filter key into the label shown on a tab.
        /// </summary>
        private Dictionary<string, string> columnNameTextDic = new Dictionary<string, string>();
        /// <summary>
        /// Reverse map from HeaderText to Name, used when a tab is closed to find which filter key
        /// to remove. If two columns share a header, only the first column seen is kept.
        /// </summary>
        private Dictionary<string, string> columnTextNametDic = new Dictionary<string, string>();
        ImageToolTip HoverZoom = new ImageToolTip();
        /// <summary>
        /// Null until the first reload, which defaults it to rowid descending. Loading sets it back
        /// to null whenever it holds entries, so the reload after Loading starts from that default.
        /// </summary>
        private List<SqlSort> sqlSorts;     //搜索排序
        /// <summary>
        /// Ids of the rows that were selected at the last SetCrownCommonKeyControlInfo call.
        /// </summary>
        List<string> selectedUuids;
        private MobileCrownCommonKeyPresenter _crownCommonKeywordPresenter;
        private MyDataGridViewAutoFilterColumnHeaderCell curHeaderCell;
        private bool MultiSelected = false;                 //用于判断grid内是否为多条内容
        MyMessageDialog m_Warning;

        public DataTable CrownCommonKeyDataSource { get; set; }

        #region 成员变量

        /// <summary>
        /// 数据对象集合
        /// </summary>
        public List<MCrownCommonKey> CrownCommonKeyToList { get; set; }

        /// <summary>
        /// 创意Id集合
        /// </summary>
        public List<string> Extraideauuids { get; set; }

        /// <summary>
        /// 移动皇冠通用词对象
        /// </summary>
        private MCrownCommonKey crownCommonKeywords = new MCrownCommonKey();

        /// <summary>
        /// 移动皇冠通用词对象
        /// </summary>
        public MCrownCommonKey CrownCommonKeywords
        {
            get { return crownCommonKeywords; }
            set { crownCommonKeywords = value; }
        }

        private const int MaxCountShowMessage = 100;

        Regex rex = new Regex("^\\d+$");
        /// <summary>
        /// Created with an infinite due time and period, so it stays idle until Change(0, Infinite)
        /// runs the callback once on a thread-pool thread.
        /// </summary>
        private System.Threading.Timer runWorkerAsyncTimer;
        /// <summary>
        /// Static, so every instance of this control hands the same lock object to
        /// ShowValueProgress.Reload.
        /// </summary>
        private static object reloadLock = "MyMobileCrownCommonKeyword.reloadLock";
        private ShowStateProgress iShowStateProgress;

        private string lastOrderColumnName = string.Empty;

        private Order tempOrder;

        private MyTextBox editTextBox;
        private bool iEventCombox = true;
        private bool iEventTextBox = true;
        private bool isAddPicOK = true;

        #endregion

        private System.ComponentModel.IContainer components;
        internal Panel groupBox_top;
        public MyButton btFilter;
        public MyButton btSplitter;
        internal Label lbCount;
        private MyButton myButton1;
        public MyButton button_restore;
        public MyButton button_delete;
        private MyButton button_add;
        private Panel panel1;
        public MyDataGirdView myDGV_CommonKeywords;
        private Panel panel_bottom;
        private BottomCollapsed bottomCollapsed1;
        private Panel panel_info;
        private MyErrorMessagecs myErrorMessagecs_content;
        private Panel panel_edit;
        private Panel panel5;
        private MyComboBox cbPause;
        private Label label_Start_Pause;
        internal MyButton button_Replace;
        private MyButton btn_preview;
        internal MyButton btn_Url;
        internal MyButton btn_PreSuf;
        private Label label_jiange;
        private Label lbStatusTip;
        private Label lbStatus;
        private Label lbDeviceTypeTip;
        private Label lbDeviceType;
        private Label lbTab1Tip;
        private MyButton btTab1;
        private MyButton btAddPic1;
        private MyButton btDeletePic1;
        private Label lbPic1Tip;
        private Label lbPic1UrlTip;
        private Label label4;
        private MyButton btAddPic3;
        private MyButton btDeletePic3;
        private Label label5;
        private MyButton btTab3;
        private Label label6;
        private Label label1;
        private MyButton btAddPic2;
        private MyButton btDeletePic2;
        private Label label2;
        private MyButton btTab2;
        private Label label3;
        private Label label7;
        private Label lbPic3;
        private Label lbPic2;
        private Label lbPic1;
        private Panel panel4;
        private MyTextBox tbPic3Url;
        private Label lbPic3Url;
        private Panel panel2;
        private MyTextBox tbPic2Url;
        private Label lbPic2Url;
        private Panel panel3;
        private MyTextBox tbPic1Url;
        private Label lbPic1Url;
        internal ContextMenuStrip contextMenuStrip1;
        private TabSearchListControl tabSearchListControl1;
        public ContextMenuStrip contextMenuCrownidea;
        public ToolStripMenuItem TSMI_All;
        private DataGridViewTextBoxColumn C_ID;
        private DataGridViewTextBoxColumn C_PID;
        private DataGridViewTextBoxColumn C_GID;
        private DataGridViewTextBoxColumn C_ExtraideaId;
        private DataGridViewImageColumn C_Img;
        private DataGridViewImageColumn C_LocalState;
        private MyDataGridViewTextAndImageColumn C_Page1;
        private DataGridViewImageColumn C_Pic1;
        private MyDataGridViewTextAndImageColumn C_Pic1Url;
        private MyDataGridViewTextAndImageColumn C_Page2;
        private DataGridViewImageColumn C_Pic2;
        private MyDataGridViewTextAndImageColumn C_Pic2Url;
        private MyDataGridViewTextAndImageColumn C_Page3;
        private DataGridViewImageColumn C_Pic3;
        private MyDataGridViewTextAndImageColumn C_Pic3Url;
        private MyDataGridViewTextAndImageColumn C_Status;
        private MyDataGridViewImageDropDownColumn C_Pause;
        private MyDataGridViewTextAndImageColumn C_ShadowStatus;
        private MyDataGridViewTextBoxColumn C_PlanName;
        private MyDataGridViewTextBoxColumn C_GroupName;

        public MyMobileCrownCommonKeyword()
        {
            InitializeComponent();
            // The pause combo gets exactly two items, carrying the values false and true with
            // their display texts.
            cbPause.Items.Add(new MyItem() { Value = false, Text = CommonMethod.GetPauseValue(false) });
            cbPause.Items.Add(new MyItem() { Value = true, Text = CommonMethod.GetPauseValue(true) });
            Melrorix.Windows.MyClass.Common.InitContextMenuStrip(myDGV_CommonKeywords, contextMenuStrip1);
            myErrorMessagecs_content.ParentControl = panel_info;
            myErrorMessagecs_content.ParentControlHeight = 156;
            // Each textbox's Tag names the page picture URL field it edits: Page1 to Page3 in
            // order.
            tbPic1Url.Tag = MobileCrownCommonKeywordUpdateValue.EType.Page1PicUrl;
            tbPic2Url.Tag = MobileCrownCommonKeywordUpdateValue.EType.Page2PicUrl;
            tbPic3Url.Tag = MobileCrownCommonKeywordUpdateValue.EType.Page3PicUrl;

            m_Warning = new MyMessageDialog(AppErrors.System_Title_Warning, DialogType.WARNING);

            // The timer is built idle here; only Loading and closing a filter tab start it.
            runWorkerAsyncTimer = new System.Threading.Timer(RunWorkerAsync, null, Timeout.Infinite, Timeout.Infinite);


            myDGV_CommonKeywords.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            HoverZoom.Hide();

            //初始化列名 字典，用于搜索显示筛选 样式显示
            if (columnNameTextDic.Count <= 0)
            {
                foreach (DataGridViewColumn c in myDGV_CommonKeywords.Columns)
                {
                    if (!string.IsNullOrEmpty(c.Name) && !string.IsNullOrEmpty(c.HeaderText))
                    {
                        if (!columnNameTextDic.ContainsKey(c.Name)) columnNameTextDic.Add(c.Name, c.HeaderText);
                        if (!columnTextNametDic.ContainsKey(c.HeaderText)) columnTextNametDic.Add(c.HeaderText, c.Name);
                    }
                }
            }
            tabSearchListControl1.CloseLabel += new TabSearchListControl.SearchListCloseEventHandler(tabSearchListControl1_CloseLabel);
        }

        /// <summary>
        /// 搜索和筛选条件标签事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tabSearchListControl1_CloseLabel(object sender, SearchListCloseEventArgs e)
        {
            #region 修改

            // Closing all tabs clears every filter. Closing a single tab maps its label back to a
            // column name, drops only that filter, and redraws the tabs.
            if (e.IsAllClose)
            {
                BMobileCrownCommonKey.CurrentFilters.Clear();
                ClearUi();
            }
            else
            {
                // A label with no matching header removes no filter, but the header marks below
                // are still reset and a reload still runs.
                if (columnTextNametDic.ContainsKey(e.LabelName.ToString()))
                {
                    BMobileCrownCommonKey.CurrentFilters.Remove(columnTextNametDic[e.LabelName.ToString()]);
                    SetSearchTabListFilters(BMobileCrownCommonKey.CurrentFilters);
                    UpdateSearchAndFilterTabs();
                }
                // Re-marks each auto-filter header cell so that only columns still present in
                // CurrentFilters show as filtered.
                foreach (DataGridViewColumn dc in myDGV_CommonKeywords.Columns)
                {
                    MyDataGridViewAutoFilterColumnHeaderCell curHeaderCell = dc.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                    if (curHeaderCell != null) curHeaderCell.Filtered = BMobileCrownCommonKey.CurrentFilters.ContainsKey(dc.Name);
                }
            }
            #endregion
            // Queues one reload on the timer's thread so the grid reflects the changed filters.
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        /// <summary>
        /// 清除界面内容
        /// </summary>
        public void ClearUi()
        {
            tabSearchListControl1.ClearUi();
        }

        public void UpdateSearchAndFilterTabs()
        {
            // BeginInvoke posts the update to the tab control's UI thread and returns without
            // waiting for it.
            tabSearchListControl1.BeginInvoke(new MyDelegate(() =>
            {
                tabSearchListControl1.UpdateSearchTabControls();
            }));
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public void Loading()
        {
            // Blanks the edit panel first so values from the previous load are not left on screen.
            ShowNullInfo(string.Empty);
            // With no logged-in user the grid is emptied and returns early, before any presenter,
            // filter tabs or reload are set up.
            if (BUser.CurrentUser == null)
            {
                myDGV_CommonKeywords.Rows.Clear();
                myDGV_CommonKeywords.DataSource = null;
                return;
            }
            aDbkey = new DBKey() { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
            // The old presenter is dropped and a new one is bound to the current account key.
            _crownCommonKeywordPresenter = null;
            AttachPresenter(new MobileCrownCommonKeyPresenter(this, aDbkey));
            #region 修改

            SetSearchTabListFilters(BMobileCrownCommonKey.CurrentFilters);
            // A condition from the list above is replaced by the fallback; any other main-form
            // condition and the search text are carried over unchanged.
            tabSearchListControl1.SearchCondition = _commonKeywordsNoSearchConditionList.Contains(MyApplication.C_MainForm.SearchCondition) ? "全部物料" : MyApplication.C_MainForm.SearchCondition;
            tabSearchListControl1.SearchText = MyApplication.C_MainForm.SearchText;

            UpdateSearchAndFilterTabs();

            // Clearing the sort makes RunWorkerAsync fall back to rowid descending.
            if (sqlSorts != null && sqlSorts.Count > 0) sqlSorts = null;

            #endregion
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        private void ShowNullInfo(string text)
        {
            // Empty text blanks the status, device type, pause and three URL boxes. The three
            // picture labels then lose both their image and their text.
            MyControlDelegate.Control_Text(lbStatus, text);
            MyControlDelegate.Control_Text(lbDeviceType, text);
            MyControlDelegate.Control_Text(cbPause, text);
            MyControlDelegate.Control_Text(tbPic1Url, text);
            MyControlDelegate.Control_Text(tbPic2Url, text);
            MyControlDelegate.Control_Text(tbPic3Url, text);

            lbPic1.BackgroundImage = null;
            lbPic1.Text = "";
            lbPic2.BackgroundImage = null;
            lbPic2.Text = "";
            lbPic3.BackgroundImage = null;
            lbPic3.Text = "";
        }

        public void AttachPresenter(MobileCrownCommonKeyPresenter crownCommonKeywordPresenter)
        {
            _crownCommonKeywordPresenter = crownCommonKeywordPresenter;
        }

        #region 界面事件

        /// <summary>
        /// 设置搜索和筛选栏目标题
        /// </summary>
        /// <param name="filters"></param>
        private void SetSearchTabListFilters(Dictionary<string, BaseFilter> filters)
        {
            // With no filters the tab strip's filters are cleared and nothing else runs.
            if (filters.Count <= 0)
            {
                tabSearchListControl1.ClearFilters();
                return;
            }

            //大于6个筛选，取前面的，框框不添加，但添加对应页面搜索变量中
            List<string> delFilerList = new List<string>();
            //界面显示的筛选项
            Dictionary<string, string> filterKeyValueMaps = new Dictionary<string, string>();
            int filterCount = 0;
            foreach (KeyValuePair<string, BaseFilter> item in filters)
            {
                // The dictionary indexer throws KeyNotFoundException if a filter key is not a
                // column with both a name and a header.
                string columnName = columnNameTextDic[item.Key];
                string columnValue = item.Value.FilterShowText;

                // Filters past the sixth in enumeration order get no tab and are queued for
                // removal, and the dialog opens once for each of them. For example, 8 filters give
                // 6 tabs, 2 removals and 2 dialogs.
                if (filterCount >= 6)
                {
                    delFilerList.Add(item.Key);
                    FilterMoreTip moreTip = new FilterMoreTip();
                    moreTip.ShowDialog();
                }
                else if (!filterKeyValueMaps.ContainsKey(columnName))
                {
                    filterKeyValueMaps.Add(columnName, columnValue);
                }
                filterCount++;
            }

            // Removal happens after the loop because a Dictionary can't be changed while it is
            // being enumerated. The filters passed here are CurrentFilters itself.
            foreach (string delKey in delFilerList)
            {
                if (BMobileCrownCommonKey.CurrentFilters.ContainsKey(delKey))
                {
                    BMobileCrownCommonKey.CurrentFilters.Remove(delKey);
                }
            }
            tabSearchListControl1.UpdateFilters(filterKeyValueMaps);
        }

        #endregion

        /// <summary>
        /// 给 myDataGridView 添加边框。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myDGV_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel border around the grid. Subtracting one from width and height
            // keeps the right and bottom edges inside the client area.
            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(161, 190, 206)), 0, 0, myDGV_CommonKeywords.Width - 1, myDGV_CommonKeywords.Height - 1);
        }

        private void panel_bottom_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the collapse button horizontally centred in the bottom panel as the panel
            // resizes.
            bottomCollapsed1.Location = new Point((panel_bottom.Width - bottomCollapsed1.Width) / 2, bottomCollapsed1.Location.Y);
        }

        private void button_zoom_Click(object sender, EventArgs e)
        {
            // Toggles the info panel and sets the collapse button's state to match the new
            // visibility.
            if (panel_info.Visible)
            {
                panel_info.Visible = false;
                bottomCollapsed1.State = CollaspedState.ExpandedOut;
            }
            else
            {
                panel_info.Visible = true;
                bottomCollapsed1.State = CollaspedState.ExpandedSplitter;
            }
        }

        public bool ReportVisible
        {
            set
            {
                // Setting true shows only hidden report columns and adds a menu item for each of
                // them. Setting false hides every report column and removes its menu item.
                foreach (DataGridViewColumn dc in myDGV_CommonKeywords.Columns)
                {
                    if (Common.ReportColumns.Contains(dc.Name))
                    {
                        if (value && !dc.Visible)
                        {
                            dc.Visible = value;
                            Common.AddContextReportItem(dc, contextMenuStrip1, myDGV_CommonKeywords);
                        }
                        else if (!value)
                        {
                            dc.Visible = value;
                            Common.RemoveContextReportItem(dc, contextMenuStrip1);
                        }
                    }
                }
            }
        }

        private void myButton1_Click(object sender, EventArgs e)
        {
            // Opens the column menu right-aligned under the button: X is the button's right edge
            // minus the menu width.
            contextMenuStrip1.Show(this, new Point(myButton1.Location.X + myButton1.Width - contextMenuStrip1.Width, myButton1.Location.Y + myButton1.Height));
        }

        private void contextMenuStrip1_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Column settings are saved every time the menu closes. Cancelling a close caused by
            // an item click keeps the menu open, so several columns can be toggled in one visit.
            Melrorix.Windows.MyClass.Common.SaveDataGridViewSettings(myDGV_CommonKeywords, contextMenuStrip1);
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked) e.Cancel = true;
        }

        public void button_add_Click(object sender, EventArgs e)
        {
            MyMobileCrownCommonKeywordAdds fmr = new MyMobileCrownCommonKeywordAdds();
            fmr.ShowDialog();
        }

        /// <summary>
        /// 统计总数 
        /// </summary>
        public void SetDisplayDataCount()
        {
            // RowCount follows the loaded index list. The counter starts at 1/N when there are
            // rows (for example 1/25) or 0/0 when the list is empty, and the edit panel is enabled
            // only when rows exist.
            myDGV_CommonKeywords.Rows.Clear();
            myDGV_CommonKeywords.RowCount = BMobileCrownCommonKey.extraIdeaIndexList.Count;
            lbCount.Text = (BMobileCrownCommonKey.extraIdeaIndexList.Count > 0 ? 1 : 0) + "/" + BMobileCrownCommonKey.extraIdeaIndexList.Count;
            panel_edit.Enabled = (BMobileCrownCommonKey.extraIdeaIndexList != null && BMobileCrownCommonKey.extraIdeaIndexList.Count > 0);
        }

        /// <summary>
        /// 选择一行或多行计算链ID
        /// </summary>
        /// <returns></returns>
        public List<string> getExtraideauuids()
        {
            List<string> extraideauuidList = new List<string>();
            // When the selected row count reaches the list size, a copy of the whole list is
            // returned without walking the rows.
            if (myDGV_CommonKeywords.Rows.GetRowCount(DataGridViewElementStates.Selected) >= BMobileCrownCommonKey.extraIdeaIndexList.Count)
            {
                return extraideauuidList = BMobileCrownCommonKey.extraIdeaIndexList.ToList<string>();
            }
            else
            {
                int selectedRow = 0;
                // GetNextRow(i, Selected) returns the first selected row after i, or -1. Setting i
                // to selectedRow - 1 makes the loop's i++ land on selectedRow. For example, with
                // rows 2 and 5 selected: i=-1 finds 2, i becomes 2 and finds 5, i becomes 5 and
                // finds -1, and the ids at positions 2 and 5 are returned.
                for (int i = -1; i < BMobileCrownCommonKey.extraIdeaIndexList.Count; i++)
                {
                    selectedRow = myDGV_CommonKeywords.Rows.GetNextRow(i, DataGridViewElementStates.Selected);
                    if (selectedRow == -1)
                    {
                        break;
                    }
                    else
                    {
                        // The row index is used directly as a position in the index list, which
                        // lines up because SetDisplayDataCount sets RowCount to the list's Count.
                        extraideauuidList.Add(BMobileCrownCommonKey.extraIdeaIndexList[selectedRow]);
                        i = selectedRow - 1;
                    }
                }
            }
            return extraideauuidList;
        }

        //设置编辑区域内容
        private void SetCrownCommonKeyControlInfo()
        {
            //界面中的按钮状态初始化
            selectedUuids = getExtraideauuids();
            // With any selection the edit area is filled from the selected ids; with none it is
            // blanked and disabled.
            if (selectedUuids != null && selectedUuids.Count > 0)
            {
                SetTableEditAreaAfterSelectChange();
            }
            else
            {
                ShowNullInfo(string.Empty);
                panel_edit.Enabled = false;
            }
            if (BMobileCrownCommonKey.extraIdeaIndexList != null)
            {
                // The counter shows selected rows over total rows, for example 3/25.
                lbCount.Text = myDGV_CommonKeywords.Rows.GetRowCount(DataGridViewElementStates.Selected) + "/" + BMobileCrownCommonKey.extraIdeaIndexList.Count;
            }
            // Button states and the tab error info are refreshed after every selection pass,
            // whether or not anything is selected.
            UpdateButtonState();
            UpdateTabErrorInfo();
        }

        #region 线程

        void RunWorkerAsync(object o)
        {
            // Runs on a thread-pool thread and polls every 100 ms until the grid has a window
            // handle, because the wait window and UI calls go to the grid's thread.
            while (!myDGV_CommonKeywords.IsHandleCreated)
            {
                Thread.Sleep(100);
            }
            // When no sort is set, the default of rowid descending is used.
            if (sqlSorts == null)
            {
                sqlSorts = new List<SqlSort>();
                sqlSorts.Add(new SqlSort() { ColumnName = "rowid", Order = Order.Desc });
            }
            // The wait window on the grid's thread, one reload of the tab at a time (see ShowValueProgress.Reload), as the
            // super crown tabs'.
            ShowValueProgress.Reload(myDGV_CommonKeywords, reloadLock, "加载皇冠通用词列表", () =>
            {
                // The presenter receives the WHERE clause and SQLite parameters built from the
                // advanced search for this tab and account, along with the sort list. It fills the
                // index list, and SetDisplayDataCount then resizes the grid.
                lock (tableLoadingLock)
                {
                    try
                    {
                        System.Data.SQLite.SQLiteParameter[] parameters;
                        _crownCommonKeywordPresenter.BindingDataIndex(MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.CrownCommonKeyWork, aDbkey, out parameters), sqlSorts, parameters);
                        SetDisplayDataCount();
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged and not rethrown; SetDisplayDataCount is skipped,
                        // so the grid keeps its previous row count.
                        MyLog.Windows.Print.Fatal("初始化皇冠通用词列表发生异常:", ex);
                    }
                }
            });
        }

        #endregion
    }
}
