/*
 * Shows the current account's super crown idea records in a grid that runs in virtual mode, with
 * search and filter tabs above it and an edit area below. Loading builds the account key, attaches
 * a presenter and syncs the search tabs, then starts a one-shot timer. The timer callback has the
 * presenter rebuild the shared index list in BSuperCrownidea and sizes the grid to match.
 * CellValueNeeded then turns each row index into a uuid and reads that record from a shared row
 * cache or the database, and CellFormatting turns stored codes into icons, colours and text.
 * Loading must run first, because the timer callback needs the key and presenter it sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using log4net;

using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Present.MyPresenter;
using Melrorix.Present.ViewInterface;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.Properties;

using RENNOTIA.API;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.ModelService;

namespace Melrorix.Windows.MyControl
{
    public partial class MySuperCrownidea : UserControl, ISuperCrownideaListView, ISuperCrownideaUpdateView
    {
        #region 变量定义
        /// <summary>
        /// In this file it sets the sleep between checks, in milliseconds, while RunWorkerAsync
        /// waits for the grid's window handle.
        /// </summary>
        private const int MaxCountShowMessage = 100;
        public DataTable ExtraideaDataSource { get; set; }
        /// <summary>
        /// Built in Loading from the current user's AccountID. It scopes both the search query and
        /// the single-row reads in CellValueNeeded, and stays null until Loading has run with a
        /// signed-in user.
        /// </summary>
        private DBKey aDbkey;
        /// <summary>
        /// Replaced by a new presenter on every Loading with a user, and used by RunWorkerAsync to
        /// rebuild the index list.
        /// </summary>
        private SuperCrownideaPresenter _superCrownideaPresenter;

        public List<MSuperCrownidea> ExtraideaToList { get; set; }
        public List<MSuperCrownidea> ExtraideasToUpdate { get; set; }
        public List<string> Extraideauuids { get; set; }

        #region  变量定义
        /// <summary>
        /// Cleared on every selection change. CellValueNeeded shows the edit icon on a selected
        /// cell only when this list holds exactly one entry.
        /// </summary>
        private List<string> selectedUuids;
        private int rightClickRowIndex = -1;
        private string iDifferent = "<各异>";
        /// <summary>
        /// When set at the next selection change, the edit area refresh runs behind a progress
        /// dialog. It is reset to false after every selection change.
        /// </summary>
        private bool MultiSelected;
        private string picPath = "";
        /// <summary>
        /// Created with both due time and period set to Infinite, so it never fires by itself. Each
        /// Change(0, Infinite) runs RunWorkerAsync once, right away, on a thread-pool thread.
        /// </summary>
        private System.Threading.Timer runWorkerAsyncTimer;
        /// <summary>
        /// Search conditions that this tab cannot apply. Loading swaps any of them for "全部物料"
        /// before it shows the condition.
        /// </summary>
        private List<string> _crownideaNoSearchConditionList = new List<string>() { "搜索无效", "计算机搜索无效", "移动搜索无效", "重复的关键词", "不包含通配符的创意", "关键词或创意为空的推广组" };
        private Dictionary<string, Dictionary<string, string>> filterDisplayValueMaps = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Maps a column Name to its header text. It is filled once in the constructor from the
        /// grid's columns.
        /// </summary>
        private Dictionary<string, string> columnHeaderNameTextDic = new Dictionary<string, string>();
        /// <summary>
        /// Maps header text back to a column Name, so a closed filter label can be turned into the
        /// column key used by BSuperCrownidea.CurrentFilters.
        /// </summary>
        private Dictionary<string, string> columnHeaderTextNametDic = new Dictionary<string, string>();
        private MSuperCrownidea supercrownidea = new MSuperCrownidea();
        public MSuperCrownidea SuperCrownIdea
        {
            get { return supercrownidea; }
            set { supercrownidea = value; }
        }

        /// <summary>
        /// Matches a value made only of digits. CellFormatting uses it before it casts a value to
        /// an enum, so non-numeric values get the empty icon.
        /// </summary>
        private Regex rex = new Regex("^\\d+$");
        private Dictionary<string, FilterMultiSelectType> colSettings = new Dictionary<string, FilterMultiSelectType>();
        /// <summary>
        /// Null means RunWorkerAsync will sort by rowid ascending. Loading resets it to null so
        /// each load starts from that default order.
        /// </summary>
        private List<SqlSort> sqlSorts;
        #endregion

        #region 字典操作参数
        private ShowValueProgress iShowValueProgress;
        private ShowStateProgress iShowStateProgress;
        private bool IsRecovLoading = false;
        private bool IsDeleteLoading = false;
        private bool iEventCombox = true;
        private bool iEventTextBox = true;
        private MyDataGridViewAutoFilterColumnHeaderCell curHeaderCell;
        private MyTextBox editTextBox;
        private Order tempOrder = Order.None;
        private string lastOrderColumnName = string.Empty;
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components;
        private MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn1;
        private MyDataGridViewImageDropDownColumn myDataGridViewImageDropDownColumn1;
        private MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn2;
        private System.Windows.Forms.Panel panel2;
        private Melrorix.MyControl.MyControl.BottomCollapsed bottomCollapsed1;
        private System.Windows.Forms.Panel panel_info;
        private MyErrorMessagecs myErrorMessagecs_content;
        private System.Windows.Forms.Panel panel_edit;
        private System.Windows.Forms.Label label_jiange;
        internal System.Windows.Forms.Panel groupBox_operation;
        public MyButton btFilter;
        public MyButton myButton3;
        internal System.Windows.Forms.Label lbCount;
        private MyButton myButton1;
        public MyButton btRestore;
        public MyButton btDel;
        private MyButton btAdd;
        private System.Windows.Forms.Panel panel1;
        public MyDataGirdView myDGV_superCrownidea;
        private System.Windows.Forms.Label lbSuperCrownideaSplitter;
        private System.Windows.Forms.Label lb_status;
        private System.Windows.Forms.Label lb_subchain;
        private System.Windows.Forms.Label lb_activity;
        private System.Windows.Forms.Label lb_column1;
        private System.Windows.Forms.Label lb_column5;
        private System.Windows.Forms.Label lb_column4;
        private System.Windows.Forms.Label lb_column3;
        private System.Windows.Forms.Label lb_column2;
        private System.Windows.Forms.Label lbPicTip;
        private MyButton btDeletePic;
        private MyButton btUpdatePic;
        private MyButton btColumn5Edit;
        private MyButton btColumn4Edit;
        private MyButton btColumn3Edit;
        private MyButton btColumn2Edit;
        private MyButton btColumn1Edit;
        private MyComboBox cbPause;
        private System.Windows.Forms.Label label_Start_Pause;
        internal MyButton btReplace;
        internal MyButton btUrl;
        internal MyButton btPreSuf;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Label lbPic;
        private MyTextBox tbPicUrl;
        private System.Windows.Forms.Label label29;
        private MyButton btActivity;
        private MyButton btSubchain;
        internal System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private TabSearchListControl tabSearchListControl1;
        private System.Windows.Forms.Label lbPicUrl;
        private System.Windows.Forms.Panel panel3;
        public System.Windows.Forms.ContextMenuStrip contextMenuCrownidea;
        public System.Windows.Forms.ToolStripMenuItem TSMI_All;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_PID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_GID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ExtraideaId;
        private System.Windows.Forms.DataGridViewImageColumn C_Img;
        private System.Windows.Forms.DataGridViewImageColumn C_LocalState;
        private MyDataGridViewTextAndImageColumn C_Description;
        private MyDataGridViewTextAndImageColumn C_SubchainName;
        private MyDataGridViewTextAndImageColumn C_ActivityName;
        private MyDataGridViewTextAndImageColumn C_Column1Name;
        private MyDataGridViewTextAndImageColumn C_Column2Name;
        private MyDataGridViewTextAndImageColumn C_Column3Name;
        private MyDataGridViewTextAndImageColumn C_Column4Name;
        private MyDataGridViewTextAndImageColumn C_Column5Name;
        private System.Windows.Forms.DataGridViewImageColumn C_Pic;
        private MyDataGridViewTextAndImageColumn C_PicUrl;
        private MyDataGridViewTextAndImageColumn C_Status;
        private MyDataGridViewImageDropDownColumn C_Pause;
        private MyDataGridViewTextAndImageColumn C_ShadowStatus;
        private MyDataGridViewTextAndImageColumn C_GroupName;
        private MyDataGridViewTextAndImageColumn C_CpcPlanName;
        #endregion

        #endregion
        public MySuperCrownidea()
        {
            InitializeComponent();
            // The combo gets the false entry first and then the true entry, with display text from
            // CommonMethod.GetPauseValue.
            cbPause.Items.Add(new MyItem() { Value = false, Text = CommonMethod.GetPauseValue(false) });
            cbPause.Items.Add(new MyItem() { Value = true, Text = CommonMethod.GetPauseValue(true) });
            // Hooks contextMenuStrip1 up to the grid through the shared helper.
            Melrorix.Windows.MyClass.Common.InitContextMenuStrip(myDGV_superCrownidea, contextMenuStrip1);
            // The timer stays idle until Loading or a closed filter label calls Change.
            runWorkerAsyncTimer = new System.Threading.Timer(new System.Threading.TimerCallback(RunWorkerAsync), null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);

            myErrorMessagecs_content.ParentControl = panel_info;
            myErrorMessagecs_content.ParentControlHeight = 122;
            // Fills the name and header lookups from the grid's columns. A column with an empty
            // Name or HeaderText is skipped, and for a duplicate key the first column wins.
            if(columnHeaderNameTextDic.Count <= 0)
            {
                foreach(DataGridViewColumn dc in myDGV_superCrownidea.Columns)
                {
                    if(!string.IsNullOrEmpty(dc.Name) && !string.IsNullOrEmpty(dc.HeaderText))
                    {
                        if(!columnHeaderNameTextDic.ContainsKey(dc.Name))
                        {
                            columnHeaderNameTextDic.Add(dc.Name, dc.HeaderText);
                        }
                        if(!columnHeaderNameTextDic.ContainsKey(dc.HeaderText))
                        {
                            columnHeaderTextNametDic.Add(dc.HeaderText, dc.Name);
                        }
                    }
                }
            }
            // Closing a search or filter label triggers a reload.
            tabSearchListControl1.CloseLabel += tabSearchListControl1_CloseLabel;
        }
        
        #region 初始化之前
        /// <summary>
        /// Closing all labels clears every stored filter and the tab UI. Closing one label removes
        /// only the filter whose header text maps to a column, refreshes the tabs, and sets each
        /// auto-filter header's Filtered flag to match the filters left. A label with no matching
        /// column removes nothing, but the header flags are still re-synced.
        /// </summary>
        private void tabSearchListControl1_CloseLabel(object sender, SearchListCloseEventArgs e)
        {
            if(e.IsAllClose)
            {
                BSuperCrownidea.CurrentFilters.Clear();
                tabSearchListControl1.ClearUi();
            }
            else
            {
                if(columnHeaderTextNametDic.ContainsKey(e.LabelName.ToString()))
                {
                    BSuperCrownidea.CurrentFilters.Remove(columnHeaderTextNametDic[e.LabelName.ToString()]);
                    SetSearchTabListFilters(BSuperCrownidea.CurrentFilters);
                    UpdateSearchAndFilterTabs();
                }

                foreach(DataGridViewColumn dc in myDGV_superCrownidea.Columns)
                {
                    MyDataGridViewAutoFilterColumnHeaderCell auto = dc.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                    if(auto != null)
                        auto.Filtered = BSuperCrownidea.CurrentFilters.ContainsKey(dc.Name);
                }
            }
            // The list is reloaded in every case, after the filter set has changed.
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        /// <summary>
        /// Sets up this tab for the signed-in account and starts an immediate background reload.
        /// The order matters: the key and presenter must exist before the timer fires, because
        /// RunWorkerAsync uses both.
        /// </summary>
        public void Loading()
        {
            ShowNullInfo(string.Empty);

            // With no signed-in user the grid is emptied and the method returns without starting
            // the timer. The key and presenter keep whatever values they had before.
            if(BUser.CurrentUser == null)
            {
                myDGV_superCrownidea.Rows.Clear();
                myDGV_superCrownidea.DataSource = null;
                return;
            }

            aDbkey = new DBKey { Type = DBType.Users, Key = BUser.CurrentUser.AccountID.ToString() };
            // The old presenter is dropped before a new one, bound to this view and the new key,
            // is attached.
            _superCrownideaPresenter = null;
            AttachPresenter(new SuperCrownideaPresenter((ISuperCrownideaListView)this, aDbkey));
            SetSearchTabListFilters(BSuperCrownidea.CurrentFilters);
            // For example, if the main form's condition is "重复的关键词", this tab shows "全部物料". Any
            // condition not in the list is copied as it is.
            tabSearchListControl1.SearchCondition = _crownideaNoSearchConditionList.Contains(MyApplication.C_MainForm.SearchCondition) ? "全部物料" : MyApplication.C_MainForm.SearchCondition;
            tabSearchListControl1.SearchText = MyApplication.C_MainForm.SearchText;
            UpdateSearchAndFilterTabs();
            // Dropping the sort makes RunWorkerAsync rebuild the default rowid ascending order.
            if (sqlSorts != null && sqlSorts.Count > 0)
                sqlSorts = null;
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        /// <summary>
        /// Clears the picture URL box, the pause combo text and the picture label's image and text.
        /// </summary>
        private void ShowNullInfo(string text)
        {
            MyControlDelegate.Control_Text(tbPicUrl, text);
            MyControlDelegate.Control_Text(cbPause, text);
            lbPic.BackgroundImage = null;
            lbPic.Text = "";
        }

        /// <summary>
        /// Timer callback, running off the UI thread. It polls until the grid has a window handle,
        /// because the reload runs its work against the grid's thread and that needs a handle.
        /// </summary>
        private void RunWorkerAsync(object o)
        {
            while (!myDGV_superCrownidea.IsHandleCreated)
            {
                System.Threading.Thread.Sleep(MaxCountShowMessage);
            }
            // With no sort chosen, records are ordered by rowid ascending.
            if(sqlSorts == null)
            {
                sqlSorts = new List<SqlSort>();
                sqlSorts.Add(new SqlSort() { ColumnName = "rowid", Order = Order.Asc });
            }
            
            // The wait window on the grid's thread, one reload of the tab at a time (see ShowValueProgress.Reload), under
            // tableLoadingLock, so two overlapping loads cannot rebuild the index list at the same time.
            ShowValueProgress.Reload(myDGV_superCrownidea, reloadLock, "加载超级皇冠创意列表", () =>
            {
                lock (tableLoadingLock)
                {
                    try
                    {
                        System.Data.SQLite.SQLiteParameter[] parameters;
                        // The presenter rebuilds BSuperCrownidea.superCrownIdeaIndexList from the
                        // advanced-search WHERE clause for super crown ideas in this account,
                        // using the given sorts and SQLite parameters. SetDisplayDataCount then
                        // sizes the virtual grid to that list.
                        _superCrownideaPresenter.BindingDataIndex(MyApplication.C_Search.Sqlwhere( EMAdvanceSearchType.SuperCrownIdea, aDbkey, out parameters), sqlSorts, parameters);
                        SetDisplayDataCount();
                    }
                    catch (Exception e)
                    {
                        MyLog.Windows.Print.Fatal("初始化附加创意列表发生异常:",e);
                    }
                }
            });
        }
        #endregion

        #region 界面操作
        #region 窗体初始化
        private void panel2_SizeChanged(object sender, EventArgs e)
        {
            // Centres the collapse control across panel2's width and keeps its vertical position.
            // For example, a width of 800 and a control of 100 give X = 350.
            bottomCollapsed1.Location = new System.Drawing.Point((panel2.Width - bottomCollapsed1.Width) / 2, bottomCollapsed1.Location.Y);
        }
        //设置显示的数据数量
        public void SetDisplayDataCount()
        {
            // Rows are cleared first so no cached row state from the previous list stays behind.
            myDGV_superCrownidea.Rows.Clear();
            myDGV_superCrownidea.RowCount = BSuperCrownidea.superCrownIdeaIndexList.Count;
            // Shows "1/N" when there are rows and "0/0" when there are none. For example, 25
            // records give "1/25".
            lbCount.Text = (BSuperCrownidea.superCrownIdeaIndexList.Count > 0 ? 1 :0) + "/" + BSuperCrownidea.superCrownIdeaIndexList.Count;
            // The edit panel is enabled only while the index list has at least one entry.
            panel_edit.Enabled = BSuperCrownidea.superCrownIdeaIndexList != null && BSuperCrownidea.superCrownIdeaIndexList.Count > 0;
        }

        public void AttachPresenter(SuperCrownideaPresenter extraIdeaPresenter)
        {
            _superCrownideaPresenter = extraIdeaPresenter;
        }
        #endregion

        #region 窗体基础控件操作
        //表格重绘后改变分割线
        private void myDGV_superCrownidea_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel border in RGB 161,190,206. Width and height minus one keep the
            // right and bottom edges inside the client area.
            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(161, 190, 206)), 0, 0, myDGV_superCrownidea.Width - 1, this.myDGV_superCrownidea.Height - 1);
        }

        /// <summary>
        /// Supplies each cell's value on demand in virtual mode. The row index selects a uuid from
        /// the shared index list, and that uuid's DataRow gives the value.
        /// </summary>
        private void myDGV_superCrownidea_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // For a row at or past RowCount, the handler posts a later check and returns without a
            // value. The check tests the index again, since RowCount may have changed, and hides
            // the row unless it is row 0 of a grid with more than one row.
            if(e.RowIndex >= myDGV_superCrownidea.RowCount)
            {
                myDGV_superCrownidea.BeginInvoke(new MyDelegate(() =>
                {
                                        //最后一行空白不可见
                    if (e.RowIndex < myDGV_superCrownidea.RowCount)
                        myDGV_superCrownidea.Rows[e.RowIndex].Visible = e.RowIndex == 0 ? myDGV_superCrownidea.RowCount > 1 : false;
                }));
                return;
            }
            // The index list can be shorter than the grid while it is being rebuilt, and then the
            // cell is left empty.
            if(e.RowIndex > BSuperCrownidea.superCrownIdeaIndexList.Count - 1)
            {
                return;
            }
            string extraideauuid = BSuperCrownidea.superCrownIdeaIndexList[e.RowIndex];

            DataRow drExtraide = null;
            // Rows are cached in bindingDataKey by uuid. On a miss, only that one row is read from
            // the database and then kept in the cache, so scrolling back does not read it again.
            // The restore and delete workers drop rows from this cache under its lock, so it is
            // read and filled here under the same lock.
            lock (BSuperCrownidea.bindingDataKey)
            {
                if(extraideauuid != null && BSuperCrownidea.bindingDataKey.ContainsKey(extraideauuid))
                {
                    drExtraide = BSuperCrownidea.bindingDataKey[extraideauuid];
                }
                else
                {
                    // Reads only the one record for this uuid, scoped to the account key.
                    DataTable dataTableTemp = BSuperCrownidea.GetTableALL(aDbkey, null, new string[] { extraideauuid });
                    if(dataTableTemp != null && dataTableTemp.Rows.Count > 0)
                    {
                        drExtraide = dataTableTemp.Rows[0];
                    }

                    // In this branch the uuid is not cached, so the row is added. When no record
                    // was found, a null entry is stored, and later requests for that uuid return
                    // no value without another query.
                    if(!BSuperCrownidea.bindingDataKey.Remove(extraideauuid))
                    {
                        BSuperCrownidea.bindingDataKey.Add(extraideauuid, drExtraide);
                    }
                    else
                    {
                        BSuperCrownidea.bindingDataKey[drExtraide["Extraideauuid"].ToString()] = drExtraide;
                    }
                }
            }

            // The column's DataPropertyName, not its Name, chooses which field or group of fields
            // fills the cell.
            string columnName = myDGV_superCrownidea.Columns[e.ColumnIndex].DataPropertyName;
            if(drExtraide != null)
            {
                switch (columnName)
                {
                    // Grouped columns join several source fields, one per line. SubchainName shows
                    // four subchain names, ActivityName shows two activity names, and each ColumnN
                    // shows Row1 to Row4 of that column.
                    case "SubchainName":
                        e.Value = drExtraide["Subchain1Name"].ToString() + Environment.NewLine
                                               + drExtraide["Subchain2Name"].ToString() + Environment.NewLine
                                               + drExtraide["Subchain3Name"].ToString() + Environment.NewLine
                                               + drExtraide["Subchain4Name"].ToString();
                        break;
                    case "ActivityName":
                        e.Value = drExtraide["Activity1Name"].ToString() + Environment.NewLine
                                               + drExtraide["Activity2Name"].ToString();
                        break;
                    case "Column1Name":
                        e.Value = drExtraide["Row1Column1Name"].ToString() + Environment.NewLine
                                               + drExtraide["Row2Column1Name"].ToString() + Environment.NewLine
                                               + drExtraide["Row3Column1Name"].ToString() + Environment.NewLine
                                               + drExtraide["Row4Column1Name"].ToString();
                        break;
                    case "Column2Name":
                        e.Value = drExtraide["Row1Column2Name"].ToString() + Environment.NewLine
                                               + drExtraide["Row2Column2Name"].ToString() + Environment.NewLine
                                               + drExtraide["Row3Column2Name"].ToString() + Environment.NewLine
                                               + drExtraide["Row4Column2Name"].ToString();
                        break;
                    case "Column3Name":
                        e.Value = drExtraide["Row1Column3Name"].ToString() + Environment.NewLine
                                               + drExtraide["Row2Column3Name"].ToString() + Environment.NewLine
                                               + drExtraide["Row3Column3Name"].ToString() + Environment.NewLine
                                               + drExtraide["Row4Column3Name"].ToString();
                        break;
                    case "Column4Name":
                        e.Value = drExtraide["Row1Column4Name"].ToString() + Environment.NewLine
                                               + drExtraide["Row2Column4Name"].ToString() + Environment.NewLine
                                               + drExtraide["Row3Column4Name"].ToString() + Environment.NewLine
                                               + drExtraide["Row4Column4Name"].ToString();
                        break;
                    case "Column5Name":
                        e.Value = drExtraide["Row1Column5Name"].ToString() + Environment.NewLine
                                               + drExtraide["Row2Column5Name"].ToString() + Environment.NewLine
                                               + drExtraide["Row3Column5Name"].ToString() + Environment.NewLine
                                               + drExtraide["Row4Column5Name"].ToString();
                        break;
                    default:
                        // Any other column copies the field with the same name. If the table has
                        // no such field, the cell stays empty.
                        if (drExtraide.Table.Columns.Contains(columnName))
                            e.Value = drExtraide[columnName].ToString();
                        break;
                }
            
                // After the value is set, the cell's icon flag is set. Text-and-image cells and
                // drop-down cells are handled apart.
                MyDataGridViewTextAndImageCell cell = myDGV_superCrownidea[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
                if (cell != null)
                {
                    switch (columnName)
                    {
                        case "Status":
                            // The status icon shows only when the status code equals
                            // IdeaAuditFail.
                            cell.ShowImage = MyConvert.ToInt(e.Value) == (int)StatusAll.IdeaAuditFail;
                            break;
                        case "ShadowStatus":
                            // The shadow status icon shows whenever the cell text is not empty.
                            cell.ShowImage = string.Empty != e.Value.ToString() ? true : false;
                            break;
                        case "Description":
                        case "SubchainName":
                        case "ActivityName":
                        case "Column1Name":
                        case "Column2Name":
                        case "Column3Name":
                        case "Column4Name":
                        case "Column5Name":
                        case "PicUrl":
                            // Editable text columns show their edit icon only on the selected
                            // cell, and only while exactly one uuid is in selectedUuids.
                            cell.ShowImage = (selectedUuids != null && selectedUuids.Count == 1 && cell.Selected)? true : false;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    MyDataGridViewImageDropDownCell ddCell = myDGV_superCrownidea[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
                    if (ddCell != null)
                    {
                        string cname = columnName;
                        switch (cname)
                        {
                            case "Pause":
                                // The pause drop-down uses the same single-selection rule as the
                                // editable text columns.
                                ddCell.ShowImage = (selectedUuids != null && selectedUuids.Count == 1 && ddCell.Selected) ? true : false;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            if(drExtraide != null)
            {
                // The record's Tag, read as an OnlineType, picks the font for the whole row. This
                // runs for every cell that is fetched.
                OnlineType Tag = (OnlineType)MyConvert.ToInt(drExtraide["Tag"]);
                myDGV_superCrownidea.Rows[e.RowIndex].DefaultCellStyle.Font = Common.GetTreeViewFontStyle(Tag);
            }
        }

        #region CellFormatting
        /// <summary>
        /// Turns the stored codes into the icons, colours and text shown in the grid. Null values
        /// are left as they are.
        /// </summary>
        private void myDGV_superCrownidea_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null)
                return;
            if (myDGV_superCrownidea.Rows.Count < e.RowIndex)
                return;
            switch (myDGV_superCrownidea.Columns[e.ColumnIndex].Name)
            {
                case "C_Img":
                    // A value that is empty or not numeric shows the empty icon, and the method
                    // returns without marking formatting as applied.
                    if (string.IsNullOrEmpty(e.Value.ToString()) || !rex.IsMatch(e.Value.ToString()))
                    {
                        e.Value = Resources.gridview_none;
                        return;
                    }
                    OnlineType oType = (OnlineType)MyTools.MyToInt32(e.Value);
                    switch (oType)
                    {
                        // For OnlineType.None, cell styles are reset so the text takes the row's
                        // colour, and a row left read-only by an earlier delete state becomes
                        // editable again.
                        case OnlineType.None:
                            e.Value = Resources.gridview_none;
                            foreach (DataGridViewCell dgvc in myDGV_superCrownidea.Rows[e.RowIndex].Cells)
                            {
                                dgvc.Style = new DataGridViewCellStyle();//清除单元格样式，文字用行的颜色
                            }
                            if (myDGV_superCrownidea.Rows[e.RowIndex].ReadOnly)
                            {
                                myDGV_superCrownidea.Rows[e.RowIndex].ReadOnly = false;//可修改
                            }
                            break;
                        case OnlineType.Add:
                            e.Value = Resources.gridview_add;
                            break;
                        case OnlineType.Update:
                            e.Value = Resources.gridview_update;
                            break;
                        // For OnlineType.Delete, every cell turns grey and the row becomes
                        // read-only. Any Tag value not handled here shows the error icon.
                        case OnlineType.Delete:
                            e.Value = Resources.gridview_delete;//删除
                            foreach (DataGridViewCell dgvc in myDGV_superCrownidea.Rows[e.RowIndex].Cells)
                            {
                                dgvc.Style = new DataGridViewCellStyle { ForeColor = Color.Gray };//设置文字颜色为灰色
                            }
                            myDGV_superCrownidea.Rows[e.RowIndex].ReadOnly = true;//只读
                            break;
                        default:
                            e.Value = Resources.gridview_error;
                            break;
                    }
                    e.FormattingApplied = true;
                    return;
                // The tooltip is built from the cell's own value through ErrorCodeMessage. SUCCESS
                // gives normal text colour and no icon, and any other code shows the error icon
                // with LightCoral text for the whole row.
                case "C_LocalState":
                    if (string.IsNullOrEmpty(e.Value.ToString()) || !rex.IsMatch(e.Value.ToString()))
                    {
                        e.Value = Resources.gridview_none;
                        return;
                    }
                    ErrorCode code = (ErrorCode)MyTools.MyToInt32(e.Value);
                    DataGridViewCell cell = myDGV_superCrownidea[e.ColumnIndex, e.RowIndex];
                    cell.ToolTipText = ErrorCodeMessage.GetMessage((ErrorCode)MyTools.MyToInt32(cell.Value));
                    switch (code)
                    {
                        case ErrorCode.SUCCESS:
                            e.Value = Resources.gridview_none;
                            myDGV_superCrownidea.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
                            break;
                        default:
                            e.Value = Resources.gridview_error;
                            myDGV_superCrownidea.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.LightCoral;
                            break;
                    }
                    return;
                case "C_Pause":
                    // Values that are already one of the two configured display strings pass
                    // through unchanged. Anything else is converted to a bool and mapped to its
                    // display string.
                    if (e.Value.ToString() != AppSetting.SuperCrownideaPauseTrueString && e.Value.ToString() != AppSetting.SuperCrownideaPauseFalseString)
                    {
                        e.Value = SuperCrownideaValue.PauseStr(MyConvert.ToBool(e.Value));
                        e.FormattingApplied = true;
                    }
                    break;
                case "C_Status":
                case "C_ShadowStatus":
                    // An empty status stays empty. Other values are turned into status text by
                    // GetValue.StatusValue.
                    if (e.Value.Equals(""))
                        return;
                    e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(e.Value);
                    break;
                case "C_Pic":
                    // The stored picture value is resolved to a local path through
                    // BAccount.GetLocalPath, and the image is loaded from that path.
                    e.Value = MyPicUtils.GetImage(BAccount.GetLocalPath(e.Value.ToString()));
                    break;
                default:
                    break;
            }
        }
        #endregion

        //选中行变化时
        private void myDGV_superCrownidea_SelectionChanged(object sender, EventArgs e)
        {
            if (selectedUuids == null)
                selectedUuids = new List<string>();
            selectedUuids.Clear();
            // The counter shows selected rows over total rows. For example, 3 selected of 25 gives
            // "3/25".
            lbCount.Text = myDGV_superCrownidea.Rows.GetRowCount(DataGridViewElementStates.Selected) + "/" + BSuperCrownidea.superCrownIdeaIndexList.Count;
            if (MultiSelected)//从多选返回
            {
                // When returning from a multiple selection, the edit area and buttons are
                // refreshed inside a modal progress dialog. Otherwise they are refreshed directly.
                iShowStateProgress = new ShowStateProgress("数据选取/计算各异中...", () =>
                {
                    SetTableEditAreaAfterSelectChange();
                    UpdateButtonState();
                });
                iShowStateProgress.ShowDialog();
            }
            else
            {
                SetTableEditAreaAfterSelectChange();
                UpdateButtonState();
            }
            // Cleared so that the next selection change takes the direct path unless the flag is
            // set again.
            MultiSelected = false;
        }
        #endregion
        #endregion
    }
}
