/*
 * Checks which local materials of the current account are ready to upload and counts them for one
 * step of an upload wizard run by an UploadViewModel. DoCheck stores the chosen plan UUIDs and
 * options, resets the tallies and starts a BackgroundWorker. The worker's DoWork walks the
 * categories in a fixed order: account, plans, groups, plan/group material types, style component
 * types and, for SEM with input styles, input styles and their bindings. Each category that
 * returns items adds one UploadCheckModel row of passed and failed counts, and each failure adds
 * an MCheckFailedModel that the error view gets through InitCheck. Failures cascade downward
 * through the failed account, plan and group UUID lists, so later categories depend on the earlier
 * ones having run. When the worker completes, Next is enabled if anything passed and the failure
 * label is shown if anything failed.
 */
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using Melrorix.Framework;
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using TraceFramework;

namespace Melrorix.StartUp.Views.Transfer.Upload
{
    using Group = RENNOTIA.Model.Entity.Group;
    using Account = RENNOTIA.Model.Entity.Account;
    using InputStyle = RENNOTIA.Model.Entity.InputStyle;
    public class CheckViewModel : BaseViewModel
    {
        /// <summary>
        /// Injected services; DoWork reads plans, groups and their upload materials through them,
        /// and _log records per-type and whole-run exceptions.
        /// </summary>
        private ILogService _log;
        private IPlanBusiness _planBusiness;
        private IGroupBusiness _groupBusiness;
        private IIdeaBusiness _ideaBusiness;
        private IKeyWordBusiness _keyWordBusiness;

        /// <summary>
        /// Fetched again on each DoCheck and passed to every business query in DoWork and to the
        /// error view's InitCheck.
        /// </summary>
        private DBKey dbkey;

        /// <summary>
        /// Receives the UUID of every plan returned for upload, whether that plan then passes or
        /// fails.
        /// </summary>
        public List<string> PassedPlanUUid { get; set; } = new List<string>();

        /// <summary>
        /// Set by DoCheck; together with the SEM ad type it turns on the input style and binding
        /// categories and adds two progress steps.
        /// </summary>
        private bool ifUploadInputStyle;

        /// <summary>
        /// Each entry adds one progress step and one style category query to the run.
        /// </summary>
        private List<MaterialType> _uploadMaterialStyleTypes;

        /// <summary>
        /// Running totals across all categories; RunWorkerCompleted reads them to enable Next and
        /// to show the failure label.
        /// </summary>
        private int total_Failed = 0;
        private int total_Success = 0;

        /// <summary>
        /// Cascade lists: a failed account fails every later item, a failed plan fails its groups
        /// and their materials, and a failed group fails its materials and bindings.
        /// </summary>
        List<string> _failedAccountUUIDs = new List<string>();
        List<string> _failedPlanUUIDs = new List<string>();
        List<string> _failedGroupUUIDs = new List<string>();
        /// <summary>
        /// One entry per failed item, in the order the check finds them; the same list object is
        /// handed to the error view.
        /// </summary>
        List<MCheckFailedModel> _checkFailedModels = new List<MCheckFailedModel>();
        BackgroundWorker bgworker;

        /// <summary>
        /// Looked up by name in OnViewAttached; stays null until the view is attached, and
        /// LblErrorInfoMouseUp reads its current cell.
        /// </summary>
        private DataGrid _dataGrid;
        /// <summary>
        /// Number of progress steps, computed at the start of DoWork before any step is counted; it
        /// is the divisor for the progress fraction and is at least 3.
        /// </summary>
        private int _totalTypeCount;

        private int _finishedCount;

        /// <summary>
        /// Each set recomputes the fraction; for example 4 finished steps of 8 gives 0.5, and 8 of
        /// 8 gives 1.0.
        /// </summary>
        private int FinishedCount
        {
            get { return _finishedCount; }
            set
            {
                _finishedCount = value;
                FinishedProgressValue = (_finishedCount * 1.0) / _totalTypeCount;
            }
        }

        private double _finishedProgressValue;

