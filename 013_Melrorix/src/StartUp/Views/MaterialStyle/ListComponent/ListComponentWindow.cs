/*
 * Shows a virtual-mode grid of list-style ideas whose row order lives in
 * BCrownList.extraIdeaIndexList and whose row data is cached in BCrownList.bindingDataKey, and
 * edits the rows the user selects. Loading, a header click or a filter change arms
 * runWorkerAsyncTimer; its callback waits for the grid handle, has the presenter rebuild the index
 * on the UI thread under tableLoadingLock, and sets RowCount, after which CellValueNeeded fetches
 * rows on demand and fills the cache on a miss. Selection changes fill selectedUuids, which the
 * pause, column edit, bind, delete, restore, preview and senior-edit paths all read. After a write
 * these paths drop the touched uuids from the cache so the grid re-reads them, then refresh the
 * buttons, the error tab and the edit panel.
 */
using Melrorix.Windows.MyControl.CrownList;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.SaveSetting;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.MyControl;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Views.Editor;
using Melrorix.StartUp.Views.MaterialStyle.ListComponent.Add;
using Melrorix.Windows;
using Melrorix.Windows.MyControl.Filter;
using Melrorix.Present.MyPresenter;
using Melrorix.Present.ViewInterface;
using Melrorix.Framework;
using Caliburn.Micro;
using ErrorCodeMessage = RENNOTIA.Bll.ModelService.ErrorCodeMessage;

namespace Melrorix.StartUp.Views.MaterialStyle.ListComponent
{
    public partial class ListComponentWindow : UserControl, IMobileCrownListListView, IMyMobileCrownList
    {
        #region 属性

        /// <summary>
        /// RefreshEditorUI runs the edit-area and button refresh inside a progress dialog only when
        /// more rows than this are selected; 6000 selected rows get the dialog, 5000 do not.
        /// </summary>
        private const int SHOW_PROGRESS_ROW_COUNT = 5000;
        /// <summary>
        /// Selected row count taken in SelectionChanged. MouseUp and select-all refresh the editor
        /// area only when it is above 1, because a single selection is already refreshed inside
        /// SelectionChanged.
        /// </summary>
        private int _rowSelectedCount = 0;

        /// <summary>
        /// The same value is also the polling interval in milliseconds in RunWorkerAsync, the error
        /// panel height set in Load, and the restore size above which CrownListRestore runs under a
        /// progress dialog.
        /// </summary>
        private const int MaxCountShowMessage = 100; //每次显示出编辑框的显示数量

        /// <summary>
        /// Database key from BAccount.GetDBKey, set in Loading and UpdateTabErrorInfo and passed to
        /// every BCrownList call; it stays null until Loading runs with a logged-in user.
        /// </summary>
        private DBKey aDbkey;
        /// <summary>
        /// Sort order handed to the presenter. Null makes RunWorkerAsync fall back to rowid
        /// descending; Loading resets it to null, while header clicks and restore replace its
        /// content.
        /// </summary>
        private List<SqlSort> sqlSorts;
        /// <summary>
        /// Replaced with a new presenter on every Loading, bound to the aDbkey of that moment.
        /// </summary>
        private MobileCrownListPresenter _crownListPresenter;
        private bool MultiSelected;
        private MyMessageDialog m_Warning;
        /// <summary>
        /// One-shot timer: Change(0, Infinite) runs RunWorkerAsync once at once on a pool thread,
        /// and every reload path in this class arms it that way instead of calling the loader
        /// directly.
        /// </summary>
        private System.Threading.Timer runWorkerAsyncTimer;
        /// <summary>
        /// Progress dialog that wraps the list reload in RunWorkerAsync.
        /// </summary>
        private ShowValueProgress iShowValueProgress;
        /// <summary>
        /// Progress dialog reused by the long-running edit, delete, restore and selection-refresh
        /// paths; each use replaces the previous instance.
        /// </summary>
        private ShowStateProgress iShowStateProgress;
        /// <summary>
        /// Current sort direction; ColumnHeaderMouseClick resets it to ASC for a new column and
        /// flips it for a repeat click on the same column.
        /// </summary>
        private Order tempOrder;

        /// <summary>
        ///     查看策略使用
        /// </summary>
        public DataTable CrownListDataSource { get; set; }

        /// <summary>
        /// Not filled or read anywhere in this class; any value comes from outside code.
        /// </summary>
        public List<MCrownList> CrownListToList { get; set; }
        public List<string> Extraideauuids { get; set; }
        /// <summary>
        /// Wraps the crownList field declared further down, which starts as an empty MCrownList.
        /// </summary>
        public MCrownList CrownList
        {
            get { return crownList; }
            set { crownList = value; }
        }

        /// <summary>
        /// Static, so every instance of this control locks the same object, which serializes the
        /// presenter's rebuild of the shared BCrownList index.
        /// </summary>
        private static object tableLoadingLock = "MyMobileCrownList.tableLoadingLock";
        /// <summary>
        /// Text replace settings for the CrownIdea material type; being static, they are shared by
        /// every instance and kept between dialogs opened from SeniorEditorReplace.
        /// </summary>
        private static MTextReplace crownListTextReplace = new MTextReplace(AdvancedEditMaterialType.CrownIdea);
        /// <summary>
        /// Prefix and suffix settings handed to MyPreSuffix; shared across instances in the same
        /// way as the replace settings.
        /// </summary>
        private static MAddFix crownListAddFix = new MAddFix(AdvancedEditMaterialType.CrownIdea);
        /// <summary>
        /// Advanced URL settings handed to MyAdvancedUrl; shared across instances in the same way.
        /// </summary>
        private static MAdvanceUrl crownListAdvanceUrl = new MAdvanceUrl(AdvancedEditMaterialType.CrownIdea);
        /// <summary>
        /// Uuids of the selected rows in grid order; null until the first selection change or
        /// SetTableEditAreaAfterSelectChange, after which most edit paths read it without further
        /// checks.
        /// </summary>
        private List<string> selectedUuids = null;

        /// <summary>
        /// 是否已经删除
        /// </summary>
        private bool IsDeleteLoading = false;

        /// <summary>
        /// 是否已经还原
        /// </summary>
        private bool IsRecovLoading = false;

        #endregion

        #region 构造函数

        /// <summary>
        /// Scales the font before InitializeComponent so the designer layout, which uses
        /// AutoScaleMode.Font, is measured with the scaled font.
        /// </summary>
        public ListComponentWindow()
        {
            Font = DPIScaling.GetSiteFont(Font);
            InitializeComponent();

            // Created idle; nothing is loaded until Loading or another reload path arms the timer.
            runWorkerAsyncTimer = new System.Threading.Timer(this.RunWorkerAsync);
            runWorkerAsyncTimer.Change(Timeout.Infinite, Timeout.Infinite);
           
        }

        /// <summary>
        /// Timer callback on a pool thread that reloads the row index. It waits for the grid handle
        /// because Invoke needs one, then runs the query inside a progress dialog.
        /// </summary>
        private void RunWorkerAsync(object o)
        {
            // Polls every 100 ms; a timer fired before the control is shown simply waits here
            // instead of failing in Invoke.
            while (!this.myDGV_ListComponent.IsHandleCreated)
            {
                Thread.Sleep(MaxCountShowMessage);
            }
            // Default order when nothing chose one: newest rowid first.
            if (sqlSorts == null)
            {
                sqlSorts = new List<SqlSort>();
                sqlSorts.Add(new SqlSort() { ColumnName = "rowid", Order = Order.DESC });
            }
            this.iShowValueProgress = new ShowValueProgress("加载列表", new ShowValueProgress.CallBackEvent(() =>
            {
                // Marshals onto the grid's UI thread, so the presenter, the shared BCrownList
                // lists and the grid are touched only there.
                this.myDGV_ListComponent.Invoke(new MyDelegate(() =>
                        {
                            // Keeps two reloads from rebuilding the shared index at the same time.
                            lock (tableLoadingLock)
                            {
                                try
                                {
                                    System.Data.SQLite.SQLiteParameter[] parameters;
                                    // The where clause and its SQLite parameters come from the
                                    // global advanced search for the mobile list under aDbkey; the
                                    // presenter applies them with sqlSorts.
                                    _crownListPresenter.BindingDataIndex(MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.移动列表, aDbkey, out parameters), sqlSorts, parameters);
                                    //显示查询IDEA数量
                                    this.SetDisplayDataCount();
                                }
                                catch (Exception e)
                                {
                                    // An exception is logged and not rethrown, so
                                    // SetDisplayDataCount is skipped and the grid keeps its
                                    // earlier row count.
                                    IoC.Get<ILogService>().Error("初始化列表发生异常:", e);
                                }
                            }
                        }));
            }));
            // Modal dialog owned by the main form, shown from the timer thread.
            iShowValueProgress.ShowDialog(MyApplication.C_MainFormOwner);
        }

        /// <summary>
        /// Set to the row under a right click in CellMouseDown; -1 until the first right click.
        /// </summary>
        private int rightClickRowIndex = -1; //鼠标点击右键时所在行下标

        /// <summary>
        /// 字段中文名对应DataGridView中控件名称
        /// </summary>
        private Dictionary<string, string> columnNameTextDic = new Dictionary<string, string>();

        /// <summary>
        /// DataGridView中控件名称对应字段中文名称
        /// </summary>
        private Dictionary<string, string> columnTextNametDic = new Dictionary<string, string>();

        /// <summary>
        /// Hidden in Load so no zoomed preview shows before it is needed.
        /// </summary>
        private ImageToolTip HoverZoom = new ImageToolTip();

        /// <summary>
        /// When the global search condition is one of these, Loading shows the all-materials
        /// caption in the tab bar instead of the condition text.
        /// </summary>
        private List<string> _crownListsNoSearchConditionList = new List<string>()
        {
            "搜索无效",
            "计算机搜索无效",
            "移动搜索无效",
            "重复的关键词",
            "不包含通配符的创意",
            "关键词或创意为空的推广组"
        };


        /// <summary>
        /// Marker shown in labels, the bind button and the pause combo when selected rows disagree;
        /// the pause combos add and remove an item with this exact text.
        /// </summary>
        private string iDifferent="<各异>";
        /// <summary>
        /// Keyed by column name; filled once per column the first time its filter popup opens, with
        /// the reverse of the popup's field mappings.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> filterDisplayValueMaps
                  = new Dictionary<string, Dictionary<string, string>>();//存储筛选栏中选中数据的时候，其所展示的tip与返回的值之间的关系
        #endregion

        #region 帮组方法

        /// <summary>
        /// Turns the grid's header filter buttons on or off.
        /// </summary>
        private void SetFilterEnabled(bool enabled)
        {
            this.myDGV_ListComponent.SetFilter(enabled);
        }

        #endregion

        #region 控件事件

        /// <summary>
        /// One-time setup when the control loads: filter buttons, pause choices, context menu,
        /// error panel sizing, column name maps and the tab bar close handler.
        /// </summary>
        private void MyMobileCrownList_Load(object sender, EventArgs e)
        {
            SetFilterEnabled(true);

            // The unpaused item goes first and the paused second; EditingControlShowing copies
            // these items into the grid's pause dropdown, and CbPauseBeginInvoke relies on a count
            // of two meaning no marker item.
            this.cbPause.Items.Add(new MyItem { Value = false, Text = CommonMethod.GetPauseValue(false) });
            this.cbPause.Items.Add(new MyItem { Value = true, Text = CommonMethod.GetPauseValue(true) });

            Common.InitContextMenuStrip(this.myDGV_ListComponent, this.contextMenuStrip1);
            // The error list sizes itself against panel_info, with 100 as the height it uses.
            this.myErrorMessagecs_content.ParentControl = this.panel_info;
            this.myErrorMessagecs_content.ParentControlHeight = MaxCountShowMessage;
            this.m_Warning = new MyMessageDialog(Melrorix.Language.AppErrors.System_Title_Warning, DialogType.QUESTION);
            // Copying cells always includes header text.
            this.myDGV_ListComponent.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            
            //预览时鼠标靠近小图进行弹出大图
            HoverZoom.Hide();

            //加载列的类型对应关系
            if (columnNameTextDic.Count <= 0)
            {
                // Builds both column maps once; image columns with empty header text are left out,
                // so they never appear as filter captions.
                foreach (DataGridViewColumn tempColumn in this.myDGV_ListComponent.Columns)
                {
                    if (!string.IsNullOrEmpty(tempColumn.Name) && !string.IsNullOrEmpty(tempColumn.HeaderText))
                    {
                        // The name-to-text map supplies captions in SetSearchTabListFilters; the
                        // text-to-name map lets a tab caption closed in the tab bar be turned back
                        // into a filter key.
                        if (!columnNameTextDic.ContainsKey(tempColumn.Name))
                            columnNameTextDic.Add(tempColumn.Name, tempColumn.HeaderText);
                        if (!columnNameTextDic.ContainsKey(tempColumn.HeaderText))
                            columnTextNametDic.Add(tempColumn.HeaderText, tempColumn.Name);
                    }
                }
            } 

            // Subscribed here in Load, so the handler is active only after the control has loaded.
            this.tabSearchListControl1.CloseLabel += tabSearchListControl1_CloseLabel;
        }

