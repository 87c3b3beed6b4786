using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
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
    /// 推广计划tab页：设计器所连的控件、事件处理和列表的状态。
    /// </summary>
    public partial class MyPlan
    {
        #region 设计器控件
        public System.Windows.Forms.Panel groupBox_top;
        public System.Windows.Forms.Label lbCount;
        public Melrorix.MyControl.MyButton button_restore;
        public Melrorix.MyControl.MyButton button_delete;
        private Melrorix.MyControl.MyButton button_add;
        private Melrorix.MyControl.MyButton myButton1;
        private System.Windows.Forms.ContextMenuStrip contextMenuPlan;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Add;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Del;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Recover;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Cut;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Copy;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Paste;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_All;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_ExportALL;
        private System.Windows.Forms.Panel panel1;
        public Melrorix.MyControl.MyDataGirdView myDGV_plans;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_PID;
        private System.Windows.Forms.DataGridViewImageColumn C_Img;
        private System.Windows.Forms.DataGridViewImageColumn C_LocalState;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_CpcPlanName;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_Status;
        private Melrorix.MyControl.MyDataGridViewImageDropDownColumn C_Pause;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Budget;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_ScheduleStates;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_RegionsStates;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_MobilePriceRate;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_NegativeWordsStates;
        private Melrorix.MyControl.MyDataGridViewImageDropDownColumn C_joinUnion;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_BudgetOfflineTimeStates;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RCost;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RCpc;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RClick;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RImpression;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RCtr;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RAvgRank;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RKeyCount;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RTs;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_IsAccountRegions;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_ExactNegativeWords;
        private System.Windows.Forms.Panel panel2;
        private Melrorix.MyControl.MyControl.BottomCollapsed bottomCollapsed1;
        private System.Windows.Forms.Label lbl_PlanName;
        private System.Windows.Forms.Label lbl_PlanStatus;
        private System.Windows.Forms.Label label_status;
        private System.Windows.Forms.Label lbl_PerBudget;
        private System.Windows.Forms.Label lbl_PlanPeriod;
        private System.Windows.Forms.Label lbl_NegativeKeyword;
        private System.Windows.Forms.Label lbl_Area;
        private System.Windows.Forms.Label lbl_Pause;
        private System.Windows.Forms.Label label_Budget_over;
        private System.Windows.Forms.Label label_jiange;
        private System.Windows.Forms.Panel panel_info;
        private System.Windows.Forms.Panel panel_edit;
        public Melrorix.MyControl.MyButton btPreSuf;
        public Melrorix.MyControl.MyButton btReplace;
        private System.Windows.Forms.Label label1_MobilePriceRate;
        private Melrorix.MyControl.MyTextBox textBox_MobilePriceRate;
        private System.Windows.Forms.CheckBox checkBox_IsLimitBudget;
        private Melrorix.MyControl.MyTextBox textBox_budget;
        private Melrorix.MyControl.MyTextBox textBox_cpcPlanName;
        private Melrorix.MyControl.MyComboBox comboBox_pause;
        private System.Windows.Forms.Label label_ContentJoin;
        private Melrorix.MyControl.MyButton btn_JoinUnion;
        private Melrorix.MyControl.MyButton button_negativeWords;
        private Melrorix.MyControl.MyButton button_regions;
        private Melrorix.MyControl.MyButton button_schedule;
        public System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolTip toolTip_Message;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private Melrorix.Windows.MyControl.MyErrorMessagecs myErrorMessagecs_content;
        private TabSearchListControl tabSearchListControl1;
        #endregion

        #region 状态
        private const string iDifferent = "<各异>";
        private static MAddFix planAddFix = new MAddFix(AdvancedEditMaterialType.Plan);
        private static MTextReplace planTextReplace = new MTextReplace(AdvancedEditMaterialType.Plan);
        private static object tableLoadingLock = "MyPlan.tableLoadingLock";
        private static object reloadLock = "MyPlan.reloadLock";

        private DBKey aDbKey;
        private PlanPresenter _planPresenter;
        private List<string> selectedUuids = new List<string>();
        private bool MultiSelected;
        private string expFilePath = string.Empty;
        private ShowValueProgress show;
        private bool exportSuccess;
        private ShowStateProgress iShowStateProgress;
        private System.Threading.Timer runWorkerAsyncTimer;
        private List<SqlSort> sqlSorts;
        private string lastOrderColumnName = string.Empty;
        private Order tempOrder;
        private string _tempTxt = string.Empty;
        private MyMessageDialog m_Warning;
        private bool iEventCombox = true;
        private bool isDeleteLoading;
        private MyDataGridViewAutoFilterColumnHeaderCell curHeaderCell;
        private Dictionary<string, string> columnNameTextDic = new Dictionary<string, string>();
        #endregion

        #region IPlanListView IPlanUpdateView IPlanDeleteView
        public DataTable PlanListTable { get; set; }

        public List<MPlan> PlanModels { get; set; }

        public List<string> Planuuids { get; set; }

        public List<MPlan> PlansToUpdate { get; set; }

        public List<MPlan> PlansToDelete { get; set; }

        public void AttachPresenter(PlanPresenter planPresenter)
        {
            _planPresenter = planPresenter;
        }
        #endregion

        public MyPlan()
        {
            InitializeComponent();
            Planuuids = new List<string>();
            PlansToUpdate = new List<MPlan>();
            PlansToDelete = new List<MPlan>();
            // The timer never fires by itself; Change(0, Infinite) runs one load on a pool thread.
            runWorkerAsyncTimer = new System.Threading.Timer(RunWorkerAsync, null, Timeout.Infinite, Timeout.Infinite);
        }

        #region 加载
        private void MyPlan_Load(object sender, EventArgs e)
        {
            myDGV_plans.SetFilter(true);
            comboBox_pause.Items.Add(new MyItem { Value = false, Text = PlanValue.PauseStr(false) });
            comboBox_pause.Items.Add(new MyItem { Value = true, Text = PlanValue.PauseStr(true) });
            MyClass.Common.InitContextMenuStrip(myDGV_plans, contextMenuStrip1);
            myErrorMessagecs_content.ParentControl = panel_info;
            myErrorMessagecs_content.ParentControlHeight = 100;
            m_Warning = new MyMessageDialog(AppErrors.System_Title_Warning, DialogType.WARNING);
            foreach (DataGridViewColumn column in myDGV_plans.Columns)
            {
                if (!string.IsNullOrEmpty(column.Name) && !string.IsNullOrEmpty(column.HeaderText) && !columnNameTextDic.ContainsKey(column.Name))
                {
                    columnNameTextDic.Add(column.Name, column.HeaderText);
                }
            }
            tabSearchListControl1.CloseLabel += tabSearchListControl1_CloseLabel;
        }

        /// <summary>
        /// 按当前账户和搜索条件重新加载推广计划列表
        /// </summary>
        public void Loading()
        {
            if (BUser.CurrentUser == null)
            {
                myDGV_plans.Rows.Clear();
                return;
            }
            aDbKey = BAccount.GetDBKey();
            AttachPresenter(new PlanPresenter((Melrorix.Present.ViewInterface.IPlanListView)this, aDbKey));
            SetSearchTabListFilters(BPlan.CurrentFilters);
            tabSearchListControl1.SearchCondition = MyApplication.C_MainForm.SearchCondition;
            tabSearchListControl1.SearchText = MyApplication.C_MainForm.SearchText;
            UpdateSearchAndFilterTabs();
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        private void RunWorkerAsync(object o)
        {
            while (!myDGV_plans.IsHandleCreated)
            {
                Thread.Sleep(100);
            }
            if (sqlSorts == null)
            {
                sqlSorts = new List<SqlSort> { new SqlSort { ColumnName = "rowid", Order = Order.desc } };
            }
            ShowValueProgress.Reload(myDGV_plans, reloadLock, "加载推广计划", () =>
            {
                lock (tableLoadingLock)
                {
                    System.Data.SQLite.SQLiteParameter[] parameters;
                    _planPresenter.BindingDataIndex(MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.Plan, aDbKey, out parameters), sqlSorts, parameters);
                    SetDisplayDataCount();
                }
            });
        }

        /// <summary>
        /// 按索引列表设置表格行数（虚拟模式）
        /// </summary>
        public void SetDisplayDataCount()
        {
            myDGV_plans.Rows.Clear();
            myDGV_plans.RowCount = BPlan.planIndexList.Count;
            lbCount.Text = string.Format("{0}/{1}", myDGV_plans.Rows.GetRowCount(DataGridViewElementStates.Selected), BPlan.planIndexList.Count);
            panel_edit.Enabled = BPlan.planIndexList.Count > 0;
            SetPlanControlInfo();
        }

        public void RefreshAdvancedFilter()
        {
            Loading();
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
                BPlan.CurrentFilters.Clear();
                ClearUi();
            }
            else if (columnNameTextDic.ContainsValue(e.LabelName))
            {
                BPlan.CurrentFilters.Remove(columnNameTextDic.First(d => d.Value.Equals(e.LabelName)).Key);
                SetSearchTabListFilters(BPlan.CurrentFilters);
                UpdateSearchAndFilterTabs();
            }
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        private void SetSearchTabListFilters(Dictionary<string, BaseFilter> filters)
        {
            SetSearchTabListFilters(tabSearchListControl1, columnNameTextDic, filters);
        }

        /// <summary>
        /// 筛选标签最多显示6个，多出的提示后去掉（计划、关键词、附加创意页共用）
        /// </summary>
        internal static void SetSearchTabListFilters(TabSearchListControl tabSearchListControl1, Dictionary<string, string> columnNameTextDic, Dictionary<string, BaseFilter> filters)
        {
            if (filters.Count <= 0)
            {
                tabSearchListControl1.ClearFilters();
                return;
            }
            List<string> removeKeys = new List<string>();
            Dictionary<string, string> showNameTextDic = new Dictionary<string, string>();
            int i = 0;
            foreach (var filter in filters)
            {
                if (i >= 6)
                {
                    removeKeys.Add(filter.Key);
                    new FilterMoreTip().ShowDialog();
                }
                else if (!showNameTextDic.ContainsKey(columnNameTextDic[filter.Key]))
                {
                    showNameTextDic.Add(columnNameTextDic[filter.Key], filter.Value.FilterShowText);
                }
                i++;
            }
            foreach (string key in removeKeys)
            {
                filters.Remove(key);
            }
            tabSearchListControl1.UpdateFilters(showNameTextDic);
        }

        public bool ReportVisible
        {
            set
            {
                foreach (DataGridViewColumn column in myDGV_plans.Columns)
                {
                    if (MyClass.Common.ReportColumns.Contains(column.Name))
                    {
                        if (value && !column.Visible)
                        {
                            column.Visible = true;
                            MyClass.Common.AddContextReportItem(column, contextMenuStrip1, myDGV_plans);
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
        /// 列表中已上传的推广计划的ID（报告下载用）
        /// </summary>
        public List<long> GetAllPlanID()
        {
            if (aDbKey == null || BPlan.planIndexList.Count == 0)
            {
                return new List<long>();
            }
            return BPlan.GetListByIndex(aDbKey, BPlan.planIndexList.ToArray()).Select(p => p.CpcPlanId).Where(id => id > 0).ToList();
        }
        #endregion

        #region 选中与编辑区
        private List<string> GetSelectedUuids()
        {
            List<string> uuids = new List<string>();
            if (myDGV_plans.Rows.GetRowCount(DataGridViewElementStates.Selected) >= BPlan.planIndexList.Count)
            {
                return BPlan.planIndexList.ToList();
            }
            for (int i = -1; i < BPlan.planIndexList.Count; i++)
            {
                int row = myDGV_plans.Rows.GetNextRow(i, DataGridViewElementStates.Selected);
                if (row == -1)
                {
                    break;
                }
                uuids.Add(BPlan.planIndexList[row]);
                i = row - 1;
            }
            return uuids;
        }

        private List<MPlan> GetSelectedPlans()
        {
            return selectedUuids.Count == 0 ? new List<MPlan>() : BPlan.GetPlanByUuids(aDbKey, selectedUuids);
        }

        /// <summary>
        /// 编辑区显示选中计划的值，值不同的显示"&lt;各异&gt;"
        /// </summary>
        private void SetPlanControlInfo()
        {
            List<MPlan> plans = GetSelectedPlans();
            if (plans.Count == 0)
            {
                MyControlDelegate.Control_Text(textBox_cpcPlanName, string.Empty);
                MyControlDelegate.Control_Text(textBox_budget, string.Empty);
                MyControlDelegate.Control_Text(textBox_MobilePriceRate, string.Empty);
                MyControlDelegate.Control_Text(label_status, string.Empty);
                MyControlDelegate.Control_Text(comboBox_pause, string.Empty);
                return;
            }
            MPlan plan = plans[0];
            Func<Func<MPlan, string>, string> same = get => plans.All(p => get(p) == get(plan)) ? get(plan) : iDifferent;
            MyControlDelegate.Control_Text(textBox_cpcPlanName, plans.Count > 1 ? iDifferent : plan.CpcPlanName);
            string budget = same(p => PlanValue.BudgetValue(Convert.ToInt64(p.Budget)));
            MyControlDelegate.CheckBox_Checked(checkBox_IsLimitBudget, budget == AppSetting.DonotLimitAmount);
            MyControlDelegate.Control_Enabled(textBox_budget, budget != AppSetting.DonotLimitAmount);
            MyControlDelegate.Control_Text(textBox_budget, budget);
            MyControlDelegate.Control_Text(textBox_MobilePriceRate, same(p => p.MobilePriceRate.ToString("0.00")));
            MyControlDelegate.Control_Text(label_status, same(p => PlanValue.StatusStr(p.Status, p.Tag)));
            MyControlDelegate.Control_Text(comboBox_pause, same(p => PlanValue.PauseStr(p.Pause)));
            MyControlDelegate.Control_Text(btn_JoinUnion, same(p => PlanValue.JoinUnionStr(p.JoinUnion)));
            MyControlDelegate.Control_Text(button_schedule, same(p => PlanValue.ScheduleStates(p.Schedule == null ? new MPlan.MSchedule[0] : p.Schedule.ToArray())));
            MyControlDelegate.Control_Text(button_regions, same(p => PlanValue.RegionsState(Convert.ToBoolean(p.IsAccountRegions), p.Regions)));
            MyControlDelegate.Control_Text(button_negativeWords, same(p => PlanValue.NegativeWordsStates(p.NegativeWords, p.ExactNegativeWords)));
        }

        /// <summary>
        /// 按选中计划的状态设置删除、还原等菜单和按钮
        /// </summary>
        public void UpdateButtonState()
        {
            bool aDel = false;
            bool aRecover = false;
            myErrorMessagecs_content.ListMessageClear();
            foreach (MPlan plan in GetSelectedPlans())
            {
                if (plan.LocalState != ErrorCode.Default)
                {
                    myErrorMessagecs_content.ErrorMessageAdd(plan.LocalState);
                }
                switch (plan.Tag)
                {
                    case OnlineType.Default:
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
            foreach (DataGridViewColumn column in myDGV_plans.Columns)
            {
                MyDataGridViewAutoFilterColumnHeaderCell cell = column.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                if (cell != null)
                {
                    cell.Filtered = BPlan.CurrentFilters.ContainsKey(column.Name);
                }
            }
            bool hasSelection = selectedUuids.Count > 0;
            MyControlDelegate.MyDelegateEvent(this, () =>
            {
                button_delete.Enabled = aDel;
                TSMI_Del.Visible = aDel;
                button_restore.Enabled = aRecover;
                TSMI_Recover.Visible = aRecover;
                TSMI_Cut.Visible = hasSelection;
                TSMI_Copy.Visible = hasSelection;
                TSMI_Paste.Visible = MyApplication.EditModel != null && !MyApplication.EditModel.IsEmpty;
                TSMI_All.Visible = myDGV_plans.Rows.GetRowCount(DataGridViewElementStates.Selected) < BPlan.planIndexList.Count;
                TSMI_ExportALL.Visible = hasSelection;
                myErrorMessagecs_content.RefreshErrorMessage();
            });
        }

        /// <summary>
        /// 推广计划页签上的出错标记
        /// </summary>
        public void UpdateTabErrorInfo()
        {
            if (BUser.CurrentUser != null)
            {
                aDbKey = BAccount.GetDBKey();
            }
            if (aDbKey == null || MyApplication.C_TabBar == null)
            {
                return;
            }
            MyApplication.C_TabBar.BeginInvoke(new MyDelegate(() =>
            {
                MyApplication.C_TabBar.UpdateTabError(TabItem.plan, BPlan.isHaveOtherLocalState(aDbKey, ErrorCode.Default));
            }));
        }

        /// <summary>
        /// 修改后的计划从缓存中去掉，重读并刷新界面
        /// </summary>
        private void RefreshAfterEdit(IEnumerable<string> planuuids)
        {
            lock (BPlan.bindingDataKey)
            {
                foreach (string uuid in planuuids)
                {
                    BPlan.bindingDataKey.Remove(uuid);
                }
            }
            MyApplication.C_Account.NodesPlanUpdate(aDbKey, BAccount.CurrentAccount.Accountuuid, planuuids.ToList());
            myDGV_plans.Refresh();
            SetPlanControlInfo();
            UpdateButtonState();
            UpdateTabErrorInfo();
        }

        /// <summary>
        /// 用PlanPresenter把一项修改写到选中的计划
        /// </summary>
        private void UpdatePlans(PlanUpdateValue value)
        {
            List<MPlan> plans = GetSelectedPlans();
            if (plans.Count == 0)
            {
                return;
            }
            value.SelectedPlans = plans;
            PlansToUpdate = plans.ToList();
            AttachPresenter(new PlanPresenter((Melrorix.Present.ViewInterface.IPlanUpdateView)this, aDbKey));
            // Each updated plan's node in the account tree is refreshed as the presenter reports it.
            _planPresenter.OnUpdateProgressChanged += (sender, e) => MyApplication.C_Account.NodesPlanUpdate(aDbKey, e.AccountUuid, new List<string> { e.PlanUuid });
            _planPresenter.UpdateByField(value);
            RefreshAfterEdit(plans.Select(p => p.Planuuid).ToList());
        }

        private void recoverDispalyAfterEdit()
        {
            if (myDGV_plans.IsCurrentCellDirty)
            {
                myDGV_plans.NotifyCurrentCellDirty(false);
            }
            if (myDGV_plans.IsCurrentCellInEditMode)
            {
                myDGV_plans.EndEdit();
            }
        }
        #endregion

        #region 添加 删除 还原
        /// <summary>
        /// 打开"新建推广计划"；成功时新计划成为当前计划
        /// </summary>
        public bool PlanAdd(bool continueVisible)
        {
            if (BUser.CurrentUser == null)
            {
                return false;
            }
            MyPlanAdd planAdd = new MyPlanAdd(continueVisible);
            if (planAdd.ShowDialog(this.ParentForm) != DialogResult.OK)
            {
                return false;
            }
            UpdateButtonState();
            UpdateTabErrorInfo();
            return true;
        }

        /// <summary>
        /// 未上传过（没有计划ID）的计划连同其下物料直接删除，其余标记为删除
        /// </summary>
        private void PlanDelete()
        {
            List<MPlan> plans = GetSelectedPlans();
            PlansToDelete = plans;
            List<string> removeUuids = new List<string>();
            List<MPlan> markPlans = new List<MPlan>();
            foreach (MPlan plan in plans)
            {
                if (plan.CpcPlanId <= 0)
                {
                    removeUuids.Add(plan.Planuuid);
                }
                else if (plan.Tag != OnlineType.Delete)
                {
                    markPlans.Add(plan);
                }
            }
            isDeleteLoading = removeUuids.Count > 0;
            if (removeUuids.Count > 0)
            {
                string[] uuids = removeUuids.ToArray();
                BKeyWord.DeleteByCpcPlanuuid(aDbKey, uuids, null);
                BIdea.DeleteByCpcPlanuuid(aDbKey, uuids, null);
                BExtraidea.DeleteByCpcPlanuuid(aDbKey, uuids, null);
                BGroup.DeleteByCpcPlanuuid(aDbKey, uuids, null);
                BPlan.DeleteByPlanuuids(aDbKey, uuids);
                MyApplication.C_Account.NodesPlanRemove(BAccount.CurrentAccount.Accountuuid, removeUuids);
            }
            if (markPlans.Count > 0)
            {
                BPlan.UpdateStateByIDs(aDbKey, markPlans, OnlineType.Delete);
            }
            MyControlDelegate.MyDelegateEvent(this, () => RefreshAfterEdit(markPlans.Select(p => p.Planuuid).ToList()));
        }

        private void DeleteSelected()
        {
            selectedUuids = GetSelectedUuids();
            if (selectedUuids.Count == 0)
            {
                return;
            }
            MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            iShowStateProgress = new ShowStateProgress("推广计划删除中...", PlanDelete);
            iShowStateProgress.ShowDialog();
            if (isDeleteLoading)
            {
                Loading();
            }
        }

        /// <summary>
        /// 未上传过的计划删除，修改或删除过的计划还原为备份值
        /// </summary>
        private void PlanRestore()
        {
            List<MPlan> plans = GetSelectedPlans();
            List<string> addUuids = plans.Where(p => p.CpcPlanId <= 0).Select(p => p.Planuuid).ToList();
            string[] onlineUuids = plans.Where(p => p.CpcPlanId > 0).Select(p => p.Planuuid).ToArray();
            List<MPlan> restorePlans = onlineUuids.Length == 0 ? new List<MPlan>() : BPlan.GetListRestoreByIndex(aDbKey, onlineUuids);
            isDeleteLoading = addUuids.Count > 0;
            if (addUuids.Count > 0)
            {
                string[] uuids = addUuids.ToArray();
                BKeyWord.DeleteByCpcPlanuuid(aDbKey, uuids, null);
                BIdea.DeleteByCpcPlanuuid(aDbKey, uuids, null);
                BExtraidea.DeleteByCpcPlanuuid(aDbKey, uuids, null);
                BGroup.DeleteByCpcPlanuuid(aDbKey, uuids, null);
                BPlan.DeleteByPlanuuids(aDbKey, uuids);
                MyApplication.C_Account.NodesPlanRemove(BAccount.CurrentAccount.Accountuuid, addUuids);
            }
            if (restorePlans.Count > 0)
            {
                BPlan.Restore(aDbKey, restorePlans, null);
                string[] repeatTags = restorePlans.Select(p => p.RepeatTag.ToString()).ToArray();
                BPlan.DataValidation(aDbKey, BPlan.GetPlanUuidsByRepeatTags(aDbKey, repeatTags).ToArray(), repeatTags, repeatTags, EValidationcolumn.RepeatTag);
            }
            MyControlDelegate.MyDelegateEvent(this, () => RefreshAfterEdit(restorePlans.Select(p => p.Planuuid).ToList()));
        }

        private void RestoreSelected()
        {
            selectedUuids = GetSelectedUuids();
            if (selectedUuids.Count == 0)
            {
                return;
            }
            MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyMain_IsResotreAPGKI_Content, "推广计划"), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            iShowStateProgress = new ShowStateProgress("推广计划还原中...", PlanRestore);
            iShowStateProgress.ShowDialog();
            if (isDeleteLoading)
            {
                Loading();
            }
        }

        public void button_add_Click(object sender, EventArgs e)
        {
            PlanAdd(false);
        }

        private void TSMI_Add_Click(object sender, EventArgs e)
        {
            PlanAdd(false);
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
        private void PlanClip(OperateType operateType)
        {
            selectedUuids = GetSelectedUuids();
            List<MPlan> plans = GetSelectedPlans();
            if (plans.Count == 0)
            {
                return;
            }
            if (MyApplication.EditModel == null)
            {
                MyApplication.EditModel = new MyEdit();
            }
            MyApplication.EditModel.OperateType = operateType;
            MyApplication.EditModel.EditType = TabItem.plan;
            MyApplication.EditModel.myStateMessage = "推广计划粘贴中...";
            MyApplication.EditModel.SetDataValue(plans);
            UpdateButtonState();
        }

        private void TSMI_Cut_Click(object sender, EventArgs e)
        {
            PlanClip(OperateType.Cut);
        }

        private void TSMI_Copy_Click(object sender, EventArgs e)
        {
            PlanClip(OperateType.Copy);
        }

        private void TSMI_Paste_Click(object sender, EventArgs e)
        {
            if (MyApplication.EditModel == null || MyApplication.EditModel.IsEmpty)
            {
                return;
            }
            MyApplication.EditModel.Paste(this.ParentForm);
        }

        private void TSMI_All_Click(object sender, EventArgs e)
        {
            MultiSelected = true;
            myDGV_plans.SelectAll();
        }
        #endregion

        #region 编辑区
        public void btPreSuf_Click(object sender, EventArgs e)
        {
            SeniorEditorPreSuffix();
        }

        public void btReplace_Click(object sender, EventArgs e)
        {
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }
            MyTextReplace textReplace = new MyTextReplace(selectedUuids, planTextReplace);
            textReplace.SqlSorts = sqlSorts;
            if (textReplace.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                if (textReplace.IsCopy)
                {
                    Loading();
                }
                else
                {
                    RefreshAfterEdit(selectedUuids.ToList());
                }
            }
        }

        private void textBox_Enter(object sender, EventArgs e)
        {
            _tempTxt = ((TextBox)sender).Text.Trim();
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                textBox_Leave(sender, e);
            }
        }

        private void textBox_MobilePriceRate_Keydown(object sender, KeyEventArgs e)
        {
            textBox_KeyDown(sender, e);
        }

        private void textBox_cpcPlanName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is handled in KeyDown; swallowing it here stops the beep.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }

        private void textBox_cpcPlanName_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            if (textBox.Text != iDifferent && PlanValue.ValidatePlanNameLengthError(textBox.Text.Trim()))
            {
                toolTip_Message.Show(ErrorCodeMessage.GetMessage(textBox.Text.Trim().Length == 0 ? ErrorCode.Plan_Name_IsNull : ErrorCode.Plan_Name_LengthError), textBox, 0, textBox.Height, 2000);
            }
        }

        /// <summary>
        /// 编辑区或表格内的文本框失焦时写入修改；值未变或为"&lt;各异&gt;"时不写
        /// </summary>
        private void textBox_Leave(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            string value = textBox.Text.Trim();
            string field = textBox.Tag as string ?? textBox.Name;
            if (value == _tempTxt || value == iDifferent || selectedUuids.Count == 0)
            {
                return;
            }
            _tempTxt = value;
            PlanUpdateValue update = new PlanUpdateValue { Value = value };
            switch (field)
            {
                case "textBox_cpcPlanName":
                case "CpcPlanName":
                    if (string.IsNullOrEmpty(value) || PlanValue.ValidatePlanNameLengthError(value))
                    {
                        m_Warning.Message = ErrorCodeMessage.GetMessage(string.IsNullOrEmpty(value) ? ErrorCode.Plan_Name_IsNull : ErrorCode.Plan_Name_LengthError);
                        m_Warning.ShowDialog(this);
                        return;
                    }
                    update.Type = PlanUpdateValue.EType.Name;
                    break;
                case "textBox_budget":
                case "Budget":
                    double budget;
                    if (value != AppSetting.DonotLimitAmount && (!double.TryParse(value, out budget) || budget < 0))
                    {
                        m_Warning.Message = ErrorCodeMessage.GetMessage(ErrorCode.Plan_BudgetError);
                        m_Warning.ShowDialog(this);
                        return;
                    }
                    update.Type = PlanUpdateValue.EType.Budget;
                    break;
                case "textBox_MobilePriceRate":
                case "MobilePriceRate":
                    double rate;
                    if (!string.IsNullOrEmpty(value) && !double.TryParse(value, out rate))
                    {
                        return;
                    }
                    update.Type = PlanUpdateValue.EType.MobilePriceRate;
                    break;
                default:
                    return;
            }
            UpdatePlans(update);
            recoverDispalyAfterEdit();
        }

        private void checkBox_IsLimitBudget_CheckedChanged(object sender, EventArgs e)
        {
            textBox_budget.Enabled = !checkBox_IsLimitBudget.Checked;
            if (checkBox_IsLimitBudget.Checked)
            {
                textBox_budget.Text = AppSetting.DonotLimitAmount;
                UpdatePlans(new PlanUpdateValue { Type = PlanUpdateValue.EType.Budget, Value = AppSetting.DonotLimitAmount });
            }
            else
            {
                textBox_budget.Text = string.Empty;
                textBox_budget.Focus();
            }
        }

        private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            MyItem item = ((ComboBox)sender).SelectedItem as MyItem;
            if (item == null || item.Text == iDifferent)
            {
                return;
            }
            UpdatePlans(new PlanUpdateValue { Type = PlanUpdateValue.EType.Pause, Value = item.Value });
            recoverDispalyAfterEdit();
        }

        private void btn_JoinUnion_Click(object sender, EventArgs e)
        {
            List<MPlan> plans = GetSelectedPlans();
            if (plans.Count == 0)
            {
                return;
            }
            // One click turns every selected plan to the opposite of the first one's setting.
            UpdatePlans(new PlanUpdateValue { Type = PlanUpdateValue.EType.JoinUnion, Value = !plans[0].JoinUnion });
        }

        private void button_schedule_Click(object sender, EventArgs e)
        {
            List<MPlan> plans = GetSelectedPlans();
            if (plans.Count == 0)
            {
                return;
            }
            ShowSetTime setTime = plans.Count == 1 && plans[0].Schedule != null ? new ShowSetTime(true, plans[0].Schedule) : new ShowSetTime(true);
            if (setTime.ShowDialog(this) == DialogResult.OK)
            {
                UpdatePlans(new PlanUpdateValue { Type = PlanUpdateValue.EType.Schedule, Schedules = setTime.ListPlanScheduleType });
            }
        }

        private void button_regions_Click(object sender, EventArgs e)
        {
            List<MPlan> plans = GetSelectedPlans();
            if (plans.Count == 0)
            {
                return;
            }
            ShowRegions regions = new ShowRegions(!Convert.ToBoolean(plans[0].IsAccountRegions));
            regions.Values = plans[0].Regions;
            if (regions.ShowDialog(this) == DialogResult.OK)
            {
                UpdatePlans(new PlanUpdateValue { Type = PlanUpdateValue.EType.Regions, Regions = regions.Values, IsAccountRegions = regions.IsAccountRegions });
            }
        }

        private void button_negativeWords_Click(object sender, EventArgs e)
        {
            List<MPlan> plans = GetSelectedPlans();
            if (plans.Count == 0)
            {
                return;
            }
            MyPlanNegativeWordsDlg negativeWords = new MyPlanNegativeWordsDlg();
            negativeWords.CurrentPlans.AddRange(plans);
            if (plans.Count == 1)
            {
                negativeWords.textBox_negativeWords.Lines = plans[0].NegativeWords;
                negativeWords.textBox_exactNegativeWords.Lines = plans[0].ExactNegativeWords;
            }
            if (negativeWords.ShowDialog(this) == DialogResult.OK)
            {
                UpdatePlans(new PlanUpdateValue { Type = PlanUpdateValue.EType.NegativeWords, NegativeWords = negativeWords.NegativeWords, ExactNegativeWords = negativeWords.ExactNegativeWords });
            }
        }

        private void button_zoom_Click(object sender, EventArgs e)
        {
            panel_info.Visible = !panel_info.Visible;
            bottomCollapsed1.State = panel_info.Visible ? Melrorix.MyControl.MyControl.CollaspedState.Down : Melrorix.MyControl.MyControl.CollaspedState.Up;
        }

        private void panel2_SizeChanged(object sender, EventArgs e)
        {
            bottomCollapsed1.Location = new Point((panel2.Width - bottomCollapsed1.Width) / 2, bottomCollapsed1.Location.Y);
        }

        private void myButton1_Click(object sender, EventArgs e)
        {
            contextMenuStrip1.Show(this, new Point(myButton1.Location.X + myButton1.Width - contextMenuStrip1.Width, myButton1.Location.Y + myButton1.Height));
        }

        private void contextMenuStrip1_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            MyClass.Common.SaveDataGridViewSettings(myDGV_plans, contextMenuStrip1);
            // Several columns can be toggled in one visit of the menu.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region 表格
        private void myDGV_plans_SelectionChanged(object sender, EventArgs e)
        {
            selectedUuids = GetSelectedUuids();
            lbCount.Text = string.Format("{0}/{1}", selectedUuids.Count, BPlan.planIndexList.Count);
            if (MultiSelected)
            {
                iShowStateProgress = new ShowStateProgress("数据选取/计算各异中...", () =>
                {
                    MyControlDelegate.MyDelegateEvent(this, SetPlanControlInfo);
                    UpdateButtonState();
                });
                iShowStateProgress.ShowDialog();
            }
            else
            {
                SetPlanControlInfo();
                UpdateButtonState();
            }
            MultiSelected = false;
        }

        private void myDGV_plans_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null || e.RowIndex < 0)
            {
                return;
            }
            string text = e.Value.ToString();
            switch (myDGV_plans.Columns[e.ColumnIndex].Name)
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
                case "C_Status":
                    string tag = MyTools.MyToString(myDGV_plans["C_Img", e.RowIndex].Value);
                    e.Value = PlanValue.StatusStr((StatusAll)MyConvert.ToInt(text), (OnlineType)MyConvert.ToInt(tag));
                    break;
                case "C_Pause":
                    e.Value = PlanValue.PauseStr(MyConvert.ToBool(text));
                    break;
                case "C_joinUnion":
                    e.Value = PlanValue.JoinUnionStr(MyConvert.ToBool(text));
                    break;
                case "C_ScheduleStates":
                    e.Value = PlanValue.ScheduleStates(MyJson.Deserialize<MPlan.MSchedule[]>(text));
                    break;
                case "C_RegionsStates":
                    e.Value = PlanValue.RegionsState(MyConvert.ToBool(myDGV_plans["C_IsAccountRegions", e.RowIndex].Value), MyJson.Deserialize<int[]>(text));
                    break;
                case "C_NegativeWordsStates":
                    e.Value = PlanValue.NegativeWordsStates(MyJson.Deserialize<string[]>(text), MyJson.Deserialize<string[]>(MyTools.MyToString(myDGV_plans["C_ExactNegativeWords", e.RowIndex].Value)));
                    break;
                case "C_Budget":
                    e.Value = PlanValue.BudgetValue(Convert.ToInt64(MyTools.MyToDouble(text)));
                    break;
                case "C_RCtr":
                    e.Value = (MyTools.MyToDouble(text) / 10000.0).ToString("0.00") + "%";
                    break;
                case "C_RCpc":
                    e.Value = (MyTools.MyToDouble(text) / 1000000.0).ToString("0.00");
                    break;
            }
        }

        private void myDGV_plans_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || myDGV_plans.Columns[e.ColumnIndex].Name != "C_LocalState" || e.RowIndex >= BPlan.planIndexList.Count)
            {
                return;
            }
            DataRow row;
            if (BPlan.bindingDataKey.TryGetValue(BPlan.planIndexList[e.RowIndex], out row) && row != null)
            {
                myDGV_plans[e.ColumnIndex, e.RowIndex].ToolTipText = ErrorCodeMessage.GetMessage((ErrorCode)MyConvert.ToInt(row["LocalState"]));
            }
        }

        private void myDGV_plans_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string property = myDGV_plans.Columns[e.ColumnIndex].DataPropertyName;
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

        private void myDGV_plans_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MyLog.Windows.Print.Error("myDGV_plans_DataError", e.Exception);
            e.ThrowException = false;
        }

        private void myDGV_plans_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            string property = dgv.Columns[dgv.CurrentCell.ColumnIndex].DataPropertyName;
            ComboBox comboBox = e.Control as ComboBox;
            if (comboBox != null)
            {
                if (iEventCombox)
                {
                    comboBox.Items.Clear();
                    object[] items = new object[comboBox_pause.Items.Count];
                    comboBox_pause.Items.CopyTo(items, 0);
                    comboBox.Items.AddRange(items);
                    comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBox.SelectionChangeCommitted += comboBox_SelectionChangeCommitted;
                    iEventCombox = false;
                }
                comboBox.Text = MyTools.MyToString(dgv.CurrentCell.FormattedValue);
                return;
            }
            TextBox textBox = e.Control as TextBox;
            if (textBox != null)
            {
                // The grid reuses one editing box; Tag names the column it edits now.
                textBox.Tag = property;
                textBox.Enter -= textBox_Enter;
                textBox.Leave -= textBox_Leave;
                textBox.KeyDown -= textBox_KeyDown;
                textBox.Enter += textBox_Enter;
                textBox.Leave += textBox_Leave;
                textBox.KeyDown += textBox_KeyDown;
                _tempTxt = MyTools.MyToString(dgv.CurrentCell.FormattedValue);
            }
        }

        private void myDGV_plans_FilterClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            MyDataGridViewAutoFilterColumnHeaderCell headerCell = myDGV_plans.Columns[e.ColumnIndex].HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
            curHeaderCell = headerCell;
            if (headerCell == null)
            {
                return;
            }
            string title = myDGV_plans.Columns[e.ColumnIndex].HeaderText + ":";
            FilterMultiSelectType filter = new FilterMultiSelectType();
            filter.ColName = myDGV_plans.Columns[e.ColumnIndex].Name;
            filter.DBField = myDGV_plans.Columns[e.ColumnIndex].DataPropertyName;
            FilterPopupForm popup = null;
            switch (filter.ColName)
            {
                case "C_CpcPlanName":
                    popup = new FilterNameTextPopupForm(EMAdvanceSearchType.Plan, title, filter);
                    break;
                case "C_Status":
                    Dictionary<string, string> statusMaps = new Dictionary<string, string>();
                    // A plan's status codes are 11-15, as the WPF plan list and the advanced filter give them.
                    foreach (int status in new[] { 11, 12, 13, 14, 15 })
                    {
                        statusMaps[RENNOTIA.Model.ModelService.GetValue.StatusValue(status)] = status.ToString();
                    }
                    statusMaps["本地新增"] = "0";
                    filter.FieldMappings = statusMaps;
                    popup = new FilterMultiSelectPopupForm(EMAdvanceSearchType.Plan, title, filter);
                    break;
                case "C_Pause":
                case "C_joinUnion":
                    Dictionary<string, string> boolMaps = new Dictionary<string, string>();
                    boolMaps.Add(filter.ColName == "C_Pause" ? PlanValue.PauseStr(false) : PlanValue.JoinUnionStr(false), "0");
                    boolMaps.Add(filter.ColName == "C_Pause" ? PlanValue.PauseStr(true) : PlanValue.JoinUnionStr(true), "1");
                    filter.FieldMappings = boolMaps;
                    popup = new FilterSingleSelectPopupForm(EMAdvanceSearchType.Plan, title, filter);
                    break;
                case "C_Budget":
                    filter.FieldMappings = new Dictionary<string, string> { { "不限定额度", "0" }, { "限定额度", "1" } };
                    popup = new FilterSingleSelectPopupForm(EMAdvanceSearchType.Plan, title, filter);
                    break;
                case "C_MobilePriceRate":
                    popup = new FilterReportRangePopupForm2(EMAdvanceSearchType.Plan, title, filter);
                    break;
                case "C_RImpression":
                case "C_RClick":
                case "C_RCost":
                case "C_RCpc":
                    popup = new FilterReportRangePopupForm1(EMAdvanceSearchType.Plan, title, filter);
                    break;
                case "C_RCtr":
                    popup = new FilterReportRangePopupForm2(EMAdvanceSearchType.Plan, title, filter);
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
            BPlan.AddFilters(fe.ExcuteFilter);
            SetSearchTabListFilters(BPlan.CurrentFilters);
            UpdateSearchAndFilterTabs();
            if (curHeaderCell != null)
            {
                curHeaderCell.Filtered = fe.ExcuteFilter.Keys.Any(k => BPlan.CurrentFilters.ContainsKey(k));
            }
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        private void myDGV_plans_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelected();
            }
            else if (e.Control && e.KeyCode == Keys.X)
            {
                PlanClip(OperateType.Cut);
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                PlanClip(OperateType.Copy);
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

        private void myDGV_plans_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(161, 190, 206)), 0, 0, myDGV_plans.Width - 1, myDGV_plans.Height - 1);
        }

        private void myDGV_plans_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation != ScrollOrientation.VerticalScroll)
            {
                return;
            }
            try
            {
                // Up to 50 rows from the new first row are read in one query.
                int end = Math.Min(e.NewValue + 50, BPlan.planIndexList.Count);
                List<string> uuids = new List<string>();
                for (int i = e.NewValue; i < end; i++)
                {
                    uuids.Add(BPlan.planIndexList[i]);
                }
                DataTable table = BPlan.GetTableALL(aDbKey, null, uuids.ToArray());
                foreach (DataRow row in table.Rows)
                {
                    BPlan.bindingDataKey[row["Planuuid"].ToString()] = row;
                }
            }
            catch (Exception ex)
            {
                MyLog.Windows.Print.Error("myDGV_plans_Scroll", ex);
            }
        }
        #endregion
    }
}
