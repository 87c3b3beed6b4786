/*
 * Lists the bindings between advanced input styles and promotion groups for the current account in
 * a virtual-mode grid, and lets the user filter, sort, pause or resume, delete and restore them.
 * Row identifiers come from BInputStyleBind.inputStyleBindIndexList, and row data is read lazily
 * into the shared BInputStyleBind.bindingDataKey cache, in blocks of up to 50 on scroll or one row
 * at a time when a cell value is needed. Loading, filter changes, closed search tabs and header
 * sorts all end by arming a one-shot timer whose callback rebuilds the SQL with its sort clause
 * and refills the index list on the UI thread. Each selection change computes the shared pause and
 * status values for the bottom edit panel and the enabled state of the delete and restore buttons.
 * Edits, deletes and restores write to the database and then evict the affected keys from the
 * cache so the grid reads them again.
 */
using Melrorix.Language;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl;
using Melrorix.Windows.MyControl.Filter;
using Melrorix.Windows.Properties;
using Newtonsoft.Json;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Melrorix.MyControl.MyControl;
using static Melrorix.MyControl.MyDataGirdView;
using Melrorix.MyControl;
using OnlineType = RENNOTIA.Model.MelrorixEnum.OnlineType;
using StatusAll = RENNOTIA.Model.MelrorixEnum.StatusAll;
using ColumnState = RENNOTIA.Model.MelrorixEnum.ColumnState;

namespace Melrorix.Windows.InputStyle
{
    public partial class MyInputStyleGroup : UserControl, ILoadAble
    {
        /// <summary>
        /// Selections larger than this count are restored inside a progress dialog; smaller ones
        /// are restored directly on the calling thread.
        /// </summary>
        private const int MaxCountShowMessage = 100;
        /// <summary>
        /// Marker shown in the status label, and added as a third pause choice, when the selected
        /// rows do not share one value; picking it never triggers an update.
        /// </summary>
        private const string iDifferent = "<各异>";
        /// <summary>
        /// Static, so every instance of this control serialises its index reload on the same
        /// object.
        /// </summary>
        static object tableLoadingLock = "MyInputStyleGroup.tableLoadingLock";

        /// <summary>
        /// Database key for the current account; rebuilt from BUser.CurrentUser in Load, Loading
        /// and UpdateTabErrorInfo and passed to every BInputStyleBind and BInputStyle call.
        /// </summary>
        private DBKey aDbkey;
        public List<int> SelectedUuids { get; set; }

        /// <summary>
        /// Row under the last right mouse click, recorded in CellMouseDown.
        /// </summary>
        private int rightClickRowIndex = -1;
        /// <summary>
        /// Floating preview of the C_Pic image, shown on cell enter and hidden and cleared on cell
        /// leave.
        /// </summary>
        private ImageToolTip HoverZoom = new ImageToolTip();
        /// <summary>
        /// First displayed row, saved before a pause update so UpdateInputBind can scroll back to
        /// it after the grid is refreshed.
        /// </summary>
        private int currentRowIndex = -1;
        /// <summary>
        /// Binding uuids of the selected rows, rebuilt on every selection change; delete, restore,
        /// pause updates and button state all act on this list.
        /// </summary>
        private List<string> selectedUuids;
        /// <summary>
        /// Per column, a map from stored value to display text for single-select filters; filled
        /// once for C_Pause with "0" and "1".
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> filterDisplayValueMaps = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Main-form search conditions that Loading replaces with "全部物料" for this list.
        /// </summary>
        private List<string> _inpitStyleNoSearchConditionList = new List<string> { "搜索无效", "计算机搜索无效", "移动搜索无效", "重复的关键词", "不包含通配符的创意", "关键词或创意为空的推广组" };
        /// <summary>
        /// Column name to header text, used to label filter tabs; columnTextNametDic is the
        /// reverse, used to map a closed tab back to its filter key.
        /// </summary>
        private Dictionary<string, string> columnNameTextDic = new Dictionary<string, string>();
        private Dictionary<string, string> columnTextNametDic = new Dictionary<string, string>();
        /// <summary>
        /// Header cell whose filter popup was opened last; SetFilter updates its filtered marker.
        /// </summary>
        private MyDataGridViewAutoFilterColumnHeaderCell curHeaderCell;
        /// <summary>
        /// ORDER BY terms for the next reload; null means RunWorkerAsync falls back to rowid
        /// descending.
        /// </summary>
        private List<SqlSort> sqlSorts;     //select排序
       
        private ShowValueProgress iShowValueProgress;
        private ShowStateProgress iShowStateProgress;
        private Dictionary<MyButton, MyTextBox> textboxWildcardMapping = new Dictionary<MyButton, MyTextBox>();
        private Dictionary<MyTextBox, Label> textboxWordCountMapping = new Dictionary<MyTextBox, Label>();
        private MyTextBox curEditingTextbox =null;
        private bool MultiSelected = false;
        private bool iEditOver = true;
        bool IsDeleteLoading = false;
        bool IsRestoreLoading = false;
        private string _tempTxt = String.Empty;
        /// <summary>
        /// Matches only strings of decimal digits, e.g. "2" but not "" or "-1", so C_Img only casts
        /// numeric tags to OnlineType.
        /// </summary>
        private Regex rex = new Regex(@"^\d+$");
        /// <summary>
        /// Fires RunWorkerAsync once on a thread-pool thread each time it is changed to a due time
        /// of 0 with an infinite period.
        /// </summary>
        private System.Threading.Timer runWorkerAsyncTimer;
        /// <summary>
        /// DataPropertyName of the last clicked header and its current direction, kept so repeated
        /// clicks on one column toggle the order.
        /// </summary>
        private string lastOrderColumnName = string.Empty;        //排序
        private Order tempOrder;

        public MyInputStyleGroup()
        {
            // Set before InitializeComponent so the child controls built there start with the
            // scaled font as their inherited font.
            this.Font = DPIScaling.GetSiteFont(this.Font);
            InitializeComponent();
            // The timer starts disarmed; no reload runs until Loading, SetFilter, a header click
            // or a closed search tab arms it.
            runWorkerAsyncTimer = new System.Threading.Timer(RunWorkerAsync);
            runWorkerAsyncTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        private void MyInputStyleGroup_Load(object sender, EventArgs e)
        {
            if (BUser.CurrentUser != null)
            {
                aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
            }
            // Turns the business-layer filter on and passes the same flag to the grid's SetFilter.
            BInputStyleBind.FilterEnabled = true;
            myDGV_InputStyleBind.SetFilter(BInputStyleBind.FilterEnabled);
            // Gives the error list its host panel and that panel's designed height of 151.
            myErrorMessagecs_content.ParentControl = panel_info;
            myErrorMessagecs_content.ParentControlHeight = 151;
            ((ComboBox)comboBox_pause).Items.Add(new MyItem() { Value = false, Text = CommonMethod.GetPauseValue(false) });
            ((ComboBox)comboBox_pause).Items.Add(new MyItem() { Value = true, Text = CommonMethod.GetPauseValue(true) });
            ((MyComboBox)comboBox_pause).Tag = InputStyleUpdateValue.EType.Pause;

            // Copying grid cells always includes the header text.
            myDGV_InputStyleBind.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            HoverZoom.Hide();
            // The maps are built only on the first Load; a later Load finds columnNameTextDic
            // filled and skips the loop. Columns with an empty name or header, such as C_ID, C_Img
            // and C_Zhan, get no entry.
            if (columnNameTextDic.Count <= 0)
            {
                foreach (DataGridViewColumn dgvColumn in myDGV_InputStyleBind.Columns)
                {
                    if (!String.IsNullOrEmpty(dgvColumn.Name) && !String.IsNullOrEmpty(dgvColumn.HeaderText))
                    {
                        if (!columnNameTextDic.ContainsKey(dgvColumn.Name))
                        {
                            columnNameTextDic.Add(dgvColumn.Name, dgvColumn.HeaderText);
                        }
                        if (!columnNameTextDic.ContainsKey(dgvColumn.HeaderText))
                        {
                            columnTextNametDic.Add(dgvColumn.HeaderText, dgvColumn.Name);
                        }
                    }
                }
            }
            tabSearchListControl1.CloseLabel += new TabSearchListControl.SearchListCloseEventHandler(tabSearchListControl1_CloseLabel);
        }

        public void Loading()
        {
            // Clears the pause combo's text before any data is loaded.
            ShowNullInfo(String.Empty);
            // With no signed-in user the grid is emptied and no reload is queued.
            if (BUser.CurrentUser == null)
            {
                myDGV_InputStyleBind.Rows.Clear();
                myDGV_InputStyleBind.DataSource = null;
                return;
            }
            aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
            // Shows the business-layer filters as tabs, then copies the main form's search
            // condition and text, then redraws the tab strip.
            SetSearchTabListFilters();
            tabSearchListControl1.SearchCondition = this._inpitStyleNoSearchConditionList.Contains(MyApplication.C_MainForm.SearchCondition) ? "全部物料" : MyApplication.C_MainForm.SearchCondition;
            tabSearchListControl1.SearchText = MyApplication.C_MainForm.SearchText;
            UpdateSearchAndFilterTabs();

            // Drops any header-click sort so the reload falls back to rowid descending.
            if (sqlSorts != null && sqlSorts.Count > 0)
            {
                sqlSorts = null;
            }
            // Queues the reload; the work runs on the timer's thread, not here.
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);      
        }

