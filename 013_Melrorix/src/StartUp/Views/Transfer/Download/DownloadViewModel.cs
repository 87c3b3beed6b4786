/*
 * Runs a dialog where the user picks ad plans and the kinds of material to fetch for one account.
 * Attaching the view refreshes the user, sets checkbox visibility from account permissions and
 * starts a background load. The load fills _listitem from the remote plan API or the local plan
 * store, depending on the source radio, and shows it under a single root node in Plans. When the
 * load completes, the dialog either reloads, closes if the list is empty, or starts an
 * auto-download. Next either fills SelectedPlanIds (update mode) or builds DownLoadEventArgs
 * (download mode), then closes with true; _isLoading and _reloadPending pair the load calls with
 * their completion.
 */
using Caliburn.Micro;
using DataDownLoadType = RENNOTIA.API.Melrorix.DataDownLoadType;
using MyException = RENNOTIA.API.Melrorix.MyException;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.CpcPlan;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.Framework;
using Melrorix.StartUp.Core.Transfer;
using Melrorix.StartUp.Core.Transfer.Models;
using Melrorix.StartUp.Models;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using DownLoadInfoEventArgs = Melrorix.StartUp.Core.Transfer.Models.DownLoadInfoEventArgs;




namespace Melrorix.StartUp.Views.Transfer.Download
{
    /// <summary>
    /// Dialog view model; its outcome is read from TryClose's result together with SelectedPlanIds,
    /// DownLoadEventArgs and PlanIsNull.
    /// </summary>
    public class DownloadViewModel : BaseViewModel
    {
        /// <summary>
        /// Guards only the check-and-set of _isLoading in LoadPlans; the completion handler clears
        /// the flags without taking it.
        /// </summary>
        private object _loadingLock = new object();
        private ILogService _log;
        private bool isSearchClear;
        /// <summary>
        /// Backing field for SelectType; setting it raises no change notification.
        /// </summary>
        private MelrorixEnum.SelectType iSelectType;
        /// <summary>
        /// Every plan node from the last load, before any filter; SearchTree picks its visible
        /// nodes from here, and plan ids for Next are read from here. A new list is created at the
        /// start of each load.
        /// </summary>
        private List<PlanTreeNode> _listitem;
        /// <summary>
        /// Check state given to new plan nodes and to the root; nothing in this class assigns it,
        /// so nodes start unchecked.
        /// </summary>
        private bool _isChecked;
        private bool _isLoading;
        /// <summary>
        /// Set when LoadPlans is called during a running load, so the completion handler discards
        /// that result and loads again.
        /// </summary>
        private bool _reloadPending;
        /// <summary>
        /// Copied from AutoDown on attach and cleared once the auto-download has started, so it
        /// fires at most once per attach.
        /// </summary>
        private bool _autoDownPending;
        private string headerText;

        public MUser CurrentUser { get; set; }

        public bool AutoDown { get; set; }

        /// <summary>
        /// Set to true when a load throws MyException or yields no plans; nothing here resets it,
        /// and it blocks the auto-download.
        /// </summary>
        public bool PlanIsNull = false;

        public MelrorixEnum.DataDown DownType { get; set; }

        public string HeaderText
        {
            get { return headerText; }
            set
            {
                headerText = value;
                NotifyOfPropertyChange(() => HeaderText);
            }
        }

        /// <summary>
        /// Plan entities from the last local or update-mode load, used as the source for
        /// SearchTree's filters; the all-plans load leaves it unchanged.
        /// </summary>
        private List<PlanEntity> tmpListIem = new List<PlanEntity>();

        /// <summary>
        /// Passed into DownLoadInfoEventArgs; forced to true in all-plans mode and taken from the
        /// confirmation dialog's checkbox when only some plans are chosen.
        /// </summary>
        private bool isDeleteAccount = true;

