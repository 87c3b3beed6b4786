/*
 * Turns plan data into WinForms controls: a ListView built from comma-separated rows, a ComboBox
 * bound to plan objects, and tree nodes keyed "Plan_" plus the plan uuid. Which constructor was
 * used decides which methods work: ShowListView reads only the string list, and the tree and
 * drop-down methods read only the MPlan list. Every tree method uses the same key format, so nodes
 * added by AddToNode or AppendToNode are the ones RemoveTreeNodes and RefreshNode find later. A
 * plan node takes its group count and a combined online and local status from the groups
 * dictionary the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.MyControl;
using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.Present
{
    public class PlanView
    {
        /// <summary>
        /// Set only by the MPlan constructor, and null when the string constructor was used.
        /// </summary>
        private IList<MPlan> _plans;
        /// <summary>
        /// Set only by the string constructor; each entry is one comma-separated plan row.
        /// </summary>
        private IList<string> _strPlans;

        public PlanView(IList<MPlan> plans)
        {
            _plans = plans;
        }

        public PlanView(IList<string> plans)
        {
            _strPlans = plans;
        }
        public void ShowListView(ref ListView lv)
        {

            // Requires the string constructor; otherwise _strPlans is null and the loop throws.
            foreach (var item in _strPlans)
            {

                // Each row needs at least 15 fields: field 0 is the key and fields 1 to 14 are the
                // columns. For "p1,A,B,…,N" the item is named p1 and shows A through N. Fewer
                // fields throw IndexOutOfRangeException.
                string[] strRow = item.Split(',');
                ListViewItem li = new ListViewItem(new string[] { strRow[1], strRow[2], strRow[3], strRow[4], strRow[5], strRow[6], strRow[7], strRow[8], strRow[9], strRow[10], strRow[11], strRow[12], strRow[13], strRow[14] });
                // Setting the row key as the item name lets callers find items by key rather than
                // by the text shown.
                li.Name = strRow[0].ToString();
                lv.Items.Add(li);
            }

        }

        public void ShowDropDownView(ComboBox cmb)
        {
            // The enum member names are used as property names, so the EPlan names must match the
            // MPlan properties for the binding to resolve.
            cmb.DataSource = _plans;
            cmb.ValueMember = EPlan.Planuuid.ToString();
            cmb.DisplayMember = EPlan.CpcPlanName.ToString();
            // Selecting index 0 only when plans exist avoids an out-of-range selection on an empty
            // list.
            if (_plans.Count > 0)
            {
                cmb.SelectedIndex = 0;
            }
        }

        public void ShowTreeViewView(TreeView tv)
        {
            // Clearing first makes each call a full replacement, so repeated calls do not stack
            // duplicate roots.
            tv.Nodes.Clear();
            foreach (MPlan p in _plans)
            {
                // The "Plan_" + uuid name is the key that the other tree methods use to find or
                // remove this node. The Tag records the node type and the plan id.
                tv.Nodes.Add(new TreeNode
                {
                    Name = "Plan_" + p.Planuuid,
                    Tag = new TagModel { Stype = MelrorixType.Plan, Id = p.Planuuid },
                    ImageKey = "Plan",
                    SelectedImageKey = "PlanSelect",
                    ToolTipText = p.CpcPlanName,
                    Text = p.CpcPlanName
                });
            }
        }

        public void ShowTreeNodeView(TreeNode tn)
        {
            tn.Nodes.Clear();
            // Nodes are collected first and added in one AddRange call, so the child collection
            // changes only once.
            List<TreeNode> tns = new List<TreeNode>();
            TreeNode tnd;
            foreach (MPlan p in _plans)
            {
                tnd = new TreeNode
                {
                    Name = "Plan_" + p.Planuuid,
                    Tag = new TagModel { Stype = MelrorixType.Plan, Id = p.Planuuid },
                    ImageKey = "Plan",
                    SelectedImageKey = "PlanSelect",
                    ToolTipText = p.CpcPlanName,
                    Text = p.CpcPlanName
                };
                tns.Add(tnd);
            }
            tn.Nodes.AddRange(tns.ToArray());
        }

        public void AddToNode(TreeNode tn, Dictionary<string, List<MGroup>> dicPlanGroup, Font aFont)
        {
            // The node must be a MyTreeNode; for any other type the cast yields null, and using it
            // throws NullReferenceException.
            MyTreeNode mtn = tn as MyTreeNode;
            MyTreeNode tnd;
            foreach (MPlan p in _plans)
            {
                // New plan nodes go to the end of the child list, after any children already
                // there.
                tnd = GeneratePlanNode(mtn, dicPlanGroup, aFont, p);
                mtn.Nodes.Add(tnd);

            }

            // Count covers all children after the adds, not only the plans added here; with 3
            // existing nodes and 2 new plans, it becomes 5.
            mtn.Count = mtn.Nodes.Count;
        }

        public void AppendToNode(TreeNode tn, Dictionary<string, List<MGroup>> dicPlanGroup, Font aFont)
        {
            MyTreeNode mtn = tn as MyTreeNode;
            MyTreeNode tnd;
            foreach (MPlan p in _plans)
            {
                tnd = GeneratePlanNode(mtn, dicPlanGroup, aFont, p);
                // Inserting each node at index 0 puts the plans at the top in reverse order: plans
                // A, B, C end up as C, B, A above the older children.
                mtn.Nodes.Insert(0, tnd);
            }
            mtn.Count = mtn.Nodes.Count;
        }

        private MyTreeNode GeneratePlanNode(TreeNode tn, Dictionary<string, List<MGroup>> dicPlanGroup, Font aFont, MPlan p)
        {
            MyTreeNode mtn = new MyTreeNode(MyTreeNode.MelrorixType.Plan, p.Planuuid, p.Pause, p.AccountID);
            mtn.MyText = p.CpcPlanName;
            // This Count is the number of groups listed for the plan, or 0 when the dictionary has
            // no entry; it is not the node's child count.
            mtn.Count = dicPlanGroup.ContainsKey(mtn.NodeID) ? dicPlanGroup[mtn.NodeID].Count : 0;
            mtn.NodeFont = aFont;
            mtn.Pause = p.Pause;
            mtn.OnlineType = p.Tag;
            mtn.LocalType = p.LocalState;

            // The group roll-up runs after the plan's own Tag and LocalState are copied, so
            // RefreshStatus compares against those values and may overwrite them.
            if (dicPlanGroup.ContainsKey(mtn.NodeID))
            {
                RefreshStatus(mtn, dicPlanGroup[mtn.NodeID]);
            }

            // Removes an existing node with the same key from the parent unless the plan is
            // MelrorixOnline, so the caller's add does not leave a duplicate.
            if (OnlineType.MelrorixOnline != mtn.OnlineType && tn.Nodes.ContainsKey("Plan_" + p.Planuuid))
            {
                tn.Nodes.RemoveByKey("Plan_" + p.Planuuid);
            }

            return mtn;
        }

        public void RemoveTreeNodes(TreeNode tn)
        {
            MyTreeNode mtn = tn as MyTreeNode;
            foreach (MPlan p in _plans)
            {
                // RemoveByKey does nothing when the key is absent, so plans without a node are
                // skipped quietly.
                mtn.Nodes.RemoveByKey("Plan_" + p.Planuuid);
            }
            // Count is reset to the number of children left after removal.
            mtn.Count = mtn.Nodes.Count;
        }

        public void RefreshNode(TreeNode tn, Dictionary<string, List<MGroup>> dicPlanGroup, Font aFont, bool isSubStatus)
        {

            foreach (MPlan p in _plans)
            {
                // The string indexer returns null when no child has this key, so plans without a
                // node are skipped.
                MyTreeNode node = tn.Nodes["Plan_" + p.Planuuid] as MyTreeNode;

                if (node != null)
                {
                    node.MyText = p.CpcPlanName;
                    // Unlike GeneratePlanNode, this Count is the node's current child count, not
                    // the group count from the dictionary.
                    node.Count = node.Nodes.Count;

                    // With isSubStatus set, only the text and the count change; the font, pause
                    // flag and both status values keep their old values.
                    if (!isSubStatus)
                    {
                        node.NodeFont = aFont;
                        node.Pause = p.Pause;
                        node.OnlineType = p.Tag;
                        node.LocalType = p.LocalState;

                        // This lookup uses Planuuid as the key, while GeneratePlanNode uses the
                        // node's NodeID.
                        if (dicPlanGroup.ContainsKey(p.Planuuid))
                        {
                            RefreshStatus(node, dicPlanGroup[p.Planuuid]);
                        }

                    }

                }
            }

        }

        public void ShowDowloadLabel(ref Label lb, int totalCount, int currentIndex)
        {
            // Shows progress as current/total: currentIndex 3 and totalCount 10 show 3/10 after
            // the label text.
            lb.Text = string.Format("已下载的推广计划:{0}/{1}", currentIndex, totalCount);
        }

        /// <summary>
        /// 刷新计划状态
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="groups"></param>
        private void RefreshStatus(MyTreeNode tn, List<MGroup> groups)
        {
            // Any MelrorixOnline or OnlineModified group makes a plan that is not itself
            // MelrorixOnline OnlineModified.
            int index = groups.FindIndex(g => OnlineType.MelrorixOnline == g.Tag);
            // FindIndex returns -1 when no group matches, so each flag below means "at least one
            // group has this Tag".
            int indexOnline = groups.FindIndex(g => OnlineType.OnlineModified == g.Tag);
            int indexLocalModified = groups.FindIndex(g => OnlineType.LocalModified == g.Tag);
            if (index >= 0 || indexOnline >= 0)
            {
                if (OnlineType.MelrorixOnline != tn.OnlineType)
                {
                    tn.OnlineType = OnlineType.OnlineModified;
                }
            }
            // This check runs second, so it can override the first one. A MelrorixOnline plan that
            // has a LocalModified group skips the first block but ends up OnlineModified here.
            if (indexLocalModified >= 0)
            {
                if (OnlineType.LocalModified != tn.OnlineType)
                {
                    tn.OnlineType = OnlineType.OnlineModified;
                }
            }

            // Only the first non-Success group counts. For group states Success, X, Y the plan's
            // LocalType becomes X; when every group is Success, the plan keeps its own value.
            int unsuccessfulGroupIndex = groups.FindIndex(g => ErrorCode.Success != g.LocalState);
            if (unsuccessfulGroupIndex >= 0)
            {
                tn.LocalType = groups[unsuccessfulGroupIndex].LocalState;
            }

        }
    }
}
