using System;
using System.Windows.Forms;
using Melrorix.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using TabItem = Melrorix.MyControl.MyControl.TabItem;

namespace Melrorix.Windows
{
    /// <summary>
    /// Asks for the plan (or plan and group) that pasted items go to when none is current: lists the current
    /// account's plans, with their groups for SelectGroup; OK makes the choice current and returns Yes.
    /// </summary>
    public partial class MyPaste : MyDialogForm
    {
        private readonly PasteType pasteType;
        private readonly DBKey dbKey;

        public MyPaste(PasteType type)
        {
            InitializeComponent();
            pasteType = type;
            HeaderText = type == PasteType.SelectPlan ? "选择推广计划" : "选择推广组";
            dbKey = BAccount.GetDBKey();
            foreach (MPlan plan in BPlan.GetListTree(dbKey, MyTools.SortMode.ByName, MyTools.SortAscending.ASC))
            {
                TreeNode planNode = treeView_Target.Nodes.Add(plan.Planuuid, plan.CpcPlanName);
                if (type == PasteType.SelectGroup)
                {
                    foreach (MGroup group in BGroup.GetListTree(dbKey, plan.Planuuid, MyTools.SortMode.ByName, MyTools.SortAscending.ASC))
                    {
                        planNode.Nodes.Add(group.Groupuuid, group.GroupName);
                    }
                }
            }
            treeView_Target.ExpandAll();
        }

        /// <summary>The tab whose items are pasted.</summary>
        public TabItem EditType { get; set; }

        private void button_OK_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView_Target.SelectedNode;
            if (node == null || (pasteType == PasteType.SelectGroup && node.Level != 1))
            {
                new MyMessageDialog("提示", pasteType == PasteType.SelectPlan ? "请选择推广计划" : "请选择推广组", DialogType.WARNING).ShowDialog(this);
                return;
            }
            TreeNode planNode = node.Level == 0 ? node : node.Parent;
            BPlan.CurrentPlan = BPlan.GetModelTree(dbKey, planNode.Name);
            BGroup.CurrentGroup = node.Level == 1 ? BGroup.GetModelTree(dbKey, node.Name) : null;
            DialogResult = DialogResult.Yes;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
