using System;
using System.Collections.Generic;
using System.Windows.Forms;

using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// 粘贴到: picks the groups of the current account that the copied rows are pasted into.
    /// </summary>
    public partial class FormPasteTo : MyDialogForm
    {
        /// <summary> 选中的推广组 </summary>
        public List<MGroup> GroupModels { get; private set; }

        public FormPasteTo()
        {
            InitializeComponent();
            GroupModels = new List<MGroup>();
            DBKey key = new DBKey { Type = DBType.Custom, Key = BAccount.CurrentAccount.AccountID.ToString() };
            foreach (MPlan plan in BPlan.GetListTree(key, MyTools.SortMode.ByName, MyTools.SortAscending.Ascending))
            {
                if (plan.Tag == OnlineType.Deleted)
                {
                    continue;
                }
                TreeNode planNode = tvGroups.Nodes.Add(plan.CpcPlanName);
                foreach (MGroup group in BGroup.GetGroupByPlanuuid(key, plan.Planuuid))
                {
                    if (group.Tag != OnlineType.Deleted)
                    {
                        planNode.Nodes.Add(new TreeNode(group.GroupName) { Tag = group });
                    }
                }
            }
        }

        private void tvGroups_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Checking a plan checks its groups; the event only cascades from user actions.
            if (e.Action != TreeViewAction.Unknown)
            {
                foreach (TreeNode node in e.Node.Nodes)
                {
                    node.Checked = e.Node.Checked;
                }
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            foreach (TreeNode planNode in tvGroups.Nodes)
            {
                foreach (TreeNode node in planNode.Nodes)
                {
                    if (node.Checked)
                    {
                        GroupModels.Add((MGroup)node.Tag);
                    }
                }
            }
            base.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