        /// <summary>
        /// Turns BInputStyleBind.CurrentFilters into tab labels keyed by header text. Only the
        /// first six filters become tabs; for each filter beyond them a FilterMoreTip dialog opens
        /// and that filter is removed from CurrentFilters after the loop, e.g. eight filters give
        /// six tabs, two dialogs and two removals. Removal waits until the loop ends because
        /// changing a Dictionary while enumerating it throws.
        /// </summary>
        private void SetSearchTabListFilters()
        {
            Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter> inputStyleFilter = BInputStyleBind.CurrentFilters;
            if (inputStyleFilter.Count <= 0)
            {
                tabSearchListControl1.ClearFilters();
                return;
            }
            List<string> needremoveFitlerKeys = new List<string>();
            Dictionary<string, string> filterDic = new Dictionary<string, string>();
            int i = 0;
            string key;
            string strvalue;
            foreach (KeyValuePair<string, RENNOTIA.Bll.Filter.BaseFilter> kp in inputStyleFilter)
            {
                // Filter keys are column names such as "C_Status"; the indexer throws if a key has
                // no entry in columnNameTextDic.
                key = this.columnNameTextDic[kp.Key];
                strvalue = kp.Value.FilterShowText;
                if (i >= 6)
                {
                    needremoveFitlerKeys.Add(kp.Key);
                    FilterMoreTip fmoreTip = new FilterMoreTip();
                    fmoreTip.ShowDialog();
                }
                else
                {
                    // Two filters with the same header text yield one tab, holding the first one
                    // seen.
                    if (!filterDic.ContainsKey(key))
                    {
                        filterDic.Add(key, strvalue);
                    }
                }
                i++;
            }
            foreach (string str in needremoveFitlerKeys)
            {
                if (BInputStyleBind.CurrentFilters.ContainsKey(str))
                {
                    BInputStyleBind.CurrentFilters.Remove(str);
                }
            }
            tabSearchListControl1.UpdateFilters(filterDic);
        }

        private void ShowNullInfo(String text)
        {
            MyControlDelegate.Control_Text(comboBox_pause, text);
        }

        /// <summary>
        /// Timer callback, so it runs off the UI thread. It waits in 100 ms steps until the grid
        /// has a window handle, because Control.Invoke needs one. The query and the grid refresh
        /// then run on the UI thread through Invoke inside the progress dialog's action, under
        /// tableLoadingLock.
        /// </summary>
        private void RunWorkerAsync(object o)
        { 
            while (!myDGV_InputStyleBind.IsHandleCreated)
            {
                Thread.Sleep(100);
            }
            // Default order is newest rowid first; header clicks later replace this list.
            if (sqlSorts == null)
            {
                sqlSorts = new List<SqlSort>();
                sqlSorts.Add(new SqlSort() { ColumnName = "rowid", Order = Order.Desc });
            }
           
            iShowValueProgress = new ShowValueProgress("加载高级样式推广组列表", () =>
            {

                myDGV_InputStyleBind.Invoke(new MyDelegate(() =>
                {
                    lock (tableLoadingLock)
                    {
                        try
                        {
                            System.Data.SQLite.SQLiteParameter[] parameters;
                            // Sqlwhere returns the WHERE text and SQLite parameters for the
                            // InputStyleBind search type; BindingDataIndex appends the ORDER BY.
                            BindingDataIndex(MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.InputStyleBind, aDbkey, out parameters), sqlSorts, parameters);
                            SetDisplayDataCount();
                        }
                        catch (Exception ex)
                        {
                            // A failed load is logged as fatal and not rethrown.
                            MyLog.Windows.Print.Fatal("初始化高级样式推广组列表发生异常:", ex);
                        }
                    }

                }));
            });
            iShowValueProgress.ShowDialog();
        }

        /// <summary>
        /// Appends an ORDER BY built from sorts to sql and passes the result to
        /// GetBindingDataIndex; the grid then reads BInputStyleBind.inputStyleBindIndexList. Each
        /// term is the column and the enum name of its direction, joined by commas: [MainTitle Asc,
        /// rowid Desc] gives " order by MainTitle Asc,rowid Desc". Null or empty sorts leave sql
        /// unchanged.
        /// </summary>
        public void BindingDataIndex(string sql, List<SqlSort> sorts, System.Data.SQLite.SQLiteParameter[] parameters = null)       //select排序
        {
            StringBuilder condition = new StringBuilder(sql);
            if (sorts != null && sorts.Count > 0)
            {
                condition.Append(" order by ");
                for (int i = 0; i < sorts.Count; i++)
                {
                    SqlSort sort = sorts[i];
                    condition.Append(sort.ColumnName);
                    condition.Append(" ");
                    condition.Append(sort.Order.ToString());
                    if (i < sorts.Count - 1)
                    {
                        condition.Append(",");
                    }
                }
            }
            BInputStyleBind.GetBindingDataIndex(aDbkey, condition.ToString(), parameters);
        }


        /// <summary>
        /// In virtual mode RowCount alone sizes the grid; cells are filled later by
        /// CellValueNeeded. The counter starts as "1/N", e.g. "1/25" for 25 rows, or "0/0" for an
        /// empty list, and the edit panel is disabled while the list is empty.
        /// </summary>
        public void SetDisplayDataCount()
        {
            // Existing rows are dropped before RowCount is set to the new total.
            myDGV_InputStyleBind.Rows.Clear();
            myDGV_InputStyleBind.RowCount = BInputStyleBind.inputStyleBindIndexList.Count;
            lbCount.Text = String.Format("{0}/{1}", BInputStyleBind.inputStyleBindIndexList.Count > 0 ? 1 : 0, BInputStyleBind.inputStyleBindIndexList.Count);
            this.panel_edit.Enabled = BInputStyleBind.inputStyleBindIndexList != null && BInputStyleBind.inputStyleBindIndexList.Count > 0;
            if (BInputStyleBind.inputStyleBindIndexList.Count > 0)
            {
                // Scrolls back to the top after each reload, only when row 0 exists.
                myDGV_InputStyleBind.FirstDisplayedScrollingRowIndex = 0;
            }
        }

        internal void btAdd_Click(object sender, EventArgs e)
        {
            InputStyleAdd();
        }

