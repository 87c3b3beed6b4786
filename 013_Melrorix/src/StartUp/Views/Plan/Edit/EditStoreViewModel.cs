using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Common;
using RENNOTIA.Bll;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.Controls;
using Melrorix.Framework;
using Melrorix.Language;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Utility;
using Button = Melrorix.StartUp.Models.Button;
using Caliburn.Micro;
using Melrorix.StartUp.Views.Plan.Edit;
using Label = System.Windows.Controls.Label;
using TextBox = System.Windows.Controls.TextBox;
using CheckBox = System.Windows.Controls.CheckBox;

namespace Melrorix.StartUp.Views.Plan.Edit
{
    public class EditStoreViewModel : BaseViewModel
    {
        #region 属性

        #region 内部属性

        private const int MaxSelectedStoreCount = 100;
        private MAccount _account;
        private int _currentStep;
        private HashSet<PlanStore> _oldSelectedStores;
        private string searchText = string.Empty;
        private bool _isExactSearch;
        private IEventAggregator _eventAggregator;
        private ILogService _log;
        private int bindedTotal = 0;
        private int bindedCount = 0;
        private string urlMessage;
        private string borderBrushRed = "#FF0000";
        private string borderBrushBlack = "#272727";
        private HashSet<long> selectedStoreIds { get; set; }

        #endregion

        #region 定义的属性
        private bool isCheckedAll;
        private bool btnEditSelectedStoresEnabled;
        private bool isChbSelectedAllEnabled;
        private string editSelectedStoresUrlText;
        /// <summary>
        /// 当前步骤
        /// </summary>
        public int CurrentStep
        {
            get { return _currentStep; }
            set
            {
                _currentStep = value;
                NotifyOfPropertyChange(() => CurrentStep);
            }
        }
        /// <summary>
        /// 当前步骤界面
        /// </summary>
        private Screen _stepViewModel;
        /// <summary>
        /// 移除全部按钮是否可用
        /// </summary>
        public bool RemoveAllIsEnabled
        {
            get { return removeAllIsEnabled; }
            set
            {
                removeAllIsEnabled = value;
                NotifyOfPropertyChange(() => RemoveAllIsEnabled);
            }
        }

        /// <summary>
        /// 是否匹配查询
        /// </summary>
        public bool IsExactSearch
        {
            get { return _isExactSearch; }
            set
            {
                _isExactSearch = value;
                NotifyOfPropertyChange(() => IsExactSearch);
            }
        }

        /// <summary>
        /// 查询文本
        /// </summary>
        public string SearchText
        {
            get { return searchText; }
            set
            {
                searchText = value;
                NotifyOfPropertyChange(() => SearchText);
            }
        }

        /// <summary>
        /// 已选择门店总数
        /// </summary>
        public int BindedTotal
        {
            get { return bindedTotal; }
            set
            {
                bindedTotal = value;
                NotifyOfPropertyChange(() => BindedTotal);
            }
        }

        /// <summary>
        /// 已添加门店总数
        /// </summary>
        public int BindedCount
        {
            get { return bindedCount; }
            set
            {
                bindedCount = value;

                NotifyOfPropertyChange(() => BindedCount);
            }
        }

        /// <summary>
        ///Url验证不通过消息
        /// </summary>
        public string UrlMessage
        {
            get { return urlMessage; }
            set
            {
                urlMessage = value;
                NotifyOfPropertyChange(() => UrlMessage);
            }
        }

