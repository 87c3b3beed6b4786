/*
 * A panel that loads the plans and groups an input style can be bound to, shows them in a tree,
 * and reports what the user checked. On Load it fetches the candidate plans and groups, plus those
 * already bound to the style. In new mode it shows only the candidates; in revise mode it also
 * adds the bound ones and passes them as checked. The getters read the tree's current model. The
 * new and cancel diffs compare that selection with treeCheckedGroups, which is filled only once
 * Load has run.
 */
namespace Melrorix.Windows.InputStyle
{
    using Melrorix.Language;
    using Melrorix.MyControl;
    using RENNOTIA.Bll;
    using RENNOTIA.Model;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class MyInputStyleDeliveryRange : UserControl
    {
        /// <summary>
        /// The caller passes an empty value when the style is not stored yet.
        /// </summary>
        private string styleuuid = string.Empty;
        /// <summary>
        /// Chooses between setting up a new range and revising an existing one, which changes the
        /// tip text and the lists passed to the tree.
        /// </summary>
        private bool isReviseBindScope;
        private PlanGroupsBindRangeSet bindRangeSet;
        public List<string> treePlans;
        public List<string> treeGroups;
        public List<string> treeCheckedPlans;
        public List<string> treeCheckedGroups;
        private MyInputStyleExportTreeView InputStyleExportTreeView;
        private IContainer components;
        private Label label1;
        private Label label_Tips;

        public MyInputStyleDeliveryRange(string styleuuid, bool isReviseBindScope)
        {
            this.InitializeComponent();
            this.bindRangeSet = new PlanGroupsBindRangeSet();
            this.styleuuid = styleuuid;
            this.isReviseBindScope = isReviseBindScope;
        }

        public PlanGroupsBindRangeSet planGroupsBindRangeSet
        {
            get
            {
                return this.bindRangeSet;
            }
        }

        private void MyInputStyleDeliveryRange_Load(object sender, EventArgs e)
        {
            DBKey dbkey = new DBKey { Type = DBType.Account, Key = BAccount.CurrentAccount.AccountID.ToString() };
            if (this.InputStyleExportTreeView != null)
            {
                // This call fills the four lists (out parameters). They stay null until this load runs.
                BInputStyle.GetNoInputStylePlanAndGroup(dbkey, styleuuid, out treePlans, out treeGroups, out treeCheckedPlans, out treeCheckedGroups);
                this.InputStyleExportTreeView.AccountId = BAccount.CurrentAccount.AccountID;
                if (!isReviseBindScope)
                {
                    label_Tips.Text = AppSetting.NewRange;
                    this.InputStyleExportTreeView.SetNoInputStylePlanAndGroup(treePlans, treeGroups);
                }
                else
                {
                    label_Tips.Text = AppSetting.ModifyRange;
                    // In revise mode the already-bound plans and groups are added to the shown
                    // lists, so they appear in the tree and can be unchecked.
                    foreach (string plan in treeCheckedPlans)
                    {
                        treePlans.Add(plan);
                    }
                    foreach (string group in treeCheckedGroups)
                    {
                        treeGroups.Add(group);
                    }
                    this.InputStyleExportTreeView.SetNoInputStylePlanAndGroup(treePlans, treeGroups, treeCheckedPlans, treeCheckedGroups);
                }
                // Loading is called only after the lists are set, so the tree builds from them.
                this.InputStyleExportTreeView.Loading();
            }
        }

        public List<string> GetGroupuuidList()
        {
            List<string> groupuuids = new List<string>();
            // The model keeps group uuids in several lists under keys; they are flattened into one
            // list in dictionary order.
            this.InputStyleExportTreeView.GetModel().Groupuuids.Values.ToList().ForEach(r => { groupuuids.AddRange(r); });
            return groupuuids;
        }

        public TreeViewModel GetTreeViewModel()
        {
            return this.InputStyleExportTreeView.GetModel();
        }
        /// <summary>
        /// 获取新绑定组
        /// </summary>
        /// <returns></returns>
        public List<string> GetNewGroupuuidsList()
        {
            var selectedGroups = GetGroupuuidList();

            // Example: selected {A, B} and already bound {B, C} give new groups {A}; Except also
            // removes duplicates.
            var selectedAndBound = selectedGroups.Intersect(treeCheckedGroups);
            IEnumerable<string> keys = selectedGroups.Except(selectedAndBound);
            return keys.ToList();
        }
        /// <summary>
        /// 获取新取消绑定组
        /// </summary>
        /// <returns></returns>
        public List<string> GetCancelGroupuuidsList()
        {
            var selectedGroups = GetGroupuuidList();
            var selectedAndBound = selectedGroups.Intersect(treeCheckedGroups);
            // With the same example the cancelled groups are {C}: bound before but no longer
            // selected.
            IEnumerable<string> keys = treeCheckedGroups.Except(selectedAndBound);
            return keys.ToList();
        }

        public int GetPlanCount()
        {
            // Counts the plans in the tree's current model, while GetGroupCount counts the
            // flattened group list.
            return this.InputStyleExportTreeView.GetModel().Planuuids.Count;
        }
        public int GetGroupCount()
        {
            return this.GetGroupuuidList().Count;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyInputStyleDeliveryRange));
            this.label1 = new System.Windows.Forms.Label();
            this.label_Tips = new System.Windows.Forms.Label();
            this.InputStyleExportTreeView = new Melrorix.Windows.InputStyle.MyInputStyleExportTreeView();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "设置投放范围：";
            // 
            // label_Tips
            // 
            this.label_Tips.AutoSize = true;
            this.label_Tips.ForeColor = System.Drawing.Color.Crimson;
            this.label_Tips.Location = new System.Drawing.Point(28, 309);
            this.label_Tips.Name = "label_Tips";
            this.label_Tips.Size = new System.Drawing.Size(395, 36);
            this.label_Tips.TabIndex = 44;
            this.label_Tips.Text = "1.列表中只显示未添加该样式、且绑定的高级样式数量少于5个的推广组。\r\n\r\n2.投放范围详情请前往【按推广组浏览】列表中查看\r\n";
            this.label_Tips.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InputStyleExportTreeView
            // 
            this.InputStyleExportTreeView.AccountId = ((long)(0));
            this.InputStyleExportTreeView.CheckedTreeGroups = ((System.Collections.Generic.List<string>)(resources.GetObject("InputStyleExportTreeView.CheckedTreeGroups")));
            this.InputStyleExportTreeView.CheckedTreePlans = ((System.Collections.Generic.List<string>)(resources.GetObject("InputStyleExportTreeView.CheckedTreePlans")));
            this.InputStyleExportTreeView.IsCollapse = false;
            this.InputStyleExportTreeView.Location = new System.Drawing.Point(32, 42);
            this.InputStyleExportTreeView.MyUser = null;
            this.InputStyleExportTreeView.Name = "InputStyleExportTreeView";
            this.InputStyleExportTreeView.ShowTreeGroups = ((System.Collections.Generic.List<string>)(resources.GetObject("InputStyleExportTreeView.ShowTreeGroups")));
            this.InputStyleExportTreeView.ShowTreePlans = ((System.Collections.Generic.List<string>)(resources.GetObject("InputStyleExportTreeView.ShowTreePlans")));
            this.InputStyleExportTreeView.Size = new System.Drawing.Size(307, 252);
            this.InputStyleExportTreeView.TabIndex = 46;
            // 
            // MyInputStyleDeliveryRange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.InputStyleExportTreeView);
            this.Controls.Add(this.label_Tips);
            this.Controls.Add(this.label1);
            this.Name = "MyInputStyleDeliveryRange";
            this.Size = new System.Drawing.Size(740, 354);
            this.Load += new System.EventHandler(this.MyInputStyleDeliveryRange_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