        /// <summary>
        /// Draws a one-pixel border just inside the grid's bounds.
        /// </summary>
        private void myDGV_GroupBrowsing_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(161, 190, 206)), 0, 0, myDGV_InputStyleBind.Width - 1, myDGV_InputStyleBind.Height - 1);
        }

        /// <summary>
        /// Turns stored values into what is shown. C_Img's numeric tag becomes a state icon and
        /// also restyles the row; C_Pause becomes pause text, C_Status becomes status text, and
        /// C_Pic's stored path becomes an image loaded from the account's local folder. Null values
        /// are left untouched.
        /// </summary>
        private void myDGV_GroupBrowsing_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }
            if (myDGV_InputStyleBind.Rows.Count < e.RowIndex)
            {
                return;
            }
            switch (myDGV_InputStyleBind.Columns[e.ColumnIndex].Name)
            {
                case "C_Img":
                    {
                        // Empty or non-numeric tags show the blank icon without touching the row's
                        // style.
                        if (string.IsNullOrEmpty(e.Value.ToString()) || !rex.IsMatch(e.Value.ToString()))
                        {
                            e.Value = Resources.gridview_none;
                            break;
                        }

                        OnlineType online_type = (OnlineType)MyTools.MyToInt32(e.Value);
                        switch (online_type)
                        {
                            // A normal row gets black text in every cell and is made editable
                            // again, undoing the Delete branch when the same row index earlier
                            // showed a deleted binding.
                            case OnlineType.None:
                                e.Value = Resources.gridview_none;
                                foreach (DataGridViewCell dgvCell in myDGV_InputStyleBind.Rows[e.RowIndex].Cells)
                                {
                                    dgvCell.Style = new DataGridViewCellStyle { ForeColor = Color.Black };
                                }
                                if (myDGV_InputStyleBind.Rows[e.RowIndex].ReadOnly)
                                {
                                    myDGV_InputStyleBind.Rows[e.RowIndex].ReadOnly = false;
                                }
                                break;
                            case OnlineType.Add:
                                e.Value = Resources.gridview_add;
                                break;
                            case OnlineType.Update:
                                e.Value = Resources.gridview_update;
                                break;
                            // Deleted rows are greyed and made read-only, so their cells cannot
                            // start an edit.
                            case OnlineType.Delete:
                                e.Value = Resources.gridview_delete;
                                foreach (DataGridViewCell dgvCell in myDGV_InputStyleBind.Rows[e.RowIndex].Cells)
                                {
                                    dgvCell.Style = new DataGridViewCellStyle { ForeColor = Color.Gray };
                                }
                                // 删除行设置为禁止编辑
                                myDGV_InputStyleBind.Rows[e.RowIndex].ReadOnly = true;
                                break;
                            // Any other numeric tag, such as OnlineType.Error, shows the error
                            // icon.
                            default:
                                e.Value = Resources.gridview_error;
                                break;
                        }
                        // Marks formatting as done so the grid does not try to convert the value
                        // itself.
                        e.FormattingApplied = true;
                        break;
                    }
                case "C_Pause":
                    {
                        // Values already equal to one of the two pause strings are left as they
                        // are; any other raw value is converted to the matching pause string.
                        if (e.Value.ToString() != AppSetting.InputStylePauseTrueString && e.Value.ToString() != AppSetting.InputStylePauseFalseString)
                        {
                            e.Value = RENNOTIA.Bll.ModelService.InputStyleValue.PauseStr(MyConvert.ToBool(e.Value));
                            e.FormattingApplied = true;
                        }
                        break;
                    }
                case "C_Status":
                    {
                        // Empty status text is shown as it is.
                        if (e.Value.Equals(""))
                        {
                            break;
                        }
                        e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(e.Value);
                        break;
                    }
                case "C_Pic":
                    {
                        e.Value = MyPicUtils.GetImage(BAccount.GetLocalPath(e.Value.ToString()));
                        break;
                    }

            }//end swith
        }

        /// <summary>
        /// Opens the filter popup for a header's filter button. DBField is the column name without
        /// "C_", e.g. "C_PlanName" gives "PlanName". Name-like columns get a text filter, C_Status
        /// a multi-select over three server statuses plus "本地新增", and C_Pause a single select;
        /// other columns open nothing. The popup reports back through SetFilter.
        /// </summary>
        private void myDGV_GroupBrowsing_FilterClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            MyDataGridViewAutoFilterColumnHeaderCell headerCell = myDGV_InputStyleBind.Columns[e.ColumnIndex].HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
            // Stored even when the header is not a filter cell, in which case SetFilter leaves
            // header markers alone.
            curHeaderCell = headerCell;
            if (headerCell != null)
            {
                FilterPopupForm fPopupForm = null;
                string showTitle = myDGV_InputStyleBind.Columns[e.ColumnIndex].HeaderText + ":";
                FilterMultiSelectType filtertype = new FilterMultiSelectType();
                filtertype.ColName = myDGV_InputStyleBind.Columns[e.ColumnIndex].Name;
                filtertype.DBField = filtertype.ColName.Replace("C_", "");
                switch (myDGV_InputStyleBind.Columns[e.ColumnIndex].Name)
                {
                    case "C_GroupName":
                    case "C_PlanName":
                    case "C_MainTitle":
                    case "C_SubTitle":
                        {
                            fPopupForm = new FilterNameTextPopupForm(EMAdvanceSearchType.InputStyleBind, showTitle, filtertype);
                            break;
                        }
                    case "C_Status":
                        {
                            Dictionary<string, string> statusdir = new Dictionary<string, string>();
                            // Each entry maps display text to the StatusAll value written as a
                            // decimal string.
                            statusdir.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Normal), ((Int32)StatusAll.Normal).ToString());
                            statusdir.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.SeeSuggestion), ((Int32)StatusAll.SeeSuggestion).ToString());
                            statusdir.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.FailedAudit), ((Int32)StatusAll.FailedAudit).ToString());
                            statusdir.Add("本地新增", ((Int32)StatusAll.StatusNot).ToString());
                            filtertype.FieldMappings = statusdir;
                            fPopupForm = new FilterMultiSelectPopupForm(EMAdvanceSearchType.InputStyleBind, showTitle, filtertype, true);
                            break;
                        }
                    case "C_Pause":
                        {
                            Dictionary<string, string> pausedir = new Dictionary<string, string>();
                            pausedir.Add(AppSetting.InputStylePauseFalseString, "0");
                            pausedir.Add(AppSetting.InputStylePauseTrueString, "1");
                            filtertype.FieldMappings = pausedir;
                            // The reverse map is built once per column and reused on later clicks.
                            if (!filterDisplayValueMaps.ContainsKey(filtertype.ColName))
                            {
                                Dictionary<string, string> displayValueMap = new Dictionary<string, string>();
                                displayValueMap.Add("0", AppSetting.InputStylePauseFalseString);
                                displayValueMap.Add("1", AppSetting.InputStylePauseTrueString);
                                filterDisplayValueMaps.Add(filtertype.ColName, displayValueMap);
                            }
                            fPopupForm = new Windows.MyControl.Filter.FilterSingleSelectPopupForm(EMAdvanceSearchType.InputStyleBind, showTitle, filtertype, true);
                            break;
                        }
                }//End switch

                if (fPopupForm != null)
                {
                    fPopupForm.SetFilterEvent += new FilterPopupForm.SetFilterDelegateHander(SetFilter);
                    headerCell.ShowFilterPopupWindow(fPopupForm);
                }
            }

        }
        /// <summary>
        /// Callback from a filter popup: merges its filters into CurrentFilters, redraws the tabs,
        /// marks the clicked header as filtered only if one of the popup's keys is still present
        /// after the six-tab limit, and queues a reload.
        /// </summary>
        private void SetFilter(FilterEventArgs fe)
        {
            BInputStyleBind.AddFilters(fe.ExcuteFilter);
            if (curHeaderCell != null)
            {
                bool isfiltered = false;
                SetSearchTabListFilters(BInputStyleBind.CurrentFilters);
                UpdateSearchAndFilterTabs();
                foreach (KeyValuePair<string, BaseFilter> kp in fe.ExcuteFilter)
                {
                    if (BInputStyleBind.CurrentFilters.ContainsKey(kp.Key))
                    {
                        isfiltered = true;
                        break;
                    }
                }
                curHeaderCell.Filtered = isfiltered;
            }
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        /// <summary>
        /// Posted with BeginInvoke so it can be called from the timer or progress threads.
        /// </summary>
        public void UpdateSearchAndFilterTabs()
        {
            tabSearchListControl1.BeginInvoke(new MyDelegate(() =>
            {
                tabSearchListControl1.UpdateSearchTabControls();
            }));
        }

        /// <summary>
        /// Same steps as the parameterless SetSearchTabListFilters applied to the given dictionary;
        /// removals beyond six always go to BInputStyleBind.CurrentFilters whichever dictionary was
        /// passed.
        /// </summary>
        private void SetSearchTabListFilters(Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter> filters)
        {
            if (filters.Count <= 0)
            {
                tabSearchListControl1.ClearFilters();
                return;
            }
            List<string> needremoveFitlerKeys = new List<string>();
            Dictionary<string, string> filterDic = new Dictionary<string, string>();
            int i = 0;
            string key;
            string strvalue;
            foreach (KeyValuePair<string, RENNOTIA.Bll.Filter.BaseFilter> kp in filters)
            {
                key = this.columnNameTextDic[kp.Key];
                strvalue = kp.Value.FilterShowText;
                if (i >= 6)
                {
                    needremoveFitlerKeys.Add(kp.Key);
                    FilterMoreTip fmoreTip = new FilterMoreTip();
                    fmoreTip.ShowDialog();
                }
                else
                {
                    if (!filterDic.ContainsKey(key))
                    {
                        filterDic.Add(key, strvalue);
                    }
                }
                i++;
            }
            foreach (string str in needremoveFitlerKeys)
            {
                if (BInputStyleBind.CurrentFilters.ContainsKey(str))
                {
                    BInputStyleBind.CurrentFilters.Remove(str);
                }
            }
            tabSearchListControl1.UpdateFilters(filterDic);
        }

        /// <summary>
        /// 列表滚动
        /// </summary>
        private void myDGV_GroupBrowsing_Scroll(object sender, ScrollEventArgs e)
        {
            //垂直滚动
            if (e.ScrollOrientation != ScrollOrientation.VerticalScroll) return;
            // Prefetch on vertical scroll: reads up to 50 rows starting at the new first row in
            // one query and stores them in the cache. With 150 rows and NewValue 120, lastIndex is
            // 150 and rows 120 to 149 are read; with NewValue 10 rows 10 to 59 are read.
            try
            {
                int lastIndex = (e.NewValue + 50) > BInputStyleBind.inputStyleBindIndexList.Count ? BInputStyleBind.inputStyleBindIndexList.Count : e.NewValue + 50;
                List<string> dataIndex = new List<string>();

                for (int i = e.NewValue; i < lastIndex; i++)
                {
                    dataIndex.Add(BInputStyleBind.inputStyleBindIndexList[i]);
                }
                DataTable dt = BInputStyleBind.GetTableAll(aDbkey, dataIndex.ToArray());

                foreach (DataRow row in dt.Rows)
                {
                    string inputstyledIndex = row[ColumnName.EInputStyleBind.Binduuid.ToString()].ToString();
                    // Either branch leaves the key mapped to the row just read; Remove returns
                    // true only when an old entry existed.
                    if (!BInputStyleBind.bindingDataKey.Remove(inputstyledIndex))
                    {
                        BInputStyleBind.bindingDataKey.Add(inputstyledIndex, row);
                    }
                    else
                    {
                        BInputStyleBind.bindingDataKey[inputstyledIndex] = row;
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Windows.Print.Error("myDGV_InputStyleBind_Scroll", ex);
            }
        }

        /// <summary>
        /// Virtual-mode value source. Row data comes from the cache, or is read alone and cached
        /// when missing; the cell value is the DataRow column named by the column's
        /// DataPropertyName, as text, and columns with no matching field, such as C_Zhan, get no
        /// value. It also sets each cell's image flag and the row font from the Tag column.
        /// </summary>
        private void myDGV_GroupBrowsing_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Requests past RowCount are handled later on the message loop: if the index has
            // become valid, row 0 stays visible only when there is more than one row, and any
            // other such row is hidden.
            if (e.RowIndex >= myDGV_InputStyleBind.RowCount)
            {
                myDGV_InputStyleBind.BeginInvoke(new MyDelegate(() =>
                {
                    if (e.RowIndex < myDGV_InputStyleBind.RowCount)
                        myDGV_InputStyleBind.Rows[e.RowIndex].Visible = (e.RowIndex == 0 ? myDGV_InputStyleBind.RowCount > 1 : false);
                }));
                return;
            }

            // The grid can hold more rows than the index list between a reload and
            // SetDisplayDataCount; such rows get no value.
            if (e.RowIndex > BInputStyleBind.inputStyleBindIndexList.Count - 1)
            {
                return;
            }
            string inputstyluuid = BInputStyleBind.inputStyleBindIndexList[e.RowIndex];
            DataRow row = null;
            if (inputstyluuid != null && BInputStyleBind.bindingDataKey.ContainsKey(inputstyluuid))
            {
                row = BInputStyleBind.bindingDataKey[inputstyluuid];
            }
            else
            {
                // Cache miss, so a one-row read. A binding that is not found is cached as null, so
                // later requests for it no longer query.
                DataTable dt = BInputStyleBind.GetTableAll(aDbkey, new string[] { inputstyluuid });
                if (dt != null && dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                if (!BInputStyleBind.bindingDataKey.Remove(inputstyluuid))
                {
                    BInputStyleBind.bindingDataKey.Add(inputstyluuid, row);
                }
                else
                {
                    BInputStyleBind.bindingDataKey[row["Binduuid"].ToString()] = row;
                }
            }

            string columnName = myDGV_InputStyleBind.Columns[e.ColumnIndex].DataPropertyName;
            if (row != null)
            {
                if (row.Table.Columns.Contains(columnName))
                {
                    e.Value = row[columnName].ToString();
                }

                MyDataGridViewTextAndImageCell textCell = myDGV_InputStyleBind[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
                if (textCell != null)
                {
                    switch (columnName)
                    {
                        case "Status":
                            // The audit-failed icon shows only for status FailedAudit: a
                            // FailedAudit row shows it, a Normal row does not.
                            textCell.ShowImage = MyConvert.ToInt(e.Value) == Convert.ToInt32(StatusAll.FailedAudit);
                            break;
                    }
                }
                else
                {
                    MyDataGridViewImageDropDownCell imageDropDownCell = myDGV_InputStyleBind[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
                    if (imageDropDownCell != null)
                    {
                        switch (columnName)
                        {
                            case "Pause":
                                // The edit arrow in the pause cell shows only with exactly one
                                // selected row, and only in that row's cell.
                                imageDropDownCell.ShowImage = (selectedUuids != null && selectedUuids.Count == 1 && imageDropDownCell.Selected);
                                break;
                        }

                    }
                }
            }

            if (row != null)
            {
                OnlineType Tag = (OnlineType)MyConvert.ToInt(row["Tag"]);
                // Row font depends on the binding's Tag through Common.GetTreeViewFontStyle.
                myDGV_InputStyleBind.Rows[e.RowIndex].DefaultCellStyle.Font = Common.GetTreeViewFontStyle(Tag);
            }
        }

        /// <summary>
        /// Sorting by header click. A new column starts ascending; further clicks on the same
        /// column alternate, first Desc, then Asc. Only MainTitle, SubTitle, Status, Tag and Pause
        /// map to their own field; every other column, including plan and group names, sorts by
        /// Groupuuid. The new list replaces the default rowid sort, relies on sqlSorts being
        /// non-null as RunWorkerAsync leaves it, and the reload is queued.
        /// </summary>
        private void myDGV_GroupBrowsing_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (lastOrderColumnName != myDGV_InputStyleBind.Columns[e.ColumnIndex].DataPropertyName)
            {
                tempOrder = Order.Asc;
            }
            else
            {
                tempOrder = (tempOrder == Order.Asc ? Order.Desc : Order.Asc);
            }
            lastOrderColumnName = myDGV_InputStyleBind.Columns[e.ColumnIndex].DataPropertyName;
            sqlSorts.Clear();
            switch (myDGV_InputStyleBind.Columns[e.ColumnIndex].DataPropertyName)
            {
                case "MainTitle":
                    sqlSorts.Add(new SqlSort { ColumnName = ColumnName.EInputStyle.MainTitle.ToString(), Order = tempOrder });
                    break;
                case "SubTitle":
                    sqlSorts.Add(new SqlSort { ColumnName = ColumnName.EInputStyle.SubTitle.ToString(), Order = tempOrder });
                    break;
                case "Status":
                    sqlSorts.Add(new SqlSort { ColumnName = ColumnName.EInputStyle.Status.ToString(), Order = tempOrder });
                    break;
                case "Tag":
                    sqlSorts.Add(new SqlSort { ColumnName = ColumnName.EInputStyleBind.Tag.ToString(), Order = tempOrder });
                    break;
                case "Pause":
                    sqlSorts.Add(new SqlSort { ColumnName = ColumnName.EInputStyleBind.Pause.ToString(), Order = tempOrder });
                    break;
                default:
                    sqlSorts.Add(new SqlSort { ColumnName = ColumnName.EInputStyleBind.Groupuuid.ToString(), Order = tempOrder });
                    break;
            }
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        /// <summary>
        /// Fills the edit panel from the selection. The reference pause, status and tag come from
        /// the first selected binding found in the cache, or from the database for the first
        /// selected uuid when none is cached. The other selected uuids are then checked in chunks
        /// of MyMaxWhere.MaxWhereIndex for a different pause or status, stopping at the first chunk
        /// that finds one.
        /// </summary>
        public void SetTableInputStyleAfterSelectChange()
        {
            selectedUuids = GetInputStyleBinduuids();
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }
            bool isStatusDifferent = false;
            bool isPauseDifferent=false;
            string styleuuuid = String.Empty;
            bool pause = false;
            StatusAll status = StatusAll.Normal;
            OnlineType tag = OnlineType.None;
            foreach (string binduuid in selectedUuids)
            {
                if (BInputStyleBind.bindingDataKey.ContainsKey(binduuid))
                {
                    DataRow bindrow = BInputStyleBind.bindingDataKey[binduuid];
                    styleuuuid = bindrow[ColumnName.EInputStyle.Styleuuid.ToString()].ToString();
                    pause = MyConvert.ToBool(bindrow[ColumnName.EInputStyleBind.Pause.ToString()]);
                    status = (StatusAll)MyConvert.ToShort(bindrow[ColumnName.EInputStyle.Status.ToString()]);
                    tag = (OnlineType)MyConvert.ToShort(bindrow[ColumnName.EInputStyle.Tag.ToString()]);
                    break;
                }
            }
            List<string> uuids=new List<string>();
            // The first selected binding is always read from the database, even when the cache
            // supplied the values.
            uuids.Add(selectedUuids[0]);
            List<MInputStyleBind> selectbinds = BInputStyleBind.GetInputStyleBindByUuids(aDbkey, uuids);
            MInputStyleBind bind = selectbinds[0];
            if (String.IsNullOrEmpty(styleuuuid))
            {
                 pause = bind.Pause;
                 tag = bind.Tag;

                MInputStyle inputStyle = BInputStyle.GetInputStyleByUuid(aDbkey, bind.Styleuuid);
                 status = inputStyle.Status;
            }
            if (selectedUuids.Count>1)
            {
                // The first uuid is left out of the comparison: with 5 selections, GetRange(1, 4)
                // gives the 4 after it.
                List<List<string>> splitUuids = MyTools.SplitList<string>(selectedUuids.GetRange(1, selectedUuids.Count - 1), MyMaxWhere.MaxWhereIndex);
                foreach (List<string> splitUuid in splitUuids)
                {
                    if (isPauseDifferent)
                        break;
                    isPauseDifferent = BInputStyleBind.IsHaveOtherValue(aDbkey, ColumnName.EInputStyleBind.Pause.ToString(), pause ? "1" : "0", splitUuid);
                }
                foreach (List<string> splitUuid in splitUuids)
                {
                    if (isStatusDifferent)
                        break;
                    isStatusDifferent = BInputStyle.IsHaveOtherValue(aDbkey, ColumnName.EInputStyle.Status.ToString(), status.GetHashCode().ToString(), splitUuid);
                }
            }
            // The panel is disabled when the reference tag is Delete, so deleted bindings cannot
            // be edited.
            MyControlDelegate.Control_Enabled(panel_edit, tag!=OnlineType.Delete);
            MyControlDelegate.Control_Text(label_status, isStatusDifferent ? iDifferent : RENNOTIA.Bll.ModelService.InputStyleValue.StatusStr(tag, MyTools.MyToInt32(status)));
            // The combo's items are changed on the UI thread: "<各异>" is added as a third item only
            // when pause values differ and removed again when they agree, so the list holds either
            // two or three items.
            comboBox_pause.BeginInvoke(new MyDelegate(() =>
            {
                if (isPauseDifferent && comboBox_pause.Items.Count < 3)
                {
                    comboBox_pause.Items.Add(new MyItem() { Value = -1, Text = iDifferent });
                }
                else if (!isPauseDifferent && comboBox_pause.Items.Count == 3)
                {
                    for (int i = 0; i < comboBox_pause.Items.Count; i++)
                    {
                        MyItem item = comboBox_pause.Items[i] as MyItem;
                        if (item.Text == iDifferent)
                        {
                            comboBox_pause.Items.RemoveAt(i);
                            break;
                        }
                    }
                }
                MyControlDelegate.Control_Text(comboBox_pause, isPauseDifferent ? iDifferent : RENNOTIA.Bll.ModelService.InputStyleValue.PauseStr(pause));
            
            }));
        }

        /// <summary>
        /// Returns the binding uuids of selected rows in row order. When as many rows are selected
        /// as the list holds, it copies the whole index list without scanning. Otherwise GetNextRow
        /// walks the selected rows: with rows 2 and 5 selected, GetNextRow(-1) gives 2, i becomes 1
        /// and then 2 after the loop step, GetNextRow(2) gives 5, and GetNextRow(5) gives -1 and
        /// ends the loop.
        /// </summary>
        private List<string> GetInputStyleBinduuids()
        {
            List<string> uuids = new List<string>();
            if (myDGV_InputStyleBind.Rows.GetRowCount(DataGridViewElementStates.Selected) >= BInputStyleBind.inputStyleBindIndexList.Count)
            {
                return uuids = BInputStyleBind.inputStyleBindIndexList.ToList();
            }
            int currentRow = 0;
            for (int i = -1; i < BInputStyleBind.inputStyleBindIndexList.Count; i++)
            {
                currentRow = myDGV_InputStyleBind.Rows.GetNextRow(i, DataGridViewElementStates.Selected);
                if (currentRow == -1)
                {
                    break;
                }
                uuids.Add(BInputStyleBind.inputStyleBindIndexList[currentRow]);
                i = currentRow - 1;
            }
            return uuids;
        }
/// <summary>
/// Refreshes aDbkey from the current user and returns early when there is no key.
/// </summary>
public void UpdateTabErrorInfo()
        {
            if (BUser.CurrentUser != null)
            {
                aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
            }
            if (aDbkey == null)
            {
                return;
            }
            MyApplication.C_TabBar.BeginInvoke(new MyDelegate(() =>
            {
            }));
        }

        /// <summary>
        /// Takes the grid out of the edit it was in. With a single selection it clears CurrentCell,
        /// which ends the edit, reselects the row, repaints and puts the current cell back.
        /// Requires selectedUuids to be non-null.
        /// </summary>
        private void recoverDispalyAfterEdit()
        {
            if (myDGV_InputStyleBind.IsCurrentCellDirty)
            {
                myDGV_InputStyleBind.NotifyCurrentCellDirty(false);
            }

            if (selectedUuids.Count == 1)
            {
                int curRowIndex = myDGV_InputStyleBind.CurrentCell.RowIndex;
                DataGridViewCell dgvCell = myDGV_InputStyleBind.CurrentCell;
                myDGV_InputStyleBind.CurrentCell = null;
                myDGV_InputStyleBind.Rows[curRowIndex].Selected = true;
                myDGV_InputStyleBind.Refresh();
                myDGV_InputStyleBind.CurrentCell = dgvCell;
            }
        }

        public TabSearchListControl SearchControl
        {
            get { return tabSearchListControl1; }
        }

        /// <summary>
        /// Explicit ILoadAble member that forwards to the control's own Enabled.
        /// </summary>
        bool ILoadAble.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        #region edit

        /// <summary>
        /// Shared by the panel's pause combo and the grid's pause editor. A "&lt;各异&gt;" pick does
        /// nothing. A real pick first removes "&lt;各异&gt;" from that combo, then the combo's Tag
        /// chooses the update, of which only Pause is handled; the grid is then taken out of edit
        /// mode.
        /// </summary>
        private void comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;
            MyItem myItem = (MyItem)cmb.SelectedItem;
            if (myItem == null)
            {
                return;
            }
            if (myItem.Text == iDifferent)
            {
                return;
            }
            if (cmb.Items.Count > 2)
            {
                for (int i = 0; i < cmb.Items.Count; i++)
                {
                    MyItem item = cmb.Items[i] as MyItem;
                    if (item.Text == iDifferent)
                    {
                        cmb.Items.RemoveAt(i);
                        break;
                    }
                }
            }
            InputStyleUpdateValue.EType updateType = (InputStyleUpdateValue.EType)cmb.Tag;
            switch (updateType)
            {
                case InputStyleUpdateValue.EType.Pause:
                    {
                        UpdatePause((bool)myItem.Value);
                        break;
                    }
            }
            recoverDispalyAfterEdit();
        }

        /// <summary>
        /// Passes the choice as "True" or "False" together with a function that bool.Parse turns
        /// back into the flag. The function skips bindings already at that value and marks PauseTag
        /// Change unless the new value equals PauseBackup: a binding backed up as paused and set
        /// back to paused gets NoChange.
        /// </summary>
        private void UpdatePause(bool pause)
        {
            string[] uuids = selectedUuids.ToArray();
            Func<MInputStyleBind, string, bool> checkAndSetFunc = (bind, value) =>
            {
                bool newValue = bool.Parse(value);
                if (newValue == bind.Pause)
                {
                    return false;
                }
                bind.Pause = newValue;
                bind.PauseTag = bind.Pause == bind.PauseBackup ? ColumnState.NoChange : ColumnState.Change;
                return true;
            };
            UpdateInputStylePause(pause.ToString(), uuids.ToList(), checkAndSetFunc);
        }

        /// <summary>
        /// Runs inside a progress dialog shown on the UI thread. It saves the first visible row,
        /// loads the bindings, applies checkAndSetFunc, recomputes each changed binding's tag with
        /// GetBindTag, writes only the changed ones in one Update call, then evicts all given uuids
        /// from the cache through UpdateInputBind.
        /// </summary>
        private void UpdateInputStylePause(string newValue, List<string> uuids, Func<MInputStyleBind, string, bool> checkAndSetFunc)
        {
            iShowStateProgress = new ShowStateProgress("数据修改中...", () =>
            {
                currentRowIndex = -1;
                MyControlDelegate.MyDelegateEvent(myDGV_InputStyleBind, () =>
                {
                    currentRowIndex = myDGV_InputStyleBind.FirstDisplayedScrollingRowIndex;
                });
                List<MInputStyleBind> binds = BInputStyleBind.GetInputStyleBindByUuids(aDbkey, uuids);
                var updates = new List<MInputStyleBind>();
                foreach (var bind in binds)
                {
                    if (checkAndSetFunc(bind, newValue))
                    {
                        RENNOTIA.Bll.ModelService.InputStyleValue.GetBindTag(bind);
                        updates.Add(bind);
                    }
                }
                if (updates != null && updates.Count != 0)
                {
                    BInputStyleBind.Update(aDbkey, updates);
                }
                binds.Clear();
                updates.Clear();
                UpdateInputBind(uuids.ToArray());
            });
            MyControlDelegate.MyDelegateEvent(this, () => iShowStateProgress.ShowDialog(this));
        }

        /// <summary>
        /// On the grid's thread: restores the saved scroll row, drops the uuids from the cache
        /// under its lock so CellValueNeeded reads them again, repaints, and refreshes the buttons
        /// and tab state.
        /// </summary>
        private void UpdateInputBind(string[] uuids)
        {
            MyControlDelegate.MyDelegateEvent(myDGV_InputStyleBind, () =>
            {
                myDGV_InputStyleBind.FirstDisplayedScrollingRowIndex = currentRowIndex;
                List<string> refreshKeys = uuids.ToList();
                lock (BInputStyleBind.bindingDataKey)
                {
                    foreach (string u in refreshKeys)
                    {
                        BInputStyleBind.bindingDataKey.Remove(u);
                    }
                }
                // 刷新DataGridView
                myDGV_InputStyleBind.Refresh();
                // 刷新状态
                UpdateButtonState();
                // 刷新Tab选项卡小图标
                UpdateTabErrorInfo();
            });
           
        }

        #endregion

        #region SelectionChange
        /// <summary>
        /// MyDataGirdView选择发生改变
        /// </summary>
        private void myDGV_GroupBrowsing_SelectionChanged(object sender, EventArgs e)
        {
            // The counter shows selected over total, e.g. 3 of 40 gives "3/40". After a
            // shift-click or select-all the selection work runs in a progress dialog, otherwise
            // inline; the flag is reset either way, so the next plain click runs inline.
            if (selectedUuids == null)
            {
                selectedUuids = new List<string>();
            }
            selectedUuids.Clear();
            lbCount.Text = String.Format("{0}/{1}", myDGV_InputStyleBind.Rows.GetRowCount(DataGridViewElementStates.Selected), BInputStyleBind.inputStyleBindIndexList.Count);
            if (MultiSelected)
            {
                iShowStateProgress = new ShowStateProgress("数据选取/计算各异中...", () =>
                {
                    SetTableInputStyleAfterSelectChange();
                    UpdateButtonState();
                });
                iShowStateProgress.ShowDialog();
            }
            else
            {
                SetTableInputStyleAfterSelectChange();
                UpdateButtonState();
            }
            MultiSelected = false;
        }

        /// <summary>
        /// Sets the header filter markers and the delete and restore buttons. Four queries test
        /// which tags occur among the selected uuids: None, Add or Update enable Delete, and Add,
        /// Update or Delete enable Restore, so a selection holding one None and one Delete binding
        /// enables both. The buttons are set through BeginInvoke because callers include work
        /// passed to progress dialogs.
        /// </summary>
        public void UpdateButtonState()
        {
            MyLog.Windows.Print.Debug("Begin IsButtonState");
            bool aDel = false;
            bool aRecover = false;
            foreach (DataGridViewColumn col in myDGV_InputStyleBind.Columns)
            {
                MyDataGridViewAutoFilterColumnHeaderCell headerCell = col.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                if (headerCell != null)
                {
                    headerCell.Filtered = BInputStyleBind.CurrentFilters.ContainsKey(col.Name);
                }
            }

            Dictionary<OnlineType, int> dict = new Dictionary<OnlineType, int>();
            // The error list is cleared here and redrawn in the posted delegate.
            myErrorMessagecs_content.ListMessageClear();

            if (BInputStyleBind.IsHaveTag(aDbkey, OnlineType.None, selectedUuids))
            {
                dict.Add(OnlineType.None, 1);
            }
            if (BInputStyleBind.IsHaveTag(aDbkey, OnlineType.Add, selectedUuids))
            {
                dict.Add(OnlineType.Add, 1);
            }
            if (BInputStyleBind.IsHaveTag(aDbkey, OnlineType.Update, selectedUuids))
            {
                dict.Add(OnlineType.Update, 1);
            }
            if (BInputStyleBind.IsHaveTag(aDbkey, OnlineType.Delete, selectedUuids))
            {
                dict.Add(OnlineType.Delete, 1);
            }


            foreach (OnlineType key in dict.Keys)
            {
                switch (key)
                {
                    case OnlineType.None:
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
                    case OnlineType.Error:
                        break;
                    default:
                        continue;
                }
            }
            this.BeginInvoke(new MyDelegate(() =>
            {
                btDel.Enabled = aDel;
                btRestore.Enabled = aRecover;
                myErrorMessagecs_content.RefreshErrorMessage();

            }));
        }

        #endregion

        #region TSM_Function

        internal void btDel_Click(object sender, EventArgs e)
        {
            InputStyleBindDelete();
        }

        /// <summary>
        /// Asks for confirmation, then in a progress dialog sorts the selected bindings by tag. Add
        /// and Error bindings are deleted from the database; None and Update bindings are kept with
        /// tag Delete and their cache entries are dropped; other tags are left alone. The account
        /// tree is then updated for every affected group.
        /// </summary>
        public void InputStyleBindDelete()
        {
            if (selectedUuids == null || selectedUuids.Count ==0)
            {
                return;
            }
            MyMessageDialog dialog = new MyMessageDialog(AppErrors.MyInputStyle_DeleteInputStyle_Title, AppErrors.MyMain_IsDeleteInputStyle_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK != dialog.ShowDialog())
            {
                return;
            }
            iShowStateProgress = new ShowStateProgress("高级样式绑定关系删除中...", () =>
            {
                List<MInputStyleBind> binds = BInputStyleBind.GetInputStyleBindByUuids(aDbkey, selectedUuids);
                List<MInputStyleBind> updates = new List<MInputStyleBind>();
                List<MInputStyleBind> deletes = new List<MInputStyleBind>();
                List<string> affectedUuids = new List<string>();
                
                HashSet<string> affectedGroupuuids = new HashSet<string>();
                // Set only when a row is deleted from the database; since the row count then
                // changes, the caller reloads the whole list instead of repainting.
                IsDeleteLoading = false;
                foreach (MInputStyleBind bind in binds)
                {
                    #region Switch
                    switch (bind.Tag)
                    {
                        case OnlineType.Add:
                        case OnlineType.Error:
                            deletes.Add(bind);
                            affectedGroupuuids.Add(bind.Groupuuid);
                            IsDeleteLoading = true;
                            break;
                        case OnlineType.None:
                        case OnlineType.Update:
                            bind.Tag = OnlineType.Delete;
                            updates.Add(bind);
                            affectedUuids.Add(bind.Binduuid);
                            affectedGroupuuids.Add(bind.Groupuuid);
                            lock (BInputStyleBind.bindingDataKey)
                            {
                                BInputStyleBind.bindingDataKey.Remove(bind.Binduuid);
                            }
                            break;
                    }//End Switch

                    #endregion
                }
                BInputStyleBind.Update(aDbkey, updates);
                BInputStyleBind.Delete(aDbkey, deletes);
                RefreshBindingData(affectedUuids);
                MAccount user = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, user.Accountuuid, affectedGroupuuids.ToList());
            });
            iShowStateProgress.ShowDialog();
            // After the dialog closes: a full reload if rows disappeared, otherwise a repaint and
            // a button refresh.
            if (IsDeleteLoading)
            {
                Loading();
            }
            else
            {
                myDGV_InputStyleBind.Refresh();
                UpdateButtonState();
            }
            UpdateTabErrorInfo();
        }

        /// <summary>
        /// Drops the given uuids from the shared cache, locking on the cache itself as the other
        /// writers here do.
        /// </summary>
        private void RefreshBindingData(List<string> affectedUuids)
        {
            lock (BInputStyleBind.bindingDataKey)
            {
                foreach (string binduuid in affectedUuids)
                {
                    BInputStyleBind.bindingDataKey.Remove(binduuid);
                }
            }
        }
        #endregion

        #region Form_Event
        /// <summary>
        /// Clicking away from a cell in edit mode ends that edit first. A right click records the
        /// row and refreshes the buttons for the context menu; a shift left click flags the coming
        /// selection change as a multi-select so it runs in a progress dialog.
        /// </summary>
        private void myDGV_GroupBrowsing_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (myDGV_InputStyleBind.IsCurrentCellInEditMode)
            {
                if (e.ColumnIndex != myDGV_InputStyleBind.CurrentCell.ColumnIndex || e.RowIndex != myDGV_InputStyleBind.CurrentCell.RowIndex)
                {
                    recoverDispalyAfterEdit();
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                rightClickRowIndex = e.RowIndex;
                UpdateButtonState();
            }
            if (e.Button == MouseButtons.Left && ModifierKeys.HasFlag(Keys.Shift))
            {
                MultiSelected = true;
            }


        }

        /// <summary>
        /// Hit-tests the cell's image: the rectangle is ImageLocation plus the image size, compared
        /// with the mouse position in grid client coordinates. On a text-and-image cell of a
        /// non-deleted row in the listed columns it shows the audit failure reason at the mouse; on
        /// the pause drop-down it makes that cell current and starts editing.
        /// </summary>
        private void myDGV_GroupBrowsing_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //判断点击的是否是单元格
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            MyDataGridViewTextAndImageCell textImageCell = myDGV_InputStyleBind[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
            if (textImageCell != null)
            {
                if (textImageCell.Image != null)
                {
                    MyTipDialog dialog = null;
                    Point p = (textImageCell as MyDataGridViewTextAndImageCell).ImageLocation;
                    Rectangle imageRectange = new Rectangle(p, (textImageCell as MyDataGridViewTextAndImageCell).Image.Size);
                    Point mousePoint = myDGV_InputStyleBind.PointToClient(Control.MousePosition);
                    if (imageRectange.Contains(mousePoint))
                    {
                        // Deleted bindings found in the cache ignore the click.
                        string targetInputStyleBindKey = BInputStyleBind.inputStyleBindIndexList[e.RowIndex];
                        if (BInputStyleBind.bindingDataKey.ContainsKey(targetInputStyleBindKey))
                        {
                            DataRow bindRow = BInputStyleBind.bindingDataKey[targetInputStyleBindKey];
                            OnlineType tag = (OnlineType)MyConvert.ToShort(bindRow[ColumnName.EInputStyleBind.Tag.ToString()]);
                            if (tag == OnlineType.Delete)
                            {
                                return;
                            }
                        }
                        switch (myDGV_InputStyleBind.Columns[e.ColumnIndex].Name)
                        {
                            case "C_Title":
                            case "C_SubTitle":
                            case "C_Pic":
                            case "C_Status":
                                {
                                    dialog = new MyTipDialog("审核未通过", BInputStyleBind.bindingDataKey[targetInputStyleBindKey][ColumnName.EInputStyle.AuditFailedReason.ToString()].ToString());
                                    dialog.Show(Control.MousePosition);
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                }
            }
            else
            {
                MyDataGridViewImageDropDownCell imgDropDownCell = myDGV_InputStyleBind[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
                if (imgDropDownCell != null)
                {
                    Point p = (imgDropDownCell as MyDataGridViewImageDropDownCell).ImageLocation;
                    Rectangle imageRectange = new Rectangle(p, (imgDropDownCell as MyDataGridViewImageDropDownCell).Image.Size);
                    Point mousePoint = myDGV_InputStyleBind.PointToClient(Control.MousePosition);
                    if (imageRectange.Contains(mousePoint))
                    {
                        switch (myDGV_InputStyleBind.Columns[e.ColumnIndex].Name)
                        {
                            case "C_Pause":
                                myDGV_InputStyleBind.CurrentCell = imgDropDownCell;
                                myDGV_InputStyleBind.BeginEdit(true);
                                break;
                        }
                    }
                }
            }//End IfElse

        }

        /// <summary>
        /// Prepares the grid's pause editor. For the pause column its items are copied from the
        /// panel combo, so it offers the same choices, including "&lt;各异&gt;" when present. Its Tag
        /// makes comboBox_SelectedValueChanged run the pause update, and its text starts as the
        /// cell's current value.
        /// </summary>
        private void myDGV_GroupBrowsing_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            Object[] comboBoxCollection = null;
            if (e.Control.GetType() == typeof(DataGridViewMyImageDropDownEditingControl))
            {
                ComboBox cmb = e.Control as ComboBox;
                cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                // The grid reuses one editing control, so the handler is taken off before it is
                // put on again; otherwise each edit adds one more run of the update.
                cmb.SelectionChangeCommitted -= new EventHandler(comboBox_SelectedValueChanged);
                cmb.SelectionChangeCommitted += new EventHandler(comboBox_SelectedValueChanged);
            }
            switch (dgv.Columns[dgv.CurrentCell.ColumnIndex].Name)
            {
                case "C_Pause":
                    {
                        ComboBox pe = (ComboBox)e.Control;
                        pe.Items.Clear();
                        pe.Name = "comboBox_pause";
                        comboBoxCollection = new Object[comboBox_pause.Items.Count];
                        comboBox_pause.Items.CopyTo(comboBoxCollection, 0);
                        pe.Items.AddRange(comboBoxCollection);
                        pe.Tag = InputStyleUpdateValue.EType.Pause;
                        pe.Text = dgv.CurrentCell.Value.ToString();
                        break;
                    }
            }
        }

        private void SelectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InputStyleBindSelectAll();
        }

        public void InputStyleBindSelectAll()
        {
            // Set before SelectAll so the SelectionChanged it raises runs in a progress dialog.
            MultiSelected = true;
            myDGV_InputStyleBind.SelectAll();
        }

        /// <summary>
        /// An empty handler still counts as handling the event, so the grid does not show its own
        /// error dialog.
        /// </summary>
        private void myDGV_GroupBrowsing_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        #endregion

        #region 图片预览
        /// <summary>
        /// Hovering a C_Pic cell with a stored path shows that image from the account's local
        /// folder, 5 pixels right of and below the cursor; the local variable shadows the field and
        /// holds the sender.
        /// </summary>
        private void myDGV_GroupBrowsing_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView myDGV_InputStyleBind = sender as DataGridView;
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                if (myDGV_InputStyleBind.Columns[e.ColumnIndex].Name == "C_Pic")
                {
                    DataGridViewCell picCell = (myDGV_InputStyleBind.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                    if (!String.IsNullOrEmpty(picCell.Value as string))
                    {
                        HoverZoom.LoadImage(BAccount.GetLocalPath(picCell.Value as string));
                        HoverZoom.Show();
                        HoverZoom.Location = new Point
                        {
                            X = Cursor.Position.X + 5,
                            Y = Cursor.Position.Y + 5
                        };
                    }
                }
            }
        }

        private void myDGV_GroupBrowsing_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView myDGV_InputStyleBind = sender as DataGridView;
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                if (myDGV_InputStyleBind.Columns[e.ColumnIndex].Name == "C_Pic")
                {
                    HoverZoom.Hide();
                    HoverZoom.ClearImage();
                }
            }
        }
        #endregion

        /// <summary>
        /// Closing every tab clears all filters and the tab UI. Closing one tab maps its header
        /// text back to a column name, removes that filter and redraws the tabs, then resyncs every
        /// header's marker. A reload is queued either way.
        /// </summary>
        private void tabSearchListControl1_CloseLabel(object sender, SearchListCloseEventArgs e)
        {
            if (e.IsAllClose)
            {
                BInputStyleBind.CurrentFilters.Clear();
                ClearUi();
            }
            else
            {
                if (columnTextNametDic.ContainsKey(e.LabelName))
                {
                    BInputStyleBind.CurrentFilters.Remove(columnTextNametDic[e.LabelName]);
                    SetSearchTabListFilters();
                    UpdateSearchAndFilterTabs();
                }

                foreach (DataGridViewColumn col in myDGV_InputStyleBind.Columns)
                {
                    MyDataGridViewAutoFilterColumnHeaderCell headerCell = col.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                    if (headerCell != null)
                    {
                        headerCell.Filtered = BInputStyleBind.CurrentFilters.ContainsKey(col.Name);
                    }
                }
            }
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        public void ClearUi()
        {
            tabSearchListControl1.ClearUi();
        }
        #region 文字框回车检测
        /// <summary>
        /// Marks an edit as open; text is recorded only when the sender is a MyTextBox.
        /// </summary>
        private void comboBox_pause_Enter(object sender, EventArgs e)
        {
            iEditOver = false;
            MyTextBox textBox = sender as MyTextBox;
            if (textBox == null)
            {
                return;
            }
            _tempTxt = textBox.Text.Trim();
            curEditingTextbox = textBox;
        }
        #endregion
        internal void btRestore_Click(object sender, EventArgs e)
        {
            InputStyleBindRestore();
        }

        /// <summary>
        /// Asks first, then checks the selection, so the question appears even with nothing
        /// selected. More than MaxCountShowMessage bindings, e.g. 101, are restored inside a
        /// progress dialog; up to 100 are restored inline. A restore that deleted rows reloads the
        /// list; otherwise the buttons, tab state, counters and grid are refreshed in place.
        /// </summary>
        public void InputStyleBindRestore()
        {
            MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, String.Format(AppErrors.MyMain_IsResotreAPGKI_Content, "高级样式绑定关系"), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK != dialog.ShowDialog())
            {
                return;
            }
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }
            if (selectedUuids.Count > MaxCountShowMessage)
            {
                iShowStateProgress = new ShowStateProgress("高级样式绑定关系还原中...", () =>
                {
                    InputStyleBindRestore(selectedUuids);
                });
                iShowStateProgress.ShowDialog();
            }
            else
            {
                InputStyleBindRestore(selectedUuids);
            }

            if (IsRestoreLoading)
            {
                Loading();
            }
            else
            {
                UpdateButtonState();
                UpdateTabErrorInfo();
                SetDisplayDataCount();
                myDGV_InputStyleBind.Refresh();
            }
        }

        /// <summary>
        /// Reverts the bindings. Add and Error bindings are deleted; None is left alone; Update and
        /// Delete go back to None with pause restored from PauseBackup and PauseTag NoChange, and
        /// their cache entries are dropped. The account tree is then updated for the affected
        /// groups.
        /// </summary>
        private void InputStyleBindRestore(List<string> uuids)
        {
            List<MInputStyleBind> binds = BInputStyleBind.GetListRestoreByUuids(aDbkey, uuids);
            List<MInputStyleBind> updates = new List<MInputStyleBind>();
            List<MInputStyleBind> deletes = new List<MInputStyleBind>();
            List<string> affectedUuids = new List<string>();
            // Set when any binding is deleted, telling the caller to reload.
            IsRestoreLoading = false;
            HashSet<string> affectedGroupuuids = new HashSet<string>();
            foreach (MInputStyleBind bind in binds)
            {
                switch (bind.Tag)
                {
                    case OnlineType.Add:
                    case OnlineType.Error:
                        deletes.Add(bind);
                        affectedGroupuuids.Add(bind.Groupuuid);
                        IsRestoreLoading = true;
                        break;
                    case OnlineType.None:
                        break;
                    case OnlineType.Update:
                    case OnlineType.Delete:
                        bind.Tag = OnlineType.None;
                        bind.Pause = bind.PauseBackup;
                        bind.PauseTag = ColumnState.NoChange;
                        updates.Add(bind);
                        affectedUuids.Add(bind.Binduuid);
                        affectedGroupuuids.Add(bind.Groupuuid);
                        lock (BInputStyleBind.bindingDataKey)
                        {
                            BInputStyleBind.bindingDataKey.Remove(bind.Binduuid);
                        }
                        break;
                }//End Switch
            }
            BInputStyleBind.Update(aDbkey, updates);
            BInputStyleBind.Delete(aDbkey, deletes);
            RefreshBindingData(affectedUuids);
            MAccount user = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, user.Accountuuid, affectedGroupuuids.ToList());
        }

        private void RestoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InputStyleBindRestore();
        }

        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InputStyleBindDelete();
        }

        private void AddToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InputStyleAdd();
        }

        /// <summary>
        /// Opens the add dialog modally; the list is not reloaded here afterwards.
        /// </summary>
        private void InputStyleAdd()
        {
            MyInputStyleAdd iao = new MyInputStyleAdd();
            iao.ShowDialog();
        }

        /// <summary>
        /// Toggles the error panel and keeps the collapse handle's state in step with it.
        /// </summary>
        private void bottomCollapsed1_Click(object sender, EventArgs e)
        {
            if (this.panel_info.Visible)
            {
                this.panel_info.Visible = false;
                bottomCollapsed1.State = CollaspedState.Colaspe;
            }
            else
            {
                this.panel_info.Visible = true;
                bottomCollapsed1.State = CollaspedState.Expand;
            }
        }
    }
}
