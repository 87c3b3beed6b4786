using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.Windows.MyClass;
using RENNOTIA.Bll;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 超级皇冠关键词、皇冠通用词等tab页共用的列表：搜索标签、操作按钮和按索引列表分页读取的表格。
    /// </summary>
    public abstract class MaterialListControl : UserControl
    {
        protected readonly MyDataGirdView Grid;
        private readonly TabSearchListControl tabSearchListControl1;
        private readonly FlowLayoutPanel panel_edit;
        protected DBKey aDbkey;

        protected MaterialListControl(string gridName)
        {
            Grid = new MyDataGirdView
            {
                Name = gridName,
                Dock = DockStyle.Fill,
                VirtualMode = true,
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            Grid.CellValueNeeded += new DataGridViewCellValueEventHandler(Grid_CellValueNeeded);
            tabSearchListControl1 = new TabSearchListControl { Dock = DockStyle.Top };
            panel_edit = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            this.Controls.Add(Grid);
            this.Controls.Add(panel_edit);
            this.Controls.Add(tabSearchListControl1);
        }

        /// <summary>
        /// 当前查询结果的uuid列表
        /// </summary>
        protected abstract List<string> IndexList { get; }

        /// <summary>
        /// 按uuid读取一行（已缓存的直接返回）
        /// </summary>
        protected abstract DataRow GetRow(string uuid);

        public TabSearchListControl SearchControl
        {
            get { return tabSearchListControl1; }
        }

        protected void AddColumn(string name, string property, string header, bool visible)
        {
            Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = name, DataPropertyName = property, HeaderText = header, Visible = visible });
        }

        protected Button AddButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, AutoSize = true, FlatStyle = FlatStyle.Flat };
            button.Click += click;
            panel_edit.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// 按当前账户建立数据库Key并显示主界面的搜索条件；没有账户时返回false
        /// </summary>
        protected bool BeginLoading()
        {
            if (BUser.CurrentUser == null)
            {
                Grid.RowCount = 0;
                return false;
            }
            aDbkey = BAccount.GetDBKey();
            tabSearchListControl1.SearchCondition = MyApplication.C_MainForm == null ? "全部物料" : MyApplication.C_MainForm.SearchCondition;
            tabSearchListControl1.SearchText = MyApplication.C_MainForm == null ? string.Empty : MyApplication.C_MainForm.SearchText;
            tabSearchListControl1.UpdateSearchTabControls();
            return true;
        }

        /// <summary>
        /// 按索引列表刷新行数
        /// </summary>
        public void SetDisplayDataCount()
        {
            Grid.Rows.Clear();
            Grid.RowCount = IndexList == null ? 0 : IndexList.Count;
            Grid.Refresh();
        }

        /// <summary>
        /// 选中行的uuid
        /// </summary>
        protected List<string> SelectedUuids()
        {
            var uuids = new List<string>();
            foreach (DataGridViewRow row in Grid.SelectedRows)
            {
                // 刷新行数时 Rows.Clear 会在索引列表变短后触发 SelectionChanged
                if (row.Index < IndexList.Count)
                    uuids.Add(IndexList[row.Index]);
            }
            return uuids;
        }

        private void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (aDbkey == null || IndexList == null || e.RowIndex >= IndexList.Count)
            {
                return;
            }
            DataRow dr = GetRow(IndexList[e.RowIndex]);
            string property = Grid.Columns[e.ColumnIndex].DataPropertyName;
            if (dr != null && dr.Table.Columns.Contains(property))
            {
                e.Value = dr[property];
                // 暂停、状态列按 CrownCommonKeyValue 显示为文字
                if (property == "Pause" && !dr.IsNull(property))
                    e.Value = RENNOTIA.Bll.ModelService.CrownCommonKeyValue.PauseStr(Convert.ToBoolean(dr[property]));
                else if (property == "Status" && !dr.IsNull(property) && dr.Table.Columns.Contains("Tag"))
                    e.Value = RENNOTIA.Bll.ModelService.CrownCommonKeyValue.StatusStr((RENNOTIA.Model.MelrorixEnum.OnlineType)Convert.ToInt32(dr["Tag"]), Convert.ToInt32(dr[property]));
            }
        }

        /// <summary>
        /// 从缓存或数据库读取一行
        /// </summary>
        protected static DataRow CachedRow(Dictionary<string, DataRow> cache, string uuid, Func<DataTable> load)
        {
            DataRow dr;
            if (!cache.TryGetValue(uuid, out dr))
            {
                DataTable dt = load();
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                dr = dt.Rows[0];
                cache[uuid] = dr;
            }
            return dr;
        }

        /// <summary>
        /// 清除搜索和筛选标签
        /// </summary>
        public void ClearUi()
        {
            tabSearchListControl1.ClearUi();
        }

        /// <summary>
        /// 显示或隐藏报告列
        /// </summary>
        public bool ReportVisible
        {
            set
            {
                foreach (DataGridViewColumn dc in Grid.Columns)
                {
                    if (Common.ReportColumns.Contains(dc.Name))
                    {
                        dc.Visible = value;
                    }
                }
            }
        }
    }
}
