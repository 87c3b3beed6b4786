/*
 * Shows one account as a checkbox tree whose root is the account, with its campaigns below it and
 * each campaign's groups below those, and reports which campaigns and groups are selected. The
 * Load handler picks the account and its DBKey, then Loading fetches the account and builds the
 * tree on the UI thread through ShowTreeNodes. ShowTreeNodes also caches every campaign's group
 * ids in planGrpUuids, and it gives each campaign that has groups one untagged placeholder child.
 * The placeholder is swapped for real group nodes on the first expand. GetModel reads both the
 * tree and that cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RENNOTIA.Common;
using RENNOTIA.Bll;
using Melrorix.Present;
using RENNOTIA.Model;


namespace Melrorix.Windows.MyControl
{
    public partial class MyExportTreeView : UserControl
    {
        #region Fields (8) 

        /// <summary>
        /// Created in the Load handler and reused by every data call here; Loading only updates its
        /// Key, so Load must run before Loading.
        /// </summary>
        protected RENNOTIA.Model.DBKey aDbkey;
        /// <summary>
        /// Zero means no account was chosen, and the Load handler then uses the current user's
        /// account.
        /// </summary>
        protected long _accountid = 0;
        protected PlanPresenter _planPresenter;
        private GroupPresenter _groupPresenter;
        private bool _isCollapse = false;
        protected RENNOTIA.Model.MAccount _account;
        private List<TreeNode> Nodes;
        /// <summary>
        /// Maps a campaign id to the group ids fetched for it at load. Only campaigns with at least
        /// one group get an entry.
        /// </summary>
        protected Dictionary<string, List<string>> planGrpUuids = new Dictionary<string, List<string>>();

        #endregion Fields 

        #region Properties (2) 

        public long AccountId
        {
            get { return _accountid; }
            set { _accountid = value; }
        }

        public bool IsCollapse
        {
            get { return _isCollapse; }
            set { _isCollapse = value; this.TV_AccountSummary.IsCollapse = value; }
        }

        #endregion Properties 

        #region Constructors (1) 

        public MyExportTreeView()
        {
            InitializeComponent();
            _planPresenter = new Melrorix.Present.PlanPresenter();
            _groupPresenter = new Melrorix.Present.GroupPresenter();
            // This copies the initial flag; the IsCollapse setter passes later changes to the
            // tree.
            this.TV_AccountSummary.IsCollapse = this._isCollapse;
        }

        #endregion Constructors 

        #region Methods 

        /// <summary>
        /// Returns null if anything throws, for example when no account was loaded, since reading
        /// _account.Accountuuid fails before any node is read.
        /// </summary>
        public Model GetModel()
        {
            try
            {
                Model m = new Model();
                m.Planuuids = new List<string>();
                m.Groupuuids = new Dictionary<string, List<string>>();
                m.AccUUID = _account.Accountuuid;
                m.AccountID = _account.AccountID;
                TreeNodeCollection treenodes = null;
                if (this.InvokeRequired)
                {
                    DisplayHandler dis = new DisplayHandler(() =>
                    {
                        treenodes = this.TV_AccountSummary.Nodes[0].Nodes;
                    });
                    this.Invoke(dis);
                }
                else
                {
                    treenodes = this.TV_AccountSummary.Nodes[0].Nodes;
                }
                // Invoke is called here even on the UI thread, where it runs the delegate at once,
                // so the loop always touches the nodes on the thread that owns them.
                this.Invoke(new DisplayHandler(() => 
                {
                    foreach (TreeNode planNode in treenodes)
                    {
                        // && binds tighter than ||, so this reads Checked || (ImageIndex != -1 &&
                        // ImageIndex != 2). A campaign is kept if it is checked, or if its image
                        // index is neither -1 nor 2.
                        if (planNode.Checked || planNode.ImageIndex != -1 && planNode.ImageIndex != 2)
                        {
                            RENNOTIA.Model.TagModel planModel = (RENNOTIA.Model.TagModel)planNode.Tag;
                            m.Planuuids.Add(planModel.Id);
                            // An expanded campaign, or one whose groups were loaded, reports only
                            // its checked child groups, and the list may be empty. A campaign never
                            // expanded reports every group cached for it in planGrpUuids.
                            if (planNode.IsExpanded || (planNode.Nodes.Count > 0 && planNode.Nodes[0].Tag != null))
                            {
                                List<string> groups = new List<string>();
                                foreach (TreeNode groupNode in planNode.Nodes)
                                {
                                    if (groupNode.Checked)
                                    {
                                        RENNOTIA.Model.TagModel groupModel = (RENNOTIA.Model.TagModel)groupNode.Tag;
                                        groups.Add(groupModel.Id);
                                    }
                                }
                                // Add throws if the same campaign id shows up twice, and the catch
                                // then makes the whole result null.
                                m.Groupuuids.Add(planModel.Id, groups);
                            }
                            else if (planGrpUuids.ContainsKey(planModel.Id))
                            {
                                // Example: campaign P2 is checked but was never expanded, and the
                                // cache holds P2 -> [G3], so Groupuuids gets P2 -> [G3].
                                if (!m.Groupuuids.ContainsKey(planModel.Id))
                                {
                                    m.Groupuuids.Add(planModel.Id, planGrpUuids[planModel.Id]);
                                }
                            }
                        }
                    }
                }));
                return m;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// If no account id was set, the current user's account is used and fetched at once.
        /// Otherwise only the key is built, and the account is fetched later by Loading.
        /// </summary>
        private void MyExportTreeView_Load(object sender, EventArgs e)
        {
            if (_accountid == 0 && BUser.CurrentUser != null)
            {
                _accountid = BUser.CurrentUser.AccountID;
                aDbkey = new DBKey() { Type = DBType.User, Key = _accountid.ToString() };
                _account = BAccount.GetAccountByAccountId(aDbkey, _accountid);
            }
            else if (aDbkey == null)
                aDbkey = new DBKey() { Type = DBType.User, Key = _accountid.ToString() };
        }

        public void Loading()
        {
            this.TV_AccountSummary.Nodes.Clear();

            // Fetches the account again when none is held or when AccountId was changed after the
            // last fetch.
            if (_account == null || _account.AccountID != _accountid)
            {
                // aDbkey is created in Load, whether or not AccountId was set before it.
                aDbkey.Key = _accountid.ToString();
                _account = RENNOTIA.Bll.BAccount.GetAccountByAccountId(aDbkey, _accountid);
            }
            DoWorkLoding();

            if (Nodes != null)
            {
                foreach (TreeNode node in Nodes)
                {
                    this.TV_AccountSummary.Nodes.Add(node);
                }
                Nodes = null;
            }    
        }

        public MUser MyUser { get; set; }

        /// <summary>
        /// Marshals ShowTreeNodes onto the UI thread when called from another thread, and waits for
        /// it to finish.
        /// </summary>
        public void DoWorkLoding()
        {
            if (this.InvokeRequired)
            {
                DisplayHandler dis = new DisplayHandler(() =>
                {
                    ShowTreeNodes();
                });
                this.Invoke(dis);
            }
            else
            {
                ShowTreeNodes();
            }
        }

        /// <summary>
        /// Virtual and working on the protected tree, so a subclass can build a different tree.
        /// When no account is held, it leaves the tree empty.
        /// </summary>
        public virtual void ShowTreeNodes()
        {
            this.TV_AccountSummary.Nodes.Clear();
            TreeNode account = new TreeNode();
            if (_account == null)
            {
                return ;
            }
            // The account's TagModel is also stored on the control's own Tag.
            account.Tag = this.Tag = new TagModel() { Stype = MelrorixType.Account, Id = this._account.Accountuuid };
            account.Name = "Account_" + this._accountid;
            // The name comes from a second account lookup and not from _account.
            account.Text= RENNOTIA.Bll.BAccount.GetAccountByAccountId(aDbkey, this._accountid).AccountName;
            account.ImageKey = "Account";
            account.SelectedImageKey = "AccountSelect";
            this.TV_AccountSummary.Nodes.Add(account);

            _planPresenter.ShowPlan(BPlan.GetPlanByAccountuuid(aDbkey, _account.Accountuuid)).ShowTreeNodeView(this.TV_AccountSummary.Nodes[0]);
            List<String> planuuids = new List<String>();
            foreach (TreeNode n in this.TV_AccountSummary.Nodes[0].Nodes)
            {
                RENNOTIA.Model.TagModel m = n.Tag as RENNOTIA.Model.TagModel;
                planuuids.Add(m.Id);
            }
            // Fetches the groups of all campaigns in one call, not one call per campaign.
            List<RENNOTIA.Model.MGroup> listGroups = BGroup.GetGroupByPlanuuids(aDbkey, planuuids.ToArray(),EGroup.Plan, EGroup.Adgroup);

            this.planGrpUuids.Clear();
            // Groups the rows by campaign. Rows (P1,G1), (P1,G2) and (P2,G3) give P1 -> [G1,G2]
            // and P2 -> [G3]. A repeated row adds its group id twice.
            listGroups.ForEach((m) =>
            {
                if (this.planGrpUuids.ContainsKey(m.Planuuid))
                {
                    this.planGrpUuids[m.Planuuid].Add(m.Groupuuid);
                }
                else
                {
                    this.planGrpUuids.Add(m.Planuuid, new List<string>() { m.Groupuuid });
                }
            });

            // BeginUpdate and EndUpdate hold back redrawing while the placeholders are added.
            this.TV_AccountSummary.BeginUpdate();
            foreach (TreeNode n in this.TV_AccountSummary.Nodes[0].Nodes)
            {
                RENNOTIA.Model.TagModel m = n.Tag as RENNOTIA.Model.TagModel;
                if (planGrpUuids.ContainsKey(m.Id))
                {
                    // An untagged placeholder gives the campaign an expand button without loading
                    // its groups. BeforeExpand and GetModel tell it apart from real group nodes by
                    // its null Tag.
                    TreeNode node = new TreeNode();
                    n.Nodes.Add(node);
                }
            }
            this.TV_AccountSummary.EndUpdate();
            this.TV_AccountSummary.Nodes[0].Expand();
        }

        #endregion Methods 

        #region Events 

        /// <summary>
        /// Hands the clicked node to the shared tree handler.
        /// </summary>
        private void TV_AccountSummary_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = e.Node;
            CommonMethod.DoTreeView(node);
        }

        /// <summary>
        /// Only campaign nodes are handled. The account root and the group nodes pass through
        /// unchanged.
        /// </summary>
        void TV_AccountSummary_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;
            RENNOTIA.Model.TagModel tagM = node.Tag as RENNOTIA.Model.TagModel;
            if (tagM == null)
            {
                return;
            }
            if (tagM.Stype == RENNOTIA.Model.MelrorixType.Plan)
            {
                
                // The children are built on the first expand after loading, so later expands keep
                // the check states set on groups.
                if (node.Nodes.Count > 0 && node.Nodes[0].Tag != null)
                {
                    return;
                }
                // Removes the placeholder before the real group nodes are added.
                node.Nodes.Clear();
                RENNOTIA.Model.TagModel pm = node.Tag as RENNOTIA.Model.TagModel;
                // This per-campaign lookup can return groups the load-time query left out, so the
                // check below keeps only the ids cached in planGrpUuids.
                List<RENNOTIA.Model.MGroup> group = RENNOTIA.Bll.BGroup.GetGroupByPlanuuid(aDbkey, pm.Id);
                List<TreeNode> tn = new List<TreeNode>();
                foreach (RENNOTIA.Model.MGroup g in group)
                {
                    if (this.planGrpUuids.ContainsKey(g.Planuuid) && this.planGrpUuids[g.Planuuid].Contains(g.Groupuuid))
                    {
                        TreeNode n = new TreeNode()
                        {
                            Tag = new RENNOTIA.Model.TagModel { Stype = RENNOTIA.Model.MelrorixType.Grp, Id = g.Groupuuid },
                            Name = "Group_" + g.GroupID.ToString(),
                            Text = g.GroupName,
                            ImageKey = "Group",
                            SelectedImageKey = "GroupSelect",
                        };
                        // New groups take the campaign's check state, so checking a campaign and
                        // then expanding it shows all of its groups checked.
                        n.Checked = node.Checked;
                        tn.Add(n);
                    }
                }
                node.Nodes.AddRange(tn.ToArray());
            }
        }

        #endregion Events 

        #region Designer 

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the designer's component container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree fills the control, and four 1-pixel labels docked on the four sides draw a
        /// coloured border around it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyExportTreeView));
            this.TV_AccountSummary = new Melrorix.MyControl.MyTreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // TV_AccountSummary
            // 
            this.TV_AccountSummary.BackGround = false;
            this.TV_AccountSummary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TV_AccountSummary.CheckBoxes = true;
            this.TV_AccountSummary.CheckedImage = ((System.Drawing.Image)(resources.GetObject("TV_AccountSummary.CheckedImage")));
            this.TV_AccountSummary.CheckImage = ((System.Drawing.Image)(resources.GetObject("TV_AccountSummary.CheckImage")));
            this.TV_AccountSummary.CheckingImage = ((System.Drawing.Image)(resources.GetObject("TV_AccountSummary.CheckingImage")));
            this.TV_AccountSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TV_AccountSummary.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.TV_AccountSummary.Font = new System.Drawing.Font("SimSun", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.TV_AccountSummary.IsCollapse = false;
            this.TV_AccountSummary.Location = new System.Drawing.Point(0, 0);
            this.TV_AccountSummary.Margin = new System.Windows.Forms.Padding(0);
            this.TV_AccountSummary.MinusImage = ((System.Drawing.Image)(resources.GetObject("TV_AccountSummary.MinusImage")));
            this.TV_AccountSummary.Name = "TV_AccountSummary";
            this.TV_AccountSummary.PlusImage = ((System.Drawing.Image)(resources.GetObject("TV_AccountSummary.PlusImage")));
            this.TV_AccountSummary.Size = new System.Drawing.Size(282, 387);
            this.TV_AccountSummary.TabIndex = 2;
            this.TV_AccountSummary.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.TV_AccountSummary_BeforeExpand);
            this.TV_AccountSummary.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TV_AccountSummary_NodeMouseClick);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(189)))), ((int)(((byte)(208)))));
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(282, 1);
            this.label1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(189)))), ((int)(((byte)(208)))));
            this.label2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label2.Location = new System.Drawing.Point(0, 386);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(282, 1);
            this.label2.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(189)))), ((int)(((byte)(208)))));
            this.label3.Dock = System.Windows.Forms.DockStyle.Left;
            this.label3.Location = new System.Drawing.Point(0, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(1, 385);
            this.label3.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(189)))), ((int)(((byte)(208)))));
            this.label4.Dock = System.Windows.Forms.DockStyle.Right;
            this.label4.Location = new System.Drawing.Point(281, 1);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(1, 385);
            this.label4.TabIndex = 6;
            this.label4.Text = "label4";
            // 
            // MyExportTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TV_AccountSummary);
            this.Name = "MyExportTreeView";
            this.Size = new System.Drawing.Size(282, 387);
            this.Load += new System.EventHandler(this.MyExportTreeView_Load);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Protected so that subclasses overriding ShowTreeNodes can fill this same tree.
        /// </summary>
        protected Melrorix.MyControl.MyTreeView TV_AccountSummary;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;

        #endregion Designer 

        #region Nested Classes (1) 


        /// <summary>
        /// The selection that GetModel returns. Groupuuids maps each selected campaign id to its
        /// selected group ids, and a campaign's list can be empty.
        /// </summary>
        public class Model
        {
            public string AccUUID { get; set; }
            public long AccountID { get; set; }
            public List<string> Planuuids { get; set; }
            public List<long> PlanIds { get; set; }
            public Dictionary<string,List<string>> Groupuuids { get; set; }
        }

        #endregion Nested Classes 
        /// <summary>
        /// A parameterless delegate used to pass lambdas to Invoke.
        /// </summary>
        private delegate void DisplayHandler();
    }
}
