using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Melrorix.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using ErrorCode = RENNOTIA.Model.MelrorixEnum.ErrorCode;
using OnlineType = RENNOTIA.Model.MelrorixEnum.OnlineType;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 左侧账户树：账户 → 推广计划 → 推广组。计划在账户展开时、推广组在计划展开时才从本地库读取。
    /// </summary>
    public class MyAccount : UserControl
    {
        public delegate void NodeSelectHandler(MyTreeNode.MelrorixType MelrorixType);
        public delegate void NodeDoubleClickHandler(MyTreeNode.MelrorixType sType);

        /// <summary>
        /// 选中后调用，用于切换可用的tab页
        /// </summary>
        public event NodeSelectHandler OnSelectNode;

        /// <summary>
        /// 双击后调用，用于跳转tab页
        /// </summary>
        public event NodeDoubleClickHandler OnNodeDoubleClicked;

        public MyTreeView treeView_plan;

        private class MyNodesModel
        {
            public MyTreeNode Account;
            public Dictionary<string, MyTreeNode> MyNodesPlan = new Dictionary<string, MyTreeNode>();
            public Dictionary<string, MyTreeNode> MyNodesGroup = new Dictionary<string, MyTreeNode>();
        }

        /// <summary>
        /// 按账户uuid索引的节点
        /// </summary>
        private readonly Dictionary<string, MyNodesModel> MyNodesAll = new Dictionary<string, MyNodesModel>();

        /// <summary>
        /// 程序自己选中节点时不触发选择事件
        /// </summary>
        private bool _isLoading;

        public MyTools.SortMode SortMode { get; set; }

        public MyTools.SortAscending SortAscending { get; set; }

        public MyAccount()
        {
            treeView_plan = new MyTreeView();
            treeView_plan.Dock = DockStyle.Fill;
            treeView_plan.BorderStyle = BorderStyle.None;
            treeView_plan.HideSelection = false;
            treeView_plan.BackColor = RENNOTIA.Common.MyColor.TreeViewBackground;
            treeView_plan.Name = "treeView_plan";
            treeView_plan.BeforeExpand += new TreeViewCancelEventHandler(treeView_plan_BeforeExpand);
            treeView_plan.AfterSelect += new TreeViewEventHandler(treeView_plan_AfterSelect);
            treeView_plan.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(treeView_plan_NodeMouseDoubleClick);
            this.Controls.Add(treeView_plan);
            this.Name = "MyAccount";
        }

        #region 加载

        /// <summary>
        /// 启动时加载：读取账户列表，建立账户节点，展开并选中当前账户。
        /// </summary>
        public void LoadingMain()
        {
            Loading();
            NodesAccountLoading();
        }

        /// <summary>
        /// 未加载用户时读取用户和当前账户
        /// </summary>
        public void Loading()
        {
            if (BUser.CurrentUsers == null)
            {
                BUser.CurrentUsers = MyClass.Common.LoadingUsers(this) ?? new List<MUser>();
            }
        }

        /// <summary>
        /// 选择账户加载更新节点
        /// </summary>
        public void LoadNodes(MAccount acc)
        {
            if (acc == null)
            {
                return;
            }
            BAccount.CurrentAccount = acc;
            BUser.CurrentUser = BUser.GetModelByUseruuid(acc.Accountuuid);
            OnUi(() =>
            {
                MyNodesModel model;
                if (MyNodesAll.TryGetValue(acc.Accountuuid, out model))
                {
                    LoadPlanNodes(model);
                }
            });
        }

        /// <summary>
        /// 重建整棵树：每个账户一个根节点，当前账户的计划随即载入并展开。
        /// </summary>
        public void NodesAccountLoading()
        {
            OnUi(() =>
            {
                _isLoading = true;
                try
                {
                    treeView_plan.BeginUpdate();
                    treeView_plan.Nodes.Clear();
                    MyNodesAll.Clear();
                    if (BUser.CurrentUsers == null)
                    {
                        return;
                    }
                    foreach (MUser user in BUser.CurrentUsers)
                    {
                        var node = new MyTreeNode(MyTreeNode.MelrorixType.User, user.Useruuid, false, user.AccountID);
                        node.NodeFont = treeView_plan.Font;
                        // MyTreeView draws a selected node in its ForeColor, which only LocalType sets otherwise.
                        node.ForeColor = System.Drawing.Color.Black;
                        node.MyText = user.Name;
                        node.Text = user.Name;
                        // 计划在展开时才读取，先放一个空子节点显示展开符号
                        node.Nodes.Add(new MyTreeNode { Name = node.NodeType.ToString(), MyText = "" });
                        MyNodesAll[user.Useruuid] = new MyNodesModel { Account = node };
                        treeView_plan.Nodes.Add(node);
                    }
                    if (BUser.CurrentUser != null && MyNodesAll.ContainsKey(BUser.CurrentUser.Useruuid))
                    {
                        var model = MyNodesAll[BUser.CurrentUser.Useruuid];
                        LoadPlanNodes(model);
                        model.Account.Expand();
                    }
                }
                finally
                {
                    treeView_plan.EndUpdate();
                    SelectNode();
                    _isLoading = false;
                    var selected = treeView_plan.SelectedNode as MyTreeNode;
                    if (selected != null && OnSelectNode != null)
                    {
                        OnSelectNode(selected.NodeType);
                    }
                }
            });
        }

        private void LoadPlanNodes(MyNodesModel model)
        {
            MyTreeNode account = model.Account;
            DBKey key = account.DBKey;
            account.Nodes.Clear();
            model.MyNodesPlan.Clear();
            model.MyNodesGroup.Clear();
            var count = BGroup.GetCountGroupByColumnPlanuuid(key);
            var errors = BOther.GetAllErrorCodePlan(key);
            var tags = BOther.GetAllOnlineTypePlan(key);
            var list = BPlan.GetListTree(key, SortMode, SortAscending);
            foreach (MPlan p in list)
            {
                int groupcount;
                count.TryGetValue(p.Planuuid, out groupcount);
                var nodeplan = NewNode(MyTreeNode.MelrorixType.Plan, p.Planuuid, p.Pause, key);
                model.MyNodesPlan[p.Planuuid] = nodeplan;
                SetMyTreeNodePlan(nodeplan, p, groupcount, errors, tags);
                account.Nodes.Add(nodeplan);
            }
            account.IsFirstLoading = true;
            account.Count = list.Count;
        }

        private void LoadGroupNodes(MyNodesModel model, MyTreeNode nodeplan)
        {
            DBKey key = nodeplan.DBKey;
            var list = BGroup.GetListTree(key, nodeplan.NodeID, SortMode, SortAscending);
            var kwdsCount = BKeyWord.GetCountGroupByColumnGroupuuid2(key, EKeyWord.Planuuid, new string[] { nodeplan.NodeID });
            var errors = BOther.GetAllErrorCodeGroup(key, nodeplan.NodeID);
            var tags = BOther.GetAllOnlineTypeGroup(key, nodeplan.NodeID);
            nodeplan.Nodes.Clear();
            foreach (MGroup g in list)
            {
                int kwdcount;
                kwdsCount.TryGetValue(g.Groupuuid, out kwdcount);
                var nodegroup = NewNode(MyTreeNode.MelrorixType.Group, g.Groupuuid, g.Pause, key);
                model.MyNodesGroup[g.Groupuuid] = nodegroup;
                nodeplan.Nodes.Add(nodegroup);
                SetMyTreeNodeGroup(nodegroup, g, kwdcount, errors, tags);
            }
            nodeplan.IsFirstLoading = true;
        }

        private MyTreeNode NewNode(MyTreeNode.MelrorixType type, string id, bool pause, DBKey key)
        {
            var node = new MyTreeNode { NodeType = type, NodeID = id, Pause = pause, DBKey = key };
            node.Name = string.Format("{0}_{1}", type, id);
            node.NodeFont = treeView_plan.Font;
            return node;
        }

        private void SetMyTreeNodePlan(MyTreeNode node, MPlan p, int groupcount, Dictionary<string, int> errors, Dictionary<string, int> tags)
        {
            int temp;
            node.MyText = p.CpcPlanName;
            node.Count = groupcount;
            node.Pause = p.Pause;
            node.LocalType = p.LocalState == ErrorCode.None && errors.TryGetValue(p.Planuuid, out temp) ? (ErrorCode)temp : p.LocalState;
            node.OnlineType = p.Tag == OnlineType.None && tags.TryGetValue(p.Planuuid, out temp) ? (OnlineType)temp : p.Tag;
        }

        private void SetMyTreeNodeGroup(MyTreeNode node, MGroup g, int count, Dictionary<string, int> errors, Dictionary<string, int> tags)
        {
            int temp;
            node.MyText = g.GroupName;
            node.Count = count;
            node.Pause = g.Pause;
            node.LocalType = g.LocalState == ErrorCode.None && errors.TryGetValue(g.Groupuuid, out temp) ? (ErrorCode)temp : g.LocalState;
            node.OnlineType = g.Tag == OnlineType.None && tags.TryGetValue(g.Groupuuid, out temp) ? (OnlineType)temp : g.Tag;
        }

        #endregion

        #region 选中与展开

        /// <summary>
        /// 按当前账户、计划、组选中节点
        /// </summary>
        public void SelectNode()
        {
            string accuuid = BUser.CurrentUser == null ? string.Empty : BUser.CurrentUser.Useruuid;
            string planuuid = BPlan.CurrentPlan == null ? string.Empty : BPlan.CurrentPlan.Planuuid;
            string groupuuid = BGroup.CurrentGroup == null ? string.Empty : BGroup.CurrentGroup.Groupuuid;
            OnUi(() => SelectNode(accuuid, planuuid, groupuuid, false));
        }

        /// <summary>
        /// 展开当前计划并选中当前组
        /// </summary>
        public void ExpendLeftPlan()
        {
            if (BUser.CurrentUser == null || BPlan.CurrentPlan == null)
            {
                return;
            }
            ExpandPlan(BUser.CurrentUser.Useruuid, BPlan.CurrentPlan.Planuuid, BGroup.CurrentGroup == null ? string.Empty : BGroup.CurrentGroup.Groupuuid);
        }

        /// <summary>
        /// 展开指定计划，有组时选中组
        /// </summary>
        public void ExpandPlan(string accuuid, string planuuid, string groupuuid)
        {
            if (string.IsNullOrEmpty(planuuid))
            {
                return;
            }
            OnUi(() => SelectNode(accuuid, planuuid, groupuuid, true));
        }

        private void SelectNode(string accuuid, string planuuid, string groupuuid, bool expand)
        {
            MyNodesModel model;
            if (string.IsNullOrEmpty(accuuid) || !MyNodesAll.TryGetValue(accuuid, out model))
            {
                return;
            }
            MyTreeNode target = model.Account;
            bool loading = _isLoading;
            _isLoading = true;
            try
            {
                if (!model.Account.IsFirstLoading)
                {
                    LoadPlanNodes(model);
                }
                MyTreeNode nodeplan;
                if (!string.IsNullOrEmpty(planuuid) && model.MyNodesPlan.TryGetValue(planuuid, out nodeplan))
                {
                    target = nodeplan;
                    if (!string.IsNullOrEmpty(groupuuid))
                    {
                        if (!nodeplan.IsFirstLoading)
                        {
                            LoadGroupNodes(model, nodeplan);
                        }
                        MyTreeNode nodegroup;
                        if (model.MyNodesGroup.TryGetValue(groupuuid, out nodegroup))
                        {
                            target = nodegroup;
                        }
                    }
                    if (expand)
                    {
                        // 展开时同步当前计划与组
                        BPlan.CurrentPlan = BPlan.GetModelTree(nodeplan.DBKey, planuuid);
                        BGroup.CurrentGroup = target == nodeplan ? null : BGroup.GetModelTree(nodeplan.DBKey, groupuuid);
                    }
                    if (expand && target != nodeplan)
                    {
                        nodeplan.Expand();
                    }
                }
                if (!expand)
                {
                    treeView_plan.SelectedNode = null;
                }
            }
            finally
            {
                _isLoading = loading;
            }
            if (!expand || target != model.Account)
            {
                // 按用户选中处理，刷新当前tab页
                treeView_plan.SelectedNode = target;
            }
        }

        private void treeView_plan_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            var node = e.Node as MyTreeNode;
            if (node == null || node.IsFirstLoading)
            {
                return;
            }
            MyNodesModel model = GetModel(node);
            if (model == null)
            {
                return;
            }
            bool loading = _isLoading;
            _isLoading = true;
            try
            {
                if (node.NodeType == MyTreeNode.MelrorixType.User)
                {
                    LoadPlanNodes(model);
                }
                else if (node.NodeType == MyTreeNode.MelrorixType.Plan)
                {
                    LoadGroupNodes(model, node);
                }
            }
            finally
            {
                _isLoading = loading;
            }
        }

        private MyNodesModel GetModel(MyTreeNode node)
        {
            while (node.Parent != null)
            {
                node = (MyTreeNode)node.Parent;
            }
            MyNodesModel model;
            return MyNodesAll.TryGetValue(node.NodeID, out model) ? model : null;
        }

        /// <summary>
        /// 选中节点：切换当前账户、计划、组，并刷新当前tab页
        /// </summary>
        private void treeView_plan_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var node = e.Node as MyTreeNode;
            if (_isLoading || node == null || node.DBKey == null)
            {
                return;
            }
            MUser user = BUser.CurrentUsers.Find(m => m.AccountID.ToString() == node.DBKey.Key);
            if (user == null)
            {
                return;
            }
            bool accountChanged = BUser.CurrentUser == null || BUser.CurrentUser.AccountID != user.AccountID;
            if (accountChanged)
            {
                BUser.CurrentUser = BUser.LoginUserDicsGet(user);
            }
            BAccount.CurrentAccount = BAccount.GetAccountByAccountId(node.DBKey, user.AccountID);
            switch (node.NodeType)
            {
                case MyTreeNode.MelrorixType.User:
                    BPlan.CurrentPlan = null;
                    BGroup.CurrentGroup = null;
                    break;
                case MyTreeNode.MelrorixType.Plan:
                    BPlan.CurrentPlan = BPlan.GetModelTree(node.DBKey, node.NodeID);
                    BGroup.CurrentGroup = null;
                    break;
                case MyTreeNode.MelrorixType.Group:
                    BPlan.CurrentPlan = BPlan.GetModelTree(node.DBKey, ((MyTreeNode)node.Parent).NodeID);
                    BGroup.CurrentGroup = BGroup.GetModelTree(node.DBKey, node.NodeID);
                    break;
            }
            if (accountChanged && MyApplication.C_Search != null)
            {
                MyApplication.C_Search.SetAccountInfo(BAccount.CurrentAccount);
            }
            MyApplication.Loading();
            if (OnSelectNode != null)
            {
                OnSelectNode(node.NodeType);
            }
            if (MyApplication.C_MainForm != null)
            {
                if (accountChanged)
                {
                    // The ribbon follows the new account's role and size, as the account selector's switch does.
                    MyApplication.C_MainForm.RefreshSmallAccountUI();
                }
                MyApplication.C_MainForm.UpdateTabErrorInfo();
            }
        }

        private void treeView_plan_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var node = e.Node as MyTreeNode;
            if (node != null && OnNodeDoubleClicked != null)
            {
                OnNodeDoubleClicked(node.NodeType);
            }
        }

        #endregion

        #region 计划节点刷新

        /// <summary>
        /// 添加计划节点
        /// </summary>
        public void NodesPlanAppend(DBKey adbkey, string accuuid, List<string> planuuids)
        {
            if (planuuids == null || planuuids.Count == 0)
            {
                return;
            }
            OnUi(() =>
            {
                MyNodesModel model;
                if (!MyNodesAll.TryGetValue(accuuid, out model) || !model.Account.IsFirstLoading)
                {
                    return;
                }
                DBKey key = model.Account.DBKey;
                var counts = BGroup.GroupCountByPlanuuid(key, planuuids.ToArray());
                var errors = BOther.GetAllErrorCodePlan(key);
                var tags = BOther.GetAllOnlineTypePlan(key);
                foreach (MPlan p in BPlan.GetPlanByUuids(key, planuuids))
                {
                    if (string.IsNullOrEmpty(p.Planuuid) || model.MyNodesPlan.ContainsKey(p.Planuuid))
                    {
                        continue;
                    }
                    int groupcount;
                    counts.TryGetValue(p.Planuuid, out groupcount);
                    var nodeplan = NewNode(MyTreeNode.MelrorixType.Plan, p.Planuuid, p.Pause, key);
                    model.MyNodesPlan[p.Planuuid] = nodeplan;
                    SetMyTreeNodePlan(nodeplan, p, groupcount, errors, tags);
                    model.Account.Nodes.Add(nodeplan);
                }
                model.Account.Count = model.MyNodesPlan.Count;
            });
        }

        /// <summary>
        /// 按账户刷新全部计划：新增的计划加入，已有的计划更新
        /// </summary>
        public void NodesPlanUpdateAll(DBKey adbkey, string accuuid)
        {
            OnUi(() =>
            {
                MyNodesModel model;
                if (!MyNodesAll.TryGetValue(accuuid, out model) || !model.Account.IsFirstLoading)
                {
                    return;
                }
                DBKey key = model.Account.DBKey;
                var list = BPlan.GetListTree(key, SortMode, SortAscending);
                var uuids = list.Select(p => p.Planuuid).ToList();
                NodesPlanRemoveCore(model, model.MyNodesPlan.Keys.Where(k => !uuids.Contains(k)).ToList());
                NodesPlanAppend(adbkey, accuuid, uuids.Where(k => !model.MyNodesPlan.ContainsKey(k)).ToList());
                NodesPlanUpdate(adbkey, accuuid, uuids);
            });
        }

        /// <summary>
        /// 刷新计划节点的名称、组数和状态
        /// </summary>
        public void NodesPlanUpdate(DBKey dbkey, string accuuid, List<string> planuuids)
        {
            if (planuuids == null || planuuids.Count == 0)
            {
                return;
            }
            OnUi(() =>
            {
                MyNodesModel model;
                if (string.IsNullOrEmpty(accuuid) || !MyNodesAll.TryGetValue(accuuid, out model))
                {
                    return;
                }
                DBKey key = model.Account.DBKey;
                var counts = BGroup.GroupCountByPlanuuid(key, planuuids.ToArray());
                var errors = BOther.GetAllErrorCodePlan(key);
                var tags = BOther.GetAllOnlineTypePlan(key);
                foreach (MPlan p in BPlan.GetPlanByUuids(key, planuuids))
                {
                    MyTreeNode nodeplan;
                    if (p == null || string.IsNullOrEmpty(p.Planuuid) || !model.MyNodesPlan.TryGetValue(p.Planuuid, out nodeplan))
                    {
                        continue;
                    }
                    int groupcount;
                    counts.TryGetValue(p.Planuuid, out groupcount);
                    SetMyTreeNodePlan(nodeplan, p, groupcount, errors, tags);
                }
            });
        }

        /// <summary>
        /// 移除计划节点
        /// </summary>
        public void NodesPlanRemove(string accuuid, List<string> planuuids)
        {
            if (planuuids == null || planuuids.Count == 0)
            {
                return;
            }
            OnUi(() =>
            {
                MyNodesModel model;
                if (MyNodesAll.TryGetValue(accuuid, out model))
                {
                    NodesPlanRemoveCore(model, planuuids);
                }
            });
        }

        private void NodesPlanRemoveCore(MyNodesModel model, List<string> planuuids)
        {
            foreach (var planuuid in planuuids)
            {
                // A removed plan is no longer the current one, whether or not its node was loaded.
                if (BPlan.CurrentPlan != null && BPlan.CurrentPlan.Planuuid == planuuid)
                {
                    BPlan.CurrentPlan = null;
                    BGroup.CurrentGroup = null;
                }
                MyTreeNode nodeplan;
                if (!model.MyNodesPlan.TryGetValue(planuuid, out nodeplan))
                {
                    continue;
                }
                foreach (MyTreeNode n in nodeplan.Nodes)
                {
                    if (n.NodeID != null)
                    {
                        model.MyNodesGroup.Remove(n.NodeID);
                    }
                }
                nodeplan.Remove();
                model.MyNodesPlan.Remove(planuuid);
            }
            model.Account.Count = model.MyNodesPlan.Count;
        }

        #endregion

        #region 组节点刷新

        /// <summary>
        /// 为已展开的计划添加新的组节点
        /// </summary>
        public void NodesGroupAppend(DBKey dbkey, string accuuid, List<string> planuuids)
        {
            if (planuuids == null || planuuids.Count == 0)
            {
                return;
            }
            OnUi(() =>
            {
                MyNodesModel model;
                if (!MyNodesAll.TryGetValue(accuuid, out model))
                {
                    return;
                }
                foreach (var planuuid in planuuids)
                {
                    MyTreeNode nodeplan;
                    if (!string.IsNullOrEmpty(planuuid) && model.MyNodesPlan.TryGetValue(planuuid, out nodeplan) && nodeplan.IsFirstLoading)
                    {
                        LoadGroupNodes(model, nodeplan);
                    }
                }
                NodesPlanUpdate(dbkey, accuuid, planuuids);
            });
        }

        /// <summary>
        /// 刷新组节点的名称、关键词数和状态；组所在计划的组数一并刷新
        /// </summary>
        public void NodesGroupUpdate(DBKey dbkey, string accuuid, List<string> groupUuids)
        {
            if (groupUuids == null || groupUuids.Count == 0)
            {
                return;
            }
            OnUi(() =>
            {
                MyNodesModel model;
                if (string.IsNullOrEmpty(accuuid) || !MyNodesAll.TryGetValue(accuuid, out model))
                {
                    return;
                }
                DBKey key = model.Account.DBKey;
                var groups = BGroup.GetGroupByUuids(key, groupUuids);
                var planuuids = new HashSet<string>(groups.Select(g => g.Planuuid));
                var kwdsCount = BKeyWord.GetCountGroupByColumnGroupuuid2(key, EKeyWord.Planuuid, planuuids.ToArray());
                foreach (var planuuid in planuuids)
                {
                    var errors = BOther.GetAllErrorCodeGroup(key, planuuid);
                    var tags = BOther.GetAllOnlineTypeGroup(key, planuuid);
                    foreach (MGroup g in groups.Where(m => m.Planuuid == planuuid))
                    {
                        MyTreeNode nodegroup;
                        MyTreeNode nodeplan;
                        int kwdcount;
                        kwdsCount.TryGetValue(g.Groupuuid, out kwdcount);
                        if (model.MyNodesGroup.TryGetValue(g.Groupuuid, out nodegroup))
                        {
                            SetMyTreeNodeGroup(nodegroup, g, kwdcount, errors, tags);
                        }
                        else if (model.MyNodesPlan.TryGetValue(planuuid, out nodeplan) && nodeplan.IsFirstLoading)
                        {
                            nodegroup = NewNode(MyTreeNode.MelrorixType.Group, g.Groupuuid, g.Pause, key);
                            model.MyNodesGroup[g.Groupuuid] = nodegroup;
                            nodeplan.Nodes.Add(nodegroup);
                            SetMyTreeNodeGroup(nodegroup, g, kwdcount, errors, tags);
                        }
                    }
                }
                NodesPlanUpdate(dbkey, accuuid, planuuids.ToList());
            });
        }

        /// <summary>
        /// 移除组节点
        /// </summary>
        public void NodesGroupRemove(DBKey dbkey, string accuuid, List<string> planuuids, List<string> groupuuids)
        {
            OnUi(() =>
            {
                MyNodesModel model;
                if (!MyNodesAll.TryGetValue(accuuid, out model))
                {
                    return;
                }
                foreach (var groupuuid in groupuuids)
                {
                    MyTreeNode nodegroup;
                    if (model.MyNodesGroup.TryGetValue(groupuuid, out nodegroup))
                    {
                        nodegroup.Remove();
                        model.MyNodesGroup.Remove(groupuuid);
                    }
                    if (BGroup.CurrentGroup != null && BGroup.CurrentGroup.Groupuuid == groupuuid)
                    {
                        BGroup.CurrentGroup = null;
                    }
                }
                NodesPlanUpdate(dbkey, accuuid, planuuids);
            });
        }

        #endregion

        private void OnUi(Action action)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