        /// <summary>
        /// Fraction from 0 to 1 for the progress bar; the setter raises a change notification so
        /// the view updates.
        /// </summary>
        public double FinishedProgressValue
        {
            get { return _finishedProgressValue; }
            set
            {
                _finishedProgressValue = value;
                NotifyOfPropertyChange(() => FinishedProgressValue);
            }
        }

        /// <summary>
        /// Shown while DoWork runs and collapsed again once the walk finishes normally.
        /// </summary>
        private Visibility progressVisibility;

        public Visibility ProgressVisibility
        {
            get { return progressVisibility; }
            set
            {
                progressVisibility = value;
                NotifyOfPropertyChange(() => ProgressVisibility);
            }
        }

        /// <summary>
        /// Bound UI models; Next starts disabled and the failure label collapsed until a run
        /// completes.
        /// </summary>
        public Models.Button BtnNext { get; set; }
        public LabelModel LblImportFailed { get; set; }
        public LabelModel LblLoading { get; set; }

        /// <summary>
        /// One row per category that returned at least one item; a category with no items adds no
        /// row.
        /// </summary>
        public BindableCollection<UploadCheckModel> UploadInfos { get; set; }
        /// <summary>
        /// Loaded once per run and used only to look up plan and group names for failure entries by
        /// UUID.
        /// </summary>
        private List<PlanEntity> _planList;
        private List<Group> _groupList;
        /// <summary>
        /// The worker's own copy of the chosen plan UUIDs, which scopes every plan-based query in
        /// DoWork.
        /// </summary>
        public List<string> planAllUUids = new List<string>();
        /// <summary>
        /// The list object passed to DoCheck, handed as it is to the error view.
        /// </summary>
        public List<string> selectedPlanuuids = new List<string>();
        /// <summary>
        /// Groups that failed or whose plan failed; a group can be added from several branches, and
        /// the set keeps one copy.
        /// </summary>
        public HashSet<string> NotInGroupUUIDs = new HashSet<string>();
        /// <summary>
        /// Set from outside; used for navigation, closing and opening the error view, so it must be
        /// assigned before any button handler runs.
        /// </summary>
        public UploadViewModel Owner;

        /// <summary>
        /// Stores the services and sets the idle state: progress hidden at 0, Next disabled,
        /// failure label collapsed and no rows.
        /// </summary>
        public CheckViewModel(ILogService log, IPlanBusiness planBusiness,
            IGroupBusiness groupBusiness, IKeyWordBusiness keyWordBusiness, IIdeaBusiness ideaBusiness)
        {
            this._log = log;
            this._planBusiness = planBusiness;
            this._groupBusiness = groupBusiness;
            this._keyWordBusiness = keyWordBusiness;
            this._ideaBusiness = ideaBusiness;

            FinishedProgressValue = 0;
            ProgressVisibility = Visibility.Collapsed;

            BtnNext = new Models.Button("BtnNext") { IsEnabled = false };
            LblImportFailed = new LabelModel()
            {
                Visibility = Visibility.Collapsed
            };

            LblLoading = new LabelModel();

            UploadInfos = new BindableCollection<UploadCheckModel>();
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            // The grid is found only after the base class has attached the view.
            _dataGrid = this.FindElement<DataGrid>("DGErrorInfos");
        }

        /// <summary>
        /// Finds the clicked row through the grid's current cell rather than the sender, then opens
        /// the error view for that row's CpcType, passing the full failure list together with the
        /// type.
        /// </summary>
        public void LblErrorInfoMouseUp(object sender)
        {
            var current = (UploadCheckModel)_dataGrid.CurrentCell.Item;
            var cpctype = current.CpcType;
            
            Owner.ErrorInfoViewModel.InitCheck(dbkey, selectedPlanuuids, _checkFailedModels, cpctype);
            Owner.ShowErrorInfoView();
        }

        /// <summary>
        /// Passing null as the type opens the error view with every failure of the run.
        /// </summary>
        public void LblAllErrorInfoMouseUp()
        {
            Owner.ErrorInfoViewModel.InitCheck(dbkey, selectedPlanuuids, _checkFailedModels, null);
            Owner.ShowErrorInfoView();
        }

