/*
 * Shows PC crown-list entries in a virtual-mode grid and lets the user edit, pause, delete,
 * restore, filter and sort them. Loading sets the account key and the search and filter tabs, then
 * fires runWorkerAsyncTimer. The timer callback builds SQL from the current search plus sqlSorts
 * and rebuilds BCrownList.extraIdeaIndexList, and SetDisplayDataCount resets the row count.
 * CellValueNeeded maps a row index to a uuid and then to a DataRow cached in
 * BCrownList.bindingDataKey; CellFormatting turns raw codes into icons and text. Selection changes
 * fill selectedUuids, which every edit, pause, delete and restore works on. After a change, cached
 * rows are dropped so the next repaint rereads them, or the whole list reloads when rows were
 * removed outright.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.Properties;
using System.Threading;
using Melrorix.Windows.MyControl.Filter;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.SaveSetting;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using Melrorix.MyControl;


namespace Melrorix.Windows.MyControl.CrownList
{
    public partial class MyPCCrownList : UserControl
    {
        /// <summary>
        /// Scales the font before InitializeComponent. With AutoScaleMode.Font, the designer-built
        /// children pick up the scaled font as they are created.
        /// </summary>
        public MyPCCrownList()
        {
            this.Font = RENNOTIA.Common.DPIScaling.GetSiteFont(this.Font);
            InitializeComponent();
            // Due time and period are both Infinite, so the timer starts dormant. Each later
            // Change(0, Timeout.Infinite) runs RunWorkerAsync exactly once, right away, on a
            // thread-pool thread. Reloads are requested this way everywhere in the control.
            runWorkerAsyncTimer = new System.Threading.Timer(RunWorkerAsync, null, Timeout.Infinite, Timeout.Infinite);
        }
        /// <summary>
        /// Serves two purposes. It is the height handed to the error-message panel in Load, and
        /// button_restore_Click uses it as a threshold: more than 100 selected uuids are restored
        /// under a progress dialog, 100 or fewer run directly.
        /// </summary>
        private const int MaxCountShowMessage = 100;

        /// <summary>
        /// Account-scoped database key passed to every BCrownList call. It stays null until Loading
        /// or UpdateTabErrorInfo builds it from the current user's AccountID.
        /// </summary>
        private RENNOTIA.Model.DBKey aDbkey;
        public RENNOTIA.Model.MCrownList CrownList
        {
            get { return crownList; }
            set { crownList = value; }
        }
        /// <summary>
        /// ORDER BY terms for the list query. They stay null until InitSqlSort runs on the first
        /// load. A header click clears and refills them, and later reloads keep that order.
        /// </summary>
        private List<SqlSort> sqlSorts;

        /// <summary>
        /// Uuids of the selected grid rows, in row order. The edit panel, the button states, cache
        /// invalidation and every pause, delete, restore and advanced-edit action read this list.
        /// </summary>
        private List<string> selectedUuids;
        /// <summary>
        /// Set by CrownListDelete and CrownListShadowDelete, then read by the click handlers. When
        /// true, the whole list reloads; when false, the grid only repaints.
        /// </summary>
        private bool IsDeleteLoading;
        /// <summary>
        /// Set by CrownListRestore. When true, button_restore_Click reloads the list because rows
        /// were deleted; otherwise it only refreshes.
        /// </summary>
        private bool IsRecovLoading;

        /// <summary>
        /// Marker text shown in the status label and pause combo when a multi-row selection holds
        /// mixed values. It is also the Text of the extra pause item whose Value is the int -1.
        /// </summary>
        const string iDifferent = "<各异>";
        int rightClickRowIndex = -1;
        /// <summary>
        /// Set on a shift+left mouse down and read by the SelectionChanged that follows.
        /// SelectionChanged clears it again, so only that one selection change runs under a
        /// progress dialog.
        /// </summary>
        private bool MultiSelected;
        private MyMessageDialog m_Warning;

        /// <summary>
        /// Main-form search conditions that Loading does not show on the search tab. When the
        /// current condition is in this list, the tab shows "全部物料" instead.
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
        /// Maps a column Name to its header text. The filter tabs use it to show a header text, and
        /// closing a tab maps the label back to the filter key.
        /// </summary>
        private Dictionary<string, string> columnNameAndHeaderTextDic = new Dictionary<string, string>();
        /// <summary>
        /// For each filterable column, maps a stored database value to its display text. It is
        /// filled once per column, the first time that column's filter popup opens.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> filterDisplayValueMaps = new Dictionary<string, Dictionary<string, string>>();
        private RENNOTIA.Model.MCrownList crownList = new RENNOTIA.Model.MCrownList();

        /// <summary>
        /// Header cell whose filter popup was opened last. SetFilter updates its Filtered flag once
        /// the popup returns a filter.
        /// </summary>
        private MyDataGridViewAutoFilterColumnHeaderCell curHeaderCell;

        private System.Threading.Timer runWorkerAsyncTimer;
        private ShowValueProgress iShowValueProgress;
        /// <summary>
        /// Static, so every instance of the control shares it. It is handed to
        /// ShowValueProgress.Reload with the grid on each reload.
        /// </summary>
        private static object reloadLock = "MyPCCrownList.reloadLock";
        /// <summary>
        /// Progress dialog for the most recent long-running action. It is replaced each time an
        /// action starts.
        /// </summary>
        private ShowStateProgress iShowStateProgress;
        private readonly ImageToolTip HoverZoom = new ImageToolTip();

        /// <summary>
        /// Static lock held while the index list is rebuilt and the row count is reset. It keeps
        /// two queued reloads from interleaving those two steps.
        /// </summary>
        private static object tableLoadingLock = "MyPCCrownList.tableLoadingLock";

        /// <summary>
        /// Runs on the timer's thread-pool thread. Invoke needs a window handle, so the method
        /// first polls every 100 ms until the grid has one. It then makes sure a sort order exists
        /// and starts ShowValueProgress.Reload. That callback marshals the query, the index rebuild
        /// and the row-count reset onto the UI thread. Exceptions are logged and swallowed, so a
        /// failed reload never brings down the timer thread.
        /// </summary>
        private void RunWorkerAsync(object o)
        {
            while (!myDGV_PCCrownList.IsHandleCreated)
            {
                Thread.Sleep(100);
            }

            InitSqlSort();
            ShowValueProgress.Reload(myDGV_PCCrownList, reloadLock, "加载皇冠列表", () =>
            {
                this.myDGV_PCCrownList.Invoke(new MyDelegate(() =>
                {
                    lock (tableLoadingLock)
                    {
                        try
                        {
                            System.Data.SQLite.SQLiteParameter[] parameters;
                            // Sqlwhere returns the WHERE clause for the current search and
                            // filters, with its SQLite parameters in an out argument.
                            // BindingDataIndex appends the ORDER BY and passes the result to
                            // BCrownList, which rebuilds extraIdeaIndexList.
                            BindingDataIndex(MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.PCCrownList, aDbkey, out parameters), sqlSorts, parameters);
                            SetDisplayDataCount();
                        }
                        catch (Exception ex)
                        {
                            MyLog.Windows.Print.Fatal("初始化皇冠列表发生异常:", ex);
                        }
                    }
                }));
            });
        }

        /// <summary>
        /// Appends an ORDER BY built from the sort list and hands the full SQL to
        /// BCrownList.GetBindingDataIndex, which refills the index list read by the grid. Each
        /// column is prefixed with "c.", so the given SQL must alias the table as c. For example,
        /// sorts [CreateTime asc, Extraideauuid asc] give " order by c.CreateTime
        /// asc,c.Extraideauuid asc". A null or empty list adds no ORDER BY.
        /// </summary>
        public void BindingDataIndex(string sql, List<SqlSort> sorts, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            StringBuilder sb = new StringBuilder(sql);
            StringBuilder sbOrderBy = new StringBuilder();
            if (sorts != null && sorts.Count > 0)
            {
                sbOrderBy.Append(" order by ");

                for (int i = 0; i < sorts.Count; i++)
                {
                    SqlSort sqlSort = sorts[i];
                    sbOrderBy.Append("c.");
                    sbOrderBy.Append(sqlSort.ColumnName);
                    sbOrderBy.Append(" ");
                    sbOrderBy.Append(sqlSort.Order.ToString());

                    // A comma goes between terms only, never after the last one.
                    if (i < sorts.Count - 1)
                    {
                        sbOrderBy.Append(",");
                    }
                }
            }
            BCrownList.GetBindingDataIndex(aDbkey, sb.Append(sbOrderBy.ToString()).ToString(), parameters);


        }

        private void SetFilterEnabled(bool enabled)
        {
            myDGV_PCCrownList.SetFilter(enabled);
        }
        /// <summary>
        /// One-time setup once the designer controls exist. It enables header filters, seeds the
        /// pause combo, builds the column context menu, wires the error panel, copies header text
        /// with clipboard data, builds the header-text map and hooks tab closing.
        /// </summary>
        private void MyPCCrownList_Load(object sender, EventArgs e)
        {
            SetFilterEnabled(true);


            // Adds the two base items, false then true. Later code treats a count of three as "the
            // iDifferent item is present", so this set must stay at two.
            cbPause.Items.Add(new RENNOTIA.Model.MyItem { Value = false, Text = CommonMethod.GetPauseValue(false) });
            cbPause.Items.Add(new RENNOTIA.Model.MyItem { Value = true, Text = CommonMethod.GetPauseValue(true) });

            MyClass.Common.InitContextMenuStrip(myDGV_PCCrownList, this.contextMenuStrip1);
            this.myErrorMessagecs_content.ParentControl = this.panel_info;
            this.myErrorMessagecs_content.ParentControlHeight = MaxCountShowMessage;

            m_Warning = new MyMessageDialog(AppErrors.System_Title_Warning, DialogType.WARNING);

            // Grid copies always include the header row.
            this.myDGV_PCCrownList.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;

            this.HoverZoom.Hide();
            InitColumnNameAndHeaderTextMapping();


            tabSearchListControl1.CloseLabel += tabSearchListControl1_CloseLabel;
        }

        /// <summary>
        /// Runs only while the map is empty, so it fills once per control. Columns without a name
        /// or without header text are skipped. C_Img and C_LocalState have empty headers, so
        /// neither ever appears on a filter tab. A repeated name keeps its first header text.
        /// </summary>
        private void InitColumnNameAndHeaderTextMapping()
        {
            if (columnNameAndHeaderTextDic.Count <= 0)
            {
                foreach (DataGridViewColumn item in myDGV_PCCrownList.Columns)
                {
                    if (!string.IsNullOrEmpty(item.Name)
                        && !string.IsNullOrEmpty(item.HeaderText)
                        && (!columnNameAndHeaderTextDic.ContainsKey(item.Name))
                        )
                        columnNameAndHeaderTextDic.Add(item.Name, item.HeaderText);
                }
            }
        }

        /// <summary>
        /// Handles a closed filter tab. Closing all tabs clears every filter and the tab strip.
        /// Closing one tab maps its header text back to the column name, removes that filter and
        /// redraws the tabs. Every header cell's filter icon is then re-synced with CurrentFilters.
        /// In both cases the list reloads at the end, so the query reflects the new filter set.
        /// </summary>
        void tabSearchListControl1_CloseLabel(object sender, SearchListCloseEventArgs e)
        {
            if (e.IsAllClose)
            {
                BCrownList.CurrentFilters.Clear();
                ClearUi();
            }
            else
            {
                if (columnNameAndHeaderTextDic.ContainsValue(e.LabelName))
                {
                    // Finds the key through the value. If two columns shared the same header text,
                    // First would pick the earlier column.
                    string aKey = columnNameAndHeaderTextDic.First(dic => dic.Value.Equals(e.LabelName)).Key;

                    BCrownList.CurrentFilters.Remove(aKey);
                    SetSearchTabListFilters(BCrownList.CurrentFilters);
                    UpdateSearchAndFilterTabs();
                }

                foreach (DataGridViewColumn column in myDGV_PCCrownList.Columns)
                {
                    MyDataGridViewAutoFilterColumnHeaderCell aCell = column.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                    if (aCell != null)
                    {
                        aCell.Filtered = BCrownList.CurrentFilters.ContainsKey(column.Name);
                    }
                }
            }
            this.runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        public void ClearUi()
        {
            tabSearchListControl1.ClearUi();
        }

        /// <summary>
        /// Queues the tab redraw with BeginInvoke and does not wait, so the redraw happens after
        /// the calling handler returns.
        /// </summary>
        public void UpdateSearchAndFilterTabs()
        {
            tabSearchListControl1.BeginInvoke(new MyDelegate(() =>
            {
                tabSearchListControl1.UpdateSearchTabControls();
            }));
        }

        /// <summary>
        /// Full reload entry point. It blanks the edit-panel texts first. With no logged-in user,
        /// it empties the grid and returns without starting a reload. Otherwise it rebuilds the
        /// account key, pushes the current filters and the main form's search condition and text to
        /// the tab control, and fires the timer. Delete, restore and the copy variants of the
        /// advanced edits call it when rows were added or removed.
        /// </summary>
        public void Loading()
        {
            ShowNullInfo(string.Empty);

            if (BUser.CurrentUser == null)
            {
                myDGV_PCCrownList.Rows.Clear();
                myDGV_PCCrownList.DataSource = null;
                return;
            }

            // Rebuilt on every load so that a change of account takes effect.
            aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };


            //设置顶部主条件 和 筛选条件
            SetSearchTabListFilters(BCrownList.CurrentFilters);
            tabSearchListControl1.SearchCondition = _crownListsNoSearchConditionList.Contains(MyApplication.C_MainForm.SearchCondition) ?
                                                    "全部物料" : MyApplication.C_MainForm.SearchCondition;
            tabSearchListControl1.SearchText = MyApplication.C_MainForm.SearchText;

            //更新搜索Tab和筛选项Tab
            UpdateSearchAndFilterTabs();
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);

        }

        /// <summary>
        /// Writes the same text into the status label, the device-type label and the pause combo.
        /// Loading and an empty selection pass string.Empty to blank all three.
        /// </summary>
        private void ShowNullInfo(string text)
        {
            MyControlDelegate.Control_Text(lbStatus, text);//皇冠列表状态：
            MyControlDelegate.Control_Text(lbDeviceType, text);
            MyControlDelegate.Control_Text(cbPause, text);
        }

        /// <summary>
        /// Shows at most six filter tabs. For each filter beyond the sixth, a modal FilterMoreTip
        /// opens and the filter is dropped from BCrownList.CurrentFilters, so the next query
        /// ignores it. For example, 8 filters show 6 tabs, open the tip twice and drop 2 filters.
        /// Every filter key must be in columnNameAndHeaderTextDic, or the indexer throws.
        /// </summary>
        private void SetSearchTabListFilters(Dictionary<string, BaseFilter> filters)
        {
            // With no filters, the filter tabs are cleared and nothing else changes.
            if (filters.Count <= 0)
            {
                this.tabSearchListControl1.ClearFilters();
                return;
            }

            List<string> removeFilterKeys = new List<string>();

            Dictionary<string, string> showNameTextDic = new Dictionary<string, string>();

            //超过6个显示不下，只显示6个，后面的弹出提示
            int i = 0;
            foreach (var filter in filters)
            {
                string showName = this.columnNameAndHeaderTextDic[filter.Key];
                string showText = filter.Value.FilterShowText;

                // The counter includes filters whose header text was already shown. A skipped
                // duplicate therefore still uses up one of the six slots.
                if (i >= 6)
                {
                    removeFilterKeys.Add(filter.Key);

                    FilterMoreTip filterMoreTip = new FilterMoreTip();
                    filterMoreTip.ShowDialog();
                }
                else
                {
                    if (!showNameTextDic.ContainsKey(showName))
                        showNameTextDic.Add(showName, showText);
                }
                i++;
            }

            // Removal waits until the loop has finished, because changing a Dictionary while
            // enumerating it throws InvalidOperationException. It always removes from
            // BCrownList.CurrentFilters, which is the dictionary every caller passes in.
            foreach (var keyNeedRemove in removeFilterKeys)
            {
                if (BCrownList.CurrentFilters.ContainsKey(keyNeedRemove))
                    BCrownList.CurrentFilters.Remove(keyNeedRemove);
            }

            tabSearchListControl1.UpdateFilters(showNameTextDic);

        }

        /// <summary>
        /// Draws a one-pixel border around the grid. The size is reduced by 1 because DrawRectangle
        /// with a one-pixel pen covers width+1 by height+1 pixels.
        /// </summary>
        private void myDGV_Paint(object sender, PaintEventArgs e)
        {
            using (Pen borderPen = new Pen(Color.FromArgb(161, 190, 206)))
            {
                e.Graphics.DrawRectangle(borderPen, 0, 0, myDGV_PCCrownList.Width - 1, myDGV_PCCrownList.Height - 1);
            }
        }

        private void panel_bottom_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the collapse handle centred. For a panel 787 wide and a handle 60 wide, X is
            // (787-60)/2 = 363.
            bottomCollapsed1.Location = new Point((panel_bottom.Width - bottomCollapsed1.Width) / 2, bottomCollapsed1.Location.Y);
        }

        /// <summary>
        /// Toggles the info panel, and the handle's arrow state follows the panel's new visibility.
        /// </summary>
        private void button_zoom_Click(object sender, EventArgs e)
        {
            panel_info.Visible = !panel_info.Visible;
            bottomCollapsed1.State = panel_info.Visible ? Melrorix.MyControl.MyControl.CollaspedState.Expanded : Melrorix.MyControl.MyControl.CollaspedState.Collapsed;
        }

        #region 报表显示
        /// <summary>
        /// Write-only switch for the columns listed in Common.ReportColumns. Showing adds a
        /// context-menu item only for a column that was hidden, so a column never gets two items.
        /// Hiding always hides the column and removes its item.
        /// </summary>
        public bool ReportVisible
        {
            set
            {
                foreach (DataGridViewColumn item in myDGV_PCCrownList.Columns)
                {
                    if (MyClass.Common.ReportColumns.Contains(item.Name))
                    {
                        if (value)
                        {
                            if (!item.Visible)
                            {
                                item.Visible = value;
                                MyClass.Common.AddContextReportItem(item, this.contextMenuStrip1, myDGV_PCCrownList);
                            }
                        }
                        else
                        {
                            item.Visible = value;
                            MyClass.Common.RemoveContextReportItem(item, this.contextMenuStrip1);
                        }
                    }
                }
            }
        }
        #endregion

        private void myButton1_Click(object sender, EventArgs e)
        {
            // Places the menu's right edge on the button's right edge, just below the button. For
            // the button at X 757, width 30, height 25, and a menu 120 wide, the menu opens at
            // (667, 25).
            this.contextMenuStrip1.Show(this, new Point(myButton1.Location.X + myButton1.Width - this.contextMenuStrip1.Width, myButton1.Location.Y + myButton1.Height));
        }

        private void contextMenuStrip1_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Saves column settings each time the menu closes, whatever the reason.
            MyClass.Common.SaveDataGridViewSettings(this.myDGV_PCCrownList, this.contextMenuStrip1);

            // A click on an item cancels the close, so the user can toggle several columns without
            // the menu reopening.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Must run on the UI thread after the index list has been rebuilt. In virtual mode,
        /// setting RowCount only creates empty rows; their values come from CellValueNeeded as they
        /// are painted. The label shows "1/N" when rows exist and "0/0" when none do, and
        /// SelectionChanged later replaces it with the real selected count. The edit panel is
        /// disabled when the list is empty.
        /// </summary>
        public void SetDisplayDataCount()
        {
            myDGV_PCCrownList.Rows.Clear();
            myDGV_PCCrownList.RowCount = BCrownList.extraIdeaIndexList.Count;

            lbCount.Text = string.Format("{0}/{1}", BCrownList.extraIdeaIndexList.Count > 0 ? 1 : 0, BCrownList.extraIdeaIndexList.Count);
            panel_edit.Enabled = (BCrownList.extraIdeaIndexList != null && BCrownList.extraIdeaIndexList.Count > 0);

        }

        /// <summary>
        /// Returns the uuids of the selected rows in row order. When every row is selected, it
        /// returns a copy of the whole index list without walking the rows. Otherwise it jumps from
        /// one selected row to the next with GetNextRow.
        /// </summary>
        public List<string> GetSelectedUuids()
        {
            List<string> selectedIndex = new List<string>();
            if (myDGV_PCCrownList.Rows.GetRowCount(DataGridViewElementStates.Selected) >= BCrownList.extraIdeaIndexList.Count)
            {
                return (selectedIndex = BCrownList.extraIdeaIndexList.ToList());
            }

            int selectedIndexTemp = 0;
            // The walk starts at -1, so row 0 can be found. Example with rows 2 and 5 selected out
            // of 10: GetNextRow(-1) gives 2, i becomes 1 and then 2; GetNextRow(2) gives 5, i
            // becomes 4 and then 5; GetNextRow(5) gives -1 and the loop stops with [uuid2, uuid5].
            for (int i = -1; i < BCrownList.extraIdeaIndexList.Count; i++)
            {
                selectedIndexTemp = myDGV_PCCrownList.Rows.GetNextRow(i, DataGridViewElementStates.Selected);
                if (selectedIndexTemp == -1) break;
                selectedIndex.Add(BCrownList.extraIdeaIndexList[selectedIndexTemp]);
                i = selectedIndexTemp - 1;
            }
            return selectedIndex;
        }

        /// <summary>
        /// Refreshes selectedUuids and fills the edit panel. With nothing selected it returns and
        /// leaves the panel as it was. One selected entry serves as a sample for pause, tag, status
        /// and device type. For a multi-row selection, the database is asked whether any other
        /// selected row has a different pause or status; if so, that field shows iDifferent. Device
        /// type is always taken from the sample and is never marked mixed.
        /// </summary>
        public void SetTableEditAreaAfterSelectChange()
        {
            selectedUuids = GetSelectedUuids();

            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }
            bool isPauseDifferent = false;
            bool isStatusDifferent = false;

            string tempUuid = String.Empty;

            DeviceType deviceType = DeviceType.Pc;
            OnlineType onlineType = OnlineType.Error;
            StatusAll statusAll = 0;
            bool pause = false;

            //为了加快效率，尽可能少地进行查询
            foreach (String uuid in selectedUuids)
            {
                // The sample is the first selected uuid that is already cached, not necessarily
                // the first selected row. The loop stops at the first hit, so at most one cached
                // row is read.
                if (BCrownList.bindingDataKey.ContainsKey(uuid))
                {
                    DataRow row = BCrownList.bindingDataKey[uuid];

                    tempUuid = uuid;
                    pause = MyConvert.ToBool(row["Pause"]);
                    onlineType = (OnlineType)MyConvert.ToShort(row["Tag"]);
                    statusAll = (StatusAll)MyConvert.ToShort(row["Status"]);
                    deviceType = (DeviceType)(MyConvert.ToInt(row["DeviceType"]));
                    break;
                }
            }
            // No selected row is cached, so the first selected uuid is read from the database
            // instead.
            if (tempUuid.Equals(string.Empty))
            {
                RENNOTIA.Model.MCrownList extraIdea = BCrownList.GetExtraideaByID(aDbkey, selectedUuids[0]);

                pause = extraIdea.Pause;
                onlineType = extraIdea.Tag;
                statusAll = extraIdea.Status;
                deviceType = (DeviceType)extraIdea.DeviceType;
            }

            if (selectedUuids.Count > 1)
            {
                // Pause is compared as the text "0" or "1", and status as its integer value
                // converted to text.
                isPauseDifferent = BCrownList.isHaveOtherValueForOther(aDbkey,
                        ColumnName.ECrownList.Pause.ToString(), MyTools.MyToInt32(pause).ToString(), selectedUuids);
                isStatusDifferent = BCrownList.isHaveOtherValueForOther(aDbkey,
                        ColumnName.ECrownList.Status.ToString(), MyTools.MyToInt32(statusAll).ToString(), selectedUuids);
            }

            MyControlDelegate.Control_Text(lbStatus, isStatusDifferent ? iDifferent : RENNOTIA.Bll.ModelService.PcCrownListValue.StatusStr(onlineType, (int)statusAll));
            MyControlDelegate.Control_Text(lbDeviceType, RENNOTIA.Bll.ModelService.PcCrownListValue.DeviceTypeStr(MyTools.MyToInt32(deviceType)));

            // The combo's items and text are changed through BeginInvoke, so the update lands on
            // the UI thread.
            this.cbPause.BeginInvoke(new MyDelegate(() =>
                {
                    // Fewer than three items means the iDifferent item has not been added yet. A
                    // count of exactly three means it is present and is removed once the selection
                    // is no longer mixed.
                    if (isPauseDifferent && this.cbPause.Items.Count < 3)
                    {
                        this.cbPause.Items.Add(new RENNOTIA.Model.MyItem { Value = -1, Text = iDifferent });
                    }
                    else if (!isPauseDifferent && this.cbPause.Items.Count == 3)
                    {
                        for (int i = 0; i < this.cbPause.Items.Count; i++)
                        {
                            RENNOTIA.Model.MyItem item = this.cbPause.Items[i] as RENNOTIA.Model.MyItem;
                            if (item.Text == iDifferent)
                            {
                                this.cbPause.Items.RemoveAt(i);
                                break;
                            }
                        }
                    }

                    MyControlDelegate.Control_Text(cbPause, isPauseDifferent ? iDifferent : RENNOTIA.Bll.ModelService.PcCrownListValue.PauseStr(pause));
                })
            );
        }

        internal void btAdd_Click(object sender, EventArgs e)
        {
            // Opens the add dialog modally, owned by this control. This handler does not reload
            // the grid after the dialog closes.
            MyPcCrownListAdds m_PcCrownListAdds = new MyPcCrownListAdds();
            m_PcCrownListAdds.ShowDialog(this);

        }

        /// <summary>
        /// Supplies cell values in virtual mode. Each request maps the row index to a uuid, reads
        /// that uuid's DataRow, then sets the value, the image flag and the row font.
        /// </summary>
        private void myDGV_PCCrownList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            //数据绑定异常时刷新状态
            if (e.RowIndex >= myDGV_PCCrownList.RowCount)
            {
                // A request past the current RowCount means the binding is stale. The queued
                // callback runs later on the UI thread and, if that row exists by then, hides it
                // unless it is row 0 of a grid with more than one row.
                myDGV_PCCrownList.BeginInvoke(new MyDelegate(() =>
                {
                    if (e.RowIndex < myDGV_PCCrownList.RowCount)
                        myDGV_PCCrownList.Rows[e.RowIndex].Visible = (e.RowIndex == 0 && myDGV_PCCrownList.RowCount > 1) ? true : false;
                }));
                return;
            }

            // RowCount can briefly exceed the index list while a reload runs. Such rows are left
            // empty.
            if (e.RowIndex > BCrownList.extraIdeaIndexList.Count - 1)
            {
                return;
            }
            String extraideauuid = BCrownList.extraIdeaIndexList[e.RowIndex];

            DataRow crownList = GetDataRowByUuid(extraideauuid);

            string propertyName = myDGV_PCCrownList.Columns[e.ColumnIndex].DataPropertyName;

            if (crownList != null)
            {
                SetCellValue(e, crownList, propertyName);

                SetCellImageButton(e, propertyName);

                SetCellFontStyle(e, crownList);
            }

        }

        /// <summary>
        /// Returns the cached DataRow for the uuid. On a cache miss it queries that single uuid (PC
        /// device type) and takes the first row, or null when nothing matches. On a miss Remove
        /// returns false, so the result is added under the uuid. A null result is cached as well,
        /// so later requests for that uuid return null without querying again.
        /// </summary>
        private DataRow GetDataRowByUuid(string uuid)
        {
            DataRow dataRow = null;
            if (uuid != null && BCrownList.bindingDataKey.ContainsKey(uuid))
            {
                dataRow = BCrownList.bindingDataKey[uuid];
            }
            else
            {
                DataTable tables = BCrownList.GetTableALL(this.aDbkey, DeviceType.Pc, null, new string[] { uuid });

                if (tables != null && tables.Rows.Count > 0)
                    dataRow = tables.Rows[0];
                lock (BCrownList.bindingDataKey)
                {
                    if (!BCrownList.bindingDataKey.Remove(uuid))
                        BCrownList.bindingDataKey.Add(uuid, dataRow);
                    else
                        BCrownList.bindingDataKey[dataRow["Extraideauuid"].ToString()] = dataRow;
                }
            }

            return dataRow;
        }

        /// <summary>
        /// Sets e.Value to the raw column text. The six page columns are then rebuilt from their
        /// subchain names, and ShadowStatus is rebuilt as well. Column N gathers subchain N from
        /// each of Row1 to Row6, so Col2 reads Row1Subchain2Name through Row6Subchain2Name.
        /// </summary>
        private void SetCellValue(DataGridViewCellValueEventArgs e, DataRow crownList, string propertyName)
        {
            string tempSubchain1 = string.Empty;
            string tempSubchain2 = string.Empty;
            string tempSubchain3 = string.Empty;
            string tempSubchain4 = string.Empty;
            string tempSubchain5 = string.Empty;
            string tempSubchain6 = string.Empty;
            if (crownList.Table.Columns.Contains(propertyName))
                e.Value = crownList[propertyName].ToString();

            switch (propertyName)
            {
                // Unless the entry itself is tagged Del, the shadow value becomes "status_tag",
                // for example ShadowStatus 7 and ShadowTag 1 give "7_1". CellFormatting splits
                // this string again. For a Del entry the raw status is kept without a tag part. An
                // empty shadow status stays empty.
                case "ShadowStatus":
                    OnlineType tag = (OnlineType)MyConvert.ToInt(crownList["Tag"]);
                    if (!string.IsNullOrEmpty(crownList[propertyName].ToString()))
                    {
                        if (tag != OnlineType.Del)
                            e.Value = crownList[propertyName].ToString() + "_" + crownList["ShadowTag"].ToString();
                    }
                    else
                        e.Value = string.Empty;
                    break;
                case "Col1Name":
                    tempSubchain1 = crownList["Row1Subchain1Name"].ToString();
                    tempSubchain2 = crownList["Row2Subchain1Name"].ToString();
                    tempSubchain3 = crownList["Row3Subchain1Name"].ToString();
                    tempSubchain4 = crownList["Row4Subchain1Name"].ToString();
                    tempSubchain5 = crownList["Row5Subchain1Name"].ToString();
                    tempSubchain6 = crownList["Row6Subchain1Name"].ToString();
                    e.Value = FomatePageCellValue(tempSubchain1, tempSubchain2, tempSubchain3, tempSubchain4, tempSubchain5, tempSubchain6);
                    break;
                case "Col2Name":
                    tempSubchain1 = crownList["Row1Subchain2Name"].ToString();
                    tempSubchain2 = crownList["Row2Subchain2Name"].ToString();
                    tempSubchain3 = crownList["Row3Subchain2Name"].ToString();
                    tempSubchain4 = crownList["Row4Subchain2Name"].ToString();
                    tempSubchain5 = crownList["Row5Subchain2Name"].ToString();
                    tempSubchain6 = crownList["Row6Subchain2Name"].ToString();
                    e.Value = FomatePageCellValue(tempSubchain1, tempSubchain2, tempSubchain3, tempSubchain4, tempSubchain5, tempSubchain6);
                    break;
                case "Col3Name":
                    tempSubchain1 = crownList["Row1Subchain3Name"].ToString();
                    tempSubchain2 = crownList["Row2Subchain3Name"].ToString();
                    tempSubchain3 = crownList["Row3Subchain3Name"].ToString();
                    tempSubchain4 = crownList["Row4Subchain3Name"].ToString();
                    tempSubchain5 = crownList["Row5Subchain3Name"].ToString();
                    tempSubchain6 = crownList["Row6Subchain3Name"].ToString();
                    e.Value = FomatePageCellValue(tempSubchain1, tempSubchain2, tempSubchain3, tempSubchain4, tempSubchain5, tempSubchain6);
                    break;
                case "Col4Name":
                    tempSubchain1 = crownList["Row1Subchain4Name"].ToString();
                    tempSubchain2 = crownList["Row2Subchain4Name"].ToString();
                    tempSubchain3 = crownList["Row3Subchain4Name"].ToString();
                    tempSubchain4 = crownList["Row4Subchain4Name"].ToString();
                    tempSubchain5 = crownList["Row5Subchain4Name"].ToString();
                    tempSubchain6 = crownList["Row6Subchain4Name"].ToString();
                    e.Value = FomatePageCellValue(tempSubchain1, tempSubchain2, tempSubchain3, tempSubchain4, tempSubchain5, tempSubchain6);
                    break;
                case "Col5Name":
                    tempSubchain1 = crownList["Row1Subchain5Name"].ToString();
                    tempSubchain2 = crownList["Row2Subchain5Name"].ToString();
                    tempSubchain3 = crownList["Row3Subchain5Name"].ToString();
                    tempSubchain4 = crownList["Row4Subchain5Name"].ToString();
                    tempSubchain5 = crownList["Row5Subchain5Name"].ToString();
                    tempSubchain6 = crownList["Row6Subchain5Name"].ToString();
                    e.Value = FomatePageCellValue(tempSubchain1, tempSubchain2, tempSubchain3, tempSubchain4, tempSubchain5, tempSubchain6);
                    break;
                case "Col6Name":
                    tempSubchain1 = crownList["Row1Subchain6Name"].ToString();
                    tempSubchain2 = crownList["Row2Subchain6Name"].ToString();
                    tempSubchain3 = crownList["Row3Subchain6Name"].ToString();
                    tempSubchain4 = crownList["Row4Subchain6Name"].ToString();
                    tempSubchain5 = crownList["Row5Subchain6Name"].ToString();
                    tempSubchain6 = crownList["Row6Subchain6Name"].ToString();
                    e.Value = FomatePageCellValue(tempSubchain1, tempSubchain2, tempSubchain3, tempSubchain4, tempSubchain5, tempSubchain6);
                    break;
                // Any other bound column keeps its raw text, provided the DataRow has that column.
                default:
                    if (crownList.Table.Columns.Contains(propertyName))
                        e.Value = crownList[propertyName].ToString();
                    break;
            }
        }


        /// <summary>
        /// Decides which cells draw their clickable image. The status image shows only for the
        /// value 98, whose click opens the audit-failure reason. The shadow image shows only when a
        /// shadow value exists. The page-column edit icons and the pause drop-down icon show only
        /// when exactly one row is selected and this cell is part of it.
        /// </summary>
        private void SetCellImageButton(DataGridViewCellValueEventArgs e, string propertyName)
        {
            var cell = this.myDGV_PCCrownList[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
            if (cell != null)
            {
                switch (propertyName)
                {
                    case "Status":
                        cell.ShowImage = MyConvert.ToInt(e.Value) == 98 ? true : false;
                        break;
                    case "ShadowStatus":
                        cell.ShowImage = string.Empty != e.Value.ToString() ? true : false;
                        break;
                    case "Col1Name":
                    case "Col2Name":
                    case "Col3Name":
                    case "Col4Name":
                    case "Col5Name":
                    case "Col6Name":
                        cell.ShowImage = (selectedUuids != null && selectedUuids.Count == 1 && cell.Selected) ? true : false;
                        break;
                }
            }

            var cellPopup = this.myDGV_PCCrownList[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
            if (cellPopup != null)
            {
                switch (propertyName)
                {
                    case "Pause":
                        cellPopup.ShowImage = (selectedUuids != null && selectedUuids.Count == 1 && cellPopup.Selected) ? true : false;
                        break;
                }
            }
        }
        /// <summary>
        /// Sets the whole row's font from its Tag. It runs on every value request for any cell of
        /// the row, so the row font always follows the latest Tag.
        /// </summary>
        private void SetCellFontStyle(DataGridViewCellValueEventArgs e, DataRow crownList)
        {
            OnlineType onlineType = (OnlineType)MyConvert.ToInt(crownList["Tag"]);
            myDGV_PCCrownList.Rows[e.RowIndex].DefaultCellStyle.Font = MyClass.Common.GetTreeViewFontStyle(onlineType);
        }

        /// <summary>
        /// Joins the six names with Environment.NewLine and adds no newline after the last one.
        /// Empty names still take a line, so the cell always has six lines. For example, "A", "",
        /// "C" and three empty names give "A\r\n\r\nC\r\n\r\n\r\n". These columns wrap text, and
        /// the 78-pixel row template leaves room for the lines.
        /// </summary>
        private string FomatePageCellValue(string pageSubchain1, string pageSubchain2, string pageSubchain3, string pageSubchain4, string pageSubchain5, string pageSubchain6)
        {
            string tempCellValue = string.Empty;
            tempCellValue += pageSubchain1 + Environment.NewLine;
            tempCellValue += pageSubchain2 + Environment.NewLine;
            tempCellValue += pageSubchain3 + Environment.NewLine;
            tempCellValue += pageSubchain4 + Environment.NewLine;
            tempCellValue += pageSubchain5 + Environment.NewLine;
            tempCellValue += pageSubchain6;
            return tempCellValue;

        }

        /// <summary>
        /// Turns raw cell values into what is displayed: tag and local-state codes become icons,
        /// and status and pause codes become text. It also restyles rows by tag and local state. A
        /// null value is left untouched.
        /// </summary>
        private void myDGV_PCCrownList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }
            if (myDGV_PCCrownList.Rows.Count < e.RowIndex)
            {
                return;
            }
            // Only all-digit text is treated as a code. Anything else falls back to the blank
            // icon.
            var regex = new Regex("^\\d+$");
            OnlineType onlineType;
            ErrorCode errorCode;
            switch (myDGV_PCCrownList.Columns[e.ColumnIndex].Name)
            {
                case "C_Img":
                    if (String.IsNullOrEmpty(e.Value.ToString()) || !regex.IsMatch(e.Value.ToString()))
                    {
                        //暂停的用户删除数据后，由究竟的用户进来，滚动条到暂停用户的位置，且没有点击暂停用户的数据，就报错
                        e.Value = Resources.gridview_none;
                        break;
                    }
                    // Add and Upd only switch the icon. A tag value that matches no known case
                    // shows the error icon.
                    onlineType = (OnlineType)MyTools.MyToInt32(e.Value);
                    switch (onlineType)
                    {
                        // Only Default and Del change the row style. Default clears the cell styles
                        // (the row's colour shows) and makes the cells editable; Del greys the row
                        // and makes it read-only.
                        case OnlineType.Default://无格式
                            e.Value = Resources.gridview_none;
                            foreach (DataGridViewCell cell in myDGV_PCCrownList.Rows[e.RowIndex].Cells)
                            {
                                cell.Style = new DataGridViewCellStyle();
                            }
                            if (myDGV_PCCrownList.Rows[e.RowIndex].ReadOnly)
                            {
                                myDGV_PCCrownList.Rows[e.RowIndex].ReadOnly = false;
                            }
                            break;
                        case OnlineType.Add://新增
                            e.Value = Resources.gridview_add;
                            break;
                        case OnlineType.Upd://修改
                            e.Value = Resources.gridview_update;
                            break;
                        case OnlineType.Del://删除
                            e.Value = Resources.gridview_delete;
                            foreach (DataGridViewCell cell in myDGV_PCCrownList.Rows[e.RowIndex].Cells)
                            {
                                cell.Style = new DataGridViewCellStyle() { ForeColor = Color.Gray };
                            }
                            myDGV_PCCrownList.Rows[e.RowIndex].ReadOnly = true;
                            break;
                        default:
                            e.Value = Resources.gridview_error;
                            break;
                    }
                    // Marks the value as final, so the grid does not try to convert the Image any
                    // further.
                    e.FormattingApplied = true;
                    break;
                // Any non-zero local-state code shows the error icon and turns the row text
                // LightCoral. The cell's tooltip comes from ErrorCodeMessage for the code read
                // back from the cell's value. A Default code restores the normal window text
                // colour.
                case "C_LocalState":
                    if (String.IsNullOrEmpty(e.Value.ToString()) || !regex.IsMatch(e.Value.ToString()))
                    {
                        e.Value = Resources.gridview_none;
                        break;
                    }
                    errorCode = (ErrorCode)MyTools.MyToInt32(e.Value);

                    DataGridViewCell localStateCell = myDGV_PCCrownList[e.ColumnIndex, e.RowIndex];
                    localStateCell.ToolTipText = ErrorCodeMessage.GetMessage((ErrorCode)MyTools.MyToInt32(localStateCell.Value));

                    switch (errorCode)
                    {
                        case ErrorCode.Default://正常
                            e.Value = Resources.gridview_none;
                            myDGV_PCCrownList.Rows[e.RowIndex].DefaultCellStyle.ForeColor = SystemColors.WindowText;
                            break;
                        default:
                            e.Value = Resources.gridview_error;
                            myDGV_PCCrownList.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.LightCoral;
                            break;
                    }
                    break;
                case "C_Status":
                    if (e.Value.Equals(""))
                    {
                        break;
                    }
                    // Non-empty status codes become display text through StatusValue. An empty
                    // value is shown as is.
                    e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(e.Value);//status
                    break;
                case "C_ShadowStatus":
                    if (e.Value.Equals(""))
                    {
                        break;
                    }

                    // Expects the "status_tag" text from SetCellValue. The status part becomes
                    // display text. A Del tag strikes out the cell font, and any other tag makes
                    // it regular. A non-numeric tag part makes int.Parse throw. An empty status or
                    // tag part returns early and keeps the raw text.
                    string[] statusList = e.Value.ToString().Split('_');
                    if (statusList.Length > 0)
                    {
                        if (string.IsNullOrEmpty(statusList[0])) return;
                        e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(statusList[0]);//status
                    }

                    if (statusList.Length > 1)
                    {
                        if (string.IsNullOrEmpty(statusList[1])) return;
                        OnlineType tag = (OnlineType)int.Parse(statusList[1]);
                        myDGV_PCCrownList["C_ShadowStatus", e.RowIndex].Style = new DataGridViewCellStyle() { Font = (tag == OnlineType.Del ? MyFont.Strike : MyFont.Regular) };
                    }
                    e.FormattingApplied = true;
                    break;
                case "C_Pause":
                    // Values that already equal one of the two AppSetting pause strings are left
                    // alone. Anything else goes through ToBool and is rendered with PauseStr.
                    if (e.Value.ToString() != AppSetting.SuperCrownideaPauseTrueString && e.Value.ToString() != AppSetting.SuperCrownideaPauseFalseString)
                    {
                        e.Value = RENNOTIA.Bll.ModelService.PcCrownListValue.PauseStr(MyConvert.ToBool(e.Value));
                        e.FormattingApplied = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds a hover tooltip with the name and URL of the six subchains behind a page column,
        /// read from the database on each hover. Column c uses ranks c, c+6, c+12, c+18, c+24 and
        /// c+30, so C_Col2 uses RP2, RP8, RP14, RP20, RP26 and RP32. Subchains are listed in rank
        /// order, one "name url" line each. Unnamed subchains are left out.
        /// </summary>
        private void myDGV_PCCrownList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (e.RowIndex > BCrownList.extraIdeaIndexList.Count - 1) return;
            string extraideauuid = BCrownList.extraIdeaIndexList[e.RowIndex];


            List<CrownListSubchainRank> subchainranks = new List<CrownListSubchainRank>();


            switch (myDGV_PCCrownList.Columns[e.ColumnIndex].Name)
            {
                case "C_Col1":
                    subchainranks.Add(CrownListSubchainRank.RP1);
                    subchainranks.Add(CrownListSubchainRank.RP7);
                    subchainranks.Add(CrownListSubchainRank.RP13);
                    subchainranks.Add(CrownListSubchainRank.RP19);
                    subchainranks.Add(CrownListSubchainRank.RP25);
                    subchainranks.Add(CrownListSubchainRank.RP31);
                    break;
                case "C_Col2":
                    subchainranks.Add(CrownListSubchainRank.RP2);
                    subchainranks.Add(CrownListSubchainRank.RP8);
                    subchainranks.Add(CrownListSubchainRank.RP14);
                    subchainranks.Add(CrownListSubchainRank.RP20);
                    subchainranks.Add(CrownListSubchainRank.RP26);
                    subchainranks.Add(CrownListSubchainRank.RP32);
                    break;
                case "C_Col3":
                    subchainranks.Add(CrownListSubchainRank.RP3);
                    subchainranks.Add(CrownListSubchainRank.RP9);
                    subchainranks.Add(CrownListSubchainRank.RP15);
                    subchainranks.Add(CrownListSubchainRank.RP21);
                    subchainranks.Add(CrownListSubchainRank.RP27);
                    subchainranks.Add(CrownListSubchainRank.RP33);
                    break;
                case "C_Col4":
                    subchainranks.Add(CrownListSubchainRank.RP4);
                    subchainranks.Add(CrownListSubchainRank.RP10);
                    subchainranks.Add(CrownListSubchainRank.RP16);
                    subchainranks.Add(CrownListSubchainRank.RP22);
                    subchainranks.Add(CrownListSubchainRank.RP28);
                    subchainranks.Add(CrownListSubchainRank.RP34);
                    break;
                case "C_Col5":
                    subchainranks.Add(CrownListSubchainRank.RP5);
                    subchainranks.Add(CrownListSubchainRank.RP11);
                    subchainranks.Add(CrownListSubchainRank.RP17);
                    subchainranks.Add(CrownListSubchainRank.RP23);
                    subchainranks.Add(CrownListSubchainRank.RP29);
                    subchainranks.Add(CrownListSubchainRank.RP35);
                    break;
                case "C_Col6":
                    subchainranks.Add(CrownListSubchainRank.RP6);
                    subchainranks.Add(CrownListSubchainRank.RP12);
                    subchainranks.Add(CrownListSubchainRank.RP18);
                    subchainranks.Add(CrownListSubchainRank.RP24);
                    subchainranks.Add(CrownListSubchainRank.RP30);
                    subchainranks.Add(CrownListSubchainRank.RP36);
                    break;
                default:
                    break;
            }
            // Any column other than the six page columns leaves the tooltip as it was.
            if (subchainranks.Count <= 0)
            {
                return;
            }
            List<MCrownList> crownLists = BCrownList.GetSubchainsByUuids(this.aDbkey, new List<string>() { extraideauuid });
            if (crownLists == null || crownLists.Count <= 0 || crownLists[0].SubchainList == null)
            {
                return;
            }

            List<MCrownListSubchain> subchains = (from r in crownLists[0].SubchainList
                                                  where subchainranks.Contains(r.Rank)
                                                  select r).ToList();
            subchains.Sort(delegate(MCrownListSubchain x, MCrownListSubchain y)
                {
                    return x.Rank.CompareTo(y.Rank);
                });
            if (subchains == null || subchains.Count <= 0)
            {
                return;
            }
            string StrName = string.Empty;

            foreach (var item in subchains)
            {
                if (!string.IsNullOrEmpty(item.Name))
                {
                    StrName += string.Format("{0} {1}\r\n", item.Name, item.Url);
                }
            }
            MyDataGridViewTextAndImageCell cell = this.myDGV_PCCrownList[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;

            cell.ToolTipText = StrName;

        }

        /// <summary>
        /// Loads every selected entry and opens the column editor for the given page. When the
        /// editor returns OK, its results are saved through UpdateCrownList, with the group uuid of
        /// each result to refresh.
        /// </summary>
        private void ModifyRow(CrownListPageType pageType)
        {
            List<MCrownList> crownLists = BCrownList.GetExtraideaByIDs(aDbkey, selectedUuids);
            if (crownLists == null || crownLists.Count == 0)
            {
                return;
            }
            MyPCCrownListColumnEdit m_MyPCCrownListColumnEdit = new MyPCCrownListColumnEdit(pageType, crownLists);
            if (m_MyPCCrownListColumnEdit.ShowDialog() == DialogResult.OK)
            {

                UpdateCrownList(m_MyPCCrownListColumnEdit.EditResults, m_MyPCCrownListColumnEdit.EditResults.Select(r => r.Groupuuid).ToList());
            }
        }

        /// <summary>
        /// Acts only when the click falls inside the cell's image rectangle. The rectangle starts
        /// at cell.ImageLocation and is compared with the mouse position in grid client
        /// coordinates, so ImageLocation must use the same coordinates. Page-column icons open the
        /// editor for the whole selection, the shadow icon opens a preview of the shadow, and the
        /// status icon shows the audit-failure reason.
        /// </summary>
        private void myDGV_PCCrownList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            MyDataGridViewTextAndImageCell cell = this.myDGV_PCCrownList[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
            MyTipDialog m_Tip;
            if (cell != null && cell.Image != null)
            {
                Point point = cell.ImageLocation;
                Rectangle r = new Rectangle(point, cell.Image.Size);
                Point p = this.myDGV_PCCrownList.PointToClient(MousePosition);
                if (r.Contains(p))
                {
                    string extraideauuid = BCrownList.extraIdeaIndexList[e.RowIndex];
                    switch (myDGV_PCCrownList.Columns[e.ColumnIndex].Name)
                    {
                        case "C_Col1":
                            #region 投放类型过滤
                            // The page editor does not open for rows that are not cached, or for
                            // rows tagged Del.
                            if (!BCrownList.bindingDataKey.ContainsKey(extraideauuid)) return;
                            DataRow crownList1 = BCrownList.bindingDataKey[extraideauuid];
                            OnlineType onlineType1 = (OnlineType)MyConvert.ToShort(crownList1["Tag"]);
                            if (onlineType1 == OnlineType.Del) return;
                            #endregion
                            ModifyRow(CrownListPageType.Col1);
                            break;
                        case "C_Col2":
                            #region 投放类型过滤
                            if (!BCrownList.bindingDataKey.ContainsKey(extraideauuid)) return;
                            DataRow crownList2 = BCrownList.bindingDataKey[extraideauuid];
                            OnlineType onlineType2 = (OnlineType)MyConvert.ToShort(crownList2["Tag"]);
                            if (onlineType2 == OnlineType.Del) return;
                            #endregion
                            ModifyRow(CrownListPageType.Col2);
                            break;
                        case "C_Col3":
                            #region 投放类型过滤
                            if (!BCrownList.bindingDataKey.ContainsKey(extraideauuid)) return;
                            DataRow crownList3 = BCrownList.bindingDataKey[extraideauuid];
                            OnlineType onlineType3 = (OnlineType)MyConvert.ToShort(crownList3["Tag"]);
                            if (onlineType3 == OnlineType.Del) return;
                            #endregion
                            ModifyRow(CrownListPageType.Col3);
                            break;
                        case "C_Col4":
                            #region 投放类型过滤
                            if (!BCrownList.bindingDataKey.ContainsKey(extraideauuid)) return;
                            DataRow crownList4 = BCrownList.bindingDataKey[extraideauuid];
                            OnlineType onlineType4 = (OnlineType)MyConvert.ToShort(crownList4["Tag"]);
                            if (onlineType4 == OnlineType.Del) return;
                            #endregion
                            ModifyRow(CrownListPageType.Col4);
                            break;
                        case "C_Col5":
                            #region 投放类型过滤
                            if (!BCrownList.bindingDataKey.ContainsKey(extraideauuid)) return;
                            DataRow crownList5 = BCrownList.bindingDataKey[extraideauuid];
                            OnlineType onlineType5 = (OnlineType)MyConvert.ToShort(crownList5["Tag"]);
                            if (onlineType5 == OnlineType.Del) return;
                            #endregion
                            ModifyRow(CrownListPageType.Col5);
                            break;
                        case "C_Col6":
                            #region 投放类型过滤
                            if (!BCrownList.bindingDataKey.ContainsKey(extraideauuid)) return;
                            DataRow crownList6 = BCrownList.bindingDataKey[extraideauuid];
                            OnlineType onlineType6 = (OnlineType)MyConvert.ToShort(crownList6["Tag"]);
                            if (onlineType6 == OnlineType.Del) return;
                            #endregion
                            ModifyRow(CrownListPageType.Col6);
                            break;
                        case "C_ShadowStatus":
                            MyPCCrownListPreview shadowPreview = new MyPCCrownListPreview(BCrownList.GetCrownListShadowByUuid(aDbkey, extraideauuid));
                            shadowPreview.ShowDialog();
                            break;
                        case "C_Status":
                            // Reads the failure reason from the cached row. The status image shows
                            // only for the value 98, and the row has just been painted, so it is
                            // normally cached.
                            m_Tip = new MyTipDialog("审核未通过", BCrownList.bindingDataKey[extraideauuid]["AuditFailedReason"].ToString());
                            m_Tip.Show(Control.MousePosition);
                            break;
                    }
                }
            }

            // The grid runs with EditProgrammatically, so it never enters edit mode by itself. A
            // click on the pause drop-down image makes that cell current and calls BeginEdit,
            // which opens the combo editor.
            if (this.myDGV_PCCrownList.Columns[e.ColumnIndex].Name == "C_Pause")
            {
                MyDataGridViewImageDropDownCell cellPause = (MyDataGridViewImageDropDownCell)this.myDGV_PCCrownList[e.ColumnIndex, e.RowIndex];
                if (cellPause != null)
                {
                    Point point = cellPause.ImageLocation;
                    Rectangle r = new Rectangle(point, cellPause.Image.Size);
                    Point p = this.myDGV_PCCrownList.PointToClient(MousePosition);
                    if (r.Contains(p))
                    {
                        switch (this.myDGV_PCCrownList.Columns[e.ColumnIndex].Name)
                        {
                            case "C_Pause":
                                this.myDGV_PCCrownList.CurrentCell = cellPause;
                                this.myDGV_PCCrownList.BeginEdit(true);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the old selection list and shows the new selected/total count. A shift-click
        /// range can be large, and the refresh runs several database checks, so in that case the
        /// edit-panel and button refresh runs under a progress dialog. Otherwise it runs directly.
        /// </summary>
        private void myDGV_PCCrownList_SelectionChanged(object sender, EventArgs e)
        {
            if (selectedUuids == null)
            {
                selectedUuids = new List<string>();
            }
            selectedUuids.Clear();

            lbCount.Text = string.Format("{0}/{1}", this.myDGV_PCCrownList.Rows.GetRowCount(DataGridViewElementStates.Selected), BCrownList.extraIdeaIndexList.Count);
            if (MultiSelected)
            {
                this.iShowStateProgress = new ShowStateProgress("数据选取/计算各异中...", () =>
                {
                    this.SetTableEditAreaAfterSelectChange();
                    UpdateButtonState();
                });
                this.iShowStateProgress.ShowDialog();
            }
            else
            {
                this.SetTableEditAreaAfterSelectChange();
                UpdateButtonState();
            }
            MultiSelected = false;
        }

        /// <summary>
        /// Recomputes toolbar state from the selection. It re-syncs the header filter icons and
        /// rebuilds the error list from the distinct non-zero local-state codes. Then it asks the
        /// database which tags are present and whether any selected entry has a shadow. Default
        /// enables delete, Add and Upd enable delete and restore, and Del enables restore. Shadow
        /// delete also needs a shadow. Preview needs exactly one selected entry. The buttons are
        /// set through BeginInvoke, so the update always lands on the UI thread.
        /// </summary>
        public void UpdateButtonState()
        {
            MyLog.Windows.Print.Debug("Begin IsButtonState");
            bool aDel = false;//删除
            bool aHaveShadow = false;//存在影子创意
            bool aRecover = false;//还原

            foreach (DataGridViewColumn column in myDGV_PCCrownList.Columns)
            {
                MyDataGridViewAutoFilterColumnHeaderCell aCell = column.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                if (aCell != null)
                {
                    aCell.Filtered = BCrownList.CurrentFilters.ContainsKey(column.Name);
                }
            }

            Dictionary<OnlineType, int> onlineTypeDic = new Dictionary<OnlineType, int>();
            myErrorMessagecs_content.ListMessageClear();

            // Code 0 means no error and is not listed.
            HashSet<int> eCode = BCrownList.isHaveOtherLocalState(this.aDbkey, selectedUuids);
            foreach (int errorInt in eCode)
            {
                if (!errorInt.Equals(0))
                {
                    myErrorMessagecs_content.ErrorMessageAdd((ErrorCode)errorInt);
                }
            }

            if (BCrownList.isHaveTag(this.aDbkey, OnlineType.Default, selectedUuids))
                onlineTypeDic.Add(OnlineType.Default, 1);
            if (BCrownList.isHaveTag(this.aDbkey, OnlineType.Add, selectedUuids))
                onlineTypeDic.Add(OnlineType.Add, 1);
            if (BCrownList.isHaveTag(this.aDbkey, OnlineType.Upd, selectedUuids))
                onlineTypeDic.Add(OnlineType.Upd, 1);
            if (BCrownList.isHaveTag(this.aDbkey, OnlineType.Del, selectedUuids))
                onlineTypeDic.Add(OnlineType.Del, 1);


            if (!aHaveShadow)
            {
                // Maps the selected uuids to their ExtraideaId values and asks whether any shadow
                // exists for them.
                List<MCrownList> extideaId = BCrownList.GetExtraideaByIDs(this.aDbkey, selectedUuids);
                string[] extideaIds = extideaId.Select(i => i.ExtraideaId.ToString()).ToArray();
                if (BCrownList.isHaveShadow(this.aDbkey, extideaIds))
                    aHaveShadow = true;
            }

            foreach (var item in onlineTypeDic.Keys)
            {
                switch (item)
                {
                    case OnlineType.Default: //无格式
                        aDel = true;
                        break;
                    case OnlineType.Add://新增
                    case OnlineType.Upd://修改
                        aDel = true;
                        aRecover = true;
                        break;
                    case OnlineType.Del:  //删除
                        aRecover = true;
                        break;
                }
            }
            this.BeginInvoke(new MyDelegate(() =>
            {
                button_delete.Enabled = aDel;
                btShadowDelete.Enabled = aDel && aHaveShadow;
                button_restore.Enabled = aRecover;
                btn_preview.Enabled = selectedUuids.Count == 1;
                myErrorMessagecs_content.RefreshErrorMessage();//每次都刷新，否则不会显示所有相关信息
            }));
            MyLog.Windows.Print.Debug("End IsButtonState");

        }

        /// <summary>
        /// Refreshes the account key when a user is logged in and returns while the key is still
        /// null. It then sets the PC crown-list tab's error flag from isHaveOtherLocalState, called
        /// with ErrorCode.Default and DeviceType.Pc. The tab bar is updated on its own UI thread.
        /// </summary>
        public void UpdateTabErrorInfo()
        {
            if (BUser.CurrentUser != null)
            {
                this.aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
            }

            if (aDbkey == null)
                return;

            MyApplication.C_TabBar.BeginInvoke(new MyDelegate(() =>
            {
                MyApplication.C_TabBar.UpdateTabError(Melrorix.MyControl.MyControl.TabItem.PCCrownlist, BCrownList.isHaveOtherLocalState(this.aDbkey, ErrorCode.Default, DeviceType.Pc));
            }));
        }


        /// <summary>
        /// Saves edited entries. Before saving, each entry's local state is reset, SetRowCol runs,
        /// the entry is validated against the account's domains and its tag is recomputed. The
        /// database update and group-node refresh run under a progress dialog. Then the cached rows
        /// of selectedUuids are dropped and the grid repaints, so CellValueNeeded reads fresh rows.
        /// Only the selected uuids are dropped, so the edited entries must be the selected ones.
        /// Buttons, tab error and edit panel are refreshed last.
        /// </summary>
        private void UpdateCrownList(List<MCrownList> crownLists, List<string> groupuuids)
        {
            if (crownLists == null || crownLists.Count == 0)
            {
                return;
            }
            foreach (MCrownList crownList in crownLists)
            {
                crownList.LocalState = ErrorCode.Default;
                crownList.SetRowCol();
                crownList.LocalState = RENNOTIA.Bll.ModelService.PcCrownListValue.Validate(crownList, BAccount.CurrentAccount.domains);
                RENNOTIA.Bll.ModelService.PcCrownListValue.GetTag(crownList);
            }

            this.iShowStateProgress = new ShowStateProgress("数据更新中...", () =>
            {
                BCrownList.Update(this.aDbkey, crownLists, null);
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, groupuuids);
                this.Invoke(new MyControlDelegate.DisplayHandler(() =>
                {
                    lock (BCrownList.bindingDataKey)
                    {
                        foreach (String uuid in selectedUuids)
                        {
                            BCrownList.bindingDataKey.Remove(uuid);
                        }
                    }
                    this.myDGV_PCCrownList.Refresh();
                }));
            });
            this.iShowStateProgress.ShowDialog();

            UpdateButtonState();
            UpdateTabErrorInfo();


            SetTableEditAreaAfterSelectChange();
        }

        /// <summary>
        /// Applies one pause value to every selected entry and saves them through UpdateCrownList.
        /// PauseTag records whether the value differs from the backup. For example, with
        /// PauseBackup true, setting false gives Modify, and setting true again gives Default.
        /// Group uuids are collected without duplicates.
        /// </summary>
        private void UpdatePause(bool pause)
        {
            IList<MCrownList> crownLists = BCrownList.GetListPauseByIndex(aDbkey, this.selectedUuids.ToArray(), pause);
            List<MCrownList> crownListsForUpdate = new List<MCrownList>();
            HashSet<string> groupUuids = new HashSet<string>();
            foreach (MCrownList crownList in crownLists)
            {
                crownList.Pause = pause;
                crownList.PauseTag = (crownList.Pause == crownList.PauseBackup) ? ColumnState.Default : ColumnState.Modify;
                crownList.LocalState = RENNOTIA.Bll.ModelService.PcCrownListValue.Validate(crownList, BAccount.CurrentAccount.domains);
                RENNOTIA.Bll.ModelService.PcCrownListValue.GetTag(crownList);

                crownListsForUpdate.Add(crownList);
                if(!groupUuids.Contains(crownList.Groupuuid)) {
                    groupUuids.Add(crownList.Groupuuid);
                }
            }
            UpdateCrownList(crownListsForUpdate, new List<string>(groupUuids));
        }

        private void myDGV_PCCrownList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // Takes the uuid from the hidden C_ID column. Only cached rows move the account tree
            // to the entry's plan and group.
            var extraideauuid = myDGV_PCCrownList["C_ID", e.RowIndex].Value.ToString();
            if (BCrownList.bindingDataKey.ContainsKey(extraideauuid))
            {
                MCrownList extraidea = BCrownList.GetExtraideaByID(aDbkey, extraideauuid);
                if (extraidea != null)
                {
                    MyApplication.C_Account.ExpandPlan(BAccount.CurrentAccount.Accountuuid, extraidea.Planuuid, extraidea.Groupuuid);
                }
            }
        }

        /// <summary>
        /// Ends an in-grid edit without leaving stale display. Clearing the dirty flag keeps the
        /// editor's value from being treated as pending. For a single selection, CurrentCell is set
        /// to null, which forces the grid out of edit mode. The row is then reselected and
        /// repainted, and the current cell is put back.
        /// </summary>
        private void recoverDispalyAfterEdit()
        {
            if (this.myDGV_PCCrownList.IsCurrentCellDirty)
            {
                this.myDGV_PCCrownList.NotifyCurrentCellDirty(false);
            }

            if (selectedUuids.Count == 1)
            {
                int rowIndex = this.myDGV_PCCrownList.CurrentCell.RowIndex;
                DataGridViewCell currentCell = this.myDGV_PCCrownList.CurrentCell;
                this.myDGV_PCCrownList.CurrentCell = null;
                this.myDGV_PCCrownList.Rows[rowIndex].Selected = true;
                this.myDGV_PCCrownList.Refresh();
                this.myDGV_PCCrownList.CurrentCell = currentCell;
            }
        }



        private void myDGV_PCCrownList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // 在编辑状态时，必须先处理这些。然后程序才可以正常执行其他操作。
            if (myDGV_PCCrownList.IsCurrentCellInEditMode)
            {
                // A click on a different cell while the combo editor is open closes the editor
                // first.
                if (e.ColumnIndex != this.myDGV_PCCrownList.CurrentCell.ColumnIndex ||
                     e.RowIndex != this.myDGV_PCCrownList.CurrentCell.RowIndex)
                {
                    recoverDispalyAfterEdit();
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                // A right click refreshes the button states before the context menu uses them.
                rightClickRowIndex = e.RowIndex;
                UpdateButtonState();
            }
            if (e.Button == MouseButtons.Left && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                // Records a shift+left click, so the SelectionChanged that follows runs under a
                // progress dialog.
                MultiSelected = true;
            }
        }

        /// <summary>
        /// The default order is rowid descending. It is set only while sqlSorts is still null, so a
        /// sort chosen by a header click survives later reloads.
        /// </summary>
        private void InitSqlSort()
        {
            if (sqlSorts == null)
            {
                sqlSorts = new List<SqlSort>();
                sqlSorts.Add(new SqlSort() { ColumnName = "rowid", Order = Order.desc });

            }
        }

        /// <summary>
        /// Replaces the sort. Status and Pause sort on their own column. Every other column sorts
        /// by creation time, with the uuid as a tiebreaker. So clicking C_Col3 orders rows by
        /// creation time, not by the column's text.
        /// </summary>
        private void SetSqlSortByDataPropertyName(string dataPropertyName, Order order)
        {
            sqlSorts.Clear();
            switch (dataPropertyName)
            {
                case "Status":
                    sqlSorts.Add(new SqlSort()
                    {
                        ColumnName = ColumnName.ECrownList.Status.ToString(),
                        Order = order
                    });
                    break;
                case "Pause":
                    sqlSorts.Add(new SqlSort()
                    {
                        ColumnName = ColumnName.ECrownList.Pause.ToString(),
                        Order = order
                    });
                    break;
                default:
                    //添加的时候创建时间一样，以后排序结果不会改变
                    sqlSorts.Add(new SqlSort()
                    {
                        ColumnName = ColumnName.ECrownList.CreateTime.ToString(),
                        Order = order
                    });
                    sqlSorts.Add(new SqlSort()
                    {
                        ColumnName = ColumnName.ECrownList.Extraideauuid.ToString(),
                        Order = order
                    });
                    break;
            }
        }


        /// <summary>
        /// Toggle state for header sorting. A new column starts ascending, and each further click
        /// on the same column flips the order. Example: Status asc, Status desc, then Pause asc.
        /// </summary>
        string lastOrderColumnName = string.Empty;
        Order tempOrder;
        private void myDGV_PCCrownList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (lastOrderColumnName != myDGV_PCCrownList.Columns[e.ColumnIndex].DataPropertyName) tempOrder = Order.asc;
            else tempOrder = tempOrder.Equals(Order.asc) ? Order.desc : Order.asc;
            lastOrderColumnName = myDGV_PCCrownList.Columns[e.ColumnIndex].DataPropertyName;
            SetSqlSortByDataPropertyName(myDGV_PCCrownList.Columns[e.ColumnIndex].DataPropertyName, tempOrder);
            // The new order takes effect through a full reload.
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        bool iEventCombox = true;

        /// <summary>
        /// The grid reuses its editing control. The items are copied on every edit; iEventCombox
        /// makes sure SelectionChangeCommitted is attached only on the first edit. Attaching the
        /// handler again on each edit would run UpdatePause once per attachment for a single commit.
        /// </summary>
        private void myDGV_PCCrownList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //只有在你开始编辑后才能遍历形式上使用该列的ComboBox
            DataGridView dgv = sender as DataGridView;
            if (e.Control.GetType() == typeof(DataGridViewMyImageDropDownEditingControl))
            {
                ComboBox cb = (ComboBox)e.Control;
                // The editor's items are replaced with a copy of cbPause's items, including the
                // iDifferent item when present, so both combos always offer the same choices.
                cb.Items.Clear();
                object[] temp = new object[this.cbPause.Items.Count];
                this.cbPause.Items.CopyTo(temp, 0);
                cb.Items.AddRange(temp);
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                cb.Tag = dgv.CurrentCell.ColumnIndex;
                if (iEventCombox == true)
                {
                    cb.SelectionChangeCommitted += new EventHandler(cbPause_SelectionChangeCommitted);
                    iEventCombox = false;
                }
            }
            // Shows the cell's current pause text in the editor when it opens.
            switch (dgv.Columns[dgv.CurrentCell.ColumnIndex].DataPropertyName)
            {
                case "Pause":
                    ComboBox c = (ComboBox)e.Control;
                    c.Text = dgv.CurrentCell.Value.ToString();
                    break;
            }
        }

        /// <summary>
        /// Handles a selection in the edit-panel pause combo. Choosing iDifferent, or nothing, is
        /// ignored; that guard matters because the iDifferent item's Value is the int -1, and the
        /// bool unbox below would throw on it. A real choice removes the iDifferent item, applies
        /// the pause to every selected entry and restores the grid display.
        /// </summary>
        private void cbPause_SelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            MyItem temp = (MyItem)cb.SelectedItem;

            if (cb.Name == "cbPause")
            {
                if (temp == null || temp.Text == iDifferent) return;
                if (cb.Items.Count > 2)
                {
                    for (int i = 0; i < cb.Items.Count; i++)
                    {
                        MyItem item = cb.Items[i] as MyItem;
                        if (item.Text == iDifferent)
                        {
                            cb.Items.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            if (temp == null) return;
            UpdatePause((bool)temp.Value);
            recoverDispalyAfterEdit();
        }

        /// <summary>
        /// Handles a commit in the grid's pause editor. SelectionChangeCommitted is raised only by
        /// user choices, so setting the editor's text programmatically does not save anything. The
        /// same iDifferent guard applies before the (bool) unbox.
        /// </summary>
        private void cbPause_SelectionChangeCommitted(object sender, EventArgs e)
        {


            ComboBox cb = (ComboBox)sender;
            MyItem temp = (MyItem)cb.SelectedItem;
            if (temp == null || temp.Text == iDifferent) return;

            if (cb.Name == "cbPause")
            {

                if (temp.Text == iDifferent) return;
                if (cb.Items.Count > 2)
                {
                    for (int i = 0; i < cb.Items.Count; i++)
                    {
                        MyItem item = cb.Items[i] as MyItem;
                        if (item.Text == iDifferent)
                        {
                            cb.Items.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            if (temp == null) return;
            UpdatePause((bool)temp.Value);
            recoverDispalyAfterEdit();
        }



        /// <summary>
        /// Used by the edit-panel buttons. It loads the selected entries, opens the column editor
        /// for the page and saves the results on OK through UpdateCrownList.
        /// </summary>
        private void ModifyColumn(CrownListPageType pageType)
        {
            List<MCrownList> crownLists = BCrownList.GetExtraideaByIDs(aDbkey, selectedUuids);
            if (crownLists == null || crownLists.Count == 0)
            {
                return;
            }
            MyPCCrownListColumnEdit m_MyPCCrownListColumnEdit = new MyPCCrownListColumnEdit(pageType, crownLists);
            if (m_MyPCCrownListColumnEdit.ShowDialog() == DialogResult.OK)
            {
                UpdateCrownList(m_MyPCCrownListColumnEdit.EditResults, m_MyPCCrownListColumnEdit.EditResults.Select(r => r.Groupuuid).ToList());
            }
        }

        private void btColumnEdit_Click(object sender, EventArgs e)
        {
            MyButton btn = sender as MyButton;
            if (btn != null && !string.IsNullOrEmpty(btn.Name))
            {
                // The page number comes from the last character of the button's name and is cast
                // directly to CrownListPageType, so btCol4 gives value 4. A name that does not end
                // in a digit makes int.Parse throw.
                ModifyColumn((CrownListPageType)(int.Parse(btn.Name[btn.Name.Length - 1].ToString())));
            }
        }
        /// <summary>
        /// Deletes the selected entries according to their tag. Error and Add entries are deleted
        /// from the database outright. Default and Upd entries are marked Del and their cached rows
        /// dropped. Entries already tagged Del are skipped. Groups of the outright deletions are
        /// re-validated, and every affected group node is refreshed. IsDeleteLoading tells the
        /// caller whether a full reload is needed.
        /// </summary>
        public void CrownListDelete()
        {
            List<MCrownList> downList = new List<MCrownList>();
            List<string> ePriceBeUuids = new List<string>();     //　存储能删除的数据的uuid
            List<string> effectGroupIds = new List<string>();   //　存储实际删除数据的推广组uuid
            List<DeviceType> deviceTypes = new List<DeviceType>();

            // 获得实际删除数据的推广组uuid
            IList<MCrownList> crownLists = BCrownList.GetExtraideaByIDs(aDbkey, selectedUuids);
            // Every selected entry's group is refreshed afterwards, including groups where nothing
            // was removed.
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MCrownList ci in crownLists)
            {
                grpUuids.Add(ci.Groupuuid);
            }

            //筛选可以删除的数据
            foreach (MCrownList item in crownLists)
            {
                OnlineType tag = item.Tag;
                switch (tag)
                {
                    case OnlineType.Error:
                    case OnlineType.Add://新增（直接删除）
                        ePriceBeUuids.Add(item.Extraideauuid);
                        effectGroupIds.Add(item.Groupuuid);
                        if (!deviceTypes.Contains((DeviceType)item.DeviceType))
                            deviceTypes.Add((DeviceType)item.DeviceType);

                        // The check after the loop keeps IsDeleteLoading true when any row is
                        // deleted outright. When true, the click handler reloads the whole list
                        // instead of repainting.
                        IsDeleteLoading = true;
                        break;
                    case OnlineType.Default://无格式（改成del）
                    case OnlineType.Upd://修改（改成del）
                        downList.Add(item);
                        item.Tag = OnlineType.Del;
                        lock (BCrownList.bindingDataKey)
                        {
                            BCrownList.bindingDataKey.Remove(item.Extraideauuid);
                        }
                        IsDeleteLoading = false;
                        break;
                }

            }
            // Any outright deletion forces a full reload, because rows vanish from the index list.
            if (ePriceBeUuids.Count > 0)
            {
                IsDeleteLoading = true;
            }
            BCrownList.DeleteById(aDbkey, ePriceBeUuids.ToArray()); //直接删除数据用DeleteById
            BCrownList.UpdateStateByIDs(this.aDbkey, downList, OnlineType.Del);
            BCrownList.DataValidation(aDbkey, effectGroupIds.ToArray(), new DeviceType[] { });

            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BUser.CurrentUser.Useruuid, grpUuids.ToList());
        }




        /// <summary>
        /// Deletes the shadows of the selected entries. Each shadow is marked Del and its cached
        /// row dropped. Each original that had a shadow is marked Upd. Originals and shadows are
        /// saved together in one Update. The shadow dictionary is keyed by the original's
        /// ExtraideaId text. IsDeleteLoading becomes false only when at least one shadow is found;
        /// otherwise it keeps its previous value.
        /// </summary>
        public void CrownListShadowDelete()
        {
            List<MCrownList> crownLists = BCrownList.GetExtraideaByIDs(aDbkey, selectedUuids);
            string[] extideaIds = crownLists.Select(i => i.ExtraideaId.ToString()).ToArray();

            // 获得实际删除数据的推广组uuid
            Dictionary<string, MCrownList> shadows = BCrownList.GetShadowExtraideaByExtraideaIds(this.aDbkey, extideaIds);
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (KeyValuePair<string, MCrownList> ci in shadows)
            {
                grpUuids.Add(ci.Value.Groupuuid);
            }

            //筛选可以删除的数据
            foreach (var item in shadows)
            {
                item.Value.Tag = OnlineType.Del;

                lock (BCrownList.bindingDataKey)
                {
                    BCrownList.bindingDataKey.Remove(item.Value.Extraideauuid);
                }
                IsDeleteLoading = false;
            }

            crownLists.ForEach(crownList =>
            {
                if (shadows.Keys.ToList().Contains(crownList.ExtraideaId.ToString()))
                    crownList.Tag = OnlineType.Upd;
            });

            crownLists.AddRange(shadows.Values.ToList());
            BCrownList.Update(this.aDbkey, crownLists, null);
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BUser.CurrentUser.Useruuid, grpUuids.ToList());
        }

        internal void button_delete_Click(object sender, EventArgs e)
        {
            MyMessageDialog mydlg = new MyMessageDialog(AppErrors.MyMobileCrownList_DeleteMobileCrownList_Title, AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK != mydlg.ShowDialog())
                return;

            // Confirmation comes first. The delete then runs under a progress dialog, followed by
            // a full reload when rows were removed, or else a repaint and a button and tab
            // refresh.
            this.iShowStateProgress = new ShowStateProgress("计算机皇冠列表删除中...", () =>
            {
                CrownListDelete();
            });
            this.iShowStateProgress.ShowDialog();

            if (IsDeleteLoading)
            {
                Loading();
            }
            else
            {
                this.myDGV_PCCrownList.Refresh();
                UpdateButtonState();
                UpdateTabErrorInfo();
            }
        }

        internal void btShadowDelete_Click(object sender, EventArgs e)
        {
            MyMessageDialog mydlg = new MyMessageDialog(AppErrors.DeleteIdeaShadow_Title, AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK != mydlg.ShowDialog())
                return;

            // Same flow as the normal delete, but it removes shadows only.
            this.iShowStateProgress = new ShowStateProgress("影子创意删除中...", () =>
            {
                CrownListShadowDelete();
            });
            this.iShowStateProgress.ShowDialog();

            if (IsDeleteLoading)
            {
                Loading();
            }
            else
            {
                this.myDGV_PCCrownList.Refresh();
                UpdateButtonState();
                UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// Refreshes everything that depends on the selection. With nothing selected, it blanks the
        /// edit texts and disables the edit panel. The count label is refreshed, then the buttons
        /// and the tab error flag.
        /// </summary>
        private void SetCrownListControlInfo()
        {
            selectedUuids = GetSelectedUuids();
            if (selectedUuids != null && selectedUuids.Count > 0)
            {
                SetTableEditAreaAfterSelectChange();
            }
            else
            {
                ShowNullInfo(string.Empty);
                panel_edit.Enabled = false;
            }
            if (BCrownList.extraIdeaIndexList != null)
            {
                lbCount.Text = string.Format("{0}/{1}", this.myDGV_PCCrownList.Rows.GetRowCount(DataGridViewElementStates.Selected), BCrownList.extraIdeaIndexList.Count);
            }
            this.UpdateButtonState();
            this.UpdateTabErrorInfo();
        }

        /// <summary>
        /// Undoes local changes. Upd and Del entries get their backup pause, subchain names and
        /// URLs back, return to Default, are re-validated and have their cached rows dropped. Add
        /// entries are deleted, which forces a reload. Shadows of the restored entries return to
        /// Default and are saved with them. Only groups of deleted entries are re-validated. Group
        /// nodes refresh on the UI thread.
        /// </summary>
        private void CrownListRestore(string[] uuids)
        {
            IList<MCrownList> crownLists = BCrownList.GetListRestoreByIndex(aDbkey, uuids);
            List<MCrownList> needUpdateCrownLists = new List<MCrownList>();
            List<string> needDeleteCrownUuids = new List<string>();
            // Taken once, so every entry restored in one call gets the same UpdateTime.
            DateTime dt = DateTime.Now;

            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MCrownList crownList in crownLists)
            {
                grpUuids.Add(crownList.Groupuuid);
            }

            List<string> updGrpId = new List<string>();
            foreach (MCrownList crownList in crownLists)
            {
                OnlineType tag = crownList.Tag;

                switch (tag)
                {
                    case OnlineType.Upd://修改（改成无格式）
                    case OnlineType.Del://删除（改成无格式））
                        crownList.Pause = crownList.PauseBackup;
                        crownList.PauseTag = ColumnState.Default;
                        if (crownList.SubchainList != null && crownList.SubchainList.Count > 0)
                        {
                            foreach (MCrownListSubchain item in crownList.SubchainList)
                            {
                                item.Name = item.NameBackup;
                                item.NameTag = ColumnState.Default;
                                item.Url = item.UrlBackup;
                                item.UrlTag = ColumnState.Default;
                            }
                        }
                        crownList.Tag = OnlineType.Default;
                        crownList.UpdateTime = dt;
                        crownList.SetRowCol();
                        crownList.LocalState = RENNOTIA.Bll.ModelService.PcCrownListValue.Validate(crownList, BAccount.CurrentAccount.domains);
                        needUpdateCrownLists.Add(crownList);

                        lock (BCrownList.bindingDataKey)
                        {
                            BCrownList.bindingDataKey.Remove(crownList.Extraideauuid);
                        }
                        IsRecovLoading = false;
                        break;
                    case OnlineType.Add://新增（直接删除）
                        needDeleteCrownUuids.Add(crownList.Extraideauuid);
                        updGrpId.Add(crownList.Groupuuid);
                        IsRecovLoading = true;
                        break;

                }

            }
            if (needDeleteCrownUuids.Count > 0)
            {
                IsRecovLoading = true;
            }

            if (uuids.Length > 0)
            {
                List<MCrownList> shadowExtraideas = BCrownList.GetShadowExtraideaByIDs(aDbkey, needUpdateCrownLists.ToList().Select(r => r.ExtraideaId).ToList());
                if (shadowExtraideas != null && shadowExtraideas.Count > 0)
                {
                    foreach (MCrownList item in shadowExtraideas)
                    {
                        item.Tag = OnlineType.Default;
                    }
                }
                needUpdateCrownLists.AddRange(shadowExtraideas);
            }

            BCrownList.DeleteById(this.aDbkey, needDeleteCrownUuids.ToArray());
            BCrownList.Update(this.aDbkey, needUpdateCrownLists, null);
            BCrownList.DataValidation(aDbkey, updGrpId.ToArray(), new DeviceType[] { });

            this.BeginInvoke(new MyDelegate(() =>
                {
                    MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, grpUuids.ToList());
                }));
        }


        /// <summary>
        /// Asks for confirmation before checking the selection, so with nothing selected the dialog
        /// still appears and then nothing happens. More than MaxCountShowMessage entries run under
        /// a progress dialog; smaller selections run directly on the UI thread. Afterwards the list
        /// reloads when rows were deleted, or else buttons, tab error, grid and edit panel refresh.
        /// </summary>
        internal void button_restore_Click(object sender, EventArgs e)
        {
            MyMessageDialog mydlg = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyMain_IsResotreAPGKI_Content, AppErrors.System_PCCrownList_Content), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK != mydlg.ShowDialog())
                return;

            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }

            string[] uuids = selectedUuids.ToArray();

            if (uuids.Length > MaxCountShowMessage)
            {
                this.iShowStateProgress = new ShowStateProgress("计算机皇冠列表还原中...", () =>
                {
                    CrownListRestore(uuids);
                });
                this.iShowStateProgress.ShowDialog();
            }
            else
            {
                CrownListRestore(uuids);
            }

            if (IsRecovLoading)
            {
                Loading();
            }
            else
            {
                UpdateButtonState();
                this.UpdateTabErrorInfo();
                this.myDGV_PCCrownList.Refresh();
                SetCrownListControlInfo();
            }
        }


        /// <summary>
        /// 高级编辑 ----文本替换
        /// </summary>
        public void SeniorEditorReplace()
        {
            MyMessageDialog mydlg;
            // With nothing selected, a non-modal message is shown and the dialog does not open.
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                mydlg = new MyMessageDialog(AppErrors.System_Title_Pompt, "对不起,没有可替换的内容", DialogType.MESSAGE, MessageBoxButtons.OK);
                mydlg.Show(this);
                return;
            }

            MyTextReplace m_MyTextReplace = new MyTextReplace(this.selectedUuids, MyPCCrownList.crownListTextReplace);
            if (m_MyTextReplace.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                // IsCopy means the replace added rows, so the list reloads. Otherwise a repaint
                // and a button refresh are enough.
                if (m_MyTextReplace.IsCopy)
                {
                    Loading();
                }
                else
                {
                    this.Refresh();
                    this.UpdateButtonState();
                }
                this.UpdateTabErrorInfo();
            }
        }
        internal void button_Replace_Click(object sender, EventArgs e)
        {
            SeniorEditorReplace();

        }

        private void btn_preview_Click(object sender, EventArgs e)
        {
            if (selectedUuids != null && this.selectedUuids.Count == 1)
            {
                MCrownList crownList = BCrownList.GetExtraideaByID(this.aDbkey, this.selectedUuids[0]);

                MyPCCrownListPreview m_MyPCCrownListPreview = new MyPCCrownListPreview(crownList);
                m_MyPCCrownListPreview.ShowDialog(this);
            }
        }

        /// <summary>
        /// Static settings objects, one per advanced-edit dialog. The same instance is passed to
        /// every opening of that dialog across all instances of this control.
        /// </summary>
        private static RENNOTIA.Model.SaveSetting.MTextReplace crownListTextReplace = new RENNOTIA.Model.SaveSetting.MTextReplace(AdvancedEditMaterialType.PCCrownList);
        private static MAddFix crownListAddFix = new MAddFix(AdvancedEditMaterialType.PCCrownList);
        private static MAdvanceUrl crownListAdvanceUrl = new MAdvanceUrl(AdvancedEditMaterialType.PCCrownList);
        /// <summary>
        /// 高级编辑 ---- 前后缀添加
        /// </summary>
        public void SeniorEditorPreSuffix()
        {
            // With nothing selected, it returns silently. On OK, IsCopy triggers a full reload
            // because rows were added; otherwise a repaint and a button refresh follow.
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }

            MyPreSuffix m_MyPreSuffix = new MyPreSuffix(this.selectedUuids, MyPCCrownList.crownListAddFix);
            if (m_MyPreSuffix.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                if (m_MyPreSuffix.IsCopy)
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
        internal void btn_PreSuf_Click(object sender, EventArgs e)
        {
            SeniorEditorPreSuffix();

        }

        /// <summary>
        /// 高级编辑 ---- 高级URL
        /// </summary>
        public void SeniorEditorUrl()
        {
            // With nothing selected, it returns silently. On OK it refreshes only the edit panel,
            // the tab error flag and the buttons, without reloading or repainting the grid.
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }

            MyAdvancedUrl m_MyAdvancedUrl = new MyAdvancedUrl(selectedUuids, MyPCCrownList.crownListAdvanceUrl);
            if (m_MyAdvancedUrl.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                SetTableEditAreaAfterSelectChange();
                UpdateTabErrorInfo();
                UpdateButtonState();

            }
        }

        internal void btn_Url_Click(object sender, EventArgs e)
        {
            SeniorEditorUrl();

        }

        /// <summary>
        /// Opens a filter popup for the clicked column. The database field is the column name
        /// without "C_", so C_Col3 filters on Col3, and the plan column is mapped to CpcPlanName.
        /// Status, Pause and ShadowStatus get a display-to-stored value map for their choices.
        /// ShadowStatus also offers "(无)", stored as NULL. Columns without a case, such as C_Img,
        /// get no popup.
        /// </summary>
        private void myDGV_PCCrownLists_FilterClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            var headerCell = myDGV_PCCrownList.Columns[e.ColumnIndex].HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
            curHeaderCell = headerCell;
            if (headerCell != null)
            {
                FilterPopupForm popup = null;
                string heardText = myDGV_PCCrownList.Columns[e.ColumnIndex].HeaderText + ":";

                FilterMultiSelectType filter = new FilterMultiSelectType();
                filter.ColName = this.myDGV_PCCrownList.Columns[e.ColumnIndex].Name;
                filter.DBField = filter.ColName.Replace("C_", "");

                switch (myDGV_PCCrownList.Columns[e.ColumnIndex].Name)
                {
                    case "C_Col1":
                    case "C_Col2":
                    case "C_Col3":
                    case "C_Col4":
                    case "C_Col5":
                    case "C_Col6":
                    case "C_GroupName":
                        popup = new FilterNameTextPopupForm(EMAdvanceSearchType.PCCrownList, heardText, filter);
                        break;
                    case "C_PlanName":
                        filter.DBField = "CpcPlanName";
                        popup = new FilterNameTextPopupForm(EMAdvanceSearchType.PCCrownList, heardText, filter);
                        break;
                    case "C_Status":
                        //正常 95
                        //审核中 97
                        //审核失败 98
                        //本地新增 0 
                        Dictionary<string, string> statusMappings = new Dictionary<string, string>();
                        statusMappings.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Normal), ((int)StatusAll.Normal).ToString());
                        statusMappings.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.InAudit), ((int)StatusAll.InAudit).ToString());
                        statusMappings.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.AuditPass), ((int)StatusAll.AuditPass).ToString());
                        statusMappings.Add("本地新增", "0");
                        filter.FieldMappings = statusMappings;

                        // The reverse, stored-to-display map is kept per column and built only the
                        // first time that column's popup opens.
                        if (!filterDisplayValueMaps.ContainsKey(filter.ColName))
                        {
                            Dictionary<string, string> statusDisplayValues = new Dictionary<string, string>();
                            statusDisplayValues.Add(((int)StatusAll.Normal).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Normal));
                            statusDisplayValues.Add(((int)StatusAll.InAudit).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.InAudit));
                            statusDisplayValues.Add(((int)StatusAll.AuditPass).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.AuditPass));
                            statusDisplayValues.Add("0", "本地新增");
                            filterDisplayValueMaps.Add(filter.ColName, statusDisplayValues);
                        }
                        popup = new FilterMultiSelectPopupForm(EMAdvanceSearchType.PCCrownList, heardText, filter, true);
                        break;
                    case "C_Pause":
                        Dictionary<string, string> pauseMappings = new Dictionary<string, string>();
                        pauseMappings.Add(AppSetting.IdeaPauseFalseString, "0");
                        pauseMappings.Add(AppSetting.IdeaPauseTrueString, "1");
                        filter.FieldMappings = pauseMappings;

                        if (!filterDisplayValueMaps.ContainsKey(filter.ColName))
                        {
                            Dictionary<string, string> pauseDisplayValues = new Dictionary<string, string>();
                            pauseDisplayValues.Add("0", AppSetting.IdeaPauseFalseString);
                            pauseDisplayValues.Add("1", AppSetting.IdeaPauseTrueString);
                            filterDisplayValueMaps.Add(filter.ColName, pauseDisplayValues);
                        }
                        popup = new FilterSingleSelectPopupForm(EMAdvanceSearchType.PCCrownList, heardText, filter, true);
                        break;
                    case "C_ShadowStatus":
                        Dictionary<string, string> shadowMappings = new Dictionary<string, string>();
                        shadowMappings.Add("(无)", "NULL");
                        shadowMappings.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Normal), ((int)StatusAll.Normal).ToString());
                        shadowMappings.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.InAudit), ((int)StatusAll.InAudit).ToString());
                        shadowMappings.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.AuditPass), ((int)StatusAll.AuditPass).ToString());
                        filter.FieldMappings = shadowMappings;

                        if (!filterDisplayValueMaps.ContainsKey(filter.ColName))
                        {
                            Dictionary<string, string> shadowDisplayValues = new Dictionary<string, string>();
                            shadowDisplayValues.Add(((int)StatusAll.Normal).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Normal));
                            shadowDisplayValues.Add(((int)StatusAll.InAudit).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.InAudit));
                            shadowDisplayValues.Add(((int)StatusAll.AuditPass).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.AuditPass));
                            shadowDisplayValues.Add("NULL", "(无)");
                            filterDisplayValueMaps.Add(filter.ColName, shadowDisplayValues);
                        }
                        popup = new FilterMultiSelectPopupForm(EMAdvanceSearchType.PCCrownList, heardText, filter, true);
                        break;
                }
                if (popup != null)
                {
                    // The popup's result goes to SetFilter.
                    popup.SetFilterEvent += new FilterPopupForm.SetFilterDelegateHander(SetFilter);
                    headerCell.ShowFilterPopupWindow(popup);
                }
            }
        }

        /// <summary>
        /// Adds the popup's filter to CurrentFilters and redraws the tabs; this step can also drop
        /// filters beyond the sixth. The header icon is turned on only if at least one of the new
        /// filter keys survived. Then the list reloads with the new filters.
        /// </summary>
        private void SetFilter(FilterEventArgs fe)
        {
            //向筛选Tab添加一个筛选图标
            BCrownList.AddFilters(fe.ExcuteFilter);

            if (curHeaderCell != null)
            {
                bool isFiltered = false;
                SetSearchTabListFilters(BCrownList.CurrentFilters);
                UpdateSearchAndFilterTabs();

                foreach (var item in fe.ExcuteFilter)
                {
                    if (BCrownList.CurrentFilters.ContainsKey(item.Key))
                    {
                        isFiltered = true;
                        break;
                    }
                }
                curHeaderCell.Filtered = isFiltered;
            }
            this.runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        /// <summary>
        /// Exposes the search and filter tab strip to code outside the control.
        /// </summary>
        public TabSearchListControl SearchControl
        {
            get { return tabSearchListControl1; }
        }
    }
}
