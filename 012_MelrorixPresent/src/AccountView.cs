/*
 * Builds account lists for WinForms controls from the user list given at construction. It fills a
 * combo box bound to copies that hold only AccountID and Name, and adds top-level tree nodes keyed
 * "User_" plus the account ID. Each node's text and online and local state come from a fresh
 * BAccount.GetAccountByAccountId lookup, both when nodes are added and when they are refreshed.
 * RemoveTreeNodes and RefreshNode find nodes by that same key, so they only reach nodes added
 * earlier by AddToTree or AppendToTree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Melrorix.MyControl;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;

namespace Melrorix.Present
{
    public class AccountView
    {
        /// <summary>
        /// May be null when passed to the constructor; only ShowDropdownlist replaces a null list
        /// with an empty one.
        /// </summary>
        private IList<MUser> _users = null;

        public AccountView(IList<MUser> users)
        {
            _users = users;
        }

        /// <summary>
        /// 显示下拉框
        /// </summary>
        /// <param name="cmb"></param>
        public void ShowDropdownlist(ComboBox cmb)
        {       
            cmb.Items.Clear();
            if (_users == null)
            {
                _users = new List<MUser>();
            }
            // Binds to new MUser objects carrying only AccountID and Name, so the combo box never
            // holds the caller's user objects.
            List<MUser> tmp = new List<MUser>();
            foreach (MUser u in _users)
            {
                tmp.Add(new MUser { AccountID = u.AccountID, Name = u.Name });
            }
            cmb.DataSource = tmp;
            // These names match MUser properties, so SelectedValue gives the AccountID and the
            // visible text is the Name.
            cmb.ValueMember = "AccountID";
            cmb.DisplayMember = "Name";           
        }

        /// <summary>
        /// 添加账户
        /// </summary>
        /// <param name="tree"></param>
        public void AddToTree(TreeView tree)
        {
            foreach (MUser u in _users)
            {
                // GenerateAccountNode first removes any node with the same key, so calling this
                // again replaces each account's node instead of duplicating it. An account that
                // fails to load gives a blank MyTreeNode, and that node is still added.
                MyTreeNode tn = GenerateAccountNode(tree, u);                

                tree.Nodes.Add(tn);
            }
        }

        /// <summary>
        /// 刷新账户
        /// </summary>
        /// <param name="tree"></param>
        public void AppendToTree(TreeView tree)
        {
            foreach (MUser u in _users)
            {
                // Same steps as AddToTree: each account's node is regenerated and added at the end
                // of the tree's top-level nodes.
                MyTreeNode tn = GenerateAccountNode(tree, u);
                
                tree.Nodes.Add(tn);
            }
        }

        /// <summary>
        /// 根据账户产生树节点
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="u"></param>
        /// <returns></returns>
        private static MyTreeNode GenerateAccountNode(TreeView tree, MUser u)
        {
            // The lookup key is a DBType.AccountItem key built from the account ID; a null result
            // leads to a blank node.
            MAccount a = RENNOTIA.Bll.BAccount.GetAccountByAccountId(new DBKey { Type = DBType.AccountItem, Key = u.AccountID.ToString() }, u.AccountID);
            if (a == null)
            {
                return new MyTreeNode();
            }

            // The node is built as MelrorixType.Plan from the account's uuid and ID, and its Name
            // becomes the key that removal and refresh search by.
            MyTreeNode tn = new MyTreeNode(MyTreeNode.MelrorixType.Plan, a.Accountuuid, false, u.AccountID);
            tn.Name = "User_" + a.AccountID.ToString();
            tn.NodeFont = tree.Font;            
            tn.OnlineType = a.Tag;
            tn.LocalType = a.LocalState;
            
            tn.MyText = a.AccountName;
            // A node already in the tree under this key is dropped before the new one is returned;
            // for example, an existing "User_42" is removed when account 42 is generated again.
            if (tree.Nodes.ContainsKey(tn.Name))
            {
                tree.Nodes.RemoveByKey(tn.Name);
            }
            return tn;
        }

        public void RemoveTreeNodes(TreeView tree)
        {
            foreach (MUser u in _users)
            {
                // RemoveByKey does nothing when no node has the key, so users whose nodes were
                // never added are passed over.
                tree.Nodes.RemoveByKey("User_" + u.AccountID.ToString());                
            }
            return;
        }
        /// <summary>
        /// 刷新树上账户属性
        /// </summary>
        /// <param name="tree"></param>
        public void RefreshNode(TreeView tree)
        {
            foreach (MUser u in _users)
            {
                // The as cast gives null for a missing key or a node that is not a MyTreeNode, and
                // that user is skipped.
                MyTreeNode tn = tree.Nodes["User_" + u.AccountID.ToString()] as MyTreeNode;
                if (tn != null)
                {
                    // An account that can no longer be loaded leaves its node as it was.
                    MAccount a = RENNOTIA.Bll.BAccount.GetAccountByAccountId(new DBKey { Type = DBType.AccountItem, Key = u.AccountID.ToString() }, u.AccountID);
                    if (a == null)
                    {
                        continue;
                    }
                    tn.MyText = a.AccountName;
                    tn.NodeFont = tree.Font;                    
                    tn.OnlineType = a.Tag;
                    tn.LocalType = a.LocalState;
                    // Count is set to the number of child nodes under the account node at this
                    // moment.
                    tn.Count = tn.Nodes.Count;
                }
            }
            return;
        }

    }
}