        #region 初始化参数属性
        private string _searchText = "";
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                NotifyOfPropertyChange(() => SearchText);
            }
        }

        /// <summary>
        /// Ids collected by BtnNextClick in update mode; the download path uses its own list and
        /// leaves this untouched.
        /// </summary>
        public List<long> SelectedPlanIds = new List<long>();

        /// <summary>
        /// 2 while RbmDownload is checked, 1 for the update-quality choice.
        /// </summary>
        public int DownloadType = 2;
        private System.Windows.Visibility materialTypeVisibility = System.Windows.Visibility.Collapsed;
        public System.Windows.Visibility MaterialTypeVisibility
        {
            get { return materialTypeVisibility; }
            set
            {
                materialTypeVisibility = value;
                NotifyOfPropertyChange(() => MaterialTypeVisibility);
            }
        }

        public MelrorixEnum.SelectType SelectType
        {
            get { return iSelectType; }
            set { iSelectType = value; }
        }

        private Visibility gridSelectPlanVisibility = Visibility.Collapsed;
        public Visibility GridSelectPlanVisibility
        {
            get { return gridSelectPlanVisibility; }
            set
            {
                gridSelectPlanVisibility = value;
                NotifyOfPropertyChange(() => GridSelectPlanVisibility);
            }
        }

        private Visibility _loadingVisibility = Visibility.Collapsed;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set
            {
                _loadingVisibility = value;
                NotifyOfPropertyChange(() => LoadingVisibility);
            }
        }

        /// <summary>
        /// Bound tree that holds at most one root node; its children are the plan nodes currently
        /// visible.
        /// </summary>
        public BindableCollection<PlanTreeNode> Plans { get; set; }

        /// <summary>
        /// RbmPlansAll, RbmPlansDown and RbmPlansUpdate choose the plan source; RbmUpdateQuality
        /// and RbmDownload choose the action.
        /// </summary>
        public RadioButton RbmPlansAll { get; set; }
        public RadioButton RbmPlansDown { get; set; }
        public RadioButton RbmPlansUpdate { get; set; }
        public RadioButton RbmUpdateQuality { get; set; }
        public RadioButton RbmDownload { get; set; }

        /// <summary>
        /// Filter for the plan tree: when checked, SearchTree keeps only plans whose Pause flag is
        /// false.
        /// </summary>
        public CheckBoxModel CbmOnlyShowNoPausePlan { get; set; }
        /// <summary>
        /// Each box below selects one kind of material to download; DownProgressbarStat copies
        /// their states into DataDownLoadType.
        /// </summary>
        public CheckBoxModel CbmKeyword { get; set; }
        public CheckBoxModel CbmIdea { get; set; }
        public CheckBoxModel CbmExtraidea { get; set; }
        public CheckBoxModel CbmCrownCommonKey { get; set; }
        public CheckBoxModel CbmSuperCrownidea { get; set; }
        public CheckBoxModel CbmCrownList { get; set; }
        public CheckBoxModel CbmSubchain { get; set; }
        public CheckBoxModel CbmSingleImage { get; set; }
        public CheckBoxModel CbmPicText { get; set; }
        public CheckBoxModel CbmPicSet { get; set; }
        public CheckBoxModel CbmList { get; set; }
        public CheckBoxModel CbmCommonKey { get; set; }
        public CheckBoxModel CbmBigPic { get; set; }

        public Button BtnmNext { get; set; }
        public Button BtnmCancel { get; set; }
        #endregion


        /// <summary>
        /// Defaults: all plans, download action, with keywords and ideas checked. Next stays
        /// disabled until a load or a selection enables it.
        /// </summary>
        public DownloadViewModel(ILogService log)
        {
            _log = log;
            Plans = new BindableCollection<PlanTreeNode>();
            RbmPlansAll = new RadioButton(true);
            RbmPlansDown = new RadioButton(false);
            RbmPlansUpdate = new RadioButton(false);
            RbmUpdateQuality = new RadioButton(false);
            RbmDownload = new RadioButton(true);

            BtnmNext = new Button("BtnmNext") { IsEnabled = false };
            BtnmCancel = new Button("BtnmCancel");
            CbmOnlyShowNoPausePlan = new CheckBoxModel("", false);
            CbmKeyword = new CheckBoxModel("", true);
            CbmIdea = new CheckBoxModel("", true);
            CbmExtraidea = new CheckBoxModel("", false);
            CbmCrownCommonKey = new CheckBoxModel("", false);
            CbmSuperCrownidea = new CheckBoxModel("", false);
            CbmCrownList = new CheckBoxModel("", false);
            CbmSubchain = new CheckBoxModel("", false);
            CbmSingleImage = new CheckBoxModel("", false);
            CbmPicText = new CheckBoxModel("", false);
            CbmPicSet = new CheckBoxModel("", false);
            CbmList = new CheckBoxModel("", false);
            CbmCommonKey = new CheckBoxModel("", false);
            CbmBigPic = new CheckBoxModel("", false);
        }

        /// <summary>
        /// Does nothing unless CurrentUser was set before the view attached.
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            if (CurrentUser == null)
            {
                return;
            }
            LanguageUpdate();

            var currentUser = CurrentUser;
            if (BUser.CurrentUser != null && BUser.CurrentUser.Useruuid == currentUser.Useruuid)
            {
                currentUser = BUser.CurrentUser;
            }
            // The lookup result goes into the local variable only; the next line replaces
            // CurrentUser with the global BUser.CurrentUser, and the dialog closes with false if
            // there is none.
            currentUser = BUser.LoginUserDicsGet(currentUser);
            CurrentUser = BUser.CurrentUser;
            if (CurrentUser == null)
            {
                TryClose(false);
                return;
            }
            // Must run before any load so that material boxes the account may not use are hidden
            // and cleared.
            ResetForm();
            // The material-type panel appears only for the download action on accounts that are
            // not MobileApp.
            if (RbmDownload.IsChecked && BAccount.CurrentAdType != MelrorixAdTypes.MobileApp)
                MaterialTypeVisibility = Visibility.Visible;
            else
                MaterialTypeVisibility = Visibility.Collapsed;
            // Auto-download starts once the load has completed, with no click on Next, unless the
            // load flagged an empty list.
            _autoDownPending = AutoDown;
            LoadPlans();
        }

        #region 事件
        /// <summary>
        /// Handles check events of every source radio. The event of the radio being unchecked is
        /// ignored, so a switch triggers one load, not two. The seven subchain-family boxes can
        /// only be used in all-plans mode. Leaving that mode disables and clears them, so a partial
        /// plan selection never asks for those kinds.
        /// </summary>
        public void RbPlansCheckedChanged(object sender)
        {
            var control = (System.Windows.Controls.RadioButton)sender;
            if (!(control.IsChecked == true))
            {
                return;
            }

            if (RbmPlansAll.IsChecked)
            {
                CbmSubchain.IsEnabled = true;
                CbmCommonKey.IsEnabled = true;
                CbmList.IsEnabled = true;
                CbmSingleImage.IsEnabled = true;
                CbmPicText.IsEnabled = true;
                CbmPicSet.IsEnabled = true;
                CbmBigPic.IsEnabled = true;
            }
            else
            {
                CbmSubchain.IsEnabled = false;
                CbmCommonKey.IsEnabled = false;
                CbmList.IsEnabled = false;
                CbmSingleImage.IsEnabled = false;
                CbmPicText.IsEnabled = false;
                CbmPicSet.IsEnabled = false;
                CbmBigPic.IsEnabled = false;
                CbmSubchain.IsChecked = false;
                CbmCommonKey.IsChecked = false;
                CbmList.IsChecked = false;
                CbmSingleImage.IsChecked = false;
                CbmPicText.IsChecked = false;
                CbmPicSet.IsChecked = false;
                CbmBigPic.IsChecked = false;
            }

            LoadPlans();
        }

        /// <summary>
        /// Raised after a tree node's check changes; it only recounts checked nodes to set Next.
        /// </summary>
        public void Plans_AfterCheck(RoutedEventArgs args)
        {
            SetBtnNextEnabled();
        }

        /// <summary>
        /// Same unchecked-event filter as the source radios; it sets the panel visibility and
        /// DownloadType without reloading plans.
        /// </summary>
        public void RbUpdateQualityCheckedChanged(object sender)
        {
            var control = (System.Windows.Controls.RadioButton)sender;
            if (!(control.IsChecked == true))
            {
                return;
            }
            if (RbmDownload.IsChecked && BAccount.CurrentAdType != MelrorixAdTypes.MobileApp)
                MaterialTypeVisibility = Visibility.Visible;
            else
                MaterialTypeVisibility = Visibility.Collapsed;
            if (RbmDownload.IsChecked)
            {
                DownloadType = 2;
            }
            else
            {
                DownloadType = 1;
            }
        }

        public void Search_Click(object sender)
        {
            // SearchTree clears every check, so Next is recomputed right after and is normally
            // disabled again.
            SearchTree();
            SetBtnNextEnabled();
        }

        public void ShowNoPausePlanChecked()
        {
            SearchTree();
            SetBtnNextEnabled();
        }

        /// <summary>
        /// Next is enabled as long as any material kind is checked. For example, with only
        /// CbmBigPic checked, CheckCbmSubchain returns true and Next is enabled.
        /// </summary>
        public void CbMaterialTypeCheckedChanged()
        {
            if (!CbmKeyword.IsChecked && !CbmIdea.IsChecked && !CbmExtraidea.IsChecked && !CbmSuperCrownidea.IsChecked && !CbmCrownCommonKey.IsChecked && !CbmCrownList.IsChecked && !CheckCbmSubchain())
            {
                BtnmNext.IsEnabled = false;
                return;
            }
            BtnmNext.IsEnabled = true;
        }

        /// <summary>
        /// True when any of the seven boxes that all-plans mode alone enables is checked.
        /// </summary>
        private bool CheckCbmSubchain()
        {
            return CbmSubchain.IsChecked || CbmList.IsChecked || CbmCommonKey.IsChecked || CbmSingleImage.IsChecked || CbmPicText.IsChecked || CbmPicSet.IsChecked || CbmBigPic.IsChecked;
        }


        /// <summary>
        /// The download action goes to DownInfoStart. Otherwise, all-plans mode takes every node
        /// with an id whatever its check state, and other modes take only checked nodes.
        /// </summary>
        public void BtnNextClick()
        {
            if (RbmDownload.IsChecked)
            {
                DownInfoStart(CurrentUser);
                return;
            }
            if (RbmPlansAll.IsChecked)
            {
                SelectedPlanIds = (from m in _listitem
                                   where m.Value != null
                                   select (long)m.Value).ToList();
            }
            else
            {
                SelectedPlanIds = (from m in _listitem
                                   where m.Value != null && m.IsChecked
                                   select (long)m.Value).ToList();
            }

            // With nothing chosen, the Yes button keeps the dialog open for another try; any other
            // answer closes it with false.
            if (SelectedPlanIds.Count <= 0)
            {
                var dialog = new MyMessageDialog(Language.AppErrors.System_Title_Pompt, "请选择推广计划！", DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.YesNo);
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.Yes)
                {
                    TryClose(false);
                }
                return;
            }
            TryClose(true);
        }

        public void BtnCancelClick()
        {
            TryClose(false);
        }

        public void BtnCloseClick()
        {
            TryClose(false);

        }
        #endregion

        /// <summary>
        /// Any DownType other than Download gets the recent-update header.
        /// </summary>
        private void LanguageUpdate()
        {
            if (DownType == MelrorixEnum.DataDown.Download)
            {
                HeaderText = Language.AppLanguage.Account_Download;
            }
            else
            {
                HeaderText = Language.AppLanguage.Account_RecentyUpdate;
            }
        }

        /// <summary>
        /// Starts a background load of the plan list for the chosen source radio. The lock makes
        /// the check-and-set of _isLoading atomic, so a second call while a load is running returns
        /// without starting another worker, and the load is repeated once the running one completes.
        /// </summary>
        private void LoadPlans()
        {
            lock (_loadingLock)
            {
                if (_isLoading)
                {
                    _reloadPending = true;
                    return;
                }
                _isLoading = true;
            }

            // Next stays off during the load; the worker or a later check enables it.
            BtnmNext.IsEnabled = false;
            // The plan grid is hidden in all-plans mode because every plan is taken anyway.
            if (RbmPlansAll.IsChecked)
            {
                GridSelectPlanVisibility = Visibility.Collapsed;
            }
            else
            {
                GridSelectPlanVisibility = Visibility.Visible;
            }
            if (CurrentUser == null)
            {
                // Clearing the flag here lets a later call start a load, since no worker, and so
                // no completion handler, exists for this call.
                _isLoading = false; return;
            }
            // DoWork runs on a pool thread; RunWorkerCompleted is raised on the synchronization
            // context that called RunWorkerAsync.
            var bgWorker = new BackgroundWorker();
            bgWorker.DoWork += BgLoadPlans_DoWork;
            bgWorker.RunWorkerCompleted += BgLoadPlans_RunWorkerCompleted;
            bgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Builds _listitem from the source radio, then fills Plans. All-plans mode enables Next at
        /// once; the other modes leave it disabled until the user checks plans.
        /// </summary>
        private void BgLoadPlans_DoWork(object sender, DoWorkEventArgs e)
        {
            LoadingVisibility = Visibility.Visible;

            _listitem = new List<PlanTreeNode>();

            try
            {
                if (RbmPlansAll.IsChecked)
                {
                    Select_Plans_All();
                    Plans.Clear();
                    BtnmNext.IsEnabled = true;
                }
                else if (RbmPlansDown.IsChecked)
                {
                    Select_Plans_Down();
                    BtnmNext.IsEnabled = false;
                }
                else if (RbmPlansUpdate.IsChecked)
                {
                    Select_Plans_UpdateNew();

                    BtnmNext.IsEnabled = false;
                }

                ResetForm();
                // The arguments are swapped, so the order is descending by the id's string form.
                // For example, ids 9 and 10 end up as 9 then 10, because "9" sorts after "10" as
                // text.
                _listitem.Sort((r2, r1) =>
                {
                    return r1.Value.ToString().CompareTo(r2.Value.ToString());
                });
                // Filters are applied only outside all-plans mode; otherwise the whole list goes
                // under a fresh root node.
                if (!RbmPlansAll.IsChecked && (!string.IsNullOrEmpty(SearchText) || CbmOnlyShowNoPausePlan.IsChecked))
                {
                    SearchTree();
                }
                else
                {
                    var rootNode = CreateTreeNode("推广计划", string.Empty);
                    rootNode.IsExpanded = true;
                    rootNode.IsChecked = _isChecked;
                    rootNode.Nodes.AddRange(_listitem);

                    Plans.Clear();
                    Plans.Add(rootNode);
                }

                LoadingVisibility = Visibility.Collapsed;
            }
            catch (MyException ex)
            {
                MyControlDelegate.MyMessageDialogShowDialog(this, Language.AppErrors.System_Title_Pompt, ex.Message, DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
                PlanIsNull = true;
                TryClose(false);
            }
        }

        /// <summary>
        /// Runs after every worker finishes and decides whether to reload, close or auto-download.
        /// </summary>
        private void BgLoadPlans_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The finished result is thrown away and a fresh load reads the current radio state.
            if (_reloadPending)
            {
                // The source changed while this load ran, so its result is replaced by a new load.
                _reloadPending = false;
                _isLoading = false;
                LoadPlans();
                return;
            }
            // No plans (none stored locally, an API business failure or an empty account) closes
            // the dialog with false. Execution still continues below.
            if (_listitem == null || _listitem.Count == 0)
            {
                PlanIsNull = true;
                TryClose(false);
            }
            _isLoading = false;
            // The auto-download uses the global current user and goes through DownInfoStart's
            // limits and checks without a confirmation dialog.
            if (_autoDownPending && !PlanIsNull)
            {
                _autoDownPending = false;
                DownInfoStart(BUser.CurrentUser);
            }
        }

        /// <summary>
        /// Each material box is shown only when the account has the matching permission key.
        /// CbmCommonKey shares its key with CbmCrownCommonKey, and CbmList shares its key with
        /// CbmCrownList. For the first group, a hidden box is also unchecked so it cannot request
        /// data.
        /// </summary>
        private void ResetForm()
        {
            var isMobileApp = BAccount.CurrentAdType == MelrorixAdTypes.MobileApp;
            CbmExtraidea.Visibility = BAccount.IsSmallAccountOrFullAccount("extraidea_industry_sample") ? Visibility.Visible : Visibility.Collapsed;
            if (CbmExtraidea.Visibility == Visibility.Collapsed)
                CbmExtraidea.IsChecked = false;

            var isCrownCommonKeyVisible = BAccount.IsSmallAccountOrFullAccount("crown_commonkey_sample");
            CbmCrownCommonKey.Visibility = isCrownCommonKeyVisible ? Visibility.Visible : Visibility.Collapsed;
            if (CbmCrownCommonKey.Visibility == Visibility.Collapsed)
                CbmCrownCommonKey.IsChecked = false;
            CbmCommonKey.Visibility = isCrownCommonKeyVisible ? Visibility.Visible : Visibility.Collapsed;
            if (CbmCommonKey.Visibility == Visibility.Collapsed)
                CbmCommonKey.IsChecked = false;

            var isCrownLiatVisible = BAccount.IsSmallAccountOrFullAccount("crown_list_industry_sample");
            CbmCrownList.Visibility = isCrownLiatVisible ? Visibility.Visible : Visibility.Collapsed;
            if (CbmCrownList.Visibility == Visibility.Collapsed)
                CbmCrownList.IsChecked = false;
            CbmList.Visibility = isCrownLiatVisible ? Visibility.Visible : Visibility.Collapsed;
            if (CbmList.Visibility == Visibility.Collapsed)
                CbmList.IsChecked = false;

            CbmSuperCrownidea.Visibility = BAccount.IsSmallAccountOrFullAccount("super_crown_industry_sample") ? Visibility.Visible : Visibility.Collapsed;
            if (CbmSuperCrownidea.Visibility == Visibility.Collapsed)
                CbmSuperCrownidea.IsChecked = false;

            // The five boxes from here on are also hidden for MobileApp accounts; this method
            // changes only their visibility and leaves their checked state as it is.
            var isSubChainVisible = BAccount.IsSmallAccountOrFullAccount("sub_chain_industry_sample") || BAccount.IsSmallAccountOrFullAccount("long_subchain_sample");
            CbmSubchain.Visibility = !isMobileApp && isSubChainVisible ? Visibility.Visible : Visibility.Collapsed;

            var isImageStyleVisible = BAccount.IsSmallAccountOrFullAccount("image_style_industry_sample");
            CbmSingleImage.Visibility = !isMobileApp && isImageStyleVisible ? Visibility.Visible : Visibility.Collapsed;

            var isPicTextVisble = BAccount.IsSmallAccountOrFullAccount("multipic_style_mobile_sample");
            CbmPicText.Visibility = !isMobileApp && isPicTextVisble ? Visibility.Visible : Visibility.Collapsed;

            var isPicSetVisible = BAccount.IsSmallAccountOrFullAccount("picset_sample");
            CbmPicSet.Visibility = !isMobileApp && isPicSetVisible ? Visibility.Visible : Visibility.Collapsed;

            var isBigPicVisible = BAccount.IsSmallAccountOrFullAccount("banner_style_mobile_sample");
            CbmBigPic.Visibility = !isMobileApp && isBigPicVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Counts checked nodes across two levels, the root and its direct children, and expands
        /// any root that has children. For example, an unchecked root with 2 of 5 children checked
        /// gives 2, so Next is enabled; 0 disables it.
        /// </summary>
        private void SetBtnNextEnabled()
        {
            int planCount = 0;

            foreach (var item in Plans)
            {
                if (item.IsChecked)
                {
                    planCount++;
                }
                if (item.Nodes.Count > 0)
                {
                    item.IsExpanded = true;
                }
                foreach (var subItem in item.Nodes)
                {
                    if (subItem.IsChecked)
                    {
                        planCount++;
                    }
                }
            }
            if (planCount == 0)
            {
                BtnmNext.IsEnabled = false;
            }
            else
            {
                BtnmNext.IsEnabled = true;
            }
        }


        /// <summary>
        /// Filters tmpListIem first by pause state, then by a case-sensitive substring of the
        /// trimmed search text on the plan name. It maps the surviving entities back to existing
        /// nodes by plan id.
        /// </summary>
        private void SearchTree()
        {
            List<PlanEntity> searchResult;
            if (CbmOnlyShowNoPausePlan.IsChecked)
            {
                searchResult = tmpListIem.Where(r => !r.Pause).ToList();
            }
            else
            {
                searchResult = tmpListIem;
            }
            var text = SearchText.Trim();
            if (!string.IsNullOrEmpty(text))
            {
                searchResult = searchResult.Where(r => r.CpcPlanName.Contains(text)).ToList();
            }

            // All checks are cleared first, so plans hidden by the filter cannot be counted in a
            // selection.
            foreach (var control in _listitem.Where(m => m.IsChecked))
            {
                control.IsChecked = false;
            }

            if (searchResult != null)
            {
                List<PlanTreeNode> list = new List<PlanTreeNode>();

                foreach (var item in searchResult)
                {
                    // Entities without a node are dropped, for example SDel-tagged plans in local
                    // mode, which were never turned into nodes.
                    var planItem = _listitem.FirstOrDefault(m => (long)m.Value == item.CpcPlanId);
                    if (planItem != null)
                        list.Add(planItem);
                }

                // Same descending string order by id as the load.
                list.Sort((r2, r1) =>
                {
                    return r1.Value.ToString().CompareTo(r2.Value.ToString());
                });
                Plans.Clear();
                var rootNode = CreateTreeNode("推广计划", string.Empty);
                rootNode.IsExpanded = true;
                rootNode.IsChecked = _isChecked;
                rootNode.Nodes.AddRange(list);
                Plans.Add(rootNode);
            }
        }


        /// <summary>
        /// Root nodes start checked with an empty child collection; every caller overwrites
        /// IsChecked with _isChecked.
        /// </summary>
        private PlanTreeNode CreateTreeNode(string title, string tag)
        {
            var nodeResult = new PlanTreeNode()
            {
                Text = title,
                Tag = tag,
                IsChecked = true,
                Nodes = new BindableCollection<PlanTreeNode>()
            };
            return nodeResult;
        }

        /// <summary>
        /// Fetches every plan of the account from the remote API with the account's auth header. On
        /// a business failure, it shows the message for the first failure code, or a generic
        /// credentials message if there are no failures. _listitem then stays empty, so the
        /// completion handler closes the dialog.
        /// </summary>
        private void Select_Plans_All()
        {
            var cpcPlanAPI = IoC.Get<ICpcPlanAPI>();
            _log.Info("下载方法:开始获取计划列表");
            var myAuthHeader = BAccount.GetAuthHeader();

            Response<GetAllCpcPlanResponse> planResponse = cpcPlanAPI.GetAllPlan(myAuthHeader, out List<PlanEntity> listItem);
            _log.Info("下载方法:完成获取计划列表");
            if (planResponse.IsBizFailure)
            {
                var message = Language.AppErrors.MyAccountAdd_UseOrPwdInvalid_Content;
                if (planResponse.failures != null && planResponse.failures.Count > 0)
                {
                    message = MyExceptionErrorCode.GetErrorMessage(planResponse.failures[0].code);
                }
                _log.Error("下载全部计划失败：" + message);

                MyControlDelegate.MyMessageDialogShowDialog(this, Language.AppErrors.System_Title_Pompt, message, DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
            }
            else if (listItem != null)
            {
                foreach (var item in listItem)
                {
                    var node = new PlanTreeNode()
                    {
                        Text = item.CpcPlanName,
                        Value = item.CpcPlanId,
                        IsChecked = _isChecked,
                    };

                    _listitem.Add(node);
                }
            }
        }

        /// <summary>
        /// Reads plans from the local store whose key comes from the current user's account id, or
        /// 0 with no user. SDel-tagged plans get no node but stay in tmpListIem.
        /// </summary>
        private void Select_Plans_Down()
        {
            var dbKey = BAccount.GetDBKey(BUser.CurrentUser == null ? 0 : BUser.CurrentUser.AccountID);


            var tmpListItem = IoC.Get<IPlanBusiness>().GetList<PlanEntity>(dbKey).ToList();
            if (tmpListItem != null)
            {
                foreach (var item in tmpListItem)
                {
                    if (item.Tag != MelrorixEnum.OnlineType.SDel)
                    {
                        var node = new PlanTreeNode()
                        {
                            Text = item.CpcPlanName,
                            Value = item.CpcPlanId,
                            IsChecked = _isChecked,
                        };
                        _listitem.Add(node);
                    }
                }
            }
            tmpListIem = tmpListItem;
        }

        /// <summary>
        /// Works like Select_Plans_All, except that the auth header is built for CurrentUser and
        /// the entities are kept in tmpListIem for filtering. That assignment happens even after a
        /// failure.
        /// </summary>
        private void Select_Plans_UpdateNew()
        {
            var cpcPlanAPI = IoC.Get<ICpcPlanAPI>();
            var tmpListItem = new List<PlanEntity>();
            _log.Info("选择最新更新:开始获取计划列表");
            var myAuthHeader = BAccount.GetAuthHeader(CurrentUser);
            Response<GetAllCpcPlanResponse> planResponse = cpcPlanAPI.GetAllPlan(myAuthHeader, out tmpListItem);
            _log.Info("选择最新更新:完成获取计划列表");

            if (planResponse.IsBizFailure)
            {
                var message = Language.AppErrors.MyAccountAdd_UseOrPwdInvalid_Content;
                if (planResponse.failures != null && planResponse.failures.Count > 0)
                {
                    message = MyExceptionErrorCode.GetErrorMessage(planResponse.failures[0].code);
                }
                _log.Error("下载更新计划失败：" + message);
                MyControlDelegate.MyMessageDialogShowDialog(this, Language.AppErrors.System_Title_Pompt, message, DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
            }
            else if (tmpListItem != null)
            {
                foreach (var item in tmpListItem)
                {
                    var node = new PlanTreeNode()
                    {
                        Text = item.CpcPlanName,
                        Value = item.CpcPlanId,
                        IsChecked = _isChecked,
                    };
                    _listitem.Add(node);
                }
            }
            tmpListIem = tmpListItem;
        }

        /// <summary>
        /// Checks, in order: fewer than 10 unfinished download transfers, a user, at least one of
        /// the thirteen material kinds, and at least one plan id. Ids are chosen the same way as in
        /// BtnNextClick.
        /// </summary>
        private void DownInfoStart(RENNOTIA.Model.MUser aModelUser)
        {
            if (TransferManager.Instance.GetNotFinishedTransferCount(MelrorixEnum.TransferType.Download) >= 10)
            {
                MyMessageDialog dialog = new MyMessageDialog(Language.AppErrors.System_Title_Pompt, "当前下载任务数量达到上限，等其他账户下载任务完成再进行下载！", DialogType.MESSAGE, System.Windows.Forms.MessageBoxButtons.OK);
                dialog.ShowDialog();
                return;
            }
            if (CurrentUser == null)
                return;

            if (!CbmKeyword.IsChecked && !CbmIdea.IsChecked && !CbmExtraidea.IsChecked && !CbmSuperCrownidea.IsChecked && !CbmCrownCommonKey.IsChecked && !CbmCrownList.IsChecked && !CbmSubchain.IsChecked && !CbmList.IsChecked && !CbmCommonKey.IsChecked && !CbmSingleImage.IsChecked && !CbmPicText.IsChecked && !CbmPicSet.IsChecked && !CbmBigPic.IsChecked)
            {
                BtnmNext.IsEnabled = false;
                return;
            }

            var list_id = new List<long>();
            if (RbmPlansAll.IsChecked)
            {
                list_id = (from m in _listitem
                           where m.Value != null
                           select (long)m.Value).ToList();
            }
            else
            {
                list_id = (from m in _listitem
                           where m.Value != null && m.IsChecked
                           select (long)m.Value).ToList();
            }

            // As in BtnNextClick, Yes leaves the dialog open and any other answer closes it with
            // false.
            if (list_id.Count <= 0)
            {
                MyMessageDialog dialog = new MyMessageDialog(Language.AppErrors.System_Title_Pompt, Language.AppErrors.MyDownInfo_SelDownLoadPlan_Content, DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.YesNo);
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.Yes)
                {
                    TryClose(false);
                    return;
                }
                else
                {
                    return;
                }
            }

            // Auto-download skips the confirmation, and isDeleteAccount keeps its current value,
            // true unless an earlier confirmation changed it.
            if (AutoDown)
            {
                DownProgressbarStat(aModelUser, list_id);
            }
            else
            {
                if (RbmPlansAll.IsChecked)
                {
                    var str = "下载操作将覆盖所选计划内的全部物料信息，确定下载吗?";
                    var vm = IoC.Get<DownloadAskViewModel>();
                    vm.InitView(str, true);
                    var result = ShowDialog(vm);
                    if (result == true)
                    {
                        isDeleteAccount = true;
                        DownProgressbarStat(aModelUser, list_id);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // The prompt includes the count, for example 3 for three checked plans. The
                    // delete choice comes from the dialog's checkbox.
                    var str = $"已选择了{list_id.Count}个推广计划进行下载,下载操作将覆盖所选计划内的全部物料信息，确定下载吗?";
                    var vm = IoC.Get<DownloadAskViewModel>();
                    vm.InitView(str, true);
                    var result = ShowDialog(vm);
                    if (result == true)
                    {
                        isDeleteAccount = vm.IsChecked;
                        DownProgressbarStat(aModelUser, list_id);
                    }
                    else
                    {
                        return;
                    }
                }
            }
            // Reached only after DownProgressbarStat has built DownLoadEventArgs; a cancelled
            // confirmation returns earlier and the dialog stays open.
            TryClose(true);
        }

        /// <summary>
        /// Null until a download is confirmed or auto-started; it carries everything the download
        /// needs once the dialog closes with true.
        /// </summary>
        public DownLoadInfoEventArgs DownLoadEventArgs;

        /// <summary>
        /// Refresh raises change notifications for all bound properties before the material choices
        /// are copied one by one into DataDownLoadType.
        /// </summary>
        private void DownProgressbarStat(MUser aModelUser, List<long> list_id)
        {
            this.Refresh();

            var dataDownLoadType = new DataDownLoadType();
            dataDownLoadType.IsKwdDown = CbmKeyword.IsChecked;
            dataDownLoadType.IsIdeaDown = CbmIdea.IsChecked;
            dataDownLoadType.IsExtraideaDown = CbmExtraidea.IsChecked;
            dataDownLoadType.IsSuperCrownDown = CbmSuperCrownidea.IsChecked;
            dataDownLoadType.IsCrownCommonKeyDown = CbmCrownCommonKey.IsChecked;
            dataDownLoadType.IsCrownListDown = CbmCrownList.IsChecked;
            dataDownLoadType.IsSubchainDown = CbmSubchain.IsChecked;
            dataDownLoadType.IsListDown = CbmList.IsChecked;
            dataDownLoadType.IsCommonKeyDown = CbmCommonKey.IsChecked;
            dataDownLoadType.IsSingleImage = CbmSingleImage.IsChecked;
            dataDownLoadType.IsPicText = CbmPicText.IsChecked;
            dataDownLoadType.IsPicSet = CbmPicSet.IsChecked;
            dataDownLoadType.IsBigImage = CbmBigPic.IsChecked;
            var hasReportPermission = BAccount.IsSmallAccountOrFullAccount("input_stream_report_sample");
            // The single & evaluates both booleans and gives the same result as &&: true only for
            // MobileApp accounts that hold the report permission.
            dataDownLoadType.IsInputStyleDown = (BAccount.CurrentAdType == MelrorixAdTypes.MobileApp) & hasReportPermission;
            DownLoadEventArgs = new DownLoadInfoEventArgs(BAccount.CurrentAdType, aModelUser, list_id, DownType, isDeleteAccount, dataDownLoadType);
            // Marks whether the ids came from all-plans mode, where every loaded plan was taken
            // regardless of check state.
            DownLoadEventArgs.IsDownloadAllPlans = this.RbmPlansAll.IsChecked;
        }
    }
}
