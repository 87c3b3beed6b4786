/*
 * Drives a virtual-mode grid of advanced styles. A one-shot threading timer triggers a reload: it
 * builds an SQL query from the search conditions and the current sort, fills the shared uuid index
 * list and sets the grid's RowCount. After that, CellValueNeeded fetches row data on demand into
 * the shared bindingDataKey cache. Selection changes summarise the selected rows into the edit
 * panel, showing "<各异>" where values differ, and edits made there or in the grid are written back
 * through BInputStyle. Every write path evicts the affected uuids from bindingDataKey before
 * repainting, so the next paint re-reads them from storage.
 */
using Melrorix.MyControl;
using RENNOTIA.BizConstants;
using RENNOTIA.Log;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace Melrorix.Windows.InputStyle
{
    public partial class MyInputStyle : UserControl, ILoadAble
    {
        /// <summary>
        /// Threshold for InputStyleRestore. Selections larger than this run the restore inside a
        /// progress dialog; selections of this size or smaller run it directly in the click
        /// handler.
        /// </summary>
        private const int MaxCountShowMessage = 100;
        /// <summary>
        /// Placeholder shown in the edit panel when the selected rows disagree. textBox_Leave
        /// refuses to save a box whose text equals it, so leaving an untouched mixed field writes
        /// nothing.
        /// </summary>
        private const string iDifferent = "<各异>";
        private const string updateProgress = "数据修改中 {0}/{1}";
        public MyInputStyle()
        {
            // The scaled font is set before InitializeComponent, so child controls that do not set
            // their own Font inherit it when they are created.
            this.Font = RENNOTIA.Common.DPIScaling.GetSiteFont(this.Font);
            InitializeComponent();

            // Both the due time and the period are Infinite, so the timer never fires on its own.
            // Each reload request calls Change(0, Infinite), which runs RunWorkerAsync once on a
            // thread-pool thread.
            runWorkerAsyncTimer = new System.Threading.Timer(new System.Threading.TimerCallback(RunWorkerAsync), null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
        }
        /// <summary>
        /// Explicit ILoadAble implementation that simply forwards to the control's own Enabled
        /// property.
        /// </summary>
        bool ILoadAble.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        #region 初始化
        /// <summary>
        /// The word-count and wildcard maps must be filled before any text box event fires.
        /// textBox_TextChanged and OnWildcardButton_Click look controls up in them.
        /// </summary>
        private void MyInputStyle_Load(object sender, EventArgs e)
        {
            //创建字数统计和通配符类
            this.InitializeWordCounting();
            this.InitializeWildcard();

            // With no logged-in user, aDbkey keeps its previous value. UpdateTabErrorInfo later
            // returns early when it is still null.
            if (RENNOTIA.Bll.BUser.CurrentUser != null)
            {
                aDbkey = new RENNOTIA.Model.DBKey
                {
                    Type = RENNOTIA.Model.DBType.Account,
                    Key = RENNOTIA.Bll.BUser.CurrentUser.AccountID.ToString()
                };
            }

            // Sets the shared BInputStyle flag first and then passes the same value to the grid,
            // so the header filter buttons follow the shared setting.
            RENNOTIA.Bll.BInputStyle.FilterEnabled = true;
            this.myDGV_InputStyle.SetFilter(RENNOTIA.Bll.BInputStyle.FilterEnabled);

            // The error list is given panel_info as its parent together with 151, which is
            // panel_info's designed height.
            this.myErrorMessagecs_content.ParentControl = this.panel_info;
            this.myErrorMessagecs_content.ParentControlHeight = 151;

            // The Tag marks which field a text box edits. textBox_Leave casts it to
            // InputStyleUpdateValue.EType, and EditingControlShowing gives the grid's editing
            // control the same tags.
            this.tb_MainTitle.Tag = RENNOTIA.Model.Common.InputStyleUpdateValue.EType.MainTitle;
            this.tb_SubTitle.Tag = RENNOTIA.Model.Common.InputStyleUpdateValue.EType.SubTitle;

            m_Warning = new MyMessageDialog(Melrorix.Language.AppErrors.System_Title_Warning, DialogType.WARNING);

            this.myDGV_InputStyle.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;

            this.HoverZoom.Hide();

            // Builds two lookups once, column name to header text and header text to column name.
            // Image columns have empty header text and are skipped. If two columns share a name or
            // a header, the first one wins. SetSearchTabListFilters uses the first map and tab
            // closing uses the second.
            if (this.columnNameTextDic.Count <= 0)
            {
                foreach (DataGridViewColumn col_i in this.myDGV_InputStyle.Columns)
                {
                    if (!String.IsNullOrEmpty(col_i.Name) && !String.IsNullOrEmpty(col_i.HeaderText))
                    {
                        if (!this.columnNameTextDic.ContainsKey(col_i.Name)) { this.columnNameTextDic.Add(col_i.Name, col_i.HeaderText); }
                        if (!this.columnTextNametDic.ContainsKey(col_i.HeaderText)) { this.columnTextNametDic.Add(col_i.HeaderText, col_i.Name); }
                    }
                }
            }

            // Closing a filter tab in the search strip removes the matching filter and reloads the
            // grid.
            this.tabSearchListControl1.CloseLabel += new TabSearchListControl.SearchListCloseEventHandler(tabSearchListControl1_CloseLabel);
        }

        private void InitializeWildcard()
        {
            // OnWildcardButton_Click indexes this map with the clicked button, so each {↑} button
            // must be registered here.
            textboxWildcardMapping.Add(btTitleWildcard, tb_MainTitle);
            textboxWildcardMapping.Add(btSubTitleWildcard, tb_SubTitle);
        }

        private void InitializeWordCounting()
        {
            textboxWordCountMapping.Add(tb_MainTitle, lbTitleWordCount);
            // Counts bytes in the system default encoding rather than characters. With the empty
            // text left by the designer, the label shows "0/24" for the main title and "0/34" for
            // the subtitle.
            lbTitleWordCount.Text = String.Format("{0}/{1}", System.Text.Encoding.Default.GetBytes(tb_MainTitle.Text).Length, tb_MainTitle.MaxLength);
            textboxWordCountMapping.Add(tb_SubTitle, lbSubTitleWordCount);
            lbSubTitleWordCount.Text = String.Format("{0}/{1}", System.Text.Encoding.Default.GetBytes(tb_SubTitle.Text).Length, tb_SubTitle.MaxLength);
        }
        #endregion

        #region Serach控件
        /// <summary>
        /// Gets the search control.
        /// </summary>
        public TabSearchListControl SearchControl { get { return this.tabSearchListControl1; } }

        private void tabSearchListControl1_CloseLabel(object sender, SearchListCloseEventArgs e)
        {
            // Closing all tabs clears every filter and the search strip. Closing one tab only
            // removes that filter.
            if (e.IsAllClose)
            {
                RENNOTIA.Bll.BInputStyle.CurrentFilters.Clear();
                this.ClearUi();
            }
            else
            {
                // e.LabelName holds the header text, so it is turned back into a column name,
                // which is the key type CurrentFilters uses.
                if (this.columnTextNametDic.ContainsKey(e.LabelName))
                {
                    RENNOTIA.Bll.BInputStyle.CurrentFilters.Remove(this.columnTextNametDic[e.LabelName]);
                    this.SetSearchTabListFilters();
                    this.UpdateSearchAndFilterTabs();
                }

                foreach (DataGridViewColumn col_i in this.myDGV_InputStyle.Columns)
                {
                    // Recomputes the filter mark on every filterable header, because closing one
                    // tab can affect only one column but the marks must match CurrentFilters as a
                    // whole.
                    Melrorix.MyControl.MyDataGridViewAutoFilterColumnHeaderCell hearderCell = col_i.HeaderCell as Melrorix.MyControl.MyDataGridViewAutoFilterColumnHeaderCell;
                    if (hearderCell != null)
                    {
                        hearderCell.Filtered = RENNOTIA.Bll.BInputStyle.CurrentFilters.ContainsKey(col_i.Name) ? true : false;
                    }
                }
            }

            // Every tab-close path ends with a reload, so the grid reflects the remaining filters.
            this.runWorkerAsyncTimer.Change(0, System.Threading.Timeout.Infinite);
        }
        #endregion

        #region 开始手动刷新DGV
        protected override void WndProc(ref Message m)
        {
            // Window message 0x14 is swallowed without reaching the base handler. All other
            // messages pass through unchanged.
            if (m.Msg == 0x14)
                return;
            base.WndProc(ref m);
        }
        #endregion

        #region 重载Loading方法
        private void RunWorkerAsync(object o)
        {
            // The timer callback can run before the grid has a window handle. Invoke needs a
            // handle, so this polls every 100 ms until one exists.
            while (!this.myDGV_InputStyle.IsHandleCreated)
            {
                System.Threading.Thread.Sleep(100);
            }

            // Loading sets sqlSorts to null, so the next reload falls back to newest-first by
            // rowid.
            if (this.sqlSorts == null)
            {
                this.sqlSorts = new List<RENNOTIA.Model.SqlSort>() { 
                    new RENNOTIA.Model.SqlSort() { ColumnName = "rowid", Order = RENNOTIA.Model.Order.@DESC } 
                };
            }

            // The whole query and grid update is marshalled back to the grid's thread with Invoke,
            // because RowCount and Rows may only be touched there.
            ShowValueProgress.Reload(this.myDGV_InputStyle, reloadLock, "加载高级样式列表", new MethodInvoker(() =>
            {
                this.myDGV_InputStyle.Invoke(new RENNOTIA.Common.MyDelegate(() =>
                {
                    // tableLoadingLock is static, so overlapping reloads from any instance run
                    // their query and row-count update one at a time.
                    lock (tableLoadingLock)
                    {
                        try
                        {
                            System.Data.SQLite.SQLiteParameter[] parameters;
                            // Sqlwhere returns the filtered WHERE statement and its parameters.
                            // BindingDataIndex appends the ORDER BY clause, and
                            // SetDisplayDataCount then sizes the grid from
                            // BInputStyle.inputStyleIndexList.
                            BindingDataIndex(MyApplication.C_Search.Sqlwhere(RENNOTIA.Model.EMAdvanceSearchType.InputStyle, this.aDbkey, out parameters), this.sqlSorts, parameters);
                            this.SetDisplayDataCount();
                        }
                        catch (Exception ex)
                        {
                            // Errors are logged and not rethrown. If the query fails,
                            // SetDisplayDataCount is skipped and the grid keeps its previous row
                            // count.
                            RENNOTIA.Log.MyLog.Windows.Print.Fatal("初始化高级样式列表发生异常:", ex);
                        }
                    }
                }));
            }));
        }

        /// <summary>
        /// Builds the final statement from the base SQL and the sort list. For example, sorts
        /// MainTitle ASC and Status DESC add " order by MainTitle ASC,Status DESC".
        /// Order.ToString() supplies the keyword, so the enum member names must be valid SQL
        /// directions.
        /// </summary>
        public void BindingDataIndex(string sql, List<RENNOTIA.Model.SqlSort> sorts, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {

            StringBuilder bandingDatasqlStr = new StringBuilder(sql);
            if (sorts != null && sorts.Count > 0)
            {
                bandingDatasqlStr.Append(" order by ");
                for (int i = 0; i < sorts.Count; i++)
                {
                    RENNOTIA.Model.SqlSort sort = sorts[i];
                    bandingDatasqlStr.Append(sort.ColumnName);
                    bandingDatasqlStr.Append(" ");
                    bandingDatasqlStr.Append(sort.Order.ToString());
                    // A comma goes between items only, never after the last one.
                    if (i < sorts.Count - 1) { bandingDatasqlStr.Append(","); }
                }
            }

            RENNOTIA.Bll.BInputStyle.GetBindingDataIndex(this.aDbkey, bandingDatasqlStr.ToString(), parameters);

        }
        public void SetDisplayDataCount()
        {
            // Rows are cleared before RowCount is set, so every visible cell asks CellValueNeeded
            // again instead of showing values from the old index list.
            this.myDGV_InputStyle.Rows.Clear();
            this.myDGV_InputStyle.RowCount = RENNOTIA.Bll.BInputStyle.inputStyleIndexList.Count;
            // The counter shows "1/N" when there are rows, since the first row becomes current,
            // and "0/0" when the list is empty.
            this.lbCount.Text = String.Format("{0}/{1}", RENNOTIA.Bll.BInputStyle.inputStyleIndexList.Count > 0 ? 1 : 0, RENNOTIA.Bll.BInputStyle.inputStyleIndexList.Count);
            // The edit panel is disabled when there are no rows, so it cannot write against an
            // empty selection.
            this.panel_edit.Enabled = RENNOTIA.Bll.BInputStyle.inputStyleIndexList != null && RENNOTIA.Bll.BInputStyle.inputStyleIndexList.Count > 0;
            if (RENNOTIA.Bll.BInputStyle.inputStyleIndexList.Count > 0) { this.myDGV_InputStyle.FirstDisplayedScrollingRowIndex = 0; }
        }

        public void Loading()
        {
            // Clears the edit panel before any early return, so a logged-out state shows no stale
            // titles.
            ShowNullInfo(String.Empty);

            if (RENNOTIA.Bll.BUser.CurrentUser == null)
            {
                this.myDGV_InputStyle.Rows.Clear();
                this.myDGV_InputStyle.DataSource = null;
                return;
            }

            this.aDbkey = new RENNOTIA.Model.DBKey
            {
                Type = RENNOTIA.Model.DBType.Account,
                Key = RENNOTIA.Bll.BUser.CurrentUser.AccountID.ToString()
            };

            this.SetSearchTabListFilters();
            // Main-form search conditions in _inpitStyleNoSearchConditionList do not apply to
            // styles and are shown as "全部物料". Any other condition is copied through unchanged.
            this.tabSearchListControl1.SearchCondition = this._inpitStyleNoSearchConditionList.Contains(MyApplication.C_MainForm.SearchCondition) ? "全部物料" : MyApplication.C_MainForm.SearchCondition;
            this.tabSearchListControl1.SearchText = MyApplication.C_MainForm.SearchText;
            this.UpdateSearchAndFilterTabs();
            // Dropping the sort list makes RunWorkerAsync rebuild the default rowid DESC order, so
            // a full load always starts unsorted by column.
            if (sqlSorts != null && sqlSorts.Count > 0)
            {
                sqlSorts = null;
            }
            this.runWorkerAsyncTimer.Change(0, System.Threading.Timeout.Infinite);
        }
        #endregion

        #region 添加样式

        internal void btAdd_Click(object sender, EventArgs e)
        {
            InputStyleAdd();
        }


        private void AddToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InputStyleAdd();
        }

        private void InputStyleAdd()
        {
            // Opens the add dialog modally. This method does not reload the grid afterwards.
            MyInputStyleAdd inputStyleAdd = new MyInputStyleAdd();
            inputStyleAdd.ShowDialog();
        }
        #endregion

        #region 删除样式

        internal void btDel_Click(object sender, EventArgs e)
        {
            InputStyleDelete();
        }

        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InputStyleDelete();
        }

        private void InputStyleDelete()
        {
            // Returns without asking when nothing is selected. selectedUuids is filled by
            // SetTableInputStyleAfterSelectChange on each selection change.
            if (this.selectedUuids == null || this.selectedUuids.Count == 0) { return; }
            MyMessageDialog deleteMyDialog = new MyMessageDialog(Melrorix.Language.AppErrors.MyInputStyle_DeleteInputStyle_Title,
                Melrorix.Language.AppErrors.MyMain_IsDeleteInputStyle_Content,
                DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK != deleteMyDialog.ShowDialog())
            {
                return;
            }
            // The database work runs through the progress dialog's callback, and the code after
            // ShowDialog reads IsDeleteLoading, which that callback sets.
            this.iShowStateProgress = new Melrorix.Windows.ShowStateProgress("高级样式删除中...", new ShowStateProgress.CallBackEvent(() =>
            {
                List<RENNOTIA.Model.MInputStyle> updateList = new List<RENNOTIA.Model.MInputStyle>();
                List<string> deleteUuids = new List<string>();
                List<string> updateUuids = new List<string>();
                IList<RENNOTIA.Model.MInputStyle> inputStyleList = RENNOTIA.Bll.BInputStyle.GetInputStyleByUuids(this.aDbkey, this.selectedUuids);
                // IsDeleteLoading is reset at the start of each delete, so only this run decides
                // between a full reload and a simple repaint.
                IsDeleteLoading = false;
                foreach (RENNOTIA.Model.MInputStyle item in inputStyleList)
                {
                    // Styles that exist online (Online or Update) are only tagged Delete and kept
                    // as grey rows. Styles already tagged Delete are left alone. Locally added
                    // styles, and any other tag, are removed outright.
                    switch (item.Tag)
                    {
                        case RENNOTIA.Model.MelrorixEnum.OnlineType.Online:
                        case RENNOTIA.Model.MelrorixEnum.OnlineType.Update:
                            item.Tag = RENNOTIA.Model.MelrorixEnum.OnlineType.Delete;
                            updateList.Add(item);
                            deleteUuids.Add(item.Styleuuid);
                            // Evicts the cached row so the next paint reads the new Delete tag.
                            lock (RENNOTIA.Bll.BInputStyle.bindingDataKey)
                            {
                                RENNOTIA.Bll.BInputStyle.bindingDataKey.Remove(item.Styleuuid);
                            }
                            break;
                        case RENNOTIA.Model.MelrorixEnum.OnlineType.Delete:
                            break;
                        case RENNOTIA.Model.MelrorixEnum.OnlineType.Add:
                        // Removing rows changes the index list, so IsDeleteLoading forces a full
                        // Loading afterwards instead of a repaint.
                        default:
                            updateUuids.Add(item.Styleuuid);
                            IsDeleteLoading = true;
                            break;
                    }
                }

                // Hard deletes run first, then the tag updates. Either list may be empty.
                RENNOTIA.Bll.BInputStyle.DeleteByUuids(this.aDbkey, updateUuids.ToArray());
                RENNOTIA.Bll.BInputStyle.Update(this.aDbkey, updateList);
                this.RefreshBindingData(deleteUuids);
            }));

            this.iShowStateProgress.ShowDialog();
            // A hard delete changes the row count, so the grid must be rebuilt. Soft deletes keep
            // the same rows, and only a repaint and a button refresh are needed.
            if (IsDeleteLoading)
            {
                Loading();
            }
            else
            {
                this.myDGV_InputStyle.Refresh();
                UpdateButtonState();
            }
            // Deletions can change whether any style still has a local error, so the tab error
            // mark is recomputed.
            UpdateTabErrorInfo();
        }

        /// <summary>
        /// Only evicts cache entries. Callers must repaint the grid afterwards for CellValueNeeded
        /// to reload those rows.
        /// </summary>
        private void RefreshBindingData(List<string> affectedUuids)
        {
            lock (RENNOTIA.Bll.BInputStyle.bindingDataKey)
            {
                foreach (string item in affectedUuids)
                {
                    RENNOTIA.Bll.BInputStyle.bindingDataKey.Remove(item);
                }
            }
        }
        #endregion

        #region DataGirdView

        private void myDGV_InputStyle_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel border at Width-1 and Height-1, so the right and bottom lines fall
            // inside the grid instead of one pixel outside.
            using (Pen borderPen = new Pen(Color.FromArgb(161, 190, 206), 1))
            {
                e.Graphics.DrawRectangle(borderPen, 0, 0, this.myDGV_InputStyle.Width - 1, this.myDGV_InputStyle.Height - 1);
            }
        }

        private void myDGV_InputStyle_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Empty virtual cells have a null value and keep their default look.
            if (e.Value == null) { return; }

            if (this.myDGV_InputStyle.Rows.Count < e.RowIndex) { return; }

            //图片转换
            switch (this.myDGV_InputStyle.Columns[e.ColumnIndex].Name)
            {
                // The Tag value is a numeric string from CellValueNeeded. Non-numeric or empty
                // values show the blank icon instead of being cast.
                case "C_Img":
                    if (String.IsNullOrEmpty(e.Value.ToString()) || !this.rex.IsMatch(e.Value.ToString()))
                    {
                        e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                        return;
                    }

                    RENNOTIA.Model.MelrorixEnum.OnlineType onlineType = (RENNOTIA.Model.MelrorixEnum.OnlineType)RENNOTIA.Common.MyTools.MyToInt32(e.Value);
                    switch (onlineType)
                    {
                        case RENNOTIA.Model.MelrorixEnum.OnlineType.Online:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                            // Online rows drop any grey styling left from an earlier Delete state
                            // and become editable again, because formatting is recomputed on every
                            // paint.
                            foreach (DataGridViewCell cellItem in this.myDGV_InputStyle.Rows[e.RowIndex].Cells)
                            {
                                cellItem.Style = new DataGridViewCellStyle();
                            }
                            if (this.myDGV_InputStyle.Rows[e.RowIndex].ReadOnly)
                            {
                                this.myDGV_InputStyle.Rows[e.RowIndex].ReadOnly = false;
                            }
                            break;
                        case RENNOTIA.Model.MelrorixEnum.OnlineType.Add:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_add;
                            break;
                        case RENNOTIA.Model.MelrorixEnum.OnlineType.Update:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_update;
                            break;
                        // Deleted rows are greyed and made read-only, so their titles cannot be
                        // edited until restored.
                        case RENNOTIA.Model.MelrorixEnum.OnlineType.Delete:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_delete;
                            foreach (DataGridViewCell cellItem in this.myDGV_InputStyle.Rows[e.RowIndex].Cells)
                            {
                                cellItem.Style = new DataGridViewCellStyle { ForeColor = Color.Gray };
                            }
                            this.myDGV_InputStyle.Rows[e.RowIndex].ReadOnly = true;
                            break;
                        // Any tag value outside the four known states shows the error icon.
                        default:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_error;
                            break;
                    }

                    // Marks the value as final so the grid does not try to convert the image back
                    // through the column's formatting.
                    e.FormattingApplied = true;
                    break;
                case "C_LocalState":
                    if (String.IsNullOrEmpty(e.Value.ToString()) || !this.rex.IsMatch(e.Value.ToString()))
                    {
                        e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                        return;
                    }

                    RENNOTIA.Model.MelrorixEnum.ErrorCode errorCode = (RENNOTIA.Model.MelrorixEnum.ErrorCode)RENNOTIA.Common.MyTools.MyToInt32(e.Value);
                    DataGridViewCell cell = this.myDGV_InputStyle[e.ColumnIndex, e.RowIndex];
                    // The tooltip is built from the raw stored code in the cell, not from the
                    // already formatted value.
                    cell.ToolTipText = RENNOTIA.Bll.ModelService.ErrorCodeMessage.GetMessage((RENNOTIA.Model.MelrorixEnum.ErrorCode)RENNOTIA.Common.MyTools.MyToInt32(cell.Value));
                    switch (errorCode)
                    {
                        case RENNOTIA.Model.MelrorixEnum.ErrorCode.Success:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                            // Colours the whole row, so a failed local validation turns every cell
                            // light coral.
                            this.myDGV_InputStyle.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
                            break;
                        default:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_error;
                            this.myDGV_InputStyle.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.LightCoral;
                            break;
                    }
                    break;
                case "C_Status":
                    // Converts the stored status number to display text through StatusValue.
                    if (e.Value.Equals("")) { return; }
                    e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(e.Value);
                    break;
                case "C_ShadowStatus":
                    if (e.Value.Equals("")) { return; }
                    // CellValueNeeded joins the shadow status and the shadow tag with an
                    // underscore, giving a value such as "X_Y". The first part becomes text, and
                    // the second decides between strike-through and regular font. A plain value
                    // without "_" only gets text.
                    string[] vlalues = e.Value.ToString().Split('_');
                    if (vlalues.Length > 0)
                    {
                        if (String.IsNullOrEmpty(vlalues[0])) { return; }
                        e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(vlalues[0]);
                    }

                    if (vlalues.Length > 1)
                    {
                        if (String.IsNullOrEmpty(vlalues[1])) { return; }
                        RENNOTIA.Model.MelrorixEnum.OnlineType curItemTag = (RENNOTIA.Model.MelrorixEnum.OnlineType)Int32.Parse(vlalues[1]);
                        this.myDGV_InputStyle["C_ShadowStatus", e.RowIndex].Style = new DataGridViewCellStyle { Font = (curItemTag == RENNOTIA.Model.MelrorixEnum.OnlineType.Delete ? RENNOTIA.Common.MyFont.Strike : RENNOTIA.Common.MyFont.Regular) };
                    }

                    e.FormattingApplied = true;
                    break;
                case "C_Pic":
                    // Loads the picture from the account's local folder each time the cell is
                    // formatted. The cached row holds only the file name.
                    e.Value = RENNOTIA.Common.MyPicUtils.GetImage(RENNOTIA.Bll.BAccount.GetLocalPath(e.Value.ToString()));
                    break;
                case "C_PlanCount":
                    // Combines the plan count with the hidden C_GroupCount cell of the same row.
                    // With 2 plans and 5 groups it shows "2个推广计划，5个推广组".
                    e.Value = string.Format("{0}个推广计划，{1}个推广组", this.myDGV_InputStyle["C_PlanCount", e.RowIndex].Value, this.myDGV_InputStyle["C_GroupCount", e.RowIndex].Value);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Empties both title boxes and the picture preview.
        /// </summary>
        private void ShowNullInfo(string text)
        {
            MyControlDelegate.Control_Text(tb_MainTitle, text);
            MyControlDelegate.Control_Text(tb_SubTitle, text);
            this.lbPic.BackgroundImage = null;
            this.lbPic.Text = "";
        }

        /// <summary>
        /// aDbkey is rebuilt from the current user first, so a change of account is picked up
        /// before the check.
        /// </summary>
        public void UpdateTabErrorInfo()
        {
            //刷新统计栏数据
            if (RENNOTIA.Bll.BUser.CurrentUser != null)
            {
                aDbkey = new RENNOTIA.Model.DBKey
                {
                    Type = RENNOTIA.Model.DBType.Account,
                    Key = RENNOTIA.Bll.BUser.CurrentUser.AccountID.ToString()
                };
            }

            if (aDbkey == null) { return; }

            // Posted with BeginInvoke, so callers on any thread return at once and the tab bar
            // updates on its own thread.
            MyApplication.C_TabBar.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
            {
                MyApplication.C_TabBar.UpdateTabError(Melrorix.MyControl.MyControl.TabItem.InputStyle,
                        RENNOTIA.Bll.BInputStyle.IsHaveOtherLocalState(aDbkey, RENNOTIA.Model.MelrorixEnum.ErrorCode.Success));
            }));
        }

        public void ClearUi()
        {
            this.tabSearchListControl1.ClearUi();
        }

        /// <summary>
        /// Only the two title columns and the two status columns open a filter popup. Clicking the
        /// filter on any other column only records it as curHeaderCell.
        /// </summary>
        private void myDGV_InputStyle_FilterClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            //Get the column the filter was clicked on.
            Melrorix.MyControl.MyDataGridViewAutoFilterColumnHeaderCell headerCell = this.myDGV_InputStyle.Columns[e.ColumnIndex].HeaderCell as Melrorix.MyControl.MyDataGridViewAutoFilterColumnHeaderCell;
            this.curHeaderCell = headerCell;
            if (headerCell != null)
            {
                Melrorix.MyControl.FilterPopupForm popup = null;
                string colName = this.myDGV_InputStyle.Columns[e.ColumnIndex].HeaderText + ":";
                RENNOTIA.Model.FilterMultiSelectType multiSelectType = new RENNOTIA.Model.FilterMultiSelectType();
                multiSelectType.ColName = this.myDGV_InputStyle.Columns[e.ColumnIndex].Name;
                // The database field is the column name without its prefix, so "C_Status" filters
                // on "Status".
                multiSelectType.DBField = multiSelectType.ColName.Replace("C_", "");
                switch (this.myDGV_InputStyle.Columns[e.ColumnIndex].Name)
                {
                    case "C_MainTitle":
                    case "C_SubTitle":
                        popup = new Melrorix.Windows.FilterNameTextPopupForm(RENNOTIA.Model.EMAdvanceSearchType.InputStyle, colName, multiSelectType);
                        break;
                    case "C_Status":
                        Dictionary<string, string> statusDic = new Dictionary<string, string>();
                        statusDic.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Normal_InputStyle), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Normal_InputStyle).ToString());
                        statusDic.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Audit_failed_InputStyle), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Audit_failed_InputStyle).ToString());
                        statusDic.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.AggregatorAuditFailure), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.AggregatorAuditFailure).ToString());
                        // Locally added styles are offered as an extra status choice with the
                        // stored value "0".
                        statusDic.Add("本地新增","0");
                        multiSelectType.FieldMappings = statusDic;

                        popup = new Melrorix.Windows.FilterMultiSelectPopupForm(RENNOTIA.Model.EMAdvanceSearchType.InputStyle, colName, multiSelectType, true);
                        break;
                    case "C_ShadowStatus":

                        Dictionary<string, string> shadowStatusDic = new Dictionary<string, string>();

                        // "(无)" maps to the literal "NULL", which lets the popup filter styles
                        // that have no shadow status.
                        shadowStatusDic.Add("(无)", "NULL");
                        shadowStatusDic.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Audit_failed_InputStyle), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Audit_failed_InputStyle).ToString());
                        shadowStatusDic.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.AggregatorAuditFailure), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.AggregatorAuditFailure).ToString());
                        multiSelectType.FieldMappings = shadowStatusDic;

                        popup = new Melrorix.Windows.FilterMultiSelectPopupForm(RENNOTIA.Model.EMAdvanceSearchType.InputStyle, colName, multiSelectType, true);
                        break;
                    default:
                        break;
                }

                // SetFilter receives the popup's result and applies it.
                if (popup != null)
                {
                    popup.SetFilterEvent += new Melrorix.MyControl.FilterPopupForm.SetFilterDelegateHander(SetFilter);
                    headerCell.ShowFilterPopupWindow(popup);
                }
            }
        }

        /// <summary>
        /// Adds the popup's filters and refreshes the tabs. The header is then marked filtered only
        /// if one of its new filters survived SetSearchTabListFilters, which can drop filters past
        /// the sixth.
        /// </summary>
        private void SetFilter(Melrorix.MyControl.FilterEventArgs fe)
        {
            RENNOTIA.Bll.BInputStyle.AddFilters(fe.ExcuteFilter);
            if (curHeaderCell != null)
            {
                bool bo_IsHaveCurFilter = false;
                this.SetSearchTabListFilters();
                this.UpdateSearchAndFilterTabs();
                foreach (System.Collections.Generic.KeyValuePair<string, RENNOTIA.Bll.Filter.BaseFilter> filter_i in fe.ExcuteFilter)
                {
                    if (RENNOTIA.Bll.BInputStyle.CurrentFilters.ContainsKey(filter_i.Key)) { bo_IsHaveCurFilter = true; break; }
                }
                curHeaderCell.Filtered = bo_IsHaveCurFilter;
            }

            this.runWorkerAsyncTimer.Change(0, System.Threading.Timeout.Infinite);
        }


        /// <summary>
        /// Posts the tab repaint to the search strip's thread, so it can be called from any thread.
        /// </summary>
        public void UpdateSearchAndFilterTabs()
        {
            this.tabSearchListControl1.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
            {
                this.tabSearchListControl1.UpdateSearchTabControls();
            }));
        }

        /// <summary>
        /// Shows at most six filter tabs. With eight active filters, the first six in the
        /// dictionary's enumeration order are shown, the other two are removed from CurrentFilters,
        /// and the FilterMoreTip dialog opens once for each of them.
        /// </summary>
        private void SetSearchTabListFilters()
        {
            System.Collections.Generic.Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter> curFilters = RENNOTIA.Bll.BInputStyle.CurrentFilters;
            if (curFilters.Count <= 0)
            {
                this.tabSearchListControl1.ClearFilters();
                return;
            }

            System.Collections.Generic.List<string> removeFilterColNames = new List<string>();
            System.Collections.Generic.Dictionary<string, string> showNameTextDic = new Dictionary<string, string>();
            int i = 0;
            foreach (System.Collections.Generic.KeyValuePair<string, RENNOTIA.Bll.Filter.BaseFilter> filter_i in curFilters)
            {
                string col_i = this.columnNameTextDic[filter_i.Key];
                string text_i = filter_i.Value.FilterShowText;
                if (i >= 6)
                {
                    removeFilterColNames.Add(filter_i.Key);
                    new FilterMoreTip().ShowDialog();
                    continue;
                }

                if (!showNameTextDic.ContainsKey(col_i)) { showNameTextDic.Add(col_i, text_i); }
                i++;
            }

            // Removal happens after the loop because changing a Dictionary while enumerating it
            // throws.
            foreach (string item in removeFilterColNames)
            {
                if (RENNOTIA.Bll.BInputStyle.CurrentFilters.ContainsKey(item)) { RENNOTIA.Bll.BInputStyle.CurrentFilters.Remove(item); }
            }


            this.tabSearchListControl1.UpdateFilters(showNameTextDic);
        }

        /// <summary>
        /// In virtual mode the grid asks for every visible cell here. Values come from the
        /// bindingDataKey cache, filled by uuid from the index list.
        /// </summary>
        private void myDGV_InputStyle_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // A request past RowCount means the row count changed while painting. The row is
            // hidden later with BeginInvoke, after the indexes are checked again; row 0 stays
            // visible only while more than one row exists.
            if (e.RowIndex >= this.myDGV_InputStyle.RowCount)
            {
                this.myDGV_InputStyle.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
                {
                    //如果在执行过程中，行数变化了，导致请求不正确时屏蔽该行
                    if (e.RowIndex < this.myDGV_InputStyle.RowCount)
                        this.myDGV_InputStyle.Rows[e.RowIndex].Visible = e.RowIndex == 0 ? this.myDGV_InputStyle.RowCount > 1 : false;
                }));
                return;
            }


            //行索引越界
            if (e.RowIndex > RENNOTIA.Bll.BInputStyle.inputStyleIndexList.Count - 1) { return; }

            // The index list maps a grid row number to a style uuid, which is the key into the row
            // cache.
            string rowUuid = RENNOTIA.Bll.BInputStyle.inputStyleIndexList[e.RowIndex];

            System.Data.DataRow rowData = null;
            if (rowUuid != null && RENNOTIA.Bll.BInputStyle.bindingDataKey.ContainsKey(rowUuid))
            {
                rowData = RENNOTIA.Bll.BInputStyle.bindingDataKey[rowUuid];
            }
            else
            {
                // On a cache miss only this one row is queried. A missing row is still cached as
                // null, so the same uuid is not queried again on every paint until evicted.
                System.Data.DataTable dt = RENNOTIA.Bll.BInputStyle.GetTableALL(this.aDbkey, null, new string[] { rowUuid });
                if (dt != null && dt.Rows.Count > 0) { rowData = dt.Rows[0]; }

                //保证赋值
                lock (RENNOTIA.Bll.BInputStyle.bindingDataKey)
                {
                    // Remove returns false when the key was absent, and then Add inserts it. When
                    // it returns true the indexer puts it back. Either way the uuid ends up mapped
                    // to rowData.
                    if (!RENNOTIA.Bll.BInputStyle.bindingDataKey.Remove(rowUuid))
                    {
                        RENNOTIA.Bll.BInputStyle.bindingDataKey.Add(rowUuid, rowData);
                    }
                    else
                    {
                        RENNOTIA.Bll.BInputStyle.bindingDataKey[rowUuid] = rowData;
                    }
                }
            }

            // Cells are matched to data by DataPropertyName. C_ZHAN has none, so it never receives
            // a value.
            string columnName = this.myDGV_InputStyle.Columns[e.ColumnIndex].DataPropertyName;
            if (rowData != null && rowData.Table.Columns.Contains(columnName))
            {
                e.Value = rowData[columnName].ToString();
                Melrorix.MyControl.MyDataGridViewTextAndImageCell cell = this.myDGV_InputStyle[e.ColumnIndex, e.RowIndex] as Melrorix.MyControl.MyDataGridViewTextAndImageCell;
                switch (columnName)
                {
                    case "Status":
                        // The status icon is shown only for AggregatorAuditFailure, and clicking
                        // it in CellMouseClick opens the failure reason.
                        cell.ShowImage = RENNOTIA.Common.MyConvert.ToInt(e.Value) == (int)RENNOTIA.Model.MelrorixEnum.StatusAll.AggregatorAuditFailure ? true : false;
                        break;
                    case "ShadowStatus":
                        // Builds the "status_tag" value that CellFormatting splits. Rows tagged
                        // Delete keep the bare status, and rows without a shadow get an empty
                        // value.
                        cell.ShowImage = string.Empty != e.Value.ToString() ? true : false;
                        RENNOTIA.Model.MelrorixEnum.OnlineType onlineType = (RENNOTIA.Model.MelrorixEnum.OnlineType)RENNOTIA.Common.MyConvert.ToInt(rowData["Tag"]);
                        if (!string.IsNullOrEmpty(rowData[columnName].ToString()))
                        {
                            if (onlineType != RENNOTIA.Model.MelrorixEnum.OnlineType.Delete)
                            {
                                e.Value = rowData[columnName].ToString() + "_" + rowData["ShadowTag"].ToString();
                            }
                        }
                        else
                        {
                            e.Value = string.Empty;
                        }
                        break;
                    case "MainTitle":
                    case "SubTitle":
                    case "PlanCount":
                        // The edit icon appears only when exactly one row is selected and this
                        // cell is selected, so in-grid editing is limited to single rows.
                        cell.ShowImage = this.selectedUuids == null || this.selectedUuids.Count != 1 || !cell.Selected ? false : true;
                        break;
                    default:
                        if (rowData.Table.Columns.Contains(columnName)) { e.Value = rowData[columnName].ToString(); }
                        break;
                }
            }
            if (rowData != null)
            {
                // The whole row's font follows its online tag through GetTreeViewFontStyle.
                var onlineType = (RENNOTIA.Model.MelrorixEnum.OnlineType)RENNOTIA.Common.MyConvert.ToInt(rowData["Tag"]);
                this.myDGV_InputStyle.Rows[e.RowIndex].DefaultCellStyle.Font = (Melrorix.Windows.MyClass.Common.GetTreeViewFontStyle(onlineType));
            }
        }

        #endregion

        #region 排序

        /// <summary>
        /// Clicking a new column starts ascending; clicking the same column again toggles. Example:
        /// MainTitle gives ASC, MainTitle again gives DESC, then Status gives ASC.
        /// </summary>
        private void myDGV_InputStyle_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.lastOrderColumnName != this.myDGV_InputStyle.Columns[e.ColumnIndex].DataPropertyName)
            {
                this.tempOrder = RENNOTIA.Model.Order.ASC;
            }
            else
            {
                this.tempOrder = this.tempOrder.Equals(RENNOTIA.Model.Order.ASC) ? RENNOTIA.Model.Order.DESC : RENNOTIA.Model.Order.ASC;
            }
            this.lastOrderColumnName = this.myDGV_InputStyle.Columns[e.ColumnIndex].DataPropertyName;
            // sqlSorts is created here if no reload has created it yet.
            // Only one sort column is ever kept.
            if (this.sqlSorts == null) { this.sqlSorts = new List<RENNOTIA.Model.SqlSort>(); }
            this.sqlSorts.Clear();
            // Columns without their own case, such as Pic, ShadowStatus or PlanCount, sort by
            // StyleId in the chosen direction.
            switch (this.myDGV_InputStyle.Columns[e.ColumnIndex].DataPropertyName)
            {
                case "MainTitle":
                    this.sqlSorts.Add(new RENNOTIA.Model.SqlSort() { ColumnName = RENNOTIA.Model.ColumnName.EInputStyle.MainTitle.ToString(), Order = this.tempOrder });
                    break;
                case "SubTitle":
                    this.sqlSorts.Add(new RENNOTIA.Model.SqlSort() { ColumnName = RENNOTIA.Model.ColumnName.EInputStyle.SubTitle.ToString(), Order = this.tempOrder });
                    break;
                case "Status":
                    this.sqlSorts.Add(new RENNOTIA.Model.SqlSort() { ColumnName = RENNOTIA.Model.ColumnName.EInputStyle.Status.ToString(), Order = this.tempOrder });
                    break;
                case "Tag":
                    this.sqlSorts.Add(new RENNOTIA.Model.SqlSort() { ColumnName = RENNOTIA.Model.ColumnName.EInputStyle.Tag.ToString(), Order = this.tempOrder });
                    break;
                case "LocalState":
                    this.sqlSorts.Add(new RENNOTIA.Model.SqlSort() { ColumnName = RENNOTIA.Model.ColumnName.EInputStyle.LocalState.ToString(), Order = this.tempOrder });
                    break;
                default:
                    this.sqlSorts.Add(new RENNOTIA.Model.SqlSort() { ColumnName = RENNOTIA.Model.ColumnName.EInputStyle.StyleId.ToString(), Order = this.tempOrder });
                    break;
            }
            // The new sort only takes effect through a full reload, because the order comes from
            // the SQL query.
            this.runWorkerAsyncTimer.Change(0, System.Threading.Timeout.Infinite);
        }

        #endregion
        #region 重新添加
        /// <summary>
        /// An empty path means the dialog was cancelled or the file was rejected, and nothing is
        /// changed.
        /// </summary>
        private void label_ReAdd_Click(object sender, EventArgs e)
        {
            string imageLocation = this.SelectPicFile();
            if (String.IsNullOrEmpty(imageLocation)) { return; }

            UpdatePicFile(imageLocation);
        }

        /// <summary>
        /// Returns the chosen path only for an image of at most 225280 bytes (220 × 1024) that is
        /// exactly 330 × 330 pixels. It returns an empty string on cancel and after showing a
        /// warning for any rejection.
        /// </summary>
        private string SelectPicFile()
        {
            OpenFileDialog imageDialog = new OpenFileDialog { Title = "上传文件", Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png" };
            string imageLocation = string.Empty;
            if (imageDialog.ShowDialog() == DialogResult.OK)
            {
                using (Image iSrc = null)
                {
                    try
                    {
                        // The file size is checked before the image is decoded, so oversized files
                        // are rejected without being loaded.
                        if (new System.IO.FileInfo(imageDialog.FileName).Length > 225280)
                        {
                            new MyMessageDialog("错误", "图片大小超过220k，请重新上传。", DialogType.WARNING, MessageBoxButtons.OK).ShowDialog(this);
                            return String.Empty;
                        }

                        using (Image image = Image.FromFile(imageDialog.FileName))
                        {
                            // The image is opened inside a using block only to read its size, so
                            // the file is released before it is copied later.
                            if (image.Height == 330 && image.Width == 330)
                            {
                                imageLocation = imageDialog.FileName;
                            }
                            else
                            {
                                new MyMessageDialog("错误", "图片尺寸不等于330*330像素，请重新上传。", DialogType.WARNING, MessageBoxButtons.OK).ShowDialog(this);
                                return String.Empty;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure to read or decode the file is reported as a format error.
                        new MyMessageDialog("错误", "图片格式错误，请重新上传。", DialogType.WARNING, MessageBoxButtons.OK).ShowDialog(this);
                        return String.Empty;
                    }
                }
            }

            return imageLocation;
        }

        /// <summary>
        /// Applies the chosen picture to every selected style and records whether each picture
        /// still matches its backup.
        /// </summary>
        private void UpdatePicFile(string imageLocation)
        {
            IList<RENNOTIA.Model.MInputStyle> styleList = RENNOTIA.Bll.BInputStyle.GetInputStyleByUuids(this.aDbkey, this.selectedUuids);
            HashSet<string> groupuuids = new HashSet<string>();
            foreach (RENNOTIA.Model.MInputStyle item in styleList)
            {

                // The current file is deleted only when it differs from the backup, so the backup
                // picture stays on disk for restore.
                if (!String.IsNullOrEmpty(item.PicList[0].Pic) && item.PicList[0].Pic != item.PicList[0].PicBackup) { System.IO.File.Delete(item.PicList[0].Pic); }

                if (String.IsNullOrEmpty(imageLocation))
                {
                    item.PicList[0].Pic = String.Empty;
                    item.PicList[0].PicTag = item.PicList[0].Pic == item.PicList[0].PicBackup ? RENNOTIA.Model.MelrorixEnum.ColumnState.不为空_创意 : RENNOTIA.Model.MelrorixEnum.ColumnState.为空_创意;
                }
                else
                {
                    // The tag is decided on the bare file name, before Pic is replaced by the
                    // result of the copy. A file named like the backup counts as 不为空_创意.
                    item.PicList[0].Pic = System.IO.Path.GetFileName(imageLocation);
                    item.PicList[0].PicTag = item.PicList[0].Pic == item.PicList[0].PicBackup ? RENNOTIA.Model.MelrorixEnum.ColumnState.不为空_创意 : RENNOTIA.Model.MelrorixEnum.ColumnState.为空_创意;
                    item.PicList[0].Pic = RENNOTIA.Common.MyPicUtils.CopyPicWithMobileEnabled(imageLocation, RENNOTIA.Bll.BAccount.GetLocalPath(item.PicList[0].Pic));
                }

                // Revalidates the whole style after the picture change, then lets GetTag recompute
                // its online tag.
                item.LocalState = RENNOTIA.Bll.ModelService.InputStyleValue.Validate(item);
                RENNOTIA.Bll.ModelService.InputStyleValue.GetTag(item);
            }

            // Saves the styles and then evicts their cached rows, so the repaint below shows the
            // new picture and tag.
            RENNOTIA.Bll.BInputStyle.Update(this.aDbkey, styleList.ToList());
            lock (RENNOTIA.Bll.BInputStyle.bindingDataKey)
            {
                foreach (string item in this.selectedUuids)
                {
                    RENNOTIA.Bll.BInputStyle.bindingDataKey.Remove(item);
                }
            }
            // Repaints, then rebuilds the edit panel summary, the buttons and the tab error mark
            // from the stored data.
            this.myDGV_InputStyle.Refresh();
            this.SetTableInputStyleAfterSelectChange();
            this.UpdateButtonState();
            this.UpdateTabErrorInfo();
            // Queued with BeginInvoke, so the account tree's group update runs after this handler
            // has finished.
            this.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
            {
                MyApplication.C_Account.NodesGroupUpdate(this.aDbkey, RENNOTIA.Bll.BAccount.CurrentAccount.Accountuuid, new List<string>(groupuuids));
            }));

        }
        #endregion

        #region 高级样式选择

        /// <summary>
        /// Recomputes selectedUuids and fills the edit panel. One selected row's values are the
        /// reference, and each field shows "&lt;各异&gt;" when any other selected row differs.
        /// </summary>
        public void SetTableInputStyleAfterSelectChange()
        {

            this.selectedUuids = this.GetStyleuuids();
            if (this.selectedUuids == null || this.selectedUuids.Count == 0) { return; }

            bool mainTitleDifferent = false;
            bool subTitleDifferent = false;
            bool statusDifferent = false;
            bool isPicDifferent = false;

            string newMainTitle = string.Empty;
            string newSubTitle = string.Empty;
            string pic = string.Empty;
            RENNOTIA.Model.MelrorixEnum.StatusAll status = RENNOTIA.Model.MelrorixEnum.StatusAll.Normal_InputStyle;
            RENNOTIA.Model.MelrorixEnum.OnlineType inputStyleTag = RENNOTIA.Model.MelrorixEnum.OnlineType.Online;

            // The reference values come from the first selected uuid found in the row cache, which
            // avoids a database read in the common case.
            foreach (string s in this.selectedUuids)
            {
                if (RENNOTIA.Bll.BInputStyle.bindingDataKey.ContainsKey(s))
                {
                    System.Data.DataRow row = RENNOTIA.Bll.BInputStyle.bindingDataKey[s];
                    newMainTitle = row[RENNOTIA.Model.ColumnName.EInputStyle.MainTitle.ToString()].ToString();
                    newSubTitle = row[RENNOTIA.Model.ColumnName.EInputStyle.SubTitle.ToString()].ToString();
                    pic = row[RENNOTIA.Model.ColumnName.EInputStylePic.Pic.ToString()].ToString();
                    status = (RENNOTIA.Model.MelrorixEnum.StatusAll)RENNOTIA.Common.MyConvert.ToShort(row[RENNOTIA.Model.ColumnName.EInputStyle.Status.ToString()]);
                    inputStyleTag = (RENNOTIA.Model.MelrorixEnum.OnlineType)RENNOTIA.Common.MyConvert.ToShort(row[RENNOTIA.Model.ColumnName.EInputStyle.Tag.ToString()]);
                    break;
                }
            }

            // Falls back to reading the first selected style from storage when no cached row
            // supplied a main title.
            RENNOTIA.Model.MInputStyle first = RENNOTIA.Bll.BInputStyle.GetInputStyleByUuid(this.aDbkey, this.selectedUuids[0]);
            if (String.IsNullOrEmpty(newMainTitle))
            {
                newMainTitle = first.MainTitle;
                newSubTitle = first.SubTitle;
                status = first.Status;
                pic = first.PicList[0].Pic;
                inputStyleTag = first.Tag;
            }

            // For a multi-selection, the selected uuids after the first are passed to
            // MyTools.SplitList with a size argument of 50000, and each field is checked with
            // IsHaveOtherValue until one chunk reports a difference.
            if (this.selectedUuids.Count > 1)
            {
                List<List<string>> groupList = RENNOTIA.Common.MyTools.SplitList<string>(this.selectedUuids.GetRange(1, this.selectedUuids.Count - 1), 50000);

                foreach (List<string> item in groupList)
                {
                    if (!RENNOTIA.Bll.BInputStyle.IsHaveOtherValue(this.aDbkey, RENNOTIA.Model.ColumnName.EInputStyle.MainTitle.ToString(), newMainTitle, item)) { continue; }
                    mainTitleDifferent = true;
                    break;
                }

                foreach (List<string> item in groupList)
                {
                    if (!RENNOTIA.Bll.BInputStyle.IsHaveOtherValue(this.aDbkey, RENNOTIA.Model.ColumnName.EInputStyle.SubTitle.ToString(), newSubTitle, item)) { continue; }
                    subTitleDifferent = true;
                    break;
                }

                foreach (List<string> item in groupList)
                {
                    if (RENNOTIA.Bll.BInputStyle.IsHaveOtherValue(this.aDbkey, RENNOTIA.Model.ColumnName.EInputStyle.Status.ToString(), ((int)status).ToString(), item)) { statusDifferent = true; break; }
                }

                foreach (List<string> item in groupList)
                {
                    if (isPicDifferent) { break; }
                    if (RENNOTIA.Bll.BInputStyle.IsHaveOtherValuePic(this.aDbkey, RENNOTIA.Model.ColumnName.EInputStylePic.Pic.ToString(), pic, item)) { isPicDifferent = true; break; }
                }
            }

            // The edit panel is disabled when the reference row is tagged Delete.
            MyControlDelegate.Control_Enabled(this.panel_edit, inputStyleTag != RENNOTIA.Model.MelrorixEnum.OnlineType.Delete);
            // Status text comes from both the online tag and the stored status, unless the
            // selected rows disagree.
            MyControlDelegate.Control_Text(this.label_status, statusDifferent ? iDifferent : RENNOTIA.Bll.ModelService.InputStyleValue.StatusStr(inputStyleTag, RENNOTIA.Common.MyTools.MyToInt32(status)));
            MyControlDelegate.Control_Text(this.tb_MainTitle, mainTitleDifferent ? iDifferent : newMainTitle);
            MyControlDelegate.Control_Text(this.tb_SubTitle, subTitleDifferent ? iDifferent : newSubTitle);
            // One selected row shows its picture. Several rows with different pictures show
            // "<各异>". Several rows with the same picture show neither text nor image.
            this.lbPic.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
            {
                if (this.selectedUuids.Count > 1)
                {
                    if (isPicDifferent)
                    {
                        lbPic.BackgroundImage = null;
                        lbPic.Text = iDifferent;
                        return;
                    }
                }

                if (this.selectedUuids.Count == 1)
                {
                    lbPic.BackgroundImage = RENNOTIA.Common.MyPicUtils.GetImage(RENNOTIA.Bll.BAccount.GetLocalPath(pic));
                }
                lbPic.Text = string.Empty;
            }));
        }



        /// <summary>
        /// Returns the uuids of the selected rows in row order, read from the index list rather
        /// than from the cells.
        /// </summary>
        private List<string> GetStyleuuids()
        {

            List<string> tempUuids = new List<string>();
            // When every row is selected, a copy of the whole index list is returned without
            // walking the rows.
            if (this.myDGV_InputStyle.Rows.GetRowCount(DataGridViewElementStates.Selected) >= RENNOTIA.Bll.BInputStyle.inputStyleIndexList.Count)
            {
                return RENNOTIA.Bll.BInputStyle.inputStyleIndexList.ToList();
            }

            int nextIndex = 0;
            // Walks the selected rows with GetNextRow. Setting i to nextIndex-1 makes the loop's
            // i++ resume at that row. For example, with rows 2 and 5 selected: from -1 it finds 2,
            // from 2 it finds 5, and from 5 it gets -1 and stops.
            for (int i = -1; i < RENNOTIA.Bll.BInputStyle.inputStyleIndexList.Count; i++)
            {
                nextIndex = this.myDGV_InputStyle.Rows.GetNextRow(i, DataGridViewElementStates.Selected);
                if (nextIndex == -1) { break; }
                tempUuids.Add(RENNOTIA.Bll.BInputStyle.inputStyleIndexList[nextIndex]);
                i = nextIndex - 1;
            }
            return tempUuids;
        }
        #endregion

        #region Wildcard处理
        /// <summary>
        /// Inserts an empty wildcard "{}" into the box paired with the button, then focuses that
        /// box.
        /// </summary>
        private void OnWildcardButton_Click(object sender, EventArgs e)
        {
            Melrorix.MyControl.MyButton button = sender as Melrorix.MyControl.MyButton;

            if (button != null)
            {
                // If the paired box is the one last entered, the braces go in at its caret and the
                // caret lands between them: "abc" with the caret at 1 becomes "a{}bc" with the
                // caret at 2.
                if (this.curEditingTextbox != null && textboxWildcardMapping[button].Name == this.curEditingTextbox.Name)
                {
                    int index = textboxWildcardMapping[button].SelectionStart;
                    string textAfter = textboxWildcardMapping[button].Text.Substring(index);
                    textboxWildcardMapping[button].Text = textboxWildcardMapping[button].Text.Substring(0, textboxWildcardMapping[button].SelectionStart) + "{}" + textAfter;
                    textboxWildcardMapping[button].Select(index + 1, 0);
                }
                else
                {
                    // Otherwise the braces are appended and the caret is placed before "}": "abc"
                    // becomes "abc{}" with the caret at 4.
                    textboxWildcardMapping[button].Text += "{}";
                    textboxWildcardMapping[button].Select(textboxWildcardMapping[button].Text.Length - 1, 0);
                }
                textboxWildcardMapping[button].Focus();
            }
        }
        #endregion

        #region 编辑文本框输入和保存

        /// <summary>
        /// Clears iEditOver and keeps the trimmed text, so textBox_Leave can skip saving when
        /// nothing changed.
        /// </summary>
        private void textBox_Enter(object sender, EventArgs e)
        {
            this.iEditOver = false;
            Melrorix.MyControl.MyTextBox textBox = sender as Melrorix.MyControl.MyTextBox;
            if (textBox == null) { return; }
            this._tempTxt = textBox.Text.Trim();
            this.curEditingTextbox = textBox;
        }

        /// <summary>
        /// Normalises the typed text and enforces MaxLength in bytes, ignoring braces. It then
        /// writes the text back and updates the count label.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            var tempControl = sender as Melrorix.MyControl.MyTextBox;
            int selectionStart = tempControl.SelectionStart;
            string newText = RENNOTIA.Common.MyConvert.ConvertToEn(tempControl.Text);
            if (tempControl.Name.Equals("tb_MainTitle") || tempControl.Name.Equals("tb_SubTitle")) { newText = RENNOTIA.Common.MyConvert.ConvertCHTToCHS(newText); }
            // Wildcard braces are not counted toward the length limit.
            int paramerCount = newText.Count(c => c == '{' || c == '}');
            int textCount = RENNOTIA.Common.MyValidata.StrLength(newText) - paramerCount;
            // Walks back from the end, subtracting each non-brace character's byte size until the
            // count fits. Example: a measured length of 26 with MaxLength 24 and single-byte
            // endings subtracts at index 25 (giving 25) and at index 24 (giving 24), so Remove(24)
            // keeps the first 24 characters.
            if (textCount > tempControl.MaxLength)
            {
                int replaceIndex = newText.Length - 1;
                for (int i = newText.Length - 1; i >= 0; i--)
                {
                    byte[] tempByte = System.Text.Encoding.Default.GetBytes(newText.Substring(i, 1));
                    if (System.Text.Encoding.Default.GetString(tempByte).Equals("{") || System.Text.Encoding.Default.GetString(tempByte).Equals("}")) { continue; }

                    textCount -= tempByte.Length;
                    if (textCount <= tempControl.MaxLength) { replaceIndex = i; break; }
                }

                newText = tempControl.Text.Remove(replaceIndex);
            }

            // Writing the text back moves the caret, so the saved position is restored.
            tempControl.Text = newText;
            tempControl.SelectionStart = selectionStart;

            if (this.textboxWordCountMapping.Keys.Contains(tempControl))
            {
                // Only the two panel boxes have count labels. The grid's editing control is not in
                // the map.
                textboxWordCountMapping[tempControl].Text = String.Format("{0}/{1}", textCount, tempControl.MaxLength);
            }
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter saves at once through the same path as leaving the box.
            if (e.KeyCode == Keys.Return) { iEditOver = false; textBox_Leave(sender, null); }
        }        

        /// <summary>
        /// Saves the box's value to every selected style unless iEditOver says the edit is finished
        /// or the text is unchanged.
        /// </summary>
        private void textBox_Leave(object sender, EventArgs e)
        {

            System.Windows.Forms.TextBox textBox = sender as System.Windows.Forms.TextBox;
            if (String.IsNullOrEmpty(textBox.Name))
            {
                if (this.selectedUuids.Count > 1)
                {
                    this.iEditOver = true;
                }
            }

            // Text equal to what was there on entry marks the edit as finished, so no write
            // happens.
            if (textBox.Name == "tb_MainTitle" && this._tempTxt.Equals(textBox.Text.Trim()))
            {
                this.iEditOver = true;
            }

            if (textBox.Name == "tb_SubTitle" && this._tempTxt.Equals(textBox.Text.Trim()))
            {
                this.iEditOver = true;
            }

            // iEditOver is true after an unchanged leave or a completed save, which keeps a second
            // Leave from saving again.
            if (iEditOver) { return; }

            System.Windows.Forms.TextBox aTextBox = (System.Windows.Forms.TextBox)sender;
            // The field type comes from the Tag set in Load for the panel boxes, or in
            // EditingControlShowing for the grid editor.
            RENNOTIA.Model.Common.InputStyleUpdateValue.EType aType = (RENNOTIA.Model.Common.InputStyleUpdateValue.EType)aTextBox.Tag;
            // Spaces are normalised by ReplaceSpace before saving, and the box is later set to
            // this cleaned value.
            string strNewValue = RENNOTIA.Common.MyTools.ReplaceSpace(aTextBox.Text.Trim());

            // The "<各异>" placeholder never overwrites real values.
            if (iDifferent.Equals(strNewValue)) { return; }

            // Works on a copy, so a selection change during the save does not alter the list being
            // updated.
            List<string> tempList = this.selectedUuids.ToList();
            Func<RENNOTIA.Model.MInputStyle, string, bool> checkAndSetFunc = null;
            RENNOTIA.Model.MelrorixEnum.ErrorCode fieldStatus = RENNOTIA.Model.MelrorixEnum.ErrorCode.Success;
            switch (aType)
            {
                case RENNOTIA.Model.Common.InputStyleUpdateValue.EType.MainTitle:
                    // Returns false for styles that already hold the value, so they are not
                    // written. The field's tag records whether the new value equals its backup.
                    checkAndSetFunc = (inputStyle, newValue) =>
                    {
                        if (newValue == inputStyle.MainTitle) { return false; }
                        inputStyle.MainTitle = newValue;
                        inputStyle.MainTitleTag = inputStyle.MainTitle == inputStyle.MainTitleBackup ? RENNOTIA.Model.MelrorixEnum.ColumnState.不为空_创意 : RENNOTIA.Model.MelrorixEnum.ColumnState.为空_创意;
                        return true;
                    };
                    // Only the edited field is validated here. UpdateInputStyle decides whether
                    // that result or a full revalidation is stored.
                    fieldStatus = RENNOTIA.Bll.ModelService.InputStyleValue.ValidateMainTitle(strNewValue);
                    break;
                case RENNOTIA.Model.Common.InputStyleUpdateValue.EType.SubTitle:
                    checkAndSetFunc = (inputStyle, newValue) =>
                    {
                        if (newValue == inputStyle.SubTitle) { return false; }
                        inputStyle.SubTitle = newValue;
                        inputStyle.SubTitleTag = inputStyle.SubTitle == inputStyle.SubTitleBackup ? RENNOTIA.Model.MelrorixEnum.ColumnState.不为空_创意 : RENNOTIA.Model.MelrorixEnum.ColumnState.为空_创意;
                        return true;
                    };
                    fieldStatus = RENNOTIA.Bll.ModelService.InputStyleValue.ValidateSubTitle(strNewValue);
                    break;
            }
            // The last argument turns on LocalState checking for each changed style.
            this.UpdateInputStyle(strNewValue, tempList, checkAndSetFunc, fieldStatus, true);

            // After the save, the edit is marked finished, the grid's selection display is
            // repaired, and the saved value is remembered as the new baseline.
            MyControlDelegate.MyDelegateEvent(this, () =>
            {
                this.iEditOver = true;
                this.recoverDispalyAfterEdit();
                aTextBox.Text = strNewValue;
                this._tempTxt = strNewValue;
            });
        }

        /// <summary>
        /// Ends a pending cell edit without committing it, and for a single selection reselects the
        /// current row so the edit icons repaint.
        /// </summary>
        private void recoverDispalyAfterEdit()
        {
            // Tells the grid the current cell is no longer dirty, so the grid does not commit its
            // own copy of the value over the saved one.
            if (this.myDGV_InputStyle.IsCurrentCellDirty)
            {
                this.myDGV_InputStyle.NotifyCurrentCellDirty(false);
            }

            //修补多选状态
            if (this.selectedUuids.Count == 1)
            {
                // Clearing CurrentCell and setting it back after Refresh forces the row's cells to
                // be requested and painted again.
                int curRow = this.myDGV_InputStyle.CurrentCell.RowIndex;
                DataGridViewCell curCell = this.myDGV_InputStyle.CurrentCell;
                this.myDGV_InputStyle.CurrentCell = null;
                this.myDGV_InputStyle.Rows[curRow].Selected = true;
                this.myDGV_InputStyle.Refresh();
                this.myDGV_InputStyle.CurrentCell = curCell;
            }
        }

        /// <summary>
        /// Loads the given styles, applies checkAndSetFunc, updates LocalState and tags, saves the
        /// changed ones, and refreshes the grid, all inside a progress dialog.
        /// </summary>
        private void UpdateInputStyle(string newValue, List<string> uuids, Func<RENNOTIA.Model.MInputStyle, string, bool> checkAndSetFunc, RENNOTIA.Model.MelrorixEnum.ErrorCode fieldStatus, bool ifNeedCheck)
        {
            this.iShowStateProgress = new Melrorix.Windows.ShowStateProgress("数据修改中...", new ShowStateProgress.CallBackEvent(() =>
            {
                // The first visible row is captured first, so UpdateInputStyleStyle can scroll
                // back to it after the refresh.
                this.currentRowIndex = -1;
                MyControlDelegate.MyDelegateEvent(this.myDGV_InputStyle, () =>
                {
                    this.currentRowIndex = this.myDGV_InputStyle.FirstDisplayedScrollingRowIndex;
                });

                IList<RENNOTIA.Model.MInputStyle> styleList = RENNOTIA.Bll.BInputStyle.GetInputStyleByUuids(this.aDbkey, uuids);
                List<RENNOTIA.Model.MInputStyle> updateList = new List<RENNOTIA.Model.MInputStyle>();
                int totalCount = styleList.Count;

                foreach (RENNOTIA.Model.MInputStyle item in styleList)
                {
                    if (checkAndSetFunc.Invoke(item, newValue))
                    {
                        if (ifNeedCheck)
                        {
                            // A style that was valid takes the edited field's result. A style that
                            // was already in error is revalidated as a whole, so a fix to this
                            // field can clear an error while other errors remain.
                            if (item.LocalState == RENNOTIA.Model.MelrorixEnum.ErrorCode.Success)
                            {
                                item.LocalState = fieldStatus;
                            }
                            else
                            {
                                item.LocalState = RENNOTIA.Model.MelrorixEnum.ErrorCode.Success;
                                item.LocalState = RENNOTIA.Bll.ModelService.InputStyleValue.Validate(item);
                            }
                        }

                        RENNOTIA.Bll.ModelService.InputStyleValue.GetTag(item);
                        updateList.Add(item);
                    }
                }

                // Only styles whose value actually changed are saved. An empty update list skips
                // the call.
                if (updateList != null && updateList.Count != 0) { RENNOTIA.Bll.BInputStyle.Update(this.aDbkey, updateList); }
                styleList.Clear();
                updateList.Clear();

                // Every given uuid is evicted, not only the changed ones, before the grid
                // repaints.
                this.UpdateInputStyleStyle(uuids.ToArray());
            }));

            // The dialog is shown last, after its callback has been set up.
            MyControlDelegate.MyDelegateEvent(this, () =>
            {
                this.iShowStateProgress.ShowDialog(this);
            });
        }

        /// <summary>
        /// Restores the scroll position, evicts the uuids, repaints, and recomputes the buttons and
        /// the tab error mark.
        /// </summary>
        private void UpdateInputStyleStyle(string[] uuids)
        {
            MyControlDelegate.MyDelegateEvent(this.myDGV_InputStyle, () =>
            {
                this.myDGV_InputStyle.FirstDisplayedScrollingRowIndex = this.currentRowIndex;

                lock (RENNOTIA.Bll.BInputStyle.bindingDataKey)
                {
                    List<string> tempList = uuids.ToList();
                    foreach (string item in tempList)
                    {
                        RENNOTIA.Bll.BInputStyle.bindingDataKey.Remove(item);
                    }
                }

                this.myDGV_InputStyle.Refresh();
                this.UpdateButtonState();
                this.UpdateTabErrorInfo();
            });
        }
        #endregion

        #region 右侧状态栏

        /// <summary>
        /// Recomputes the header filter marks, the error list and the enabled state of Delete,
        /// Delete Shadow and Restore from the stored data of the selected styles.
        /// </summary>
        public void UpdateButtonState()
        {
            RENNOTIA.Log.MyLog.Windows.Print.Debug("Begin IsButtonState");
            bool aDel = false, aHaveShadow = false, aRecover = false;

            // Each filterable header is marked exactly when its column name is a key in
            // CurrentFilters.
            foreach (DataGridViewColumn curColumn in this.myDGV_InputStyle.Columns)
            {
                Melrorix.MyControl.MyDataGridViewAutoFilterColumnHeaderCell headerCell = curColumn.HeaderCell as Melrorix.MyControl.MyDataGridViewAutoFilterColumnHeaderCell;
                if (headerCell != null)
                {
                    if (!RENNOTIA.Bll.BInputStyle.CurrentFilters.ContainsKey(curColumn.Name))
                    {
                        headerCell.Filtered = false;
                    }
                    else
                    {
                        headerCell.Filtered = true;
                    }
                }
            }

            Dictionary<RENNOTIA.Model.MelrorixEnum.OnlineType, int> selectTypes = new Dictionary<RENNOTIA.Model.MelrorixEnum.OnlineType, int>();
            // Lists each non-Success local state found among the selected styles in the error
            // panel.
            myErrorMessagecs_content.ListMessageClear();
            var lstError = RENNOTIA.Bll.BInputStyle.IsHaveOtherLocalState(this.aDbkey, this.selectedUuids);
            foreach (RENNOTIA.Model.MelrorixEnum.ErrorCode item in lstError)
            {
                if (item != RENNOTIA.Model.MelrorixEnum.ErrorCode.Success) myErrorMessagecs_content.ErrorMessageAdd(item);
            }

            // Records each online tag that occurs in the selection. Only whether a tag is present
            // matters; the value 1 is not used.
            if (RENNOTIA.Bll.BInputStyle.IsHaveTag(this.aDbkey, RENNOTIA.Model.MelrorixEnum.OnlineType.Online, this.selectedUuids))
            {
                selectTypes.Add(RENNOTIA.Model.MelrorixEnum.OnlineType.Online, 1);
            }

            if (RENNOTIA.Bll.BInputStyle.IsHaveTag(this.aDbkey, RENNOTIA.Model.MelrorixEnum.OnlineType.Add, this.selectedUuids))
            {
                selectTypes.Add(RENNOTIA.Model.MelrorixEnum.OnlineType.Add, 1);
            }


            if (RENNOTIA.Bll.BInputStyle.IsHaveTag(this.aDbkey, RENNOTIA.Model.MelrorixEnum.OnlineType.Update, this.selectedUuids))
            {
                selectTypes.Add(RENNOTIA.Model.MelrorixEnum.OnlineType.Update, 1);
            }

            if (RENNOTIA.Bll.BInputStyle.IsHaveTag(this.aDbkey, RENNOTIA.Model.MelrorixEnum.OnlineType.Delete, this.selectedUuids))
            {
                selectTypes.Add(RENNOTIA.Model.MelrorixEnum.OnlineType.Delete, 1);
            }

            // Since aHaveShadow starts false, the shadow lookup runs on every call, using the
            // selected styles' StyleIds.
            if (!aHaveShadow)
            {
                IList<RENNOTIA.Model.MInputStyle> iList = RENNOTIA.Bll.BInputStyle.GetInputStyleByUuids(this.aDbkey, this.selectedUuids);

                string[] styleids = iList.Select(i => i.StyleId.ToString()).ToArray();

                if (RENNOTIA.Bll.BInputStyle.IsHaveShadow(this.aDbkey, styleids)) aHaveShadow = true;
            }

            // Online allows delete, Add and Update allow delete and restore, and Delete allows
            // restore. A selection with one Online and one Delete row therefore enables both
            // Delete and Restore.
            foreach (RENNOTIA.Model.MelrorixEnum.OnlineType item in selectTypes.Keys)
            {
                switch (item)
                {
                    case RENNOTIA.Model.MelrorixEnum.OnlineType.Online:
                        aDel = true;
                        break;
                    case RENNOTIA.Model.MelrorixEnum.OnlineType.Add:
                    case RENNOTIA.Model.MelrorixEnum.OnlineType.Update:
                        aDel = true;
                        aRecover = true;
                        break;
                    case RENNOTIA.Model.MelrorixEnum.OnlineType.Delete:
                        aRecover = true;
                        break;
                }
            }

            // Button states are applied with BeginInvoke, because this method also runs from
            // progress-dialog callbacks.
            this.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
            {
                this.btDel.Enabled = aDel;
                this.btDeleteShadow.Enabled = aDel && aHaveShadow;
                this.btRestore.Enabled = aRecover;
                this.myErrorMessagecs_content.RefreshErrorMessage();

            }));
        }
        #endregion

        #region CellMouseClick
        /// <summary>
        /// Clicking another cell while one is being edited first restores the display, so the edit
        /// is dropped cleanly.
        /// </summary>
        private void myDGV_InputStyle_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.myDGV_InputStyle.IsCurrentCellInEditMode)
            {
                if (e.ColumnIndex != this.myDGV_InputStyle.CurrentCell.ColumnIndex || e.RowIndex != this.myDGV_InputStyle.CurrentCell.RowIndex)
                {
                    this.recoverDispalyAfterEdit();
                }
            }

            // A right click stores the row and refreshes the buttons, so the context menu reflects
            // the current selection.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this.rightClickRowIndex = e.RowIndex;
                UpdateButtonState();
            }

            // Shift+left click marks the selection as a multi-selection, so SelectionChanged runs
            // its summary under a progress dialog.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && (System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                this.MultiSelected = true;
            }
        }

        /// <summary>
        /// Hovering a picture cell shows an enlarged preview loaded from the account's local
        /// folder. Cells with no file name show nothing.
        /// </summary>
        private void myDGV_InputStyle_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {

            var datagridview = sender as DataGridView;
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                if (datagridview.Columns[e.ColumnIndex].Name == "C_Pic")
                {
                    var cell = datagridview.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (String.IsNullOrEmpty(cell.Value as string)) { return; }
                    this.HoverZoom.LoadImage(RENNOTIA.Bll.BAccount.GetLocalPath(cell.Value as string));
                    this.HoverZoom.Show();
                    // The preview is placed 5 pixels right of and below the cursor, so it does not
                    // sit under the pointer.
                    this.HoverZoom.Location = new Point { X = Cursor.Position.X + 5, Y = Cursor.Position.Y + 5 };
                }
            }
        }

        /// <summary>
        /// Leaving a picture cell hides the preview and clears its image.
        /// </summary>
        private void myDGV_InputStyle_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {

            var datagridview = sender as DataGridView;
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                if (datagridview.Columns[e.ColumnIndex].Name == "C_Pic")
                {
                    this.HoverZoom.Hide();
                    this.HoverZoom.ClearImage();
                }
            }
        }

        /// <summary>
        /// Acts only when the click lands on the cell's icon. Clicks elsewhere in the cell do
        /// nothing.
        /// </summary>
        private void myDGV_InputStyle_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) { return; }
            Melrorix.MyControl.MyDataGridViewTextAndImageCell cell = this.myDGV_InputStyle[e.ColumnIndex, e.RowIndex] as Melrorix.MyControl.MyDataGridViewTextAndImageCell;
            if (cell != null && cell.Image != null)
            {
                // The icon rectangle starts at ImageLocation and is tested against the mouse
                // position converted to grid client coordinates.
                System.Drawing.Point mouseClickPoint = cell.ImageLocation;
                System.Drawing.Rectangle imageRectangle = new Rectangle(mouseClickPoint, cell.Image.Size);
                System.Drawing.Point point = this.myDGV_InputStyle.PointToClient(System.Windows.Forms.Control.MousePosition);
                if (imageRectangle.Contains(point))
                {
                    // Rows tagged Delete ignore icon clicks, so deleted styles cannot be edited or
                    // inspected through them.
                    string rowUuid = RENNOTIA.Bll.BInputStyle.inputStyleIndexList[e.RowIndex];
                    if (RENNOTIA.Bll.BInputStyle.bindingDataKey.ContainsKey(rowUuid))
                    {
                        System.Data.DataRow rowData = RENNOTIA.Bll.BInputStyle.bindingDataKey[rowUuid];
                        RENNOTIA.Model.MelrorixEnum.OnlineType rowTag = (RENNOTIA.Model.MelrorixEnum.OnlineType)RENNOTIA.Common.MyConvert.ToShort(rowData["Tag"]);
                        if (rowTag == RENNOTIA.Model.MelrorixEnum.OnlineType.Delete) { return; }
                    }

                    switch (this.myDGV_InputStyle.Columns[e.ColumnIndex].Name)
                    {
                        // The shadow icon opens a preview of the shadow found by this row's
                        // StyleId. Rows without a StyleId do nothing.
                        case "C_ShadowStatus":
                            if (RENNOTIA.Bll.BInputStyle.bindingDataKey[rowUuid]["StyleId"].ToString() != String.Empty)
                            {
                                MyInputStyleShadowPreview preview = new MyInputStyleShadowPreview(
                                    RENNOTIA.Bll.BInputStyle.GetInputStyleShadowByStyleId(this.aDbkey, RENNOTIA.Bll.BInputStyle.bindingDataKey[rowUuid]["StyleId"].ToString())
                                    );
                                preview.ShowDialog();
                            }
                            break;
                        // Both audit-failure statuses show the stored failure reason at the mouse
                        // position.
                        case "C_Status":
                            if (RENNOTIA.Bll.BInputStyle.bindingDataKey[rowUuid]["Status"].ToString() == ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Audit_failed_InputStyle).ToString())
                            {
                                Melrorix.MyControl.MyTipDialog tipDialog = new Melrorix.MyControl.MyTipDialog("审核未通过", RENNOTIA.Bll.BInputStyle.bindingDataKey[rowUuid]["AuditFailedReason"].ToString());
                                tipDialog.Show(System.Windows.Forms.Control.MousePosition);
                            }
                            if (RENNOTIA.Bll.BInputStyle.bindingDataKey[rowUuid]["Status"].ToString() == ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.AggregatorAuditFailure).ToString())
                            {
                                Melrorix.MyControl.MyTipDialog tipDialog = new Melrorix.MyControl.MyTipDialog("审核未通过", RENNOTIA.Bll.BInputStyle.bindingDataKey[rowUuid]["AuditFailedReason"].ToString());
                                tipDialog.Show(System.Windows.Forms.Control.MousePosition);
                            }
                            break;
                        // The picture icon shows the reason only for AggregatorAuditFailure.
                        case "C_Pic":
                            if (RENNOTIA.Bll.BInputStyle.bindingDataKey[rowUuid]["Status"].ToString() == ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.AggregatorAuditFailure).ToString())
                            {
                                Melrorix.MyControl.MyTipDialog tipDialog = new Melrorix.MyControl.MyTipDialog("审核未通过", RENNOTIA.Bll.BInputStyle.bindingDataKey[rowUuid]["AuditFailedReason"].ToString());
                                tipDialog.Show(System.Windows.Forms.Control.MousePosition);
                            }
                            break;
                        case "C_MainTitle":
                        case "C_SubTitle":
                        case "C_PlanCount":
                            // Editable columns enter edit mode directly, which raises
                            // EditingControlShowing.
                            this.myDGV_InputStyle.CurrentCell = cell;
                            this.myDGV_InputStyle.BeginEdit(true);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        #endregion

        #region 单元格修改事件
        /// <summary>
        /// Sets up the grid's editing control so that textBox_Leave saves it like the panel boxes.
        /// The PlanCount column opens the binding dialog instead of an editor.
        /// </summary>
        private void myDGV_InputStyle_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            if (e.Control.GetType() == typeof(Melrorix.MyControl.MyDataGridViewTextAndImageCell.DataGridViewMyTextAndImageEditingControl))
            {
                this.editTextBox = (Melrorix.MyControl.MyTextBox)e.Control;
                // The grid reuses its editing control, so each handler is removed before it is
                // added to avoid firing twice.
                this.editTextBox.Leave -= new EventHandler(textBox_Leave);
                this.editTextBox.Leave += new EventHandler(textBox_Leave);
            }

            switch (dgv.Columns[dgv.CurrentCell.ColumnIndex].DataPropertyName)
            {
                case "MainTitle":
                    this.iEditOver = false;
                    this.editTextBox = (Melrorix.MyControl.MyTextBox)e.Control;
                    // Renaming the editor to the panel box's name makes textBox_Leave apply its
                    // unchanged-text check to it, and MaxLength copies the panel box's limit.
                    this.editTextBox.Name = "tb_MainTitle";
                    this.editTextBox.MaxLength = this.tb_MainTitle.MaxLength;
                    this.editTextBox.Tag = RENNOTIA.Model.Common.InputStyleUpdateValue.EType.MainTitle;
                    this.editTextBox.TextChanged -= new EventHandler(name_textBox_TextChanged);
                    this.editTextBox.TextChanged += new EventHandler(name_textBox_TextChanged);
                    break;
                case "SubTitle":
                    this.iEditOver = false;
                    this.editTextBox = (Melrorix.MyControl.MyTextBox)e.Control;
                    this.editTextBox.Name = "tb_SubTitle";
                    this.editTextBox.MaxLength = this.tb_SubTitle.MaxLength;
                    this.editTextBox.Tag = RENNOTIA.Model.Common.InputStyleUpdateValue.EType.SubTitle;
                    this.editTextBox.TextChanged -= new EventHandler(name_textBox_TextChanged);
                    this.editTextBox.TextChanged += new EventHandler(name_textBox_TextChanged);
                    break;
                case "PlanCount":
                    this.iEditOver = false;
                    // Passes the row's hidden C_ID value, which holds Styleuuid, to the binding
                    // dialog. The edit is then marked finished, since nothing is typed into the
                    // cell.
                    ReviseBindScope reviseBindScope = new ReviseBindScope(dgv.Rows[dgv.CurrentCell.RowIndex].Cells["C_ID"].Value.ToString());
                    reviseBindScope.ShowDialog();
                    this.iEditOver = true;
                    recoverDispalyAfterEdit();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs every typed value through ConvertCHTToCHS.
        /// </summary>
        private void name_textBox_TextChanged(object sender, EventArgs e)
        {
            Melrorix.MyControl.MyBaseTextBox textBox = sender as Melrorix.MyControl.MyBaseTextBox;
            textBox.Text = RENNOTIA.Common.MyConvert.ConvertCHTToCHS(textBox.Text);
        }
        #endregion

        #region 其他
        /// <summary>
        /// Prefetches up to 50 rows from the new top row into the cache on vertical scrolls. With a
        /// list of 1000 rows and NewValue 980, rows 980 to 999 are fetched in one query.
        /// </summary>
        private void myDGV_InputStyle_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation != ScrollOrientation.VerticalScroll) { return; }

            try
            {
                int totalIndex = e.NewValue + 50 > RENNOTIA.Bll.BInputStyle.inputStyleIndexList.Count ? RENNOTIA.Bll.BInputStyle.inputStyleIndexList.Count : e.NewValue + 50;
                List<string> tempTowGet = new List<string>();
                for (int i = e.NewValue; i < totalIndex; i++)
                {
                    tempTowGet.Add(RENNOTIA.Bll.BInputStyle.inputStyleIndexList[i]);
                }

                System.Data.DataTable rowDatas = RENNOTIA.Bll.BInputStyle.GetTableALL(this.aDbkey, null, tempTowGet.ToArray());

                string rowDataKey = string.Empty;
                foreach (System.Data.DataRow item in rowDatas.Rows)
                {
                    rowDataKey = item[RENNOTIA.Model.ColumnName.EInputStyle.Styleuuid.ToString()].ToString();
                    // Same remove-then-add-or-set idiom as in CellValueNeeded, keyed by each
                    // returned row's Styleuuid.
                    if (!RENNOTIA.Bll.BInputStyle.bindingDataKey.Remove(rowDataKey))
                    {
                        RENNOTIA.Bll.BInputStyle.bindingDataKey.Add(rowDataKey, item);
                    }
                    else
                    {
                        RENNOTIA.Bll.BInputStyle.bindingDataKey[rowDataKey] = item;
                    }
                }
            }
            catch (Exception ex)
            {
                // Prefetch errors are only logged. CellValueNeeded still fetches rows one by one
                // on demand.
                RENNOTIA.Log.MyLog.Windows.Print.Error("myDGV_InputStyle_Scroll", ex);
            }
        }

        /// <summary>
        /// The selection is recomputed inside SetTableInputStyleAfterSelectChange. The counter
        /// shows selected/total, for example "3/120".
        /// </summary>
        private void myDGV_InputStyle_SelectionChanged(object sender, EventArgs e)
        {
            if (this.selectedUuids == null) { this.selectedUuids = new List<string>(); }
            this.selectedUuids.Clear();
            this.lbCount.Text = String.Format("{0}/{1}", this.myDGV_InputStyle.Rows.GetRowCount(DataGridViewElementStates.Selected), RENNOTIA.Bll.BInputStyle.inputStyleIndexList.Count);
            // Shift clicks and select-all run the summary behind a progress dialog, because it
            // queries every selected uuid.
            if (this.MultiSelected)
            {
                this.iShowStateProgress = new Melrorix.Windows.ShowStateProgress("数据选取/计算各异中...", new ShowStateProgress.CallBackEvent(() =>
                {
                    this.SetTableInputStyleAfterSelectChange();
                    this.UpdateButtonState();
                }));

                this.iShowStateProgress.ShowDialog();
            }
            else
            {
                this.SetTableInputStyleAfterSelectChange();
                this.UpdateButtonState();
            }
            // The flag is cleared, so only the selection change that set it uses the dialog.
            this.MultiSelected = false;
        }

        /// <summary>
        /// The flag is set before SelectAll, so the SelectionChanged it raises shows the progress
        /// dialog.
        /// </summary>
        public void InputStyleSelectAll()
        {
            this.MultiSelected = true;
            this.myDGV_InputStyle.SelectAll();
        }

        /// <summary>
        /// Any grid data error triggers a full Loading instead of the default error dialog.
        /// </summary>
        private void myDGV_InputStyle_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Loading();
        }

        /// <summary>
        /// Toggles the edit and error panel and turns the collapse arrow to match.
        /// </summary>
        private void bottomCollapsed1_Click(object sender, EventArgs e)
        {
            if (this.panel_info.Visible)
            {
                this.panel_info.Visible = false;
                this.bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.Left;
            }
            else
            {
                this.panel_info.Visible = true;
                this.bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.Right;
            }
        }

        private void RestoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.InputStyleRestore();
        }

        private void SelectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.InputStyleSelectAll();
        }

        /// <summary>
        /// Enter while a cell is being edited sends Tab to leave the cell and saves the editor
        /// directly. Enter is marked handled in every case.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                if (this.myDGV_InputStyle.IsCurrentCellInEditMode)
                {
                    SendKeys.Send("{Tab}");
                    textBox_Leave(this.editTextBox, null);
                }
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// After confirmation, tags each selected style's shadows Delete and the owning styles
        /// Update, saves both, and evicts the owners from the cache.
        /// </summary>
        internal void btDeleteShadow_Click(object sender, EventArgs e)
        {
			MyMessageDialog deleteMyDialog = new MyMessageDialog("删除高级样式影子", Melrorix.Language.AppErrors.MyMain_IsDeleteAPGKI_Content,
				DialogType.WARNING, MessageBoxButtons.OKCancel);
			if (DialogResult.OK != deleteMyDialog.ShowDialog()) { return; }

			this.iShowStateProgress = new ShowStateProgress("高级样式影子删除中...", new ShowStateProgress.CallBackEvent(() =>
			{
				List<string> updateAffectUuids = new List<string>();
				List<RENNOTIA.Model.MInputStyle> updatePlanList = new List<RENNOTIA.Model.MInputStyle>();
				IList<RENNOTIA.Model.MInputStyle> updateList = RENNOTIA.Bll.BInputStyle.GetInputStyleByUuids(this.aDbkey, this.selectedUuids);

				// Shadows are found by the selected styles' StyleIds. ids lets the next loop pick
				// only the owners that have a shadow.
				List<RENNOTIA.Model.MInputStyle> inputStyleShadowList = RENNOTIA.Bll.BInputStyle.GetInputStyleShadowByStyleIds(this.aDbkey, updateList.Select(s => s.StyleId.ToString()).ToList());
				List<string> ids = inputStyleShadowList.Select(s => s.StyleId.ToString()).ToList();

				foreach (RENNOTIA.Model.MInputStyle item in inputStyleShadowList)
				{
					item.Tag = RENNOTIA.Model.MelrorixEnum.OnlineType.Delete;
					updatePlanList.Add(item);
				}

				// Only styles with a shadow are tagged Update. The others are left unchanged.
				foreach (RENNOTIA.Model.MInputStyle item in updateList)
				{
					if (ids.Contains(item.StyleId.ToString()))
					{
						item.Tag = RENNOTIA.Model.MelrorixEnum.OnlineType.Update;
						updatePlanList.Add(item);
						updateAffectUuids.Add(item.Styleuuid);
						lock (RENNOTIA.Bll.BInputStyle.bindingDataKey)
						{
							RENNOTIA.Bll.BInputStyle.bindingDataKey.Remove(item.Styleuuid);
						}
					}
				}

				// Shadows and owners are saved in a single Update call.
				RENNOTIA.Bll.BInputStyle.Update(this.aDbkey, updatePlanList);
				this.RefreshBindingData(updateAffectUuids);
				this.UpdateButtonState();
				this.UpdateTabErrorInfo();
			}));

			// The grid repaints after the dialog closes, reading the evicted rows again.
			this.iShowStateProgress.ShowDialog();
			this.myDGV_InputStyle.Refresh();
		}

        internal void btRestore_Click(object sender, EventArgs e)
        {
            InputStyleRestore();
        }
        /// <summary>
        /// Asks for confirmation first, then restores the selection. Add rows are removed, which
        /// forces a full reload; otherwise only counts, buttons and the grid are refreshed.
        /// </summary>
        public void InputStyleRestore()
        {
            MyMessageDialog restoreMyDialog = new MyMessageDialog(Melrorix.Language.AppErrors.System_Title_Ask, string.Format(Melrorix.Language.AppErrors.MyMain_IsResotreAPGKI_Content, "高级样式"),
                DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK != restoreMyDialog.ShowDialog()) { return; }

            // An empty selection returns after the question without changes.
            if (this.selectedUuids == null || this.selectedUuids.Count == 0) { return; }

            // Restored rows get the current time, so the sort becomes newest update first. A full
            // Loading clears this sort again.
            if (this.sqlSorts == null) { this.sqlSorts = new List<RENNOTIA.Model.SqlSort>(); }
            this.sqlSorts.Clear();
            this.sqlSorts.Add(new RENNOTIA.Model.SqlSort() { ColumnName = RENNOTIA.Model.ColumnName.EInputStyle.UpdateTime.ToString(), Order = RENNOTIA.Model.Order.DESC });
            // More than 100 selected styles run the restore behind a progress dialog.
            if (this.selectedUuids.Count > MaxCountShowMessage)
            {
                this.iShowStateProgress = new Melrorix.Windows.ShowStateProgress("高级样式还原中...", new ShowStateProgress.CallBackEvent(() =>
                {
                    this.InputStyleRestore(this.selectedUuids);

                }));
                this.iShowStateProgress.ShowDialog();
            }
            else
            {
                this.InputStyleRestore(this.selectedUuids);
            }

            // IsRestoreLoading is set when local additions were removed, which changes the row
            // count.
            if (IsRestoreLoading)
            {
                Loading();
            }
            else
            {
                this.UpdateButtonState();
                this.UpdateTabErrorInfo();
                this.SetDisplayDataCount();
                this.myDGV_InputStyle.Refresh();
            }
        }



        /// <summary>
        /// Reverts edited and deleted styles to their backups and tags them Online. Locally added
        /// styles are removed. Shadows of all given styles are tagged Online and saved with them.
        /// </summary>
        private void InputStyleRestore(List<string> uuids)
        {
            if (uuids.Count == 0) { return; }
            IList<RENNOTIA.Model.MInputStyle> styleList = RENNOTIA.Bll.BInputStyle.GetListRestoreByUuids(this.aDbkey, uuids);
            List<RENNOTIA.Model.MInputStyle> updateList = new List<RENNOTIA.Model.MInputStyle>();
            List<string> restoreUuids = new List<string>();
            List<string> deleteUuids = new List<string>();
            DateTime curTime = DateTime.Now;
            List<string> restoreAffectUuids = new List<string>();
            IsRestoreLoading = false;
            foreach (RENNOTIA.Model.MInputStyle item in styleList)
            {
                // Update and Delete rows get titles and picture back from their backups, with tags
                // 不为空_创意, and are then revalidated.
                switch (item.Tag)
                {
                    case RENNOTIA.Model.MelrorixEnum.OnlineType.Update:
                    case RENNOTIA.Model.MelrorixEnum.OnlineType.Delete:
                        item.MainTitle = item.MainTitleBackup;
                        item.MainTitleTag = RENNOTIA.Model.MelrorixEnum.ColumnState.不为空_创意;
                        item.SubTitle = item.SubTitleBackup;
                        item.SubTitleTag = RENNOTIA.Model.MelrorixEnum.ColumnState.不为空_创意;
                        if (item.PicList != null && item.PicList.Count > 0)
                        {
                            item.PicList[0].Pic = item.PicList[0].PicBackup;
                            item.PicList[0].PicTag = RENNOTIA.Model.MelrorixEnum.ColumnState.不为空_创意;
                        }
                        item.Tag = RENNOTIA.Model.MelrorixEnum.OnlineType.Online;
                        // Every style restored in one call gets the same timestamp.
                        item.UpdateTime = curTime;
                        item.LocalState = RENNOTIA.Bll.ModelService.InputStyleValue.Validate(item);
                        updateList.Add(item);
                        restoreUuids.Add(item.Styleuuid);
                        lock (RENNOTIA.Bll.BInputStyle.bindingDataKey)
                        {
                            RENNOTIA.Bll.BInputStyle.bindingDataKey.Remove(item.Styleuuid);
                        }
                        break;
                    case RENNOTIA.Model.MelrorixEnum.OnlineType.Online:
                        break;
                    // Add and unknown tags have no backup to return to, so the style is deleted.
                    case RENNOTIA.Model.MelrorixEnum.OnlineType.Add:
                    default:
                        deleteUuids.Add(item.Styleuuid);
                        IsRestoreLoading = true;
                        break;
                }
            }
			// Shadows are looked up from the styles still stored, so the styles removed above do
			// not contribute StyleIds.
			IList<RENNOTIA.Model.MInputStyle> inputstyleList = RENNOTIA.Bll.BInputStyle.GetInputStyleByUuids(this.aDbkey, uuids);
			List<RENNOTIA.Model.MInputStyle> inputstyleShadowList = RENNOTIA.Bll.BInputStyle.GetInputStyleShadowByStyleIds(this.aDbkey, inputstyleList.Select(s => s.StyleId.ToString()).ToList());
			if (inputstyleShadowList != null && inputstyleShadowList.Count > 0)
			{
				inputstyleShadowList.ForEach(s => s.Tag = RENNOTIA.Model.MelrorixEnum.OnlineType.Online);
			}
			updateList.AddRange(inputstyleShadowList);
			// Deletes run before the update, then the restored uuids are evicted so the repaint
			// shows their backup values.
			RENNOTIA.Bll.BInputStyle.DeleteByUuids(this.aDbkey, deleteUuids.ToArray());
            RENNOTIA.Bll.BInputStyle.Update(this.aDbkey, updateList);
            this.RefreshBindingData(restoreUuids);
        }
        #endregion
    }
}
