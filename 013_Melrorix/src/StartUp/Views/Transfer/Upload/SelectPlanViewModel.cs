/*
 * Builds a checkable tree of what can be uploaded for the current account and turns its check
 * state into the selection the parent upload view reads. The tree has roots for account info, for
 * plans with pending uploads, and an "其他" root for material styles and input styles that have
 * pending uploads. Init, or SearchPlanList (which rebuilds the tree with a name filter), fills
 * Plans with every node checked. TreeNodeCheckedChanged then walks the roots and their direct
 * children to refill PlanUUids, IfUploadMaterialStyleTypes and IfUploadInputStyle, and to enable
 * BtnNext. It runs on view attach, on each checkbox change and after each search, so these outputs
 * follow the tree.
 */
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Models;
using System;
using System.Windows;

namespace Melrorix.StartUp.Views.Transfer.Upload
{
    /// <summary>
    /// 选择上传推广计划
    /// </summary>
    public class SelectPlanViewModel : BaseViewModel
    {
        private IPlanBusiness _planBusiness;

        public BindableCollection<PlanTreeNode> Plans { get; set; }

        /// <summary>
        /// Plans with pending uploads, loaded once in Init; searches filter this cached list
        /// instead of querying again.
        /// </summary>
        private List<PlanEntity> uploadPlans = new List<PlanEntity>();

        public string SearchText
        {
            get
            {
                return _searchText;
            }
            set
            {
                _searchText = value;
                NotifyOfPropertyChange(() => this.SearchText);
            }
        }
        private string _searchText = string.Empty;
        /// <summary>
        /// Created lazily by OtherRootNode and reset to null in LoadOtherNode, so a rebuilt tree
        /// gets a fresh root.
        /// </summary>
        private PlanTreeNode _otherRootNode;

        private bool _isSearched;

        public bool IsSearched
        {
            get
            {
                return _isSearched;
            }
            set
            {
                _isSearched = value;
                NotifyOfPropertyChange(() => this.IsSearched);
            }
        }

        /// <summary>
        /// 保存选中节点UUIDS
        /// </summary>
        public List<string> PlanUUids
        {
            // TreeNodeCheckedChanged clears and refills this same list in place, so a caller
            // holding the reference sees the latest selection unless the setter has replaced the
            // list.
            get { return planUUids; }
            set { planUUids = value; }
        }

        /// <summary>
        /// 上传的计划UUIDS
        /// </summary>
        private List<string> planUUids = new List<string>();

        public Button BtnNext { get; set; }

        public LabelModel LblVoidPlan { get; set; }

        // <summary>
        /// 创建根节点-其他节点
        /// </summary>
        private PlanTreeNode OtherRootNode
        {
            get
            {
                // The first access creates the root and appends it to Plans, so the "其他" root
                // appears only once a child is added, and after the plan root because
                // LoadOtherNode runs last.
                if (_otherRootNode == null)
                {
                    _otherRootNode = CreateTreeNode("其他", string.Empty);
                    Plans.Add(_otherRootNode);
                }
                return _otherRootNode;
            }
        }

        /// <summary>
        /// 上传高级样式
        /// </summary>
        public bool IfUploadInputStyle { get; set; }

        /// <summary>
        /// 上传样式类型
        /// </summary>
        public List<MaterialType> IfUploadMaterialStyleTypes { get; set; }

        /// <summary>
        /// 父窗体对象
        /// </summary>
        public UploadViewModel Owner;

        public SelectPlanViewModel(IPlanBusiness planBusiness)
        {
            _planBusiness = planBusiness;
            BtnNext = new Button("BtnNext", null);

            LblVoidPlan = new LabelModel("", Visibility.Visible);

            Plans = new BindableCollection<PlanTreeNode>();
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            // Every node is created checked, so this computes the initial selection and enables
            // BtnNext when the tree is not empty.
            TreeNodeCheckedChanged();
        }

        /// <summary>
        /// tree复选框改变事件
        /// </summary>
        /// <param name="args"></param>
        public void Plans_AfterCheck(RoutedEventArgs args)
        {
            TreeNodeCheckedChanged();
        }

        /// <summary>
        /// 搜索计划
        /// </summary>
        /// <param name="sender"></param>
        public void Search_Click(object sender)
        {
            SearchPlanList();
        }

