/*
 * Drives a dialog that chooses the scope (the current account, a set of plans, or a set of groups)
 * that a material component will be bound to. Init records the starting level and any earlier
 * selection, and creates the BindSetModel that every later step uses. For plan and group levels,
 * Loading and SearchLoading build a tree under PlanTreeNode objects, keeping only items that were
 * already selected or that pass the bind-count check; group children load lazily per plan. The add
 * and remove handlers move nodes into SelectedPlans and keep _bindArgList and BindedCount in step.
 * BtnNextClick hands the level and binders to SelecteEffectCallback; all heavy work runs through
 * StartTaskWithLoading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading.Tasks;
using Caliburn.Micro;
using Melrorix.Framework;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Controls;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.Model.Model;
using Melrorix.StartUp.Models;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using SortMode = RENNOTIA.Common.MyTools.SortMode;
using SortAscending = RENNOTIA.Common.MyTools.SortAscending;
using DialogType = Melrorix.StartUp.Controls.MessageDialog.DialogType;
using RadioButton = Melrorix.StartUp.Models.RadioButton;
using Button = Melrorix.StartUp.Models.Button;

namespace Melrorix.StartUp.Views.Editor
{
    /// <summary>
    /// EffectSelected 的ViewModel
    /// </summary>
    public class EffectSelectViewModel : BaseViewModel
    {
        /// <summary>
        /// Snapshot of the level and UUID set passed to Init. CheckSelctedChangded compares the
        /// current state against it, and the loaders keep any item in _oldHasSelected even when it
        /// fails the bind-count check.
        /// </summary>
        private MelrorixEnum.MaterialStyleGrpLevel _oldLevel;
        private HashSet<string> _oldHasSelected;
        /// <summary>
        /// The active binding level. It defaults to Account, and Init and SwitchEffectType
        /// overwrite it; every handler branches on it.
        /// </summary>
        private MelrorixEnum.MaterialStyleGrpLevel _level = MelrorixEnum.MaterialStyleGrpLevel.Account;
        private string searchText = string.Empty;
        /// <summary>
        /// When true, search compares names for equality; otherwise it matches any name that
        /// contains the search text.
        /// </summary>
        private bool _isExactSearch = false;        
        /// <summary>
        /// Sort settings passed to the plan and group list queries; nothing in this class assigns
        /// them.
        /// </summary>
        private SortMode _sortMode;
        private SortAscending _sortAscending;
        private Visibility planSelectPanelVisibility = Visibility.Collapsed;
        /// <summary>
        /// The real selection: one BinderModel per bound account, plan or group. BindedCount is
        /// kept equal to its count, and BtnNextClick sends it as Binders.
        /// </summary>
        private List<BinderModel> _bindArgList = new List<BinderModel>();
        /// <summary>
        /// Upper limit on group binders. It is checked only at group level, in AddClick and
        /// AddGroupsOfPlan, and reaching it stops further adds.
        /// </summary>
        private int maxSelectedGroupCount = 100000;
        /// <summary>
        /// Control height; SwitchEffectType and Init set it to 120 for account level and 495 for
        /// the other levels.
        /// </summary>
        private double height = 495;

        private IEventAggregator _eventAggregator;
        private ILogService _log;

        /// <summary>
        /// Plain property without change notification, so changing it does not update bound UI.
        /// </summary>
        public int MaxSelectedGroupCount
        {
            get
            {
                return this.maxSelectedGroupCount;
            }

            set
            {
                this.maxSelectedGroupCount = value;
            }
        }

        private bool lbRemoveAllIsEnabled = false;

        /// <summary>
        /// Caches plan nodes by plan UUID so reloads and searches reuse the same node objects and
        /// keep their IsAdd and ExtNodes state. Loading clears it only when nothing is bound.
        /// </summary>
        private Dictionary<string, PlanTreeNode> _planTreeNodeDic = new Dictionary<string, PlanTreeNode>();
        /// <summary>
        /// Caches group nodes by group UUID for the same reason; entries are created in
        /// LoadingGroupsOfPlan and SearchLoading.
        /// </summary>
        private Dictionary<string, PlanTreeNode> _groupTreeNodeDic = new Dictionary<string, PlanTreeNode>();
        /// <summary>
        /// Lazily filled by GroupCountByPlan; null means the next read queries the database again.
        /// </summary>
        private Dictionary<string, int> groupCountByPlan = null;

        /// <summary>
        /// Per plan UUID, the groups eligible for binding (already selected or passing
        /// CheckBindedCount), rebuilt by Loading at group level. The Id dictionary holds the same
        /// groups as UUID lists and is used for plan filtering and for restoring a selection.
        /// </summary>
        private Dictionary<string, List<MGroup>> _listBindedGroupAllDic = new Dictionary<string, List<MGroup>>();
        private Dictionary<string, List<string>> _listBindedGroupIdDic = new Dictionary<string, List<string>>();
        
        /// <summary>
        /// True while a StartTaskWithLoading task runs; nested calls see it and run their action
        /// inline instead of starting another task.
        /// </summary>
        private bool isShowloading = false;
        private string lbBindTip;
        /// <summary>
        /// Created by Init from the material type; it supplies the per-level maximums and the
        /// per-UUID bind checks. Methods that read it need Init to have run.
        /// </summary>
        private BindSetModel _bindSetMode;
        
        /// <summary>
        /// Number of candidate items shown under the account root: the sum of eligible groups at
        /// group level, or the plan count at plan level.
        /// </summary>
        private int bindedTotal;
        private int bindedCount = 0;

        /// <summary>
        /// 绑定层级总计
        /// </summary>
        public int BindedTotal
        {
            get
            {
                // Backing value is also copied into the root node's Count at the end of Loading.
                return this.bindedTotal;
            } 

            set
            {
                this.bindedTotal = value;
                this.NotifyOfPropertyChange(() => BindedTotal);
            }
        }

        /// <summary>
        /// Mirrors _bindArgList.Count. Handlers raise or lower it by the number of binders they add
        /// or remove, and Loading and SearchLoading resync it.
        /// </summary>
        public int BindedCount
        {
            get
            {
                return this.bindedCount;
            }

            set
            {
                this.bindedCount = value;
                this.NotifyOfPropertyChange(() => BindedCount);
            }
        }

        

        /// <summary>
        /// input group count by plan.
        /// </summary>
        public Dictionary<string, int> GroupCountByPlan
        {
            // Queries the database only on the first read after a reset; Init sets the field back
            // to null so the next read refreshes it.
            get
            {
                if (this.groupCountByPlan == null)
                {
                    // Uses the current account's database key, so the counts belong to whichever
                    // account is current at the time of the first read.
                    DBKey dbKey = BAccount.GetDBKey();
                    this.groupCountByPlan = BGroup.GetCountGroupByColumnPlanuuid(dbKey);
                }

                return this.groupCountByPlan;
            }
        }

        /// <summary>
        /// 带掩码的按钮-帐号
        /// </summary>
        public RadioButton RbmIsAccount { get; set; }

        /// <summary>
        /// 带掩码的按钮-计划
        /// </summary>
        public RadioButton RbmIsPlan { get; set; }

        /// <summary>
        /// 带掩码的按钮-推广组
        /// </summary>
        public RadioButton RbmIsGroup { get; set; }

        /// <summary>
        /// 范围选择面板是否显示
        /// </summary>
        public Visibility PlanSelectPanelVisibility
        {
            get
            {
                return this.planSelectPanelVisibility;
            }
            set
            {
                this.planSelectPanelVisibility = value;
                this.NotifyOfPropertyChange(() => PlanSelectPanelVisibility);
            }
        }

        /// <summary>
        /// control height
        /// </summary>
        public double Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
                this.NotifyOfPropertyChange(() => Height);
            }
        }


        /// <summary>
        /// 是否允许点击批量移除
        /// </summary>
        public bool LbRemoveAllIsEnabled
        {
            get
            {
                return this.lbRemoveAllIsEnabled;
            }
            set
            {
                this.lbRemoveAllIsEnabled = value;
                this.NotifyOfPropertyChange(() => LbRemoveAllIsEnabled);
            }
        }

        /// <summary>
        /// 是否精准搜索
        /// </summary>
        public bool IsExactSearch
        {
            get
            {
                return this._isExactSearch;
            }
            set
            {
                this._isExactSearch = value;
                this.NotifyOfPropertyChange(() => IsExactSearch);
            }
        }

        /// <summary>
        /// 搜索字符串
        /// </summary>
        public string SearchText
        {
            get
            {
                return this.searchText;
            }
            set
            {
                this.searchText = value;
                this.NotifyOfPropertyChange(() => SearchText);
            }
        }

        /// <summary>
        /// 带掩码的按钮-下一步
        /// </summary>
        public Button BtnmNext { get; set; }

        /// <summary>
        /// 带掩码的按钮-取消
        /// </summary>
        public Button BtnmCancel { get; set; }

        /// <summary>
        /// 计划、单元树，已添加
        /// </summary>
        public BindableCollection<PlanTreeNode> Plans { get; set; }

        /// <summary>
        /// 已添加的
        /// </summary>
        public BindableCollection<PlanTreeNode> SelectedPlans { get; set; }

        /// <summary>
        /// Hint text built by SetLbBindTip from the level, the maximum bind count and the material
        /// name.
        /// </summary>
        public string LbBindTip
        {
            get
            {
                return lbBindTip;
            }

            set
            {
                lbBindTip = value;
                NotifyOfPropertyChange(() => LbBindTip);
            }
        }

        /// <summary>
        /// ShowLoading gets true when a background task starts and false when it ends; the false
        /// call comes from the worker thread. SelecteEffectCallback receives the SelecteEffectArg,
        /// and GoNext and Cancel are raised by the two buttons.
        /// </summary>
        public DelegateBoolDisplayHandler ShowLoading;
        public DelegateIntStringsDisplayHandler SelecteEffectCallback;
        public DelegateDisplayHandler GoNext;
        public DelegateDisplayHandler Cancel;

        /// <summary>
        /// Starts at account level with Next enabled and with empty trees and caches; Init
        /// configures the real state later.
        /// </summary>
        public EffectSelectViewModel(IEventAggregator eventAggregator, ILogService log)
        {
            this._eventAggregator = eventAggregator;
            this._log = log;
            this.RbmIsAccount = new RadioButton(true);
            this.RbmIsPlan = new RadioButton(false);
            this.RbmIsGroup = new RadioButton(false);
            this.BtnmNext = new Button("BtnmNext", "下一步");
            this.BtnmNext.IsEnabled = true;
            this.BtnmCancel = new Button("BtnmCancel", "取消");
            this.groupCountByPlan = null;
            this.Plans = new BindableCollection<PlanTreeNode>();
            this.SelectedPlans = new BindableCollection<PlanTreeNode>();

            this._listBindedGroupAllDic = new Dictionary<string, List<MGroup>>();
            this._listBindedGroupIdDic = new Dictionary<string, List<string>>();

            this._planTreeNodeDic = new Dictionary<string, PlanTreeNode>();
            this._groupTreeNodeDic = new Dictionary<string, PlanTreeNode>();
        }
        
        /// <summary>
        /// 视图加载完毕
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {

            // Only forwards to the base class; no view-specific setup happens here.
            base.OnViewAttached(view, context);
        }


        /// <summary>
        /// 设置类型：帐户/计划/单元
        /// </summary>
        /// <param name="level"></param>
        public void SwitchEffectType(MelrorixEnum.MaterialStyleGrpLevel level)
        {
            // Resets the whole selection for the new level. Unlike Init, it leaves _oldLevel,
            // _oldHasSelected and _bindSetMode unchanged and restores no earlier selection, so
            // Init must have run first.
            this._level = level;
            this.RbmIsAccount.IsChecked = this._level == MelrorixEnum.MaterialStyleGrpLevel.Account;
            this.RbmIsPlan.IsChecked = this._level == MelrorixEnum.MaterialStyleGrpLevel.Plan;
            this.RbmIsGroup.IsChecked = this._level == MelrorixEnum.MaterialStyleGrpLevel.Group;

            // Account level needs no tree, so the panel collapses and the height shrinks to 120.
            // Next starts enabled only at account level, because that level gets its binder right
            // away; the other levels wait for CheckSelctedChangded.
            this.PlanSelectPanelVisibility = this._level == MelrorixEnum.MaterialStyleGrpLevel.Account ? Visibility.Collapsed : Visibility.Visible;
            this.Height = this._level == MelrorixEnum.MaterialStyleGrpLevel.Account ? 120 : 495;
            this.BtnmNext.IsEnabled = this._level == MelrorixEnum.MaterialStyleGrpLevel.Account;
            this.SearchText = string.Empty;
            this.IsExactSearch = false;
            this.Plans.Clear();
            this.SelectedPlans.Clear();
            this._planTreeNodeDic.Clear();
            this._groupTreeNodeDic.Clear();
            this._bindArgList.Clear();
            this.BindedCount = 0;

            // Reads _bindSetMode, so this depends on an earlier Init.
            this.SetLbBindTip();

            if (this._level == MelrorixEnum.MaterialStyleGrpLevel.Account)
            {
                // Account level binds only the current account, so the method returns before any
                // tree is loaded.
                this._bindArgList.Add(new BinderModel() { Level = MelrorixEnum.MaterialStyleGrpLevel.Account, Id = BAccount.CurrentAccount.AccountID, UUID = BAccount.CurrentAccount.Accountuuid });
                return;
            }

            this.StartTaskWithLoading(() =>
            {
                this.Loading();
            });
        }

        /// <summary>
        /// 搜索事件
        /// </summary>
        public void Search_Click()
        {
            // An empty search box triggers a full reload through Loading; any other text runs
            // SearchLoading. Both run on the loading task.
            this.StartTaskWithLoading(() =>
            {
                if (!string.IsNullOrEmpty(this.SearchText))
                {
                    this.SearchLoading();
                }
                else
                {
                    this.Loading();
                }
            });
        }

        /// <summary>
        /// tree node展开的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Expanded(object sender, RoutedEventArgs e)
        {
            // Marking the routed event handled stops it from bubbling to ancestor TreeViewItems,
            // so expanding a group does not rerun this handler for its parent plan.
            e.Handled = true;
            TreeViewItem item = sender as TreeViewItem;
            if (item == null)
            {
                return;
            }

            // Only group level loads children on expand. LoadingGroupsOfPlan returns at once for a
            // plan already loaded, so expanding again costs nothing.
            if (this._level == MelrorixEnum.MaterialStyleGrpLevel.Group)
            {
                PlanTreeNode node = item.DataContext as PlanTreeNode;
                if (node == null)
                {
                    return;
                }

                if (node.NodeType == PlanTreeNode.MelrorixType.Plan)
                {
                    // 加载planNode的group信息
                    this.StartTaskWithLoading(() =>
                    {
                        this.LoadingGroupsOfPlan(node);
                    });
                }
            }
        }

        /// <summary>
        /// 添加，计划树型结构的添加事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AddClick(object sender, MouseButtonEventArgs e)
        {
            // The handler expects the clicked element to be a Label whose DataContext is the tree
            // node.
            PlanTreeNode node = (sender as Label).DataContext as PlanTreeNode;
            if (node == null)
            {
                return;
            }

            this.StartTaskWithLoading(() =>
            {
                if (this._level == MelrorixEnum.MaterialStyleGrpLevel.Group)
                {
                    // Checked before any add. For example, with the limit at 100000 and 100000
                    // binders already present, a warning is shown and nothing is added.
                    if (this._bindArgList.Count >= this.MaxSelectedGroupCount)
                    {
                        this.ShowMessageDialog("选择影响范围提示", "最多可选择" + this.MaxSelectedGroupCount + "个推广组", DialogType.WARNING);
                        return;
                    }

                    // The account root adds the groups of each plan in order and stops once the
                    // limit is reached. The root is marked added even if the loop stopped early.
                    if (node.NodeType == PlanTreeNode.MelrorixType.Account)
                    {
                        foreach (PlanTreeNode plannode in node.Nodes)
                        {
                            this.AddGroupsOfPlan(plannode);

                            if (this._bindArgList.Count >= this.MaxSelectedGroupCount)
                            {
                                break;
                            }
                        }

                        node.IsAdd = true;
                    }
                    else if (node.NodeType == PlanTreeNode.MelrorixType.Plan)
                    {
                        this.AddGroupsOfPlan(node);
                    }
                    else if (node.NodeType == PlanTreeNode.MelrorixType.Group)
                    {
                        // A single group joins its parent plan in SelectedPlans; the parent is
                        // added to SelectedPlans when it is not there yet. The parent counts as
                        // fully added once every child is in ExtNodes, for example when the third
                        // of a plan's three groups is added (3 == 3).
                        PlanTreeNode parentNode = this.SelectedPlans.FirstOrDefault(m => m.NodeID == node.Parent.NodeID);
                        if (parentNode == null)
                        {
                            this.SelectedPlans.Add(node.Parent);
                            parentNode = node.Parent;
                        }

                        parentNode.ExtNodes.Add(node);
                        parentNode.SetTextExt();

                        if (parentNode.Nodes.Count == parentNode.ExtNodes.Count)
                        {
                            parentNode.IsAdd = true;
                        }

                        node.IsAdd = true;
                        // NodeIDLong is the numeric id and NodeID the UUID; CheckSelctedChangded
                        // and the remove handlers match on the UUID.
                        this._bindArgList.Add(new BinderModel() { Level = MelrorixEnum.MaterialStyleGrpLevel.Group, Id = node.NodeIDLong, UUID = node.NodeID });

                        this.BindedCount++;
                    }
                }
                else if (this._level == MelrorixEnum.MaterialStyleGrpLevel.Plan)
                {
                    // 当是帐户的时候
                    if (node.NodeType == PlanTreeNode.MelrorixType.Account)
                    {
                        // Plans already present in _bindArgList by UUID are skipped, so clicking
                        // the account root again does not duplicate them.
                        foreach (PlanTreeNode plannode in node.Nodes)
                        {
                            // 检测是否是已有的
                            if (!this._bindArgList.Any(m => m.UUID == plannode.NodeID))
                            {
                                this.SelectedPlans.Add(plannode);
                                plannode.IsAdd = true;
                                this._bindArgList.Add(new BinderModel() { Level = MelrorixEnum.MaterialStyleGrpLevel.Plan, Id = plannode.NodeIDLong, UUID = plannode.NodeID });

                                this.BindedCount++;
                            }
                        }

                        node.IsAdd = true;
                    }
                    else if (node.NodeType == PlanTreeNode.MelrorixType.Plan)
                    {
                        // A single plan is added to the selection, marked, and bound at plan
                        // level.
                        this.SelectedPlans.Add(node);
                        node.IsAdd = true;
                        this._bindArgList.Add(new BinderModel() { Level = MelrorixEnum.MaterialStyleGrpLevel.Plan, Id = node.NodeIDLong, UUID = node.NodeID });

                        this.BindedCount++;
                    }
                }

                // Recomputes the Next and Remove-all states after every add.
                this.CheckSelctedChangded();
            });
        }

        /// <summary>
        /// 删除一个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void RemoveClick(object sender, MouseButtonEventArgs e)
        {
            PlanTreeNode node = (sender as Label).DataContext as PlanTreeNode;
            if (node == null)
            {
                return;
            }

            this.StartTaskWithLoading(() =>
            {
                if (this._level == MelrorixEnum.MaterialStyleGrpLevel.Group)
                {
                    // Removing a plan at group level removes all its selected groups. RemoveAll
                    // returns how many binders matched each child UUID, and that number is
                    // subtracted so BindedCount stays equal to the list count.
                    if (node.NodeType == PlanTreeNode.MelrorixType.Plan)
                    {
                        this.SelectedPlans.Remove(node);
                        node.ExtNodes.Clear();
                        node.SetTextExt();
                        node.IsAdd = false;

                        foreach (PlanTreeNode gnode in node.Nodes)
                        {
                            gnode.IsAdd = false;

                            this.BindedCount -= this._bindArgList.RemoveAll(m => m.Level == MelrorixEnum.MaterialStyleGrpLevel.Group && m.UUID == gnode.NodeID);
                        }
                    }
                    else if (node.NodeType == PlanTreeNode.MelrorixType.Group)
                    {
                        // Uses the Parent set when the group node was created. The plan leaves
                        // SelectedPlans when its last selected group is removed, and it stops
                        // counting as fully added as soon as any child is missing.
                        PlanTreeNode parentNode = node.Parent;
                        node.IsAdd = false;
                        parentNode.ExtNodes.Remove(node);
                        parentNode.SetTextExt();

                        if (parentNode.ExtNodes.Count == 0)
                        {
                            this.SelectedPlans.Remove(parentNode);
                        }

                        if (parentNode.Nodes.Count > parentNode.ExtNodes.Count)
                        {
                            parentNode.IsAdd = false;
                        }

                        this.BindedCount -= this._bindArgList.RemoveAll(m => m.Level == MelrorixEnum.MaterialStyleGrpLevel.Group && m.UUID == node.NodeID);
                    }
                }
                else if (this._level == MelrorixEnum.MaterialStyleGrpLevel.Plan)
                {
                    if (node.NodeType == PlanTreeNode.MelrorixType.Plan)
                    {
                        this.SelectedPlans.Remove(node);
                        node.IsAdd = false;

                        // Only plan-level binders with this UUID are removed, so binders of other
                        // levels are untouched.
                        this.BindedCount -= this._bindArgList.RemoveAll(m => m.Level == MelrorixEnum.MaterialStyleGrpLevel.Plan && m.UUID == node.NodeID);
                    }
                }

                // After any removal not everything is selected, so the account root's added mark
                // is cleared.
                if (this.Plans.Any())
                {
                    this.Plans.First().IsAdd = false;
                }

                this.CheckSelctedChangded();
            });
        }

        /// <summary>
        /// 移除全部
        /// </summary>
        public void RemoveAllSelected()
        {
            // Clears the added marks on every selected plan and on all its children, and empties
            // ExtNodes, before the lists are cleared, because the same node objects stay cached
            // and reappear on reload.
            this.StartTaskWithLoading(() =>
            {
                foreach (var m in this.SelectedPlans)
                {
                    foreach (var g in m.Nodes)
                    {
                        g.IsAdd = false;
                    }

                    m.IsAdd = false;
                    m.ExtNodes.Clear();
                    m.SetTextExt();
                }

                if (this.Plans.Any())
                {
                    this.Plans.First().IsAdd = false;
                }

                this.SelectedPlans.Clear();
                this._bindArgList.Clear();
                this.BindedCount = 0;
                this.CheckSelctedChangded();
            });
        }

        /// <summary>
        /// 点击下一步
        /// </summary>
        public void BtnNextClick()
        {
            // 整理参数
            SelecteEffectArg selectArg = new SelecteEffectArg()
            {
                Level = this._level,
                Binders = this._bindArgList
            };

            string aUUID = BAccount.CurrentAccount.Accountuuid;
            // At account level the account UUID must pass CheckBindedCount. Otherwise a warning
            // shows how many components of this material type the account already has, and the
            // method stops.
            if (this._level == MelrorixEnum.MaterialStyleGrpLevel.Account && !this._bindSetMode.CheckBindedCount(this._level, aUUID))
            {
                string format = string.Format("该{0}已绑定{1}个{2}组件，无法继续添加", MyTools.GetEnumDescription(this._level), this._bindSetMode.GetBindedCount(this._level, aUUID), Materials.GetMaterial(this._bindSetMode.MaterialType).TypeChName);
                this.ShowMessageDialog("错误", format, DialogType.WARNING);
                return;
            }

            // Plan and group levels cannot continue with an empty selection.
            if (this._level != MelrorixEnum.MaterialStyleGrpLevel.Account && this._bindArgList.Count == 0)
            {
                this.ShowMessageDialog("绑定范围", "修改绑定范围不能为空", DialogType.MESSAGE);
                return;
            }

            // The callback runs on the loading task, or inline if a task is already running.
            // GoNext is raised right away without waiting for the callback to finish.
            this.StartTaskWithLoading(() =>
            {
                this.SelecteEffectCallback?.Invoke(selectArg);
            });

            this.GoNext?.Invoke();
        }

        /// <summary>
        /// Only raises the Cancel delegate, if one is set.
        /// </summary>
        public void BtnCancelClick()
        {
            // 发布取消事件
            this.Cancel?.Invoke();
        }

        /// <summary>
        /// 设置可用层级
        /// </summary>
        /// <param name="levels"></param>
        public void SetAvailableLevels(IEnumerable<MelrorixEnum.MaterialStyleGrpLevel> levels)
        {

            // Hides all three level buttons, then shows only the levels listed. An empty sequence
            // leaves all three hidden, and values outside the three cases are ignored.
            this.RbmIsAccount.Visibility = Visibility.Collapsed;
            this.RbmIsPlan.Visibility = Visibility.Collapsed;
            this.RbmIsGroup.Visibility = Visibility.Collapsed;

            foreach (var level in levels)
            {
                switch (level)
                {
                    case MelrorixEnum.MaterialStyleGrpLevel.Account: this.RbmIsAccount.Visibility = Visibility.Visible; break;
                    case MelrorixEnum.MaterialStyleGrpLevel.Plan: this.RbmIsPlan.Visibility = Visibility.Visible; break;
                    case MelrorixEnum.MaterialStyleGrpLevel.Group: this.RbmIsGroup.Visibility = Visibility.Visible; break;
                }
            }
        }

        #region Public Functions

        /// <summary>
        /// 获取当前的层级和id
        /// </summary>
        /// <param name="materialType">组件类型，用来保证此次需加载的范围是否能进行绑定</param>
        /// <param name="level">层级，当前默认为帐户层级</param>
        /// <param name="hasSelected">已存在的</param>
        public void Init(MelrorixEnum.MaterialType materialType, MelrorixEnum.MaterialStyleGrpLevel level = MelrorixEnum.MaterialStyleGrpLevel.Account, IEnumerable<string> hasSelected = null)
        {
            // Both the current and the starting level are set here; CheckSelctedChangded reports a
            // change when they differ later.
            this._level = level;
            this._oldLevel = level;
            // A null selection becomes an empty set, so the membership tests and the count
            // comparison never need a null check.
            this._oldHasSelected = hasSelected != null ? new HashSet<string>(hasSelected) : new HashSet<string>();

            this.groupCountByPlan = null;
            this.RbmIsAccount.IsChecked = this._level == MelrorixEnum.MaterialStyleGrpLevel.Account;
            this.RbmIsPlan.IsChecked = this._level == MelrorixEnum.MaterialStyleGrpLevel.Plan;
            this.RbmIsGroup.IsChecked = this._level == MelrorixEnum.MaterialStyleGrpLevel.Group;

            this.PlanSelectPanelVisibility = this._level == MelrorixEnum.MaterialStyleGrpLevel.Account ? Visibility.Collapsed : Visibility.Visible;
            this.Height = this._level == MelrorixEnum.MaterialStyleGrpLevel.Account ? 120 : 495;
            this.BtnmNext.IsEnabled = this._level == MelrorixEnum.MaterialStyleGrpLevel.Account;
            this.SearchText = string.Empty;
            this.IsExactSearch = false;
            this.Plans.Clear();
            this.SelectedPlans.Clear();
            this._planTreeNodeDic.Clear();
            this._groupTreeNodeDic.Clear();
            this._bindArgList.Clear();
            this.BindedCount = 0;

            // Must be created before SetLbBindTip and before any Loading pass, since both read it.
            this._bindSetMode = new BindSetModel(materialType);

            this.SetLbBindTip();

            if (this._level == MelrorixEnum.MaterialStyleGrpLevel.Account)
            {
                string aUUID = BAccount.CurrentAccount.Accountuuid;
                // Account level binds only the current account immediately and loads no tree.
                this._bindArgList.Add(new BinderModel() { Level = MelrorixEnum.MaterialStyleGrpLevel.Account, Id = BAccount.CurrentAccount.AccountID, UUID = aUUID });
            }
            else
            {
                // Builds the tree in the background, then restores the earlier selection. Next and
                // Remove-all are enabled whenever anything was restored, without the comparison
                // CheckSelctedChangded makes.
                this.StartTaskWithLoading(() =>
                {
                    this.Loading();

                    if (hasSelected != null)
                    {
                        // 检测是否已绑定
                        this.LoadingSelected(hasSelected);

                        this.BtnmNext.IsEnabled = this._bindArgList.Any();
                        this.LbRemoveAllIsEnabled = this._bindArgList.Any();
                    }
                });
            }
        }

        #endregion Public Functions

        #region Private Functions

        /// <summary>
        /// Rebuilds Plans as a single account root. At plan level the root's children are the
        /// eligible plans; at group level they are the plans that have eligible groups.
        /// </summary>
        private void Loading()
        {
            this.Plans.Clear();
            DBKey dbKey = BAccount.GetDBKey();
            List<MPlan> planList = this.GetListTree(dbKey, this._sortMode, this._sortAscending);

            // Cached plan nodes are kept while any binder exists, so nodes already in
            // SelectedPlans stay the same objects that appear in the rebuilt tree.
            if (!this._bindArgList.Any())
            {
                this._planTreeNodeDic.Clear();
            }

            MAccount account = BAccount.CurrentAccount;
            PlanTreeNode node = new PlanTreeNode(PlanTreeNode.MelrorixType.Account, account.Accountuuid, false, account.AccountID)
            {
                NodeIDLong = account.AccountID,
                MyText = account.AccountName,
                IsExpanded = true,
            };

            node.Nodes.Clear();
            this.Plans.Add(node);

            // 已绑定个数
            this.BindedTotal = 0;
            // Resyncs the counter with the list, because reloads do not change the selection
            // itself.
            this.BindedCount = this._bindArgList.Count;

            if (this._level == MelrorixEnum.MaterialStyleGrpLevel.Group)
            {
                // 获取推广组
                var listBindedGroups = BGroup.GetListTree(dbKey, this._sortMode, this._sortAscending).Where(m => this._oldHasSelected.Contains(m.Groupuuid) || this._bindSetMode.CheckBindedCount(this._level, m.Groupuuid));
                var data = listBindedGroups.GroupBy(m => m.Planuuid);
                this._listBindedGroupAllDic = data.ToDictionary(m => m.Key, m => m.ToList());
                this._listBindedGroupIdDic = data.ToDictionary(m => m.Key, m => m.Select(n => n.Groupuuid).ToList());
                foreach (MPlan p in planList)
                {
                    if (!this._listBindedGroupIdDic.ContainsKey(p.Planuuid))
                    {
                        continue;
                    }

                    PlanTreeNode nodeplan;
                    // A cached plan is reused as is, including its earlier Count and its loaded
                    // children, and is shown collapsed.
                    if (this._planTreeNodeDic.ContainsKey(p.Planuuid))
                    {
                        nodeplan = this._planTreeNodeDic[p.Planuuid];
                        nodeplan.IsExpanded = false;
                    }
                    else
                    {
                        var count = this._listBindedGroupAllDic[p.Planuuid].Count;
                        if (count == 0)
                        {
                            continue;
                        }

                        nodeplan = new PlanTreeNode(PlanTreeNode.MelrorixType.Plan, p.Planuuid, p.Pause, p.AccountID)
                        {
                            NodeIDLong = p.CpcPlanId,
                            Count = count,
                            MyText = p.CpcPlanName
                        };

                        this._planTreeNodeDic.Add(p.Planuuid, nodeplan);
                    }

                    // Sums eligible groups across the shown plans; for example, 2 groups in plan A
                    // and 3 in plan B give a BindedTotal of 5.
                    this.BindedTotal += nodeplan.Count;
                    node.Nodes.Add(nodeplan);
                }
            }
            else if (this._level == MelrorixEnum.MaterialStyleGrpLevel.Plan)
            {
                // 已绑定
                foreach (MPlan plan in planList)
                {
                    // Plan level shows only plans that were already selected or that pass the
                    // bind-count check; BindedTotal is then the number of shown plans.
                    if (this._oldHasSelected.Contains(plan.Planuuid) || this._bindSetMode.CheckBindedCount(this._level, plan.Planuuid))
                    {
                        PlanTreeNode planNode;
                        if (this._planTreeNodeDic.ContainsKey(plan.Planuuid))
                        {
                            planNode = this._planTreeNodeDic[plan.Planuuid];
                        }
                        else
                        {
                            planNode = new PlanTreeNode(PlanTreeNode.MelrorixType.Plan, plan.Planuuid, plan.Pause, plan.AccountID)
                            {
                                NodeIDLong = plan.CpcPlanId,
                                MyText = plan.CpcPlanName,
                                Text = plan.CpcPlanName,
                                TextExt = plan.CpcPlanName
                            };
                            this._planTreeNodeDic.Add(plan.Planuuid, planNode);
                        }

                        node.Nodes.Add(planNode);
                    }
                }

                this.BindedTotal = node.Nodes.Count;
            }

            // The account root displays the total candidate count.
            node.Count = this.BindedTotal;
        }

        /// <summary>
        /// 加载layer的推广组
        /// </summary>
        /// <param name="planTreeNode"></param>
        private void LoadingGroupsOfPlan(PlanTreeNode planTreeNode)
        {
            // 已加载过的
            if (planTreeNode.IsFirstLoading)
            {
                return;
            }

            // Children are cleared before the eligibility check. A plan with no entry returns with
            // no children and IsFirstLoading still false, so a later call tries again.
            planTreeNode.Nodes.Clear();
            List<PlanTreeNode> nodes = new List<PlanTreeNode>();

            // The plan node's DBKey value is passed as the fourth constructor argument of each new
            // group node.
            var dbKey = Convert.ToInt64(planTreeNode.DBKey.Key);
            if (!this._listBindedGroupAllDic.ContainsKey(planTreeNode.NodeID))
            {
                return;
            }

            foreach (MGroup g in this._listBindedGroupAllDic[planTreeNode.NodeID])
            {
                PlanTreeNode nodegroup;
                // Cached group nodes are reused so their IsAdd state survives; new ones get their
                // Parent link here, which the add and remove handlers rely on.
                if (this._groupTreeNodeDic.ContainsKey(g.Groupuuid))
                {
                    nodegroup = this._groupTreeNodeDic[g.Groupuuid];
                }
                else
                {
                    nodegroup = new PlanTreeNode(PlanTreeNode.MelrorixType.Group, g.Groupuuid, g.Pause, dbKey)
                    {
                        NodeIDLong = g.GroupID,
                        MyText = g.GroupName,
                        Text = g.GroupName,
                        TextExt = g.GroupName,
                        Parent = planTreeNode
                    };

                    this._groupTreeNodeDic.Add(g.Groupuuid, nodegroup);
                }

                nodes.Add(nodegroup);
            }

            if (nodes.Any())
            {
                planTreeNode.Nodes.AddRange(nodes.ToArray());
            }

            // Marked only after the children are attached, so later expansions skip the rebuild.
            planTreeNode.IsFirstLoading = true;
        }

        /// <summary>
        /// 加载已选择的
        /// </summary>
        /// <param name="hasSelectedUUIDs"></param>
        private void LoadingSelected(IEnumerable<string> hasSelectedUUIDs)
        {
            // Plan level marks and binds each root child whose UUID was passed in. It runs right
            // after Loading, so only eligible plans can be restored.
            if (this._level == MelrorixEnum.MaterialStyleGrpLevel.Plan)
            {
                foreach (var p in this.Plans.First().Nodes.Where(m => hasSelectedUUIDs.Contains(m.NodeID)))
                {
                    this.SelectedPlans.Add(p);
                    p.IsAdd = true;
                    this._bindArgList.Add(new BinderModel() { Level = MelrorixEnum.MaterialStyleGrpLevel.Plan, Id = p.NodeIDLong, UUID = p.NodeID });

                    this.BindedCount++;
                }
            }
            else if (this._level == MelrorixEnum.MaterialStyleGrpLevel.Group)
            {
                // 装载已选择group
                var plans = this.Plans.First().Nodes;
                // pgs maps a plan UUID to the selected group UUIDs under it, and gps maps each
                // eligible group UUID back to its plan.
                var pgs = new Dictionary<string, List<string>>();
                var gps = new Dictionary<string, string>();
                foreach (var pg in this._listBindedGroupIdDic)
                {
                    foreach (var gid in pg.Value)
                    {
                        gps.Add(gid, pg.Key);
                    }
                }

                // Selected UUIDs that are not eligible groups are dropped. For example, if plan P
                // has groups g1 and g2 and the input is {g2, g9}, then gps is {g1:P, g2:P}, pgs is
                // {P:[g2]}, and g9 is ignored.
                foreach (var g in hasSelectedUUIDs)
                {
                    if (gps.ContainsKey(g))
                    {
                        string pid = gps[g];
                        if (!pgs.ContainsKey(pid))
                        {
                            pgs.Add(pid, new List<string>());
                        }

                        pgs[pid].Add(g);
                    }
                }

                gps.Clear();

                foreach (var p in plans)
                {
                    if (pgs.ContainsKey(p.NodeID))
                    {
                        // Children are built first if this has not happened yet and no search is
                        // active. The plan is marked added even when only some of its groups are
                        // restored.
                        if (!p.IsFirstLoading && string.IsNullOrEmpty(this.SearchText))
                        {
                            this.LoadingGroupsOfPlan(p);
                        }

                        p.IsAdd = true;
                        this.SelectedPlans.Add(p);
                        var gids = pgs[p.NodeID];

                        var ps = p.Nodes.Where(m => gids.Contains(m.NodeID)).ToList();
                        foreach (var p1 in ps)
                        {
                            p1.IsAdd = true;
                            this._bindArgList.Add(new BinderModel() { Level = MelrorixEnum.MaterialStyleGrpLevel.Group, Id = p1.NodeIDLong, UUID = p1.NodeID });

                            this.BindedCount++;
                        }

                        // ExtNodes receives the restored groups so SetTextExt and the
                        // full-selection checks see them.
                        p.ExtNodes.AddRange(ps);
                        p.SetTextExt();
                    }
                }

                pgs.Clear();
            }
        }

        /// <summary>
        /// 搜索后加载
        /// </summary>
        private void SearchLoading()
        {
            // Replaces the tree with the matching plan nodes at the top level, with no account
            // root. Any exception is only logged with its message.
            try
            {
                this.Plans.Clear();
                DBKey dbKey = BAccount.GetDBKey();
                List<PlanTreeNode> nodes = new List<PlanTreeNode>();

                this.BindedCount = this._bindArgList.Count;

                if (this._level == MelrorixEnum.MaterialStyleGrpLevel.Group)
                {
                    var accountUUID = BAccount.CurrentAccount.Accountuuid;
                    var planlist = this.GetListTree(dbKey, this._sortMode, this._sortAscending);
                    // Finds groups whose names match the search text and buckets them by plan;
                    // planNames lists the plans that contain at least one match.
                    var ggroup = BGroup.GetSearchList(dbKey, this.SearchText, this._sortMode, this._sortAscending, this.IsExactSearch).GroupBy(m => m.Planuuid);
                    var planNames = ggroup.Select(m => m.Key).ToList();
                    foreach (var p in planlist)
                    {
                        // 当次输入的group的plan并且已绑定的
                        if (this._listBindedGroupIdDic.ContainsKey(p.Planuuid))
                        {
                            PlanTreeNode nodeplan;
                            if (this._planTreeNodeDic.ContainsKey(p.Planuuid))
                            {
                                nodeplan = this._planTreeNodeDic[p.Planuuid];
                            }
                            else
                            {
                                var count = this._listBindedGroupAllDic[p.Planuuid].Count;
                                if (count == 0)
                                {
                                    continue;
                                }

                                nodeplan = new PlanTreeNode(PlanTreeNode.MelrorixType.Plan, p.Planuuid, p.Pause, p.AccountID)
                                {
                                    NodeIDLong = p.CpcPlanId,
                                    MyText = p.CpcPlanName,
                                    Count = count
                                };

                                this._planTreeNodeDic.Add(p.Planuuid, nodeplan);
                            }

                            // The conditional operator binds more loosely than ||, so a match on a
                            // plan's groups counts only in non-exact mode. In exact mode the plan
                            // name must equal the text; for example, an exact search for "A" hides
                            // a plan named "AB" even if its groups match.
                            nodeplan.IfShow = this.IsExactSearch ? nodeplan.MyText == this.searchText : nodeplan.MyText.Contains(this.SearchText) || planNames.Contains(p.Planuuid);

                            if (nodeplan.IfShow)
                            {
                                nodes.Add(nodeplan);

                                if (nodeplan.NodeType == PlanTreeNode.MelrorixType.Plan)
                                {
                                    // SearchLoading runs inside the loading task, so isShowloading
                                    // is already true and this call runs inline before the
                                    // filtering below.
                                    this.StartTaskWithLoading(() =>
                                    {
                                        this.LoadingGroupsOfPlan(nodeplan);
                                    });
                                }

                                if (planNames.Contains(p.Planuuid))
                                {
                                    List<PlanTreeNode> gnodes = new List<PlanTreeNode>();

                                    var gs = ggroup.First(m => m.Key == p.Planuuid).ToList();
                                    foreach (MGroup g in gs)
                                    {
                                        // 已经绑定的
                                        if (this._oldHasSelected.Contains(g.Groupuuid) || this._bindSetMode.CheckBindedCount(this._level, g.Groupuuid))
                                        {
                                            PlanTreeNode nodegroup;
                                            if (this._groupTreeNodeDic.ContainsKey(g.Groupuuid))
                                            {
                                                nodegroup = this._groupTreeNodeDic[g.Groupuuid];
                                            }
                                            else
                                            {
                                                nodegroup = new PlanTreeNode(PlanTreeNode.MelrorixType.Group, g.Groupuuid, g.Pause, p.AccountID)
                                                {
                                                    NodeIDLong = g.GroupID,
                                                    MyText = g.GroupName,
                                                    Text = g.GroupName,
                                                    TextExt = g.GroupName,
                                                    Parent = nodeplan
                                                };

                                                this._groupTreeNodeDic.Add(g.Groupuuid, nodegroup);
                                            }

                                            nodegroup.IfShow = true;
                                            gnodes.Add(nodegroup);
                                        }
                                    }

                                    if (gnodes.Any())
                                    {
                                        // Replaces the plan's full child list with the matched
                                        // groups and expands it. IsFirstLoading stays true, so
                                        // expanding later keeps this filtered list until the node
                                        // is rebuilt.
                                        nodeplan.Nodes.Clear();
                                        nodeplan.Nodes.AddRange(gnodes.ToArray());
                                        nodeplan.IsExpanded = true;
                                        nodeplan.Count = gnodes.Count;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (this._level == MelrorixEnum.MaterialStyleGrpLevel.Plan)
                {
                    var groupCount = BGroup.GetCountGroupByColumnPlanuuid(dbKey);
                    foreach (MPlan plan in this.GetListTree(dbKey, this._sortMode, this._sortAscending))
                    {
                        // 已绑定过的
                        if (this._oldHasSelected.Contains(plan.Planuuid) || this._bindSetMode.CheckBindedCount(this._level, plan.Planuuid))
                        {
                            PlanTreeNode nodeplan;
                            if (this._planTreeNodeDic.ContainsKey(plan.Planuuid))
                            {
                                nodeplan = this._planTreeNodeDic[plan.Planuuid];
                            }
                            else
                            {
                                nodeplan = new PlanTreeNode(PlanTreeNode.MelrorixType.Plan, plan.Planuuid, plan.Pause, plan.AccountID)
                                {
                                    NodeIDLong = plan.CpcPlanId,
                                    MyText = plan.CpcPlanName,
                                    Text = plan.CpcPlanName,
                                    TextExt = plan.CpcPlanName
                                };

                                this._planTreeNodeDic.Add(plan.Planuuid, nodeplan);
                            }

                            // Exact mode needs the name to equal the search text; otherwise any
                            // name that contains it matches.
                            if ((this.IsExactSearch && nodeplan.MyText == this.SearchText) || (!this.IsExactSearch && nodeplan.MyText.Contains(this.SearchText)))
                            {
                                nodeplan.IfShow = true;
                                nodes.Add(nodeplan);
                            }
                        }
                    }
                }

                // 添加
                foreach (var x in nodes)
                {
                    this.Plans.Add(x);
                }
            }
            catch (Exception e)
            {
                this._log.Info(e.Message);
            }
        }

        /// <summary>
        /// 把推广组添加到树里面去
        /// </summary>
        /// <param name="plannode"></param>
        private void AddGroupsOfPlan(PlanTreeNode plannode)
        {
            // Children are loaded only when none are present yet and no search is active, because
            // during a search they may hold just the filtered matches.
            if (!plannode.IsFirstLoading && string.IsNullOrEmpty(this.SearchText))
            {
                this.LoadingGroupsOfPlan(plannode);
            }

            // 已添加的pgnode
            var haslist = plannode.ExtNodes.Select(m => m.NodeID);
            var nodelist = new List<PlanTreeNode>();
            foreach (var gnode in plannode.Nodes)
            {
                if (!haslist.Contains(gnode.NodeID))
                {
                    gnode.IsAdd = true;
                    nodelist.Add(gnode);
                    this._bindArgList.Add(new BinderModel() { Level = MelrorixEnum.MaterialStyleGrpLevel.Group, Id = gnode.NodeIDLong, UUID = gnode.NodeID });

                    this.BindedCount++;
                    // Stops partway through the plan once the limit is reached, leaving the
                    // remaining groups unselected.
                    if (this._bindArgList.Count >= this.MaxSelectedGroupCount)
                    {
                        break;
                    }
                }
            }

            plannode.ExtNodes.AddRange(nodelist);
            plannode.SetTextExt();

            // A plan that was not selected yet is added and marked. One already present is marked
            // again below only when all its children are selected.
            if (!this.SelectedPlans.Any(m => m.NodeID == plannode.NodeID))
            {
                plannode.IsAdd = true;
                this.SelectedPlans.Add(plannode);
            }

            // 如果相同
            if (plannode.Nodes.Count == plannode.ExtNodes.Count)
            {
                plannode.IsAdd = true;
            }
        }

        /// <summary>
        /// 带loading
        /// </summary>
        /// <param name="action"></param>
        private void StartTaskWithLoading(System.Action action)
        {
            // A nested call while a task is running runs on the caller's thread, which is usually
            // the worker. This stops a second indicator or task from overlapping the first.
            if (this.isShowloading)
            {
                action.Invoke();
                return;
            }

            // The indicator is raised before the flag is set and before the task starts; the
            // worker task clears both after the action returns or throws.
            this.ShowLoading?.Invoke(true);
            this.isShowloading = true;

            TaskFactory taskFactory = new TaskFactory();
            // The action runs on a new task that is not awaited, so callers return at once. The
            // finally block clears the indicator and the flag even when the action throws.
            taskFactory.StartNew(() =>
            {
                try
                {
                    action.Invoke();
                }
                finally
                {
                    this.ShowLoading?.Invoke(false);
                    this.isShowloading = false;
                }
            });
        }

        /// <summary>
        /// Enables Next only when the selection is non-empty and differs from what Init received.
        /// </summary>
        private void CheckSelctedChangded()
        {
            bool isChange = false;

            // A different level or a different count means the selection changed, so the string
            // comparison is skipped.
            if (this._oldLevel != this._level || this._oldHasSelected.Count() != this._bindArgList.Count())
            {
                isChange = true;
            }
            
            if (!isChange)
            {
                // Both sides are sorted before joining, so order does not matter. For example, a
                // start of {p1, p2} and current binders p2, p1 both give "p1,p2", which counts as
                // unchanged.
                string oldGids = string.Join(",", this._oldHasSelected.OrderBy(m => m));
                string gids = string.Join(",", this._bindArgList.Select(m => m.UUID).OrderBy(m => m));
                if (!oldGids.Equals(gids))
                {
                    isChange = true;
                }
            }

            this.BtnmNext.IsEnabled = this._bindArgList.Any() && isChange;
            this.LbRemoveAllIsEnabled = this._bindArgList.Any();
        }

        private void SetLbBindTip()
        {
            string levelString = ReflectionHelper.GetEnumDescription(this._level);
            // The maximum comes from _bindSetMode for the current level, so Init must have created
            // it first.
            var n = this._bindSetMode.GetMaxCount(this._level);
            var mat = Materials.GetMaterial(this._bindSetMode.MaterialType).TypeChName;
            // Strips these two words from the material's type name before it is put into the hint.
            mat = mat.Replace("组合", string.Empty).Replace("单条", string.Empty);
            this.LbBindTip = string.Format("每个{0}仅可绑定{1}条{2}", levelString, n, mat);
        }

        /// <summary>
        /// 获取计划列表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sortMode"></param>
        /// <param name="sortAscending"></param>
        /// <returns></returns>
        private List<MPlan> GetListTree(DBKey key, SortMode sortMode, SortAscending sortAscending)
        {
            // Uses the class fields, not the parameters, but every caller in this class passes
            // those same fields.
            return BPlan.GetListTree(key, this._sortMode, this._sortAscending);
        }
        #endregion Private Functions
    }
}