        public void BtnPreClick()
        {
            Owner.GoPre();
        }

        public void BtnNextClick()
        {
            Owner.GoNext();
        }

        /// <summary>
        /// Requests cancellation of a running check before the owner closes.
        /// </summary>
        public void BtnCancelClick()
        {
            CancelAsyncBgworker();
            Owner.TryClose();
        }

        /// <summary>
        /// Starts a new check on a background worker. The plan list is copied so the check keeps
        /// its own snapshot, separate from selectedPlanuuids, which is handed to the error view.
        /// The rows, running totals, failed-UUID lists, failure label and Next are reset here, and
        /// _checkFailedModels in DoWork. PassedPlanUUid keeps what earlier runs added.
        /// </summary>
        public void DoCheck(List<string> planuuids, bool ifUploadInputStyle, List<MaterialType> uploadMaterialStyleTypes)
        {
            // The key and options are stored in fields because the worker reads them from its own
            // thread after this method returns.
            dbkey = BAccount.GetDBKey();
            selectedPlanuuids = planuuids;
            this.ifUploadInputStyle = ifUploadInputStyle;
            this._uploadMaterialStyleTypes = uploadMaterialStyleTypes;
            planAllUUids = Clone(planuuids) as List<string>;

            UploadInfos.Clear();
            total_Failed = 0;
            total_Success = 0;
            _failedAccountUUIDs.Clear();
            _failedPlanUUIDs.Clear();
            _failedGroupUUIDs.Clear();
            NotInGroupUUIDs.Clear();
            LblImportFailed.Visibility = Visibility.Collapsed;
            BtnNext.IsEnabled = false;
            // A new worker each run, with handlers attached to this instance only;
            // RunWorkerCompleted is raised through the synchronization context captured by
            // RunWorkerAsync, so a run started from the UI thread completes on it.
            bgworker = new BackgroundWorker();
            bgworker.WorkerSupportsCancellation = true;
            bgworker.DoWork += Bgworker_DoWork;
            bgworker.RunWorkerCompleted += Bgworker_RunWorkerCompleted;
            bgworker.RunWorkerAsync();
        }

        /// <summary>
        /// Only requests cancellation when a run is in progress; DoWork does not poll
        /// CancellationPending, so the request only sets the worker's flag.
        /// </summary>
        public void CancelAsyncBgworker()
        {
            if (bgworker.IsBusy)
                bgworker.CancelAsync();
        }

        /// <summary>
        /// Returns a new List&lt;string&gt; with the same items, or null when the argument is not a
        /// List&lt;string&gt;.
        /// </summary>
        private object Clone(Object ldc)
        {
            var list = ldc as List<string>;
            return list == null ? null : new List<string>(list);
        }

        /// <summary>
        /// Runs after DoWork returns, including when DoWork caught an exception and stopped early,
        /// so the totals may cover only the categories checked so far.
        /// </summary>
        private void Bgworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // Any passed item enables Next even when others failed; for example 5 passed and 2
            // failed enables Next and also shows the failure label.
            BtnNext.IsEnabled = total_Success > 0;
            
            // The completion text is shown whatever the outcome.
            LblLoading.Content = "检查完成";

            if (total_Failed > 0)
            {
                LblImportFailed.Visibility = Visibility.Visible;
            }
        }