        /// <summary>
        /// Handles a close on the search and filter bar: closing all clears every filter, closing
        /// one removes just that column's filter; either way the list is reloaded.
        /// </summary>
        private void tabSearchListControl1_CloseLabel(object sender, SearchListCloseEventArgs e)
        {
            if (e.IsAllClose) //关闭全部
            {
                // Clears the shared filter dictionary, so the next query runs unfiltered.
                BCrownList.CurrentFilters.Clear();//是否全部删除所有过滤条件
                this.ClearUi();
            }
            else//点击筛选栏中一个控件的关闭
            {
                // The label name is the column header text; only captions found in the map remove
                // a filter.
                if (this.columnTextNametDic.ContainsKey(e.LabelName.ToString()))
                {
                    BCrownList.CurrentFilters.Remove(this.columnTextNametDic[e.LabelName.ToString()]);//不包含单个此类搜索条件

                    this.SetSearchTabListFilters(BCrownList.CurrentFilters);
                    this.UpdateSearchAndFilterTabs();
                }
                // Re-syncs each header's filter icon with the filters that remain.
                foreach (DataGridViewColumn tempColumn in this.myDGV_ListComponent.Columns)
                {
                    MyDataGridViewAutoFilterColumnHeaderCell autoFilterHeaderCell = tempColumn.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                    if (autoFilterHeaderCell != null)
                        autoFilterHeaderCell.Filtered = (BCrownList.CurrentFilters.ContainsKey(tempColumn.Name));//改变属性，刷新Filtered的属性值
                }
            }
            // Reload with the changed filter set.
            this.runWorkerAsyncTimer.Change(0, Timeout.Infinite);//定时器里面每次都是重新刷新列表内容
        }

        //清楚搜索筛选栏的各个控件
        public void ClearUi()
        {
            // Clears the search tab controls only; BCrownList.CurrentFilters is left as it is.
            this.tabSearchListControl1.ClearUi();
        }

