/*
 * Builds an export tree for one account: an account root node, its plan nodes, and a blank child
 * under each plan whose UUID is a key of the dictionary passed to LoadNoIdeaPlanAndGroup. The
 * current plan is remembered by index while the plans are scanned. It is then expanded so its
 * matching group node can be checked, or the plan node itself is checked when no group is current.
 * Only after that are plans missing from the dictionary removed, so the remembered index still
 * points at the right node.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite;
using RENNOTIA.Model;
using TraceFramework;
using MessageBox = System.Windows.Forms.MessageBox;
using TreeView = System.Windows.Forms.TreeView;

namespace Melrorix.Windows.MyControl
{
    //创意导出树
    public class MySuperExtraExportTreeView : MyExportTreeView
    {
        public void LoadNoIdeaPlanAndGroup(Dictionary<string, List<string>> planGroupDic)
        {
            planGrpUuids = planGroupDic;
        }

        public override void ShowTreeNodes()//创意级别树拓展
        {
            // Clearing comes before the account check, so a null account leaves an empty tree.
            TV_AccountSummary.Nodes.Clear();

            var node = new TreeNode();

            if (_account == null) return;

            // The same tag is set on the root node and on the control itself.
            node.Tag = Tag = new TagModel { Stype = MelrorixType.Account, UUID = _account.Accountuuid };
            node.Name = "Account_" + _accountid;

            node.Text = BAccount.GetAccountByAccountId(aDbkey, _accountid).AccountName;
            node.ImageKey = "Account";
            node.SelectedImageKey = "AccountSelect";

            TV_AccountSummary.Nodes.Add(node);

            //默认加载计划名称
            ShowTreeNodeView(BPlan.GetPlanByAccountuuid(aDbkey, _account.Accountuuid), TV_AccountSummary.Nodes[0]);

            // Suspends repainting while placeholder children are added to many plan nodes.
            TV_AccountSummary.BeginUpdate();

            var delIndex = new List<int>();
            var i = 0;
            var pin = -1;
            foreach (TreeNode pn in TV_AccountSummary.Nodes[0].Nodes)
            {
                var pTag = pn.Tag as TagModel;
                if (BPlan.CurrentPlan != null && BPlan.CurrentPlan.Planuuid == pTag.UUID)
                {
                    // pin stays -1 when no plan matches, and then no plan is expanded or checked.
                    pin = i;
                }

                if (planGrpUuids.ContainsKey(pTag.UUID))//如果是无创意的分组，后面就不用判断是否有推广组创意了
                {
                    var nodeP = new TreeNode();
                    // A blank child gives the plan node an expand glyph even though its real
                    // children are not added here.
                    pn.Nodes.Add(nodeP);
                }
                else
                {
                    // Indexes are only collected here, because removing nodes inside this foreach
                    // would change the collection being enumerated.
                    delIndex.Add(i);
                }
                i++;
            }
            TV_AccountSummary.EndUpdate();
            TV_AccountSummary.Nodes[0].Expand();

            if (BPlan.CurrentPlan != null && pin >= 0)
            {
                if (BGroup.CurrentGroup != null)
                {
                    TV_AccountSummary.Nodes[0].Nodes[pin].Expand();
                    foreach (TreeNode gn in TV_AccountSummary.Nodes[0].Nodes[pin].Nodes)
                    {
                        var gTag = gn.Tag as TagModel;

                        if (BGroup.CurrentGroup.Groupuuid == gTag.UUID)
                        {
                            gn.Checked = true;
                            CommonMethod.DoTreeView(gn);
                        }
                    }
                }
                else
                {
                    TV_AccountSummary.Nodes[0].Nodes[pin].Checked = true;
                    CommonMethod.DoTreeView(TV_AccountSummary.Nodes[0].Nodes[pin]);
                }
            }

            // Removes from the highest index down: with delIndex {1, 3}, removing 1 first would
            // shift the node at 3 to 2, and RemoveAt(3) would then remove the wrong node.
            for (int j = delIndex.Count - 1; j >= 0; j--)
            {
                TV_AccountSummary.Nodes[0].Nodes.RemoveAt(delIndex[j]);
            }
        }
    }
}
