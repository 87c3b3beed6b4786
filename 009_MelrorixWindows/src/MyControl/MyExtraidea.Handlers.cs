using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Present;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl.Filter;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.SaveSetting;
using TabItem = Melrorix.MyControl.MyControl.TabItem;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 皇冠样式（附加创意）tab页：设计器所连的控件、事件处理和列表的状态。
    /// </summary>
    public partial class MyExtraidea
    {
        #region 设计器控件
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Panel groupBox_top;
        public System.Windows.Forms.Label lbCount;
        private Melrorix.MyControl.MyButton myButton1;
        public Melrorix.MyControl.MyButton button_restore;
        private Melrorix.MyControl.MyButton button_adds;
        public Melrorix.MyControl.MyButton button_delete;
        private Melrorix.MyControl.MyButton button_add;
        private System.Windows.Forms.Panel panel_info;
        private Melrorix.Windows.MyControl.MyErrorMessagecs myErrorMessagecs_content;
        private System.Windows.Forms.Panel panel_edit;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label_device;
        private Melrorix.MyControl.MyTextBox textBox_subchain1Url;
        private Melrorix.MyControl.MyTextBox textBox_picUrl;
        private Melrorix.MyControl.MyTextBox textBox_subchain2Url;
        private Melrorix.MyControl.MyTextBox textBox_subchain5Url;
        private Melrorix.MyControl.MyTextBox textBox_subchain3Url;
        private Melrorix.MyControl.MyTextBox textBox_subchain4Url;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label_subchain1Length;
        private System.Windows.Forms.Label label_subchain2Length;
        private System.Windows.Forms.Label label_subchain3Length;
        private System.Windows.Forms.Label label_subchain5Length;
        private System.Windows.Forms.Label label_subchain4Length;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label Subchain5UrlRedirect;
        private System.Windows.Forms.Label Subchain4UrlRedirect;
        private System.Windows.Forms.Label Subchain3UrlRedirect;
        private System.Windows.Forms.Label Subchain2UrlRedirect;
        private System.Windows.Forms.Label Subchain1UrlRedirect;
        private System.Windows.Forms.Label label_subchain5UrlLength;
        private System.Windows.Forms.Label label_picUrlLength;
        private System.Windows.Forms.Label label_subchain4UrlLength;
        private System.Windows.Forms.Label label_subchain3UrlLength;
        private System.Windows.Forms.Label label_subchain2UrlLength;
        private System.Windows.Forms.Label label_subchain1UrlLength;
        private System.Windows.Forms.Panel panel5;
        private Melrorix.MyControl.MyComboBox comboBox_pause;
        private System.Windows.Forms.Label label_Start_Pause;
        public Melrorix.MyControl.MyButton button_Replace;
        private Melrorix.MyControl.MyButton btn_preview;
        public Melrorix.MyControl.MyButton btn_Url;
        public Melrorix.MyControl.MyButton btn_PreSuf;
        private System.Windows.Forms.Panel panel4;
        private Melrorix.MyControl.MyButton button_DeletePic;
        private Melrorix.MyControl.MyButton button_UpdatePic;
        private System.Windows.Forms.Label label2;
        private Melrorix.MyControl.MyTextBox textBox_subchain3Name;
        private System.Windows.Forms.Label label12;
        private Melrorix.MyControl.MyTextBox textBox_subchain4Name;
        private System.Windows.Forms.Label label10;
        private Melrorix.MyControl.MyTextBox textBox_subchain2Name;
        private System.Windows.Forms.Label label8;
        private Melrorix.MyControl.MyTextBox textBox_subchain5Name;
        private System.Windows.Forms.Label label11;
        private Melrorix.MyControl.MyTextBox textBox_subchain1Name;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label_pic;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label_subchainStatus;
        private System.Windows.Forms.Label label_picStatus;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label_IdeaStatus;
        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Label label_jiange;
        private System.Windows.Forms.Label label_Start_Stop;
        private System.Windows.Forms.ContextMenuStrip contextMenuIdea;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Add;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Del;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Recover;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Cut;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Copy;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Paste;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_All;
        private System.Windows.Forms.Panel panel1;
        public Melrorix.MyControl.MyDataGirdView myDGV_extraIdea;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_PID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_GID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ExtraideaId;
        private System.Windows.Forms.DataGridViewImageColumn C_Img;
        private System.Windows.Forms.DataGridViewImageColumn C_LocalState;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Subchain1Name;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Subchain1Url;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Subchain2Name;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Subchain2Url;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Subchain3Name;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Subchain3Url;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Subchain4Name;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Subchain4Url;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Subchain5Name;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Subchain5Url;
        private System.Windows.Forms.DataGridViewImageColumn C_Pic;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_PicUrl;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_SubchainStatus;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_PicStatus;
        private Melrorix.MyControl.MyDataGridViewImageDropDownColumn C_Pause;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_Validity;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_ExtraShadowIdeaSubchain;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_ExtraShadowIdeaPic;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_DeviceType;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_PlanName;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_GroupName;
        private System.Windows.Forms.Panel panel2;
        private Melrorix.MyControl.MyControl.BottomCollapsed bottomCollapsed1;
        public System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private TabSearchListControl tabSearchListControl1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.Label PicUrlRedirect;
        #endregion

        #region 状态
        private const int MaxCountShowMessage = 100;
        private const string iDifferent = "<各异>";
        private static MAddFix extraideaAddFix = new MAddFix(AdvancedEditMaterialType.Extraidea);
        private static MTextReplace extraideaTextReplace = new MTextReplace(AdvancedEditMaterialType.Extraidea);
        private static MAdvanceUrl extraideaAdvanceUrl = new MAdvanceUrl(AdvancedEditMaterialType.Extraidea);
        private static object tableLoadingLock = "MyExtraidea.tableLoadingLock";
        private static object reloadLock = "MyExtraidea.reloadLock";

        private DBKey aDbkey;
        private ExtraideaPresenter _extraideaPresenter;
        private List<string> selectedUuids = new List<string>();
        private ShowStateProgress iShowStateProgress;
        private System.Threading.Timer runWorkerAsyncTimer;
        private MyMessageDialog m_Warning;
        private readonly ImageToolTip HoverZoom = new ImageToolTip();
        private MyTextBox editTextBox;
        private bool iEventCombox = true;
        private bool iEventTextBox = true;
        private bool MultiSelected;
        private bool isDeleteLoading;
        private string _tempTxt = string.Empty;
        private string lastOrderColumnName = string.Empty;
        private Order tempOrder;
        private List<SqlSort> sqlSorts;
        private MyDataGridViewAutoFilterColumnHeaderCell curHeaderCell;
        private readonly Dictionary<string, string> columnNameTextDic = new Dictionary<string, string>();
        #endregion

        public MyExtraidea()
        {
            InitializeComponent();
            Extraideauuids = new List<string>();
            ExtraideasToUpdate = new List<MExtraidea>();
            // The timer never fires by itself; Change(0, Infinite) runs one load on a pool thread.
            runWorkerAsyncTimer = new System.Threading.Timer(RunWorkerAsync, null, Timeout.Infinite, Timeout.Infinite);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region IExtraideaListView IExtraideaUpdateView
        public DataTable ExtraideaDataSource { get; set; }

        public List<MExtraidea> ExtraideaToList { get; set; }

        public List<string> Extraideauuids { get; set; }

        public List<MExtraidea> ExtraideasToUpdate { get; set; }

        public void AttachPresenter(ExtraideaPresenter extraIdeaPresenter)
        {
            _extraideaPresenter = extraIdeaPresenter;
        }
        #endregion

        #region 加载
        private void MyextraIdea_Load(object sender, EventArgs e)
        {
            myDGV_extraIdea.SetFilter(true);
            comboBox_pause.Items.Add(new MyItem { Value = false, Text = ExtraideaValue.PauseStr(false) });
            comboBox_pause.Items.Add(new MyItem { Value = true, Text = ExtraideaValue.PauseStr(true) });
            MyClass.Common.InitContextMenuStrip(myDGV_extraIdea, contextMenuStrip1);
            myErrorMessagecs_content.ParentControl = panel_info;
            myErrorMessagecs_content.ParentControlHeight = MaxCountShowMessage;
            m_Warning = new MyMessageDialog(AppErrors.System_Title_Warning, DialogType.WARNING);
            HoverZoom.Hide();
            foreach (DataGridViewColumn column in myDGV_extraIdea.Columns)
            {
                if (!string.IsNullOrEmpty(column.Name) && !string.IsNullOrEmpty(column.HeaderText) && !columnNameTextDic.ContainsKey(column.Name))
                {
                    columnNameTextDic.Add(column.Name, column.HeaderText);
                }
            }
            tabSearchListControl1.CloseLabel += tabSearchListControl1_CloseLabel;
        }

        /// <summary>
        /// 按当前账户和搜索条件重新加载附加创意列表
        /// </summary>
        public void Loading()
        {
            if (BUser.CurrentUser == null)
            {
                myDGV_extraIdea.Rows.Clear();
                return;
            }
            aDbkey = BAccount.GetDBKey();
            AttachPresenter(new ExtraideaPresenter((Melrorix.Present.ViewInterface.IExtraideaListView)this, aDbkey));
            SetSearchTabListFilters(BExtraidea.CurrentFilters);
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
            while (!myDGV_extraIdea.IsHandleCreated)
            {
                Thread.Sleep(100);
            }
            if (sqlSorts == null)
            {
                sqlSorts = new List<SqlSort> { new SqlSort { ColumnName = "rowid", Order = Order.desc } };
            }
            ShowValueProgress.Reload(myDGV_extraIdea, reloadLock, "加载附加创意", () =>
            {
                lock (tableLoadingLock)
                {
                    try
                    {
                        System.Data.SQLite.SQLiteParameter[] parameters;
                        _extraideaPresenter.BindingDataIndex(MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.Extraidea, aDbkey, out parameters), sqlSorts, parameters);
                        SetDisplayDataCount();
                    }
                    catch (Exception ex)
                    {
                        MyLog.Windows.Print.Error("加载附加创意发生异常", ex);
                    }
                }
            });
        }

        /// <summary>
        /// 按索引列表设置表格行数（虚拟模式）
        /// </summary>
        public void SetDisplayDataCount()
        {
            myDGV_extraIdea.Rows.Clear();
            myDGV_extraIdea.RowCount = BExtraidea.extraIdeaIndexList.Count;
            lbCount.Text = string.Format("{0}/{1}", myDGV_extraIdea.Rows.GetRowCount(DataGridViewElementStates.Selected), BExtraidea.extraIdeaIndexList.Count);
            panel_edit.Enabled = BExtraidea.extraIdeaIndexList.Count > 0;
            selectedUuids = GetSelectedUuids();
            SetExtraideaControlInfo();
        }

        public TabSearchListControl SearchControl
        {
            get { return tabSearchListControl1; }
        }

        public void ClearUi()
        {
            tabSearchListControl1.ClearUi();
        }

        public void UpdateSearchAndFilterTabs()
        {
            tabSearchListControl1.BeginInvoke(new MyDelegate(() => tabSearchListControl1.UpdateSearchTabControls()));
        }

        private void tabSearchListControl1_CloseLabel(object sender, SearchListCloseEventArgs e)
        {
            if (e.IsAllClose)
            {
                BExtraidea.CurrentFilters.Clear();
                ClearUi();
            }
            else if (columnNameTextDic.ContainsValue(e.LabelName))
            {
                BExtraidea.CurrentFilters.Remove(columnNameTextDic.First(d => d.Value.Equals(e.LabelName)).Key);
                SetSearchTabListFilters(BExtraidea.CurrentFilters);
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
                foreach (DataGridViewColumn column in myDGV_extraIdea.Columns)
                {
                    if (MyClass.Common.ReportColumns.Contains(column.Name))
                    {
                        column.Visible = value;
                    }
                }
            }
        }
        #endregion

        #region 选中与编辑区
        private List<string> GetSelectedUuids()
        {
            List<string> uuids = new List<string>();
            if (myDGV_extraIdea.Rows.GetRowCount(DataGridViewElementStates.Selected) >= BExtraidea.extraIdeaIndexList.Count)
            {
                return BExtraidea.extraIdeaIndexList.ToList();
            }
            for (int i = -1; i < BExtraidea.extraIdeaIndexList.Count; i++)
            {
                int row = myDGV_extraIdea.Rows.GetNextRow(i, DataGridViewElementStates.Selected);
                if (row == -1)
                {
                    break;
                }
                uuids.Add(BExtraidea.extraIdeaIndexList[row]);
                i = row - 1;
            }
            return uuids;
        }

        /// <summary>
        /// 编辑区显示选中附加创意的值，各创意值不同时显示"&lt;各异&gt;"
        /// </summary>
        private void SetExtraideaControlInfo()
        {
            List<MExtraidea> extraideas = selectedUuids.Count == 0 || aDbkey == null ? new List<MExtraidea>() : BExtraidea.GetExtraideaByIDs(aDbkey, selectedUuids.Take(1000).ToList());
            TextBox[] names = { textBox_subchain1Name, textBox_subchain2Name, textBox_subchain3Name, textBox_subchain4Name, textBox_subchain5Name };
            TextBox[] urls = { textBox_subchain1Url, textBox_subchain2Url, textBox_subchain3Url, textBox_subchain4Url, textBox_subchain5Url };
            MyControlDelegate.MyDelegateEvent(this, () =>
            {
                if (extraideas.Count == 0)
                {
                    foreach (TextBox textBox in names.Concat(urls))
                    {
                        textBox.Text = string.Empty;
                    }
                    textBox_picUrl.Text = string.Empty;
                    comboBox_pause.Text = string.Empty;
                    label_subchainStatus.Text = string.Empty;
                    label_picStatus.Text = string.Empty;
                    return;
                }
                MExtraidea first = extraideas[0];
                Func<Func<MExtraidea, string>, string> same = get => extraideas.All(x => get(x) == get(first)) ? get(first) : iDifferent;
                for (int rank = 1; rank <= 5; rank++)
                {
                    int r = rank;
                    names[r - 1].Text = same(x => SubchainOf(x, r) == null ? string.Empty : SubchainOf(x, r).Name);
                    urls[r - 1].Text = same(x => SubchainOf(x, r) == null ? string.Empty : SubchainOf(x, r).Url);
                }
                textBox_picUrl.Text = same(x => x.PicList == null || x.PicList.Count == 0 ? string.Empty : x.PicList[0].PicUrl);
                comboBox_pause.Text = same(x => ExtraideaValue.PauseStr(x.Pause));
                label_subchainStatus.Text = same(x => ExtraideaValue.StatusStr(x.Tag, (int)x.SubchainStatus));
                label_picStatus.Text = same(x => ExtraideaValue.StatusStr(x.Tag, (int)x.PicStatus));
                label_device.Text = same(x => ExtraideaValue.DeviceTypeStr(x.DeviceType));
            });
        }

        private static MExtraideaSubchain SubchainOf(MExtraidea extraidea, int rank)
        {
            return extraidea.SubchainList == null ? null : extraidea.SubchainList.FirstOrDefault(s => s.Rank == rank);
        }

        /// <summary>
        /// 按选中附加创意的状态设置删除、还原等菜单和按钮
        /// </summary>
        public void UpdateButtonState()
        {
            if (aDbkey == null)
            {
                return;
            }
            bool hasSelection = selectedUuids.Count > 0;
            bool aDel = hasSelection && (BExtraidea.isHaveTag(aDbkey, OnlineType.Default, selectedUuids) || BExtraidea.isHaveTag(aDbkey, OnlineType.Add, selectedUuids) || BExtraidea.isHaveTag(aDbkey, OnlineType.Update, selectedUuids));
            bool aRecover = hasSelection && (BExtraidea.isHaveTag(aDbkey, OnlineType.Add, selectedUuids) || BExtraidea.isHaveTag(aDbkey, OnlineType.Update, selectedUuids) || BExtraidea.isHaveTag(aDbkey, OnlineType.Delete, selectedUuids));
            HashSet<int> errors = hasSelection ? BExtraidea.isHaveOtherLocalState(aDbkey, selectedUuids) : new HashSet<int>();
            foreach (DataGridViewColumn column in myDGV_extraIdea.Columns)
            {
                MyDataGridViewAutoFilterColumnHeaderCell cell = column.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                if (cell != null)
                {
                    cell.Filtered = BExtraidea.CurrentFilters.ContainsKey(column.Name);
                }
            }
            MyControlDelegate.MyDelegateEvent(this, () =>
            {
                myErrorMessagecs_content.ListMessageClear();
                foreach (int error in errors)
                {
                    if (error != (int)ErrorCode.Default)
                    {
                        myErrorMessagecs_content.ErrorMessageAdd((ErrorCode)error);
                    }
                }
                button_delete.Enabled = aDel;
                TSMI_Del.Visible = aDel;
                button_restore.Enabled = aRecover;
                TSMI_Recover.Visible = aRecover;
                TSMI_Cut.Visible = hasSelection;
                TSMI_Copy.Visible = hasSelection;
                TSMI_Paste.Visible = MyApplication.EditModel != null && !MyApplication.EditModel.IsEmpty;
                TSMI_All.Visible = myDGV_extraIdea.Rows.GetRowCount(DataGridViewElementStates.Selected) < BExtraidea.extraIdeaIndexList.Count;
                btn_preview.Enabled = selectedUuids.Count == 1;
                myErrorMessagecs_content.RefreshErrorMessage();
            });
        }

        /// <summary>
        /// 皇冠样式页签上的出错标记
        /// </summary>
        public void UpdateTabErrorInfo()
        {
            if (BUser.CurrentUser != null)
            {
                aDbkey = BAccount.GetDBKey();
            }
            if (aDbkey == null || MyApplication.C_TabBar == null)
            {
                return;
            }
            MyApplication.C_TabBar.BeginInvoke(new MyDelegate(() =>
            {
                MyApplication.C_TabBar.UpdateTabError(TabItem.extraIdea, BExtraidea.isHaveOtherLocalState(aDbkey, ErrorCode.Default));
            }));
        }

        /// <summary>
        /// 写入修改过的附加创意，刷新推广组节点、缓存行和界面
        /// </summary>
        private void UpdateExtraideaData(List<MExtraidea> extraideas, List<string> groupuuids)
        {
            if (extraideas.Count > 0)
            {
                iShowStateProgress = new ShowStateProgress("数据更新中...", () =>
                {
                    BExtraidea.Update(aDbkey, extraideas);
                    MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, groupuuids);
                });
                iShowStateProgress.ShowDialog();
            }
            lock (BExtraidea.bindingDataKey)
            {
                extraideas.ForEach(x => BExtraidea.bindingDataKey.Remove(x.Extraideauuid));
            }
            myDGV_extraIdea.Refresh();
            SetExtraideaControlInfo();
            UpdateButtonState();
            UpdateTabErrorInfo();
        }

        private void recoverDispalyAfterEdit()
        {
            if (myDGV_extraIdea.IsCurrentCellDirty)
            {
                myDGV_extraIdea.NotifyCurrentCellDirty(false);
            }
            if (myDGV_extraIdea.IsCurrentCellInEditMode)
            {
                myDGV_extraIdea.EndEdit();
            }
        }
        #endregion

        #region 编辑区事件
        /// <summary>
        /// 编辑区或表格内的文本框失焦时写入修改；值为"&lt;各异&gt;"或未变时不写
        /// </summary>
        private void textBox_Leave(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            string value = textBox.Text.Trim();
            if (selectedUuids.Count == 0 || value == iDifferent || value == _tempTxt)
            {
                return;
            }
            _tempTxt = value;
            // Grid editing boxes carry the column in Tag; edit panel boxes are told apart by name.
            string field = textBox.Tag is ExtraideaUpdateValue.EType ? textBox.Tag.ToString() : textBox.Name.Replace("textBox_", string.Empty);
            field = field.Substring(0, 1).ToUpper() + field.Substring(1);
            if (field == "PicUrl")
            {
                UpdatePicUrl(value);
            }
            else if (field.StartsWith("Subchain") && field.Length > 8 && char.IsDigit(field[8]))
            {
                int rank = field[8] - '0';
                if (field.EndsWith("Name"))
                {
                    UpdateSubchainName(rank, value);
                }
                else if (field.EndsWith("Url"))
                {
                    UpdateSubchainUrl(rank, value);
                }
            }
            recoverDispalyAfterEdit();
        }

        private void url_textBox_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            if (textBox.Text.Contains("。"))
            {
                int index = textBox.SelectionStart;
                textBox.Text = textBox.Text.Replace("。", ".");
                textBox.SelectionStart = index;
            }
            Label[] labels = { label_subchain1UrlLength, label_subchain2UrlLength, label_subchain3UrlLength, label_subchain4UrlLength, label_subchain5UrlLength };
            TextBox[] urls = { textBox_subchain1Url, textBox_subchain2Url, textBox_subchain3Url, textBox_subchain4Url, textBox_subchain5Url };
            int position = Array.IndexOf(urls, textBox);
            Label label = position >= 0 ? labels[position] : (textBox == textBox_picUrl ? label_picUrlLength : null);
            if (label != null)
            {
                label.Text = string.Format("{0}/{1}", System.Text.Encoding.Default.GetByteCount(textBox.Text), textBox.MaxLength);
            }
        }

        /// <summary>
        /// 表格里编辑子链名称时按字节截断到允许长度
        /// </summary>
        private void gridtextBox_Changed(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            byte[] bytes = System.Text.Encoding.Default.GetBytes(textBox.Text);
            if (textBox.MaxLength > 0 && bytes.Length > textBox.MaxLength)
            {
                textBox.Text = CutToByteLength(textBox.Text, textBox.MaxLength);
                textBox.SelectionStart = textBox.Text.Length;
            }
        }

        /// <summary>
        /// Drops whole characters from the end until the text fits maxBytes bytes of
        /// Encoding.Default, so no character is split.
        /// </summary>
        internal static string CutToByteLength(string text, int maxBytes)
        {
            while (text.Length > 0 && System.Text.Encoding.Default.GetByteCount(text) > maxBytes)
            {
                text = text.Substring(0, text.Length - 1);
            }
            return text;
        }

        private void comboBox_pause_SelectedValueChanged(object sender, EventArgs e)
        {
            MyItem item = ((ComboBox)sender).SelectedItem as MyItem;
            if (item == null || item.Text == iDifferent || selectedUuids.Count == 0)
            {
                return;
            }
            UpdatePause((bool)item.Value);
            recoverDispalyAfterEdit();
        }

        private void Subchain1UrlRedirect_Click(object sender, EventArgs e)
        {
            MyClass.Common.AccessUrl(textBox_subchain1Url.Text.Trim());
        }

        private void Subchain2UrlRedirect_Click(object sender, EventArgs e)
        {
            MyClass.Common.AccessUrl(textBox_subchain2Url.Text.Trim());
        }

        private void Subchain3UrlRedirect_Click(object sender, EventArgs e)
        {
            MyClass.Common.AccessUrl(textBox_subchain3Url.Text.Trim());
        }

        private void Subchain4UrlRedirect_Click(object sender, EventArgs e)
        {
            MyClass.Common.AccessUrl(textBox_subchain4Url.Text.Trim());
        }

        private void Subchain5UrlRedirect_Click(object sender, EventArgs e)
        {
            MyClass.Common.AccessUrl(textBox_subchain5Url.Text.Trim());
        }

        private void PicUrlRedirect_Click(object sender, EventArgs e)
        {
            MyClass.Common.AccessUrl(textBox_picUrl.Text.Trim());
        }

        /// <summary>
        /// 重新添加图片：选中的附加创意都换成所选的图片文件
        /// </summary>
        private void button_UpdatePic_Click(object sender, EventArgs e)
        {
            if (selectedUuids.Count == 0)
            {
                return;
            }
            OpenFileDialog openFileDialog = new OpenFileDialog { Title = "上传文件", Filter = "图片文件(*.jpg,*.jpeg,*.png,*.gif)|*.jpg;*.jpeg;*.png;*.gif" };
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            UpdatePicFile(openFileDialog.FileName);
        }

        private void button_DeletePic_Click(object sender, EventArgs e)
        {
            if (selectedUuids.Count == 0)
            {
                return;
            }
            MyMessageDialog messageDialog = new MyMessageDialog("删除图片", "确定删除该图片吗？", DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == messageDialog.ShowDialog())
            {
                UpdatePicFile(string.Empty);
            }
        }

        /// <summary>
        /// 把第一张图片改为给定文件（空串即删除图片），重新校验并标记修改；文件拷进账户的图片目录，存其文件名
        /// （每个附加创意一份，如添加向导命名为 uuid_文件名，同名的另一张图片不会顶掉它）
        /// </summary>
        private void UpdatePicFile(string fileName)
        {
            List<MExtraidea> updateList = new List<MExtraidea>();
            HashSet<string> groupuuids = new HashSet<string>();
            foreach (MExtraidea extraidea in BExtraidea.GetExtraideaByIDs(aDbkey, selectedUuids))
            {
                string pic = MyPicUtils.CopyPicWithMobileEnabled(fileName, BAccount.GetLocalPath(extraidea.Extraideauuid + "_" + Path.GetFileName(fileName)));
                if (extraidea.PicList == null || extraidea.PicList.Count == 0 || extraidea.PicList[0].Pic == pic)
                {
                    continue;
                }
                extraidea.PicList[0].Pic = pic;
                extraidea.PicList[0].PicTag = extraidea.PicList[0].Pic == extraidea.PicList[0].PicBackup ? ColumnState.Normal : ColumnState.Modified;
                extraidea.LocalState = ExtraideaValue.Validate(extraidea, BAccount.CurrentAccount.domains);
                ExtraideaValue.GetTag(extraidea);
                groupuuids.Add(extraidea.Groupuuid);
                updateList.Add(extraidea);
            }
            UpdateExtraideaData(updateList, groupuuids.ToList());
        }

        private void btn_preview_Click(object sender, EventArgs e)
        {
            if (selectedUuids.Count != 1)
            {
                return;
            }
            MExtraidea extraidea = BExtraidea.GetExtraideaByID(aDbkey, selectedUuids[0]);
            if (extraidea == null || extraidea.PicList == null || extraidea.PicList.Count == 0)
            {
                return;
            }
            HoverZoom.LoadImage(BAccount.GetLocalPath(extraidea.PicList[0].Pic));
            HoverZoom.Location = btn_preview.PointToScreen(new Point(0, btn_preview.Height));
            HoverZoom.Show(this);
        }

        public void btn_PreSuf_Click(object sender, EventArgs e)
        {
            if (selectedUuids.Count == 0)
            {
                return;
            }
            MyPreSuffix preSuffix = new MyPreSuffix(selectedUuids, extraideaAddFix);
            preSuffix.SqlSorts = sqlSorts;
            AfterAdvancedEdit(preSuffix.ShowDialog(this.ParentForm), preSuffix.IsCopy);
        }

        public void button_Replace_Click(object sender, EventArgs e)
        {
            if (selectedUuids.Count == 0)
            {
                return;
            }
            MyTextReplace textReplace = new MyTextReplace(selectedUuids, extraideaTextReplace);
            textReplace.SqlSorts = sqlSorts;
            AfterAdvancedEdit(textReplace.ShowDialog(this.ParentForm), textReplace.IsCopy);
        }

        public void btn_Url_Click(object sender, EventArgs e)
        {
            if (selectedUuids.Count == 0)
            {
                return;
            }
            MyAdvancedUrl advancedUrl = new MyAdvancedUrl(selectedUuids, extraideaAdvanceUrl);
            advancedUrl.SqlSorts = sqlSorts;
            AfterAdvancedEdit(advancedUrl.ShowDialog(this.ParentForm), false);
        }

        /// <summary>
        /// 高级编辑后：复制出的新创意要重新加载，改动原创意时重读选中的行
        /// </summary>
        private void AfterAdvancedEdit(DialogResult result, bool isCopy)
        {
            if (result != DialogResult.OK)
            {
                return;
            }
            if (isCopy)
            {
                Loading();
                return;
            }
            lock (BExtraidea.bindingDataKey)
            {
                selectedUuids.ForEach(u => BExtraidea.bindingDataKey.Remove(u));
            }
            myDGV_extraIdea.Refresh();
            SetExtraideaControlInfo();
            UpdateButtonState();
            UpdateTabErrorInfo();
        }

        private void button_zoom_Click(object sender, EventArgs e)
        {
            panel_info.Visible = !panel_info.Visible;
            bottomCollapsed1.State = panel_info.Visible ? Melrorix.MyControl.MyControl.CollaspedState.Down : Melrorix.MyControl.MyControl.CollaspedState.Up;
        }
        #endregion

        #region 添加 删除 还原
        /// <summary>
        /// 批量添加或更新：从CSV文件读入，添加到当前推广组（没有当前推广组时按文件里的计划、推广组）
        /// </summary>
        public void ExtraideaAdd()
        {
            if (BUser.CurrentUser == null)
            {
                return;
            }
            OpenFileDialog openFileDialog = new OpenFileDialog { Title = "导入附加创意", Filter = "csv file(*.csv)|*.csv|A text file(*.txt)|*.txt" };
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (MyClass.Common.IsFileLocked(openFileDialog.FileName))
            {
                new MyMessageDialog(AppErrors.System_Title_Warning, "文件正在被占用，请关闭相应程序。", DialogType.WARNING, MessageBoxButtons.OK).ShowDialog();
                return;
            }
            bool promotion = BPlan.CurrentPlan != null && BGroup.CurrentGroup != null;
            List<string> planuuids = promotion ? new List<string> { BPlan.CurrentPlan.Planuuid } : new List<string>();
            List<string> groupuuids = promotion ? new List<string> { BGroup.CurrentGroup.Groupuuid } : new List<string>();
            MyExtraideasChecking checking = new MyExtraideasChecking(promotion, planuuids, groupuuids, new List<string>(), false, openFileDialog.FileName);
            checking.ShowDialog(this.ParentForm);
            Loading();
            UpdateTabErrorInfo();
        }

        public void button_add_Click(object sender, EventArgs e)
        {
            ExtraideaAdd();
        }

        public void button_adds_Click(object sender, EventArgs e)
        {
            ExtraideaAdd();
        }

        private void TSMI_Add_Click(object sender, EventArgs e)
        {
            ExtraideaAdd();
        }

        /// <summary>
        /// 未上传过（没有附加创意ID）的附加创意直接删除，其余标记为删除
        /// </summary>
        private void ExtraideaDelete(List<string> uuids)
        {
            List<MExtraidea> extraideas = BExtraidea.GetExtraideaByIDs(aDbkey, uuids);
            string[] removeUuids = extraideas.Where(x => x.ExtraideaId <= 0).Select(x => x.Extraideauuid).ToArray();
            List<MExtraidea> markList = extraideas.Where(x => x.ExtraideaId > 0 && x.Tag != OnlineType.Delete).ToList();
            isDeleteLoading = removeUuids.Length > 0;
            BExtraidea.DeleteById(aDbkey, removeUuids);
            BExtraidea.UpdateStateByIDs(aDbkey, markList, OnlineType.Delete);
            List<string> groupuuids = extraideas.Select(x => x.Groupuuid).Distinct().ToList();
            BExtraidea.DataValidation(aDbkey, groupuuids.ToArray(), extraideas.Select(x => (DeviceType)x.DeviceType).Distinct().ToArray());
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, groupuuids);
            lock (BExtraidea.bindingDataKey)
            {
                uuids.ForEach(u => BExtraidea.bindingDataKey.Remove(u));
            }
        }

        private void DeleteSelected()
        {
            if (selectedUuids.Count == 0)
            {
                return;
            }
            MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            List<string> uuids = selectedUuids.ToList();
            iShowStateProgress = new ShowStateProgress("附加创意删除中...", () => ExtraideaDelete(uuids));
            iShowStateProgress.ShowDialog();
            AfterRowsChanged();
        }

        /// <summary>
        /// 未上传过的附加创意删除，修改或删除过的还原为备份值
        /// </summary>
        private void ExtraideaRestore(string[] uuids)
        {
            List<MExtraidea> extraideas = BExtraidea.GetExtraideaByIDs(aDbkey, uuids.ToList());
            List<string> removeUuids = new List<string>();
            List<MExtraidea> updateList = new List<MExtraidea>();
            foreach (MExtraidea extraidea in extraideas)
            {
                if (extraidea.ExtraideaId <= 0)
                {
                    removeUuids.Add(extraidea.Extraideauuid);
                    continue;
                }
                if (extraidea.Tag == OnlineType.Default)
                {
                    continue;
                }
                extraidea.Pause = extraidea.PauseBackup;
                extraidea.PauseTag = ColumnState.Normal;
                foreach (MExtraideaSubchain subchain in extraidea.SubchainList ?? new List<MExtraideaSubchain>())
                {
                    subchain.Name = subchain.NameBackup;
                    subchain.NameTag = ColumnState.Normal;
                    subchain.Url = subchain.UrlBackup;
                    subchain.UrlTag = ColumnState.Normal;
                }
                foreach (MExtraideaPic pic in extraidea.PicList ?? new List<MExtraideaPic>())
                {
                    pic.Pic = pic.PicBackup;
                    pic.PicTag = ColumnState.Normal;
                    pic.PicUrl = pic.PicUrlBackup;
                    pic.PicUrlTag = ColumnState.Normal;
                }
                extraidea.Tag = OnlineType.Default;
                extraidea.UpdateTime = DateTime.Now;
                extraidea.LocalState = ExtraideaValue.Validate(extraidea, BAccount.CurrentAccount.domains);
                updateList.Add(extraidea);
            }
            isDeleteLoading = removeUuids.Count > 0;
            BExtraidea.DeleteById(aDbkey, removeUuids.ToArray());
            BExtraidea.Update(aDbkey, updateList);
            List<string> groupuuids = extraideas.Select(x => x.Groupuuid).Distinct().ToList();
            BExtraidea.DataValidation(aDbkey, groupuuids.ToArray(), extraideas.Select(x => (DeviceType)x.DeviceType).Distinct().ToArray());
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, groupuuids);
            lock (BExtraidea.bindingDataKey)
            {
                foreach (string uuid in uuids)
                {
                    BExtraidea.bindingDataKey.Remove(uuid);
                }
            }
        }

        private void RestoreSelected()
        {
            if (selectedUuids.Count == 0)
            {
                return;
            }
            MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyMain_IsResotreAPGKI_Content, "附加创意"), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string[] uuids = selectedUuids.ToArray();
            iShowStateProgress = new ShowStateProgress("附加创意还原中...", () => ExtraideaRestore(uuids));
            iShowStateProgress.ShowDialog();
            AfterRowsChanged();
        }

        /// <summary>
        /// 删除或还原后：有行被直接删掉时重新加载，否则重画
        /// </summary>
        private void AfterRowsChanged()
        {
            if (isDeleteLoading)
            {
                Loading();
                return;
            }
            myDGV_extraIdea.Refresh();
            SetExtraideaControlInfo();
            UpdateButtonState();
            UpdateTabErrorInfo();
        }

        public void button_delete_Click(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        private void TSMI_Del_Click(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        public void button_restore_Click(object sender, EventArgs e)
        {
            RestoreSelected();
        }

        private void TSMI_Recover_Click(object sender, EventArgs e)
        {
            RestoreSelected();
        }
        #endregion

        #region 剪切 复制 粘贴 全选
        private void ExtraideaClip(OperateType operateType)
        {
            if (selectedUuids.Count == 0)
            {
                return;
            }
            if (MyApplication.EditModel == null)
            {
                MyApplication.EditModel = new MyEdit();
            }
            MyApplication.EditModel.OperateType = operateType;
            MyApplication.EditModel.EditType = TabItem.extraIdea;
            MyApplication.EditModel.myStateMessage = "附加创意粘贴中...";
            MyApplication.EditModel.SetDataValue(BExtraidea.GetExtraideaByIDs(aDbkey, selectedUuids));
            UpdateButtonState();
        }

        private void TSMI_Cut_Click(object sender, EventArgs e)
        {
            ExtraideaClip(OperateType.Cut);
        }

        private void TSMI_Copy_Click(object sender, EventArgs e)
        {
            ExtraideaClip(OperateType.Copy);
        }

        private void TSMI_Paste_Click(object sender, EventArgs e)
        {
            if (MyApplication.EditModel != null && !MyApplication.EditModel.IsEmpty)
            {
                MyApplication.EditModel.Paste(this.ParentForm);
            }
        }

        private void TSMI_All_Click(object sender, EventArgs e)
        {
            MultiSelected = true;
            myDGV_extraIdea.SelectAll();
        }
        #endregion

        #region 表格
        private void myDGV_extraIdea_SelectionChanged(object sender, EventArgs e)
        {
            selectedUuids = GetSelectedUuids();
            lbCount.Text = string.Format("{0}/{1}", selectedUuids.Count, BExtraidea.extraIdeaIndexList.Count);
            if (MultiSelected)
            {
                iShowStateProgress = new ShowStateProgress("数据选取/计算各异中...", () =>
                {
                    SetExtraideaControlInfo();
                    UpdateButtonState();
                });
                iShowStateProgress.ShowDialog();
            }
            else
            {
                SetExtraideaControlInfo();
                UpdateButtonState();
            }
            MultiSelected = false;
        }

        private void myDGV_extraIdea_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null || e.RowIndex < 0)
            {
                return;
            }
            string text = e.Value.ToString();
            switch (myDGV_extraIdea.Columns[e.ColumnIndex].Name)
            {
                case "C_Img":
                    switch ((OnlineType)MyConvert.ToInt(text))
                    {
                        case OnlineType.Add:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_add;
                            break;
                        case OnlineType.Update:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_update;
                            break;
                        case OnlineType.Delete:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_delete;
                            break;
                        default:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                            break;
                    }
                    e.FormattingApplied = true;
                    break;
                case "C_LocalState":
                    e.Value = MyConvert.ToInt(text) == (int)ErrorCode.Default ? Melrorix.Windows.Properties.Resources.gridview_none : Melrorix.Windows.Properties.Resources.gridview_error;
                    e.FormattingApplied = true;
                    break;
                case "C_Pic":
                    e.Value = MyPicUtils.GetImage(BAccount.GetLocalPath(text));
                    break;
                case "C_Pause":
                    e.Value = ExtraideaValue.PauseStr(MyConvert.ToBool(text));
                    break;
                case "C_SubchainStatus":
                case "C_PicStatus":
                    e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(e.Value);
                    break;
                case "C_ExtraShadowIdeaSubchain":
                case "C_ExtraShadowIdeaPic":
                    e.Value = string.IsNullOrEmpty(text) ? string.Empty : ExtraideaValue.ShadowStatusStr(MyConvert.ToInt(text));
                    break;
                case "C_DeviceType":
                    e.Value = ExtraideaValue.DeviceTypeStr(MyConvert.ToInt(text));
                    break;
                case "C_Validity":
                    e.Value = ExtraideaValue.ExtraideaValidityStr(MyConvert.ToInt(text));
                    break;
            }
        }

        private void myDGV_extraIdea_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || e.Button != MouseButtons.Left)
            {
                return;
            }
            DataGridViewCell cell = myDGV_extraIdea[e.ColumnIndex, e.RowIndex];
            MyDataGridViewTextAndImageCell textCell = cell as MyDataGridViewTextAndImageCell;
            MyDataGridViewImageDropDownCell dropCell = cell as MyDataGridViewImageDropDownCell;
            Image image = textCell != null ? textCell.Image : (dropCell != null ? dropCell.Image : null);
            if (image == null)
            {
                return;
            }
            Point location = textCell != null ? textCell.ImageLocation : dropCell.ImageLocation;
            // Only a click on the edit icon starts editing.
            if (new Rectangle(location, image.Size).Contains(myDGV_extraIdea.PointToClient(Control.MousePosition)))
            {
                myDGV_extraIdea.CurrentCell = cell;
                myDGV_extraIdea.BeginEdit(true);
            }
        }

        private void myDGV_extraIdea_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= BExtraidea.extraIdeaIndexList.Count)
            {
                return;
            }
            MExtraidea extraidea = BExtraidea.GetExtraideaByID(aDbkey, BExtraidea.extraIdeaIndexList[e.RowIndex]);
            if (extraidea != null)
            {
                MyApplication.C_Account.ExpandPlan(BAccount.CurrentAccount.Accountuuid, extraidea.Planuuid, extraidea.Groupuuid);
            }
        }

        private void myDGV_extraIdea_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (myDGV_extraIdea.IsCurrentCellInEditMode && myDGV_extraIdea.CurrentCell != null
                && (e.ColumnIndex != myDGV_extraIdea.CurrentCell.ColumnIndex || e.RowIndex != myDGV_extraIdea.CurrentCell.RowIndex))
            {
                recoverDispalyAfterEdit();
            }
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && !myDGV_extraIdea.Rows[e.RowIndex].Selected)
            {
                myDGV_extraIdea.ClearSelection();
                myDGV_extraIdea.Rows[e.RowIndex].Selected = true;
            }
            if (e.Button == MouseButtons.Left && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                MultiSelected = true;
            }
        }

        /// <summary>
        /// 鼠标移到图片列时显示图片
        /// </summary>
        private void myDGV_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || myDGV_extraIdea.Columns[e.ColumnIndex].Name != "C_Pic")
            {
                return;
            }
            string path = BAccount.GetLocalPath(MyTools.MyToString(myDGV_extraIdea[e.ColumnIndex, e.RowIndex].Value));
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return;
            }
            HoverZoom.LoadImage(path);
            Rectangle rect = myDGV_extraIdea.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            HoverZoom.Location = myDGV_extraIdea.PointToScreen(new Point(rect.Right, rect.Bottom));
            HoverZoom.Show(this);
        }

        private void myDGV_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            HoverZoom.Hide();
            HoverZoom.ClearImage();
        }

        private void myDGV_extraIdea_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string property = myDGV_extraIdea.Columns[e.ColumnIndex].DataPropertyName;
            if (string.IsNullOrEmpty(property))
            {
                return;
            }
            // A new column sorts ascending; the same column again flips the order.
            tempOrder = lastOrderColumnName != property ? Order.asc : (tempOrder == Order.asc ? Order.desc : Order.asc);
            lastOrderColumnName = property;
            sqlSorts = new List<SqlSort> { new SqlSort { ColumnName = property, Order = tempOrder } };
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        private void myDGV_extraIdea_FilterClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            MyDataGridViewAutoFilterColumnHeaderCell headerCell = myDGV_extraIdea.Columns[e.ColumnIndex].HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
            curHeaderCell = headerCell;
            if (headerCell == null)
            {
                return;
            }
            string title = myDGV_extraIdea.Columns[e.ColumnIndex].HeaderText + ":";
            FilterMultiSelectType filter = new FilterMultiSelectType();
            filter.ColName = myDGV_extraIdea.Columns[e.ColumnIndex].Name;
            filter.DBField = myDGV_extraIdea.Columns[e.ColumnIndex].DataPropertyName;
            FilterPopupForm popup = null;
            switch (filter.ColName)
            {
                case "C_PlanName":
                case "C_GroupName":
                case "C_Subchain1Name":
                case "C_Subchain2Name":
                case "C_Subchain3Name":
                case "C_Subchain4Name":
                case "C_Subchain5Name":
                    popup = new FilterNameTextPopupForm(EMAdvanceSearchType.Extraidea, title, filter);
                    break;
                case "C_Pause":
                    Dictionary<string, string> pauseMaps = new Dictionary<string, string>();
                    pauseMaps.Add(ExtraideaValue.PauseStr(false), "0");
                    pauseMaps.Add(ExtraideaValue.PauseStr(true), "1");
                    filter.FieldMappings = pauseMaps;
                    popup = new FilterSingleSelectPopupForm(EMAdvanceSearchType.Extraidea, title, filter);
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
            BExtraidea.AddFilters(fe.ExcuteFilter);
            SetSearchTabListFilters(BExtraidea.CurrentFilters);
            UpdateSearchAndFilterTabs();
            if (curHeaderCell != null)
            {
                curHeaderCell.Filtered = fe.ExcuteFilter.Keys.Any(k => BExtraidea.CurrentFilters.ContainsKey(k));
            }
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        private void myDGV_extraIdea_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelected();
            }
            else if (e.Control && e.KeyCode == Keys.X)
            {
                ExtraideaClip(OperateType.Cut);
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                ExtraideaClip(OperateType.Copy);
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                TSMI_Paste_Click(sender, e);
            }
            else if (e.Control && e.KeyCode == Keys.A)
            {
                MultiSelected = true;
            }
        }
        #endregion
    }
}