        /// <summary>
        /// 下一步
        /// </summary>
        public void BtnNextClick()
        {
            Owner.GoNext();
        }

        /// <summary>
        /// 取消事件
        /// </summary>
        public void BtnCancelClick()
        {
            Owner.TryClose();
        }

        private DBKey adbkey;

        /// <summary> 
        /// 初始化
        /// </summary>
        public void Init(DBKey key)
        {
            // The key is kept for LoadOtherNode and SearchPlanList.
            adbkey = key;

            IAccountBusiness accountBll = IoC.Get<IAccountBusiness>();

            var accountSource = accountBll.GetAccountByAccountId(adbkey, BAccount.CurrentAccount.AccountID);

            //添加账户信息
            if (accountSource.Tag != OnlineType.Deleted)
            {
                Plans.Add(CreateTreeNode("账户信息", string.Empty));
            }

            // Each plan node's Tag holds the plan UUID; TreeNodeCheckedChanged uses a non-empty
            // Tag to tell plans apart from the title-only nodes.
            uploadPlans = _planBusiness.GetUploadPlan(adbkey).ToList<PlanEntity>();
            if (uploadPlans != null && uploadPlans.Count > 0)
            {
                PlanTreeNode planNode = CreateTreeNode("推广计划", string.Empty);
                foreach (var plan in uploadPlans)
                {
                    PlanTreeNode node = CreateTreeNode(plan.CpcPlanName, plan.UUID);
                    planNode.Nodes.Add(node);
                }
                Plans.Add(planNode);
            }



            //加载其他
            LoadOtherNode();

            // LblVoidPlan starts visible and is hidden once any root exists, including the "其他"
            // root added by LoadOtherNode.
            if (Plans.Count > 0)
            {
                this.LblVoidPlan.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 加载其他节点
        /// </summary>
        private void LoadOtherNode()
        {
            // Makes OtherRootNode create and add a new root; this is needed because SearchPlanList
            // clears Plans before calling here.
            _otherRootNode = null;

            List<MaterialType> materialTypes = Materials.GetMaterialStyleTypes(BAccount.CurrentAdType);
            // These three types never get a node; Remove does nothing when a type is not in the
            // list.
            materialTypes.Remove(MaterialType.mediaReview);
            materialTypes.Remove(MaterialType.文字链);
            materialTypes.Remove(MaterialType.网盟网址通);
            foreach (MaterialType mt in materialTypes)
            {
                var mtb = BusinessFactory.CreateMaterialStyleBaseBusiness(mt);

                Material materialType = Materials.GetMaterial(mt);

                // A material type node is added only when that type has materials to upload for
                // this key.
                if (mtb.CheckHasUploadMaterials(adbkey))
                {
                    var title = materialType.TypeChName;
                    // This title must match the "子链" case in TreeNodeCheckedChanged, since other
                    // titles are resolved back to a type by name there.
                    if (mt == MaterialType.子链) title = "子链";
                    PlanTreeNode node = CreateTreeNode(title, string.Empty);
                    OtherRootNode.Nodes.Add(node);
                }
            }

            // The input-style node exists only for the keyword ad type.
            if(BAccount.CurrentAdType == MelrorixAdTypes.Keyword)
			{
				var iisb = IoC.Get<IInputStyleBusiness>();
				var inputstyleSource = iisb.GetUploadInputStyles(this.adbkey);
				if (inputstyleSource.Count() > 0 && inputstyleSource.Count() > 0)
				{
					PlanTreeNode node = CreateTreeNode("高级样式", string.Empty);
					OtherRootNode.Nodes.Add(node);
				}
			}
        }

        /// <summary>
        /// Every node starts checked with an empty child collection; an empty tag marks a node that
        /// is not a plan.
        /// </summary>
        private PlanTreeNode CreateTreeNode(string title, string tag)
        {
            PlanTreeNode node = new PlanTreeNode()
            {
                Text = title,
                Tag = tag,
                IsChecked = true,
                Nodes = new BindableCollection<PlanTreeNode>()
            };

            return node;
        }

        /// <summary>
        /// 树形checkbox状态变化
        /// </summary>
        private void TreeNodeCheckedChanged()
        {
            // Worked example: the account root checked, a plan root with two plans of which one is
            // checked, and "高级样式" checked under "其他" give selectedCount 3, one UUID and
            // IfUploadInputStyle true.
            int selectedCount = 0;
            planUUids.Clear();
            IfUploadMaterialStyleTypes = new List<MaterialType>();
            // Taken from the check state of the "高级样式" child, as the material types are.
            IfUploadInputStyle = false;
            foreach (PlanTreeNode rootNode in Plans)
            {
                // Roots with children are expanded so their children are visible, since only
                // children count toward the selection.
                if (rootNode.Nodes.Count > 0) rootNode.IsExpanded = true;

                // The account root is the only root whose own check counts; the check boxes of the
                // other roots are ignored here.
                if (rootNode.Text == "账户信息" && rootNode.IsChecked)
                {
                    selectedCount += 1;
                }

                foreach (PlanTreeNode node in rootNode.Nodes)
                {
                    if (node.IsChecked)
                    {
                        selectedCount += 1;
                        if (!string.IsNullOrEmpty(node.Tag))
                        {
                            this.planUUids.Add(node.Tag.ToString());
                        }
                        else
                        {
                            switch (node.Text)
                            {
                                case "高级样式":
                                    IfUploadInputStyle = true;
                                    break;
                                case "子链":
                                    IfUploadMaterialStyleTypes.Add(MaterialType.子链);
                                    break;
                                default:
                                    // Relies on GetMaterialByName resolving the TypeChName that
                                    // LoadOtherNode used as the title.
                                    Material ms = Materials.GetMaterialByName(node.Text);
                                    IfUploadMaterialStyleTypes.Add(ms.MaterialType);
                                    break;
                            }

                        }
                    }
                }
            }

            AfterCheck(selectedCount);
        }

        private void AfterCheck(int selectcount)
        {
            // Zero selections disables BtnNext, so the next step cannot start with nothing chosen.
            if (selectcount == 0)
            {
                this.BtnNext.IsEnabled = false;
            }
            else
            {
                this.BtnNext.IsEnabled = true;
            }
        }

        /// <summary>
        /// 搜索计划列表
        /// </summary>
        private void SearchPlanList()
        {
            string searchText = this.SearchText;
            this.planUUids.Clear();
            this.Plans.Clear();

            IAccountBusiness accountBll = IoC.Get<IAccountBusiness>();
            var accountSource = accountBll.GetAccountByAccountId(adbkey, BAccount.CurrentAccount.AccountID);
            //添加账户信息
            if (accountSource.Tag != OnlineType.Deleted)
            {
                Plans.Add(CreateTreeNode("账户信息", string.Empty));
            }

            if (!string.IsNullOrEmpty(searchText))
            {
                // Matching is a case-sensitive substring test of each cached plan name, e.g. "ab"
                // matches "xaby" but not "AB".
                IList<PlanEntity> planEntityList = uploadPlans.Where(r => r.CpcPlanName.Contains(searchText)).ToList<PlanEntity>();

                PlanTreeNode planNode = CreateTreeNode("推广计划", string.Empty);

                foreach (PlanEntity pe in planEntityList)
                {
                    PlanTreeNode node = CreateTreeNode(pe.CpcPlanName, pe.UUID);
                    planNode.Nodes.Add(node);
                }
                // With no match the plan root is left out entirely, while the label below is still
                // collapsed because a search was made.
                if (planNode.Nodes.Count > 0)
                {
                    Plans.Add(planNode);
                }


                this.LblVoidPlan.Visibility = Visibility.Collapsed;
            }
            else
            {
                PlanTreeNode planNode = CreateTreeNode("推广计划", string.Empty);
                foreach (var plan in uploadPlans)
                {
                    PlanTreeNode node = CreateTreeNode(plan.CpcPlanName, plan.UUID);
                    planNode.Nodes.Add(node);
                }
                if (planNode.Nodes.Count > 0)
                {
                    Plans.Add(planNode);
                }

                if (Plans.Count > 0)
                {
                    this.LblVoidPlan.Visibility = Visibility.Collapsed;
                }
            }

            // The rebuilt tree is fully checked again, so earlier unchecks are lost; recomputing
            // the selection next keeps PlanUUids and BtnNext in step with the new tree.
            LoadOtherNode();

            TreeNodeCheckedChanged();
        }
    }

}
