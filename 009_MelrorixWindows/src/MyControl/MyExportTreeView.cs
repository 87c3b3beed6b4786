/*
 * A user control that shows one account as a checkbox tree of its plans and, under each plan, its
 * groups, and reads the checked selection back as a TreeViewModel. The Load handler picks the
 * account and creates the database key. Loading then fetches the account and calls ShowTreeNodes,
 * which adds the plan nodes. It also gives each plan that has groups a placeholder child, and
 * applies the initial checks. Group nodes are only built when a plan is first expanded. The
 * planGrpUuids map, filled by ShowTreeNodes, is shared by expansion and by GetModel, so GetModel
 * is only meaningful after Loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.Present;
using Melrorix.Windows.MyControl;
using RENNOTIA.BizConstants;


namespace Melrorix.Windows.MyControl
{
    public class MyExportTreeView : UserControl
    {
        /// <summary>
        /// Created by the Load handler; Loading only rewrites its Key, so Load has to run first.
        /// </summary>
        protected DBKey aDbkey;
        /// <summary>
        /// A value of 0 means not set; the Load handler then takes the current user's account id.
        /// </summary>
        protected long _accountid = 0;
        #region public properties
        public long AccountId
        {
            get
            {
                return _accountid;
            }
            set
            {
                _accountid = value;
            }
        }

        protected PlanPresenter _planPresenter;
        private GroupPresenter _groupPresenter;

        private bool _isCollapse;
        public bool IsCollapse
        {

            get { return _isCollapse; }

            // Forwards the value to the inner tree so both stay in step.
            set { _isCollapse = value; TV_AccountSummary.IsCollapse = value; }
    
        }

        /// <summary>
        /// When false, both filter methods return their input unchanged.
        /// </summary>
        public bool FilterEnable { get; set; }

        /// <summary>
        /// Plan and group UUIDs allowed into the tree when filtering is on.
        /// </summary>
        public List<string> ShowTreePlans { get; set; }
        public List<string> ShowTreeGroups { get; set; }

        /// <summary>
        /// UUIDs checked when the tree is first built; groups are matched only while isLoading is
        /// true.
        /// </summary>
        public List<string> CheckedTreePlans { get; set; }
        public List<string> CheckedTreeGroups { get; set; }

        #endregion

        private IContainer components;
        protected MyTreeView TV_AccountSummary;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;

        /// <summary>
        /// Used by DoWorkLoding to run ShowTreeNodes on the UI thread.
        /// </summary>
        private delegate void DisplayHandler();

        public MyExportTreeView()
        {
            InitializeComponent();
            _planPresenter = new PlanPresenter();
            _groupPresenter = new GroupPresenter();
            // Pushes the default false into the tree, since the field setter was never called.
            TV_AccountSummary.IsCollapse = _isCollapse;

            ShowTreePlans = new List<string>();
            ShowTreeGroups = new List<string>();
            CheckedTreePlans = new List<string>();
            CheckedTreeGroups = new List<string>();
        }

        /// <summary>
        /// Maps each shown plan's UUID to all of its group UUIDs, unfiltered. It is rebuilt by
        /// ShowTreeNodes and decides which plans get a placeholder. It limits which groups
        /// BeforeExpand may add, and it supplies the groups of plans that were never expanded in
        /// GetModel.
        /// </summary>
        protected Dictionary<string, List<string>> planGrpUuids = new Dictionary<string, List<string>>();

        /// <summary>
        /// Walks the plan nodes under the account root and records the selected plans and groups.
        /// Any exception, such as an empty tree with no Nodes[0] or a null _account, makes it
        /// return null.
        /// </summary>
        public TreeViewModel GetModel()
        {
            try
            {
                TreeViewModel model = new TreeViewModel();
                model.Planuuids = new List<string>();
                model.Groupuuids = new Dictionary<string, List<string>>();
                model.AccUUID = _account.Accountuuid;
                model.AccountID = _account.AccountID;
                TreeNodeCollection treenodes = null;

                if (this.InvokeRequired)
                {
                    this.Invoke(new MyControlDelegate.DisplayHandler(() =>
                    {
                        treenodes = this.TV_AccountSummary.Nodes[0].Nodes;
                    }));
                }
                else
                    treenodes = TV_AccountSummary.Nodes[0].Nodes;

                this.Invoke(new MyControlDelegate.DisplayHandler(() =>
               {
                   foreach (TreeNode node in treenodes)
                   {
                       // An unchecked plan is still taken when its ImageIndex is neither -1 nor 2.
                       if (!node.Checked && (node.ImageIndex == -1 || node.ImageIndex == 2))
                           continue;
                       TagModel tagmodel = (TagModel)node.Tag;
                       model.Planuuids.Add(tagmodel.UUID);
                       // An expanded plan, or one whose group nodes were built, contributes only
                       // its checked group nodes. A plan never expanded has no real group nodes,
                       // so all its known groups are taken, and those are not narrowed by
                       // FilterTreeGroups.
                       if (node.IsExpanded || (node.Nodes.Count > 0 && node.Nodes[0].Tag != null))
                       {
                           List<string> grpuuids = new List<string>();
                           foreach (TreeNode grpnode in node.Nodes)
                           {
                               if (!grpnode.Checked)
                                   continue;
                               TagModel grptagmodel = (TagModel)grpnode.Tag;
                               grpuuids.Add(grptagmodel.UUID);
                           }
                           // A plan UUID seen twice would make Add throw, and the catch would then
                           // return null.
                           model.Groupuuids.Add(tagmodel.UUID, grpuuids);
                       }
                       else
                       {
                           if (planGrpUuids.ContainsKey(tagmodel.UUID)
                               && !model.Groupuuids.ContainsKey(tagmodel.UUID))
                               model.Groupuuids.Add(tagmodel.UUID, planGrpUuids[tagmodel.UUID]);
                       }

                   }
               }));

                return model;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// If no account id was given and a user is logged in, it uses that user's account and
        /// fetches it now. Otherwise it only creates the key, and Loading fetches the account.
        /// </summary>
        private void MyExportTreeView_Load(object sender, EventArgs e)
        {
            if (_accountid == 0 && BUser.CurrentUser != null)
            {
                _accountid = BUser.CurrentUser.AccountID;
                this.aDbkey = new DBKey() { Type = DBType.Account, Key = _accountid.ToString() };
                _account = BAccount.GetAccountByAccountId(aDbkey, _accountid);
            }
            else if (this.aDbkey == null)
                this.aDbkey = new DBKey() { Type = DBType.Account, Key = _accountid.ToString() };
        }

        protected MAccount _account;
        //加载树
        public void Loading()
        {
            this.TV_AccountSummary.Nodes.Clear();
            // It fetches the account again when none is cached or AccountId has changed since the
            // last fetch, for example from 3 to 5.
            if (_account == null || _account.AccountID != _accountid)
            {
                this.aDbkey.Key = _accountid.ToString();
                _account = BAccount.GetAccountByAccountId(aDbkey, _accountid);
            }
            DoWorkLoding();
            // Cleared after the first build, so later expansions no longer reapply
            // CheckedTreeGroups.
            isLoading = false;
        }

        public MUser MyUser { get; set; }

        private bool isLoading = true;

        //加载树的方法
        public void DoWorkLoding()
        {
            // When called from another thread, it runs the rebuild on the control's thread through
            // Invoke and returns.
            if (this.InvokeRequired)
            {

                this.Invoke(new DisplayHandler(() =>
                {
                    this.ShowTreeNodes();
                }));
                return;
            }

            this.ShowTreeNodes();
        }

        /// <summary>
        /// Example: with filtering on, ShowTreePlans {"a"} and plans a and b, only a is kept; an
        /// empty ShowTreePlans keeps none.
        /// </summary>
        protected List<MPlan> FilterTreePlans(List<MPlan> plans)
        {
            if (!FilterEnable)
                return plans;

            if (ShowTreePlans.Count == 0)
                return new List<MPlan>();
            else
                return plans.FindAll(p => ShowTreePlans.Contains(p.Planuuid));
        }

        protected List<MGroup> FilterTreeGroups(List<MGroup> groups)
        {
            if (!FilterEnable)
                return groups;

            if (ShowTreeGroups.Count == 0)
                return new List<MGroup>();
            else
                return groups.FindAll(p => ShowTreeGroups.Contains(p.Groupuuid));
        }

        /// <summary>
        /// Matches by plan UUID only.
        /// </summary>
        protected bool IfCheckedTreePlans(MPlan plan)
        {
            return CheckedTreePlans.Contains(plan.Planuuid);
        }

        protected bool IfCheckedTreeGroups(MGroup group)
        {
            return CheckedTreeGroups.Contains(group.Groupuuid);
        }

        //加载树的方法
        public virtual void ShowTreeNodes()
        {
            // Rebuilds the whole tree as account root, plan nodes and placeholders, then applies
            // the initial checks from CheckedTreePlans and CheckedTreeGroups.
            this.TV_AccountSummary.Nodes.Clear();
            //帐户
            TreeNode pTreenode = new TreeNode();
            // With no account the tree is left empty, and GetModel then returns null.
            if (_account == null)
                return;

            ((TagModel)(pTreenode.Tag = this.Tag = new TagModel() { Stype = MelrorixType.Account, UUID = _account.Accountuuid })).Stype = MelrorixType.Account;
            pTreenode.Name = "Account_" + _accountid.ToString();
            // Queries the account again, only for its display name.
            pTreenode.Text = BAccount.GetAccountByAccountId(aDbkey, _accountid).AccountName;
            pTreenode.ImageKey = "Account";
            pTreenode.SelectedImageKey = "AccountSelect";

            TV_AccountSummary.Nodes.Add(pTreenode);
            //计划
            List<MPlan> mPlans = BPlan.GetPlanByAccountuuid(aDbkey, _account.Accountuuid);
            //过滤计划
            List<MPlan> filterPlans = FilterTreePlans(mPlans);

            // tns holds only the plan nodes whose UUID is in CheckedTreePlans; only these get the
            // check pass below.
            var tns = ShowTreeNodeView(filterPlans, TV_AccountSummary.Nodes[0]);
            List<string> planUuids = new List<string>();
            foreach (TreeNode tn in this.TV_AccountSummary.Nodes[0].Nodes)
            {
                var tagmodel = tn.Tag as TagModel;
                planUuids.Add(tagmodel.UUID);
            }
            //获取分组
            List<MGroup> mGroups = BGroup.GetGroupByPlanuuids(aDbkey, planUuids.ToArray(), new EGroup[] { EGroup.Planuuid, EGroup.Groupuuid });
            planGrpUuids.Clear();
            mGroups.ForEach(m =>
            {
                if (planGrpUuids.ContainsKey(m.Planuuid))
                {
                    planGrpUuids[m.Planuuid].Add(m.Groupuuid);
                }
                else
                {
                    planGrpUuids.Add(m.Planuuid, new List<string>() { m.Groupuuid });
                }
            });
            //添加占位符
            this.TV_AccountSummary.BeginUpdate();
            foreach (TreeNode tn in this.TV_AccountSummary.Nodes[0].Nodes)
            {
                var tagmodel = tn.Tag as TagModel;
                if (planGrpUuids.ContainsKey(tagmodel.UUID))
                {
                    TreeNode tnplace = new TreeNode();
                    tn.Nodes.Add(tnplace);
                }
            }
            this.TV_AccountSummary.EndUpdate();
            TV_AccountSummary.Nodes[0].Expand();

            int i = 0;
            foreach (TreeNode tn in tns)
            {
                TagModel tm = tn.Tag as TagModel;
                // Example: with groups g1 and g2 both in CheckedTreeGroups, count is 2, which
                // equals 2, so the plan is checked without expanding. With only g1 listed, the
                // plan is expanded instead, and g1 is checked by BeforeExpand.
                List<string> groupuuids = planGrpUuids.ContainsKey(tm.UUID) ? planGrpUuids[tm.UUID] : new List<string>();
                var count = groupuuids.FindAll(g => CheckedTreeGroups.Contains(g)).Count;
                if (count == groupuuids.Count && count != 0)
                {
                    tn.Checked = true;
                    i++;
                    //主动触发CheckedChanged事件
		            CommonMethod.DoTreeView(tn);
                }
                else
                {
                    // Expanding raises BeforeExpand, which swaps the placeholder for real group
                    // nodes before they are scanned.
                    tn.Expand();
                    //添加并触发CheckedChanged事件
                    bool ischeck = true;
                    // The plan ends checked only if every built group is checked. A plan with no
                    // groups has no children, so it counts as checked.
                    foreach (TreeNode grptn in tn.Nodes)
                    {
                        if (grptn.Checked)
                            CommonMethod.DoTreeView(grptn);
                        else
                            ischeck = false;
                    }
                    tn.Checked = ischeck;
                    if (ischeck)
                        i++;
                }
            }
            // The root is checked only when every plan node was counted. i grows only for plans in
            // CheckedTreePlans, so all shown plans must be listed there.
            if (i == TV_AccountSummary.Nodes[0].Nodes.Count && i != 0)
            {
                TV_AccountSummary.Nodes[0].Checked = true;
                TV_AccountSummary.Nodes[0].ImageIndex = 0;
                TV_AccountSummary.Nodes[0].SelectedImageIndex = 0;
            }
        }

        /// <summary>
        /// Replaces the children of tn with one node per plan, in list order, all unchecked. It
        /// returns the subset named in CheckedTreePlans.
        /// </summary>
        public List<TreeNode> ShowTreeNodeView(List<MPlan> plans, TreeNode tn)
        {
            tn.Nodes.Clear();
            List<TreeNode> tns = new List<TreeNode>();
            List<TreeNode> checktns = new List<TreeNode>();
            foreach (MPlan plan in plans)
            {
                TreeNode tn_Plan = new TreeNode()
                {
                    Name = "Plan_" + plan.Planuuid,
                    Tag = new TagModel() { Stype = MelrorixType.Plan, UUID = plan.Planuuid },
                    ImageKey = "Plan",
                    SelectedImageKey = "PlanSelect",
                    ToolTipText = plan.CpcPlanName,
                    Text = plan.CpcPlanName
                };
                tns.Add(tn_Plan);

                if (IfCheckedTreePlans(plan))
                {
                    checktns.Add(tn_Plan);
                }
            }
            tn.Nodes.AddRange(tns.ToArray());

            return checktns;
        }


        //控件TreeView的节点点击事件
        private void TV_AccountSummary_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode tn = e.Node;
            // Hands check-state handling for the clicked node to CommonMethod.DoTreeView.
            CommonMethod.DoTreeView(tn);
        }
 
        //节点展开事件
        private void TV_AccountSummary_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode tn = e.Node;
            TagModel tm = tn.Tag as TagModel;
            // Only nodes with a TagModel, so not the placeholders, are handled.
            if (tm == null)
            {
                return;
            }
            // Group children are built on the first expansion after loading, so later expansions
            // keep the group checks.
            if (tm.Stype == MelrorixType.Plan)
            {
                // A first child with a Tag means the groups were already built. Skipping here
                // keeps any checks the user made.
                if (tn.Nodes.Count > 0 && tn.Nodes[0].Tag != null)
                    return;
                // Removes the placeholder before real group nodes are added.
                tn.Nodes.Clear();
                var tagmodel = tn.Tag as TagModel;
                List<MGroup> mGroups = RENNOTIA.Bll.BGroup.GetGroupByPlanuuid(aDbkey, tagmodel.UUID);
                //过滤分组
                List<MGroup> filterMGroups = FilterTreeGroups(mGroups);

                List<TreeNode> tns = new List<TreeNode>();
                foreach (MGroup group in filterMGroups)
                {
                    // Only groups found in the map at build time and passing FilterTreeGroups get
                    // a node.
                    if (planGrpUuids.ContainsKey(group.Planuuid)
                        && planGrpUuids[group.Planuuid].Contains(group.Groupuuid))
                    {
                        TreeNode tn_child = new TreeNode()
                        {
                            Tag = new TagModel() { Stype = MelrorixType.Group, UUID = group.Groupuuid },
                            Name = "Group_" + group.GroupID.ToString(),
                            Text = group.GroupName,
                            ImageKey = "Group",
                            SelectedImageKey = "GroupSelect"
                        };
                        // A new group copies its plan's check; during the first build, groups
                        // listed in CheckedTreeGroups are also checked.
                        tn_child.Checked = tn.Checked;
                        if (isLoading & IfCheckedTreeGroups(group))
                            tn_child.Checked = true;
                        tns.Add(tn_child);
                    }
                }

                tn.Nodes.AddRange(tns.ToArray());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the tree fills the control, and four 1-pixel labels docked to each edge
        /// draw a border around it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MyExportTreeView));
            this.TV_AccountSummary = new MyTreeView();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.SuspendLayout();
            // 
            // TV_AccountSummary
            // 
            this.TV_AccountSummary.BackGround = false;
            this.TV_AccountSummary.BorderStyle = BorderStyle.None;
            this.TV_AccountSummary.CheckBoxes = true;
            this.TV_AccountSummary.CheckedImage = (Image)resources.GetObject("TV_AccountSummary.CheckedImage");
            this.TV_AccountSummary.CheckImage = (Image)resources.GetObject("TV_AccountSummary.CheckImage");
            this.TV_AccountSummary.CheckingImage = (Image)resources.GetObject("TV_AccountSummary.CheckingImage");
            this.TV_AccountSummary.Dock = DockStyle.Fill;
            this.TV_AccountSummary.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.TV_AccountSummary.Font = new Font("SimSun", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.TV_AccountSummary.IsCollapse = false;
            this.TV_AccountSummary.Location = new Point(0, 0);
            this.TV_AccountSummary.Margin = new Padding(0);
            this.TV_AccountSummary.MinusImage = (Image)resources.GetObject("TV_AccountSummary.MinusImage");
            this.TV_AccountSummary.Name = "TV_AccountSummary";
            this.TV_AccountSummary.PlusImage = (Image)resources.GetObject("TV_AccountSummary.PlusImage");
            this.TV_AccountSummary.Size = new Size(282, 387);
            this.TV_AccountSummary.TabIndex = 2;
            this.TV_AccountSummary.BeforeExpand += new TreeViewCancelEventHandler(this.TV_AccountSummary_BeforeExpand);
            this.TV_AccountSummary.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.TV_AccountSummary_NodeMouseClick);
            // 
            // label1
            // 
            this.label1.BackColor = Color.FromArgb(162, 189, 208);
            this.label1.Dock = DockStyle.Top;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(282, 1);
            this.label1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.BackColor = Color.FromArgb(162, 189, 208);
            this.label2.Dock = DockStyle.Bottom;
            this.label2.Location = new Point(0, 386);
            this.label2.Name = "label2";
            this.label2.Size = new Size(282, 1);
            this.label2.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.BackColor = Color.FromArgb(162, 189, 208);
            this.label3.Dock = DockStyle.Left;
            this.label3.Location = new Point(0, 1);
            this.label3.Name = "label3";
            this.label3.Size = new Size(1, 385);
            this.label3.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.BackColor = Color.FromArgb(162, 189, 208);
            this.label4.Dock = DockStyle.Right;
            this.label4.Location = new Point(281, 1);
            this.label4.Name = "label4";
            this.label4.Size = new Size(1, 385);
            this.label4.TabIndex = 6;
            this.label4.Text = "label4";
            // 
            // MyExportTreeView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TV_AccountSummary);
            this.Name = "MyExportTreeView";
            this.Size = new Size(282, 387);
            this.Load += new EventHandler(this.MyExportTreeView_Load);
            this.ResumeLayout(false);
        }

    }
}