        public void UpdateSearchAndFilterTabs()
        {
            // BeginInvoke makes this callable from any thread; the tab update runs later on the UI
            // thread.
            this.tabSearchListControl1.BeginInvoke(new MyDelegate(delegate
            {
                this.tabSearchListControl1.UpdateSearchTabControls();
            }));

        }
        /// <summary>
        /// Entry point for a full reload: clears the edit area, rebinds the presenter and filters,
        /// resets the sort and arms the timer.
        /// </summary>
        public void Loading()
        {
            // Blanks the edit panel and disables it until SetDisplayDataCount finds rows.
            this.ShowNullInfo(string.Empty);
            this.panel_edit.Enabled = false;

            // With no logged-in user the grid is emptied and no query runs.
            if (BUser.CurrentUser == null)
            {
                this.myDGV_ListComponent.Rows.Clear();
                this.myDGV_ListComponent.DataSource = null;
                return;
            }

            // Fresh key each load, then a fresh presenter built with this view and that key.
            this.aDbkey = BAccount.GetDBKey();
            this._crownListPresenter = null;
            AttachPresenter(new MobileCrownListPresenter(this, aDbkey));

            // Shows the stored filters in the tab bar; more than six are trimmed here.
            this.SetSearchTabListFilters(BCrownList.CurrentFilters);
            // Mirrors the global search condition and text in the tab bar.
            this.tabSearchListControl1.SearchCondition = this._crownListsNoSearchConditionList.Contains(MyApplication.C_SearchPromotion.SearchCondition) ? "全部物料" : MyApplication.C_SearchPromotion.SearchCondition;
            this.tabSearchListControl1.SearchText = MyApplication.C_SearchPromotion.SearchText;
            this.UpdateSearchAndFilterTabs();

            // Dropping the sort makes RunWorkerAsync use the default rowid-descending order, so a
            // header-chosen sort lasts only until the next Loading.
            if (sqlSorts != null && sqlSorts.Count > 0)
            {
                sqlSorts = null;
            }
            // Runs RunWorkerAsync once, immediately, on a pool thread.
            this.runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        /// <summary>
        /// Puts the edit area into its no-selection state: status, device and pause texts set to
        /// the given text, and the bind button back to its zero-groups caption.
        /// </summary>
        private void ShowNullInfo(string text)
        {
            MyControlDelegate.Control_Text(lbStatus, text);
            MyControlDelegate.Control_Text(lbDeviceType, text);
            MyControlDelegate.Control_Text(cbPause, text);
            MyControlDelegate.Control_Text(btBind, "0个推广组");
        }

        /// <summary>
        /// Sets the presenter used by RunWorkerAsync.
        /// </summary>
        public void AttachPresenter(MobileCrownListPresenter crownListPresenter)
        {
            this._crownListPresenter = crownListPresenter;
        }

        /// <summary>
        /// 将当前筛选条件显示到搜索筛选栏，超过6个的条件被移除
        /// </summary>
        /// <param name="filters"></param>
        private void SetSearchTabListFilters(Dictionary<string, BaseFilter> filters)
        {
            // Takes the filters in dictionary order: the first six are shown keyed by column
            // caption, and every later one is removed from BCrownList.CurrentFilters after a
            // FilterMoreTip dialog is shown for it. With eight filters, six are shown, the tip
            // appears twice and two filters are dropped from the query. Each filter key must be a
            // column name present in columnNameTextDic, or the indexer throws.
            if (filters.Count <= 0)
            {
                this.tabSearchListControl1.ClearFilters();
                return;
            }
            List<string> overflowKeys = new List<string>();
            Dictionary<string, string> showFilters = new Dictionary<string, string>();
            int index = 0;
            foreach (KeyValuePair<string, BaseFilter> filter in filters)
            {
                string columnText = columnNameTextDic[filter.Key];
                string filterText = filter.Value.FilterShowText;
                // index counts from 0, so the seventh filter onward overflows.
                if (index >= 6)
                {
                    overflowKeys.Add(filter.Key);
                    FilterMoreTip moreTip = new FilterMoreTip();
                    moreTip.ShowDialog();
                }
                else if (!showFilters.ContainsKey(columnText))
                {
                    showFilters.Add(columnText, filterText);
                }
                index++;
            }
            // Removed after the loop because the dictionary cannot change while it is enumerated.
            foreach (string key in overflowKeys)
            {
                if (BCrownList.CurrentFilters.ContainsKey(key))
                {
                    BCrownList.CurrentFilters.Remove(key);
                }
            }
            // Only the six kept filters reach the tab bar.
            this.tabSearchListControl1.UpdateFilters(showFilters);
        }

        /// <summary>
        /// Backing field of the CrownList property.
        /// </summary>
        private MCrownList crownList = new MCrownList(); 
        /// <summary>
        /// Draws a one-pixel border around the grid; width and height minus 1 keep the right and
        /// bottom edges inside the client area.
        /// </summary>
        private void myDGV_Paint(object sender, PaintEventArgs e)
        {
            using (Pen borderPen = new Pen(Color.FromArgb(234, 238, 242)))
            {
                e.Graphics.DrawRectangle(borderPen, 0, 0, myDGV_ListComponent.Width - 1,
                    myDGV_ListComponent.Height - 1);
            }
        }

        /// <summary>
        /// Centers the collapse arrow horizontally: panel width 787 and arrow width 50 give x =
        /// (787 - 50) / 2 = 368.
        /// </summary>
        private void panel_bottom_SizeChanged(object sender, EventArgs e)
        {
            this.bottomCollapsed1.Location = new Point((this.panel_bottom.Width - this.bottomCollapsed1.Width) / 2, this.bottomCollapsed1.Location.Y);
        }

        /// <summary>
        /// Toggles the info panel and flips the arrow to match.
        /// </summary>
        private void button_zoom_Click(object sender, EventArgs e)
        {
            if (this.panel_info.Visible)
            {
                this.panel_info.Visible = false;
                this.bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.Collapsed;
            }
            else
            {
                this.panel_info.Visible = true;
                this.bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.Expanded;
            }
        }

        /// <summary>
        /// Shows or hides only the columns listed in Common.ReportColumns. A menu item is added
        /// only when a hidden column becomes visible, so setting true twice adds no duplicates;
        /// false hides and removes the item every time.
        /// </summary>
        public bool ReportVisible
        {
            set
            {
                foreach (DataGridViewColumn tempColumn in this.myDGV_ListComponent.Columns)
                {
                    if (Common.ReportColumns.Contains(tempColumn.Name))
                    {
                        if (value && !tempColumn.Visible)
                        {
                            tempColumn.Visible = value;
                            Common.AddContextReportItem(tempColumn, this.contextMenuStrip1, this.myDGV_ListComponent);
                        }
                        else if (!value)
                        {
                            tempColumn.Visible = value;
                            Common.RemoveContextReportItem(tempColumn, this.contextMenuStrip1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the column menu right-aligned under the button: x is the button's right edge minus
        /// the menu width, y is the button's bottom edge.
        /// </summary>
        private void myButton1_Click(object sender, EventArgs e)
        {
            this.contextMenuStrip1.Show(this,
                new Point(this.myButton1.Location.X + this.myButton1.Width - this.contextMenuStrip1.Width, this.myButton1.Location.Y + this.myButton1.Height));
        }

        /// <summary>
        /// Saves column settings on every close. An item click cancels the close, so several
        /// columns can be toggled in one opening.
        /// </summary>
        private void contextMenuStrip1_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            Common.SaveDataGridViewSettings(this.myDGV_ListComponent, this.contextMenuStrip1);

            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
                e.Cancel = true;
        }

        /// <summary>
        /// 显示查询IDEA的数据
        /// </summary>
        public void SetDisplayDataCount()
        {
            // Clearing rows and then setting RowCount makes virtual mode ask for every cell again
            // through CellValueNeeded.
            this.myDGV_ListComponent.Rows.Clear();
            this.myDGV_ListComponent.RowCount = BCrownList.extraIdeaIndexList.Count;
            // Shows 1/N when the list has rows and 0/0 when it is empty; 250 rows give 1/250.
            lbCount.Text = (BCrownList.extraIdeaIndexList.Count > 0 ? 1 : 0) + "/" + BCrownList.extraIdeaIndexList.Count;
            // The edit panel is usable only when the list has rows.
            this.panel_edit.Enabled = BCrownList.extraIdeaIndexList != null && BCrownList.extraIdeaIndexList.Count > 0;
        }

        /// <summary>
        /// Maps selected grid rows to uuids by row index into BCrownList.extraIdeaIndexList,
        /// returned in row order; no selection gives an empty list.
        /// </summary>
        public List<string> getExtraideauuids()
        {
            List<string> result = new List<string>();

            int indexs_count = this.myDGV_ListComponent.Rows.GetRowCount(DataGridViewElementStates.Selected);
            // When every row is selected, a copy of the whole index is returned and the walk is
            // skipped.
            if (indexs_count >= BCrownList.extraIdeaIndexList.Count)
            {
                return result = BCrownList.extraIdeaIndexList.ToList();
            }

            int temp_Index = 0;
            // Starts at -1 so the first GetNextRow finds the first selected row. With rows 2 and 5
            // selected: GetNextRow(-1) is 2, k becomes 1 and then 2; GetNextRow(2) is 5;
            // GetNextRow(5) is -1 and the loop stops with two uuids.
            for (int k = -1; k < BCrownList.extraIdeaIndexList.Count; k++)
            {
                // Returns -1 when no selected row follows k.
                temp_Index = this.myDGV_ListComponent.Rows.GetNextRow(k, DataGridViewElementStates.Selected);
                if (temp_Index == -1)
                {
                    break;
                }
                result.Add(BCrownList.extraIdeaIndexList[temp_Index]);
                // Set one before the found row so the loop's k++ makes the next search start right
                // after it.
                k = temp_Index - 1;
            }

            return result;
        }

        /// <summary>
        /// 移动列表列表选择时控制列表中小工具的
        /// </summary>
        public void SetTableEditAreaAfterSelectChange()
        {
            // Re-reads the selection and fills the edit area from it; nothing selected leaves the
            // current texts as they are.
            this.selectedUuids = getExtraideauuids();
            if (selectedUuids == null || selectedUuids.Count == 0)
                return;
            // Defaults used when no selected record is found; tag -1 stands for no OnlineType.
            bool isPauseDifferent = false;
            bool isDeviceDifferent = false;
            string iDeviceType = string.Empty;
            bool Pause = false;
            OnlineType tag = (OnlineType)(-1);
            StatusAll status = StatusAll.Start;
            // Reads pause, tag, status and device from the first cached row; the record loaded
            // just below then overwrites all four.
            foreach (string uuid in selectedUuids)
            {
                if (BCrownList.bindingDataKey.ContainsKey(uuid))
                {
                    DataRow data = BCrownList.bindingDataKey[uuid];
                    if (data != null)
                    {
                        Pause = MyConvert.ToBool(data["Pause"]);
                        tag = (OnlineType)MyConvert.ToShort(data["Tag"]);
                        status = (StatusAll)MyConvert.ToShort(data["Status"]);
                        iDeviceType = data["DeviceType"].ToString();
                        break;
                    }
                }
            }
            // The database record of the first selected uuid supplies the values shown.
            MCrownList mCrownList = BCrownList.GetExtraideaByID(aDbkey,selectedUuids[0]);
            Pause = mCrownList.Pause;
            tag = mCrownList.Tag;
            status = mCrownList.Status;
            iDeviceType = mCrownList.DeviceType.ToString();
            // With several rows, asks the store whether any selected record differs from the first
            // one in Pause, and whether any differs in Status.
            if (selectedUuids.Count > 1)
            {
                isPauseDifferent = BCrownList.isHaveOtherValueForOther(this.aDbkey, ECrownList.Pause.ToString(), MyTools.MyToInt32(Pause).ToString(), selectedUuids);
                isDeviceDifferent = BCrownList.isHaveOtherValueForOther(this.aDbkey, ECrownList.Status.ToString(), MyTools.MyToInt32(status).ToString(), selectedUuids);
            }
            // The status label shows the marker when statuses differ; otherwise it shows the
            // status text, which depends on both tag and status.
            MyControlDelegate.Control_Text(lbStatus, isDeviceDifferent ? iDifferent : CrownListValue.StatusStr(tag, MyTools.MyToInt32(status)));
            // The device label always shows the first record's device type, even for a mixed
            // selection.
            MyControlDelegate.Control_Text(lbDeviceType, CrownListValue.DeviceTypeStr(MyTools.MyToInt32(iDeviceType)));
            MyControlDelegate.Control_Text(this.btBind, selectedUuids.Count > 1 ? iDifferent : mCrownList.GroupCount + "个推广组");
            // BeginInvoke because this may run from a progress dialog callback; binding is
            // editable only for a single selection.
            this.btBind.BeginInvoke(new MyDelegate(delegate
            {
                this.btBind.Enabled = selectedUuids.Count == 1;

            }));
            CbPauseBeginInvoke(isPauseDifferent, Pause);
        }

        /// <summary>
        /// Keeps the panel pause combo in step with the selection on the UI thread: the marker item
        /// is added when values differ and removed when they agree, then the combo text is set.
        /// Value -1 of the marker is an int while the other items hold bools, so both pause
        /// handlers must keep returning on the marker text before casting Value.
        /// </summary>
        private void CbPauseBeginInvoke(bool isPauseDifferent, bool pause)
        {
            this.cbPause.BeginInvoke(new MyDelegate(delegate
            {
                if (isPauseDifferent && this.cbPause.Items.Count < 3)
                {
                    this.cbPause.Items.Add(new MyItem { Value = -1, Text = iDifferent });
                }
                else if (!isPauseDifferent && this.cbPause.Items.Count == 3)
                {
                    for (int k = 0; k < this.cbPause.Items.Count; k++)
                    {
                        if ((this.cbPause.Items[k] as MyItem).Text == iDifferent)
                        {
                            this.cbPause.Items.RemoveAt(k);
                            break;
                        }
                    }
                }

                MyControlDelegate.Control_Text(this.cbPause, isPauseDifferent ? iDifferent : CrownListValue.PauseStr(pause));
            }));
        }

        #endregion

        #region 按钮事件

        /// <summary>
        /// Opens the add dialog modally; nothing is reloaded here when it closes.
        /// </summary>
        public void btAdd_Click(object sender, EventArgs e)
        {
            ListComponentAdds add = new ListComponentAdds();
            add.ShowDialog();
        }

        /// <summary>
        /// Supplies each cell's value in virtual mode from the cached DataRow of the row's uuid,
        /// formatting the four name columns and setting which cells show an action icon.
        /// </summary>
        private void myDGV_MobileCrownList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // A request at or beyond RowCount posts a later visibility change and returns no
            // value; the posted code checks the index again because RowCount may have changed by
            // then.
            if (e.RowIndex >= this.myDGV_ListComponent.RowCount)
            {
                this.myDGV_ListComponent.BeginInvoke(new MyDelegate(delegate
                {
                    if (e.RowIndex < this.myDGV_ListComponent.RowCount)
                        this.myDGV_ListComponent.Rows[e.RowIndex].Visible = e.RowIndex == 0 ? this.myDGV_ListComponent.RowCount > 1 : false;
                }));
                return;
            }

            // During a reload RowCount can be ahead of the index list, so such rows get no value.
            if (e.RowIndex > BCrownList.extraIdeaIndexList.Count - 1)
            {
                return;
            }

            string uuid = BCrownList.extraIdeaIndexList[e.RowIndex];
            DataRow data = null;
            // Cache hit: the row was read before and not invalidated since.
            if (uuid != null && BCrownList.bindingDataKey.ContainsKey(uuid))
            {
                data = BCrownList.bindingDataKey[uuid];
            }
            else
            {
                // Cache miss: reads this one uuid for the mobile device type and stores the result
                // under the uuid, so the other cells of the row hit the cache; a null is stored
                // when nothing is found.
                DataTable Tables = BCrownList.GetTableALL(this.aDbkey, DeviceType.移动, null, new string[] { uuid });
                if (Tables != null && Tables.Rows.Count > 0)
                {
                    data = Tables.Rows[0];
                }
                if (!BCrownList.bindingDataKey.Remove(uuid))
                {
                    BCrownList.bindingDataKey.Add(uuid, data);
                }
                else
                {
                    BCrownList.bindingDataKey[data["Extraideauuid"].ToString()] = data;
                }
            }
            String dataPropertyName = myDGV_ListComponent.Columns[e.ColumnIndex].DataPropertyName;

            if (data != null)
            {
                string pageSubchain1 = string.Empty;
                string pageSubchain2 = string.Empty;
                string pageSubchain3 = string.Empty;
                string pageSubchain4 = string.Empty;
                // Plain columns take the DataRow field with the same name as the column's
                // DataPropertyName.
                if (data.Table.Columns.Contains(dataPropertyName))
                {
                    e.Value = data[dataPropertyName].ToString();
                }
                // Each of the four name columns shows four subchain names, one per line: Col2Name
                // joins Row1Subchain2Name to Row4Subchain2Name, and wrap mode plus the 58-pixel
                // row height show all four lines.
                switch (dataPropertyName)
                {
                    case "Col1Name":
                        pageSubchain1 = data["Row1Subchain1Name"].ToString();
                        pageSubchain2 = data["Row2Subchain1Name"].ToString();
                        pageSubchain3 = data["Row3Subchain1Name"].ToString();
                        pageSubchain4 = data["Row4Subchain1Name"].ToString();
                        e.Value = FomatePageCellValue(pageSubchain1, pageSubchain2, pageSubchain3, pageSubchain4);
                        break;
                    case "Col2Name":
                        pageSubchain1 = data["Row1Subchain2Name"].ToString();
                        pageSubchain2 = data["Row2Subchain2Name"].ToString();
                        pageSubchain3 = data["Row3Subchain2Name"].ToString();
                        pageSubchain4 = data["Row4Subchain2Name"].ToString();
                        e.Value = FomatePageCellValue(pageSubchain1, pageSubchain2, pageSubchain3, pageSubchain4);
                        break;
                    case "Col3Name":
                        pageSubchain1 = data["Row1Subchain3Name"].ToString();
                        pageSubchain2 = data["Row2Subchain3Name"].ToString();
                        pageSubchain3 = data["Row3Subchain3Name"].ToString();
                        pageSubchain4 = data["Row4Subchain3Name"].ToString();
                        e.Value = FomatePageCellValue(pageSubchain1, pageSubchain2, pageSubchain3, pageSubchain4);
                        break;
                    case "Col4Name":
                        pageSubchain1 = data["Row1Subchain4Name"].ToString();
                        pageSubchain2 = data["Row2Subchain4Name"].ToString();
                        pageSubchain3 = data["Row3Subchain4Name"].ToString();
                        pageSubchain4 = data["Row4Subchain4Name"].ToString();
                        e.Value = FomatePageCellValue(pageSubchain1, pageSubchain2, pageSubchain3, pageSubchain4);
                        break;
                    default:
                        if (data.Table.Columns.Contains(dataPropertyName))
                        {
                            e.Value = data[dataPropertyName].ToString();
                        }
                        break;
                }
                // Action icons on text-and-image cells: Status shows one only for SystemPause,
                // ShadowStatus whenever a shadow status exists, and the name and group columns
                // only on the one selected row, where CellMouseClick treats the icon as an edit
                // button.
                MyDataGridViewTextAndImageCell myDataGridViewTextAndImageCell = myDGV_ListComponent[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
                if (myDataGridViewTextAndImageCell != null)
                {
                    switch (dataPropertyName)
                    {
                        case nameof(ECrownList.Status):
                            myDataGridViewTextAndImageCell.ShowImage = MyConvert.ToInt(e.Value) == (int)StatusAll.SystemPause;
                            break;
                        case "ShadowStatus":
                            myDataGridViewTextAndImageCell.ShowImage = e.Value.ToString() != string.Empty;
                            OnlineType tag = (OnlineType)MyConvert.ToInt(data["Tag"]);
                            // Unless the row is tagged Delete, the shadow tag is appended after an
                            // underscore; CellFormatting splits the two parts apart again.
                            if (!String.IsNullOrEmpty(data[dataPropertyName].ToString()) && tag != OnlineType.Delete)
                            {
                                e.Value = data[dataPropertyName].ToString() + "_" + data["ShadowTag"].ToString();
                            }
                            break;
                        case "Col1Name":
                        case "Col2Name":
                        case "Col3Name":
                        case "Col4Name":
                        case "GroupCount":
                            myDataGridViewTextAndImageCell.ShowImage = selectedUuids != null && selectedUuids.Count == 1 && myDataGridViewTextAndImageCell.Selected;
                            break;
                    }
                }
                // The pause dropdown icon follows the same single-selection rule.
                MyDataGridViewImageDropDownCell myDataGridViewImageDropDownCell = myDGV_ListComponent[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
                if (myDataGridViewImageDropDownCell != null)
                {
                    switch (dataPropertyName)
                    {
                        case nameof(ECrownList.Pause):
                            myDataGridViewImageDropDownCell.ShowImage = selectedUuids != null && selectedUuids.Count == 1 && myDataGridViewImageDropDownCell.Selected;
                            break;
                    }
                }

            }
            // The row font is chosen by the row's OnlineType tag and set on every cell fetch.
            if (data != null)
            {
                OnlineType tag = (OnlineType)MyConvert.ToInt(data["Tag"]);
                myDGV_ListComponent.Rows[e.RowIndex].DefaultCellStyle.Font = Common.GetTreeViewFontStyle(tag);
            }
        }

        /// <summary>
        /// Joins the four names with Environment.NewLine and keeps empty ones, so "a", "b", "" and
        /// "d" still give four lines with the third one blank.
        /// </summary>
        private String FomatePageCellValue(String pageSubchain1, String pageSubchain2, String pageSubchain3, String pageSubchain4)
        {
            return string.Empty + pageSubchain1 + Environment.NewLine +
                   pageSubchain2 + Environment.NewLine +
                   pageSubchain3 + Environment.NewLine +
                   pageSubchain4;
        }

        /// <summary>
        /// Turns the raw values supplied by CellValueNeeded into display values and styles for the
        /// tag, local state, status, shadow status, pause and group count columns.
        /// </summary>
        private void myDGV_MobileCrownList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null) return;
            if (myDGV_ListComponent.Rows.Count < e.RowIndex) return;

            switch (myDGV_ListComponent.Columns[e.ColumnIndex].Name)
            {
                // The tag must be all digits or the row gets the no-change icon. None resets each
                // cell's text to black and unlocks the row, Delete greys it and makes it
                // read-only, Add and Modify get their own icons, and any other number gets the
                // error icon.
                case nameof(C_Img):
                    if (string.IsNullOrEmpty(e.Value.ToString()) || !rex.IsMatch(e.Value.ToString()))
                    {
                        e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                        return;
                    }
                    OnlineType tag = (OnlineType)MyTools.MyToInt32(e.Value);
                    switch (tag)
                    {
                        //没有修改的处理
                        case OnlineType.None:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                            //设置行中所有单元格文字的颜色
                            foreach (DataGridViewCell temp in myDGV_ListComponent.Rows[e.RowIndex].Cells)
                            {
                                temp.Style = new DataGridViewCellStyle()
                                {
                                    ForeColor = Color.Black,
                                };
                            }
                            //设置本行可修改
                            if (myDGV_ListComponent.Rows[e.RowIndex].ReadOnly == true)
                            {
                                myDGV_ListComponent.Rows[e.RowIndex].ReadOnly = false;
                            }
                            break;
                        //添加
                        case OnlineType.Add:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_add;
                            break;
                        //修改
                        case OnlineType.Modify:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_update;
                            break;
                        //删除
                        case OnlineType.Delete:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_delete;
                            //设置行中所有单元格文字的颜色
                            foreach (DataGridViewCell temp in myDGV_ListComponent.Rows[e.RowIndex].Cells)
                            {
                                temp.Style = new DataGridViewCellStyle()
                                {
                                    ForeColor = System.Drawing.Color.Gray,
                                };
                            }
                            //设置本行不可修改
                            myDGV_ListComponent.Rows[e.RowIndex].ReadOnly = true;
                            break;
                        //错误的
                        default:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_error;
                            break;
                    }
                    // Tells the grid to use the Image object as the final value.
                    e.FormattingApplied = true;
                    break;
                // The local state must be all digits; 0 gives the no-change icon and normal text,
                // anything else gives the error icon and light coral text. Either way the tooltip
                // is the message for the cell's error code.
                case nameof(C_LocalState):
                    if (string.IsNullOrEmpty(e.Value.ToString()) || !rex.IsMatch(e.Value.ToString()))
                    {
                        e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                        return;
                    }
                    int i = MyTools.MyToInt32(e.Value);
                    DataGridViewCell cell = myDGV_ListComponent[e.ColumnIndex, e.RowIndex];
                    cell.ToolTipText = ErrorCodeMessage.GetMessage(
                        (ErrorCode)
                        MyTools.MyToInt32(cell.Value));
                    if (i == 0)
                    {
                        e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                        myDGV_ListComponent.Rows[e.RowIndex].DefaultCellStyle.ForeColor = SystemColors.WindowText;
                    }
                    else
                    {
                        e.Value = Melrorix.Windows.Properties.Resources.gridview_error;
                        myDGV_ListComponent.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.LightCoral;
                    }
                    break;
                // An empty status is left blank; otherwise the number is shown as status text.
                case nameof(C_Status):
                    if (e.Value.Equals(""))
                    {
                        return;
                    }
                    e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(e.Value);
                    break;
                // Expects values like "1_3" from CellValueNeeded: the part before the underscore
                // becomes the status text, and the part after it must be an integer, read as the
                // OnlineType tag that picks struck-through or regular font. A value without an
                // underscore only gets the status text.
                case nameof(C_ShadowStatus):
                    if (e.Value.Equals(""))
                    {
                        return;
                    }
                    var arr = e.Value.ToString().Split('_');
                    if (arr.Length > 0)
                    {
                        if (string.IsNullOrEmpty(arr[0]))
                        {
                            return;
                        }
                        else
                        {
                            e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(arr[0]);
                        }
                    }
                    if (arr.Length > 1)
                    {
                        if (string.IsNullOrEmpty(arr[1]))
                        {
                            return;
                        }
                        OnlineType Tag = (OnlineType)int.Parse(arr[1]);

                        myDGV_ListComponent[nameof(C_ShadowStatus), e.RowIndex].Style = new DataGridViewCellStyle()
                        {
                            Font = Tag == OnlineType.Delete ? MyFont.Strike : MyFont.Regular
                        };
                    }
                    e.FormattingApplied = true;
                    break;
                // Values that already are one of the pause display strings are left as they are;
                // anything else is read as a bool and turned into pause text.
                case nameof(C_Pause):
                    if (e.Value.ToString() == Melrorix.Language.AppSetting.SuperCrownideaPauseTrueString
                        || e.Value.ToString() == Melrorix.Language.AppSetting.SuperCrownideaPauseFalseString)
                        return;
                    e.Value = CrownListValue.PauseStr(MyConvert.ToBool(e.Value));
                    e.FormattingApplied = true;
                    break;
                // Reads the cell's Value, which in virtual mode is fetched again through
                // CellValueNeeded, and appends the groups caption.
                case nameof(C_GroupCount):
                    e.Value = string.Format("{0}个推广组", myDGV_ListComponent[nameof(C_GroupCount), e.RowIndex].Value);
                    e.FormattingApplied = true;
                    break;
            }
        }

        /// <summary>
        /// Accepts only strings of digits, so non-numeric tag and local-state values are rejected
        /// before they are converted to numbers.
        /// </summary>
        private Regex rex = new Regex("^\\d+$");

        /// <summary>
        /// DataPropertyName of the last sorted column; empty at first, so the first header click
        /// sorts ascending.
        /// </summary>
        private string lastOrderColumnName = string.Empty;

        /// <summary>
        /// Makes sure the pause handler is attached to the grid's combo editing control only once;
        /// the grid reuses that control, so attaching on every edit would run UpdatePause several
        /// times per choice.
        /// </summary>
        private bool iEventCombox = true;

        private bool iEventTextBox = true;

        /// <summary>
        /// Header cell of the last filter popup; SetFilter updates its filtered icon.
        /// </summary>
        private MyDataGridViewAutoFilterColumnHeaderCell curHeaderCell;

        /// <summary>
        /// Builds a tooltip of name and URL lines for the four name columns. Other columns yield no
        /// ranks and return early, and the subchains are read from the database on every mouse
        /// enter.
        /// </summary>
        private void myDGV_MobileCrownList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            // Guards against rows the index no longer covers during a reload.
            if (e.RowIndex > BCrownList.extraIdeaIndexList.Count - 1)
            {
                return;
            }

            string uuid = BCrownList.extraIdeaIndexList[e.RowIndex];
            List<CrownListSubchainRank> subchainranks = new List<CrownListSubchainRank>();
            SetSubchainranks(e, subchainranks);
            if (subchainranks.Count <= 0)
            {
                return;
            }
            List<MCrownList> crownLists = BCrownList.GetSubchainsByUuids(this.aDbkey, new List<string> { uuid });
            // Stops when nothing usable came back.
            if (CheckCrownLists(crownLists)) return;
            List<MCrownListSubchain> subchains = crownLists[0]
                                                    .SubchainList.Select(r => r)
                                                    .Where(r => subchainranks.Contains(r.Rank))
                                                    .ToList();
            // Sorting by rank puts the four rows of the column in order in the tooltip.
            subchains.Sort((x, y) => x.Rank.CompareTo(y.Rank));//名字与网址排序
            if (subchains != null && subchains.Count > 0)
            {
                String toolTipText = string.Empty;
                foreach (MCrownListSubchain temp in subchains)
                {
                    if (!string.IsNullOrEmpty(temp.Name))
                    {
                        // Subchains with an empty name are left out; each line is the name, a
                        // space and the URL.
                        toolTipText += (temp.Name + " " + temp.Url + "\r\n");
                    }
                }
                (myDGV_ListComponent[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell).ToolTipText = toolTipText;

            }
        }

        /// <summary>
        /// True means nothing usable: a null list, an empty list, or a first record without a
        /// subchain list.
        /// </summary>
        private static bool CheckCrownLists(List<MCrownList> crownLists)
        {
            if (crownLists == null) return true;
            if (crownLists.Count <= 0) return true;
            if (crownLists[0].SubchainList == null) return true;
                return false;
        }

        /// <summary>
        /// Fills the four ranks of one column: C_Col3 adds Subchain3Row1 to Subchain3Row4; any
        /// other column leaves the list empty.
        /// </summary>
        private void SetSubchainranks(DataGridViewCellEventArgs e, List<CrownListSubchainRank> subchainranks)
        {
            string columnName = myDGV_ListComponent.Columns[e.ColumnIndex].Name;
            switch (columnName)
            {
                case nameof(C_Col1):
                    subchainranks.Add(CrownListSubchainRank.Subchain1Row1);
                    subchainranks.Add(CrownListSubchainRank.Subchain1Row2);
                    subchainranks.Add(CrownListSubchainRank.Subchain1Row3);
                    subchainranks.Add(CrownListSubchainRank.Subchain1Row4);
                    break;
                case nameof(C_Col2):
                    subchainranks.Add(CrownListSubchainRank.Subchain2Row1);
                    subchainranks.Add(CrownListSubchainRank.Subchain2Row2);
                    subchainranks.Add(CrownListSubchainRank.Subchain2Row3);
                    subchainranks.Add(CrownListSubchainRank.Subchain2Row4);
                    break;
                case nameof(C_Col3):
                    subchainranks.Add(CrownListSubchainRank.Subchain3Row1);
                    subchainranks.Add(CrownListSubchainRank.Subchain3Row2);
                    subchainranks.Add(CrownListSubchainRank.Subchain3Row3);
                    subchainranks.Add(CrownListSubchainRank.Subchain3Row4);
                    break;
                case nameof(C_Col4):
                    subchainranks.Add(CrownListSubchainRank.Subchain4Row1);
                    subchainranks.Add(CrownListSubchainRank.Subchain4Row2);
                    subchainranks.Add(CrownListSubchainRank.Subchain4Row3);
                    subchainranks.Add(CrownListSubchainRank.Subchain4Row4);
                    break;
            }
        }

        /// <summary>
        /// Opens the column editor for the selected records on the given page and saves the results
        /// with the group uuids they belong to; cancel or an empty load changes nothing.
        /// </summary>
        private void ModifyRow(CrownListPageType pageType)
        {
            List<MCrownList> crownLists = BCrownList.GetExtraideaByIDs(this.aDbkey, this.selectedUuids);
            if (crownLists == null || crownLists.Count == 0)
                return;

            MyMobileCrownListColumnEdit crownListEdit = new MyMobileCrownListColumnEdit(pageType, crownLists);
            if (crownListEdit.ShowDialog() == DialogResult.OK)
            {
                UpdateCrownList(crownListEdit.EditResults, crownListEdit.EditResults.Select(r => r.Groupuuid).ToList());
            }
        }

        /// <summary>
        /// Acts only when a click falls inside a cell's icon, comparing the icon rectangle with the
        /// mouse in grid client coordinates, so ImageLocation must be relative to the grid.
        /// </summary>
        private void myDGV_MobileCrownList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            MyDataGridViewTextAndImageCell myDataGridViewTextAndImageCell = myDGV_ListComponent[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
            if (myDataGridViewTextAndImageCell != null && myDataGridViewTextAndImageCell.Image != null)
            {
                Point iImageLocation = myDataGridViewTextAndImageCell.ImageLocation;
                Rectangle imageRectangle = new Rectangle(iImageLocation, myDataGridViewTextAndImageCell.Image.Size);
                Point mousePoint = myDGV_ListComponent.PointToClient(Control.MousePosition);
                if (imageRectangle.Contains(mousePoint))
                {
                    string uuid = BCrownList.extraIdeaIndexList[e.RowIndex];
                    String columnName = myDGV_ListComponent.Columns[e.ColumnIndex].Name;
                    switch (columnName)
                    {
                        case nameof(C_Col1):
                            // Name columns open the editor only for rows that are cached and not
                            // tagged Delete.
                            if (BCrownList.bindingDataKey.ContainsKey(uuid) && MyConvert.ToShort(BCrownList.bindingDataKey[uuid]["Tag"]) != (short)OnlineType.Delete)
                            {
                                ModifyRow(CrownListPageType.Page1);
                            }
                            break;
                        case nameof(C_Col2):
                            if (BCrownList.bindingDataKey.ContainsKey(uuid) && MyConvert.ToShort(BCrownList.bindingDataKey[uuid]["Tag"]) != (short)OnlineType.Delete)
                            {
                                ModifyRow(CrownListPageType.Page2);
                            }
                            break;
                        case nameof(C_Col3):
                            if (BCrownList.bindingDataKey.ContainsKey(uuid) && MyConvert.ToShort(BCrownList.bindingDataKey[uuid]["Tag"]) != (short)OnlineType.Delete)
                            {
                                ModifyRow(CrownListPageType.Page3);
                            }
                            break;
                        case nameof(C_Col4):
                            if (BCrownList.bindingDataKey.ContainsKey(uuid) && MyConvert.ToShort(BCrownList.bindingDataKey[uuid]["Tag"]) != (short)OnlineType.Delete)
                            {
                                ModifyRow(CrownListPageType.Page4);
                            }
                            break;
                        case nameof(C_ShadowStatus):
                            // The shadow status icon previews the shadow idea of this uuid.
                            ListComponentPreview preview = new ListComponentPreview(BCrownList.GetCrownListShadowByUuid(this.aDbkey, uuid));
                            preview.ShowDialog();
                            break;
                        case nameof(C_Status):
                            // The status icon shows the audit failure reason from the cached row.
                            new MyTipDialog("审核未通过", BCrownList.bindingDataKey[uuid]["AuditFailedReason"].ToString()).Show(Control.MousePosition);
                            break;
                        case nameof(C_GroupCount):
                            // Starting an edit on the group count cell leads to
                            // EditingControlShowing, which opens the binding selector.
                            myDGV_ListComponent.CurrentCell = myDataGridViewTextAndImageCell;
                            myDGV_ListComponent.BeginEdit(true);
                            break;
                    }
                }
            }
            else
            {
                MyDataGridViewImageDropDownCell myDataGridViewImageDropDownCell = myDGV_ListComponent[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
                if (myDataGridViewImageDropDownCell != null)
                {
                    Point iImageLocation = myDataGridViewImageDropDownCell.ImageLocation;
                    Rectangle imageRectangle = new Rectangle(iImageLocation, myDataGridViewImageDropDownCell.Image.Size);
                    Point mousePoint = myDGV_ListComponent.PointToClient(Control.MousePosition);
                    if (imageRectangle.Contains(mousePoint))
                    {
                        string uuid = BCrownList.extraIdeaIndexList[e.RowIndex];
                        String columnName = myDGV_ListComponent.Columns[e.ColumnIndex].Name;
                        switch (columnName)
                        {
                            case nameof(C_Pause):
                                // Starting an edit on the pause cell shows its dropdown, filled in
                                // EditingControlShowing.
                                myDGV_ListComponent.CurrentCell = myDataGridViewImageDropDownCell;
                                myDGV_ListComponent.BeginEdit(true);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Multi-row selections refresh the editor only when the left button is released, not on
        /// every SelectionChanged while dragging.
        /// </summary>
        private void myDGV_MobileCrownList_MouseUp(object sender, MouseEventArgs e)
        {
            if (_rowSelectedCount > 1 && e.Button == MouseButtons.Left)
            {
                RefreshEditorUI();
            }
        }


        /// <summary>
        /// Resets the uuid list and updates the selected/total label, for example 3/250. Only a
        /// single selection refreshes the edit area at once; for larger selections the uuids are
        /// only collected, and the refresh waits for mouse up, modifier release or select-all.
        /// </summary>
        private void myDGV_MobileCrownList_SelectionChanged(object sender, EventArgs e)
        {
            if (selectedUuids == null)
            {
                selectedUuids = new List<string>();
            }
            this.selectedUuids.Clear();

            _rowSelectedCount = this.myDGV_ListComponent.Rows.GetRowCount(DataGridViewElementStates.Selected);
            lbCount.Text = this._rowSelectedCount + "/" + BCrownList.extraIdeaIndexList.Count;
            if (_rowSelectedCount == 1)
            {
                panel_edit.Enabled = true;
                this.RefreshEditorUI();
            }
            else
            {
                this.selectedUuids = getExtraideauuids();
            }

        }

        /// <summary>
        /// The two calls update controls through BeginInvoke or MyControlDelegate, so they also
        /// work from the progress dialog's callback.
        /// </summary>
        private void RefreshEditorUI()
        {
            if (_rowSelectedCount > SHOW_PROGRESS_ROW_COUNT)
            {
                this.iShowStateProgress = new ShowStateProgress("数据选取/计算各异中...", new ShowStateProgress.CallBackEvent(() =>
                {
                    this.SetTableEditAreaAfterSelectChange();
                    this.UpdateButtonState();
                }));
                this.iShowStateProgress.ShowDialog();
            }
            else
            {
                this.SetTableEditAreaAfterSelectChange();
                this.UpdateButtonState();
            }
        }

        /// <summary>
        /// Recomputes header filter icons, the error list and the delete, shadow-delete, restore
        /// and preview buttons for the current selection.
        /// </summary>
        public void UpdateButtonState()
        {
            IoC.Get<ILogService>().Info("Begin IsButtonState");
            bool aDel = false;
            bool aHaveShadow = false;
            bool aRecover = false;
            foreach (DataGridViewColumn tempColumn in this.myDGV_ListComponent.Columns)
            {
                MyDataGridViewAutoFilterColumnHeaderCell autoFilterHeaderCell = tempColumn.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                if (autoFilterHeaderCell != null)
                    autoFilterHeaderCell.Filtered = (BCrownList.CurrentFilters.ContainsKey(tempColumn.Name));
            }
            #region 按钮的逻辑
            Dictionary<OnlineType, int> result = new Dictionary<OnlineType, int>();
            this.myErrorMessagecs_content.ListMessageClear();
            // Adds one error message per nonzero local-state code found in the selection; 0 counts
            // as OK.
            foreach (int errorcodeTag in BCrownList.isHaveOtherLocalState(this.aDbkey, this.selectedUuids))
            {
                if (errorcodeTag != 0)
                {
                    this.myErrorMessagecs_content.ErrorMessageAdd((ErrorCode)errorcodeTag);
                }
            }
            // Records which OnlineType tags occur in the selection.
            AddResult(result);
            if (!aHaveShadow)
            {
                // The shadow lookup uses the numeric ExtraideaId values of the selected records,
                // not their uuids.
                String[] extraideaids = BCrownList.GetExtraideaByIDs(this.aDbkey, this.selectedUuids).Select(i => i.ExtraideaId.ToString()).ToArray();
                if (BCrownList.isHaveShadow(this.aDbkey, extraideaids))
                {
                    aHaveShadow = true;
                }
            }
            SetADelAndARecover(ref aDel, ref aRecover, result);
            // Delete needs a None, Add or Modify row, shadow delete also needs a shadow, restore
            // needs an Add, Modify or Delete row, and preview needs exactly one row.
            this.BeginInvoke((MethodInvoker)delegate
            {
                this.button_delete.Enabled = aDel;
                this.btShadowDelete.Enabled = aDel && aHaveShadow;
                this.button_restore.Enabled = aRecover;
                this.btn_preview.Enabled = (selectedUuids.Count == 1);
                this.myErrorMessagecs_content.RefreshErrorMessage();
            });
            #endregion

            IoC.Get<ILogService>().Info("End IsButtonState");
        }

        /// <summary>
        /// Derives the button flags from the tags present. A selection with None and Delete rows
        /// enables both, only Delete rows enable restore alone, and only None rows enable delete
        /// alone.
        /// </summary>
        private static void SetADelAndARecover(ref bool aDel, ref bool aRecover, Dictionary<OnlineType, int> result)
        {
            foreach (var item in result.Keys)
            {
                switch (item)
                {
                    case OnlineType.None://未修改
                        aDel = true;
                        break;
                    case OnlineType.Add://添加
                    case OnlineType.Modify://修改
                        aDel = true;
                        aRecover = true;
                        break;
                    case OnlineType.Delete://删除
                        aRecover = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Runs one query per tag; the value 1 is a placeholder, and only the keys are read.
        /// </summary>
        private void AddResult(Dictionary<OnlineType, int> result)
        {
            if (BCrownList.isHaveTag(this.aDbkey, OnlineType.None, this.selectedUuids))
            {
                result.Add(OnlineType.None, 1);
            }
            if (BCrownList.isHaveTag(this.aDbkey, OnlineType.Add, this.selectedUuids))
            {
                result.Add(OnlineType.Add, 1);
            }
            if (BCrownList.isHaveTag(this.aDbkey, OnlineType.Modify, this.selectedUuids))
            {
                result.Add(OnlineType.Modify, 1);
            }
            if (BCrownList.isHaveTag(this.aDbkey, OnlineType.Delete, this.selectedUuids))
            {
                result.Add(OnlineType.Delete, 1);
            }
        }

        /// <summary>
        /// Refreshes the key when a user is logged in, then marks the mobile list tab with the
        /// result of checking mobile records against ErrorCode.OK.
        /// </summary>
        public void UpdateTabErrorInfo()
        {
            if (BUser.CurrentUser != null)
            {
                this.aDbkey = BAccount.GetDBKey();
            }
            if (this.aDbkey == null)
            {
                return;
            }
            MyApplication.C_TabBar.UpdateTabError(Melrorix.MyControl.MyControl.TabItem.MobileCrownList, BCrownList.isHaveOtherLocalState(this.aDbkey, ErrorCode.OK, DeviceType.移动));
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="crownLists"></param>
        /// <param name="groupuuids"></param>
        private void UpdateCrownList(List<MCrownList> crownLists, List<string> groupuuids)
        {
            // Saves edited records: each is revalidated and retagged, then the database and group
            // nodes are written under a progress dialog, the cache is dropped and the UI
            // refreshed. Null or empty input does nothing.
            if (crownLists == null || crownLists.Count == 0)
                return;

            //数据验证
            foreach (MCrownList crownList in crownLists)
            {
                // Resetting the state to OK first keeps an earlier error from affecting the new
                // validation.
                crownList.LocalState = ErrorCode.OK;
                crownList.SetRowCol();
                crownList.LocalState = CrownListValue.Validate(crownList, BAccount.CurrentAccount.domains);
                // Recomputes the OnlineType tag from the edited values.
                CrownListValue.GetTag(crownList);
            }

            this.iShowStateProgress = new ShowStateProgress("数据更新中...", delegate
            {
                BCrownList.Update(this.aDbkey, crownLists, null);
                MyApplication.C_Account.NodesGroupUpdate(this.aDbkey, BAccount.CurrentAccount.Accountuuid, groupuuids);
                // The cache and grid are touched on the UI thread.
                this.Invoke(new MyControlDelegate.DisplayHandler(delegate
                {
                    // Locks the same object as every other cache removal in this class; the
                    // selected uuids are dropped so CellValueNeeded re-reads them.
                    lock (BCrownList.bindingDataKey)
                    {
                        foreach (String uuid in this.selectedUuids) BCrownList.bindingDataKey.Remove(uuid);
                    }
                    this.myDGV_ListComponent.Refresh();
                }));
            });
            this.iShowStateProgress.ShowDialog();

            //更新ui
            this.UpdateButtonState();
            this.UpdateTabErrorInfo();
            this.SetTableEditAreaAfterSelectChange();
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="pause"></param>
        private void UpdatePause(bool pause)
        {
            // Loads the selected records for a pause change and marks each one: PauseTag returns
            // to OK when the new value equals the backup, so switching back to the original clears
            // the local edit mark.
            var crownLists = BCrownList.GetListPauseByIndex(this.aDbkey, this.selectedUuids.ToArray(), pause);
            List<MCrownList> result = new List<MCrownList>();
            HashSet<string> groupuuids = new HashSet<string>();
            foreach (MCrownList tempCrownList in crownLists)
            {
                tempCrownList.Pause = pause;
                tempCrownList.PauseTag = tempCrownList.Pause == tempCrownList.PauseBackup ? ColumnState.OK : ColumnState.LocalEdit;
                tempCrownList.LocalState = CrownListValue.Validate(tempCrownList, BAccount.CurrentAccount.domains);
                CrownListValue.GetTag(tempCrownList);
                result.Add(tempCrownList);

                if (!groupuuids.Contains(tempCrownList.Groupuuid))
                    groupuuids.Add(tempCrownList.Groupuuid);
            }
            // Each group is passed once, because the uuids were gathered in a HashSet.
            UpdateCrownList(result, new List<string>(groupuuids));
        }

        //设置绑定id
        private void UpdateBind(SelecteEffectArg arg)
        {
            

            // Callback from the binding selector: writes the chosen binders for every selected
            // uuid and drops their cache entries under a progress dialog, then repaints the grid
            // on the UI thread and refreshes the edit state.
            this.iShowStateProgress = new ShowStateProgress("数据更新中...", delegate
            {
                IoC.Get<ICrownListMobileBusiness>().
                UpdateBindList(aDbkey, selectedUuids, arg.Binders);
                lock (BCrownList.bindingDataKey)
                {
                    foreach (string uuid in selectedUuids) BCrownList.bindingDataKey.Remove(uuid);
                }
            });
            this.iShowStateProgress.ShowDialog();

            Execute.OnUIThread(() => { this.myDGV_ListComponent.Refresh(); });

            //更新ui
            this.UpdateButtonState();
            this.UpdateTabErrorInfo();
            this.SetTableEditAreaAfterSelectChange();
        }

        /// <summary>
        /// Double-click expands the record's plan and group in the account tree; only rows already
        /// in the cache are handled.
        /// </summary>
        private void myDGV_MobileCrownList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            // The hidden C_ID cell holds the uuid, fetched through CellValueNeeded.
            String uuid = myDGV_ListComponent["C_ID", e.RowIndex].Value.ToString();
            if (BCrownList.bindingDataKey.ContainsKey(uuid))
            {
                MCrownList mCrownList = BCrownList.GetExtraideaByID(this.aDbkey, uuid);
                if (mCrownList != null)
                {
                    MyApplication.C_Account.ExpandPlan(BAccount.CurrentAccount.Accountuuid, mCrownList.Planuuid, mCrownList.Groupuuid);
                }
            }
        }

        /// <summary>
        /// Leaves edit mode while keeping the current row: clears the dirty flag, and for a single
        /// selection clears the current cell to end editing, reselects the row, repaints and
        /// restores the same current cell.
        /// </summary>
        private void recoverDispalyAfterEdit()
        {
            if (myDGV_ListComponent.IsCurrentCellDirty)
            {
                myDGV_ListComponent.NotifyCurrentCellDirty(false);
            }
            if (this.selectedUuids.Count == 1)
            {
                int temp_Index = myDGV_ListComponent.CurrentCell.RowIndex;
                var temp_Cell = myDGV_ListComponent.CurrentCell;
                myDGV_ListComponent.CurrentCell = null;
                myDGV_ListComponent.Rows[temp_Index].Selected = true;
                myDGV_ListComponent.Refresh();
                myDGV_ListComponent.CurrentCell = temp_Cell;
            }
        }

        /// <summary>
        /// Clicking another cell while editing ends the edit first. A right click stores the row
        /// and recomputes the buttons; Shift with the left button sets MultiSelected.
        /// </summary>
        private void myDGV_MobileCrownList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (myDGV_ListComponent.IsCurrentCellInEditMode)
            {
                if (e.ColumnIndex != myDGV_ListComponent.CurrentCell.ColumnIndex || e.RowIndex != myDGV_ListComponent.CurrentCell.RowIndex)
                {
                    recoverDispalyAfterEdit();
                }
            }


            if (e.Button == MouseButtons.Right)
            {
                rightClickRowIndex = e.RowIndex;
                this.UpdateButtonState();
            }

            if (e.Button == MouseButtons.Left)
            {
                if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    MultiSelected = true;
                }
            }

        }

        /// <summary>
        /// Clicking a new column sorts ascending, clicking it again flips the direction: Status,
        /// Status, Pause gives ASC, DESC, ASC. Status and Pause sort by their own column, every
        /// other header by ExtraideaId then Extraideauuid, and the list reloads. sqlSorts must
        /// already exist, as RunWorkerAsync or restore leave it.
        /// </summary>
        private void myDGV_MobileCrownList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (lastOrderColumnName != myDGV_ListComponent.Columns[e.ColumnIndex].DataPropertyName)
            {
                tempOrder = Order.ASC;
            }
            else
            {
                tempOrder = tempOrder.Equals(Order.ASC) ? Order.DESC : Order.ASC;
            }
            lastOrderColumnName = myDGV_ListComponent.Columns[e.ColumnIndex].DataPropertyName;
            sqlSorts.Clear();
            switch (myDGV_ListComponent.Columns[e.ColumnIndex].DataPropertyName)
            {
                case ("Status"):
                    sqlSorts.Add(new SqlSort() { ColumnName = ECrownList.Status.ToString(), Order = tempOrder });
                    break;
                case ("Pause"):
                    sqlSorts.Add(new SqlSort() { ColumnName = ECrownList.Pause.ToString(), Order = tempOrder });
                    break;
                default:
                    sqlSorts.Add(new SqlSort() { ColumnName = ECrownList.ExtraideaId.ToString(), Order = tempOrder });
                    sqlSorts.Add(new SqlSort() { ColumnName = ECrownList.Extraideauuid.ToString(), Order = tempOrder });
                    break;
            }
            this.runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        /// <summary>
        /// Prepares the grid's editing control: the pause dropdown gets the panel combo's items,
        /// and a group count edit opens the binding selector instead of editing in place.
        /// </summary>
        private void myDGV_MobileCrownList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;

            if (e.Control.GetType() == typeof(DataGridViewMyImageDropDownEditingControl))
            {
                ComboBox cb = (ComboBox)e.Control;
                cb.Items.Clear();
                // Copies the panel combo's items, the marker item included when present, so both
                // combos offer the same choices.
                MyItem[] items = new MyItem[cbPause.Items.Count];
                cbPause.Items.CopyTo(items, 0);//this.cb.Items 里面是启动是暂停的信息 ，在初始化的时候已经加载了数据
                cb.Items.AddRange(items);               
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                cb.Tag = dataGridView.CurrentCell.ColumnIndex;
                // Attaches the commit handler to the reused editing control only once.
                if (iEventCombox)
                {
                    cb.SelectionChangeCommitted += cbPause_SelectionChangeCommitted;
                    iEventCombox = false;
                    iEventTextBox = true;
                }
                
            }
            String dataPropertyName = dataGridView.Columns[dataGridView.CurrentCell.ColumnIndex].DataPropertyName;
            switch (dataPropertyName)
            {
                case "Pause":
                    ((ComboBox)e.Control).Text = dataGridView.CurrentCell.Value.ToString();
                    break;
                case "GroupCount":
                    // The selector reports back through UpdateBind.
                    var bindTargetViewModel = IoC.Get<EffectSelectorViewModel>();
                    bindTargetViewModel.SelecteEffectCallback = UpdateBind;
                    IEnumerable<string> selected = null;
                    // For a single selection, the record's current bind targets are preselected;
                    // for several none are.
                    if (selectedUuids.Count == 1)
                    {
                        var en = IoC.Get<ICrownListMobileBusiness>().GetListByUUIDs(this.aDbkey, selectedUuids).First() as RENNOTIA.Model.Entity.CrownList;
                        if (en.MaterialStyleGrpList != null)
                            selected = en.MaterialStyleGrpList.Select(m => m.TargetUUID);
                    }

                    bindTargetViewModel.SetAvailableLevels(new[] { MaterialStyleGrpLevel.Group });
                    bindTargetViewModel.Init(
                       MaterialType.JiDongList,
                        MaterialStyleGrpLevel.Group,
                        selected
                        );
                    // Modal; UpdateBind has already run when it returns, if the user confirmed.
                    IoC.Get<IWindowManager>().ShowDialog(bindTargetViewModel);

                    // Ends the group count edit started by the click.
                    recoverDispalyAfterEdit();
                    break;
            }

           
        }

        /// <summary>
        /// Runs when the selected item changes, which a ComboBox also reports for selections made
        /// in code. On the panel combo the marker or a missing item is ignored, and once a real
        /// value is chosen the marker item is removed.
        /// </summary>
        private void cbPause_SelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            MyItem item = (MyItem)comboBox.SelectedItem;


            if (comboBox.Name == "cbPause")
            {
                if (item == null || item.Text == iDifferent)
                    return;
                if (comboBox.Items.Count > 2)
                {
                    for (int i = 0; i < comboBox.Items.Count; i++)
                    {
                        if ((comboBox.Items[i] as MyItem).Text == iDifferent)
                        {
                            comboBox.Items.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            // The grid editing combo reaches these checks without the name test.
            if (item == null)
                return;

            if (item.Text == iDifferent)
                return;

            // Applies the chosen pause value to every selected row, then ends any grid edit.
            this.UpdatePause((bool)item.Value);
            recoverDispalyAfterEdit();
        }

        /// <summary>
        /// 正常的下拉框改变推广组的状态信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbPause_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Handles user choices on both combos: the panel combo from the designer and the
            // grid's editing combo attached in EditingControlShowing. Only the panel combo,
            // checked by name, gets the marker cleanup.
            ComboBox comboBox = (ComboBox)sender;
            MyItem item = (MyItem)comboBox.SelectedItem;


            if (comboBox.Name == "cbPause")
            {
                if (item.Text == iDifferent)
                    return;
                if (comboBox.Items.Count > 2)
                {
                    for (int i = 0; i < comboBox.Items.Count; i++)
                    {
                        if ((comboBox.Items[i] as MyItem).Text == iDifferent)
                        {
                            comboBox.Items.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            if (item == null)
                return;

            if (item.Text == iDifferent)
                return;

            // Value is a bool for the two real items; the marker, whose Value is an int, has
            // returned earlier.
            this.UpdatePause((bool)item.Value);
            recoverDispalyAfterEdit();
        }
        #endregion

        #region 列编辑

        /// <summary>
        /// 修改列内容
        /// </summary>
        /// <param name="pageType"></param>
        private void ModifyColumn(CrownListPageType pageType)
        {
            // Same flow as ModifyRow, reached from the edit buttons of the panel.
            var crownLists = BCrownList.GetExtraideaByIDs(this.aDbkey, this.selectedUuids);
            if (crownLists == null || crownLists.Count == 0)
                return;

            MyMobileCrownListColumnEdit crownListEdit = new MyMobileCrownListColumnEdit(pageType, crownLists);
            if (crownListEdit.ShowDialog() == DialogResult.OK)
            {
                UpdateCrownList(crownListEdit.EditResults, crownListEdit.EditResults.Select(r => r.Groupuuid).ToList());
            }
        }

        /// <summary>
        /// 修改列内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btColumnEdit_Click(object sender, EventArgs e)
        {
            // The page comes from the last character of the button name: btCol3 gives 3. The digit
            // is cast straight to CrownListPageType, so button names must end in the digit that
            // the enum uses for that page.
            MyButton btn = sender as MyButton;
            if (btn != null && !string.IsNullOrEmpty(btn.Name))
            {
                this.ModifyColumn((CrownListPageType)int.Parse(btn.Name[btn.Name.Length - 1].ToString()));
            }
        }

        private void btBind_Click(object sender, EventArgs e)
        {
            // Same selector setup as the group count cell edit, without ending a grid edit
            // afterwards.
            var bindTargetViewModel = IoC.Get<EffectSelectorViewModel>();
            bindTargetViewModel.SelecteEffectCallback = UpdateBind;
            IEnumerable<string> selected = null;
            if (selectedUuids.Count == 1)
            {
                var en = IoC.Get<ICrownListMobileBusiness>().GetListByUUIDs(this.aDbkey, selectedUuids).First() as RENNOTIA.Model.Entity.CrownList;
                if (en.MaterialStyleGrpList != null)
                    selected = en.MaterialStyleGrpList.Select(m => m.TargetUUID);
            }
            bindTargetViewModel.SetAvailableLevels(new[] { MaterialStyleGrpLevel.Group });
            bindTargetViewModel.Init(
                MaterialType.JiDongList,
                MaterialStyleGrpLevel.Group,
                selected
                );
            IoC.Get<IWindowManager>().ShowDialog(bindTargetViewModel);
        }
        #endregion

        #region 删除、恢复操作列
        /// <summary>
        /// 删除列
        /// </summary>
        public void CrownListDelete()
        {
            // Asks first. A delete that removed rows outright reloads the whole list, since the
            // index still holds them; otherwise the grid is repainted and the buttons and error
            // tab recomputed.
            MyMessageDialog mydialog=new MyMessageDialog(Melrorix.Language.AppErrors.MyMobileCrownList_DeleteMobileCrownList_Title,Melrorix.Language.AppErrors.MyMain_IsDeleteAPGKI_Content,DialogType.QUESTION, MessageBoxButtons.OKCancel);

            if (System.Windows.Forms.DialogResult.OK != mydialog.ShowDialog())
                return;
            this.iShowStateProgress = new ShowStateProgress("移动列表删除中...", DeleteCrownLists);
            this.iShowStateProgress.ShowDialog();
            if (this.IsDeleteLoading)
            {
                this.Loading();
            }
            else
            {
                this.myDGV_ListComponent.Refresh();
                this.UpdateButtonState();
                this.UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// 删除选中的列表：本地新增的直接删除，其余标记为删除
        /// </summary>
        private void DeleteCrownLists()
        {
            // Records tagged -1 or Add are deleted outright and their groups revalidated; None and
            // Modify records are marked Delete and dropped from the cache; records already tagged
            // Delete are left alone.
            List<MCrownList> markDeleteList = new List<MCrownList>();
            List<string> deleteIdeaUuidList = new List<string>();
            IList<MCrownList> crownLists = BCrownList.GetExtraideaByIDs(this.aDbkey, this.selectedUuids);
            // Every affected group, including those of marked rows, is refreshed in the account
            // tree at the end.
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MCrownList temp in crownLists)
            {
                grpUuids.Add(temp.Groupuuid);
            }
            List<string> Groupuuids = new List<string>();
            foreach (MCrownList item in crownLists)
            {
                switch (item.Tag)
                {
                    case (OnlineType)(-1):
                    case OnlineType.Add:
                        deleteIdeaUuidList.Add(item.Extraideauuid);
                        Groupuuids.Add(item.Groupuuid);
                        this.IsDeleteLoading = true;
                        break;
                    case OnlineType.None:
                    case OnlineType.Modify:
                        markDeleteList.Add(item);
                        item.Tag = OnlineType.Delete;
                        lock (BCrownList.bindingDataKey)
                            BCrownList.bindingDataKey.Remove(item.Extraideauuid);
                        this.IsDeleteLoading = false;
                        break;
                }
            }
            // The loop's last record decides the flag, so it is forced true here whenever any
            // outright deletion happened; Add followed by None would otherwise end false.
            if (deleteIdeaUuidList.Count > 0)
            {
                this.IsDeleteLoading = true;
            }
            // The outright deletes are applied first, then the Delete marks.
            BCrownList.DeleteById(this.aDbkey, deleteIdeaUuidList.ToArray());
            BCrownList.UpdateStateByIDs(this.aDbkey, markDeleteList, OnlineType.Delete);
            BCrownList.DataValidation(this.aDbkey, Groupuuids.ToArray());
            MyApplication.C_Account.NodesGroupUpdate(this.aDbkey, BUser.CurrentUser.Useruuid, new List<string>(grpUuids));
        }

        /// <summary>
        /// 删除影子列
        /// </summary>
        public void CrownListShadowDelete()
        {
            // Asks first, then deletes the shadows of the selected ideas under a progress dialog.
            MyMessageDialog mydialog = new MyMessageDialog(Melrorix.Language.AppErrors.DeleteIdeaShadow_Title, Melrorix.Language.AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.QUESTION, MessageBoxButtons.OKCancel);
            if (System.Windows.Forms.DialogResult.OK != mydialog.ShowDialog())
                return;
            this.iShowStateProgress = new ShowStateProgress("影子创意删除中...", delegate
            {
                var crownLists = BCrownList.GetExtraideaByIDs(this.aDbkey, this.selectedUuids);
                String[] extraideaids = crownLists.Select(i => i.ExtraideaId.ToString()).ToArray();
                // Shadows are looked up by the numeric idea ids and keyed by those ids as strings.
                Dictionary<String, MCrownList> shadows = BCrownList.GetShadowExtraideaByExtraideaIds(this.aDbkey,
                                                                                                     extraideaids);

                HashSet<string> grpUuids = new HashSet<string>();
                foreach (KeyValuePair<String, MCrownList> temp in shadows)
                {
                    grpUuids.Add(temp.Value.Groupuuid);
                }
                // Each shadow is tagged Delete and dropped from the cache.
                foreach (KeyValuePair<String, MCrownList> temp in shadows)
                {
                    temp.Value.Tag = OnlineType.Delete;
                    lock (BCrownList.bindingDataKey)
                        BCrownList.bindingDataKey.Remove(temp.Value.Extraideauuid);
                    this.IsDeleteLoading = false;
                }
                // Originals that have a shadow become Modify, which lets restore revert them and
                // reset their shadows.
                crownLists.ForEach(crownList =>
                {
                    if (shadows.Keys.ToList().Contains(crownList.ExtraideaId.ToString()))
                    {
                        crownList.Tag = OnlineType.Modify;
                    }
                });
                // Originals and shadows are saved in one update.
                crownLists.AddRange(shadows.Values.ToList());
                BCrownList.Update(this.aDbkey, crownLists.ToList(), null);
                MyApplication.C_Account.NodesGroupUpdate(this.aDbkey, BUser.CurrentUser.Useruuid, new List<string>(grpUuids));
                // These refreshes run inside the progress callback.
                this.SetCrownListControlInfo();
                this.UpdateButtonState();
                this.UpdateTabErrorInfo();
            });
            this.iShowStateProgress.ShowDialog();
            // Afterwards the grid is repainted unless IsDeleteLoading is still set, in which case
            // the list is reloaded.
            if (this.IsDeleteLoading)
            {
                this.Loading();
            }
            else
            {
                this.myDGV_ListComponent.Refresh();
            }
        }

        /// <summary>
        /// 删除按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void button_delete_Click(object sender, EventArgs e)
        {
            // The toolbar delete button uses the confirming delete path.
            this.CrownListDelete();
        }

        /// <summary>
        /// 删除影子按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btShadowDelete_Click(object sender, EventArgs e)
        {
            // The toolbar shadow delete button uses the confirming shadow delete path.
            this.CrownListShadowDelete();
        }


        /// <summary>
        /// 还原列
        /// </summary>
        public void CrownLisstRestore()
        {
            // Asks first, then restores the selected rows. Nothing selected returns after the
            // question.
            MyMessageDialog mydialog = new MyMessageDialog(Melrorix.Language.AppErrors.System_Title_Ask, string.Format(Melrorix.Language.AppErrors.MyMain_IsResotreAPGKI_Content, Melrorix.Language.AppErrors.System_MobileCrownList_Content), DialogType.QUESTION, MessageBoxButtons.OKCancel);
            if (System.Windows.Forms.DialogResult.OK != mydialog.ShowDialog())
                return;

            if (selectedUuids == null || selectedUuids.Count == 0)
                return;

            string[] uuids = selectedUuids.ToArray();
            if (sqlSorts == null)
                sqlSorts = new List<SqlSort>();

            sqlSorts.Clear();
            // Replaces the sort with UpdateTime descending; Loading resets sqlSorts to null, so
            // this order is used by a later timer reload that does not go through Loading.
            sqlSorts.Add(new SqlSort() { ColumnName = ECrownList.UpdateTime.ToString(), Order = Order.DESC });
            // More than 100 uuids run under a progress dialog: 150 do, 100 do not.
            if (uuids.Length > MaxCountShowMessage)
            {
                this.iShowStateProgress = new ShowStateProgress("移动列表还原中...", () => CrownListRestore(uuids));
                this.iShowStateProgress.ShowDialog();
            }
            else
            {
                CrownListRestore(uuids);
            }

            // Rows removed by the restore force a full reload; otherwise only the state and the
            // grid are refreshed.
            if (IsRecovLoading)
            {
                this.Loading();
            }
            else
            {
                this.UpdateButtonState();
                this.UpdateTabErrorInfo();
                this.myDGV_ListComponent.Refresh();
                this.SetCrownListControlInfo();
            }
        }

        /// <summary>
        /// Re-reads the selection and shows it in the edit area, or the empty state when nothing is
        /// selected, then updates the count label, buttons and error tab.
        /// </summary>
        private void SetCrownListControlInfo()
        {
            this.selectedUuids = getExtraideauuids();
            if (selectedUuids != null && selectedUuids.Count > 0)
            {
                SetTableEditAreaAfterSelectChange();
            }
            else
            {
                this.ShowNullInfo(string.Empty);
                panel_edit.Enabled = false;
            }
            if (BCrownList.extraIdeaIndexList != null)
                lbCount.Text = this.myDGV_ListComponent.Rows.GetRowCount(DataGridViewElementStates.Selected) + "/" + BCrownList.extraIdeaIndexList.Count;
            this.UpdateButtonState();
            this.UpdateTabErrorInfo();
        }

        /// <summary>
        /// 数据还原
        /// </summary>
        /// <param name="uuids"></param>
        private void CrownListRestore(string[] uuids)
        {
            // Modify and Delete records go back to their backup pause and subchains, become None
            // with a shared update time, are revalidated and dropped from the cache. Add and
            // untagged records are deleted outright and their groups revalidated; None records are
            // left untouched.
            var crownLists = BCrownList.GetListRestoreByIndex(this.aDbkey, uuids);
            List<MCrownList> updateCrownLists = new List<MCrownList>();
            List<string> deleteIdeaUuidList = new List<string>();
            // One timestamp for every restored record.
            DateTime dateTime = DateTime.Now;
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MCrownList temp in crownLists)
            {
                grpUuids.Add(temp.Groupuuid);
            }
            List<string> Groupuuids = new List<string>();
            foreach (var item in crownLists)
            {
                OnlineType tag = item.Tag;
                switch (tag)
                {
                    case OnlineType.Modify:
                    case OnlineType.Delete:
                        item.Pause = item.PauseBackup;
                        item.PauseTag = ColumnState.OK;
                        SetMCrownListSubchain(item);
                        item.Tag = OnlineType.None;
                        item.UpdateTime = dateTime;
                        item.SetRowCol();
                        item.LocalState = CrownListValue.Validate(item, BAccount.CurrentAccount.domains);
                        updateCrownLists.Add(item);
                        lock (BCrownList.bindingDataKey)
                            BCrownList.bindingDataKey.Remove(item.Extraideauuid);
                        this.IsRecovLoading = false;
                        break;
                    case (OnlineType)(-1)://新增后的数据没有同步
                    case OnlineType.Add:
                        deleteIdeaUuidList.Add(item.Extraideauuid);
                        Groupuuids.Add(item.Groupuuid);
                        this.IsRecovLoading = true;
                        break;
                }

            }
            // Forced true when any row was deleted, because the loop leaves the flag as set by the
            // last record.
            if (deleteIdeaUuidList.Count > 0)
            {
                this.IsRecovLoading = true;
            }
            if (uuids.Length > 0)
            {
                // Shadows of the loaded records are reset to None and saved with them.
                List<MCrownList> shadowCrownLists = BCrownList.GetShadowExtraideaByIDs(this.aDbkey, crownLists.Select(r => r.ExtraideaId).ToList());
                if (shadowCrownLists != null && shadowCrownLists.Count > 0)
                {
                    foreach (MCrownList item in shadowCrownLists)
                    {
                        item.Tag = OnlineType.None;
                    }
                }
                updateCrownLists.AddRange(shadowCrownLists);
            }
            //根据Idea的uuid进行删除
            BCrownList.DeleteById(this.aDbkey, deleteIdeaUuidList.ToArray());
           // Binding lists of the selected uuids are restored as well.
           IoC.Get<ICrownListMobileBusiness>().RestoreBindList(aDbkey, uuids);
            //还原数据
            BCrownList.Update(this.aDbkey, updateCrownLists, null);//更新奖状列表Idea的状态

            BCrownList.DataValidation(this.aDbkey, Groupuuids.ToArray());

            // Posted to the UI thread, since this method can run inside a progress dialog.
            this.BeginInvoke(new MyDelegate(() =>
            {
                MyApplication.C_Account.NodesGroupUpdate(this.aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(grpUuids));//更新推广组修改状态
            }));
        }

        /// <summary>
        /// Puts each subchain's name and URL back to its backup and marks both OK; a null or empty
        /// list is left as it is.
        /// </summary>
        private void SetMCrownListSubchain(MCrownList m)
        {
            if (m.SubchainList != null && m.SubchainList.Count > 0)
            {
                foreach (MCrownListSubchain model in m.SubchainList)
                {
                    model.Name = model.NameBackup;
                    model.NameTag = ColumnState.OK;
                    model.Url = model.UrlBackup;
                    model.UrlTag = ColumnState.OK;
                }
            }
        }

        public void button_restore_Click(object sender, EventArgs e)
        {
            // The toolbar restore button uses the confirming restore path.
            this.CrownLisstRestore();
        }
        #endregion

        #region 预览
        private void btn_preview_Click(object sender, EventArgs e)
        {
            // Previews only when exactly one row is selected.
            if (this.selectedUuids != null && this.selectedUuids.Count == 1)
            {
                ListComponentPreview preview = new ListComponentPreview(BCrownList.GetExtraideaByID(this.aDbkey, selectedUuids[0]));
                preview.ShowDialog(this);
            }
        }
        #endregion

        #region 前后缀添加、文字替换、高级网址更改

        /// <summary>
        /// 文字替换
        /// </summary>
        public void SeniorEditorReplace()
        {
            // With nothing selected, shows a non-modal notice and returns.
            if (this.selectedUuids == null || this.selectedUuids.Count == 0)
            {
                MyMessageDialog mydialog=new MyMessageDialog(Melrorix.Language.AppErrors.System_Title_Pompt,"对不起,没有可替换的内容", DialogType.MESSAGE, MessageBoxButtons.OK);
                mydialog.Show(this);
                return;
            }

            // The dialog gets the selected uuids and the shared replace settings.
            MyTextReplace textReplace = new MyTextReplace(this.selectedUuids, crownListTextReplace);
            if (textReplace.ShowDialog(MyApplication.C_MainFormOwner) == System.Windows.Forms.DialogResult.OK)
            {
                // A copy adds rows, so the whole list is reloaded; an in-place replace only
                // repaints the control and recomputes the buttons.
                if (textReplace.IsCopy)
                {
                    this.Loading();
                }
                else
                {
                    this.Refresh();
                    this.UpdateButtonState();
                }
                this.UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// 文字替换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void button_Replace_Click(object sender, EventArgs e)
        {
            // The panel replace button uses the same path as the menu command.
            this.SeniorEditorReplace();
        }

        /// <summary>
        /// 前后缀添加
        /// </summary>
        public void SeniorEditorPreSuffix()
        {
            // Returns silently when nothing is selected, unlike text replace.
            if (this.selectedUuids == null || this.selectedUuids.Count == 0)
                return;

            MyPreSuffix preSuf = new MyPreSuffix(this.selectedUuids, crownListAddFix);
            if (preSuf.ShowDialog(MyApplication.C_MainFormOwner) == System.Windows.Forms.DialogResult.OK)
            {
                // A copy reloads the list; otherwise only repaint and button state.
                if (preSuf.IsCopy)
                {
                    this.Loading();
                }
                else
                {
                    this.Refresh();
                    this.UpdateButtonState();
                }
                this.UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// 前后缀添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btn_PreSuf_Click(object sender, EventArgs e)
        {
            // The panel prefix and suffix button uses the same path.
            this.SeniorEditorPreSuffix();
        }


        /// <summary>
        /// 网址更改
        /// </summary>
        public void SeniorEditorUrl()
        {
            // After a confirmed change only the edit area, error tab and buttons are refreshed;
            // the grid is neither reloaded nor repainted here.
            if (this.selectedUuids == null || this.selectedUuids.Count == 0)
                return;

            MyAdvancedUrl advancedUrl = new MyAdvancedUrl(this.selectedUuids, crownListAdvanceUrl);
            if (advancedUrl.ShowDialog(MyApplication.C_MainFormOwner) == System.Windows.Forms.DialogResult.OK)
            {
                this.SetTableEditAreaAfterSelectChange();
                this.UpdateTabErrorInfo();
                this.UpdateButtonState();
            }
        }

        /// <summary>
        /// 网址更改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btn_Url_Click(object sender, EventArgs e)
        {
            // The panel URL button uses the same path.
            this.SeniorEditorUrl();
        }
        #endregion

        #region 筛选区的筛选操作

        /// <summary>
        /// 筛选框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myDGV_MobileCrownLists_FilterClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Builds the filter popup for the clicked header. Columns without a matching case get
            // no popup, and the cell is remembered so SetFilter can update its icon.
            MyDataGridViewAutoFilterColumnHeaderCell cell = myDGV_ListComponent.Columns[e.ColumnIndex].HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
            curHeaderCell = cell;
            if (cell != null)
            {
                FilterPopupForm popUp = null;
                string ColumnText = myDGV_ListComponent.Columns[e.ColumnIndex].HeaderText + ":";
                FilterMultiSelectType Info = new FilterMultiSelectType();
                Info.ColName = myDGV_ListComponent.Columns[e.ColumnIndex].Name;
                // The database field is the column name without its prefix: C_Col1 becomes Col1.
                Info.DBField = Info.ColName.Replace("C_", "");                              //对应数据库表的字段名称
                String dataPropertyName = myDGV_ListComponent.Columns[e.ColumnIndex].Name;
                switch (dataPropertyName)
                {
                    case nameof(C_Col1):
                    case nameof(C_Col2):
                    case nameof(C_Col3):
                    case nameof(C_Col4):
                    case "C_GroupName":
                        popUp = new FilterNameTextPopupForm(EMAdvanceSearchType.移动列表, ColumnText, Info);
                        break;
                    case "C_PlanName":
                        Info.DBField = "CpcPlanName";
                        popUp = new FilterNameTextPopupForm(EMAdvanceSearchType.移动列表, ColumnText, Info);
                        break;
                    case nameof(C_Status):
                        // Maps display text to stored values, with a local-new entry for status 0.
                        Dictionary<String, String> fieldMappings3 = new Dictionary<string, string>();
                        fieldMappings3.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Pause), ((int)StatusAll.Pause).ToString());
                        fieldMappings3.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Start), ((int)StatusAll.Start).ToString());
                        fieldMappings3.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.SystemPause), ((int)StatusAll.SystemPause).ToString());
                        fieldMappings3.Add("本地新增", "0");
                        Info.FieldMappings = fieldMappings3;
                        if (!filterDisplayValueMaps.ContainsKey(Info.ColName))
                        {
                            Dictionary<String, String> displayValues3 = new Dictionary<string, string>();
                            displayValues3.Add(((int)StatusAll.Pause).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Pause));
                            displayValues3.Add(((int)StatusAll.Start).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Start));
                            displayValues3.Add(((int)StatusAll.SystemPause).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.SystemPause));
                            displayValues3.Add("0", "本地新增");
                            filterDisplayValueMaps.Add(Info.ColName, displayValues3);
                        }
                        popUp = new FilterMultiSelectPopupForm(EMAdvanceSearchType.移动列表, ColumnText, Info, true);
                        break;
                    case "C_Pause":
                        // Pause is filtered with a single choice mapped to 0 or 1.
                        Dictionary<String, String> fieldMappings1 = new Dictionary<string, string>();
                        fieldMappings1.Add(Melrorix.Language.AppSetting.IdeaPauseFalseString, "0");
                        fieldMappings1.Add(Melrorix.Language.AppSetting.IdeaPauseTrueString, "1");
                        Info.FieldMappings = fieldMappings1;
                        if (!filterDisplayValueMaps.ContainsKey(Info.ColName))
                        {
                            Dictionary<String, String> displayValues1 = new Dictionary<string, string>();
                            displayValues1.Add("0", Melrorix.Language.AppSetting.IdeaPauseFalseString);
                            displayValues1.Add("1", Melrorix.Language.AppSetting.IdeaPauseTrueString);
                            filterDisplayValueMaps.Add(Info.ColName, displayValues1);
                        }
                        popUp = new Melrorix.Windows.MyControl.Filter.FilterSingleSelectPopupForm(EMAdvanceSearchType.移动列表, ColumnText, Info, true);
                        break;
                    case "C_ShadowStatus":
                        Dictionary<String, String> fieldMappings2 = new Dictionary<string, string>();
                        // The none entry maps to NULL, so rows without a shadow can be selected.
                        fieldMappings2.Add("(无)", "NULL");
                        fieldMappings2.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Pause), ((int)StatusAll.Pause).ToString());
                        fieldMappings2.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Start), ((int)StatusAll.Start).ToString());
                        fieldMappings2.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.SystemPause), ((int)StatusAll.SystemPause).ToString());
                        Info.FieldMappings = fieldMappings2;
                        if (!filterDisplayValueMaps.ContainsKey(Info.ColName))
                        {
                            Dictionary<String, String> displayValues2 = new Dictionary<string, string>();
                            displayValues2.Add(((int)StatusAll.Pause).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Pause));
                            displayValues2.Add(((int)StatusAll.Start).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Start));
                            displayValues2.Add(((int)StatusAll.SystemPause).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.SystemPause));
                            displayValues2.Add("NULL", "(无)");
                            filterDisplayValueMaps.Add(Info.ColName, displayValues2);
                        }
                        popUp = new FilterMultiSelectPopupForm(EMAdvanceSearchType.移动列表, ColumnText, Info, true);
                        break;
                }
                if (popUp != null)
                {
                    // Each new popup reports back through SetFilter.
                    popUp.SetFilterEvent += new FilterPopupForm.SetFilterDelegateHander(SetFilter);
                    cell.ShowFilterPopupWindow(popUp);
                }
            }
        }

        /// <summary>
        /// Merges the popup's filters into the shared set, redraws the tab bar, marks the header as
        /// filtered when any of its keys survived the six-filter trim, and reloads the list.
        /// </summary>
        private void SetFilter(FilterEventArgs fe)
        {
            BCrownList.AddFilters(fe.ExcuteFilter);

            if (this.curHeaderCell != null)
            {
                bool b = false;

                this.SetSearchTabListFilters(BCrownList.CurrentFilters);
                this.UpdateSearchAndFilterTabs();

                foreach (var tempFilter in fe.ExcuteFilter)
                {
                    // A key trimmed by SetSearchTabListFilters no longer counts.
                    if (BCrownList.CurrentFilters.ContainsKey(tempFilter.Key))
                    {
                        b = true;
                        break;
                    }
                }
                this.curHeaderCell.Filtered = b;
            }
            // Reloads even when no header cell is remembered.
            this.runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }
        /// <summary>
        /// Exposes the search and filter bar through IMyMobileCrownList.
        /// </summary>
        public TabSearchListControl SearchControl
        {
            get { return this.tabSearchListControl1; }
        }
        #endregion

        #region 快捷键

        /// <summary>
        /// Ctrl+A selects all through ListComponentSelectAll. Ctrl or Shift with an arrow key
        /// defers the editor refresh until the modifier is released.
        /// </summary>
        private void myDGV_ListComponent_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
            {
                this.ListComponentSelectAll();
            }
            if (e.Modifiers == Keys.Control|| e.Modifiers ==Keys.Shift|| e.Modifiers == (Keys.Shift|Keys.Control)) {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    hasFastKeyDown = true;
                }
            }
        }
       
        /// <summary>
        /// Set while a modifier and arrow key change the selection; read and cleared in KeyUp.
        /// </summary>
        private bool hasFastKeyDown = false;
        /// <summary>
        /// Releasing Shift or Control after arrow moves runs one refresh; ten Shift+Down presses
        /// give a single refresh.
        /// </summary>
        private void myDGV_ListComponent_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey)
            {
                if (hasFastKeyDown)
                {
                    RefreshEditorUI();
                    hasFastKeyDown = false;
                }
            }
        }

        /// <summary>
        /// SelectAll raises SelectionChanged first, so _rowSelectedCount is already updated when it
        /// is checked; a single row was refreshed there.
        /// </summary>
        private void ListComponentSelectAll()
        {
            this.myDGV_ListComponent.SelectAll();
            if (_rowSelectedCount > 1)
            {
                RefreshEditorUI();
            }
        }

        #endregion

        #region 接口实现

        /// <summary>
        /// The interface reaches this grid under its own property name.
        /// </summary>
        MyDataGirdView IMyMobileCrownList.myDGV_MobileCrownList
        {
            get { return this.myDGV_ListComponent; }
        }

        /// <summary>
        /// Handle state of the control itself, not of the grid.
        /// </summary>
        bool IMyMobileCrownList.IsHandleCreated
        {
            get { return this.IsHandleCreated; }
        }

        bool IMyMobileCrownList.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        #endregion
    }
}