        /// <summary>
        /// 全选按钮是否可用
        /// </summary>
        public bool SelectAllIsEnabled
        {
            get { return selectAllIsEnabled; }
            set
            {
                selectAllIsEnabled = value;
                NotifyOfPropertyChange(() => SelectAllIsEnabled);
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        public bool IsCheckedAll
        {
            get { return isCheckedAll; }
            set
            {
                isCheckedAll = value;
                NotifyOfPropertyChange(() => IsCheckedAll);
            }
        }

        /// <summary>
        /// 批量编辑按钮是否可用
        /// </summary>
        public bool BtnEditSelectedStoresEnabled
        {
            get { return btnEditSelectedStoresEnabled; }
            set
            {
                btnEditSelectedStoresEnabled = value;
                NotifyOfPropertyChange(() => BtnEditSelectedStoresEnabled);
            }
        }

        /// <summary>
        /// 是否可选
        /// </summary>
        public bool IsChbSelectedAllEnabled
        {
            get { return isChbSelectedAllEnabled; }
            set
            {
                isChbSelectedAllEnabled = value;
                NotifyOfPropertyChange(() => IsChbSelectedAllEnabled);
            }
        }

        public Button BtnConfirm { get; set; }

        public Button BtnClose { get; set; }

        public BindableCollection<AccountStoreTreeNode> Stores { get; set; }

        public BindableCollection<AccountStoreTreeNode> SelectedStores { get; set; }

        /// <summary>
        /// 批量编辑列表
        /// </summary>
        public BindableCollection<AccountStoreTreeNode> SelectedEditStores { get; set; }

        /// <summary>
        /// 批量编辑按钮文本
        /// </summary>
        public string EditSelectedStoresUrlText
        {
            get { return editSelectedStoresUrlText; }
            set
            {
                editSelectedStoresUrlText = value;
                NotifyOfPropertyChange(() => EditSelectedStoresUrlText);
            }
        }

        /// <summary>
        /// 显示弹框加载
        /// </summary>
        public DelegateBoolDisplayHandler ShowLoading;
        /// <summary>
        /// 选择影响范围
        /// </summary>
        public DelegateIntStringsDisplayHandler SelecteEffectCallback;
        /// <summary>
        /// 下一步
        /// </summary>
        public DelegateDisplayHandler GoNext;
        /// <summary>
        /// 取消
        /// </summary>
        public DelegateDisplayHandler Cancel;
        private bool selectAllIsEnabled = true;
        private bool removeAllIsEnabled = true;

        #endregion

        #endregion

        public EditStoreViewModel(IEventAggregator eventAggregator, ILogService log)
        {
            _eventAggregator = eventAggregator;
            this._log = log;

            BtnConfirm = new Button("BtnConfirm", "确定");
            BtnConfirm.IsEnabled = true;
            BtnClose = new Button("BtnClose", "关闭");

            Stores = new BindableCollection<AccountStoreTreeNode>();
            SelectedStores = new BindableCollection<AccountStoreTreeNode>();
            SelectedEditStores = new BindableCollection<AccountStoreTreeNode>();
            SelectedEditStores.CollectionChanged += (sender, e) =>
            {
                // The button label counts only checked entries. It is refreshed on each change to
                // the list, not when an entry's IsChecked changes.
                EditSelectedStoresUrlText = "批量编辑" + SelectedEditStores.Count(m => m.IsChecked == true) + "项";
            };
            selectedStoreIds = new HashSet<long>();
        }

        public Screen StepViewModel
        {
            get { return _stepViewModel; }
            set
            {
                _stepViewModel = value;
                NotifyOfPropertyChange(() => StepViewModel);
            }
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            CurrentStep = 1;
        }

        #region 退出编辑范围

        /// <summary>
        /// 退出编辑范围
        /// </summary>
        public void BtnCloseClick()
        {
            TryClose();
        }
        #endregion

        #region BindingProject
        public void BtnEditSelectedStoresUrlClick()
        {
            // Proceeds only when every entry in the bulk-edit list is still checked.
            if (SelectedEditStores.Any(m => m.IsChecked == false))
            {
                return;
            }

            var viewModel = IoC.Get<EditStoreVisitWebViewModel>();
            viewModel.Init(SelectedEditStores);
            ShowWindow(viewModel);
        }

        /// <summary>
        /// 查询门店信息
        /// </summary>
        public void Search_Click()
        {
            // A non-empty search runs a full reload. An empty search rebuilds with the selection
            // marks kept.
            if (string.IsNullOrEmpty(SearchText) == false)
            {
                Loading();
            }
            else
            {
                SearchLoading();
            }
        }

        /// <summary>
        /// 选中当前节点
        /// </summary>
        public void AddClick(object sender, MouseButtonEventArgs e)
        {
            var selectNode = (sender as Label).DataContext as AccountStoreTreeNode;
            // The limit is checked against the count before this pick. A single store can
            // therefore reach 100 but not exceed it, while a province pick relies on the per-store
            // check inside SelectNode.
            if (bindedCount >= MaxSelectedStoreCount)
            {
                ShowMessageDialog("选择影响范围提示", "最多可选择" + MaxSelectedStoreCount + "个门店", Melrorix.StartUp.Controls.MessageDialog.DialogType.WARNING);
                return;
            }
            SelectNode(selectNode);
            IsChbSelectedAllEnabled = BindedCount > 0;
            RemoveAllIsEnabled = true;
        }

        /// <summary>
        /// 全选
        /// </summary>
        public void SelectAll()
        {
            SelectedStores.Clear();
            selectedStoreIds.Clear();
            SelectedEditStores.Clear();
            BindedCount = 0;

            // Assumes Loading has run so the account root exists. First() throws on an empty tree.
            var root = Stores.First();
            SelectNode(root);
            IsCheckedAll = false;
            IsChbSelectedAllEnabled = true;
            BtnEditSelectedStoresEnabled = false;
            SelectAllIsEnabled = false;
            RemoveAllIsEnabled = true;
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Rebuilds the source tree under the current search while keeping the added marks from
        /// SelectedStores. Unlike Loading, it does not reset BindedTotal or the selection.
        /// </summary>
        private void SearchLoading()
        {
            Stores.Clear();

            var accountRoot = new AccountStoreTreeNode(_account.AccountID, _account.AccountName, _account.AccountName)
            {
                IsExpanded = true
            };
            accountRoot.NodeType = AccountStoreTreeNode.StoreType.AccountNode;
            Stores.Add(accountRoot);

            foreach (var province in _account.Stores.StoreProvinces.OrderBy(m => m.Name))
            {
                var name = string.Format("{0}（{1}）", province.Name, province.Stores.Count);
                var provinceNode = new AccountStoreTreeNode(0, province.Name, name) { Parent = accountRoot };
                provinceNode.IsExpanded = true;
                provinceNode.NodeType = AccountStoreTreeNode.StoreType.ProvinceNode;

                //添加省份
                if (SelectedStores.Count > 0)
                {
                    foreach (AccountStoreTreeNode banNode in SelectedStores)
                    {
                        // A province is marked added when its selected group holds as many stores
                        // as the new node. The new node has no children yet at this point, so this
                        // only matches an empty group.
                        if (banNode.Name.Equals(provinceNode.Name) && banNode.Nodes.Count == provinceNode.Nodes.Count)
                        {
                            provinceNode.IsAdd = true;
                        }
                    }
                }

                accountRoot.Nodes.Add(provinceNode);

                foreach (var store in province.Stores.OrderBy(m => m.Name))
                {
                    var text = string.Empty;
                    if (store.BranchName.Equals(""))
                    {
                        text = string.Format("{0}", store.Name);
                    }
                    else
                    {
                        text = string.Format("{0}（{1}）", store.Name, store.BranchName);
                    }

                    var storeNode = new AccountStoreTreeNode(store.Id, store.Name, text)
                    {
                        Parent = provinceNode,
                        IsVisibility = IsSearchValid(text)
                    };
                    storeNode.NodeType = AccountStoreTreeNode.StoreType.StoreNode;

                    foreach (AccountStoreTreeNode banStore in SelectedStores)
                    {
                        if (banStore.Nodes.Any(m => m.NodeID == storeNode.NodeID))
                        {
                            storeNode.IsAdd = true;
                        }
                    }

                    provinceNode.Nodes.Add(storeNode);

                    // Province text shows the number of stores that pass the search.
                    // SelectStoreNode reads a "（0）" suffix to mean nothing is visible.
                    provinceNode.Text = string.Format("{0}（{1}）", provinceNode.Name, provinceNode.Nodes.Count(m => m.IsVisibility));
                }
                provinceNode.IsVisibility = IsProvinceSearchValid(provinceNode);
            }
        }

        /// <summary>
        /// 最大选择的门店有有数量
        /// </summary>
        private void CheckMaxSelectedStoreCount()
        {
            // Only warns. It does not trim the selection or block the caller.
            if (bindedCount > MaxSelectedStoreCount)
            {
                ShowMessageDialog("选择影响范围提示", "最多可选择" + MaxSelectedStoreCount + "个门店", Melrorix.StartUp.Controls.MessageDialog.DialogType.WARNING);
                return;
            }
        }

        /// <summary>
        /// 移除当前节点
        /// </summary>
        public void RemoveClick(object sender, MouseButtonEventArgs e)
        {
            var selectNode = (sender as Label).DataContext as AccountStoreTreeNode;
            RemoveNode(selectNode);

            if (SelectedStores.Count == 0)
            {
                UrlMessage = AppErrors.MyStore_SelectStore_Ver;
            }
            else
            {
                // The remaining stores are checked afresh below, so a message left by the removed store goes.
                UrlMessage = "";
            }
            BtnConfirm.IsEnabled = BindedCount > 0;
            RemoveAllIsEnabled = BindedCount > 0;
            IsChbSelectedAllEnabled = BindedCount > 0;
            IsCheckedAll = false;
            BtnEditSelectedStoresEnabled = SelectedEditStores.Count > 0;
            foreach (var node in SelectedStores)
            {
                CheckSelectedStoreTreeNodeUrl(node);
            }
        }

        /// <summary>
        /// 删除所有已选择节点
        /// </summary>
        public void RemoveAllSelected()
        {
            // Walks backwards because RemoveNode removes groups from SelectedStores while
            // iterating.
            for (var i = SelectedStores.Count - 1; i >= 0; i--)
            {
                var selectNode = SelectedStores[i];
                RemoveNode(selectNode);
            }

            UrlMessage = AppErrors.MyStore_SelectStore_Ver;
            RemoveAllIsEnabled = false;
            BtnEditSelectedStoresEnabled = false;
            IsChbSelectedAllEnabled = false;
            IsCheckedAll = false;
        }

        /// <summary>
        /// 确认选择门店
        /// </summary>
        public void BtnConfirmClick()
        {
            // An empty selection shows the "select a store" message that Init and the remove paths
            // set in UrlMessage.
            if (SelectedStores.Count == 0)
            {
                ShowMessageDialog("提示", UrlMessage, Melrorix.StartUp.Controls.MessageDialog.DialogType.WARNING);
                return;
            }

            if (string.IsNullOrEmpty(UrlMessage) == false)
            {
                ShowMessageDialog("绑定URL", UrlMessage, Melrorix.StartUp.Controls.MessageDialog.DialogType.WARNING);
                return;
            }

            // Re-validates every selected store because UrlMessage reflects only the last URL
            // edited or added.
            foreach (var provinceNode in SelectedStores)
            {
                CheckSelectedStoreTreeNodeUrl(provinceNode);
                if (string.IsNullOrEmpty(UrlMessage) == false)
                {
                    ShowMessageDialog("提示", UrlMessage, Melrorix.StartUp.Controls.MessageDialog.DialogType.WARNING);
                    return;
                }
            }

            TryClose(true);
        }

        public void SelectedAllChkClick(object sender, MouseButtonEventArgs e)
        {
            var checkValue = (sender as CheckBox).IsChecked.Value;
            for (var i = SelectedStores.Count - 1; i >= 0; i--)
            {
                var node = SelectedStores[i];
                node.IsChecked = checkValue;
                foreach (AccountStoreTreeNode storeNode in node.Nodes)
                {
                    storeNode.IsChecked = node.IsChecked;

                    if (node.IsChecked == true)
                    {
                        //添加批量编辑项
                        if (!SelectedEditStores.Any(m => m.NodeID == storeNode.NodeID))
                        {
                            SelectedEditStores.Add(storeNode);
                        }
                    }
                    else
                    {
                        SelectedEditStores.Remove(storeNode);
                    }
                }
            }
            BtnEditSelectedStoresEnabled = SelectedEditStores.Any(m => m.IsChecked == true);
        }

        public void CheckSelectedStores(object sender, MouseButtonEventArgs e)
        {
            var node = (sender as CheckBox).DataContext as AccountStoreTreeNode;
            // Only province groups in the selected list have no Parent. Store copies always point
            // at their group.
            if (node.Parent == null)
            {
                //省份
                var provinceNode = node;
                // A tri-state checkbox cycles through true, null and false. The null
                // (indeterminate) state reached by a click is treated as unchecking the whole
                // province.
                if (provinceNode.IsChecked != false)
                {
                    if (provinceNode.IsChecked != null)
                    {
                        //添加编辑项
                        foreach (AccountStoreTreeNode storeNode in provinceNode.Nodes)
                        {
                            if (storeNode.IsChecked != provinceNode.IsChecked)
                            {
                                storeNode.IsChecked = provinceNode.IsChecked;
                                // Unlike SelectedAllChkClick, this path does not guard against
                                // duplicates. It relies on only adding stores whose check state
                                // actually changed.
                                SelectedEditStores.Add(storeNode);
                            }
                        }
                    }
                    else
                    {
                        foreach (AccountStoreTreeNode storeNode in provinceNode.Nodes)
                        {
                            provinceNode.IsChecked = false;
                            storeNode.IsChecked = provinceNode.IsChecked;
                            //移除批量编辑项
                            SelectedEditStores.Remove(storeNode);
                        }
                    }
                }
                else
                {
                    foreach (AccountStoreTreeNode storeNode in provinceNode.Nodes)
                    {
                        provinceNode.IsChecked = false;
                        storeNode.IsChecked = provinceNode.IsChecked;
                        //移除批量编辑项
                        SelectedEditStores.Remove(storeNode);
                    }
                }
            }
            else
            {
                var provinceNode = node.Parent;
                //选中时
                if (provinceNode.Nodes.All(m => m.IsChecked == true))
                {
                    provinceNode.IsChecked = true;
                }
                else if (provinceNode.Nodes.All(m => m.IsChecked != true))
                {
                    provinceNode.IsChecked = false;
                }
                else
                {
                    provinceNode.IsChecked = null;
                }

                //门店
                if (node.IsChecked != false)
                {
                    // A store click that lands on the indeterminate state is forced back to
                    // unchecked.
                    if (node.IsChecked != null)
                    {
                        //添加批量编辑项
                        SelectedEditStores.Add(node);
                    }
                    else
                    {
                        //移除批量编辑项
                        SelectedEditStores.Remove(node);
                        if (provinceNode.Nodes.All(m => m.IsChecked == false))
                        {
                            provinceNode.IsChecked = false;
                        }
                        node.IsChecked = false;
                    }
                }
                else
                {
                    //移除批量编辑项
                    SelectedEditStores.Remove(node);
                    if (provinceNode.Nodes.All(m => m.IsChecked == false))
                    {
                        provinceNode.IsChecked = false;
                    }
                    node.IsChecked = false;
                }
            }

            var totalSelectedEditCount = SelectedEditStores.Count(m => m.NodeType == AccountStoreTreeNode.StoreType.StoreNode && m.IsChecked == true);
            // Select-all counts as checked only when every added store is ticked for bulk edit.
            IsCheckedAll = BindedCount == totalSelectedEditCount;
            BtnEditSelectedStoresEnabled = totalSelectedEditCount > 0;
        }

        /// <summary>
        /// 检验选中列表中的门店Url是否通过
        /// </summary>
        private void CheckSelectedStoreTreeNodeUrl(AccountStoreTreeNode storeNode)
        {
            // Stops at the first invalid store and sets UrlMessage. It never clears the message,
            // so callers must start from an empty message to detect a new failure.
            foreach (AccountStoreTreeNode node in storeNode.Nodes)
            {
                if (string.IsNullOrEmpty(node.UrlText))
                {
                    UrlMessage = AppErrors.MyStore_FillInVisitWebSite_Ver;
                    return;
                }
                if (!BCommon.ValidDomainUrls(node.UrlText, BAccount.CurrentAccount.domains))
                {
                    UrlMessage = AppErrors.MyStore_VisitWebSiteDiscordancy_Ver;
                    return;
                }
                if (Encoding.Default.GetBytes(node.UrlText).Length > 1024)
                {
                    UrlMessage = AppErrors.MyStore_VisitWebSite_TooLong;
                    return;
                }
            }
        }

        /// <summary>
        /// URL文本改变验证输入合法性
        /// </summary>
        /// <param name="sender"></param>
        public void TxtUrl_Changed(object sender)
        {
            var node = (sender as TextBox).DataContext as AccountStoreTreeNode;
            var url = ((TextBox)sender).Text;
            ValidStoreUrl(node, url);
        }

        /// <summary>
        /// Flattens selected groups into one PlanStore per store, taking the landing URL from the
        /// selected copy.
        /// </summary>
        public List<PlanStore> GetStoreType(BindableCollection<AccountStoreTreeNode> accountStoreTreeNodes)
        {
            var storeTypeList = new List<PlanStore>();
            foreach (var provinceNode in accountStoreTreeNodes)
            {
                foreach (var node in provinceNode.Nodes)
                {
                    var storeTypeModel = new PlanStore();
                    storeTypeModel.StoreId = node.NodeID;
                    storeTypeModel.LandingPageUrl = node.UrlText;
                    storeTypeList.Add(storeTypeModel);
                }
            }
            return storeTypeList;
        }
        public void BtnCancelClick()
        {
            Cancel?.Invoke();
        }
        #endregion

        public List<long> GetSelectedStores()
        {
            return null;
        }

        #region 初始化

        /// <summary>
        /// The account must be set before Loading, and Loading must build the tree before
        /// LoadingSelected can mark earlier choices in it.
        /// </summary>
        public void Init(MAccount account, IEnumerable<PlanStore> hasSelectedStores = null)
        {
            _account = account;
            // Duplicate store IDs in the earlier choices are harmless, because only the first
            // match is used per store.
            _oldSelectedStores = hasSelectedStores != null ? new HashSet<PlanStore>(hasSelectedStores) : new HashSet<PlanStore>();

            SearchText = string.Empty;
            IsExactSearch = false;
            BindedCount = 0;
            Stores.Clear();
            SelectedStores.Clear();
            selectedStoreIds.Clear();
            SelectedEditStores.Clear();
            Loading();
            LoadingSelected();
            if (BindedCount > 0)
            {
                BtnConfirm.IsEnabled = true;
                RemoveAllIsEnabled = true;
                IsChbSelectedAllEnabled = true;
                return;
            }
            UrlMessage = AppErrors.MyStore_SelectStore_Ver;
        }

        private void Loading()
        {
            Stores.Clear();
            BindedTotal = 0;
            var accountRoot = new AccountStoreTreeNode(_account.AccountID, _account.AccountName, _account.AccountName)
            {
                IsExpanded = true
            };
            accountRoot.NodeType = AccountStoreTreeNode.StoreType.AccountNode;
            Stores.Add(accountRoot);

            foreach (var province in _account.Stores.StoreProvinces.OrderBy(m => m.Name))
            {
                var name = string.Format("{0}（{1}）", province.Name, province.Stores.Count);
                var provinceNode = new AccountStoreTreeNode(0, province.Name, name) { Parent = accountRoot };
                provinceNode.IsExpanded = true;
                provinceNode.NodeType = AccountStoreTreeNode.StoreType.ProvinceNode;


                accountRoot.Nodes.Add(provinceNode);
                foreach (var store in province.Stores.OrderBy(m => m.Name))
                {
                    var text = string.Empty;
                    if (store.BranchName.Equals(""))
                    {
                        text = string.Format("{0}", store.Name);
                    }
                    else
                    {
                        text = string.Format("{0}（{1}）", store.Name, store.BranchName);
                    }

                    var storeNode = new AccountStoreTreeNode(store.Id, store.Name, text)
                    {
                        Parent = provinceNode,
                        IsVisibility = IsSearchValid(text)
                    };
                    storeNode.NodeType = AccountStoreTreeNode.StoreType.StoreNode;
                    provinceNode.Nodes.Add(storeNode);
                    provinceNode.Text = string.Format("{0}（{1}）", provinceNode.Name, provinceNode.Nodes.Count(m => m.IsVisibility));

                    BindedTotal++;
                }
                provinceNode.IsVisibility = IsProvinceSearchValid(provinceNode);
            }
        }

        #region private method

        /// <summary>
        /// 搜索节点有效性验证
        /// </summary>
        private bool IsSearchValid(string name)
        {
            if (string.IsNullOrEmpty(SearchText))
            {
                return true;
            }

            if (IsExactSearch)
            {
                return name.Equals(SearchText);
            }

            return name.Contains(SearchText);
        }

        /// <summary>
        /// 选中当前节点
        /// </summary>
        private void SelectNode(AccountStoreTreeNode node)
        {
            //选择全部
            if (node.Parent == null)
            {
                //获取所有门店
                foreach (var provinceNode in node.Nodes)
                {
                    foreach (var storeNode in provinceNode.Nodes)
                    {
                        // The limit is checked before each store, so picking everything stops
                        // after exactly MaxSelectedStoreCount (100) stores. Stores already added
                        // stay added, and the root is not marked IsAdd on this early return.
                        if (bindedCount >= MaxSelectedStoreCount)
                        {
                            ShowMessageDialog("选择影响范围提示", "最多可选择" + MaxSelectedStoreCount + "个门店", Melrorix.StartUp.Controls.MessageDialog.DialogType.WARNING);
                            return;
                        }
                        SelectStoreNode(storeNode);
                    }             
                }
                node.IsAdd = true;
                SelectAllIsEnabled = false;
            }
            else
            {
                // Province nodes are built with ID 0 and the account root has no parent, so NodeID
                // 0 with a parent means a province. A store whose ID is 0 would be treated as a
                // province.
                if (node.NodeID == 0)
                {
                    //选择单个省份下的全部门店
                    foreach (var storeNode in node.Nodes)
                    {
                        // Picking a province part-way past the limit leaves the first stores (by
                        // name order) selected and the rest not.
                        if (bindedCount >= MaxSelectedStoreCount)
                        {
                            ShowMessageDialog("选择影响范围提示", "最多可选择" + MaxSelectedStoreCount + "个门店", Melrorix.StartUp.Controls.MessageDialog.DialogType.WARNING);
                            return;
                        }
                        SelectStoreNode(storeNode);
                    }
                }
                else
                {
                    //选择单个门店
                    SelectStoreNode(node);
                }
            }
        }

        /// <summary>
        /// 移除当前节点
        /// </summary>
        private void RemoveNode(AccountStoreTreeNode treeNode)
        {
            var root = Stores.First();
            // 移除全部
            if (treeNode.Parent == null)
            {

                var selectedProvinceNode = treeNode;

                //移除选中列表
                SelectedStores.Remove(selectedProvinceNode);
                selectedStoreIds.RemoveWhere(m => selectedProvinceNode.Nodes.Select(n => n.NodeID).Contains(m));
                // The count drops by the number of stores under the group, which matches only the
                // visible stores that SelectStoreNode counted.
                BindedCount = BindedCount - selectedProvinceNode.Nodes.Count;

                //移除添加样式
                var provinceNode = root.Nodes.FirstOrDefault(m => m.Name == selectedProvinceNode.Name);
                provinceNode.IsAdd = false;
                foreach (var node in provinceNode.Nodes)
                {
                    node.IsAdd = false;
                }

                //移除批量编辑列表
                SelectedEditStores.Remove(selectedProvinceNode);
                foreach (var node in selectedProvinceNode.Nodes)
                {
                    SelectedEditStores.Remove(node);
                }
            }
            else
            {
                var selectedProvinceNode = treeNode.Parent;

                //从选择框中移除节点
                selectedProvinceNode.Nodes.Remove(treeNode);
                selectedProvinceNode.Text = string.Format("{0}（{1}）", selectedProvinceNode.Name, selectedProvinceNode.Nodes.Count);
                selectedStoreIds.Remove(treeNode.NodeID);
                SelectedStores.Remove(treeNode);
                // The group's own list is updated above before this decrement, so the emptiness
                // check below sees the new count.
                BindedCount =BindedCount- 1;

                //移除批量编辑列表
                SelectedEditStores.Remove(treeNode);

                // This condition requires every remaining store to be unchecked. The removed store
                // has already left Nodes, so the NodeID test never excludes anything.
                if (treeNode.Parent.Nodes.All(m => m.IsChecked == false && m.NodeID != treeNode.NodeID))
                {
                    treeNode.Parent.IsChecked = false;
                }

                if (selectedProvinceNode.Nodes.Count == 0)
                {
                    SelectedStores.Remove(selectedProvinceNode);
                    SelectedEditStores.Remove(selectedProvinceNode);
                }

                var provinceNode = root.Nodes.First(m => m.Name == selectedProvinceNode.Name);
                // Looks up the source store by Name, not NodeID. Two stores with the same name in
                // one province would clear the wrong IsAdd flag.
                provinceNode.Nodes.First(m => m.Name == treeNode.Name).IsAdd = false;
                provinceNode.IsAdd = false;
            }
            root.IsAdd = false;
            SelectAllIsEnabled = true;
        }

        /// <summary>
        /// 移除选中的门店
        /// </summary>
        private void RemoveSelectedEditStores(string name)
        {
            if (!SelectedEditStores.Any())
            {
                return;
            }
            // Removing from the collection while the foreach is still enumerating it invalidates
            // the enumerator on the next step after a match.
            foreach (var selectedEditStore in SelectedEditStores)
            {
                if (selectedEditStore.Name == name)
                {
                    SelectedEditStores.Remove(selectedEditStore);
                }
            }
        }
        /// <summary>
        /// 移除选中的门店
        /// </summary>
        private void RemoveSelectedEditStores(long nodeId)
        {
            if (!SelectedEditStores.Any())
            {
                return;
            }
            foreach (var selectedEditStore in SelectedEditStores)
            {
                if (selectedEditStore.NodeID == nodeId)
                {
                    SelectedEditStores.Remove(selectedEditStore);
                }
            }
        }
        /// <summary>
        /// 搜索省份节点有效性验证
        /// </summary>
        private bool IsProvinceSearchValid(AccountStoreTreeNode provinceNode)
        {
            if (string.IsNullOrEmpty(SearchText))
            {
                return true;
            }

            return provinceNode.Nodes.Any(m => m.IsVisibility == true);

        }

        /// <summary>
        /// 初始化选中列表
        /// </summary>
        private void LoadingSelected()
        {
            if (!_oldSelectedStores.Any())
            {
                UrlMessage = AppErrors.MyStore_SelectStore_Ver;
                return;
            }

            var root = Stores.First();
            foreach (var provinceNode in root.Nodes)
            {
                foreach (var storeNode in provinceNode.Nodes)
                {
                    var selectedStore = _oldSelectedStores.FirstOrDefault(m => m.StoreId == storeNode.NodeID);
                    if (selectedStore != null)
                    {
                        // The saved landing URL is copied onto the source node before selection so
                        // the selected copy is created with it and validated.
                        storeNode.UrlText = selectedStore.LandingPageUrl;
                        SelectStoreNode(storeNode);
                    }
                }
                provinceNode.IsAdd = provinceNode.Nodes.All(m => m.IsAdd == true);
            }
            root.IsAdd = root.Nodes.All(m => m.IsAdd == true);
        }

        /// <summary>
        /// 选择门店
        /// </summary>
        private void SelectStoreNode(AccountStoreTreeNode storeNode)
        {
            // selectedStoreIds is what keeps a store from being added twice. Picking a province or
            // the whole account repeatedly only adds stores that are not yet in it.
            if (selectedStoreIds.Contains(storeNode.NodeID))
            {
                return;
            }

            storeNode.IsAdd = true;

            var provinceNode = storeNode.Parent;
            provinceNode.IsExpanded = true;
            // IsAdd rolls up the tree: a province is marked added only when every store in it is
            // added, and the account root only when every province is.
            provinceNode.IsAdd = provinceNode.Nodes.All(m => m.IsAdd == true);
            var accountNode = provinceNode.Parent;
            accountNode.IsAdd = accountNode.Nodes.All(m => m.IsAdd == true);
            // The select-all button stays enabled until every province is fully added.
            SelectAllIsEnabled = !accountNode.IsAdd;

            var testSelectedProvinceNode = SelectedStores.FirstOrDefault(m => m.Name == provinceNode.Name);
            // A province group is created in the selected list only when its tree text does not
            // end in "（0）", meaning at least one of its stores passes the current search.
            // Otherwise testSelectedProvinceNode stays null for a new province, and the store is
            // only added below when it is visible.
            if (testSelectedProvinceNode == null && !provinceNode.Text.Substring(provinceNode.Text.Length - 3).Equals("（0）"))
            {
                testSelectedProvinceNode = new AccountStoreTreeNode(provinceNode.NodeID, provinceNode.Name, provinceNode.Text)
                { IsExpanded = true, IsUrlVisible = false };
                testSelectedProvinceNode.NodeType = AccountStoreTreeNode.StoreType.ProvinceNode;
                SelectedStores.Add(testSelectedProvinceNode);
            }

            // The selected tree holds copies of the store nodes, not the nodes shown in the source
            // tree. Edits to UrlText here do not flow back to Stores, and removal matches the two
            // trees by Name and NodeID.
            var selectedStore = new AccountStoreTreeNode(storeNode.NodeID, storeNode.Name, storeNode.Text, storeNode.IsVisibility)
            {
                Parent = testSelectedProvinceNode,
                UrlText = storeNode.UrlText,
                IsVisibility = storeNode.IsVisibility
            };
            selectedStore.NodeType = AccountStoreTreeNode.StoreType.StoreNode;
            ValidStoreUrl(selectedStore, selectedStore.UrlText);

            // A store filtered out by the search is marked IsAdd in the source tree but is not put
            // in the selected list, counted or recorded in selectedStoreIds. A later pick can
            // therefore try it again.
            if (selectedStore.IsVisibility)
            {
                testSelectedProvinceNode.Nodes.Add(selectedStore);
                testSelectedProvinceNode.Text = string.Format("{0}（{1}）", testSelectedProvinceNode.Name, testSelectedProvinceNode.Nodes.Count);
                selectedStoreIds.Add(selectedStore.NodeID);
                ++BindedCount;
            }
        }

        /// <summary>
        /// 验证门店Url
        /// </summary>
        /// <param name="node"></param>
        /// <param name="storeUrlText"></param>
        private void ValidStoreUrl(AccountStoreTreeNode node, string storeUrlText)
        {
            // Checks run in order: empty, then domain, then byte length. Only the first failure is
            // reported, and UrlMessage is a single shared field, so the last node checked decides
            // the message.
            if (string.IsNullOrEmpty(storeUrlText))
            {
                UrlMessage = AppErrors.MyStore_FillInVisitWebSite_Ver;
                node.UrlTexBorderBrush = borderBrushRed;
            }
            else
            {
                if (!BCommon.ValidDomainUrls(storeUrlText, BAccount.CurrentAccount.domains))
                {
                    UrlMessage = AppErrors.MyStore_VisitWebSiteDiscordancy_Ver;
                    node.UrlTexBorderBrush = borderBrushRed;
                }
                else
                {
                    // The length limit is in bytes of the system default ANSI code page, not in
                    // characters. Non-ASCII text can therefore hit 1024 with fewer characters.
                    if (Encoding.Default.GetBytes(storeUrlText).Length > 1024)
                    {
                        UrlMessage = AppErrors.MyStore_VisitWebSite_TooLong;
                        node.UrlTexBorderBrush = borderBrushRed;
                    }
                    else
                    {
                        node.UrlTexBorderBrush = borderBrushBlack;
                        // Clearing the message on one valid URL also clears an error left by
                        // another store. BtnConfirmClick re-checks every selected store before
                        // closing for this reason.
                        UrlMessage = "";
                    }
                }
            }

        }

        #endregion

        #endregion
    }
}
