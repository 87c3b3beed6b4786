/*
 * Builds and keeps a two-level WPF tree of plan nodes and their group nodes for the current
 * account, and keeps the static business-layer selections (BUser.CurrentUser,
 * BAccount.CurrentAccount, BPlan.CurrentPlan, BGroup.CurrentGroup) in step with what the user
 * picks. A static dictionary keyed by account uuid caches every node object by plan uuid and by
 * group uuid, so full loads, searches, lazy expansion and the append, update and remove methods
 * all work on the same node instances. NodesAccountLoading and SearchLoading clear that cache for
 * the account, rebuild the root Plans collection, then call SelectNode to reselect whatever the
 * business layer holds as current. Context-menu and click handlers set menu item state and hand
 * add or paste actions to the list view models held on MyApplication. Selection changes raise this
 * class's events and refresh tab error counts on those view models.
 */
#region 引入命名空间

using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Framework;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Messages;
using Melrorix.StartUp.Models;
using Melrorix.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ErrorCode = RENNOTIA.Model.MelrorixEnum.ErrorCode;
using OnlineType = RENNOTIA.Model.MelrorixEnum.OnlineType;
using OperateType = Melrorix.Windows.MyClass.OperateType;

#endregion 引入命名空间

namespace Melrorix.StartUp.Views.Search
{
    /// <summary>
    /// 树形菜单模块的ViewModel
    /// </summary>
    public class PlanTreeViewModel : BaseViewModel, ISingleInstance, IPlanTree, IHandle<SmallAccountRefreshMessage>
    {
        #region 控件定义

        /// <summary>
        /// Looked up by element name in OnViewAttached, after the base class has attached the view.
        /// </summary>
        private TreeView _planTreeView;

        #endregion 控件定义

        /// <summary>
        /// Plans is created here so LoadNullNode and the bindings have a collection before any view
        /// exists; the TSMI_* menu items stay null until OnViewAttached, so the context-menu
        /// handlers and Handle depend on the view having been attached first.
        /// </summary>
        public PlanTreeViewModel(IEventAggregator eventAggregator, ILogService log)
        {
            _eventAggregator = eventAggregator;
            _log = log;
            Plans = new BindableCollection<PlanTreeNode>();
        }

        #region 公开的属性和方法

        #region 公开的属性

        /// <summary>
        /// 搜索文本
        /// </summary>
        public string SearchText
        {
            get
            {
                return _searchText;
            }

            // The setter has no equality check, so every assignment raises change notification,
            // including the reset to an empty string at the start of NodesAccountLoading.
            set
            {
                _searchText = value;
                NotifyOfPropertyChange(() => SearchText);
            }
        }

