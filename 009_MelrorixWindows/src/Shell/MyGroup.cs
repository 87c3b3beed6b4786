using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Present;
using Melrorix.Present.ViewInterface;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl.Group;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 推广组tab页：当前账户/计划下推广组的列表，可添加、删除、还原，编辑名称、出价、暂停状态、否定关键词和深度链接。
    /// </summary>
    public class MyGroup : UserControl, IGroupListView
    {
        public MyDataGirdView myDGV_group;
        private readonly TabSearchListControl tabSearchListControl1;
        private readonly FlowLayoutPanel panel_edit;
        private readonly TextBox textBox_groupName;
        private readonly TextBox textBox_maxPrice;
        private readonly CheckBox checkBox_pause;
        private GroupPresenter _groupPresenter;
        private DBKey aDbkey;

        public DataTable GroupDataSource { get; set; }

        public List<MGroup> GroupToList { get; set; }

        public List<string> Groupuuids { get; set; }

        public TabSearchListControl SearchControl
        {
            get { return tabSearchListControl1; }
        }

        public MyGroup()
        {
            myDGV_group = new MyDataGirdView();
            myDGV_group.Name = "myDGV_group";
            myDGV_group.Dock = DockStyle.Fill;
            myDGV_group.VirtualMode = true;
            myDGV_group.ReadOnly = true;
            myDGV_group.AllowUserToAddRows = false;
            myDGV_group.RowHeadersVisible = false;
            myDGV_group.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AddColumn("C_GroupName", "GroupName", AppLanguage.MyGroup_GDV_C_GroupName, true);
            AddColumn("C_MaxPrice", "MaxPrice", AppLanguage.MyGroup_GDV_C_MaxPrice, true);
            AddColumn("C_NegativeWords", "NegativeWords", AppLanguage.MyGroup_GDV_C_NegativeWords, true);
            AddColumn("C_ExactNegativeWords", "ExactNegativeWords", AppLanguage.MyGroup_GDV_C_ExactNegativeWords, true);
            AddColumn("C_Pause", "Pause", AppLanguage.MyGroup_GDV_C_Pause, true);
            AddColumn("C_Status", "Status", AppLanguage.MyGroup_GDV_C_Status, true);
            AddColumn("C_RImpression", "RImpression", "展现量", false);
            AddColumn("C_RClick", "RClick", "点击量", false);
            AddColumn("C_RCost", "RCost", "花费", false);
            AddColumn("C_RCtr", "RCtr", "点击率", false);
            AddColumn("C_RCpc", "RCpc", "单次点击花费", false);
            myDGV_group.CellValueNeeded += new DataGridViewCellValueEventHandler(myDGV_group_CellValueNeeded);

            tabSearchListControl1 = new TabSearchListControl { Dock = DockStyle.Top };
            panel_edit = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            AddButton(AppLanguage.MyGroup_Button_Add, (s, e) => { if (GroupAdd(false)) Loading(); });
            AddButton(AppLanguage.MyGroup_Button_Delete, (s, e) => GroupDelete());
            AddButton("还原", (s, e) => GroupRestore());
            AddButton("否定关键词", (s, e) => NegativeWords());
            AddButton("深度链接", (s, e) => DeepLink());
            textBox_groupName = AddBox(AppLanguage.MyGroupAdd_GroupName);
            textBox_maxPrice = AddBox(AppLanguage.MyGroupAdd_MostPrice);
            checkBox_pause = new CheckBox { Text = AppLanguage.MyExport_GroupPause, AutoSize = true };
            checkBox_pause.Click += (s, e) => UpdateGroups(GroupUpdateValue.EType.Pause, checkBox_pause.Checked);
            panel_edit.Controls.Add(checkBox_pause);
            myDGV_group.SelectionChanged += (s, e) => ShowSelected();
            this.Controls.Add(myDGV_group);
            this.Controls.Add(panel_edit);
            this.Controls.Add(tabSearchListControl1);
            this.Name = "MyGroup";
        }

        private void AddColumn(string name, string property, string header, bool visible)
        {
            myDGV_group.Columns.Add(new DataGridViewTextBoxColumn { Name = name, DataPropertyName = property, HeaderText = header, Visible = visible });
        }

        private void AddButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, AutoSize = true, FlatStyle = FlatStyle.Flat };
            button.Click += click;
            panel_edit.Controls.Add(button);
        }

        private TextBox AddBox(string label)
        {
            panel_edit.Controls.Add(new Label { Text = label, AutoSize = true, Margin = new Padding(6, 8, 0, 0) });
            var box = new TextBox { Width = 120 };
            box.Leave += (s, e) => BoxLeave(box);
            panel_edit.Controls.Add(box);
            return box;
        }

        public void AttachPresenter(GroupPresenter groupPresenter)
        {
            _groupPresenter = groupPresenter;
        }

        #region 加载

        /// <summary>
        /// 按当前计划/组和搜索条件加载推广组
        /// </summary>
        public void Loading()
        {
            if (BUser.CurrentUser == null)
            {
                myDGV_group.RowCount = 0;
                return;
            }
            aDbkey = BAccount.GetDBKey();
            AttachPresenter(new GroupPresenter(this, aDbkey));
            tabSearchListControl1.SearchCondition = MyApplication.C_MainForm == null ? "全部物料" : MyApplication.C_MainForm.SearchCondition;
            tabSearchListControl1.SearchText = MyApplication.C_MainForm == null ? string.Empty : MyApplication.C_MainForm.SearchText;
            tabSearchListControl1.UpdateSearchTabControls();
            System.Data.SQLite.SQLiteParameter[] parameters;
            _groupPresenter.BindingDataIndex(MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.Group, aDbkey, out parameters), null, parameters);
            myDGV_group.Rows.Clear();
            myDGV_group.RowCount = BGroup.groupIndexList == null ? 0 : BGroup.groupIndexList.Count;
            myDGV_group.Refresh();
        }

        private void myDGV_group_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (BGroup.groupIndexList == null || e.RowIndex >= BGroup.groupIndexList.Count)
            {
                return;
            }
            string uuid = BGroup.groupIndexList[e.RowIndex];
            DataRow dr;
            if (!BGroup.bindingDataKey.TryGetValue(uuid, out dr))
            {
                DataTable dt = BGroup.GetTableALL(aDbkey, null, new string[] { uuid });
                if (dt == null || dt.Rows.Count == 0)
                {
                    return;
                }
                dr = dt.Rows[0];
                BGroup.bindingDataKey[uuid] = dr;
            }
            string property = myDGV_group.Columns[e.ColumnIndex].DataPropertyName;
            if (!dr.Table.Columns.Contains(property) || dr.IsNull(property))
            {
                return;
            }
            // Price, pause, status and negative words show as GroupValue words them (the export's texts).
            switch (property)
            {
                case "MaxPrice":
                    e.Value = RENNOTIA.Bll.ModelService.GroupValue.MaxPriceStr(Convert.ToDouble(dr[property]));
                    break;
                case "Pause":
                    e.Value = RENNOTIA.Bll.ModelService.GroupValue.PauseStr(Convert.ToBoolean(dr[property]));
                    break;
                case "Status":
                    e.Value = RENNOTIA.Bll.ModelService.GroupValue.StatusStr((OnlineType)Convert.ToInt32(dr["Tag"]), Convert.ToInt32(dr[property]));
                    break;
                case "NegativeWords":
                case "ExactNegativeWords":
                    // Stored as a JSON list, where no words is one empty word.
                    e.Value = RENNOTIA.Bll.ModelService.GroupValue.ExactNegativeWordsStates(Newtonsoft.Json.JsonConvert.DeserializeObject<string[]>(dr[property].ToString()).Where(w => w != string.Empty).ToArray());
                    break;
                case "RCtr":
                    // Stored scaled as the plan tab reads them: the rate by 10000, the cost per click in millionths.
                    e.Value = (Convert.ToDouble(dr[property]) / 10000.0).ToString("0.00") + "%";
                    break;
                case "RCpc":
                    e.Value = (Convert.ToDouble(dr[property]) / 1000000.0).ToString("0.00");
                    break;
                default:
                    e.Value = dr[property];
                    break;
            }
        }

        /// <summary>
        /// 清除搜索和筛选标签
        /// </summary>
        public void ClearUi()
        {
            tabSearchListControl1.ClearUi();
        }

        /// <summary>
        /// 高级筛选模板改变后重新加载
        /// </summary>
        public void RefreshAdvancedFilter()
        {
            Loading();
        }

        /// <summary>
        /// 在tab头上显示是否有出错的推广组
        /// </summary>
        public void UpdateTabErrorInfo()
        {
            if (BUser.CurrentUser == null || MyApplication.C_TabBar == null || !MyApplication.C_TabBar.IsHandleCreated)
            {
                return;
            }
            DBKey key = BAccount.GetDBKey();
            bool hasError = BGroup.isHaveOtherLocalState(key, ErrorCode.None);
            MyApplication.C_TabBar.UpdateTabError(Melrorix.MyControl.MyControl.TabItem.group, hasError);
        }

        /// <summary>
        /// 显示或隐藏报告列
        /// </summary>
        public bool ReportVisible
        {
            set
            {
                foreach (DataGridViewColumn dc in myDGV_group.Columns)
                {
                    if (Common.ReportColumns.Contains(dc.Name))
                    {
                        dc.Visible = value;
                    }
                }
            }
        }

        /// <summary>
        /// 列表中所有已上线推广组的ID，用于下载统计报告
        /// </summary>
        public List<long> GetAllGroupID()
        {
            if (aDbkey == null || BGroup.groupIndexList == null || BGroup.groupIndexList.Count == 0)
            {
                return new List<long>();
            }
            return BGroup.GetListGroupByIndex(aDbkey, BGroup.groupIndexList.ToArray()).Select(g => g.GroupID).Where(id => id > 0).ToList();
        }

        #endregion

        #region 编辑

        private List<MGroup> SelectedGroups()
        {
            var uuids = new List<string>();
            foreach (DataGridViewRow row in myDGV_group.SelectedRows)
            {
                uuids.Add(BGroup.groupIndexList[row.Index]);
            }
            Groupuuids = uuids;
            GroupToList = uuids.Count == 0 ? new List<MGroup>() : BGroup.GetListGroupByIndex(aDbkey, uuids.ToArray());
            return GroupToList;
        }

        /// <summary>
        /// 在当前推广计划下新建一个推广组并设为当前组。isPaste 为 true 时由粘贴调用，不刷新列表。
        /// </summary>
        public bool GroupAdd(bool isPaste)
        {
            if (BUser.CurrentUser == null || BPlan.CurrentPlan == null)
            {
                MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Pompt, "请先在左侧选择推广计划", DialogType.WARNING, MessageBoxButtons.OK);
                return false;
            }
            DBKey key = BAccount.GetDBKey();
            var names = new HashSet<string>(BGroup.GetGroupByPlanuuid(key, BPlan.CurrentPlan.Planuuid).Select(g => g.GroupName));
            int index = 1;
            while (names.Contains("新建推广组" + index))
            {
                index++;
            }
            MGroup group = new MGroup();
            group.CpcPlanId = BPlan.CurrentPlan.CpcPlanId;
            group.Planuuid = BPlan.CurrentPlan.Planuuid;
            group.Groupuuid = BGroup.NewUUID(key);
            group.GroupName = "新建推广组" + index;
            group.MaxPrice = 0;
            group.Pause = false;
            group.Status = StatusAll.PauseBySystem;
            group.LocalState = ErrorCode.Hierarchy_SystemAdd;
            group.Tag = OnlineType.Insert;
            group.CreateTime = DateTime.Now;
            group.UpdateTime = DateTime.Now;
            BGroup.Insert(key, new List<MGroup> { group }, null);
            BGroup.CurrentGroup = group;
            MyApplication.C_Account.NodesGroupAppend(key, BUser.CurrentUser.Useruuid, new List<string> { group.Planuuid });
            if (!isPaste)
            {
                MyApplication.C_Account.ExpendLeftPlan();
            }
            return true;
        }

        private void GroupDelete()
        {
            var groups = SelectedGroups();
            if (groups.Count == 0)
            {
                return;
            }
            if (DialogResult.OK != new MyMessageDialog(AppErrors.System_Title_Pompt, "确定要删除选中的推广组吗？", DialogType.WARNING, MessageBoxButtons.OKCancel).ShowDialog())
            {
                return;
            }
            new MyGroupEdit(groups, null, null).Delete();
            AfterEdit(groups);
        }

        private void GroupRestore()
        {
            var groups = SelectedGroups();
            if (groups.Count == 0)
            {
                return;
            }
            new MyGroupEdit(groups, null, null).Restore();
            AfterEdit(groups);
        }

        private void NegativeWords()
        {
            SelectedGroups();
            if (Groupuuids.Count == 0)
            {
                return;
            }
            if (new MyGrpNegativeWordsDlg(Groupuuids).ShowDialog() == DialogResult.OK)
            {
                AfterEdit(GroupToList);
            }
        }

        private void DeepLink()
        {
            SelectedGroups();
            if (Groupuuids.Count != 1)
            {
                return;
            }
            if (new DeepLinkDlg(Groupuuids[0]).ShowDialog() == DialogResult.OK)
            {
                AfterEdit(GroupToList);
            }
        }

        /// <summary>
        /// 编辑区显示第一个选中推广组的名称、出价和暂停状态
        /// </summary>
        private void ShowSelected()
        {
            MGroup group = SelectedGroups().FirstOrDefault();
            textBox_groupName.Text = group == null ? string.Empty : group.GroupName;
            textBox_maxPrice.Text = group == null ? string.Empty : RENNOTIA.Bll.ModelService.GroupValue.MaxPriceStr(group.MaxPrice);
            checkBox_pause.Checked = group != null && group.Pause;
        }

        /// <summary>
        /// 名称或出价框失焦时写入选中的推广组；值未变时不写，不合 GroupValue.Validate 时提示（名称框只看名称的错误）
        /// </summary>
        private void BoxLeave(TextBox box)
        {
            MGroup group = SelectedGroups().FirstOrDefault();
            string value = box.Text.Trim();
            double price;
            if (group == null || value == (box == textBox_groupName ? group.GroupName : RENNOTIA.Bll.ModelService.GroupValue.MaxPriceStr(group.MaxPrice)))
            {
                return;
            }
            MGroup edited = RENNOTIA.Bll.ModelService.GroupValue.Clone(group);
            if (box == textBox_groupName)
            {
                edited.GroupName = value;
            }
            else
            {
                edited.MaxPrice = double.TryParse(value, out price) ? price : 0;
            }
            ErrorCode error = RENNOTIA.Bll.ModelService.GroupValue.Validate(edited);
            // Validate checks the name first; a new group has no price yet, and its name can be edited before one is set.
            if (box == textBox_groupName ? error == ErrorCode.GROUP_NAME_IS_NULL || error == ErrorCode.GROUP_NAME_LENGHT_IS_INVALID : error != 0)
            {
                MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Pompt, RENNOTIA.Bll.ModelService.ErrorCodeMessage.GetMessage(error), DialogType.WARNING, MessageBoxButtons.OK);
                return;
            }
            UpdateGroups(box == textBox_groupName ? GroupUpdateValue.EType.Name : GroupUpdateValue.EType.Price, value);
        }

        private void UpdateGroups(GroupUpdateValue.EType type, object value)
        {
            var groups = SelectedGroups();
            if (groups.Count == 0)
            {
                return;
            }
            _groupPresenter.UpdateByField(new GroupUpdateValue { Type = type, Value = value, SelectedGroups = groups });
            AfterEdit(groups);
        }

        private void AfterEdit(List<MGroup> groups)
        {
            Loading();
            // The reload puts the selection on the first row; the edited groups still listed are selected again, as the
            // plan and keyword tabs keep theirs after an edit, so that the next edit lands on them.
            List<int> rows = groups.Select(g => BGroup.groupIndexList.IndexOf(g.Groupuuid)).Where(i => i >= 0).ToList();
            if (rows.Count > 0)
            {
                myDGV_group.CurrentCell = myDGV_group.Rows[rows[0]].Cells[0];
                myDGV_group.ClearSelection();
                rows.ForEach(i => myDGV_group.Rows[i].Selected = true);
            }
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BUser.CurrentUser.Useruuid, groups.Select(g => g.Groupuuid).ToList());
            UpdateTabErrorInfo();
        }

        #endregion
    }
}
