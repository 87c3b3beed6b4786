/*
 * Shows the data that can be uploaded as a checkable tree and reports which of it is selected.
 * Top-level nodes are an account node (left out for offline accounts), a plan group holding one
 * child per plan, and an "其他" group with a "高级样式" child when input styles exist. Every node is
 * created checked. After each load, search rebuild or user check, TreeNodeCheckedChanged rebuilds
 * PlanUUids and IfUploadInputStyle from the tree and raises AfterCheck with the checked-node
 * count. Plans are fetched once on load; search then filters that cached list by name.
 */
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Windows.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Melrorix.Windows.Upload
{
    /// <summary>
    /// 选择计划用户控件
    /// </summary>
    public partial class SelectPlan : UserControl
    {
        /// <summary>
        /// 选择改变事件
        /// </summary>
        /// <param name="Failedcount"></param>
        public delegate void NodeCheckChanger(int Failedcount);

        /// <summary>
        /// 选择改变事件
        /// </summary>
        public event NodeCheckChanger AfterCheck;

        #region 创建变量
        private RENNOTIA.Model.DBKey adbkey;
        private List<MPlan> uploadPlans = new List<MPlan>();
        private List<string> planUUids = new List<string>();
        /// <summary>
        /// True while the search box holds non-blank text and label3 shows the clear icon, so a
        /// click on it clears the search.
        /// </summary>
        private bool isSearchClear = false;
        private Font tagFont = new Font("宋体", 12F, FontStyle.Regular);
        private Font searchRegularFont = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
        private Font searchItalicFont = new Font("宋体", 12F, FontStyle.Italic, GraphicsUnit.Pixel);

        /// <summary>
        /// 是否上传高级样式
        /// </summary>
        public bool IfUploadInputStyle { get; set; }
        #endregion

        #region 属性
        /// <summary>
        /// 选中计划id集合
        /// </summary>
        public List<string> PlanUUids
        {
            get { return this.planUUids; }
            set { this.planUUids = value; }
        }
        #endregion

        #region 构造方法
        /// <summary>
        /// The key is kept and passed to every account, plan and input-style lookup this control
        /// makes.
        /// </summary>
        public SelectPlan(RENNOTIA.Model.DBKey key)
        {
            InitializeComponent();
            this.adbkey = key;
            this.txb_search.AutoSize = false;
        }

        #endregion

        #region 事件
        /// <summary>
        /// 加载计划数据
        /// </summary>
        private void SelectPlan_Load(object sender, EventArgs e)
        {
            // Redraw is suspended while nodes are added and resumed by EndUpdate below.
            this.Tv_Plans.BeginUpdate();

            var account = BAccount.GetAccountByAccountId(this.adbkey, BAccount.CurrentAccount.AccountID);
            if (account.Tag != MelrorixEnum.OnlineType.离线帐户)
            {
                this.Tv_Plans.Nodes.Add(CreateTreeNode("账户信息", string.Empty));
            }

            // Cached so SearchPlanList can filter plans without querying again.
            this.uploadPlans = BPlan.GetUploadPlan(this.adbkey);
            if (this.uploadPlans != null && this.uploadPlans.Count > 0)
            {
                TreeNode plansNode = CreateTreeNode("推广计划", string.Empty);
                foreach (var plan in uploadPlans)
                {
                    TreeNode node = CreateTreeNode(plan.CpcPlanName, plan.Planuuid);
                    plansNode.Nodes.Add(node);
                }
                this.Tv_Plans.Nodes.Add(plansNode);
            }

            LoadInputStyleNode(); //添加高级样式分类

            this.Tv_Plans.EndUpdate();

            // The empty-state label stays visible only when no top-level node was added at all.
            if (this.Tv_Plans.Nodes.Count > 0)
            {
                this.lbl_voidPlan.Visible = false;
            }
            // Nodes were checked as they were built, so this first pass fills PlanUUids and
            // reports the initial count.
            TreeNodeCheckedChanged();
        }

        private void LoadInputStyleNode()
        {
            var istyles = BInputStyle.GetUploadInputStyles(adbkey);
            if (istyles.Count > 0)
            {
                TreeNode otherNode = CreateTreeNode("其他", string.Empty);
                TreeNode isNode = CreateTreeNode("高级样式", string.Empty);
                // Set true here, then overwritten by TreeNodeCheckedChanged from the check state
                // of the "高级样式" node.
                IfUploadInputStyle = true;
                otherNode.Nodes.Add(isNode);
                this.Tv_Plans.Nodes.Add(otherNode);
            }
        }

        /// <summary>
        /// 创建树节点
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="tag">标记（唯一标示）</param>
        private TreeNode CreateTreeNode(string title, string tag)
        {
            // Tag holds a plan uuid for plan nodes and an empty string for group nodes, which
            // keeps group nodes out of PlanUUids.
            TreeNode node = new TreeNode()
            {
                Text = title,
                Tag = tag,
                Checked = true
            };
            return node;
        }

        /// <summary>
        /// 节点选择事件--子节点选择事件
        /// </summary>
        private void Tv_Plans_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNodeCheckedChanged();
        }

        /// <summary>
        /// Scans only two levels: each top-level node and its direct children, expanding every
        /// parent. Checked nodes at both levels count, so account + plan group with 3 plans +
        /// "其他"/"高级样式", all checked, gives 1 + 1 + 3 + 1 + 1 = 7, while PlanUUids receives just the
        /// 3 plan uuids.
        /// </summary>
        private void TreeNodeCheckedChanged()
        {
            int selectcount = 0;
            // Cleared first so the list reflects only the current check states, never a previous
            // pass.
            this.planUUids.Clear();
            foreach (TreeNode node in this.Tv_Plans.Nodes)
            {
                if (node.Checked)
                    selectcount++;
                if (node.Nodes.Count > 0)
                    node.Expand();
                foreach (TreeNode item in node.Nodes)
                {
                    if (item.Checked)
                    {
                        selectcount++;
                        if (!string.IsNullOrEmpty(item.Tag.ToString()))
                        {
                            this.planUUids.Add(item.Tag.ToString());
                        }
                    }
                    // IfUploadInputStyle is taken from the check state of the "高级样式" child.
                    if (item.Text == "高级样式")
                        IfUploadInputStyle = item.Checked;
                }
            }
            AfterCheck(selectcount);
        }
        #endregion

        #region 菜单搜索事件
        /// <summary>
        /// Only acts in clear mode: restores the search icon, empties the box and rebuilds the
        /// unfiltered tree.
        /// </summary>
        private void label3_MouseClick(object sender, MouseEventArgs e)
        {
            if (isSearchClear)
            {
                this.label3.Image = Resources.icon_search;
                isSearchClear = false;
                this.txb_search.Text = string.Empty;
                SearchPlanList();
            }
        }

        /// <summary>
        /// Rebuilds the whole tree from the cached plans, so every node comes back checked and
        /// earlier unchecks are lost.
        /// </summary>
        private void SearchPlanList()
        {
            // The text is not trimmed here, so input of only spaces takes the filter branch.
            string text = this.txb_search.Text.ToString();
            this.planUUids.Clear();
            this.Tv_Plans.BeginUpdate();
            this.Tv_Plans.Nodes.Clear();

            var account = BAccount.GetAccountByAccountId(this.adbkey, BAccount.CurrentAccount.AccountID);
            if (account.Tag != MelrorixEnum.OnlineType.离线帐户)
            {
                this.Tv_Plans.Nodes.Add(CreateTreeNode("账户信息", string.Empty));
            }

            if (string.IsNullOrEmpty(text))
            {
                TreeNode planNode = CreateTreeNode("推广计划", string.Empty);
                foreach (var plan in uploadPlans)
                {
                    TreeNode node = CreateTreeNode(plan.CpcPlanName, plan.Planuuid);
                    planNode.Nodes.Add(node);
                }

                // With no cached plans the plan group is left out rather than added empty.
                if (planNode.Nodes.Count > 0)
                {
                    this.Tv_Plans.Nodes.Add(planNode);
                }
                if (this.Tv_Plans.Nodes.Count > 0)
                {
                    this.lbl_voidPlan.Visible = false;
                }
            }
            else
            {
                // Matches plans whose name contains the search text, compared with
                // string.Contains.
                List<MPlan> newPlans = uploadPlans.Where(r => r.CpcPlanName.Contains(text)).ToList();
                TreeNode planNode = CreateTreeNode("推广计划", string.Empty);
                foreach (var plan in newPlans)
                {
                    TreeNode node = CreateTreeNode(plan.CpcPlanName, plan.Planuuid);
                    planNode.Nodes.Add(node);
                }
                if (planNode.Nodes.Count > 0)
                {
                    this.Tv_Plans.Nodes.Add(planNode);
                }
                // In the filter branch the empty-state label is hidden even when no plan matches.
                this.lbl_voidPlan.Visible = false;


            }
            // The input-style group is re-added after the plans so it stays last, as on first
            // load.
            LoadInputStyleNode(); //添加高级样式分类
            this.Tv_Plans.EndUpdate();
            TreeNodeCheckedChanged();
        }

        #endregion

        #region txbkeydown回车确定按钮
        /// <summary>
        /// Typing alone only restyles the box; the tree is filtered when Enter is pressed.
        /// </summary>
        private void txb_search_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                SearchPlanList();
            }
        }
        #endregion

        /// <summary>
        /// Non-blank text switches to the clear icon with regular black font; blank text restores
        /// the search icon with italic gray font.
        /// </summary>
        private void txb_search_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txb_search.Text.Trim()))
            {
                this.label3.Image = Resources.search_del;
                isSearchClear = true;
                this.txb_search.Font = this.searchRegularFont;
                this.txb_search.ForeColor = Color.Black;
            }
            else
            {
                this.label3.Image = Resources.icon_search;
                isSearchClear = false;
                this.txb_search.Font = this.searchItalicFont;
                this.txb_search.ForeColor = Color.Gray;
            }
        }
    }
}