        /// <summary>
        /// 当前选中的节点
        /// </summary>
        public PlanTreeNode SelectedNode
        {
            get
            {
                return _selectedNode;
            }

            // Keeps at most one node flagged IsSelected through this property: the old node's flag
            // is cleared before the new one is set. Assigning the same instance returns before any
            // flag changes, and assigning null only clears the old flag. No property change is
            // raised here, so the view follows the nodes' own IsSelected values.
            set
            {
                if (_selectedNode == value)
                {
                    return;
                }
                if (_selectedNode != null)
                {
                    _selectedNode.IsSelected = false;
                }
                _selectedNode = value;
                if (_selectedNode != null)
                {
                    _selectedNode.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// SortMode and SortAscending are passed unchanged to every BPlan and BGroup list query in
        /// this class, so full loads, searches, lazy expansion and group appends order sibling
        /// nodes the same way.
        /// </summary>
        public RENNOTIA.Common.MyTools.SortMode SortMode { get; set; }

        public RENNOTIA.Common.MyTools.SortAscending SortAscending { get; set; }

        /// <summary>
        /// Root of the tree: it holds plan nodes only, while group nodes live in each plan node's
        /// Nodes collection with Parent pointing back to the plan.
        /// </summary>
        public BindableCollection<PlanTreeNode> Plans { get; set; }

        public Visibility LoadingVisibility
        {
            get
            {
                return _loadingVisibility;
            }

            set
            {
                _loadingVisibility = value;
                NotifyOfPropertyChange(() => LoadingVisibility);
            }
        }

        #region ToolStripMenuItem

        /// <summary>
        /// Each TSMI_* property holds a MenuItem model carrying an enabled flag and a Visibility.
        /// The context-menu handlers change those two values and the bound menu follows them; the
        /// object itself is only replaced in OnViewAttached.
        /// </summary>
        public Melrorix.StartUp.Models.MenuItem TSMI_AddPlan
        {
            get
            {
                return _tSMI_AddPlan;
            }

            set
            {
                _tSMI_AddPlan = value;
                NotifyOfPropertyChange(() => TSMI_AddPlan);
            }
        }

        public Melrorix.StartUp.Models.MenuItem TSMI_AddGroup
        {
            get
            {
                return _tSMI_AddGroup;
            }

            set
            {
                _tSMI_AddGroup = value;
                NotifyOfPropertyChange(() => TSMI_AddGroup);
            }
        }

        public Melrorix.StartUp.Models.MenuItem TSMI_AddKeyword
        {
            get
            {
                return _tSMI_AddKeyword;
            }

            set
            {
                _tSMI_AddKeyword = value;
                NotifyOfPropertyChange(() => TSMI_AddKeyword);
            }
        }

        public Melrorix.StartUp.Models.MenuItem TSMI_AddIdea
        {
            get
            {
                return _tSMI_AddIdea;
            }

            set
            {
                _tSMI_AddIdea = value;
                NotifyOfPropertyChange(() => TSMI_AddIdea);
            }
        }

        public Melrorix.StartUp.Models.MenuItem TSMI_AddExtraIdea
        {
            get
            {
                return _tSMI_AddExtraIdea;
            }

            set
            {
                _tSMI_AddExtraIdea = value;
                NotifyOfPropertyChange(() => TSMI_AddExtraIdea);
            }
        }

        public Melrorix.StartUp.Models.MenuItem TSMI_Paste
        {
            get
            {
                return _tSMI_Paste;
            }

            set
            {
                _tSMI_Paste = value;
                NotifyOfPropertyChange(() => TSMI_Paste);
            }
        }

        #endregion ToolStripMenuItem

        public BindableCollection<FilterTemplateNode> Templates { get; set; }

        #endregion 公开的属性

        #region 公开的方法

        /// <summary>
        /// 未加载用户时读取当前用户和账户
        /// </summary>
        public void Loading()
        {
            // The load runs only while the list of logged-in users is null; once that list exists,
            // this method leaves the current user and account as they are.
            if (BUser.CurrentUsers == null)
            {
                BUser.CurrentUser = BUser.GetModelUse();
                // An AccountID of 0 is treated as no account, so the account lookup is skipped and
                // BAccount.CurrentAccount keeps its previous value.
                if (BUser.CurrentUser != null && BUser.CurrentUser.AccountID != 0L)
                {
                    BAccount.CurrentAccount = BAccount.GetAccountByAccountId(BAccount.GetDBKey(), BUser.CurrentUser.AccountID);
                }
            }
        }

        /// <summary>
        /// 清空树节点
        /// </summary>
        public void LoadNullNode()
        {
            // RemoveRange receives a copied list, so the collection is not enumerated while it is
            // being changed. Only the root is emptied; the node objects cached in MyNodesAll stay
            // in place.
            Plans.RemoveRange(Plans.ToList());
        }

        /// <summary>
        /// 按名称移除计划节点
        /// </summary>
        public void TreeViewNodesRemoveByKey(string key)
        {
            // The key is compared with each root node's Name, not with its NodeID, and only
            // top-level plan nodes are searched.
            RemoveNodesByName(Plans, key);
        }

        protected override void OnViewAttached(object view, object context)
        {
            // The menu models are created before the Handle call at the end of this method, which
            // writes TSMI_AddExtraIdea.Visibility and would fail on a null item.
            TSMI_AddPlan = new Melrorix.StartUp.Models.MenuItem(true, Visibility.Visible);
            TSMI_AddGroup = new Melrorix.StartUp.Models.MenuItem(true, Visibility.Visible);
            TSMI_AddKeyword = new Melrorix.StartUp.Models.MenuItem(true, Visibility.Visible);
            TSMI_AddIdea = new Melrorix.StartUp.Models.MenuItem(true, Visibility.Visible);
            TSMI_AddExtraIdea = new Melrorix.StartUp.Models.MenuItem(true, Visibility.Visible);
            TSMI_Paste = new Melrorix.StartUp.Models.MenuItem(true, Visibility.Visible);
            base.OnViewAttached(view, context);
            _planTreeView = this.FindElement<TreeView>("Plans");
            // Subscribing lets later SmallAccountRefreshMessage publications reach Handle; the
            // direct call below sets the initial extra-idea menu visibility without waiting for a
            // message.
            _eventAggregator.Subscribe(this);
            Handle(new SmallAccountRefreshMessage());
        }

        protected override void OnViewLoaded(object view)
        {
            // Once the view is loaded the tree starts empty; plan nodes appear only after
            // Search_Click, NodesAccountLoading or one of the append methods fills Plans.
            LoadNullNode();
        }

        /// <summary>
        /// 搜索按钮
        /// </summary>
        public void Search_Click()
        {
            // A non-empty SearchText runs the filtered search. An empty or null one runs the full
            // reload, which also resets SearchText to an empty string. Example: typing text and
            // clicking gives SearchLoading; clearing the box and clicking gives
            // NodesAccountLoading.
            if (!string.IsNullOrEmpty(SearchText))
            {
                SearchLoading();
                return;
            }
            NodesAccountLoading();
        }

        /// <summary>
        /// 计划菜单上下文菜单开打开
        /// </summary>
        public void PlanMenu_ContextMenuOpening()
        {
            //上下文菜单打开条件，已经选了计划或者组，当前类型中，1是计划，2是组
            if (_menuItemSelectedType == PlanTreeNode.MelrorixType.Group ||
                _menuItemSelectedType == PlanTreeNode.MelrorixType.Plan)
            {
                //还原菜单状态
                _menuItemSelectedType = PlanTreeNode.MelrorixType.None;
                // When PlanMenuItem_ContextMenuOpening has just recorded a Plan or Group item,
                // this handler only resets the flag to None and returns, so the visibility that
                // handler chose for the item's menu stays in force.
                return;
            }
            //其他情况，菜单块状态都改变
            TSMI_AddPlan.Visibility = Visibility.Visible;
            // Right-clicking where no plan or group was recorded offers both adding a plan and
            // adding a group.
            TSMI_AddGroup.Visibility = Visibility.Visible;

            //主要是菜单项
            if (MyApplication.EditModel.IsEmpty)
            {
                // Paste is enabled only while MyApplication.EditModel holds copied or cut content,
                // that is when IsEmpty is false.
                TSMI_Paste.IsEnabled = false;
            }
            else
            {
                TSMI_Paste.IsEnabled = true;
            }
        }

        public void PlanMenuItem_ContextMenuOpening(object sender)
        {
            // Group items sit inside plan items, so one right-click on a group can run this
            // handler again for the parent plan item. Returning while the flag is Group keeps the
            // group's selection and menu state from being overwritten by the plan.
            if (_menuItemSelectedType == PlanTreeNode.MelrorixType.Group)
            {
                return;
            }

            var myItem = sender as TreeViewItem;
            if (myItem == null)
            {
                return;
            }

            // Hard cast: the item's DataContext must be a PlanTreeNode or null, otherwise an
            // InvalidCastException is thrown.
            var myPlan = (PlanTreeNode)myItem.DataContext;
            SelectedNode = myPlan;
            // This branch is reached only when the item's DataContext was null; both add items are
            // then shown.
            if (SelectedNode == null)
            {
                TSMI_AddPlan.Visibility = Visibility.Visible;
                TSMI_AddGroup.Visibility = Visibility.Visible;
            }
            else
            {
                switch (SelectedNode.NodeType)
                {
                    case PlanTreeNode.MelrorixType.Plan:
                        _menuItemSelectedType = PlanTreeNode.MelrorixType.Plan;
                        // The account is reloaded from the node's DBKey with the AccountID of the
                        // existing current account, so BAccount.CurrentAccount must already be set
                        // before a plan or group is right-clicked.
                        BAccount.CurrentAccount = BAccount.GetAccountByAccountId(SelectedNode.DBKey, BAccount.CurrentAccount.AccountID);
                        BPlan.CurrentPlan = BPlan.GetModelTree(SelectedNode.DBKey, SelectedNode.NodeID);
                        // With a plan chosen, the menu hides Add Plan and shows Add Group; with a
                        // group chosen, both items are hidden.
                        TSMI_AddPlan.Visibility = Visibility.Collapsed;
                        TSMI_AddGroup.Visibility = Visibility.Visible;
                        break;

                    case PlanTreeNode.MelrorixType.Group:
                        _menuItemSelectedType = PlanTreeNode.MelrorixType.Group;
                        // A group node's Parent is its plan node, assigned wherever group nodes
                        // are built, so the plan uuid comes from the tree rather than from a
                        // database lookup.
                        var planId = SelectedNode.Parent;
                        BAccount.CurrentAccount = BAccount.GetAccountByAccountId(SelectedNode.DBKey, BAccount.CurrentAccount.AccountID);
                        BPlan.CurrentPlan = BPlan.GetModelTree(SelectedNode.DBKey, planId.NodeID);
                        BGroup.CurrentGroup = BGroup.GetModelTree(SelectedNode.DBKey, SelectedNode.NodeID);
                        TSMI_AddPlan.Visibility = Visibility.Collapsed;
                        TSMI_AddGroup.Visibility = Visibility.Collapsed;
                        break;
                }
            }

            //主要是菜单项
            if (MyApplication.EditModel.IsEmpty)
            {
                TSMI_Paste.IsEnabled = false;
            }
            else
            {
                TSMI_Paste.IsEnabled = true;
            }
        }

        /// <summary>
        /// 添加推广计划
        /// </summary>
        public void TSMI_AddPlan_Click()
        {
            // Adding a plan has no selection precondition; it is handed straight to the plan list
            // view model.
            MyApplication.C_PlanList.PlanAdd(true);
        }

        /// <summary>
        /// 添加推广组
        /// </summary>
        public void TSMI_AddGroup_Click()
        {
            // IsShowSelect opens the MyPaste dialog whenever the current plan or the current group
            // is missing, so even adding a group can ask first. The add continues only when the
            // dialog returns Yes.
            if (!IsShowSelect(PasteType.SelectPlan))
            {
                return;
            }
            MyApplication.C_Group.GroupAdd(false);
        }

        /// <summary>
        /// 添加关键词
        /// </summary>
        public void TSMI_AddKeyword_Click()
        {
            if (!IsShowSelect(PasteType.SelectGroup))
            {
                return;
            }

            MyApplication.C_KeyWord.KeywordAdd();
        }

        /// <summary>
        /// 添加推广创意
        /// </summary>
        public void TSMI_AddIdea_Click()
        {
            if (!IsShowSelect(PasteType.SelectGroup))
            {
                return;
            }

            MyApplication.C_Idea.IdeaAdd();
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        public void TSMI_Paste_Click()
        {
            // The status text depends on what was copied: groups, plans, or any other kind of edit
            // content.
            if (MyApplication.EditModel.EditType == Melrorix.MyControl.MyControl.TabItem.group)
            {
                MyApplication.EditModel.myStateMessage = "粘贴推广组...";
            }
            else if (MyApplication.EditModel.EditType == Melrorix.MyControl.MyControl.TabItem.plan)
            {
                if (MyApplication.EditModel.OperateType == OperateType.Copy)
                {
                    //仅仅计划中不允许出现相同的账户进行复制或者剪切（等于移动），其他情况没有限制
                    if (MyApplication.EditModel.FromDBKey.Key.Equals(BUser.CurrentUser.AccountID.ToString()))
                    {
                        // For a plan copy, the paste is dropped without a message when the source
                        // DBKey's Key equals the current user's AccountID as text. Example: Key
                        // "1001" with AccountID 1001 returns here, while a cut of the same plans
                        // carries on to Paste.
                        return;
                    }
                }
                MyApplication.EditModel.myStateMessage = "粘贴推广计划...";
            }
            else
            {
                MyApplication.EditModel.myStateMessage = "粘贴物料...";
            }
            // Paste receives null, and Loading(false) is called after it returns.
            MyApplication.EditModel.Paste(null);
            MyApplication.Loading(false);
        }

        /// <summary>
        /// 判断计划组都选择了
        /// </summary>
        /// <returns></returns>
        private bool IsShowSelect(PasteType type)
        {
            // A current plan and a current group together let the action go ahead with no dialog;
            // otherwise the user's answer in the MyPaste dialog decides.
            if (BPlan.CurrentPlan == null || BGroup.CurrentGroup == null)
            {
                var paste = new MyPaste(type);
                return paste.ShowDialog() == System.Windows.Forms.DialogResult.Yes;
            }
            return true;
        }

        public void SelectNode()
        {
            // Gathers the current user, plan and group uuids from the business layer, using
            // string.Empty for any that are missing, so the private overload can test them with
            // IsNullOrEmpty. The user's Useruuid is looked up in MyNodesAll, whose keys the
            // loaders take from Accountuuid, so the lookup succeeds only when the two values are
            // equal.
            var planId = string.Empty;
            var groupId = string.Empty;
            var accountId = string.Empty;
            if (BUser.CurrentUser != null)
            {
                accountId = BUser.CurrentUser.Useruuid;
            }
            if (BPlan.CurrentPlan != null)
            {
                planId = BPlan.CurrentPlan.Planuuid;
            }
            if (BGroup.CurrentGroup != null)
            {
                groupId = BGroup.CurrentGroup.Groupuuid;
            }
            SelectNode(accountId, planId, groupId);
            // SetSelectChange is raised after the reselection even when no node could be selected.
            if (SetSelectChange != null)
            {
                SetSelectChange();
            }
        }

        /// <summary>
        /// 更新TabItem的错误信息
        /// </summary>
        private void UpdateTabErrorsInfo()
        {
            // Each tab view model on MyApplication is checked for null before its error count is
            // refreshed; the plan list is reached through the IListViewModel interface.
            if (MyApplication.C_PlanList != null)
            {
                ((IListViewModel)MyApplication.C_PlanList).UpdateTabErrorInfo();
            }
            if (MyApplication.C_Group != null)
            {
                MyApplication.C_Group.UpdateTabErrorInfo();
            }
            if (MyApplication.C_KeyWord != null)
            {
                MyApplication.C_KeyWord.UpdateTabErrorInfo();
            }
            if (MyApplication.C_Idea != null)
            {
                MyApplication.C_Idea.UpdateTabErrorInfo();
            }
            if (MyApplication.C_Extraidea != null)
            {
                MyApplication.C_Extraidea.UpdateTabErrorInfo();
            }
            if (MyApplication.C_CommonKey != null)
            {
                MyApplication.C_CommonKey.UpdateTabErrorInfo();
            }
            if (MyApplication.C_ListComponent != null)
            {
                MyApplication.C_ListComponent.UpdateTabErrorInfo();
            }
            if (MyApplication.C_PCSuperCrownidea != null)
            {
                MyApplication.C_PCSuperCrownidea.UpdateTabErrorInfo();
            }
            if (MyApplication.C_MobileSuperCrownidea != null)
            {
                MyApplication.C_MobileSuperCrownidea.UpdateTabErrorInfo();
            }
            if (MyApplication.C_PCSuperCrownkeyword != null)
            {
                MyApplication.C_PCSuperCrownkeyword.UpdateTabErrorInfo();
            }
            if (MyApplication.C_MobileSuperCrownkeyword != null)
            {
                MyApplication.C_MobileSuperCrownkeyword.UpdateTabErrorInfo();
            }
            if (MyApplication.C_SubchainView != null)
            {
                MyApplication.C_SubchainView.UpdateTabErrorInfo();
            }
            if (MyApplication.C_CommonKey != null)
            {
                MyApplication.C_CommonKey.UpdateTabErrorInfo();
            }
            if (MyApplication.C_ListComponent != null)
            {
                MyApplication.C_ListComponent.UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// 选中当前计划
        /// </summary>
        private void SelectNode(string Accountuuid, string planuuid, string groupuuid)
        {
            // The three uuids are stored even when the account uuid is empty. SetPlanNodes and
            // LoadGroupNodeByPlanNode read CurrentPlanuuid and CurrentGroupuuid during the next
            // full load to decide which plan to expand and which node to pre-select.
            CurrentAccountuuid = Accountuuid;
            CurrentPlanuuid = planuuid;
            CurrentGroupuuid = groupuuid;
            if (string.IsNullOrEmpty(Accountuuid))
            {
                return;
            }
            PlanTreeNode myPlan = null;
            PlanTreeNode myGroup = null;

            // Returning before this line leaves the old selection in place; any return after it
            // leaves nothing selected.
            SelectedNode = null;

            if (string.IsNullOrEmpty(CurrentAccountuuid))
            {
                return;
            }
            // An account whose tree was never loaded has no cache entry, so nothing can be
            // selected for it.
            if (!MyNodesAll.ContainsKey(CurrentAccountuuid))
            {
                return;
            }

            if (string.IsNullOrEmpty(CurrentPlanuuid))
            {
                return;
            }

            // CurrentGroupuuid must not be null here, because Dictionary.ContainsKey throws on a
            // null key; the public SelectNode passes string.Empty when there is no current group.
            SetMyPlanAndMyGroup(ref myPlan, ref myGroup);

            if (myPlan == null)
            {
                return;
            }

            // With no current group, or a group whose node was never built (for example under a
            // collapsed plan), the plan node itself is selected. Example: plan uuid found and
            // group uuid empty gives SelectedNode equal to the plan node.
            if (string.IsNullOrEmpty(CurrentGroupuuid) || !MyNodesAll[CurrentAccountuuid].MyNodesGroup.ContainsKey(CurrentGroupuuid))
            {
                SelectedNode = myPlan;
                return;
            }

            if (myGroup == null)
            {
                return;
            }

            // The parent plan is expanded so that the selected group is visible in the tree.
            if (myPlan.IsExpanded == false)
            {
                myPlan.IsExpanded = true;
            }

            SelectedNode = myGroup;
        }

        /// <summary>
        /// 当前项发生改动
        /// </summary>
        /// <param name="e"></param>
        public void SelectedItemChanged(System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            // NewValue is null when the tree loses its selection; that case changes nothing.
            var treeNodeStruct = e.NewValue as PlanTreeNode;
            if (treeNodeStruct == null)
            {
                return;
            }

            SelectedNode = treeNodeStruct;

            // The tree can show nodes from several logged-in accounts. When the clicked node's
            // DBKey.Key differs from the current user's AccountID as text, the current user is
            // switched to the logged-in user whose AccountID matches that key.
            if (BUser.CurrentUser == null || (treeNodeStruct != null && BUser.CurrentUser.AccountID.ToString() != treeNodeStruct.DBKey.Key))
            {
                BUser.CurrentUser = BUser.LoginUserDicsGet(BUser.CurrentUsers.Find(muser => muser.AccountID.ToString().Equals(treeNodeStruct.DBKey.Key)));
            }

            // From here on every lookup uses the node's own DBKey, so the business layer's current
            // account matches the clicked node's account.
            BAccount.CurrentAccount = BAccount.GetAccountByAccountId(treeNodeStruct.DBKey, BUser.CurrentUser.AccountID);

            DBKey dbkey = treeNodeStruct.DBKey;
            switch (treeNodeStruct.NodeType)
            {
                case PlanTreeNode.MelrorixType.Plan:
                    // Selecting a plan clears the current group, then refreshes that one plan
                    // node's group count, error code and online state from the database.
                    var accountuuid1 = BAccount.CurrentAccount.Accountuuid;
                    BPlan.CurrentPlan = BPlan.GetModelTree(dbkey, treeNodeStruct.NodeID);
                    BGroup.CurrentGroup = null;
                    NodesPlanUpdate(treeNodeStruct.DBKey, accountuuid1, new List<string>() { treeNodeStruct.NodeID });
                    break;

                case PlanTreeNode.MelrorixType.Group:
                    var accountuuid2 = BAccount.CurrentAccount.Accountuuid;
                    // Selecting a group loads its plan through the node's Parent and the group
                    // itself. NodesGroupUpdate then refreshes the group node and its plan node's
                    // count.
                    BPlan.CurrentPlan = BPlan.GetModelTree(dbkey, treeNodeStruct.Parent.NodeID);
                    BGroup.CurrentGroup = BGroup.GetModelTree(dbkey, treeNodeStruct.NodeID);
                    NodesGroupUpdate(treeNodeStruct.DBKey, accountuuid2, new List<string>() { BGroup.CurrentGroup.Groupuuid });
                    break;
            }

            MyApplication.Loading(false);

            #region 搜索账户中切换账户时清除ui的选中状态

            // While the Search tab is active, switching to another node also clears the selection
            // state in the account search UI.
            if (MyApplication.GetEditTabItem == EditTabItem.Search)
            {
                IoC.Get<AccountInfo.AccountInfoViewModel>().ClearSearchUi();
            }

            #endregion 搜索账户中切换账户时清除ui的选中状态

            //更新Tab头上的错误Count，以及prpertychanged
            if (SetSelectChange != null)
            {
                // Listeners are told in a fixed order: SetSelectChange first, then the tab error
                // counts are refreshed, then OnSelectNode receives the node type.
                SetSelectChange();
            }

            UpdateTabErrorsInfo();

            if (OnSelectNode != null)
            {
                //选择计划或者组，以便于显示评级
                OnSelectNode(treeNodeStruct.NodeType);
            }
        }

        /// <summary>
        /// 树展开之后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Expanded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The sender must be the expanded TreeViewItem; its bound PlanTreeNode is handed on,
            // and expansions that happen during a full load are ignored downstream.
            var myItem = sender as TreeViewItem;
            if (myItem == null)
            {
                return;
            }
            var myPlan = (PlanTreeNode)myItem.DataContext;
            treeView_plan_BeforeExpand(myPlan);
        }

        /// <summary>
        /// plans项双击后调用的方法
        /// </summary>
        public void PlansDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A double-click on a group item can also reach this handler for the parent plan item.
            // The first call, for the group, sets _isDoubleClickGroup; the next call sees it,
            // clears it and returns, so OnNodeDoubleClicked fires once with Group rather than
            // again with Plan.
            if (_isDoubleClickGroup)
            {
                _isDoubleClickGroup = false;
                return;
            }

            // Hard casts: the sender must be a TreeViewItem whose DataContext is a PlanTreeNode,
            // otherwise a NullReferenceException or InvalidCastException is thrown before the null
            // check below.
            var item = (PlanTreeNode)(sender as TreeViewItem).DataContext;
            var myPlan = item as PlanTreeNode;
            if (myPlan == null)
            {
                return;
            }

            if (OnNodeDoubleClicked != null)
            {
                OnNodeDoubleClicked(myPlan.NodeType);
            }
            if (myPlan.NodeType == PlanTreeNode.MelrorixType.Group)
            {
                _isDoubleClickGroup = true;
            }
        }

        /// <summary>
        /// 添加额外推广创意
        /// </summary>
        public void TSMI_AddExtraIdea_Click()
        {
            // Adding an extra idea has the same precondition as keywords and ideas: a current plan
            // and group, or a Yes from the MyPaste dialog.
            if (!IsShowSelect(PasteType.SelectGroup))
            {
                return;
            }
            MyApplication.C_Extraidea.ExtraideaAdd();
        }

        /// <summary>
        /// 展开当前计划并选中当前组
        /// </summary>
        public void ExpendLeftPlan()
        {
            // Gathers the same three uuids as the public SelectNode, but hands them to ExpandPlan,
            // which also reloads the current plan and group from the database and raises no
            // SetSelectChange.
            var planId = string.Empty;
            var groupId = string.Empty;
            var accountId = string.Empty;
            if (BUser.CurrentUser != null)
            {
                accountId = BUser.CurrentUser.Useruuid;
            }
            if (BPlan.CurrentPlan != null)
            {
                planId = BPlan.CurrentPlan.Planuuid;
            }
            if (BGroup.CurrentGroup != null)
            {
                groupId = BGroup.CurrentGroup.Groupuuid;
            }
            ExpandPlan(accountId, planId, groupId);
        }

        /// <summary>
        /// 展开指定计划，有组时选中组
        /// </summary>
        public void ExpandPlan(string accuuid, string planuuid, string groupuuid)
        {
            // With no plan uuid there is nothing to expand, and the selection is left unchanged.
            if (string.IsNullOrEmpty(planuuid))
            {
                return;
            }

            PlanTreeNode myPlan = null;
            // GetMyPlan returns its third argument when the plan is not cached; passing null makes
            // the check below work.
            myPlan = GetMyPlan(accuuid, planuuid, myPlan);
            if (myPlan == null)
            {
                return;
            }

            // The current plan is reloaded from the database using the cached node's DBKey, so it
            // reflects the stored state rather than the node's display values.
            BPlan.CurrentPlan = BPlan.GetModelTree(myPlan.DBKey, planuuid);
            if (!myPlan.IsExpanded)
            {
                myPlan.IsExpanded = true;
            }

            // The account check comes after the plan has been expanded. Without a cached account
            // entry, the plan stays expanded but the selection is not changed.
            if (MyNodesAll == null || !MyNodesAll.ContainsKey(accuuid))
            {
                return;
            }

            // With no group uuid, or a group whose node is not cached, the plan is selected and
            // BGroup.CurrentGroup keeps its previous value.
            if (string.IsNullOrEmpty(groupuuid) || !MyNodesAll[accuuid].MyNodesGroup.ContainsKey(groupuuid))
            {
                SelectedNode = myPlan;
                return;
            }

            // Only a cached group node is selected, and BGroup.CurrentGroup is reloaded from that
            // node's DBKey before the tree selection moves.
            var myGroup = MyNodesAll[accuuid].MyNodesGroup[groupuuid];
            BGroup.CurrentGroup = BGroup.GetModelTree(myGroup.DBKey, groupuuid);
            SelectedNode = myGroup;
        }

        #endregion 公开的方法

        #region 公开的委托

        /// <summary>
        /// 双击后调用，用于控制toolbar的enable属性
        /// </summary>
        public event NodeDoubleClickHandler OnNodeDoubleClicked;

        /// <summary>
        /// 选中后调用，用于ui上显示评级
        /// </summary>
        public event NodeSelectHandler OnSelectNode;

        /// <summary>
        /// 用于控制底部CheckboxIndex的显示
        /// </summary>
        public event DisplayHandler SetSelectChange;

        #endregion 公开的委托

        #endregion 公开的属性和方法

        #region 私有的变量和方法

        #region 私有的变量

        /// <summary>
        /// Backing field for SelectedNode; the setter uses it to clear the previous node's
        /// IsSelected flag.
        /// </summary>
        private PlanTreeNode _selectedNode;

        private IEventAggregator _eventAggregator;

        private ILogService _log;

        /// <summary>
        /// CurrentAccountuuid, CurrentPlanuuid and CurrentGroupuuid hold the uuids last passed to
        /// the private SelectNode. Full loads read them to pre-expand and pre-select, and
        /// SetMyPlanAndMyGroup reads them as dictionary keys.
        /// </summary>
        private string CurrentAccountuuid;

        private string CurrentPlanuuid;

        private string CurrentGroupuuid;

        /// <summary>
        /// 是否正在加载
        /// </summary>
        private bool _isLoading;

        /// <summary>
        /// 是否双击过组，用于规避双击组的时候，先调用单击再调用双击
        /// </summary>
        private bool _isDoubleClickGroup;

        /// <summary>
        /// 菜单add推广计划项
        /// </summary>
        private Melrorix.StartUp.Models.MenuItem _tSMI_AddPlan;

        /// <summary>
        /// 菜单add推广组项
        /// </summary>
        private Melrorix.StartUp.Models.MenuItem _tSMI_AddGroup;

        /// <summary>
        /// 菜单add推广关键词项
        /// </summary>
        private Melrorix.StartUp.Models.MenuItem _tSMI_AddKeyword;

        /// <summary>
        /// 菜单add推广创意项
        /// </summary>
        private Melrorix.StartUp.Models.MenuItem _tSMI_AddIdea;

        /// <summary>
        /// 菜单 add 额外推广创意项
        /// </summary>
        private Melrorix.StartUp.Models.MenuItem _tSMI_AddExtraIdea;

        /// <summary>
        /// 菜单粘贴项
        /// </summary>
        private Melrorix.StartUp.Models.MenuItem _tSMI_Paste;

        /// <summary>
        /// 当前选择类型
        /// </summary>
        private PlanTreeNode.MelrorixType _menuItemSelectedType = PlanTreeNode.MelrorixType.None;

        /// <summary>
        /// Starts as an empty string, so Search_Click runs a full load until the user types text.
        /// </summary>
        private string _searchText = string.Empty;

        private Visibility _loadingVisibility = Visibility.Collapsed;

        /// <summary>
        /// Keyword count per group uuid, shared state. The public NodesGroupAppend and
        /// NodesGroupUpdate overwrite it before the private overloads read it; NodesPlanUpdateAll
        /// reads whatever was stored last. A group missing from it gets a count of 0.
        /// </summary>
        private Dictionary<string, int> kwdCountInGroupDics = new Dictionary<string, int>();

        /// <summary>
        /// Group count per plan uuid, shared state. The public NodesPlanAppend and NodesPlanUpdate
        /// replace it before their private overloads read it, so those overloads must run only
        /// through the public ones.
        /// </summary>
        private Dictionary<string, int> grpCountInPlanDics = new Dictionary<string, int>();

        #endregion 私有的变量

        #region 私有的方法

        /// <summary>
        /// 取出当前计划和当前组的节点
        /// </summary>
        private void SetMyPlanAndMyGroup(ref PlanTreeNode myPlan, ref PlanTreeNode myGroup)
        {
            // The caller must already have checked that CurrentAccountuuid is a key in MyNodesAll.
            // Either output stays null when its uuid is not cached.
            if (MyNodesAll[CurrentAccountuuid].MyNodesPlan.ContainsKey(CurrentPlanuuid))
            {
                myPlan = MyNodesAll[CurrentAccountuuid].MyNodesPlan[CurrentPlanuuid];
            }
            if (MyNodesAll[CurrentAccountuuid].MyNodesGroup.ContainsKey(CurrentGroupuuid))
            {
                myGroup = MyNodesAll[CurrentAccountuuid].MyNodesGroup[CurrentGroupuuid];
            }
        }

        /// <summary>
        /// 取出账户下的计划节点
        /// </summary>
        private static PlanTreeNode GetMyPlan(string accuuid, string planuuid, PlanTreeNode myPlan)
        {
            // The account and plan must both be cached for a node to be returned; otherwise the
            // passed-in value comes back unchanged. A null accuuid would throw in ContainsKey,
            // which is why ExpendLeftPlan passes string.Empty.
            if (MyNodesAll.ContainsKey(accuuid) && MyNodesAll[accuuid].MyNodesPlan != null && MyNodesAll[accuuid].MyNodesPlan.Count > 0 && MyNodesAll[accuuid].MyNodesPlan.ContainsKey(planuuid))
            {
                myPlan = MyNodesAll[accuuid].MyNodesPlan[planuuid];
            }
            return myPlan;
        }

        /// <summary>
        /// 树遍历选中方法
        /// </summary>
        /// <param name="node"></param>
        private void treeView_plan_BeforeExpand(PlanTreeNode node)
        {
            // Expansions that happen while NodesAccountLoading or SearchLoading is running are
            // ignored, because those loaders build the group children themselves.
            if (_isLoading)
            {
                return;
            }

            SetBeforeExpand(node);
        }

        /// <summary>
        /// 树选中前的遍历方法
        /// </summary>
        private void treeView_plan_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            //未选计划和组时，取消非用户触发的选中
            if (e.Action == System.Windows.Forms.TreeViewAction.Unknown && BPlan.CurrentPlan == null && BGroup.CurrentGroup == null)
            {
                // Cancels a selection that was not made by the user (TreeViewAction.Unknown) while
                // neither a current plan nor a current group exists.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 设置选中
        /// </summary>
        /// <param name="aPlanTreeNode"></param>
        private void SetBeforeExpand(PlanTreeNode aPlanTreeNode)
        {
            // Only plan nodes load children on expansion; group nodes are leaves, so expanding
            // them does nothing here.
            switch (aPlanTreeNode.NodeType)
            {
                case PlanTreeNode.MelrorixType.Plan:
                    LoadingPlan(aPlanTreeNode);
                    break;
            }
        }

        /// <summary>
        /// 选中树节点，加载下级节点（计划，组）
        /// </summary>
        private void LoadingPlan(PlanTreeNode aPlanTreeNode)
        {
            // Any child whose Name equals the text of the node's type (for a plan node, "Plan") is
            // removed before the groups are loaded.
            var nodes = aPlanTreeNode.Nodes;
            RemoveNodesByName(nodes, aPlanTreeNode.NodeType.ToString());

            List<PlanTreeNode> planNodes = new List<PlanTreeNode>();
            string accountuuid = BAccount.CurrentAccount.Accountuuid;

            #region teststep3

            // Four queries for this plan: its groups in sort order, keyword counts per group, an
            // aggregated error code per group, and an online-state tag per group.
            var list = BGroup.GetListTree(aPlanTreeNode.DBKey, aPlanTreeNode.NodeID, SortMode, SortAscending);
            Dictionary<string, int> kwdsCount = BKeyWord.GetCountGroupByColumnGroupuuid2(aPlanTreeNode.DBKey, EKeyWord.Planuuid, new List<string>() { aPlanTreeNode.NodeID }.ToArray());
            Dictionary<string, int> errorsOfGroup = BOther.GetAllErrorCodeGroup(aPlanTreeNode.DBKey, aPlanTreeNode.NodeID);

            Dictionary<string, int> tagsOfGroup = BOther.GetAllOnlineTypeGroup(aPlanTreeNode.DBKey, aPlanTreeNode.NodeID); //推广组线上线下新建修改状态标识

            #endregion teststep3

            // The group constructor needs the account id as a number, so DBKey.Key must be numeric
            // text; anything else makes Convert.ToInt64 throw a FormatException.
            long id = Convert.ToInt64(aPlanTreeNode.DBKey.Key);

            // Groups with no keywords are missing from the count map, so they are given 0 here;
            // without this the indexer lookups below would throw KeyNotFoundException. Example:
            // groups A and B with counts {A: 5} become {A: 5, B: 0}.
            foreach (var g in list)
            {
                if (!kwdsCount.ContainsKey(g.Groupuuid))
                {
                    kwdsCount[g.Groupuuid] = 0;
                }
            }

            // IsFirstLoading true means the children were built on an earlier expansion, so this
            // branch only refreshes cached group nodes from the new data. A group that is not
            // cached yet is skipped rather than added.
            if (aPlanTreeNode.IsFirstLoading == true)
            {
                //第一次初始化时
                foreach (var g in list)
                {
                    var groupkeywords = kwdsCount[g.Groupuuid];
                    if (MyNodesAll[accountuuid].MyNodesGroup.ContainsKey(g.Groupuuid))
                    {
                        SetMyTreeNodeGroup(aPlanTreeNode.DBKey, MyNodesAll[accountuuid].MyNodesGroup[g.Groupuuid], g, groupkeywords, errorsOfGroup, tagsOfGroup);
                    }
                }
            }
            else
            {
                //其他再次选择添加节点
                foreach (var g in list)
                {
                    var groupkeywords = kwdsCount[g.Groupuuid];
                    var treeChildNode = new PlanTreeNode(PlanTreeNode.MelrorixType.Group, g.Groupuuid, g.Pause, id);
                    // A group already cached, for example by NodesGroupAppend, is not added a
                    // second time to this plan's Nodes.
                    if (!MyNodesAll[accountuuid].MyNodesGroup.ContainsKey(treeChildNode.NodeID))
                    {
                        MyNodesAll[accountuuid].MyNodesGroup.Add(treeChildNode.NodeID, treeChildNode);
                        SetMyTreeNodeGroup(aPlanTreeNode.DBKey, treeChildNode, g, groupkeywords, errorsOfGroup, tagsOfGroup);
                        treeChildNode.Parent = aPlanTreeNode;
                        planNodes.Add(treeChildNode);
                    }
                }
                if (planNodes.Any())
                {
                    aPlanTreeNode.Nodes.AddRange(planNodes.ToArray());
                }
                // After the first expansion the flag turns true, so later expansions of the same
                // node refresh its groups instead of adding them.
                aPlanTreeNode.IsFirstLoading = true;
            }
        }

        /// <summary>
        /// 选择账户加载更新节点
        /// </summary>
        public void LoadNodes(MAccount acc)
        {
            // A null account is ignored. Otherwise the current account and its user are set, and
            // only the selection is redone; the tree itself is not reloaded.
            if (acc == null)
            {
                return;
            }
            BAccount.CurrentAccount = acc;
            BUser.CurrentUser = BUser.GetModelByUseruuid(acc.Accountuuid); //获取用户 
            SelectNode();
        }

        #region 搜索加载数据

        /// <summary>
        /// 搜索计划树的方法
        /// </summary>
        private void SearchLoading()
        {
            // Rebuilds the root from the database, keeping only plans whose name contains
            // SearchText or that have at least one group matching the search. _isLoading is set
            // for the whole run, so expansions raised meanwhile do not also load groups.
            try
            {
                _isLoading = true;
                // The root is emptied first, so any early return below leaves an empty tree.
                Plans.Clear();

                if (BUser.CurrentUser == null)
                {
                    return;
                }

                if (BAccount.CurrentAccount == null)
                {
                    // The account is looked up only when none is current yet; an existing current
                    // account is used as it stands.
                    BAccount.CurrentAccount = BAccount.GetAccountByAccountId(BAccount.GetDBKey(), BUser.CurrentUser.AccountID);
                    // When the account cannot be found, this call ends with an empty tree.
                    if (BAccount.CurrentAccount == null)
                    {
                        return;
                    }
                }

                // The lock covers only the add-or-clear of this account's cache entry; the reads
                // and writes further down are not inside it.
                lock (MyNodesAll)
                {
                    if (!MyNodesAll.ContainsKey(BAccount.CurrentAccount.Accountuuid))
                    {
                        MyNodesAll.Add(BAccount.CurrentAccount.Accountuuid, new MyNodesModel());
                    }
                    else
                    {
                        // Clearing both maps drops every cached node of this account, so the loop
                        // below builds new node objects unless the plan list repeats a uuid.
                        MyNodesAll[BAccount.CurrentAccount.Accountuuid].MyNodesGroup.Clear();
                        MyNodesAll[BAccount.CurrentAccount.Accountuuid].MyNodesPlan.Clear();
                    }
                }
                DBKey key = BAccount.GetDBKey();

                #region teststep7

                var plansOfState = BOther.GetAllOnlineTypePlan(key);
                var errorsOfPlans = BOther.GetAllErrorCodePlan(key);
                var accountuuid = BAccount.CurrentAccount.Accountuuid;

                List<PlanTreeNode> planNodes = new List<PlanTreeNode>();
                var count = BGroup.GetCountGroupByColumnPlanuuid(key);
                var list = BPlan.GetListTree(key, SortMode, SortAscending);
                // Matching groups are grouped by their plan uuid; the list of those keys decides
                // which plans get children and are expanded.
                var listSearchGroups = BGroup.GetSearchList(key, SearchText, SortMode, SortAscending, false).GroupBy(m => m.Planuuid);
                var listSearchGroupPlanIds = listSearchGroups.Select(m => m.Key).ToList();
                var noncount = 0;
                foreach (var p in list)
                {
                    // TryGetValue sets noncount to 0 when the plan has no groups, so no count
                    // carries over from the previous plan.
                    count.TryGetValue(p.Planuuid, out noncount);
                    PlanTreeNode nodeplan;
                    if (!MyNodesAll[accountuuid].MyNodesPlan.ContainsKey(p.Planuuid))
                    {
                        nodeplan = new PlanTreeNode(PlanTreeNode.MelrorixType.Plan, p.Planuuid, p.Pause, p.AccountID);
                        MyNodesAll[accountuuid].MyNodesPlan.Add(nodeplan.NodeID, nodeplan);
                    }
                    else
                    {
                        nodeplan = MyNodesAll[accountuuid].MyNodesPlan[p.Planuuid];
                    }
                    SetMyTreeNodePlan(nodeplan, p, noncount, errorsOfPlans, plansOfState);
                    // Example with SearchText "Sale": a plan named "Summer Sale" with no matching
                    // groups is shown with no children; a plan named "Brand" with two matching
                    // groups is shown expanded with just those two groups.
                    if (CheckIfShow(listSearchGroupPlanIds, p, nodeplan))
                    {
                        if (listSearchGroupPlanIds.Contains(p.Planuuid))
                        {
                            var kwdcount = 0;
                            var kwdsCount = BKeyWord.GetCountGroupByColumnGroupuuid2(key, EKeyWord.Planuuid, new List<string>() { p.Planuuid }.ToArray());
                            List<PlanTreeNode> groupNodes = new List<PlanTreeNode>();
                            var errorsOfGroup = BOther.GetAllErrorCodeGroup(key, p.Planuuid);
                            var tagsOfGroup = BOther.GetAllOnlineTypeGroup(key, p.Planuuid);
                            // First cannot fail here, because the plan uuid was found among the
                            // keys of the same grouping.
                            foreach (var g in listSearchGroups.First(m => m.Key == p.Planuuid).ToList())
                            {
                                // kwdcount is reset to 0 for groups that have no keywords.
                                kwdsCount.TryGetValue(g.Groupuuid, out kwdcount);
                                PlanTreeNode nodegroup;
                                if (!MyNodesAll[accountuuid].MyNodesGroup.ContainsKey(g.Groupuuid))
                                {
                                    nodegroup = new PlanTreeNode(PlanTreeNode.MelrorixType.Group, g.Groupuuid, g.Pause, p.AccountID);
                                    MyNodesAll[accountuuid].MyNodesGroup.Add(nodegroup.NodeID, nodegroup);
                                }
                                else
                                {
                                    nodegroup = MyNodesAll[accountuuid].MyNodesGroup[g.Groupuuid];
                                }
                                SetMyTreeNodeGroup(key, nodegroup, g, kwdcount, errorsOfGroup, tagsOfGroup);
                                nodegroup.IfShow = true;
                                nodegroup.Parent = nodeplan;
                                groupNodes.Add(nodegroup);
                            }
                            // Only the matching groups become this plan's children; any earlier
                            // children of the node are dropped.
                            nodeplan.Nodes.Clear();
                            if (groupNodes.Any())
                            {
                                nodeplan.Nodes.AddRange(groupNodes.ToArray());
                                nodeplan.IsExpanded = true;
                            }
                        }
                        planNodes.Add(nodeplan);
                    }
                }
                if (planNodes.Any())
                {
                    Plans.AddRange(planNodes.ToArray());
                }

                #endregion teststep7

                // _isLoading is cleared before SelectNode so that an Expanded event raised while
                // the remembered plan is reselected is handled rather than skipped; the finally
                // block clears it again on every other path.
                _isLoading = false;
                SelectNode();
            }
            catch (Exception ex)
            {
                // On any failure the message is logged at Info level and shown in a message box.
                // Whatever part of the tree was built stays as it is.
                _log.Info(ex.Message);
                System.Windows.MessageBox.Show(ex.Message);
            }
            finally
            {
                _isLoading = false;
            }
        }

        /// <summary>
        /// 删选搜索结果和划分节点方法
        /// </summary>
        /// <param name="listSearchGroupPlanIds"></param>
        /// <param name="p"></param>
        /// <param name="nodeplan"></param>
        /// <returns></returns>
        private bool CheckIfShow(List<string> listSearchGroupPlanIds, MPlan p, PlanTreeNode nodeplan)
        {
            // string.Contains is an ordinal, case-sensitive test, and MyText has just been set to
            // the plan name by SetMyTreeNodePlan. Example: "Summer Sale" matches "Sale" but not
            // "sale".
            return nodeplan.MyText.Contains(SearchText) || listSearchGroupPlanIds.Contains(p.Planuuid);
        }

        #endregion 搜索加载数据

        #region 加载No搜索数据

        /// <summary>
        /// 加载账户下所有计划组树的方法
        /// </summary>
        public void NodesAccountLoading()
        {
            // Full reload of every plan for the current account. Groups are built only for plans
            // that SetPlanNodes decides to open; _isLoading blocks expansion loads while the
            // reload runs.
            try
            {
                _isLoading = true;
                // Clearing the search text means the next Search_Click with an untouched box runs
                // this full load again.
                SearchText = "";

                #region Memoryleaks解决

                Plans.Clear();

                #endregion Memoryleaks解决

                if (BUser.CurrentUser == null)
                {
                    return;
                }

                // As in SearchLoading, the account is looked up from the current user only when
                // none is current; if it is still missing the tree stays empty.
                if (BAccount.CurrentAccount == null)
                {
                    BAccount.CurrentAccount = BAccount.GetAccountByAccountId(BAccount.GetDBKey(), BUser.CurrentUser.AccountID);
                }

                if (BAccount.CurrentAccount == null)
                {
                    return;
                }
                lock (MyNodesAll)
                {
                    if (!MyNodesAll.ContainsKey(BAccount.CurrentAccount.Accountuuid))
                    {
                        MyNodesAll.Add(BAccount.CurrentAccount.Accountuuid, new MyNodesModel());
                    }
                    else
                    {
                        // The account's cached plan and group nodes are discarded, so each plan
                        // node created below is new and starts with its default expanded state.
                        MyNodesAll[BAccount.CurrentAccount.Accountuuid].MyNodesGroup.Clear();
                        MyNodesAll[BAccount.CurrentAccount.Accountuuid].MyNodesPlan.Clear();
                    }
                }

                DBKey key = BAccount.GetDBKey();

                #region teststep9

                var plansOfState = BOther.GetAllOnlineTypePlan(key);
                var errorsOfPlans = BOther.GetAllErrorCodePlan(key);

                var accountuuid = BAccount.CurrentAccount.Accountuuid;

                List<PlanTreeNode> planNodes = new List<PlanTreeNode>();
                var count = BGroup.GetCountGroupByColumnPlanuuid(key);

                var list = BPlan.GetListTree(key, SortMode, SortAscending);

                var noncount = 0;

                foreach (var p in list)
                {
                    // noncount becomes 0 for a plan with no groups, because TryGetValue writes the
                    // default when the key is missing.
                    count.TryGetValue(p.Planuuid, out noncount);
                    PlanTreeNode nodeplan;
                    if (!MyNodesAll[accountuuid].MyNodesPlan.ContainsKey(p.Planuuid))
                    {
                        nodeplan = new PlanTreeNode(PlanTreeNode.MelrorixType.Plan, p.Planuuid, p.Pause, p.AccountID);
                        MyNodesAll[accountuuid].MyNodesPlan.Add(nodeplan.NodeID, nodeplan);
                    }
                    else
                    {
                        nodeplan = MyNodesAll[accountuuid].MyNodesPlan[p.Planuuid];
                    }
                    SetMyTreeNodePlan(nodeplan, p, noncount, errorsOfPlans, plansOfState);

                    // Decides per plan whether to build group children and how to flag selection,
                    // then adds the plan to the batch that is added to Plans in one call.
                    SetPlanNodes(key, accountuuid, planNodes, p, nodeplan);
                }

                if (planNodes.Any())
                {
                    Plans.AddRange(planNodes.ToArray());
                }

                #endregion teststep9

                _isLoading = false;
                SelectNode();
            }
            catch (Exception ex)
            {
                _log.Info(ex.Message);
                System.Windows.MessageBox.Show(ex.Message);
            }
            finally
            {
                _isLoading = false;
            }
        }

        private void SetPlanNodes(DBKey key, string accuuid, List<PlanTreeNode> planNodes, MPlan p, PlanTreeNode nodeplan)
        {
            // Groups are loaded only for a plan that is already expanded or that equals the
            // remembered CurrentPlanuuid. If none of its groups is the remembered group, the plan
            // node is flagged selected; otherwise the plan is expanded so its selected group
            // shows. Example: remembered plan P with group G found under P gives P expanded and G
            // flagged.
            if (nodeplan.IsExpanded || CurrentPlanuuid == p.Planuuid)
            {
                if (!LoadGroupNodeByPlanNode(key, accuuid, p, nodeplan))
                {
                    // Flags are set on the nodes directly here, not through SelectedNode; the
                    // SelectNode call after the load assigns SelectedNode.
                    nodeplan.IsSelected = true;
                }
                else
                {
                    nodeplan.IsExpanded = true;
                }
            }
            // Every plan from the database is marked IfShow and added, whether or not its groups
            // were loaded.
            nodeplan.IfShow = true;
            planNodes.Add(nodeplan);
        }

        /// <summary>
        /// 通过计划节点选择推广计划组节点展示
        /// </summary>
        private bool LoadGroupNodeByPlanNode(DBKey key, string accuuid, MPlan p, PlanTreeNode nodeplan)
        {
            // Rebuilds the plan's children from the database in sort order. It returns true only
            // when one of them is the remembered CurrentGroupuuid, and that group node is flagged
            // IsSelected.
            var ret = false;

            #region teststep10

            var kwdcount = 0;
            // Keyword counts are fetched with one query per plan, filtered on the plan uuid
            // column, and keyed by group uuid.
            var kwdsCount = BKeyWord.GetCountGroupByColumnGroupuuid2(key, EKeyWord.Planuuid, new List<string>() { p.Planuuid }.ToArray());

            List<PlanTreeNode> groupNodes = new List<PlanTreeNode>();
            var list = BGroup.GetListTree(key, p.Planuuid, SortMode, SortAscending);
            var errorsOfGroup = BOther.GetAllErrorCodeGroup(key, p.Planuuid);
            var tagsOfGroup = BOther.GetAllOnlineTypeGroup(key, p.Planuuid);
            foreach (var g in list)
            {
                kwdsCount.TryGetValue(g.Groupuuid, out kwdcount);
                PlanTreeNode nodegroup;
                if (!MyNodesAll[accuuid].MyNodesGroup.ContainsKey(g.Groupuuid))
                {
                    nodegroup = new PlanTreeNode(PlanTreeNode.MelrorixType.Group, g.Groupuuid, g.Pause, p.AccountID);

                    if (!MyNodesAll[accuuid].MyNodesGroup.ContainsKey(nodegroup.NodeID))
                    {
                        MyNodesAll[accuuid].MyNodesGroup.Add(nodegroup.NodeID, nodegroup);
                    }
                    SetMyTreeNodeGroup(key, nodegroup, g, kwdcount, errorsOfGroup, tagsOfGroup);
                }
                else
                {
                    // A group node already cached is reused and refreshed, so expanded or selected
                    // flags set on it earlier carry over to the new child list.
                    nodegroup = MyNodesAll[accuuid].MyNodesGroup[g.Groupuuid];
                    SetMyTreeNodeGroup(key, nodegroup, g, kwdcount, errorsOfGroup, tagsOfGroup);
                }
                nodegroup.IfShow = true;
                //当前组被选中时返回真
                if (CurrentGroupuuid == g.Groupuuid)
                {
                    nodegroup.IsSelected = true;
                    ret = true;
                }
                nodegroup.Parent = nodeplan;
                groupNodes.Add(nodegroup);
            }
            // The child list is replaced as a whole, so groups deleted in the database disappear
            // and the order follows SortMode.
            nodeplan.Nodes.Clear();
            if (groupNodes.Any())
            {
                nodeplan.Nodes.AddRange(groupNodes.ToArray());
            }

            #endregion teststep10

            return ret;
        }

        /// <summary>
        /// 添加计划节点
        /// </summary>
        /// <param name="accuuid"></param>
        /// <param name="planuuids"></param>
        public void NodesPlanAppend(DBKey adbkey, string accuuid, List<string> planuuids)
        {
            // A null or empty list does nothing. Otherwise group counts, error codes, online tags
            // and plan rows are each fetched once for the whole batch before any node is added.
            if (planuuids == null || planuuids.Count == 0)
            {
                return;
            }

            //input参数：adbkey、p、plansNonkeywordsCount、plansSateErrorCode、plansTags
            grpCountInPlanDics = BGroup.GroupCountByPlanuuid(adbkey, planuuids.ToArray());
            var plansLocalState = BOther.GetAllErrorCodePlan(adbkey);
            var plansTags = BOther.GetAllOnlineTypePlan(adbkey);

            var plans = BPlan.GetPlanByUuids(adbkey, planuuids);

            foreach (var planuuid in planuuids)
            {
                var tmpPlanuuid = planuuid;
                // Each requested uuid is matched to its loaded MPlan row by Planuuid before the
                // per-plan append runs.
                NodesPlanAppend(accuuid, plans.Find(p => p.Planuuid.Equals(tmpPlanuuid)), plansLocalState, plansTags);
            }
        }

        /// <summary>
        /// 添加计划节点
        /// </summary>
        private void NodesPlanAppend(string accuuid, MPlan p, Dictionary<string, int> plansLocalState, Dictionary<string, int> plansTags)
        {
            // A plan already in the cache is left untouched; a new plan node is added at the end
            // of Plans, whatever SortMode says.
            if (string.IsNullOrEmpty(p.Planuuid))
            {
                return;
            }

            var groupcount = 0;

            if (!MyNodesAll[accuuid].MyNodesPlan.ContainsKey(p.Planuuid))
            {
                #region teststep8

                grpCountInPlanDics.TryGetValue(p.Planuuid, out groupcount);
                var nodeplan = new PlanTreeNode(PlanTreeNode.MelrorixType.Plan, p.Planuuid, p.Pause, p.AccountID);
                if (!MyNodesAll[accuuid].MyNodesPlan.ContainsKey(nodeplan.NodeID))
                {
                    MyNodesAll[accuuid].MyNodesPlan.Add(nodeplan.NodeID, nodeplan);
                }
                SetMyTreeNodePlan(nodeplan, p, groupcount, plansLocalState, plansTags);
                Plans.Add(nodeplan);

                #endregion teststep8
            }
        }

        #region 计划刷新方法

        /// <summary>
        /// 按账户刷新计划
        /// </summary>
        /// <param name="adbkey"></param>
        /// <param name="accuuid"></param>
        public void NodesPlanUpdateAll(DBKey adbkey, string accuuid)
        {
            // Passing false means plans already shown are refreshed too, together with their
            // loaded group children, and not only new plans added.
            NodesPlanUpdateAll(adbkey, accuuid, false);
        }

        /// <summary>
        /// 刷新计划加载出已有节点（计划，组）
        /// </summary>
        private void NodesPlanUpdateAll(DBKey dbkey, string accuuid, bool IsOnlyAdd)
        {
            // Nothing is refreshed without a current account. The accuuid argument must be a key
            // in MyNodesAll, because the indexer below has no check.
            if (BAccount.CurrentAccount == null)
            {
                return;
            }

            //input参数：adbkey、accuuid
            var count = BGroup.GetCountGroupByColumnPlanuuid(dbkey);
            var list = BPlan.GetListTree(dbkey, SortMode, SortAscending);
            Dictionary<string, int> errors = BOther.GetAllErrorCodePlan(dbkey);
            Dictionary<string, int> tags = BOther.GetAllOnlineTypePlan(dbkey);

            List<PlanTreeNode> planNodes = new List<PlanTreeNode>();
            int groupCount = 0;
            foreach (var p in list)
            {
                count.TryGetValue(p.Planuuid, out groupCount);
                PlanTreeNode nodeplan;
                // Plans not yet cached get new nodes, which are collected and added to the end of
                // Plans after the loop.
                if (!MyNodesAll[accuuid].MyNodesPlan.ContainsKey(p.Planuuid))
                {
                    nodeplan = new PlanTreeNode(PlanTreeNode.MelrorixType.Plan, p.Planuuid, p.Pause, p.AccountID);
                    if (!MyNodesAll[accuuid].MyNodesPlan.ContainsKey(nodeplan.NodeID))
                    {
                        MyNodesAll[accuuid].MyNodesPlan.Add(nodeplan.NodeID, nodeplan);
                    }
                    SetMyTreeNodePlan(nodeplan, p, groupCount, errors, tags);
                    planNodes.Add(nodeplan);
                }
                else if (!IsOnlyAdd)
                {
                    nodeplan = MyNodesAll[accuuid].MyNodesPlan[p.Planuuid];
                    SetMyTreeNodePlan(nodeplan, p, groupCount, errors, tags);

                    var uuids = new List<string>(); //此处的uuuids是推广组的uuid
                    foreach (PlanTreeNode tn in nodeplan.Nodes)
                    {
                        if (tn.NodeID != null)
                        {
                            uuids.Add(tn.NodeID); //将推广组的uuid加入到列表中
                        }
                    }
                    // Keyword counts for these groups come from kwdCountInGroupDics as last
                    // filled, since this path does not query them again.
                    var groups = BGroup.GetGroupByUuids(dbkey, uuids); //查找

                    NodesGroupUpdate(dbkey, accuuid, groups); //修改上面查出来的推广组
                }
            }

            if (planNodes.Any())
            {
                Plans.AddRange(planNodes.ToArray());
            }
        }

        /// <summary>
        /// 刷新计划
        /// </summary>
        /// <param name="accuuid"></param>
        /// <param name="dbkey"></param>
        /// <param name="planuuids"></param>
        public void NodesPlanUpdate(DBKey dbkey, string accuuid, List<string> planuuids)
        {
            // Only plans already in the cache are refreshed; uuids that are unknown or missing
            // from the database are skipped, and no node is ever added here.
            if (planuuids == null || planuuids.Count == 0)
            {
                return;
            }

            //input参数：adbkey、p、plansNonkeywordsCount、plansSateErrorCode、plansTags
            grpCountInPlanDics = BGroup.GroupCountByPlanuuid(dbkey, planuuids.ToArray());
            var plansLocalState = BOther.GetAllErrorCodePlan(dbkey);
            var plansTags = BOther.GetAllOnlineTypePlan(dbkey);

            var plans = BPlan.GetPlanByUuids(dbkey, planuuids);

            foreach (var planuuid in planuuids)
            {
                var tmpPlanuuid = planuuid;
                // Plans.Find gives null for a uuid with no database row, and the private overload
                // returns early on null.
                NodesPlanUpdate(accuuid, plans.Find(p => p.Planuuid.Equals(tmpPlanuuid)), plansLocalState, plansTags);
            }
        }

        /// <summary>
        /// 刷新计划
        /// </summary>
        private void NodesPlanUpdate(string accuuid, MPlan p, Dictionary<string, int> plansLocalState, Dictionary<string, int> plansTags)
        {
            if (string.IsNullOrEmpty(accuuid))
            {
                return;
            }
            if (p == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(p.Planuuid))
            {
                return;
            }

            var groupcount = 0;
            if (MyNodesAll == null)
            {
                return;
            }
            if (!MyNodesAll.ContainsKey(accuuid))
            {
                return;
            }
            if (MyNodesAll[accuuid].MyNodesPlan == null)
            {
                return;
            }
            if (!MyNodesAll[accuuid].MyNodesPlan.ContainsKey(p.Planuuid))
            {
                return;
            }

            // groupcount falls back to 0 when the plan has no entry in grpCountInPlanDics.
            PlanTreeNode nodeplan = MyNodesAll[accuuid].MyNodesPlan[p.Planuuid];
            grpCountInPlanDics.TryGetValue(p.Planuuid, out groupcount);
            SetMyTreeNodePlan(nodeplan, p, groupcount, plansLocalState, plansTags);
        }

        /// <summary>
        /// 移除计划节点
        /// </summary>
        /// <param name="accuuid"></param>
        /// <param name="planuuids"></param>
        public void NodesPlanRemove(string accuuid, List<string> planuuids)
        {
            // For each cached plan, its group children are dropped from the group cache, the plan
            // node is removed from the root by Name, and the plan leaves the plan cache. Uuids
            // that are not cached are skipped.
            if (planuuids == null || planuuids.Count == 0)
            {
                return;
            }

            bool ishave = false;
            foreach (var planuuid in planuuids)
            {
                if (!MyNodesAll[accuuid].MyNodesPlan.ContainsKey(planuuid))
                {
                    continue;
                }

                PlanTreeNode nodePlan = MyNodesAll[accuuid].MyNodesPlan[planuuid];

                if (nodePlan.Nodes != null && nodePlan.Nodes.Count > 0)
                {
                    foreach (var n in nodePlan.Nodes)
                    {
                        // CheckMyNodesGroup returns true when there is nothing to remove, so a
                        // group node is removed only when the cache holds its uuid.
                        if (!CheckMyNodesGroup(accuuid, n))
                        {
                            MyNodesAll[accuuid].MyNodesGroup.Remove(n.NodeID);
                        }
                    }
                }

                RemoveNodesByName(Plans, nodePlan.Name);
                MyNodesAll[accuuid].MyNodesPlan.Remove(planuuid);

                if (BPlan.CurrentPlan != null && BPlan.CurrentPlan.Planuuid == planuuid)
                {
                    ishave = true;
                }
            }
            // If the current plan was removed, SelectNode runs with BPlan.CurrentPlan still naming
            // it. The plan lookup then fails after SelectedNode was set to null, so the tree ends
            // with nothing selected and SetSelectChange is raised.
            if (ishave)
            {
                SelectNode();
            }
        }

        /// <summary>
        /// 检测当前账户的推广组的集合中是否不包含指定节点
        /// </summary>
        /// <param name="accuuid"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        private static bool CheckMyNodesGroup(string accuuid, PlanTreeNode n)
        {
            // True when the node has no id, when the account's group cache is null or empty, or
            // when the id is not a key in it.
            return n.NodeID == null || MyNodesAll[accuuid].MyNodesGroup == null || MyNodesAll[accuuid].MyNodesGroup.Count < 1 || !MyNodesAll[accuuid].MyNodesGroup.ContainsKey(n.NodeID);
        }
        #endregion 计划刷新方法

        #region 组刷新方法

        /// <summary>
        /// 添加计划组节点
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="accuuid"></param>
        /// <param name="planuuids"></param>
        public void NodesGroupAppend(DBKey dbkey, string accuuid, List<string> planuuids)
        {
            // Keyword counts for all given plans are fetched in one query filtered by plan uuid.
            // Then each plan's new groups are added, and the plan nodes are refreshed so their
            // group counts match.
            if (planuuids == null || planuuids.Count == 0)
            {
                return;
            }

            //input参数：adbkey、planuuids
            kwdCountInGroupDics = BKeyWord.GetCountGroupByColumnGroupuuid2(dbkey, EKeyWord.Planuuid, planuuids.ToArray());
            foreach (var p in planuuids)
            {
                NodesGroupAppend(dbkey, accuuid, p);
            }
            NodesPlanUpdate(dbkey, accuuid, planuuids);
        }

        /// <summary>
        /// 添加计划组节点
        /// </summary>
        /// <param name="accuuid"></param>
        /// <param name="planuuid"></param>
        private void NodesGroupAppend(DBKey dbkey, string accuuid, string planuuid)
        {
            if (string.IsNullOrEmpty(planuuid))
            {
                return;
            }

            // Only a cached plan that is expanded gets group nodes here; for a collapsed plan no
            // children are built.
            if (!MyNodesAll.ContainsKey(accuuid) || !MyNodesAll[accuuid].MyNodesPlan.ContainsKey(planuuid))
            {
                return;
            }

            PlanTreeNode nodeplan = MyNodesAll[accuuid].MyNodesPlan[planuuid];
            if (!nodeplan.IsExpanded)
            {
                return;
            }

            var list = BGroup.GetListTree(dbkey, planuuid, SortMode, SortAscending);
            // The group constructor needs the numeric account id, so DBKey.Key must parse as a
            // long.
            long id = Convert.ToInt64(dbkey.Key);
            int kwdCount = 0;
            List<PlanTreeNode> groupNodes = new List<PlanTreeNode>();
            Dictionary<string, int> errors = BOther.GetAllErrorCodeGroup(dbkey, planuuid);
            Dictionary<string, int> tags = BOther.GetAllOnlineTypeGroup(dbkey, planuuid);
            foreach (var g in list)
            {
                // Only groups not yet in the cache become new nodes; they are added at the end of
                // the plan's current children and are not re-sorted with the existing ones.
                if (!MyNodesAll[accuuid].MyNodesGroup.ContainsKey(g.Groupuuid))
                {
                    kwdCountInGroupDics.TryGetValue(g.Groupuuid, out kwdCount);
                    PlanTreeNode nodegroup = new PlanTreeNode(PlanTreeNode.MelrorixType.Group, g.Groupuuid, g.Pause, id);
                    MyNodesAll[accuuid].MyNodesGroup.Add(nodegroup.NodeID, nodegroup);

                    SetMyTreeNodeGroup(dbkey, nodegroup, g, kwdCount, errors, tags);
                    nodegroup.Parent = nodeplan;
                    groupNodes.Add(nodegroup);
                }
            }
            if (groupNodes.Any())
            {
                nodeplan.Nodes.AddRange(groupNodes.ToArray());
            }
        }

        /// <summary>
        /// 刷新计划组节点
        /// </summary>
        /// <param name="groupUuids"></param>
        public void NodesGroupUpdate(DBKey dbkey, string accuuid, List<string> groupUuids)
        {
            // Groups are reloaded from the database, and uuids without a row drop out. A group
            // whose plan is cached always has that plan's count refreshed, but the group node
            // itself is refreshed only when its plan is expanded.
            if (groupUuids == null || groupUuids.Count == 0)
            {
                return;
            }

            List<MGroup> groupUpdate = new List<MGroup>();
            HashSet<string> planUuidNeedKwdCount = new HashSet<string>();
            HashSet<string> groupuuidNeedNodeRefresh = new HashSet<string>();

            var groupDatas = BGroup.GetGroupByUuids(dbkey, groupUuids);
            foreach (var grp in groupDatas)
            {
                if (MyNodesAll.ContainsKey(accuuid) && MyNodesAll[accuuid].MyNodesPlan.ContainsKey(grp.Planuuid))
                {
                    if (MyNodesAll[accuuid].MyNodesPlan[grp.Planuuid].IsExpanded)
                    {
                        groupuuidNeedNodeRefresh.Add(grp.Groupuuid);
                        groupUpdate.Add(grp);
                    }
                    planUuidNeedKwdCount.Add(grp.Planuuid);
                }
            }

            // Keyword counts are fetched filtered on the group uuid column, and only for groups
            // whose plan is expanded. The result replaces kwdCountInGroupDics before the private
            // refresh reads it.
            kwdCountInGroupDics = BKeyWord.GetCountGroupByColumnGroupuuid2(dbkey, EKeyWord.Groupuuid, (new List<string>(groupuuidNeedNodeRefresh)).ToArray());

            NodesGroupUpdate(dbkey, accuuid, groupUpdate);
            NodesPlanUpdate(dbkey, accuuid, new List<string>(planUuidNeedKwdCount));
        }

        /// <summary>
        /// 刷新计划组节点，未加载的组按计划添加
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="accuuid"></param>
        /// <param name="groups"></param>
        private void NodesGroupUpdate(DBKey dbkey, string accuuid, List<MGroup> groups)
        {
            // Splits the groups into cached ones, which are refreshed in place, and uncached ones,
            // which are collected per plan so that each plan is loaded for appending only once.
            if (groups == null || groups.Count == 0)
            {
                return;
            }

            int kwdCount = 0;
            Dictionary<string, List<MGroup>> groupAppendDic = new Dictionary<string, List<MGroup>>();
            Dictionary<string, int> errors = new Dictionary<string, int>();
            Dictionary<string, int> tags = new Dictionary<string, int>();
            HashSet<string> planuuidNeedErrorType = new HashSet<string>();
            List<MGroup> grpNeedRefresh = new List<MGroup>();

            foreach (var grp in groups)
            {
                if (string.IsNullOrEmpty(grp.Groupuuid))
                {
                    return;
                }
                if (!MyNodesAll.ContainsKey(accuuid))
                {
                    return;
                }
                if (!MyNodesAll[accuuid].MyNodesGroup.ContainsKey(grp.Groupuuid))
                {
                    if (!groupAppendDic.ContainsKey(grp.Planuuid))
                    {
                        groupAppendDic.Add(grp.Planuuid, new List<MGroup>());
                    }
                    groupAppendDic[grp.Planuuid].Add(grp);
                }
                else
                {
                    grpNeedRefresh.Add(grp);
                    planuuidNeedErrorType.Add(grp.Planuuid);
                }
            }
            // Error codes and online tags are fetched once per plan and merged into one map each,
            // keyed by group uuid, before any node is updated.
            foreach (var p in planuuidNeedErrorType)
            {
                foreach (var m in BOther.GetAllErrorCodeGroup(dbkey, p))
                {
                    errors[m.Key] = m.Value;
                }
                foreach (var m in BOther.GetAllOnlineTypeGroup(dbkey, p))
                {
                    tags[m.Key] = m.Value;
                }
            }
            foreach (MGroup grp in grpNeedRefresh)
            {
                PlanTreeNode node = MyNodesAll[accuuid].MyNodesGroup[grp.Groupuuid];
                kwdCountInGroupDics.TryGetValue(grp.Groupuuid, out kwdCount);
                SetMyTreeNodeGroup(dbkey, node, grp, kwdCount, errors, tags);
            }
            // For each plan that owns an uncached group, the plan's full group list is loaded
            // again, and every group still missing from the cache is added, provided the plan is
            // expanded.
            foreach (KeyValuePair<string, List<MGroup>> kp in groupAppendDic)
            {
                NodesGroupAppend(dbkey, accuuid, kp.Key);
            }
        }

        /// <summary>
        /// 移除计划组节点
        /// </summary>
        /// <param name="accuuid"></param>
        /// <param name="planuuids"></param>
        /// <param name="groupuuids"></param>
        public void NodesGroupRemove(DBKey dbkey, string accuuid, List<string> planuuids, List<string> groupuuids)
        {
            // Only plans that are cached and expanded have group nodes to remove. Each listed
            // group uuid that is still cached is removed by Name from that plan's children and
            // from the group cache.
            bool ishave = false;
            foreach (var planuuid in planuuids)
            {
                if (MyNodesAll[accuuid].MyNodesPlan.ContainsKey(planuuid) && MyNodesAll[accuuid].MyNodesPlan[planuuid].IsExpanded)
                {
                    foreach (var groupuuid in groupuuids)
                    {
                        if (!MyNodesAll[accuuid].MyNodesGroup.ContainsKey(groupuuid))
                        {
                            continue;
                        }
                        PlanTreeNode nodeGroup = MyNodesAll[accuuid].MyNodesGroup[groupuuid];

                        RemoveNodesByName(MyNodesAll[accuuid].MyNodesPlan[planuuid].Nodes, nodeGroup.Name);
                        MyNodesAll[accuuid].MyNodesGroup.Remove(groupuuid);

                        if (BGroup.CurrentGroup != null && BGroup.CurrentGroup.Groupuuid == groupuuid)
                        {
                            ishave = true;
                        }
                    }
                }
            }
            // If the current group was removed, SelectNode runs with BGroup.CurrentGroup still
            // naming it. Its node is gone from the cache, so the plan node is selected instead.
            if (ishave)
            {
                SelectNode();
            }

            // The plan nodes are refreshed afterwards so their group counts drop by the removed
            // groups.
            NodesPlanUpdate(dbkey, accuuid, planuuids);
        }
        #endregion 组刷新方法
        #endregion 加载No搜索数据

        #region 赋值方法

        /// <summary>
        /// 设置树节点计划树节点的属性
        /// </summary>
        /// <param name="aPlanTreeNode"></param>
        /// <param name="p"></param>
        /// <param name="groupcount"></param>
        private void SetMyTreeNodePlan(PlanTreeNode aPlanTreeNode, MPlan p, int groupcount, Dictionary<string, int> errors, Dictionary<string, int> tags)
        {
            // A null plan row means the plan has no database row; its node is removed from the
            // root by Name and nothing else changes.
            if (p == null)
            {
                RemoveNodesByName(Plans, aPlanTreeNode.Name);
                return;
            }
            aPlanTreeNode.MyText = p.CpcPlanName;
            aPlanTreeNode.Count = groupcount;
            aPlanTreeNode.IsPause = p.Pause;
            // ForeColor is set only for paused plans; for an unpaused plan this method leaves it
            // as it was.
            if (p.Pause)
            {
                aPlanTreeNode.ForeColor = "Red";
            }
            // The plan's own LocalState is used unless it is ErrorCode.None, in which case the
            // aggregated value from errors is used when present. Example: a plan with LocalState
            // None and an entry in errors shows that entry cast to ErrorCode; a plan with its own
            // non-None state shows its own state.
            if (p.LocalState == ErrorCode.None)
            {
                int temp;
                if (errors.TryGetValue(p.Planuuid, out temp))
                {
                    aPlanTreeNode.LocalType = (ErrorCode)temp;
                }
                else
                {
                    aPlanTreeNode.LocalType = p.LocalState;
                }
            }
            else
            {
                aPlanTreeNode.LocalType = p.LocalState;
            }
            // The online tag follows the same rule: the plan's own non-None Tag wins; otherwise
            // the tags entry is used, or Tag itself when the plan has no entry.
            if (p.Tag == OnlineType.None)
            {
                int temp;
                if (tags.TryGetValue(p.Planuuid, out temp))
                {
                    aPlanTreeNode.OnlineType = (OnlineType)temp;
                }
                else
                {
                    aPlanTreeNode.OnlineType = p.Tag;
                }
            }
            else
            {
                aPlanTreeNode.OnlineType = p.Tag;
            }
        }

        /// <summary>
        /// 设置树节点计划组树节点的属性
        /// </summary>
        /// <param name="aDBkey"></param>
        /// <param name="aPlanTreeNode"></param>
        /// <param name="g"></param>
        /// <param name="count"></param>
        private void SetMyTreeNodeGroup(DBKey aDBkey, PlanTreeNode aPlanTreeNode, MGroup g, int count, Dictionary<string, int> errors, Dictionary<string, int> tags)
        {
            // A null group row removes the node by Name from the root Plans collection and leaves
            // the node's values unchanged.
            if (g == null)
            {
                RemoveNodesByName(Plans, aPlanTreeNode.Name);
                return;
            }
            aPlanTreeNode.MyText = g.GroupName;
            aPlanTreeNode.Count = count;

            int temp;
            // As for plans, a group's own non-None LocalState wins over the aggregated error code
            // in errors.
            if (g.LocalState == ErrorCode.None)
            {
                if (errors.TryGetValue(g.Groupuuid, out temp))
                {
                    aPlanTreeNode.LocalType = (ErrorCode)temp;
                }
                else
                {
                    aPlanTreeNode.LocalType = g.LocalState;
                }
            }
            else
            {
                aPlanTreeNode.LocalType = g.LocalState;
            }

            aPlanTreeNode.IsPause = g.Pause;
            // A None tag is replaced by the tags entry. When the entry is missing, TryGetValue
            // leaves temp at 0 and the node gets (OnlineType)0. Tag values other than the four
            // listed leave OnlineType unchanged.
            switch (g.Tag)
            {
                case OnlineType.None:
                    tags.TryGetValue(g.Groupuuid, out temp);
                    aPlanTreeNode.OnlineType = (OnlineType)temp;
                    break;

                case OnlineType.Add:
                case OnlineType.Update:
                case OnlineType.Delete:
                    aPlanTreeNode.OnlineType = g.Tag;
                    break;
            }
        }

        /// <summary>
        /// 移除树节点
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="name"></param>
        private void RemoveNodesByName(BindableCollection<PlanTreeNode> nodes, string name)
        {
            // Every node in the given collection whose Name matches is removed, using a copied
            // array; nested collections are not searched.
            if (nodes.Any(m => m.Name == name))
            {
                var removes = nodes.Where(m => m.Name == name).ToArray();
                nodes.RemoveRange(removes);
            }
        }

        #endregion 赋值方法

        #endregion 私有的方法

        #region 变量和关联字段

        /// <summary>
        /// Static, so all instances of this class share it. It maps account uuid to that account's
        /// cached plan and group nodes. Full loads reset the entry for the current account, and
        /// every other method looks nodes up here rather than walking the tree.
        /// </summary>
        private static Dictionary<string, MyNodesModel> MyNodesAll = new Dictionary<string, MyNodesModel>();

        #endregion 变量和关联字段

        #region IHandle<SmallAccountRefreshMessage> 成员

        /// <summary>
        /// Runs once from OnViewAttached and again for each published SmallAccountRefreshMessage.
        /// With no current user, the extra-idea menu item keeps its visibility.
        /// </summary>
        public void Handle(SmallAccountRefreshMessage message)
        {
            if (BUser.CurrentUser == null)
            {
                return;
            }
            // The extra-idea item is shown only when BAccount.IsSmallAccountOrFullAccount returns
            // true for the current user's AccountID and the given feature name; otherwise it is
            // collapsed.
            if (!BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "extraidea_industry_sample"))
            {
                TSMI_AddExtraIdea.Visibility = Visibility.Collapsed;
            }
            else
            {
                TSMI_AddExtraIdea.Visibility = Visibility.Visible;
            }
        }

        #endregion IHandle<SmallAccountRefreshMessage> 成员

        /// <summary>
        /// 搜索的委托
        /// </summary>
        private delegate void SearchTreeNodesAsync();

        /// <summary>
        /// 绑定树节点的委托
        /// </summary>
        /// <param name="node"></param>
        private delegate void BindTreeNodesAsync(PlanTreeNode node);

        /// <summary>
        /// Per-account node cache. Both maps are filled and cleared by the load methods, and a
        /// group node is found by its uuid here without knowing which plan it belongs to.
        /// </summary>
        public class MyNodesModel
        {
            /// <summary>
            /// Plan uuid to plan node; these are the same objects that appear in the root Plans
            /// collection.
            /// </summary>
            public Dictionary<string, PlanTreeNode> MyNodesPlan = new Dictionary<string, PlanTreeNode>();
            /// <summary>
            /// Group uuid to group node across all plans of the account; each node's Parent gives
            /// its plan.
            /// </summary>
            public Dictionary<string, PlanTreeNode> MyNodesGroup = new Dictionary<string, PlanTreeNode>();
        }

        #endregion 私有的变量和方法
    }
}
