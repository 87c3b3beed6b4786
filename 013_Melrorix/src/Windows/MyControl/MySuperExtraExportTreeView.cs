/*
 * Builds an account tree that keeps only the plans found as keys in a plan-to-groups map, and
 * pre-checks the current plan or group. The map must be passed in through LoadNoIdeaPlanAndGroup
 * before ShowTreeNodes runs, because ShowTreeNodes reads it to filter plans. The base view's
 * presenter supplies the plan nodes. Pruning runs last, so the stored node positions stay valid
 * while selection is applied.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Melrorix.Present;
using RENNOTIA.Bll;
using RENNOTIA.Model;


namespace Melrorix.Windows.MyControl
{
    public class MySuperExtraExportTreeView : MyExportTreeView
    {
        /// <summary>
        /// Stores the map as given; only its keys are read here, and they are compared with plan
        /// uuids.
        /// </summary>
        public void LoadNoIdeaPlanAndGroup(Dictionary<string, List<string>> planGroupDic)
        {
            planGrpUuids = planGroupDic;
        }

        /// <summary>
        /// 显示列表
        /// </summary>
        public override void ShowTreeNodes()
        {
            // Clearing before the null check means a missing account leaves an empty tree rather
            // than stale nodes.
            TV_AccountSummary.Nodes.Clear();
            TreeNode accountNode = new TreeNode();
            if (null == _account)
            {
                return;
            }

            // The same TagModel is assigned to both the root node and the control's own Tag.
            accountNode.Tag = Tag = new TagModel()
                {
                    Stype = MelrorixType.TYPE_WEB_ACCOUNT, 
                    Id = _account.Accountuuid
                };
            accountNode.Name = "Account_" + _accountid.ToString();
            accountNode.Text = BAccount.GetAccountByAccountId(aDbkey, _accountid).AccountName;
            accountNode.ImageKey = "Account";
            accountNode.SelectedImageKey = "AccountSelect";
            TV_AccountSummary.Nodes.Add(accountNode);
            // Fills the root with plan nodes; the loop below reads each node's TagModel Id as the
            // plan uuid.
            _planPresenter.ShowPlan(BPlan.GetPlanByAccountuuid(aDbkey, _account.Accountuuid)).
              ShowTreeNodeView(TV_AccountSummary.Nodes[0]);

            TV_AccountSummary.BeginUpdate();
            // indexlist collects the positions of plans to drop; index holds the current plan's
            // position, or -1 if it is absent.
            List<int> indexlist = new List<int>();
            int ii = 0;
            int index = -1;
            foreach (TreeNode tn in TV_AccountSummary.Nodes[0].Nodes)
            {
                TagModel tm = tn.Tag as TagModel;
                //获取选中节点的下标 
                if (BPlan.CurrentPlan != null && BPlan.CurrentPlan.Planuuid == tm.Id)
                {
                    index = ii;
                }

                if (planGrpUuids.ContainsKey(tm.Id))
                {
                    // An empty child gives the plan node an expand sign in the tree.
                    TreeNode pnode = new TreeNode();
                    tn.Nodes.Add(pnode);
                }
                else
                {
                    indexlist.Add(ii);
                }
                ii++;
            }
            TV_AccountSummary.EndUpdate();

            TV_AccountSummary.Nodes[0].Expand();

            // Selection runs before pruning because index counts the unpruned list. If a group is
            // current, only matching group nodes under that plan are checked; otherwise the plan
            // node itself is checked.
            if (BPlan.CurrentPlan != null && index >= 0)
            {
                if (BGroup.CurrentGroup != null) //如果选中推广组和计划
                {
                    TV_AccountSummary.Nodes[0].Nodes[index].Expand();
                    foreach (TreeNode tn in TV_AccountSummary.Nodes[0].Nodes[index].Nodes)
                    {
                        TagModel tm = tn.Tag as TagModel;
                        if (BGroup.CurrentGroup.Groupuuid == tm.Id)
                        {
                            tn.Checked = true;
                            CommonMethod.DoTreeView(tn);
                        }
                    }
                }
                else
                {
                    //如果只选中了推广计划
                    TV_AccountSummary.Nodes[0].Nodes[index].Checked = true;
                    CommonMethod.DoTreeView(TV_AccountSummary.Nodes[0].Nodes[index]);
                }
            }


            // Removing from the highest index down keeps lower indices valid: with plans 0,1,2 and
            // indexlist [0,2], removing 2 then 0 leaves plan 1, whereas going upward would shift
            // old plan 2 to position 1 before RemoveAt(2).
            for (int jj = indexlist.Count - 1; jj >= 0; jj--)
            {
                TV_AccountSummary.Nodes[0].Nodes.RemoveAt(indexlist[jj]);
            }
        }

    }
}