        void Bgworker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The performance trace is keyed by the current account ID; it is stopped on success
            // and reset on any caught exception.
            TraceUtil.TracePerformanceReStart("UploadALL_" + BUser.CurrentUser.AccountID);
            try
            {
                ProgressVisibility = Visibility.Visible;

                // The plan/group material types depend on the current ad type.
                List<MaterialType> planGroupMaterialTypes = Materials.GetPlanGroupMaterialTypes(BAccount.CurrentAdType);
                ///查询账户、推广计划、推广组类型，总共三种
                _totalTypeCount = 3;
                // Plan/group types count as steps only when plans were chosen, matching the loop
                // below that runs only then; e.g. 3 base steps, 4 such types, 2 style types and
                // SEM with input styles give 3 + 4 + 2 + 2 = 11.
                if (planAllUUids.Any())
                    _totalTypeCount += planGroupMaterialTypes.Count;
                //样式组件类型数量
                _totalTypeCount += _uploadMaterialStyleTypes.Count;
                // Two extra steps, one for input styles and one for their bindings.
                if (BAccount.CurrentAdType == MelrorixAdTypes.sem && ifUploadInputStyle)
                {
                    _totalTypeCount += 2;
                }

                FinishedCount = 0;

                // Both lookups are loaded before any category, so every failure branch can find
                // plan and group names by UUID.
                _planList = _planBusiness.GetPlanByUuids(dbkey, planAllUUids).ToList();
                _groupList = _groupBusiness.GetListByPlanUUIDs(dbkey, planAllUUids).ToList();
                _checkFailedModels.Clear();

                //账户
                Account account = IoC.Get<IAccountBusiness>().GetAccountByAccountId(dbkey, BUser.CurrentUser.AccountID);
                //是否有未通过验证的账户信息
                if (account.Tag != OnlineType.Synchro)
                {
                    // An account whose Tag is Synchro adds no row and counts neither way;
                    // otherwise LocalState OK passes it, and any other state fails it and seeds
                    // the account cascade.
                    var newRow = new UploadCheckModel();
                    newRow.CpcType = Materials.AccountChName;
                    if (account.LocalState == ErrorCode.OK)
                    {
                        total_Success++;
                        newRow.PassedCount++;
                    }
                    else
                    {
                        _failedAccountUUIDs.Add(account.UUID);
                        total_Failed++;
                        newRow.FailedCount++;
                        // Failcode is the account's LocalState cast to int.
                        _checkFailedModels.Add(new MCheckFailedModel { type = newRow.CpcType, name = account.AccountName, Failcode = (int)account.LocalState });
                    }
                    UploadInfos.Add(newRow);
                }
                // The step counts even when no row was added, so progress moves forward for every
                // category.
                FinishedCount += 1;

                //推广计划上传列表
                List<IMaterialEntity> listPlan = _planBusiness.GetUploadMaterials(dbkey, planAllUUids).ToList();//所以需要上传的计划
                if (listPlan != null && listPlan.Count() > 0)
                {
                    // One row for all plans; its CpcType is set inside the loop, which the guard
                    // above ensures runs at least once.
                    var newRow = new UploadCheckModel();
                    foreach (var plan in listPlan)
                    {
                        // Added before the outcome is decided, so failed plans are recorded too.
                        PassedPlanUUid.Add(plan.UUID.ToString());
                        newRow.CpcType = Materials.PlanChName;
                        // An account failure overrides each plan's own state; these entries carry
                        // the reason 账户错误 and no Failcode.
                        if (_failedAccountUUIDs.Any())
                        {
                            newRow.FailedCount++;
                            total_Failed++;
                            _failedPlanUUIDs.Add(plan.UUID);
                            _checkFailedModels.Add(new MCheckFailedModel { type = "推广计划", planname = plan.Name, name = plan.Name,FailedReseaon = "账户错误" });
                            continue;
                        }

                        // A Tag of OnlineType.Failed counts as passed before LocalState is looked
                        // at; only plans with other tags are judged by LocalState.
                        if (plan.Tag == OnlineType.Failed)
                        {
                            newRow.PassedCount++;
                            total_Success++;
                        }
                        else if (plan.LocalState != ErrorCode.OK)
                        {
                            newRow.FailedCount++;
                            total_Failed++;
                            // The UUID feeds the cascade for the groups, materials and bindings
                            // under this plan.
                            _failedPlanUUIDs.Add(plan.UUID);
                            _checkFailedModels.Add(new MCheckFailedModel { type = "推广计划", planname = plan.Name, name = plan.Name, Failcode = (int)plan.LocalState });
                        }
                        else
                        {
                            newRow.PassedCount++;
                            total_Success++;
                        }
                    }

                    UploadInfos.Add(newRow);
                }
                FinishedCount += 1;

                //推广组上传列表
                List<IMaterialEntity> listGroup = _groupBusiness.GetUploadMaterials(dbkey, planAllUUids).ToList();//所有需要上传的推广组
                if (listGroup != null && listGroup.Count() > 0)
                {
                    var newRow = new UploadCheckModel();
                    foreach (var group in listGroup)
                    {
                        newRow.CpcType = Materials.GroupChName;
                        // Finds the group's plan UUID in _groupList; First throws when the group
                        // is missing, and the outer catch then ends the whole walk.
                        var groupPlanuuid = _groupList.First(m => m.UUID == group.UUID).Planuuid;
                        // On account failure a group goes into both the failed-group list and
                        // NotInGroupUUIDs, so its materials and bindings also fail later.
                        if (_failedAccountUUIDs.Any())
                        {
                            _failedGroupUUIDs.Add(group.UUID);
                            NotInGroupUUIDs.Add(group.UUID);
                            newRow.FailedCount++;
                            total_Failed++;
                            _checkFailedModels.Add(new MCheckFailedModel
                            {
                                type = newRow.CpcType,
                                planname = _planList.First(m => m.UUID == groupPlanuuid).CpcPlanName,
                                GroupName = group.Name,
                                name = group.Name,
                                Failcode = (int)group.LocalState,
                                FailedReseaon = "账户错误"
                            });
                            continue;
                        }
                        // The group's plan UUID is matched against the failed plan UUIDs here.
                        if (_failedPlanUUIDs.Contains(groupPlanuuid))
                        {
                            // A group under a failed plan fails whatever its own Tag or state,
                            // with the reason 推广计划错误.
                            _failedGroupUUIDs.Add(group.UUID);
                            NotInGroupUUIDs.Add(group.UUID);
                            newRow.FailedCount++;
                            total_Failed++;
                            _checkFailedModels.Add(new MCheckFailedModel
                            {
                                type = newRow.CpcType,
                                planname = _planList.First(m => m.UUID == groupPlanuuid).CpcPlanName,
                                GroupName = group.Name,
                                name = group.Name,
                                Failcode = (int)group.LocalState,
                                FailedReseaon = "推广计划错误"
                            });
                        }
                        else if (group.Tag == OnlineType.Failed)
                        {
                            // Same Tag rule as for plans: OnlineType.Failed counts as passed
                            // without checking LocalState.
                            newRow.PassedCount++;
                            total_Success++;
                        }
                        else if (group.LocalState != ErrorCode.OK)
                        {
                            newRow.FailedCount++;
                            total_Failed++;
                            // A group failing on its own state also goes into both lists, so each
                            // failed-group UUID is also in NotInGroupUUIDs.
                            _failedGroupUUIDs.Add(group.UUID);
                            NotInGroupUUIDs.Add(group.UUID);
                            _checkFailedModels.Add(new MCheckFailedModel
                            {
                                type = "推广组",
                                planname = _planList.First(m => m.UUID == groupPlanuuid).CpcPlanName,
                                GroupName = group.Name,
                                name = group.Name,
                                Failcode = (int)group.LocalState
                            });
                        }
                        else
                        {
                            newRow.PassedCount++;
                            total_Success++;
                        }
                    }

                    UploadInfos.Add(newRow);
                }
                FinishedCount += 1;

                // Plan/group materials are queried only when plans were chosen; their steps were
                // counted under the same condition.
                if (planAllUUids.Any())
                {
                    foreach (var type in planGroupMaterialTypes)
                    {
                        // Each type gets its own business object from BusinessFactory, queried
                        // with the chosen plan UUIDs and an empty list.
                        Material mtl = Materials.GetMaterial(type);
                        // Per-type try: an exception while checking one type, including a failed
                        // name lookup by First, is logged and the loop goes on with the next type.
                        try
                        {
                            IEnumerable<IPlanGroupMaterialEntity> listOldWord = BusinessFactory.CreateMaterialBusiness(mtl.MaterialType).GetUploadMaterialCount(dbkey, planAllUUids, new List<string>());
                            if (listOldWord != null && listOldWord.Count() > 0)
                            {
                                var newRow = new UploadCheckModel();
                                foreach (IPlanGroupMaterialEntity oldW in listOldWord)
                                {
                                    newRow.CpcType = mtl.TypeChName;
                                    // Checks run in a fixed precedence: account, then plan, then
                                    // group, then the item's own Tag and state; the first that
                                    // applies decides, and continue skips the rest.
                                    if (_failedAccountUUIDs.Any())
                                    {
                                        newRow.FailedCount++;
                                        total_Failed++;
                                        _checkFailedModels.Add(new MCheckFailedModel
                                        {
                                            type = mtl.TypeChName,
                                            planname = _planList.First(m => m.UUID == oldW.Planuuid).CpcPlanName,
                                            GroupName = _groupList.First(m => m.UUID == oldW.Groupuuid).GroupName,
                                            name = oldW.Name,
                                            Failcode = (int)oldW.LocalState,
                                            FailedReseaon = "账户错误"
                                        });
                                        continue;
                                    }

                                    // A material under a failed plan also marks its group in
                                    // NotInGroupUUIDs, even if that group was not itself failed.
                                    if (_failedPlanUUIDs.Contains(oldW.Planuuid))
                                    {
                                        if (!NotInGroupUUIDs.Contains(oldW.Groupuuid))
                                            NotInGroupUUIDs.Add(oldW.Groupuuid);
                                        newRow.FailedCount++;
                                        total_Failed++;
                                        _checkFailedModels.Add(new MCheckFailedModel
                                        {
                                            type = mtl.TypeChName,
                                            planname = _planList.First(m => m.UUID == oldW.Planuuid).CpcPlanName,
                                            GroupName = _groupList.First(m => m.UUID == oldW.Groupuuid).GroupName,
                                            name = oldW.Name,
                                            Failcode = (int)oldW.LocalState,
                                            FailedReseaon = "推广计划错误"
                                        });
                                        continue;
                                    }

                                    // Covers groups failed for any reason (account, plan or own
                                    // state); NotInGroupUUIDs is not touched here because every
                                    // failed group is already in it.
                                    if (_failedGroupUUIDs.Contains(oldW.Groupuuid))
                                    {
                                        newRow.FailedCount++;
                                        total_Failed++;
                                        _checkFailedModels.Add(new MCheckFailedModel
                                        {
                                            type = mtl.TypeChName,
                                            planname = _planList.First(m => m.UUID == oldW.Planuuid).CpcPlanName,
                                            GroupName = _groupList.First(m => m.UUID == oldW.Groupuuid).GroupName,
                                            name = oldW.Name,
                                            Failcode = (int)oldW.LocalState,
                                            FailedReseaon = "推广组错误"
                                        });
                                        continue;
                                    }

                                    // Same Tag rule as for plans and groups.
                                    if (oldW.Tag == OnlineType.Failed)
                                    {
                                        newRow.PassedCount++;
                                        total_Success++;
                                    }
                                    else if (oldW.LocalState != ErrorCode.OK)
                                    {
                                        newRow.FailedCount++;
                                        total_Failed++;
                                        _checkFailedModels.Add(new MCheckFailedModel
                                        {
                                            type = mtl.TypeChName,
                                            planname = _planList.First(m => m.UUID == oldW.Planuuid).CpcPlanName,
                                            GroupName = _groupList.First(m => m.UUID == oldW.Groupuuid).GroupName,
                                            name = oldW.Name,
                                            Failcode = (int)oldW.LocalState
                                        });
                                    }
                                    else
                                    {
                                        newRow.PassedCount++;
                                        total_Success++;
                                    }
                                }
                                // One row per material type that returned items.
                                UploadInfos.Add(newRow);
                            }
                            FinishedCount += 1;
                        }
                        catch (Exception ex)
                        {
                            TraceUtil.TracePerformanceReset("UploadALL_" + BUser.CurrentUser.AccountID);
                            _log.Error("获取可上传物料[" + mtl.MaterialType.ToString() + "]时失败：原因" + ex.ToString());
                        }
                    }
                }

                // Style components are fetched by dbkey alone, not by plan, and each item is
                // judged only by its own Tag and LocalState, with no account, plan or group
                // cascade.
                if (_uploadMaterialStyleTypes.Any())
                {
                    foreach (var type in _uploadMaterialStyleTypes)
                    {
                        var mtl = Materials.GetMaterial(type);
                        List<string> failedPlanUUIDs = new List<string>();
                        //普通样式组件
                        IEnumerable<IMaterialStyleEntity> listNormalsStyle = BusinessFactory.CreateMaterialStyleBaseBusiness(mtl.MaterialType).GetUploadMaterialCount(dbkey);
                        if (listNormalsStyle != null && listNormalsStyle.Count() > 0)
                        {
                            var newRow = new UploadCheckModel();
                            foreach (var normalstyle in listNormalsStyle)
                            {
                                var TypeChName = mtl.TypeChName;
                                // BeiZhu items are labelled 子链 instead of the material's
                                // TypeChName, both in the row and in failure entries.
                                if (type == MaterialType.BeiZhu)
                                    TypeChName = "子链";
                                newRow.CpcType = TypeChName;
                                // A Tag of OnlineType.Failed counts as passed and skips the state
                                // check.
                                if (normalstyle.Tag == OnlineType.Failed)
                                {
                                    newRow.PassedCount++;
                                    total_Success++;
                                    continue;
                                }
                                if (normalstyle.LocalState != ErrorCode.OK)
                                {
                                    total_Failed++;
                                    newRow.FailedCount++;
                                    _checkFailedModels.Add(new MCheckFailedModel
                                    {
                                        type = TypeChName,
                                        name = normalstyle.Name,
                                        Failcode = (int)normalstyle.LocalState
                                    });
                                    if (normalstyle.Tag == OnlineType.Normal)
                                    {
                                        failedPlanUUIDs.Add(normalstyle.UUID);
                                    }
                                }
                                else
                                {
                                    newRow.PassedCount++;
                                    total_Success++;
                                }
                            }
                            UploadInfos.Add(newRow);
                        }

                        // One step per style type, counted even when that type returned nothing.
                        FinishedCount += 1;

                    }
                }


                //SEM案例
                if (BAccount.CurrentAdType == MelrorixAdTypes.sem && ifUploadInputStyle)
                {
                    //高级样式
                    List<string> failedPlanUUIDs = new List<string>();

                    // Input styles are fetched by dbkey alone and judged by their own Tag and
                    // state; failure entries use MainTitle as the name.
                    IEnumerable<InputStyle> listInputStyle = IoC.Get<IInputStyleBusiness>().GetUploadInputStyles(dbkey);
                    if (listInputStyle != null && listInputStyle.Count() > 0)
                    {
                        var newRow = new UploadCheckModel();
                        foreach (InputStyle normalstyle in listInputStyle)
                        {
                            newRow.CpcType = Materials.InputStyleChName;
                            if (normalstyle.Tag == OnlineType.Failed)
                            {
                                newRow.PassedCount++;
                                total_Success++;
                                continue;
                            }
                            if (normalstyle.LocalState != ErrorCode.OK)
                            {
                                total_Failed++;
                                newRow.FailedCount++;
                                _checkFailedModels.Add(new MCheckFailedModel
                                {
                                    type = Materials.InputStyleChName,
                                    name = normalstyle.MainTitle,
                                    Failcode = (int)normalstyle.LocalState
                                });
                                if (normalstyle.Tag == OnlineType.Normal)
                                {
                                    // Only failed styles with Tag Normal are recorded; the binding
                                    // check below fails any binding whose Styleuuid is in this
                                    // list.
                                    failedPlanUUIDs.Add(normalstyle.UUID);
                                }
                            }
                            else
                            {
                                newRow.PassedCount++;
                                total_Success++;
                            }
                        }
                        UploadInfos.Add(newRow);
                    }
                    // First of the two SEM steps, counted even when no input style was returned.
                    FinishedCount += 1;

                    //高级样式绑定
                    IEnumerable<InputStyleBind> listInputStyleBind = IoC.Get<IInputStyleBindBusiness>().GetUploadInputStyleBinds(dbkey, planAllUUids, new List<string>());
                    // Bindings are scoped to the chosen plans; they are judged by account, plan,
                    // group and style failures, in that order, and pass when none applies, without
                    // their own Tag or state being checked.
                    if (listInputStyleBind != null && listInputStyleBind.Count() > 0)
                    {
                        var newRow = new UploadCheckModel();
                        foreach (InputStyleBind oldW in listInputStyleBind)
                        {
                            newRow.CpcType = Materials.InputStyleBindChName;
                            if (_failedAccountUUIDs.Any())
                            {
                                newRow.FailedCount++;
                                total_Failed++;
                                _checkFailedModels.Add(new MCheckFailedModel
                                {
                                    type = Materials.InputStyleBindChName,
                                    planname = _planList.First(m => m.UUID == oldW.Planuuid).CpcPlanName,
                                    GroupName = _groupList.First(m => m.UUID == oldW.Groupuuid).GroupName,
                                    name = "",
                                    FailedReseaon = "账户错误"
                                });
                                continue;
                            }

                            if (_failedPlanUUIDs.Contains(oldW.Planuuid))
                            {
                                if (!NotInGroupUUIDs.Contains(oldW.Groupuuid))
                                    NotInGroupUUIDs.Add(oldW.Groupuuid);
                                newRow.FailedCount++;
                                total_Failed++;
                                _checkFailedModels.Add(new MCheckFailedModel
                                {
                                    type = "高级样式绑定",
                                    planname = _planList.First(m => m.UUID == oldW.Planuuid).CpcPlanName,
                                    GroupName = _groupList.First(m => m.UUID == oldW.Groupuuid).GroupName,
                                    name = "",
                                    FailedReseaon = "推广计划错误"
                                });
                                continue;
                            }

                            if (_failedGroupUUIDs.Contains(oldW.Groupuuid))
                            {
                                newRow.FailedCount++;
                                total_Failed++;
                                _checkFailedModels.Add(new MCheckFailedModel
                                {
                                    type = "高级样式绑定",
                                    planname = _planList.First(m => m.UUID == oldW.Planuuid).CpcPlanName,
                                    GroupName = _groupList.First(m => m.UUID == oldW.Groupuuid).GroupName,
                                    FailedReseaon = "推广组错误"
                                });
                                continue;
                            }
                            // Links bindings to the input style check above: a binding whose style
                            // failed with Tag Normal fails with the reason 高级样式错误.
                            if (failedPlanUUIDs.Contains(oldW.Styleuuid))
                            {
                                newRow.FailedCount++;
                                total_Failed++;
                                _checkFailedModels.Add(new MCheckFailedModel
                                {
                                    type = "高级样式绑定",
                                    planname = _planList.First(m => m.UUID == oldW.Planuuid).CpcPlanName,
                                    GroupName = _groupList.First(m => m.UUID == oldW.Groupuuid).GroupName,
                                    FailedReseaon = "高级样式错误"
                                });
                                continue;
                            }
                            newRow.PassedCount++;
                            total_Success++;
                        }
                        UploadInfos.Add(newRow);
                    }

                    // Second SEM step, completing the two added to the total for this case.
                    FinishedCount += 1;
                }

                // Reached only when no exception escaped to the outer catch.
                ProgressVisibility = Visibility.Collapsed;

                TraceUtil.TracePerformanceStop("UploadALL_" + BUser.CurrentUser.AccountID);
            }
            catch (Exception ex)
            {
                // Any exception not caught per type ends the walk here; rows and totals added so
                // far stay, and RunWorkerCompleted still runs with them.
                TraceUtil.TracePerformanceReset("UploadALL_" + BUser.CurrentUser.AccountID);
                _log.Error("获取可上传物料时失败：原因" + ex.ToString());
            }
        }
    }
}
