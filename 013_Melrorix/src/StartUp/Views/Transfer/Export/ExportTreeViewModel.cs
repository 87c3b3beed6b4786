/*
 * Builds a checkable tree for one account: an account root, its plans, and each plan's groups. It
 * turns the user's ticks into a TreeViewModel of selected plan and group UUIDs. OnViewAttached
 * loads the current user's account and builds the tree, and SetTreeView switches to another
 * account key and rebuilds it. FlushTreeNode fills both Plans for the view and planNodes, which
 * GetModel later reads. Node objects are kept per account UUID in the static MyNodesAll, which all
 * instances share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melrorix.StartUp.Interfaces;
using Caliburn.Micro;
using Melrorix.Controls;
using RENNOTIA.Bll;
using System.Windows.Controls;
using Melrorix.StartUp.Models;
using System.Windows;
using Melrorix.Framework;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.API.Melrorix;
using System.Data;
using Melrorix.Language;

namespace Melrorix.StartUp.Views.Transfer.Export
{
    /// <summary>
    /// 变更账户时左侧账户计划树
    /// </summary>
    public class ExportTreeViewModel : BaseViewModel, ISingleInstance
    {
        #region 类全局变量
        /// <summary>
        /// 全局计划、单元树形
        /// </summary>
        private TreeView _planTreeView;
        /// <summary>
        /// 事件聚合器
        /// </summary>
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// 日志服务
        /// </summary>
        private ILogService _log;
        /// <summary>
        /// 当前账户ID
        /// </summary>
        public long _accountid = 0;
        /// <summary>
        /// 当前账户对象
        /// </summary>
        public MAccount _account;

        /// <summary>
        /// 当前账户数据库键
        /// </summary>
        public DBKey aDbkey;
        #endregion
        #region 类属性
        /// <summary>
        /// 计划树形DataGrid集合
        /// </summary>
        private BindableCollection<PlanTreeNode> _plans;
        public BindableCollection<PlanTreeNode> Plans
        {
            get
            {
                return _plans;
            }
            set
            {
                _plans = value;
                NotifyOfPropertyChange(() => Plans);
            }
        }
        /// <summary>
        /// 计划排序类型
        /// </summary>
        public MyTools.SortMode SortMode { get; set; }
        /// <summary>
        /// 计划排序方式
        /// </summary>
        public MyTools.SortAscending SortAscending { get; set; }
        /// <summary>
        /// 计划与单元UUID集合
        /// </summary>
        protected Dictionary<string, List<string>> planGrpUuids = new Dictionary<string, List<string>>();
        #endregion

        #region 构造方法
        /// <summary>
        /// Only stores the services. Plans and planNodes stay null until OnViewAttached, and a
        /// FlushTreeNode or GetModel called before then fails inside its try block and is only
        /// logged.
        /// </summary>
        public ExportTreeViewModel(IEventAggregator eventAggregator, ILogService log)
        {
            _eventAggregator = eventAggregator;
            _log = log;
        }
        #endregion

        #region 覆写方法
        /// <summary>
        /// 当view被加载时自动加载DataGrid数据
        /// </summary>
        /// <param name="view"></param>
        /// <param name="context"></param>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            _planTreeView = this.FindElement<TreeView>("Plans");
            Plans = new BindableCollection<PlanTreeNode>();
            planNodes = new List<PlanTreeNode>();
            // The first tree shown is always the logged-in user's account.
            _accountid = BUser.CurrentUser.AccountID;
            aDbkey = BAccount.GetDBKey();
            _account = BAccount.GetAccountByAccountId(aDbkey, _accountid);
            FlushTreeNode();
        }
        #endregion

        /// <summary>
        /// 设置显示账户的计划
        /// </summary>
        /// <param name="dbkey"></param>
        public void SetTreeView(DBKey dbkey)
        {
            // The key's value is taken as the account ID and also used as the DBKey for every
            // later query.
            _accountid = Convert.ToInt64(dbkey.Key);
            aDbkey = dbkey;
            _account = BAccount.GetAccountByAccountId(dbkey, _accountid);
            FlushTreeNode();
        }

        /// <summary>
        /// 刷新树形
        /// </summary>
        public void FlushTreeNode()
        {
            try
            {
                Plans.Clear();
                // MyNodesAll is static and shared across instances, so its entry creation and
                // clearing are locked. The later reads and adds in this method run outside the
                // lock.
                lock (MyNodesAll)
                {
                    // Ensures an entry exists, so the following check always passes. That
                    // account's plan and group dictionaries are emptied on every flush.
                    if (!MyNodesAll.ContainsKey(_account.Accountuuid))
                    {
                        MyNodesAll.Add(_account.Accountuuid, new MyNodesModel());
                    }
                    if (MyNodesAll.ContainsKey(_account.Accountuuid))
                    {
                        MyNodesAll[_account.Accountuuid].MyNodesGroup.Clear();
                        MyNodesAll[_account.Accountuuid].MyNodesPlan.Clear();
                    }

                }

                string accountUUID = _account.Accountuuid;
                planNodes.Clear();
                // Plans and groups are fetched with the same sort settings. Groups are bucketed by
                // Planuuid so each plan can pick up its own groups, and gkeys lists the plans that
                // have any.
                List<MPlan> plans = BPlan.GetListTree(aDbkey,SortMode, SortAscending);
                var groups = BGroup.GetSearchList(aDbkey, string.Empty, SortMode, SortAscending, false).GroupBy(m => m.Planuuid);
                var gkeys = groups.Select(m => m.Key).ToList();

                foreach (MPlan p in plans)
                {
                    PlanTreeNode plan;
                    
                    // The dictionaries were just cleared, so this only finds a node added earlier
                    // in the same flush for a repeated Planuuid.
                    if (MyNodesAll[accountUUID].MyNodesPlan.ContainsKey(p.Planuuid))
                    {
                        plan = MyNodesAll[accountUUID].MyNodesPlan[p.Planuuid];
                    }
                    else
                    {
                        plan = new PlanTreeNode(PlanTreeNode.MelrorixType.Plan,p.Planuuid, p.Pause, p.AccountID);
                        MyNodesAll[accountUUID].MyNodesPlan.Add(plan.NodeID,plan);
                    }

                    // Text, ID and tick are reset on every flush, so any ticks the user made are
                    // lost when the tree is refreshed.
                    plan.Text = p.CpcPlanName;
                    plan.NodeID = p.Planuuid;
                    plan.IsChecked = false;
                    if (gkeys.Contains(p.Planuuid))
                    {
                        List<PlanTreeNode> grops = new List<PlanTreeNode>();
                        var list=groups.First(m => m.Key == p.Planuuid).ToList();
                        foreach (MGroup g in list)
                        {
                            PlanTreeNode group;
                           
                            if (MyNodesAll[accountUUID].MyNodesGroup.ContainsKey(g.Groupuuid))
                            {
                                group = MyNodesAll[accountUUID].MyNodesGroup[g.Groupuuid];
                            }
                            else
                            {
                                group = new PlanTreeNode(PlanTreeNode.MelrorixType.Group,g.Groupuuid, g.Pause, p.AccountID);
                                MyNodesAll[accountUUID].MyNodesGroup.Add(group.NodeID, group);
                            }
                         
                            group.Text = g.GroupName;
                            group.IsChecked = false;
                            group.NodeID = g.Groupuuid;
                            // Parent links each group back to its plan node.
                            group.Parent = plan;
                            grops.Add(group);
                        }
                        // Clearing before AddRange keeps a reused plan node from collecting
                        // duplicate children.
                        plan.Nodes.Clear();
                        if (grops.Any())
                        {
                            plan.Nodes.AddRange(grops.ToArray());
                            // Plans start collapsed, while the account root below starts expanded.
                            plan.IsExpanded = false;
                        }
                    }
                    planNodes.Add(plan);
                }
                // With no plans, no account root is added and the tree stays empty.
                if (planNodes.Any())
                {
                    PlanTreeNode accountNode = CreateTreeNode(_account.AccountName,string.Empty);
                    accountNode.IsExpanded = true;
                    // CreateTreeNode ticks new nodes, so the root is unticked here explicitly.
                    accountNode.IsChecked = false;
                    accountNode.Nodes.AddRange(planNodes);
                    Plans.Add(accountNode);
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged, and Plans may then hold a partial tree or nothing.
                _log.Info(ex.Message);
            }
        }

        /// <summary>
        /// Builds an unparented node with an empty child collection. It is used here for the
        /// account root.
        /// </summary>
        private PlanTreeNode CreateTreeNode(string title, string tag)
        {

            var node = new PlanTreeNode
            {
                Text = title,
                Tag = tag,
                IsChecked = true,
                Nodes = new BindableCollection<PlanTreeNode>()
            };
            return node;
        }

        /// <summary>
        /// 获取当前账户的结构信息
        /// </summary>
        /// <returns></returns>
        public TreeViewModel GetModel()
        {
            try
            {
                // Reads only planNodes, so it reflects the last FlushTreeNode, and the account
                // root's tick is ignored.
                TreeViewModel model = new TreeViewModel();
                model.Planuuids = new List<string>();
                model.Groupuuids = new Dictionary<string, List<string>>();
                model.AccUUID = _account.Accountuuid;
                model.AccountID = _account.AccountID;
                // A plan is listed if it is ticked or if any of its groups is ticked, and
                // Groupuuids gets an entry only for plans with ticked groups. For example, ticked
                // plan A with no ticked groups gives Planuuids [A]. Unticked plan B with ticked
                // group g1 gives Planuuids [B] and Groupuuids {B: [g1]}.
                foreach (PlanTreeNode planNode in planNodes)
                {
                    List<string> groupNode = planNode.Nodes.Where(g => g.IsChecked).Select(g => g.NodeID).ToList();
                    if (planNode.IsChecked)
                    {
                        model.Planuuids.Add(planNode.NodeID);
                    }
                    if (groupNode.Count != 0)
                    {
                        // Both branches record the group list. The else branch first adds the
                        // plan, because ticking a group implies its plan. A repeated plan ID would
                        // make Add throw, and the method would then return null.
                        if (model.Planuuids.Contains(planNode.NodeID))
                        {
                            model.Groupuuids.Add(planNode.NodeID, groupNode);
                        }
                        else
                        {
                            model.Planuuids.Add(planNode.NodeID);
                            model.Groupuuids.Add(planNode.NodeID, groupNode);
                        }
                    }
                }
                return model;
            }
            catch (Exception ex)
            {
                _log.Info(ex.Message);
                // Null means the model could not be built, for example before the view was
                // attached.
                return null;
            }
        }
        /// <summary>
        /// 计划集合
        /// </summary>
        private List<Models.PlanTreeNode> planNodes;

        /// <summary>
        /// Per-account node store: plan nodes keyed by plan UUID and group nodes keyed by group
        /// UUID.
        /// </summary>
        public class MyNodesModel
        {
            public Dictionary<string, PlanTreeNode> MyNodesPlan = new Dictionary<string, PlanTreeNode>();
            public Dictionary<string, PlanTreeNode> MyNodesGroup = new Dictionary<string, PlanTreeNode>();
        }

        /// <summary>
        /// Static, so it is shared by every instance and keyed by account UUID. Entries are added
        /// but never removed.
        /// </summary>
        static Dictionary<string, MyNodesModel> MyNodesAll = new Dictionary<string, MyNodesModel>();

      
    }
}
