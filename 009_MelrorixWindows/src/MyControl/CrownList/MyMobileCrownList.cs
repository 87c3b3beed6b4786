/*
 * Shows the mobile crown list items of the current account in a virtual-mode grid and edits them
 * in place. Rows are only loaded on demand. A disabled timer re-runs RunWorkerAsync whenever the
 * list must be rebuilt, which happens on Loading, sorting, filtering and closing a search tab.
 * That run asks the presenter to fill BCrownList.extraIdeaIndexList, which holds one uuid per row.
 * CellValueNeeded then turns each row index into a DataRow through the shared cache
 * BCrownList.bindingDataKey. Every change (pause, column edits, delete, restore) reads the
 * selection from selectedUuids, writes through BCrownList, drops the affected cache entries so the
 * grid refetches them, and then refreshes the grid, the edit area, the button states and the tab
 * error flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.Present.MyPresenter;
using System.Diagnostics;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.SaveSetting;
using Melrorix.Present.ViewInterface;
using Melrorix.MyControl.MyControl;
using RENNOTIA.Common;
using Melrorix.Language;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using Melrorix.Windows.MyControl.Filter;
using Melrorix.Windows.MyClass;
using RENNOTIA.Bll.Filter;

namespace Melrorix.Windows.MyControl.CrownList
{
    public partial class MyMobileCrownList : UserControl, IMobileCrownListListView
    {
        #region 全局属性

        /// <summary>
        /// Database key of the current account. Loading and UpdateTabErrorInfo build it from the
        /// current user's AccountID. Every BCrownList call in this class passes it.
        /// </summary>
        private DBKey aDbkey;
        /// <summary>
        /// Sort order for the next reload. While it is null, RunWorkerAsync uses rowid ascending.
        /// Loading clears it. Column-header clicks and restore replace its contents.
        /// </summary>
        private List<SqlSort> sqlSorts;
        /// <summary>
        /// Uuids of the selected rows, in row order. SetTableEditAreaAfterSelectChange and
        /// SetCrownListControlInfo refill it from getExtraideauuids. Edits, pause changes, delete
        /// and restore all act on this list.
        /// </summary>
        private List<string> selectedUuids;
        /// <summary>
        /// Selection size above which restore runs inside a progress dialog. With 101 selected
        /// items a dialog is shown; with 100 the restore runs inline.
        /// </summary>
        private const int MaxCountShowMessage = 100;

        /// <summary>
        /// Set by DeleteCrown and by the shadow delete worker, and read after the progress dialog
        /// closes. When true, the whole list is reloaded instead of only repainted.
        /// </summary>
        private bool IsDeleteLoading;
        /// <summary>
        /// Set by CrownListRestore. When true, restore ends with a full Loading, because items
        /// added locally have been removed from the table.
        /// </summary>
        private bool IsRecovLoading;

        /// <summary>
        /// 户皇冠创意列表表格数据源
        /// </summary>
        public DataTable CrownListDataSource { get; set; }
        /// <summary>
        /// 户皇冠创意列表列表数据源
        /// </summary>
        public List<MCrownList> CrownListToList { get; set; }
        /// <summary>
        /// 课外创意uuid
        /// </summary>
        public List<string> Extraideauuids { get; set; }
        /// <summary>
        /// 皇冠列表
        /// </summary>
        public MCrownList CrownList
        {
            // The getter and setter only pass the backing field crownList through. That field is
            // declared further down and starts as an empty MCrownList.
            get
            {
                return crownList;
            }
            set
            {
                crownList = value;
            }
        }

        /// <summary>
        /// Presenter that runs the data binding. Loading replaces it with a new instance for each
        /// account key.
        /// </summary>
        private MobileCrownListPresenter _crownListPresenter;
        /// <summary>
        /// Timer callback, so it runs on a thread-pool thread. It polls every 100 ms until the grid
        /// has a window handle, because Invoke on the grid needs one. It then makes sure a sort
        /// exists and hands the reload to ShowValueProgress.Reload under reloadLock.
        /// </summary>
        private void RunWorkerAsync(object o)
        {
            while (!this.myDGV_MobileCrownList.IsHandleCreated)
            {
                Thread.Sleep(100);
            }
            // A null sort means nobody chose one, so rows come back in rowid ascending order.
            if (this.sqlSorts == null)
            {
                this.sqlSorts = new List<SqlSort>();
                this.sqlSorts.Add(new SqlSort { ColumnName = "rowid", Order = Order.ASC });
            }
            ShowValueProgress.Reload(this.myDGV_MobileCrownList, reloadLock, "加载皇冠列表",
                        () =>
                        {
                            // Binding and row-count changes touch the grid, so they are marshalled
                            // to the UI thread. tableLoadingLock keeps two overlapping reloads
                            // from rebuilding the index list at the same time.
                            this.myDGV_MobileCrownList.Invoke(new MyDelegate(() =>
                            {
                                lock (tableLoadingLock)
                                {
                                    try
                                    {
                                        System.Data.SQLite.SQLiteParameter[] parameters;
                                        // The where clause comes from the application's
                                        // advanced-search state for SuperCrown material under this
                                        // account key. Its SQLite parameters are passed with it.
                                        // SetDisplayDataCount must follow so that RowCount matches
                                        // the rebuilt index list.
                                        _crownListPresenter.BindingDataIndex(MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.SuperCrown, aDbkey, out parameters), this.sqlSorts, parameters);
                                        this.SetDisplayDataCount();
                                    }
                                    catch (Exception err)
                                    {
                                        // A failed load is only logged. The grid keeps whatever
                                        // row count it had before.
                                        MyLog.Windows.Print.Fatal("初始化皇冠列表发生异常:", err);
                                    }
                                }
                            }));
                        });
        }

        /// <summary>
        /// 数据加载对象锁
        /// </summary>
        private static object tableLoadingLock = "MyMobileCrownList.tableLoadingLock";

        /// <summary>
        /// 是否多选
        /// </summary>
        private bool MultiSelected;

        /// <summary>
        /// 警告对话框
        /// </summary>
        private MyMessageDialog m_Warning;

        /// <summary>
        /// 使用右键弹出菜单时的行索引
        /// </summary>
        private int rightClickRowIndex = -1;

        /// <summary>
        /// Header cell whose filter popup was opened last. SetFilter uses it to mark that column as
        /// filtered or not.
        /// </summary>
        private MyDataGridViewAutoFilterColumnHeaderCell curHeaderCell;
        /// <summary>
        /// Marker text shown in the status label and the pause combo when the selected rows
        /// disagree on that value. The pause handlers compare item text against it to skip the
        /// placeholder item.
        /// </summary>
        private string iDifferent = "<各异>";

        /// <summary>
        /// 延时更新主界面
        /// </summary>
        private System.Threading.Timer runWorkerAsyncTimer;

        /// <summary>
        /// This field is not assigned in this class. Reloads go through the static
        /// ShowValueProgress.Reload instead.
        /// </summary>
        private ShowValueProgress iShowValueProgress;
        /// <summary>
        /// Static, so every instance of this control shares the same reload lock.
        /// </summary>
        private static object reloadLock = "MyMobileCrownList.reloadLock";
        /// <summary>
        /// Progress dialog for the current long operation. Each operation replaces it with a new
        /// ShowStateProgress and waits in ShowDialog until the work has finished.
        /// </summary>
        private ShowStateProgress iShowStateProgress;

        /// <summary>
        /// Search conditions from the main form that Loading does not show on the search tab. When
        /// the main form's condition is one of these, the tab shows "全部物料" instead.
        /// </summary>
        private List<string> _crownListsNoSearchConditionList = new List<string>() { 
        "搜索无效", "计算机搜索无效", "移动搜索无效", "重复的关键词", "不包含通配符的创意", "关键词或创意为空的推广组" };

        #region 排序、过滤字段

        /// <summary>
        /// Direction of the last header sort. A new column starts at DESC, and clicking the same
        /// column again flips it.
        /// </summary>
        private Order tempOrder;
        private string lastOrderColumnName = string.Empty;
        /// <summary>
        /// Per column name, a map from stored value to display text for the filter popups. It is
        /// built the first time each column's filter opens and then kept.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> filterDisplayValueMaps = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Maps a column Name to its HeaderText, for example C_Status to 状态.
        /// SetSearchTabListFilters uses it to label filter tabs.
        /// </summary>
        private Dictionary<string, string> columnNameTextDic = new Dictionary<string, string>();
        /// <summary>
        /// The reverse map, from HeaderText to column Name. Closing a filter tab, whose label is
        /// the header text, uses it to find the filter key.
        /// </summary>
        private Dictionary<string, string> columnTextNametDic = new Dictionary<string, string>();

        /// <summary>
        /// Declared but not used anywhere in this class.
        /// </summary>
        MyTextBox editTextBox;
        /// <summary>
        /// Image tooltip that Load hides. It is not shown anywhere else in this class.
        /// </summary>
        ImageToolTip HoverZoom=new ImageToolTip();

        #endregion
        #endregion

        #region 构造函数,设置状态
        /// <summary>
        /// 构造函数
        /// </summary>
        public MyMobileCrownList()
        {
            // The font is scaled before InitializeComponent. That way the child controls created
            // there that do not set their own font inherit the scaled one.
            Font = DPIScaling.GetSiteFont(this.Font);
            InitializeComponent();
            // Due time and period of -1 create the timer disabled. Each Change(0, -1) elsewhere
            // fires RunWorkerAsync once, right away, on a pool thread.
            this.runWorkerAsyncTimer = new System.Threading.Timer(new TimerCallback(RunWorkerAsync), null, -1, -1);
        }
        #endregion

        #region 表格列模板

        /// <summary>
        /// Backing field of the CrownList property.
        /// </summary>
        private MCrownList crownList = new MCrownList();
        /// <summary>
        /// Matches strings made only of digits. CellFormatting uses it to accept a Tag or
        /// LocalState value before casting it to an enum.
        /// </summary>
        Regex rex = new Regex(@"^\d+$");

        #endregion

        #region 初始化,数据填充
        /// <summary>
        /// Turns the grid's header filter buttons on or off. Load turns them on, which lets
        /// FilterClicked fire.
        /// </summary>
        private void SetFilterEnabled(bool enabled)
        {
            myDGV_MobileCrownList.SetFilter(enabled);
        }

        /// <summary>
        /// 当皇冠列表加载时绑定数据,填充皇冠列表的状态描述和推广组信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyMobileCrownList_Load(object sender, EventArgs e)
        {
            // Filtering is enabled before anything else, so the header cells offer filter buttons
            // from the first paint.
            SetFilterEnabled(true);
            // The pause combo holds exactly these two items: false first, then true.
            // SetTableEditAreaAfterSelectChange may add a third "<各异>" item. The grid's pause
            // editor copies whatever items the combo holds at the time.
            cbPause.Items.Add(new MyItem() { Value = false, Text = CommonMethod.GetPauseValue(false) });
            cbPause.Items.Add(new MyItem() { Value = true, Text = CommonMethod.GetPauseValue(true) });
            Melrorix.Windows.MyClass.Common.InitContextMenuStrip(myDGV_MobileCrownList, contextMenuStrip1);
            // The error panel resizes itself inside panel_info, up to the 100-pixel height of the
            // info area.
            this.myErrorMessagecs_content.ParentControl = this.panel_info;
            this.myErrorMessagecs_content.ParentControlHeight = 100;

            this.m_Warning = new MyMessageDialog(AppErrors.System_Title_Warning, DialogType.WARNING);

            // Copying rows to the clipboard includes the header row.
            myDGV_MobileCrownList.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;//如果不希望复制标题，请将此属性设置为EnableWithoutHeaderText或ClipboardCopyMode。
         
            HoverZoom.Hide();

            // The column maps are built only once. If Load runs again, the existing entries are
            // kept, and the duplicate checks keep Add from throwing on repeated header text.
            if (columnNameTextDic.Count <= 0)
            {
                foreach (DataGridViewColumn column in myDGV_MobileCrownList.Columns)
                {
                    if (!string.IsNullOrEmpty(column.Name) && !string.IsNullOrEmpty(column.HeaderText))
                    {
                        if (!columnNameTextDic.ContainsKey(column.Name))
                        {
                            columnNameTextDic.Add(column.Name, column.HeaderText);
                        }

                        if (!columnNameTextDic.ContainsKey(column.HeaderText))
                        {
                            columnTextNametDic.Add(column.HeaderText, column.Name);
                        }
                    }
                }
            }
            // The close handler is attached here, not in the designer. Each Load adds another
            // subscription.
            this.tabSearchListControl1.CloseLabel += new TabSearchListControl.SearchListCloseEventHandler(tabSearchListControl1_CloseLabel);
        }

        /// <summary>
        /// Runs when the user closes a search tab. Closing all tabs drops every filter. Closing one
        /// tab maps its label (the header text) back to a column name and removes only that filter.
        /// In both cases the list is then reloaded.
        /// </summary>
        private void tabSearchListControl1_CloseLabel(object sender, SearchListCloseEventArgs e)
        {
            if (e.IsAllClose)
            {
                BCrownList.CurrentFilters.Clear();
                this.ClearUi();
            }
            else
            {
                if (columnTextNametDic.ContainsKey(e.LabelName.ToString()))
                {
                    BCrownList.CurrentFilters.Remove(columnTextNametDic[e.LabelName.ToString()]);
                    this.SetSearchTabListFilters(BCrownList.CurrentFilters);
                    this.UpdateSearchAndFilterTabs();
                }
                // Header filter marks follow CurrentFilters. A column shows as filtered only while
                // a filter with its name remains.
                foreach (DataGridViewColumn column in this.myDGV_MobileCrownList.Columns)
                {
                    MyDataGridViewAutoFilterColumnHeaderCell cell = column.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;

                    if (cell != null)
                    {
                        cell.Filtered = BCrownList.CurrentFilters.ContainsKey(column.Name);
                    }
                }
            }
            // Fires the reload timer so the grid shows the new filter set.
            this.runWorkerAsyncTimer.Change(0, -1);
        }

        /// <summary>
        /// 清空现有的UI变化
        /// </summary>
        public void ClearUi()
        {
            // Clears the search and filter tabs. The caller is responsible for clearing the
            // filters behind them.
            this.tabSearchListControl1.ClearUi();
        }

        /// <summary>
        /// 更新控件UI
        /// </summary>
        public void UpdateSearchAndFilterTabs()
        {
            // Posted with BeginInvoke, because callers such as SetFilter can run off the UI
            // thread.
            this.tabSearchListControl1.BeginInvoke(new MyDelegate(() =>
            {
                this.tabSearchListControl1.UpdateSearchTabControls();
            }));
        }

        /// <summary>
        /// 加载按钮
        /// </summary>
        public void Loading()
        {
            // Blanks the edit-area texts first, so nothing from the previous account stays visible
            // while the list reloads.
            ShowNullInfo(string.Empty);

            // With no logged-in user there is nothing to bind. The grid is emptied and no reload
            // is started.
            if (BUser.CurrentUser == null)
            {
                myDGV_MobileCrownList.Rows.Clear();
                myDGV_MobileCrownList.DataSource = null;
                return;
            }

            aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };

            // A new presenter is bound to the new account key each time, so no later bind uses a
            // stale key.
            _crownListPresenter = null;
            this.AttachPresenter(new MobileCrownListPresenter(this, aDbkey));

            SetSearchTabListFilters(BCrownList.CurrentFilters);
            // Example: if the main form's condition is "重复的关键词", the tab shows "全部物料". Any other
            // condition is shown as it is.
            tabSearchListControl1.SearchCondition = _crownListsNoSearchConditionList.Contains(
                MyApplication.C_MainForm.SearchCondition) ? "全部物料" : MyApplication.C_MainForm.SearchCondition;
            tabSearchListControl1.SearchText = MyApplication.C_MainForm.SearchText;
            this.UpdateSearchAndFilterTabs();

            // Dropping the sort makes the reload that follows use the default rowid ascending
            // order.
            if (this.sqlSorts != null && this.sqlSorts.Count > 0)
            {
                this.sqlSorts = null;
            }

            // Starts RunWorkerAsync at once. Loading itself returns before the rows have been
            // bound.
            this.runWorkerAsyncTimer.Change(0, -1);
        }
        #endregion

        #region 显示当前皇冠列表的状态描述
        /// <summary>
        /// 以指定文本填充当前皇冠列表的状态描述
        /// </summary>
        /// <param name="text"></param>
        private void ShowNullInfo(string text)
        {
            // Blanks the status, device type and pause combo texts.
            MyControlDelegate.Control_Text(this.lbStatus, text);
            MyControlDelegate.Control_Text(this.lbDeviceType, text);
            MyControlDelegate.Control_Text(this.cbPause, text);
        }
        #endregion

        /// <summary>
        /// 关联presenter
        /// </summary>
        /// <param name="crownListPresenter"></param>
        public void AttachPresenter(MobileCrownListPresenter crownListPresenter)
        {
            // The view keeps only the latest presenter, which replaces any earlier one.
            _crownListPresenter = crownListPresenter;
        }

        /// <summary>
        /// Shows the current filters as tabs, labelled with the column header text and the filter's
        /// own text. Only the first six filters are kept. Each filter from the seventh onward is
        /// removed from BCrownList.CurrentFilters, and a FilterMoreTip dialog is shown for it. With
        /// no filters left, the filter tabs are cleared.
        /// </summary>
        private void SetSearchTabListFilters(Dictionary<string, BaseFilter> filters)
        {
            if (filters.Count > 0)
            {
                List<string> listColName = new List<string>();
                Dictionary<string, string> dicFilter = new Dictionary<string, string>();
                int i = 0;
                foreach (var d in filters)
                {
                    // Filter keys are column Names, and the dictionary index converts them to
                    // header text for the tab label.
                    string key = columnNameTextDic[d.Key];
                    string value = d.Value.FilterShowText;
                    if (i >= 6)
                    {
                        listColName.Add(d.Key);
                        FilterMoreTip filterMoreTip = new FilterMoreTip();
                        filterMoreTip.ShowDialog();
                    }
                    else
                    {
                        if (!dicFilter.ContainsKey(key))
                        {
                            dicFilter.Add(key, value);
                        }
                    }
                    i++;
                }

                // Removal happens after the loop, because the loop above enumerates the same
                // dictionary.
                foreach (string colName in listColName)
                {
                    if (BCrownList.CurrentFilters.ContainsKey(colName))
                    {
                        BCrownList.CurrentFilters.Remove(colName);
                    }
                }

                this.tabSearchListControl1.UpdateFilters(dicFilter);
            }
            else
            {
                this.tabSearchListControl1.ClearFilters();
            }
        }
        #region 列表重绘
        /// <summary>
        /// Draws a one-pixel border around the grid. Width - 1 and Height - 1 keep the right and
        /// bottom lines inside the client area.
        /// </summary>
        private void myDGV_Paint(object sender, PaintEventArgs e)
        {
            using (Pen borderPen = new Pen(Color.FromArgb(161, 190, 206)))
            {
                e.Graphics.DrawRectangle(borderPen, 0, 0,this.myDGV_MobileCrownList.Width - 1, this.myDGV_MobileCrownList.Height - 1);
            }
        }
        #endregion

        /// <summary>
        /// Keeps the collapse handle centred. Example: a panel 787 wide and a handle 60 wide give x
        /// = (787 - 60) / 2 = 363 with integer division.
        /// </summary>
        private void panel_bottom_SizeChanged(object sender, EventArgs e)
        {
            this.bottomCollapsed1.Location = new Point((this.panel_bottom.Width - this.bottomCollapsed1.Width) / 2,
                this.bottomCollapsed1.Location.Y);
        }

        /// <summary>
        /// Clicking the handle toggles the info panel. The handle's arrow state always points the
        /// way the next click will move the panel.
        /// </summary>
        private void button_zoom_Click(object sender, EventArgs e)
        {
            if (this.panel_info.Visible)
            {
                this.panel_info.Visible = false;
                this.bottomCollapsed1.State = CollaspedState.ExpandDown;
            }
            else
            {
                this.panel_info.Visible = true;
                this.bottomCollapsed1.State = CollaspedState.ExpandUp;
            }
        }

        #region 过滤条件显示时,关闭弹出菜单,选中的行颜色指示符

        /// <summary>
        /// 报表显示
        /// </summary>
        public bool ReportVisible
        {
            // Only columns listed in Common.ReportColumns are affected. Showing a column adds its
            // context-menu item only when the column was hidden before, so a second show does not
            // add it again. Hiding always removes the item.
            set
            {
                foreach (DataGridViewColumn column in myDGV_MobileCrownList.Columns)
                {
                    if (Common.ReportColumns.Contains(column.Name))
                    {
                        if (value)
                        {
                            if (!column.Visible)
                            {
                                column.Visible = value;
                                Common.AddContextReportItem(column, this.contextMenuStrip1, this.myDGV_MobileCrownList);
                            }
                        }
                        else
                        {
                            column.Visible = value;
                            Common.RemoveContextReportItem(column, this.contextMenuStrip1);
                        }
                    }
                }
            }
        }
       
        /// <summary>
        /// Opens the column menu under the button, with its right edge lined up with the button's
        /// right edge.
        /// </summary>
        private void myButton1_Click(object sender, EventArgs e)
        {          
            this.contextMenuStrip1.Show(this, new Point(this.myButton1.Location.X + this.myButton1.Width - this.contextMenuStrip1.Width,
                this.myButton1.Location.Y + this.myButton1.Height));
        }

        /// <summary>
        /// Closing事件
        /// </summary>
        private void contextMenuStrip1_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Column settings are saved on every close, whatever the close reason.
            Common.SaveDataGridViewSettings(this.myDGV_MobileCrownList, this.contextMenuStrip1);
            // A click on an item cancels the close, so several columns can be toggled without
            // reopening the menu.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region 工具栏处理

        /// <summary>
        /// 设置表格显示的数据数量
        /// </summary>
        public void SetDisplayDataCount()
        {
            // In virtual mode the grid stores no values. Setting RowCount to the number of uuids
            // in the index list is all it needs, and CellValueNeeded supplies each cell.
            this.myDGV_MobileCrownList.Rows.Clear();
            this.myDGV_MobileCrownList.RowCount = BCrownList.extraIdeaIndexList.Count;

            // Shows "current/total", with 1 as the current row whenever rows exist. Example: 37
            // rows show "1/37", and an empty list shows "0/0".
            lbCount.Text =
                ((BCrownList.extraIdeaIndexList.Count > 0) ? 1 : 0) +
                "/" +
                BCrownList.extraIdeaIndexList.Count;

            // The edit area can only be used while the list has at least one row.
            this.panel_edit.Enabled = (BCrownList.extraIdeaIndexList != null &&
                BCrownList.extraIdeaIndexList.Count > 0);
        }

        /// <summary>
        /// 获取当前选择的课外创意UUID
        /// </summary>
        public List<string> getExtraideauuids()
        {
            // Returns the uuids of the selected rows by mapping each selected row index through
            // BCrownList.extraIdeaIndexList.
            List<string> extraIdeaUuids = new List<string>();

            // When every row is selected, it returns a copy of the whole index list and skips the
            // row walk.
            if (myDGV_MobileCrownList.Rows.GetRowCount(DataGridViewElementStates.Selected) >= BCrownList.extraIdeaIndexList.Count)
            {
                return extraIdeaUuids = BCrownList.extraIdeaIndexList.ToList();
            }

            int selectRowIndex = 0;
            // GetNextRow(i) returns the first selected row after i, or -1. Setting i to the found
            // index minus one means the loop's i++ starts the next search after the found row.
            // Example: rows 2 and 5 selected gives -1→2, then 2→5, then 5→-1, so the result is the
            // uuids of rows 2 and 5, in that order.
            for (int i = -1; i < BCrownList.extraIdeaIndexList.Count; i++)
            {
                selectRowIndex = myDGV_MobileCrownList.Rows.GetNextRow(i, DataGridViewElementStates.Selected);
                if (selectRowIndex == -1)
                {
                    break;
                }
                extraIdeaUuids.Add(BCrownList.extraIdeaIndexList[selectRowIndex]);
                i = selectRowIndex - 1;
            }
            return extraIdeaUuids;
        }

        /// <summary>
        /// 选定项改变后填充编辑区
        /// </summary>
        public void SetTableEditAreaAfterSelectChange()
        {
            // Refreshes selectedUuids before reading values. The edit area, button state and pause
            // edits all rely on it.
            this.selectedUuids = this.getExtraideauuids();
            if (this.selectedUuids == null || this.selectedUuids.Count == 0)
            {
                return;
            }

            bool isPauseDifferent = false;
            bool isStatusDifferent = false;

            string DeviceType = string.Empty;
            bool pause = false;
            OnlineType tag = OnlineType.Undefined;
            StatusAll status = StatusAll.ExtraideaNotExist;

            // The first selected row gives the values shown. It is read from the row cache when
            // present, otherwise loaded by uuid from BCrownList.
            if (BCrownList.bindingDataKey.ContainsKey(this.selectedUuids[0]))
            {
                DataRow aDataRow = BCrownList.bindingDataKey[this.selectedUuids[0]];
                if (aDataRow != null)
                {
                    pause = MyConvert.ToBool(aDataRow["Pause"]);
                    tag = (OnlineType)MyConvert.ToShort(aDataRow["Tag"]);
                    status = (StatusAll)MyConvert.ToShort(aDataRow["Status"]);
                    DeviceType = aDataRow["DeviceType"].ToString();
                }
            }
            else
            {
                MCrownList aCrownList = BCrownList.GetExtraideaByID(aDbkey, this.selectedUuids[0]);
                pause = aCrownList.Pause;
                tag = aCrownList.Tag;
                status = (StatusAll)aCrownList.Status;
                DeviceType = aCrownList.DeviceType.ToString();
            }

            // When several rows are selected, BCrownList checks whether any of them holds a
            // different Pause or Status value than the first row. A difference shows "<各异>"
            // instead of a value.
            if (this.selectedUuids.Count > 1)
            {
                isPauseDifferent = BCrownList.isHaveOtherValueForOther(aDbkey,
                    ColumnName.ECrownList.Pause.ToString(), MyTools.MyToInt32(pause).ToString(), this.selectedUuids);

                isStatusDifferent = BCrownList.isHaveOtherValueForOther(aDbkey,
                    ColumnName.ECrownList.Status.ToString(), MyTools.MyToInt32(status).ToString(), this.selectedUuids);
            }

            MyControlDelegate.Control_Text(this.lbStatus, isStatusDifferent ? iDifferent :
                CrownListValue.StatusStr(tag, MyTools.MyToInt32(status)));

            MyControlDelegate.Control_Text(this.lbDeviceType, CrownListValue.DeviceTypeStr(MyTools.MyToInt32(DeviceType)));

            // The combo update is posted with BeginInvoke, because this method also runs inside
            // ShowStateProgress workers.
            this.cbPause.BeginInvoke(new MyDelegate(() =>
                {
                    // The combo holds two items normally. A third "<各异>" item is added only while
                    // the selection differs on pause, and it is removed again once the selection
                    // agrees. Example: selecting rows with mixed pause values adds the item, and
                    // then selecting a single row removes it.
                    if (isPauseDifferent && this.cbPause.Items.Count < 3)
                    {
                        this.cbPause.Items.Add(new MyItem() { Value = -1, Text = this.iDifferent });
                    }
                    else if (!isPauseDifferent && this.cbPause.Items.Count == 3)
                    {
                        for (int i = 0; i < this.cbPause.Items.Count; i++)
                        {
                            MyItem myItem = this.cbPause.Items[i] as MyItem;
                            if (myItem.Text == this.iDifferent)
                            {
                                this.cbPause.Items.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    MyControlDelegate.Control_Text(this.cbPause, isPauseDifferent ? iDifferent :
                 CrownListValue.PauseStr(pause));
                }));
        }
        #endregion

        #region 添加皇冠列表、编辑皇冠列表添加或编辑窗口
        /// <summary>
        /// 基本模板添加移动皇冠列表
        /// </summary>
        internal void btAdd_Click(object sender, EventArgs e)
        {
            // Opens the add dialog modally. The grid is not reloaded here after the dialog closes.
            MyMobileCrownListAdds crownListAdd = new MyMobileCrownListAdds();

            crownListAdd.ShowDialog();
        }
        #endregion

        #region 表格事件方法处理

        /// <summary>
        /// Virtual-mode value supplier. The row index selects a uuid in
        /// BCrownList.extraIdeaIndexList. The uuid selects a DataRow, either cached in
        /// BCrownList.bindingDataKey or loaded and cached on a miss. The column's DataPropertyName
        /// then picks the value. Every edit path removes cache entries, and that removal is what
        /// makes this method fetch fresh data.
        /// </summary>
        private void myDGV_MobileCrownList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // For a row index past RowCount, it posts a check. If the row exists by then, row 0
            // stays visible only when there is more than one row, and any other row is hidden. No
            // value is supplied.
            if (e.RowIndex >= myDGV_MobileCrownList.RowCount)
            {
                this.myDGV_MobileCrownList.BeginInvoke(new MyDelegate(() =>
                {
                    if (e.RowIndex < this.myDGV_MobileCrownList.RowCount)
                        this.myDGV_MobileCrownList.Rows[e.RowIndex].Visible = (e.RowIndex == 0 ? (this.myDGV_MobileCrownList.RowCount > 1 ? true : false) : false);
                }));
                return;
            }

            // Guards against RowCount being ahead of the index list while a reload is rebuilding
            // it.
            if (e.RowIndex > BCrownList.extraIdeaIndexList.Count - 1)
            {
                return;
            }

            string extraideauuid = BCrownList.extraIdeaIndexList[e.RowIndex];

            DataRow aDataRow = null;
            if (extraideauuid != null && BCrownList.bindingDataKey.ContainsKey(extraideauuid))
            {
                aDataRow = BCrownList.bindingDataKey[extraideauuid];
            }
            else
            {
                // On a cache miss, only this one uuid is read from the mobile table.
                DataTable tempDataTable = BCrownList.GetTableALL(aDbkey, DeviceType.Mobile,
                    null, new string[] { extraideauuid });
                if (tempDataTable != null && tempDataTable.Rows.Count > 0)
                {
                    aDataRow = tempDataTable.Rows[0];
                }

                lock (BCrownList.bindingDataKey)
                {
                    if (!BCrownList.bindingDataKey.Remove(extraideauuid))
                    {
                        BCrownList.bindingDataKey.Add(extraideauuid, aDataRow);
                    }
                    else
                    {
                        BCrownList.bindingDataKey[aDataRow["Extraideauuid"].ToString()] = aDataRow;
                    }
                }
            }

            // Column values are looked up by DataPropertyName, not by column name. For example,
            // C_PlanName reads CpcPlanName.
            var strColumName = this.myDGV_MobileCrownList.Columns[e.ColumnIndex].DataPropertyName;
            if (aDataRow != null)
            {
                string Subchain1Name = string.Empty;
                string Subchain2Name = string.Empty;
                string Subchain3Name = string.Empty;
                string Subchain4Name = string.Empty;

                if (aDataRow.Table.Columns.Contains(strColumName))
                {
                    e.Value = aDataRow[strColumName].ToString();
                }

                // Each list column stacks four subchain names on separate lines: column N takes
                // Row1SubchainN through Row4SubchainN. Example: Col2Name becomes
                // Row1Subchain2Name, newline, Row2Subchain2Name, newline, Row3Subchain2Name,
                // newline, Row4Subchain2Name.
                switch (strColumName)
                {
                    case "Col1Name":
                        Subchain1Name = aDataRow["Row1Subchain1Name"].ToString();
                        Subchain2Name = aDataRow["Row2Subchain1Name"].ToString();
                        Subchain3Name = aDataRow["Row3Subchain1Name"].ToString();
                        Subchain4Name = aDataRow["Row4Subchain1Name"].ToString();
                        e.Value = FomatePageCellValue(Subchain1Name, Subchain2Name, Subchain3Name, Subchain4Name);
                        break;
                    case "Col2Name":
                        Subchain1Name = aDataRow["Row1Subchain2Name"].ToString();
                        Subchain2Name = aDataRow["Row2Subchain2Name"].ToString();
                        Subchain3Name = aDataRow["Row3Subchain2Name"].ToString();
                        Subchain4Name = aDataRow["Row4Subchain2Name"].ToString();
                        e.Value = FomatePageCellValue(Subchain1Name, Subchain2Name, Subchain3Name, Subchain4Name);
                        break;
                    case "Col3Name":
                        Subchain1Name = aDataRow["Row1Subchain3Name"].ToString();
                        Subchain2Name = aDataRow["Row2Subchain3Name"].ToString();
                        Subchain3Name = aDataRow["Row3Subchain3Name"].ToString();
                        Subchain4Name = aDataRow["Row4Subchain3Name"].ToString();
                        e.Value = FomatePageCellValue(Subchain1Name, Subchain2Name, Subchain3Name, Subchain4Name);
                        break;

                    case "Col4Name":
                        Subchain1Name = aDataRow["Row1Subchain4Name"].ToString();
                        Subchain2Name = aDataRow["Row2Subchain4Name"].ToString();
                        Subchain3Name = aDataRow["Row3Subchain4Name"].ToString();
                        Subchain4Name = aDataRow["Row4Subchain4Name"].ToString();
                        e.Value = FomatePageCellValue(Subchain1Name, Subchain2Name, Subchain3Name, Subchain4Name);
                        break;

                    default:
                        if (aDataRow.Table.Columns.Contains(strColumName))
                        {
                            e.Value = aDataRow[strColumName].ToString();
                        }
                        break;
                }

                // Decides whether each cell shows its icon. Status shows one only when its value
                // is 98, and clicking it then shows AuditFailedReason. ShadowStatus shows one when
                // it has a value. The four list columns and Pause show their edit icons only on
                // the one selected row of a single selection.
                var contentText = myDGV_MobileCrownList[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
                if (contentText != null)
                {
                    switch (strColumName)
                    {
                        case "Status":
                            (contentText).ShowImage = MyConvert.ToInt(e.Value) == 98;
                            break;
                        case "ShadowStatus":
                            (contentText).ShowImage = (string.Empty != e.Value.ToString());

                            // The shadow value is encoded as "status_shadowTag" for
                            // CellFormatting, which splits it on '_'. It is left as the bare value
                            // when empty or when the row itself is tagged Delete.
                            OnlineType aOnlineType = (OnlineType)MyConvert.ToInt(aDataRow["Tag"]);
                            if (string.IsNullOrEmpty(aDataRow[strColumName].ToString()) ||
                                aOnlineType == OnlineType.Delete)
                            {
                                break;
                            }
                            e.Value = aDataRow[strColumName].ToString() + "_" + aDataRow["ShadowTag"].ToString();
                            break;
                        case "Col1Name":
                        case "Col2Name":
                        case "Col3Name":
                        case "Col4Name":
                            (contentText).ShowImage = (selectedUuids != null && selectedUuids.Count == 1 && contentText.Selected);
                            break;
                    }
                }
                else
                {
                    var contentComboBox = myDGV_MobileCrownList[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
                    if (contentComboBox != null)
                    {
                        switch (strColumName)
                        {
                            case "Pause":
                                contentComboBox.ShowImage = (selectedUuids != null && selectedUuids.Count == 1 && contentComboBox.Selected);
                                break;
                        }
                    }
                }
            }

            //字体(DataGrid Load时默认无影子创意预览列显示，所以需要OnlineType来判断)
            if (aDataRow != null)
            {
                // The row font follows the row's OnlineType from Tag. That covers rows whose
                // shadow column is not shown.
                OnlineType aOnlineType = (OnlineType)MyConvert.ToInt(aDataRow["Tag"]);
                myDGV_MobileCrownList.Rows[e.RowIndex].DefaultCellStyle.Font = Common.GetTreeViewFontStyle(aOnlineType);
            }
        }

        /// <summary>
        /// 格式化页面显示
        /// </summary>
        private string FomatePageCellValue(string pageSubchain1, string pageSubchain2, string pageSubchain3, string pageSubchain4)
        {
            // Joins the four values with Environment.NewLine and no trailing break. Example: "a",
            // "b", "", "d" gives four lines, the third one empty. The list columns use WrapMode
            // True, so the lines show one under another.
            string pageShow = string.Empty;
            pageShow += pageSubchain1 + Environment.NewLine;
            pageShow += pageSubchain2 + Environment.NewLine;
            pageShow += pageSubchain3 + Environment.NewLine;
            pageShow += pageSubchain4;
            return pageShow;
        }

        /// <summary>
        /// 表格单元格在显示之前更改单元格样式事件处理
        /// </summary>
        private void myDGV_MobileCrownList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Turns raw cell values into what is shown. Tag and LocalState numbers become icons
            // and row styling, status codes become text, and pause booleans become the pause
            // strings.
            if (e.Value == null)
                return;

            if (myDGV_MobileCrownList.Rows.Count < e.RowIndex)
            {
                return;
            }

            switch (myDGV_MobileCrownList.Columns[e.ColumnIndex].Name)
            {
                case "C_Img":
                    // Only an all-digit Tag is cast to OnlineType. Anything else shows the blank
                    // icon.
                    if (string.IsNullOrEmpty(e.Value.ToString()) || !rex.IsMatch(e.Value.ToString()))
                    {
                        e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                        break;
                    }
                    OnlineType onlineType = (OnlineType)MyTools.MyToInt32(e.Value);
                    switch (onlineType)
                    {
                        // Unchanged resets every cell's style to default and lifts ReadOnly. This
                        // undoes the gray, read-only styling of the Delete case once a row has
                        // been restored.
                        case OnlineType.Unchanged:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                            // Unchanged clears every cell's style, so the row's colour shows, and lifts
                            // ReadOnly. This undoes the gray, read-only styling that the Delete case below
                            // applies, once the row has been restored.
                            foreach (DataGridViewCell dgc in myDGV_MobileCrownList.Rows[e.RowIndex].Cells)
                            {
                                dgc.Style = new DataGridViewCellStyle();
                            }
                            if (myDGV_MobileCrownList.Rows[e.RowIndex].ReadOnly)
                            {
                                myDGV_MobileCrownList.Rows[e.RowIndex].ReadOnly = false;
                            }
                            break;
                        case OnlineType.Add:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_add;
                            break;
                        case OnlineType.Update:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_update;
                            break;
                        // A deleted row is grayed and set read-only, so its cells cannot be edited
                        // until it is restored.
                        case OnlineType.Delete:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_delete;
                            foreach (DataGridViewCell dgc in myDGV_MobileCrownList.Rows[e.RowIndex].Cells)
                            {
                                dgc.Style = new DataGridViewCellStyle() { ForeColor = Color.Gray };
                            }
                            myDGV_MobileCrownList.Rows[e.RowIndex].ReadOnly = true;
                            break;
                        // Any numeric Tag outside the four known states shows the error icon.
                        default:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_error;
                            break;
                    }
                    e.FormattingApplied = true;
                    break;
                case "C_LocalState":
                    if (string.IsNullOrEmpty(e.Value.ToString()) || !rex.IsMatch(e.Value.ToString()))
                    {
                        e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                        break;
                    }

                    ErrorCode errorCode = (ErrorCode)MyTools.MyToInt32(e.Value);
                    DataGridViewCell aDataGridViewCell = myDGV_MobileCrownList[e.ColumnIndex, e.RowIndex];
                    // The tooltip explains the row's local error code. With any code other than
                    // ATRE_NoError, the whole row's text turns LightCoral.
                    aDataGridViewCell.ToolTipText = ErrorCodeMessage.GetMessage((ErrorCode)MyTools.MyToInt32(aDataGridViewCell.Value));
                    switch (errorCode)
                    {
                        case ErrorCode.ATRE_NoError:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                            myDGV_MobileCrownList.Rows[e.RowIndex].DefaultCellStyle.ForeColor = SystemColors.WindowText;
                            break;
                        default:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_error;
                            myDGV_MobileCrownList.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.LightCoral;
                            break;
                    }
                    break;
                case "C_Status":
                    if (e.Value.Equals(string.Empty))
                        return;

                    e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(e.Value);
                    break;
                case "C_ShadowStatus":
                    if (e.Value.Equals(string.Empty))
                        return;

                    // Splits the "status_shadowTag" value built in CellValueNeeded. The first part
                    // becomes the status text. A second part equal to Delete strikes the cell's
                    // font through; any other value keeps it regular.
                    string[] shadowStatus = e.Value.ToString().Split('_');
                    if (shadowStatus.Length > 0)
                    {
                        if (string.IsNullOrEmpty(shadowStatus[0]))
                            return;

                        e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(shadowStatus[0]);
                    }
                    if (shadowStatus.Length > 1)
                    {
                        if (string.IsNullOrEmpty(shadowStatus[1]))
                            return;

                        OnlineType OnlineType = (OnlineType)int.Parse(shadowStatus[1]);
                        myDGV_MobileCrownList["C_ShadowStatus", e.RowIndex].Style = new DataGridViewCellStyle
                        {
                            Font = (OnlineType == OnlineType.Delete ? MyFont.Strike : MyFont.Regular)
                        };
                    }

                    e.FormattingApplied = true;
                    break;
                case "C_Pause":
                    // Values that already equal one of the pause display strings are left alone.
                    // Everything else is read as a boolean and converted to the pause text.
                    if (e.Value.ToString() == AppSetting.SuperCrownideaPauseTrueString || e.Value.ToString() == AppSetting.SuperCrownideaPauseFalseString)
                    {

                    }
                    else
                    {
                        e.Value = CrownListValue.PauseStr(MyConvert.ToBool(e.Value));
                        e.FormattingApplied = true;
                    }
                    break;
            }
        }
        #endregion

        #region 绑定(开篇紧扣/皇冠创意)列描述
        /// <summary>
        /// 绑定(开篇紧扣/皇冠创意)列
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myDGV_MobileCrownList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Builds the hover tooltip of a list column from the four subchains at ranks 1N to 4N,
            // where N is the column number. Each subchain with a name adds one "name url" line, in
            // rank order. Each hover queries BCrownList for the row's subchains.
            if (e.RowIndex < 0)
                return;

            if (e.RowIndex > BCrownList.extraIdeaIndexList.Count - 1)
            {
                return;
            }

            string extraideauuid = BCrownList.extraIdeaIndexList[e.RowIndex];

            List<CrownListSubchainRank> subchainranks = new List<CrownListSubchainRank>();

            switch (myDGV_MobileCrownList.Columns[e.ColumnIndex].Name)
            {
                case "C_Col1":
                    subchainranks.Add(CrownListSubchainRank.ubchain_11);
                    subchainranks.Add(CrownListSubchainRank.ubchain_21);
                    subchainranks.Add(CrownListSubchainRank.ubchain_31);
                    subchainranks.Add(CrownListSubchainRank.ubchain_41);
                    break;
                case "C_Col2":
                    subchainranks.Add(CrownListSubchainRank.ubchain_12);
                    subchainranks.Add(CrownListSubchainRank.ubchain_22);
                    subchainranks.Add(CrownListSubchainRank.ubchain_32);
                    subchainranks.Add(CrownListSubchainRank.ubchain_42);
                    break;
                case "C_Col3":
                    subchainranks.Add(CrownListSubchainRank.ubchain_13);
                    subchainranks.Add(CrownListSubchainRank.ubchain_23);
                    subchainranks.Add(CrownListSubchainRank.ubchain_33);
                    subchainranks.Add(CrownListSubchainRank.ubchain_43);
                    break;
                case "C_Col4":
                    subchainranks.Add(CrownListSubchainRank.ubchain_14);
                    subchainranks.Add(CrownListSubchainRank.ubchain_24);
                    subchainranks.Add(CrownListSubchainRank.ubchain_34);
                    subchainranks.Add(CrownListSubchainRank.ubchain_44);
                    break;
            };

            // Columns other than the four list columns get no tooltip.
            if (subchainranks.Count <= 0)
            {
                return;
            }

            List<MCrownList> mCrownLists = BCrownList.GetSubchainsByUuids(aDbkey, new List<string>() { extraideauuid });
            if (mCrownLists == null || mCrownLists.Count <= 0)
            {
                return;
            }

            if (mCrownLists[0].SubchainList == null)
            {
                return;
            }

            var subchainsSort = from r in mCrownLists[0].SubchainList
                                where subchainranks.Contains(r.Rank)
                                select r;

            List<MCrownListSubchain> subchains = subchainsSort.ToList();

            subchains.Sort((x, y) => { return x.Rank.CompareTo(y.Rank); });

            if (subchains == null || subchains.Count <= 0)
            {
                return;
            }

            string toolTipText = string.Empty;

            foreach (MCrownListSubchain subchain in subchains)
            {
                if (!string.IsNullOrEmpty(subchain.Name))
                {
                    toolTipText += subchain.Name + " " + subchain.Url + "\r\n";
                }
            }

            // Only the four list columns reach this point. Their cells are text-and-image cells,
            // which is where the tooltip is set.
            var contentText = myDGV_MobileCrownList[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
            contentText.ToolTipText = toolTipText;
        }

        #endregion

        #region 列编辑处理
        /// <summary>
        /// 打开列编辑窗口编辑选中的皇冠列表(列表第一至第四列)
        /// </summary>
        private void ModifyRow(CrownListPageType pageType)
        {
            // Loads the selected items and opens the column editor for one list column. Accepted
            // results go through UpdateCrownList with the group uuids of the edited items.
            List<MCrownList> crownLists = BCrownList.GetExtraideaByIDs(aDbkey, this.selectedUuids);
            if (crownLists == null || crownLists.Count == 0)
            {
                return;
            }

            MyMobileCrownListColumnEdit crownListColumnEditmodel = new MyMobileCrownListColumnEdit(pageType, crownLists);
            if (crownListColumnEditmodel.ShowDialog() == DialogResult.OK)
            {
                this.UpdateCrownList(crownListColumnEditmodel.EditResults,
                    crownListColumnEditmodel.EditResults.Select(r => r.Groupuuid).ToList());
            }
        }
        #endregion

        #region 单击单元格处理

        /// <summary>
        ///  单击单元格中的图标时的处理
        /// </summary>
        private void myDGV_MobileCrownList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Acts only when the click lands on a cell's icon. The icon rectangle is built from
            // ImageLocation and the image size, and compared with the mouse position in the grid's
            // client coordinates.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            var contentText = myDGV_MobileCrownList[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
            //皇冠创意/开篇紧扣类型按钮编辑
            if (contentText != null && contentText.Image != null)
            {
                MyTipDialog td = null;
                Point eg = contentText.ImageLocation;
                Rectangle jgRe = new Rectangle(eg, contentText.Image.Size);
                Point clientPoint = myDGV_MobileCrownList.PointToClient(System.Windows.Forms.Control.MousePosition);
                if (jgRe.Contains(clientPoint))
                {
                    string aExtraideauuid = BCrownList.extraIdeaIndexList[e.RowIndex];
                    switch (myDGV_MobileCrownList.Columns[e.ColumnIndex].Name)
                    {
                        // The four list columns behave the same way. A row must be in the cache
                        // and must not be tagged Delete before its column editor opens.
                        case "C_Col1":
                            if (!BCrownList.bindingDataKey.ContainsKey(aExtraideauuid))
                            {
                                break;
                            }

                            DataRow aDataRow = BCrownList.bindingDataKey[aExtraideauuid];
                            OnlineType aOnlineType = (OnlineType)MyConvert.ToShort(aDataRow["Tag"]);
                            if (aOnlineType == OnlineType.Delete)
                            {
                                break;
                            }

                            ModifyRow(CrownListPageType.IdeaCol1);

                            break;
                        case "C_Col2":
                            if (!BCrownList.bindingDataKey.ContainsKey(aExtraideauuid))
                            {
                                break;
                            }

                            DataRow aDataRow_Col2 = BCrownList.bindingDataKey[aExtraideauuid];
                            OnlineType aOnlineType_Col2 = (OnlineType)MyConvert.ToShort(aDataRow_Col2["Tag"]);
                            if (aOnlineType_Col2 == OnlineType.Delete)
                            {
                                break;
                            }

                            ModifyRow(CrownListPageType.IdeaCol2);

                            break;
                        case "C_Col3":
                            if (!BCrownList.bindingDataKey.ContainsKey(aExtraideauuid))
                            {
                                break;
                            }

                            DataRow aDataRow_Col3 = BCrownList.bindingDataKey[aExtraideauuid];
                            OnlineType aOnlineType_Col3 = (OnlineType)MyConvert.ToShort(aDataRow_Col3["Tag"]);
                            if (aOnlineType_Col3 == OnlineType.Delete)
                            {
                                break;
                            }

                            ModifyRow(CrownListPageType.IdeaCol3);

                            break;
                        case "C_Col4":
                            if (!BCrownList.bindingDataKey.ContainsKey(aExtraideauuid))
                            {
                                break;
                            }

                            DataRow aDataRow_Col4 = BCrownList.bindingDataKey[aExtraideauuid];
                            OnlineType aOnlineType_Col4 = (OnlineType)MyConvert.ToShort(aDataRow_Col4["Tag"]);
                            if (aOnlineType_Col4 == OnlineType.Delete)
                            {
                                break;
                            }

                            ModifyRow(CrownListPageType.IdeaCol4);

                            break;
                        // Opens a preview of the row's shadow idea.
                        case "C_ShadowStatus":
                            new MyMobileCrownListPreview(BCrownList.GetCrownListShadowByUuid(aDbkey, aExtraideauuid)).ShowDialog();
                            break;
                        case "C_Status":
                            // The reason is read from the cached row, which CellValueNeeded has
                            // loaded for any visible row.
                            td = new MyTipDialog("审核未通过", BCrownList.bindingDataKey[aExtraideauuid]["AuditFailedReason"].ToString());
                            td.Show(System.Windows.Forms.Control.MousePosition);
                            break;
                    }
                }
            }
            else
            {
                var contentComboBox = myDGV_MobileCrownList[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
                if (contentComboBox != null)
                {
                    Point ctb = contentComboBox.ImageLocation;
                    Rectangle ctbRe = new Rectangle(ctb, contentComboBox.Image.Size);
                    Point clientPoint = myDGV_MobileCrownList.PointToClient(System.Windows.Forms.Control.MousePosition);
                    if (ctbRe.Contains(clientPoint))
                    {
                        string aExtraideauuid = BCrownList.extraIdeaIndexList[e.RowIndex];
                        switch (myDGV_MobileCrownList.Columns[e.ColumnIndex].Name)
                        {
                            // Makes the pause cell current and starts editing it. That raises
                            // EditingControlShowing, which fills the drop-down editor.
                            case "C_Pause":
                                myDGV_MobileCrownList.CurrentCell = contentComboBox;
                                myDGV_MobileCrownList.BeginEdit(true);
                                break;
                        }

                    }
                }
            }
        }
        #endregion

        #region 表格选定项改变前处理
        /// <summary>
        /// 当更改选定的行时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myDGV_MobileCrownList_SelectionChanged(object sender, EventArgs e)
        {
            // The list is emptied here and refilled by SetTableEditAreaAfterSelectChange.
            if (selectedUuids == null)
            {
                selectedUuids = new List<string>();
            }
            selectedUuids.Clear();

            // Example: 3 of 40 rows selected shows "3/40".
            lbCount.Text =
                this.myDGV_MobileCrownList.Rows.GetRowCount(DataGridViewElementStates.Selected) +
                "/" +
                BCrownList.extraIdeaIndexList.Count;

            // MultiSelected is set by a shift-click in CellMouseDown. A range selection then runs
            // the comparisons behind a progress dialog. The flag is cleared afterwards, so the
            // next plain click runs inline.
            if (MultiSelected)
            {
                this.iShowStateProgress = new ShowStateProgress("数据选取/计算各异中...",
                    () =>
                    {
                        SetTableEditAreaAfterSelectChange();
                        UpdateButtonState();
                    });
                this.iShowStateProgress.ShowDialog();
            }
            else
            {
                SetTableEditAreaAfterSelectChange();
                UpdateButtonState();
            }
            MultiSelected = false;
        }

        /// <summary>
        /// Recomputes the toolbar from the selection. Delete is enabled when any selected item is
        /// Unchanged, Add or Update. Restore is enabled when any is Add, Update or Delete. Shadow
        /// delete needs delete enabled and at least one shadow. Preview needs exactly one selected
        /// item. It also refills the error list and the header filter marks.
        /// </summary>
        public void UpdateButtonState()
        {
            MyLog.Windows.Print.Debug("Begin IsButtonState");
            bool aDel = false;
            bool aHaveShadow = false;
            bool aRecover = false;

            bool aCommited = MyApplication.EditModel.IsEmpty;

            foreach (DataGridViewColumn column in myDGV_MobileCrownList.Columns)
            {
                MyDataGridViewAutoFilterColumnHeaderCell cell = column.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;

                if (cell != null)
                {
                    cell.Filtered = BCrownList.CurrentFilters.ContainsKey(column.Name);
                }
            }

            List<OnlineType> selectOnlineTypes = new List<OnlineType>();

            this.myErrorMessagecs_content.ListMessageClear();

            // Every distinct local error code among the selected items, other than ATRE_NoError,
            // is listed in the error panel.
            HashSet<int> aErrorCodes = BCrownList.isHaveOtherLocalState(aDbkey, this.selectedUuids);
            foreach (int aErrorCode in aErrorCodes)
            {
                if (aErrorCode != (int)ErrorCode.ATRE_NoError)
                {
                    this.myErrorMessagecs_content.ErrorMessageAdd((ErrorCode)aErrorCode);
                }
            }

            if (BCrownList.isHaveTag(aDbkey, OnlineType.Unchanged, this.selectedUuids))
            {
                selectOnlineTypes.Add(OnlineType.Unchanged);
            }
            if (BCrownList.isHaveTag(aDbkey, OnlineType.Add, this.selectedUuids))
            {
                selectOnlineTypes.Add(OnlineType.Add);
            }

            if (BCrownList.isHaveTag(aDbkey, OnlineType.Update, this.selectedUuids))
            {
                selectOnlineTypes.Add(OnlineType.Update);
            }
            if (BCrownList.isHaveTag(aDbkey, OnlineType.Delete, this.selectedUuids))
            {
                selectOnlineTypes.Add(OnlineType.Delete);
            }

            if (!aHaveShadow)
            {
                // Shadows are looked up by ExtraideaId, not by uuid. The ids are read from the
                // selected items first.
                var extraideauuids = BCrownList.GetExtraideaByIDs(aDbkey, this.selectedUuids).Select(i => i.ExtraideaId.ToString()).ToArray();
                if (BCrownList.isHaveShadow(aDbkey, extraideauuids))
                {
                    aHaveShadow = true;
                }
            }

            // Example: one Unchanged item and one Delete item together enable both delete and
            // restore.
            foreach (var aOnlineType in selectOnlineTypes)
            {
                switch (aOnlineType)
                {
                    case OnlineType.Unchanged:
                        aDel = true;
                        break;
                    case OnlineType.Add:
                    case OnlineType.Update:
                        aDel = true;
                        aRecover = true;
                        break;
                    case OnlineType.Delete:
                        aRecover = true;
                        break;
                }
            }

            // The control changes are posted with BeginInvoke, because this method is also called
            // from progress-dialog workers.
            this.BeginInvoke(new MyDelegate(() =>
            {
                this.button_delete.Enabled = aDel;
                this.btShadowDelete.Enabled = (aDel && aHaveShadow);
                this.button_restore.Enabled = aRecover;
                this.btn_preview.Enabled = (this.selectedUuids.Count == 1);
                myErrorMessagecs_content.RefreshErrorMessage();
            }));

            MyLog.Windows.Print.Debug("End IsButtonState");
        }

        /// <summary>
        /// Recomputes whether any mobile crown item under this account has a local error, and sets
        /// the error mark on the MobileCrownList tab.
        /// </summary>
        public void UpdateTabErrorInfo()
        {
            if (BUser.CurrentUser != null)
            {
                this.aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
            }

            if (this.aDbkey == null)
            {
                return;
            }

            MyApplication.C_TabBar.BeginInvoke(new MyDelegate(() =>
            {
                MyApplication.C_TabBar.UpdateTabError(TabItem.MobileCrownList, BCrownList.isHaveOtherLocalState(this.aDbkey, ErrorCode.ATRE_NoError, DeviceType.Mobile));
            }));
        }
        #endregion

        #region 工具栏处理
        /// <summary>
        /// Saves edited items. Each item is revalidated against the account's domains and its tag
        /// is recomputed before the save. The save and the group refresh then run behind a progress
        /// dialog.
        /// </summary>
        private void UpdateCrownList(List<MCrownList> crownLists, List<string> groupuuids)
        {
            if (crownLists == null || crownLists.Count == 0)
            {
                return;
            }

            foreach (MCrownList crownList in crownLists)
            {
                // LocalState is reset before SetRowCol, and Validate then sets the final value, so
                // no earlier error carries over.
                crownList.LocalState = ErrorCode.ATRE_NoError;
                crownList.SetRowCol();

                crownList.LocalState = CrownListValue.Validate(crownList, BAccount.CurrentAccount.domains);
                CrownListValue.GetTag(crownList);
            }

            this.iShowStateProgress = new ShowStateProgress("数据更新中...",
                            () =>
                            {
                                BCrownList.Update(aDbkey, crownLists, null);
                                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, groupuuids);
                                this.Invoke(new MyControlDelegate.DisplayHandler(() =>
                                {
                                    // Drops the cached rows of the selected uuids so that
                                    // CellValueNeeded reloads them on the repaint that follows.
                                    lock (BCrownList.bindingDataKey)
                                    {
                                        foreach (string aExtraideauuid in selectedUuids)
                                        {
                                            BCrownList.bindingDataKey.Remove(aExtraideauuid);
                                        }
                                    }
                                    myDGV_MobileCrownList.Refresh();
                                }), null);
                            });
            this.iShowStateProgress.ShowDialog();

            // After the dialog returns, the toolbar, the tab error mark and the edit area are
            // refreshed from the saved data.
            this.UpdateButtonState();
            this.UpdateTabErrorInfo();
            this.SetTableEditAreaAfterSelectChange();
        }

        /// <summary>
        /// Applies one pause value to every selected item. PauseTag compares the new value with the
        /// backup. Example: backup true, set to false, gives Modified; setting it back to true
        /// gives Unchanged. Distinct group uuids are collected for the group refresh.
        /// </summary>
        private void UpdatePause(bool pause)
        {
            var mCrownListExtraideaIndexs = BCrownList.GetListPauseByIndex(aDbkey, selectedUuids.ToArray(), pause);

            List<MCrownList> aCrownLists = new List<MCrownList>();

            HashSet<string> groupuuids = new HashSet<string>();

            foreach (MCrownList crownList in mCrownListExtraideaIndexs)
            {
                crownList.Pause = pause;

                crownList.PauseTag = (crownList.Pause != crownList.PauseBackup ? ColumnState.Modified : ColumnState.Unchanged);

                crownList.LocalState = CrownListValue.Validate(crownList, BAccount.CurrentAccount.domains);

                CrownListValue.GetTag(crownList);

                aCrownLists.Add(crownList);
                if (!groupuuids.Contains(crownList.Groupuuid))
                {
                    groupuuids.Add(crownList.Groupuuid);
                }
            }

            UpdateCrownList(aCrownLists, groupuuids.ToList());
        }

        /// <summary>
        /// Double-clicking a row reads its uuid from the hidden C_ID column and expands that item's
        /// plan and group in the account tree. This only happens when the row is in the cache.
        /// </summary>
        private void myDGV_MobileCrownList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            // C_ID is filled through CellValueNeeded from Extraideauuid, like every other column.
            string extraideauuid = this.myDGV_MobileCrownList["C_ID", e.RowIndex].Value.ToString();

            if (BCrownList.bindingDataKey.ContainsKey(extraideauuid))
            {
                MCrownList temp = BCrownList.GetExtraideaByID(aDbkey, extraideauuid);
                if (temp != null)
                {
                    MyApplication.C_Account.ExpandPlan(BAccount.CurrentAccount.Accountuuid, temp.Planuuid, temp.Groupuuid);
                }
            }
        }

        /// <summary>
        /// 恢复显示
        /// </summary>
        private void recoverDispalyAfterEdit()
        {
            // Clears the dirty flag of the current cell so the edit is not pushed again.
            if (this.myDGV_MobileCrownList.IsCurrentCellDirty)
            {
                this.myDGV_MobileCrownList.NotifyCurrentCellDirty(false);
            }

            // With a single selection, the current cell is cleared to end editing. The row is
            // reselected, the grid repainted, and the current cell restored, so the edited values
            // are drawn again.
            if (selectedUuids.Count == 1) //当选择的记录为１时
            {
                //解缓｜当切换到其他行中进行编辑时可以自动重绘当前编辑过的内容
                int currentIndex = this.myDGV_MobileCrownList.CurrentCell.RowIndex;

                var currentCell = this.myDGV_MobileCrownList.CurrentCell;
                this.myDGV_MobileCrownList.CurrentCell = null;

                this.myDGV_MobileCrownList.Rows[currentIndex].Selected = true;
                this.myDGV_MobileCrownList.Refresh();
                this.myDGV_MobileCrownList.CurrentCell = currentCell;
            }
        }

        private void myDGV_MobileCrownList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicking another cell while a cell is in edit mode restores the display first.
            if (this.myDGV_MobileCrownList.IsCurrentCellInEditMode)
            {
                if (e.ColumnIndex != this.myDGV_MobileCrownList.CurrentCell.ColumnIndex
                    || e.RowIndex != this.myDGV_MobileCrownList.CurrentCell.RowIndex)
                {
                    recoverDispalyAfterEdit();
                }
            }

            // A right click records the row and refreshes the toolbar state.
            if (e.Button == MouseButtons.Right)
            {
                rightClickRowIndex = e.RowIndex;
                UpdateButtonState();
            }

            //shift 连续模式
            if (e.Button == MouseButtons.Left && ((ModifierKeys & Keys.Shift) == Keys.Shift))
            {
                MultiSelected = true;
            }
        }
        #endregion

        #region 表格列头点击事件

        /// <summary>
        /// Clicking a new column sorts it descending first. Clicking the same column again flips
        /// the direction. Example: Status gives DESC, Status again gives ASC, then Pause gives
        /// DESC. The reload timer is then fired with the new sort.
        /// </summary>
        private void myDGV_MobileCrownList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.lastOrderColumnName != this.myDGV_MobileCrownList.Columns[e.ColumnIndex].DataPropertyName)
            {
                this.tempOrder = Order.DESC;
            }
            else
            {
                this.tempOrder = this.tempOrder.Equals(Order.DESC) ? Order.ASC : Order.DESC;
            }

            // The column is tracked by DataPropertyName, so that field is what the next click
            // compares against.
            this.lastOrderColumnName = this.myDGV_MobileCrownList.Columns[e.ColumnIndex].DataPropertyName;

            // sqlSorts can be null here when no load has created it, so it is created when
            // missing; RunWorkerAsync recreates it after Loading has cleared it.
            if (this.sqlSorts == null)
            {
                this.sqlSorts = new List<SqlSort>();
            }
            this.sqlSorts.Clear();
            switch (this.myDGV_MobileCrownList.Columns[e.ColumnIndex].DataPropertyName)
            {
                case "Status":
                    this.sqlSorts.Add(new SqlSort { ColumnName = ColumnName.ECrownList.Status.ToString(), Order = tempOrder });
                    break;
                case "Pause":
                    this.sqlSorts.Add(new SqlSort { ColumnName = ColumnName.ECrownList.Pause.ToString(), Order = tempOrder });
                    break;
                // Only Status and Pause sort by their own field. Every other column, including the
                // four list columns, sorts by CreateTime and then ExtraideaId in the chosen
                // direction.
                default:
                    this.sqlSorts.Add(new SqlSort { ColumnName = ColumnName.ECrownList.CreateTime.ToString(), Order = tempOrder });
                    this.sqlSorts.Add(new SqlSort { ColumnName = ColumnName.ECrownList.ExtraideaId.ToString(), Order = tempOrder });
                    break;
            }

            this.runWorkerAsyncTimer.Change(0, -1);
        }
        #endregion

        #region 关于表格模板列的其他处理

        /// <summary>
        /// Fills the grid's pause editor. Its items are copied from cbPause on every edit, and its
        /// Tag holds the column index. The commit handler is attached only on the first edit. The
        /// grid reuses the editing control, so the handler stays attached for later edits.
        /// </summary>
        private void myDGV_MobileCrownList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            // The editor's items are copied from cbPause on every edit. iEventCombox is only ever
            // set to false in this class, so SelectionChangeCommitted is attached on the first
            // edit only; the grid reuses the editing control, so the handler stays attached for
            // later edits.
            if (e.Control.GetType() == typeof(DataGridViewMyImageDropDownEditingControl))
            {
                ComboBox cb = (ComboBox)e.Control;
                cb.Items.Clear();
                object[] items = new object[cbPause.Items.Count];
                cbPause.Items.CopyTo(items, 0);
                cb.Items.AddRange(items);
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                cb.Tag = dgv.CurrentCell.ColumnIndex;
                if (iEventCombox)
                {
                    cb.SelectionChangeCommitted += cbPause_SelectionChangeCommitted;
                    iEventCombox = false;
                    iEventTextBox = true;
                }
            }
            switch (dgv.Columns[dgv.CurrentCell.ColumnIndex].DataPropertyName)
            {
                // The editor opens showing the cell's current text.
                case "Pause":
                    ComboBox comboBox = (ComboBox)e.Control;
                    comboBox.Text = dgv.CurrentCell.Value.ToString();
                    break;
            }
        }

        /// <summary>
        /// True until the first pause edit attaches the commit handler.
        /// </summary>
        private bool iEventCombox = true;
        /// <summary>
        /// Set to true after the first pause edit and not read in this class.
        /// </summary>
        private bool iEventTextBox = true;

        /// <summary>
        /// Handles choices in the edit-area pause combo. Picking the "&lt;各异&gt;" placeholder does
        /// nothing. Picking a real value removes the placeholder, then applies the value to every
        /// selected item.
        /// </summary>
        private void cbPause_SelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox cbo = (ComboBox)sender;
            MyItem myItem = (MyItem)cbo.SelectedItem;

            if (cbo.Name == "cbPause")
            {
                if (myItem == null || myItem.Text == this.iDifferent)
                {
                    return;
                }
                else if (cbo.Items.Count > 2)
                {
                    for (int i = 0; i < cbo.Items.Count; i++)
                    {
                        MyItem cboItem = cbo.Items[i] as MyItem;
                        if (cboItem.Text == this.iDifferent)
                        {
                            cbo.Items.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            if (myItem == null)
                return;

            UpdatePause((bool)myItem.Value);

            recoverDispalyAfterEdit();
        }

        /// <summary>
        /// Handles committed choices in both the edit-area combo and the grid's pause editor. The
        /// placeholder item is ignored. For the grid editor, the chosen value is applied directly
        /// through UpdatePause.
        /// </summary>
        private void cbPause_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cbo = (ComboBox)sender;
            MyItem myItem = (MyItem)cbo.SelectedItem;
            if (myItem != null && myItem.Text == this.iDifferent)
            {
                return;
            }
            if (cbo.Name == "cbPause")
            {
                if (myItem.Text == this.iDifferent)
                {
                    return;
                }
                else if (cbo.Items.Count > 2)
                {
                    for (int i = 0; i < cbo.Items.Count; i++)
                    {
                        MyItem cboItem = cbo.Items[i] as MyItem;
                        if (cboItem.Text == this.iDifferent)
                        {
                            cbo.Items.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            if (myItem == null)
                return;

            UpdatePause((bool)myItem.Value);

            recoverDispalyAfterEdit();
        }

        /// <summary>
        /// Same flow as ModifyRow, but started from the edit area's per-column buttons.
        /// </summary>
        private void ModifyColumn(CrownListPageType pageType)
        {
            List<MCrownList> crownLists = BCrownList.GetExtraideaByIDs(aDbkey, this.selectedUuids);
            if (crownLists == null || crownLists.Count == 0)
            {
                return;
            }

            MyMobileCrownListColumnEdit crownListColumnEditmodel = new MyMobileCrownListColumnEdit(pageType, crownLists);

            if (crownListColumnEditmodel.ShowDialog() == DialogResult.OK)
            {
                this.UpdateCrownList(crownListColumnEditmodel.EditResults,
                    crownListColumnEditmodel.EditResults.Select(r => r.Groupuuid).ToList());

            }
        }

        /// <summary>
        /// The button name's last character selects the column. Example: btCol3 gives 3, which is
        /// cast directly to CrownListPageType.
        /// </summary>
        private void btColumnEdit_Click(object sender, EventArgs e)
        {
            MyButton btn = sender as MyButton;
            if (btn != null && !string.IsNullOrEmpty(btn.Name))
            {
                ModifyColumn((CrownListPageType)int.Parse(btn.Name[btn.Name.Length - 1].ToString()));
            }
        }
        #endregion

        #region 删除皇冠列表,皇冠列表影子创意

        /// <summary>
        /// 删除皇冠列表
        /// </summary>
        public void CrownListDelete()
        {
            // Asks for confirmation, then runs DeleteCrown behind a progress dialog. If items were
            // removed outright, the list is reloaded; otherwise only the rows changed, and the
            // grid, toolbar and tab error mark are refreshed.
            MyMessageDialog m_Delete = new MyMessageDialog(AppErrors.MyMobileCrownList_DeleteMobileCrownList_Title,
                AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);

            if (DialogResult.OK != m_Delete.ShowDialog())
            {
                return;
            }

            this.iShowStateProgress = new ShowStateProgress("移动皇冠列表删除中...", DeleteCrown);
            this.iShowStateProgress.ShowDialog();

            if (this.IsDeleteLoading)
            {
                this.Loading();
            }
            else
            {
                this.myDGV_MobileCrownList.Refresh();
                this.UpdateButtonState();
                this.UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// 删除选中的皇冠列表:本地新增的直接删除,其余标记为删除
        /// </summary>
        private void DeleteCrown()
        {
            // Items never uploaded (Undefined or Add) are removed from the table. Unchanged and
            // Update items are marked Delete and their cache entries dropped. Delete items are
            // skipped. Example: one Add and one Update item: the Add one is removed and the Update
            // one turns gray.
            List<MCrownList> aCrownLists = new List<MCrownList>();

            List<string> aExtraideauuids = new List<string>();

            IList<MCrownList> mCrownLists = BCrownList.GetExtraideaByIDs(aDbkey, this.selectedUuids);

            HashSet<string> grpUuids = new HashSet<string>();

            foreach (MCrownList crownList in mCrownLists)
            {
                grpUuids.Add(crownList.Groupuuid);
            }

            List<string> groupuuids = new List<string>();

            foreach (MCrownList crownList in mCrownLists)
            {
                switch (crownList.Tag)
                {
                    case OnlineType.Undefined:
                    case OnlineType.Add:
                        aExtraideauuids.Add(crownList.Extraideauuid);
                        groupuuids.Add(crownList.Groupuuid);
                        this.IsDeleteLoading = true;
                        break;
                    case OnlineType.Unchanged:
                    case OnlineType.Update:
                        aCrownLists.Add(crownList);
                        crownList.Tag = OnlineType.Delete;

                        lock (BCrownList.bindingDataKey)
                        {
                            BCrownList.bindingDataKey.Remove(crownList.Extraideauuid);
                        }

                        this.IsDeleteLoading = false;
                        break;
                }
            }

            // Any item removed outright forces a full reload, whatever order the loop visited the
            // items in.
            if (aExtraideauuids.Count > 0)
            {
                this.IsDeleteLoading = true;
            }

            BCrownList.DeleteById(aDbkey, aExtraideauuids.ToArray());

            BCrownList.UpdateStateByIDs(aDbkey, aCrownLists, OnlineType.Delete);

            // Revalidates only the groups of items that were removed outright.
            BCrownList.DataValidation(aDbkey, groupuuids.ToArray());

            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BUser.CurrentUser.Useruuid, new List<string>(grpUuids));
        }

        /// <summary>
        /// 删除影子创意
        /// </summary>
        public void CrownListShadowDelete()
        {
            // Marks the shadows of the selected items as Delete and their parents as Update, and
            // saves both in one update behind a progress dialog. The grid is then repainted.
            MyMessageDialog m_Delete = new MyMessageDialog(AppErrors.DeleteIdeaShadow_Title,
                AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);

            if (DialogResult.OK != m_Delete.ShowDialog())
            {
                return;
            }

            this.iShowStateProgress = new ShowStateProgress("影子创意删除中...",
                () =>
                {
                    var crownLists = BCrownList.GetExtraideaByIDs(aDbkey, this.selectedUuids);
                    // Shadows are keyed by the parent's ExtraideaId as a string. Parents are
                    // matched by the same key.
                    var shadows = BCrownList.GetShadowExtraideaByExtraideaIds(aDbkey, crownLists.Select(i => i.ExtraideaId.ToString()).ToArray(), null);
                    HashSet<string> groupUuids = new HashSet<string>();
                    foreach (var shadow in shadows)
                    {
                        groupUuids.Add(shadow.Value.Groupuuid);
                    }
                    foreach (var shadow in shadows)
                    {
                        shadow.Value.Tag = OnlineType.Delete;
                        lock (BCrownList.bindingDataKey)
                        {
                            BCrownList.bindingDataKey.Remove(shadow.Value.Extraideauuid);
                        }
                        this.IsDeleteLoading = false;
                    }
                    crownLists.ForEach(crownList =>
                    {
                        if (shadows.Keys.ToList().Contains(crownList.ExtraideaId.ToString()))
                        {
                            crownList.Tag = OnlineType.Update;
                        }
                    });

                    crownLists.AddRange(shadows.Values.ToList());

                    BCrownList.Update(aDbkey, crownLists.ToList(), null);
                    MyApplication.C_Account.NodesGroupUpdate(aDbkey, BUser.CurrentUser.Useruuid, new List<string>(groupUuids));
                    // Refreshing the edit area touches controls, so it is marshalled with Invoke.
                    this.Invoke(new MyDelegate(() =>
                    {
                        this.SetCrownListControlInfo();
                    }));
                    this.UpdateButtonState();
                    this.UpdateTabErrorInfo();
                });
            this.iShowStateProgress.ShowDialog();
            if (this.IsDeleteLoading)
            {
                Loading();
            }
            else
            {
                this.myDGV_MobileCrownList.Refresh();
            }
        }

        /// <summary>
        /// 删除按钮处理
        /// </summary>
        internal void button_delete_Click(object sender, EventArgs e)
        {
            this.CrownListDelete();
        }

        /// <summary>
        /// 删除影子创意
        /// </summary>
        internal void btShadowDelete_Click(object sender, EventArgs e)
        {
            this.CrownListShadowDelete();
        }
        #endregion

        #region 还原皇冠列表

        /// <summary>
        /// 还原皇冠列表
        /// </summary>
        public void CrownLisstRestore()
        {
            // Asks for confirmation, then restores the selected items. The sort is switched to Tag
            // ascending for the next reload. Selections above MaxCountShowMessage run behind a
            // progress dialog.
            MyMessageDialog m_Recover = new MyMessageDialog(AppErrors.System_Title_Ask,
               string.Format(AppErrors.MyMain_IsResotreAPGKI_Content, AppErrors.System_MobileCrownList_Content),
                DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK != m_Recover.ShowDialog())
            {
                return;
            }

            if (this.selectedUuids == null ||
                this.selectedUuids.Count == 0)
            {
                return;
            }

            string[] uuids = this.selectedUuids.ToArray();

            if (this.sqlSorts == null)
            {
                this.sqlSorts = new List<SqlSort>();
            }
            this.sqlSorts.Clear();
            this.sqlSorts.Add(new SqlSort { ColumnName = ColumnName.ECrownList.Tag.ToString(), Order = Order.ASC });

            if (uuids.Length > MaxCountShowMessage)
            {
                this.iShowStateProgress = new ShowStateProgress("移动皇冠列表还原中...", () => { CrownListRestore(uuids); });
                this.iShowStateProgress.ShowDialog();
            }
            else
            {
                CrownListRestore(uuids);
            }

            if (this.IsRecovLoading)
            {
                this.Loading();
            }
            else
            {
                this.UpdateButtonState();
                this.UpdateTabErrorInfo();
                this.myDGV_MobileCrownList.Refresh();
                this.SetCrownListControlInfo();
            }
        }

        /// <summary>
        /// Re-reads the selection after data changed. It fills the edit area, or blanks and
        /// disables it when nothing is selected, then updates the count label, toolbar and tab
        /// error mark.
        /// </summary>
        private void SetCrownListControlInfo()
        {
            this.selectedUuids = getExtraideauuids();
            if (this.selectedUuids != null && this.selectedUuids.Count > 0)
            {
                SetTableEditAreaAfterSelectChange();
            }
            else
            {
                this.ShowNullInfo(string.Empty);
                this.panel_edit.Enabled = false;
            }

            if (BCrownList.extraIdeaIndexList != null)
            {
                this.lbCount.Text =
                    this.myDGV_MobileCrownList.Rows.GetRowCount(DataGridViewElementStates.Selected) +
                    "/" +
                    BCrownList.extraIdeaIndexList.Count;
            }

            UpdateButtonState();
            UpdateTabErrorInfo();
        }

        /// <summary>
        /// Update and Delete items get their pause value and every subchain name and URL back from
        /// the backups. Their tags are reset to Unchanged, they are revalidated and saved, and
        /// their cache entries are dropped. Add and Undefined items are removed from the table.
        /// Unchanged items are left alone. All items restored in one call share the same
        /// UpdateTime.
        /// </summary>
        private void CrownListRestore(string[] uuids)
        {
            var mCrownLists = BCrownList.GetListRestoreByIndex(aDbkey, uuids);

            List<MCrownList> aCrownLists = new List<MCrownList>();

            List<string> aExtraideauuids = new List<string>();

            DateTime aUpdateTime = DateTime.Now;

            HashSet<string> grpUuids = new HashSet<string>();

            foreach (MCrownList crownList in mCrownLists)
            {
                grpUuids.Add(crownList.Groupuuid);
            }



            List<string> groupuuids = new List<string>();

            foreach (MCrownList crownList in mCrownLists)
            {
                OnlineType aOnlineType = crownList.Tag;
                switch ((int)aOnlineType)
                {
                    case (int)OnlineType.Update:
                    case (int)OnlineType.Delete:
                        crownList.Pause = crownList.PauseBackup;
                        crownList.PauseTag = ColumnState.Unchanged;

                        if (crownList.SubchainList != null && crownList.SubchainList.Count > 0)
                        {
                            foreach (MCrownListSubchain subchain in crownList.SubchainList)
                            {
                                subchain.Name = subchain.NameBackup;
                                subchain.NameTag = ColumnState.Unchanged;
                                subchain.Url = subchain.UrlBackup;
                                subchain.UrlTag = ColumnState.Unchanged;
                            }
                        }
                        crownList.Tag = OnlineType.Unchanged;

                        crownList.UpdateTime = aUpdateTime;
                        crownList.SetRowCol();

                        crownList.LocalState = CrownListValue.Validate(crownList, BAccount.CurrentAccount.domains);
                        aCrownLists.Add(crownList);

                        lock (BCrownList.bindingDataKey)
                        {
                            BCrownList.bindingDataKey.Remove(crownList.Extraideauuid);
                        }

                        this.IsRecovLoading = false;

                        break;
                    case (int)OnlineType.Add:
                    case (int)OnlineType.Undefined:
                        aExtraideauuids.Add(crownList.Extraideauuid);
                        groupuuids.Add(crownList.Groupuuid);
                        this.IsRecovLoading = true;
                        break;
                }
            }

            if (aExtraideauuids.Count > 0)
            {
                this.IsRecovLoading = true;
            }

            if (uuids.Length > 0)
            {
                // Shadows of the restored items are reset to Unchanged and saved with them.
                var aCrownListShadows = BCrownList.GetShadowExtraideaByIDs(aDbkey, aCrownLists.ToList().Select(r => r.ExtraideaId).ToList());
                if (aCrownListShadows != null && aCrownListShadows.Count > 0)
                {
                    foreach (MCrownList shadowCrownList in aCrownListShadows)
                    {
                        shadowCrownList.Tag = OnlineType.Unchanged;
                    }
                }

                //影子创意
                aCrownLists.AddRange(aCrownListShadows);
            }

            // Group revalidation only runs for the groups of items that were removed.
            BCrownList.DeleteById(aDbkey, aExtraideauuids.ToArray());

            BCrownList.Update(aDbkey, aCrownLists, null);

            BCrownList.DataValidation(aDbkey, groupuuids.ToArray());
            // The group refresh is posted to the UI thread, because this method can run inside a
            // progress worker.
            this.BeginInvoke(new MyDelegate(() =>
                {
                    MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(grpUuids));
                }));
        }

        /// <summary>
        /// 行还原按钮处理
        /// </summary>
        internal void button_restore_Click(object sender, EventArgs e)
        {
            this.CrownLisstRestore();
        }
        #endregion

        #region 高级编辑器事件处理
        /// <summary>
        /// 预览按钮
        /// </summary>
        private void btn_preview_Click(object sender, EventArgs e)
        {
            // The preview only opens when exactly one item is selected.
            if (selectedUuids != null && selectedUuids.Count == 1)
            {
                MCrownList currentCrownList = BCrownList.GetExtraideaByID(aDbkey, selectedUuids[0]);
                MyMobileCrownListPreview crownListPrevirew = new MyMobileCrownListPreview(currentCrownList);
                crownListPrevirew.ShowDialog(this);
            }
        }

        /// <summary>皇冠列表文字替换模板</summary>
        private static MTextReplace crownListTextReplace = new MTextReplace(AdvancedEditMaterialType.SuperCrown);
        /// <summary>
        /// 文字替换
        /// </summary>
        public void SeniorEditorReplace()
        {
            if (this.selectedUuids == null || this.selectedUuids.Count == 0)
            {
                MyMessageDialog mb = new MyMessageDialog(AppErrors.System_Title_Pompt, "对不起,没有可替换的内容", DialogType.MESSAGE, MessageBoxButtons.OK);
                mb.Show(this);
                return;
            }

            MyTextReplace textReplace = new MyTextReplace(selectedUuids, crownListTextReplace);

            // When the dialog made copies, new rows exist, so the list is reloaded. Otherwise a
            // repaint and a toolbar refresh are enough.
            if (textReplace.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                if (textReplace.IsCopy)
                {
                    Loading();
                }
                else
                {
                    this.Refresh();
                    UpdateButtonState();
                }
                UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// 文字替换
        /// </summary>
        internal void button_Replace_Click(object sender, EventArgs e)
        {
            SeniorEditorReplace();
        }

        /// <summary>皇冠列表前后缀添加模板</summary>
        private static MAddFix crownListAddFix = new MAddFix(AdvancedEditMaterialType.SuperCrown);
        /// <summary>
        /// 前后缀添加
        /// </summary>
        public void SeniorEditorPreSuffix()
        {
            if (selectedUuids == null ||
                selectedUuids.Count == 0)
            {
                return;
            }

            MyPreSuffix pressFix = new MyPreSuffix(selectedUuids, crownListAddFix);

            if (pressFix.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                if (pressFix.IsCopy)
                {
                    Loading();
                }
                else
                {
                    this.Refresh();
                    UpdateButtonState();
                }
                UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// 前后缀添加
        /// </summary>
        internal void btn_PreSuf_Click(object sender, EventArgs e)
        {
            SeniorEditorPreSuffix();
        }

        /// <summary>皇冠列表高级网址模板</summary>
        private static MAdvanceUrl crownListAdvanceUrl = new MAdvanceUrl(AdvancedEditMaterialType.SuperCrown);
        /// <summary>
        /// 高级网址
        /// </summary>
        public void SeniorEditorUrl()
        {
            if (selectedUuids == null ||
                selectedUuids.Count == 0)
            {
                return;
            }

            MyAdvancedUrl advancedUrl = new MyAdvancedUrl(selectedUuids, crownListAdvanceUrl);

            // After URL changes, the edit area, tab error mark and toolbar are refreshed. The grid
            // is not repainted here.
            if (advancedUrl.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                SetTableEditAreaAfterSelectChange();
                UpdateTabErrorInfo();
                UpdateButtonState();
            }
        }

        /// <summary>
        /// 高级网址
        /// </summary>
        internal void btn_Url_Click(object sender, EventArgs e)
        {
            SeniorEditorUrl();
        }
        #endregion

        #region 数据过滤
        /// <summary>
        /// Opens the filter popup for a header. The database field is the column name without "C_"
        /// (C_Col1 gives Col1), and C_PlanName uses CpcPlanName instead. Status, Pause and
        /// ShadowStatus get fixed choices that map display text to stored values. Columns without a
        /// case get no popup.
        /// </summary>
        private void myDGV_MobileCrownLists_FilterClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            MyDataGridViewAutoFilterColumnHeaderCell headerCell = (this.myDGV_MobileCrownList.Columns[e.ColumnIndex].HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell);
            curHeaderCell = headerCell;
            if (headerCell != null)
            {
                FilterPopupForm filter = null;
                string title = this.myDGV_MobileCrownList.Columns[e.ColumnIndex].HeaderText + ":";
                FilterMultiSelectType filterMultiSelectType = new FilterMultiSelectType();
                filterMultiSelectType.ColName = this.myDGV_MobileCrownList.Columns[e.ColumnIndex].Name;
                filterMultiSelectType.DBField = filterMultiSelectType.ColName.Replace("C_", "");

                switch (this.myDGV_MobileCrownList.Columns[e.ColumnIndex].Name)
                {
                    case "C_Col1":
                    case "C_Col2":
                    case "C_Col3":
                    case "C_Col4":
                    case "C_GroupName":
                        filter = new FilterNameTextPopupForm(EMAdvanceSearchType.SuperCrown, title, filterMultiSelectType);
                        break;
                    case "C_PlanName":
                        filterMultiSelectType.DBField = "CpcPlanName";
                        filter = new FilterNameTextPopupForm(EMAdvanceSearchType.SuperCrown, title, filterMultiSelectType);
                        break;
                    case "C_Status":
                        Dictionary<string, string> statusDictionary = new Dictionary<string, string>();
                        statusDictionary.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.WaitingForReview), (int)StatusAll.WaitingForReview + "");
                        statusDictionary.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ExamineFailed), (int)StatusAll.ExamineFailed + "");
                        statusDictionary.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Qualified), (int)StatusAll.Qualified + "");
                        // "本地新增" filters on status 0.
                        statusDictionary.Add("本地新增", "0");
                        filterMultiSelectType.FieldMappings = statusDictionary;

                        // The reverse map, from stored value to display text, is built only once
                        // per column.
                        if (!this.filterDisplayValueMaps.ContainsKey(filterMultiSelectType.ColName))
                        {
                            Dictionary<string, string> displayValueMap = new Dictionary<string, string>();
                            displayValueMap.Add((int)StatusAll.WaitingForReview + "", RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.WaitingForReview));
                            displayValueMap.Add((int)StatusAll.ExamineFailed + "", RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ExamineFailed));
                            displayValueMap.Add((int)StatusAll.Qualified + "", RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Qualified));
                            displayValueMap.Add("0", "本地新增");
                            this.filterDisplayValueMaps.Add(filterMultiSelectType.ColName, displayValueMap);
                        }
                        filter = new FilterMultiSelectPopupForm(EMAdvanceSearchType.SuperCrown, title, filterMultiSelectType, true);
                        break;

                    case "C_Pause":
                        Dictionary<string, string> pauseDictionary = new Dictionary<string, string>();
                        pauseDictionary.Add(AppSetting.IdeaPauseFalseString, "0");
                        pauseDictionary.Add(AppSetting.IdeaPauseTrueString, "1");
                        filterMultiSelectType.FieldMappings = pauseDictionary;

                        if (!this.filterDisplayValueMaps.ContainsKey(filterMultiSelectType.ColName))
                        {
                            Dictionary<string, string> displayValueMap = new Dictionary<string, string>();
                            displayValueMap.Add("0", AppSetting.IdeaPauseFalseString);
                            displayValueMap.Add("1", AppSetting.IdeaPauseTrueString);
                            this.filterDisplayValueMaps.Add(filterMultiSelectType.ColName, displayValueMap);
                        }
                        filter = new FilterSingleSelectPopupForm(EMAdvanceSearchType.SuperCrown, title, filterMultiSelectType, true);
                        break;
                    case "C_ShadowStatus":
                        Dictionary<string, string> shadowStatusDictionary = new Dictionary<string, string>();
                        // "(无)" maps to NULL, which selects items with no shadow status.
                        shadowStatusDictionary.Add("(无)", "NULL");
                        shadowStatusDictionary.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.WaitingForReview), (int)StatusAll.WaitingForReview + "");
                        shadowStatusDictionary.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ExamineFailed), (int)StatusAll.ExamineFailed + "");
                        shadowStatusDictionary.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Qualified), (int)StatusAll.Qualified + "");
                        filterMultiSelectType.FieldMappings = shadowStatusDictionary;

                        if (!this.filterDisplayValueMaps.ContainsKey(filterMultiSelectType.ColName))
                        {
                            Dictionary<string, string> displayValueMap = new Dictionary<string, string>();
                            displayValueMap.Add((int)StatusAll.WaitingForReview + "", RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.WaitingForReview));
                            displayValueMap.Add((int)StatusAll.ExamineFailed + "", RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ExamineFailed));
                            displayValueMap.Add((int)StatusAll.Qualified + "", RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Qualified));
                            displayValueMap.Add("NULL", "(无)");
                            this.filterDisplayValueMaps.Add(filterMultiSelectType.ColName, displayValueMap);
                        }
                        filter = new FilterMultiSelectPopupForm(EMAdvanceSearchType.SuperCrown, title, filterMultiSelectType, true);
                        break;
                    default:
                        break;
                }

                if (filter != null)
                {
                    // Each opened popup gets a new SetFilter subscription.
                    filter.SetFilterEvent += new FilterPopupForm.SetFilterDelegateHander(SetFilter);
                    headerCell.ShowFilterPopupWindow(filter);
                }
            }
        }

        /// <summary>
        /// Adds the popup's filters, refreshes the tabs, and marks the header as filtered only when
        /// one of those filters is still in CurrentFilters. The six-filter limit in
        /// SetSearchTabListFilters can remove it. The list is then reloaded.
        /// </summary>
        private void SetFilter(FilterEventArgs fe)
        {
            BCrownList.AddFilters(fe.ExcuteFilter);
            if (this.curHeaderCell != null)
            {
                bool isFilter = false;

                this.SetSearchTabListFilters(BCrownList.CurrentFilters);
                this.UpdateSearchAndFilterTabs();
                foreach (KeyValuePair<string, BaseFilter> filter in fe.ExcuteFilter)
                {
                    if (BCrownList.CurrentFilters.ContainsKey(filter.Key))
                    {
                        isFilter = true;
                        break;
                    }
                }
                this.curHeaderCell.Filtered = isFilter;
            }
            runWorkerAsyncTimer.Change(0, -1);
        }
        #endregion

        /// <summary>
        /// Search tab control, exposed so other code can reach the tabs that Loading and the
        /// filters update.
        /// </summary>
        public TabSearchListControl SearchControl
        {
            get
            {
                return this.tabSearchListControl1;
            }
        }

    }
}
