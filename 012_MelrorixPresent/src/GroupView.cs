/*
 * Shows MGroup data in WinForms controls: a combo box bound to the group list, and child nodes
 * keyed "Group_" plus the group uuid under a given tree node. Adding and refreshing set each group
 * node's text, font, pause flag and online and local state. The node's count comes from the
 * keyword list found under its NodeID, and RefreshStatus then works out the node's online state,
 * and its parent's, from the keyword and idea lists. The dictionaries passed in map node IDs to
 * those lists, and a missing entry is treated as an empty list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RENNOTIA.Model;
using Melrorix.MyControl;
using System.Drawing;

namespace Melrorix.Present
{
    public class GroupView
    {
        /// <summary>
        /// Mgroup Data Source
        /// </summary>
        private List<MGroup> _group = null;

        /// <summary>
        /// String Array DataSource
        /// </summary>
        private IList<string> _strGroup = null;
        public GroupView(IList<string> group)
        {
            _strGroup = group;
        }

        public GroupView(List<MGroup> group)
        {
            _group = group;
        }
        /// <summary>
        ///Show group in listview
        /// </summary>
        public void ShowListView(ref ListView lv)
        { 
            foreach (string item in _strGroup)
            {
                item.Split(',');
            }
        }



        /// <summary>
        ///Show group in dropdown list,default select first item
        /// </summary>
        public void ShowDropDownView(ComboBox cmb)
        {
            // Binding is skipped for a null or empty list, so the combo box keeps its earlier
            // contents; otherwise the first group is selected.
            if (_group != null && _group.Count > 0)
            {
                cmb.DataSource = _group;                
                // The member names come from EGroup values turned into strings, so they have to
                // match MGroup property names for binding to work.
                cmb.ValueMember = EGroup.Groupuuid.ToString();
                cmb.DisplayMember = EGroup.GroupName.ToString();
                cmb.SelectedIndex = 0;

            }
        }

        /// <summary>
        ///Show group in TreeNode 
        /// </summary>
        public void ShowChildNode(TreeNode tn)
        {
            foreach (MGroup item in _group)
            {
                // Adds plain TreeNode objects tagged with a TagModel of type Group and the group
                // uuid. RefreshNode looks nodes up by the same key but casts them to MyTreeNode,
                // so it passes these nodes over.
                tn.Nodes.Add(new TreeNode{Tag = new TagModel{Stype = MelrorixType.Group, Id =item.Groupuuid},Name = "Group_"+item.Groupuuid,Text = item.GroupName, ImageKey = "Group", SelectedImageKey = "GroupSelect"});
            }
            
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="tn"></param>
        public void RefreshNode(TreeNode tn, Dictionary<string, List<MKeyWord>> dicGroupKey, Dictionary<string, List<MIdea>> dicGroupIdea, Font aFont)
        {
            foreach (MGroup item in _group)
            {
                // Only groups whose node already exists under tn are refreshed; a missing key or a
                // node that is not a MyTreeNode gives null.
                MyTreeNode tnGroup = tn.Nodes["Group_" + item.Groupuuid] as MyTreeNode;
                if (tnGroup != null)
                {
                    tnGroup.MyText = item.GroupName;
                    tnGroup.NodeFont = aFont;

                    // The count is the number of keywords listed under the node's ID; for example,
                    // five keywords give 5, and no entry gives 0.
                    tnGroup.Count = dicGroupKey.ContainsKey(tnGroup.NodeID) ? dicGroupKey[tnGroup.NodeID].Count : 0;
                    MyTreeNode parent = tn as MyTreeNode;
                    // A group shows as paused if either the group itself or its parent node is
                    // paused.
                    tnGroup.Pause = item.Pause || parent.Pause;                    
                    tnGroup.OnlineType = item.Tag;
                    tnGroup.LocalType = item.LocalState;
                    // Like the count above, a group with no entry is refreshed with an empty list.
                    RefreshStatus(tnGroup, dicGroupKey.ContainsKey(tnGroup.NodeID) ? dicGroupKey[tnGroup.NodeID] : new List<MKeyWord>(), dicGroupIdea.ContainsKey(tnGroup.NodeID) ? dicGroupIdea[tnGroup.NodeID] : new List<MIdea>());
                }
            }
        }

        /// <summary>
        /// 追加到节点
        /// </summary>
        /// <param name="tn"></param>
        public void AddToNode(long accoundid,TreeNode tn, Dictionary<string, List<MKeyWord>> dicGroupKey, Dictionary<string, List<MIdea>> dicGroupIdea, Font aFont)
        {
            MyTreeNode parent = tn as MyTreeNode;
            foreach (MGroup item in _group)
            {
                // GenerateGroupNode may remove an existing node with the same key before the new
                // node is added at the end.
                MyTreeNode tnGroup = GenerateGroupNode(accoundid,parent, dicGroupKey, dicGroupIdea, aFont, item);                

                parent.Nodes.Add(tnGroup);
            }
            // Set after all additions and replacements; for example, 3 existing children plus 2
            // new groups gives 5.
            parent.Count = parent.Nodes.Count;
        }


        /// <summary>
        /// 追加到节点(InsertTop)
        /// </summary>
        /// <param name="tn"></param>
        public void AppendToNode(long accoundid, TreeNode tn, Dictionary<string, List<MKeyWord>> dicGroupKey, Dictionary<string, List<MIdea>> dicGroupIdea, Font aFont)
        {
            MyTreeNode parent = tn as MyTreeNode;
            foreach (MGroup item in _group)
            {
                MyTreeNode tnGroup = GenerateGroupNode(accoundid, parent, dicGroupKey, dicGroupIdea, aFont, item);

                // Insert(0) puts each group at the top, so the groups end up in reverse list
                // order: groups A then B show as B above A.
                parent.Nodes.Insert(0,tnGroup);
            }
            parent.Count = parent.Nodes.Count;
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        /// <param name="tn"></param>
        public void RemoveNode(TreeNode tn)
        {
            MyTreeNode parent = tn as MyTreeNode;
            foreach (MGroup item in _group)
            {
                // Null entries in the group list are skipped.
                if (item != null)
                {
                    parent.Nodes.RemoveByKey("Group_" + item.Groupuuid);
                }
            }
            // The parent's Count is set to the number of children left after removal.
            parent.Count = parent.Nodes.Count;
        }

        /// <summary>
        /// 生成Group树节点
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private MyTreeNode GenerateGroupNode(long accoundid, TreeNode tn, Dictionary<string, List<MKeyWord>> dicGroupKey, Dictionary<string, List<MIdea>> dicGroupIdea, Font aFont, MGroup g)
        {                       
             MyTreeNode tnGroup = new MyTreeNode(MyTreeNode.MelrorixType.Group, g.Groupuuid, g.Pause,accoundid);

            tnGroup.MyText = g.GroupName;
            tnGroup.NodeFont = aFont;

            tnGroup.Count = dicGroupKey.ContainsKey(tnGroup.NodeID) ? dicGroupKey[tnGroup.NodeID].Count : 0;
            MyTreeNode parent = tn as MyTreeNode;
            tnGroup.Pause = g.Pause || parent.Pause;
            tnGroup.OnlineType = g.Tag;
            tnGroup.LocalType = g.LocalState;

            // An existing node with this key is removed, unless the group's online state is Add,
            // in which case the existing node is left in place.
            if (MelrorixEnum.OnlineType.Add!=tnGroup.OnlineType && tn.Nodes.ContainsKey("Group_" + g.Groupuuid) == true)
            {
                tn.Nodes.RemoveByKey("Group_" + g.Groupuuid);
            }

            // This runs before the caller attaches the node, so tnGroup.Parent is still null
            // inside RefreshStatus and only the node's own state changes on this path.
            RefreshStatus(tnGroup, dicGroupKey.ContainsKey(tnGroup.NodeID) ? dicGroupKey[tnGroup.NodeID] : new List<MKeyWord>(), dicGroupIdea.ContainsKey(tnGroup.NodeID) ? dicGroupIdea[tnGroup.NodeID] : new List<MIdea>());
            
            return tnGroup;
        }

        /// <summary>
        /// 根据本地变化，刷新当前节点状态
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="ideas"></param>
        private void RefreshStatus(MyTreeNode tn, List<MKeyWord> keys, List<MIdea> ideas)
        {
            //创建需要先判断
            int index = keys.FindIndex(k => MelrorixEnum.OnlineType.Add == k.Tag);
            // FindIndex returns -1 when nothing matches, so each index below is non-negative only
            // when at least one keyword or idea has that Tag.
            int indexIdea = ideas.FindIndex(i => MelrorixEnum.OnlineType.Add == i.Tag);

            //排队需要先判断
            int indexUp = keys.FindIndex(k => MelrorixEnum.OnlineType.ToBeUpdatedOnline == k.Tag);
            int indexIdeaUp = ideas.FindIndex(i => MelrorixEnum.OnlineType.ToBeUpdatedOnline == i.Tag);

            //审核通过后创建需要先判断
            int indexAccepted = keys.FindIndex(k => MelrorixEnum.OnlineType.Accepted == k.Tag);
            int indexIdeaAccepted = ideas.FindIndex(i => MelrorixEnum.OnlineType.Accepted == i.Tag);

            // Pending items (Add or ToBeUpdatedOnline) take precedence over Accepted ones; for
            // example, one Add keyword and one Accepted idea lead here. The node becomes
            // ToBeUpdatedOnline unless it is in Add state, and so does the parent unless the
            // parent is in Add state.
            if (index >= 0 || indexIdea >= 0 || indexUp >= 0 || indexIdeaUp >= 0)
            {
                if (MelrorixEnum.OnlineType.Add != tn.OnlineType)
                {
                    tn.OnlineType = MelrorixEnum.OnlineType.ToBeUpdatedOnline;
                    MyTreeNode parent = tn.Parent as MyTreeNode;
                    if (parent != null && MelrorixEnum.OnlineType.Add != parent.OnlineType)
                    {
                        parent.OnlineType = MelrorixEnum.OnlineType.ToBeUpdatedOnline;
                    }
                }
            }
            else if (indexAccepted >= 0 || indexIdeaAccepted >= 0)
            {
                // With only Accepted items, a node not already Accepted becomes ToBeUpdatedOnline,
                // and so does a parent that is not in Add state.
                if (MelrorixEnum.OnlineType.Accepted != tn.OnlineType)
                {
                    tn.OnlineType = MelrorixEnum.OnlineType.ToBeUpdatedOnline;
                    MyTreeNode parent = tn.Parent as MyTreeNode;
                    if (parent != null && MelrorixEnum.OnlineType.Add != parent.OnlineType)
                    {
                        parent.OnlineType = MelrorixEnum.OnlineType.ToBeUpdatedOnline;
                    }
                }
            }
            else
            {
                // With no pending or accepted items, the node is set Off whatever its earlier
                // state was.
                tn.OnlineType = MelrorixEnum.OnlineType.Off;
                MyTreeNode parent = tn.Parent as MyTreeNode;
                if (parent != null)
                {
                    // Reached with no pending or accepted items; the parent is set Off only when no
                    // other group under it is still pending.
                    bool siblingPending = false;
                    foreach (TreeNode node in parent.Nodes)
                    {
                        MyTreeNode sibling = node as MyTreeNode;
                        if (sibling != null && sibling != tn && MelrorixEnum.OnlineType.ToBeUpdatedOnline == sibling.OnlineType)
                        {
                            siblingPending = true;
                        }
                    }
                    if (!siblingPending)
                    {
                        parent.OnlineType = MelrorixEnum.OnlineType.Off;
                    }
                }
            }

            //本地操作优先级较高
            int indexK = keys.FindIndex(k => MelrorixEnum.ErrorCode.Ok != k.LocalState);
            int indexI = ideas.FindIndex(i => MelrorixEnum.ErrorCode.Ok != i.LocalState);
            // The first keyword in list order whose LocalState is not Ok sets the LocalType of
            // both the node and its parent. With two such keywords, only the first one's state is
            // shown, and with none, LocalType keeps the value the caller set.
            if (indexK >= 0)
            {
                tn.LocalType = keys[indexK].LocalState;
                MyTreeNode parent = tn.Parent as MyTreeNode;
                if (parent == null)
                {
                    return;
                }
                parent.LocalType = keys[indexK].LocalState;
            }
        }

    }
}
