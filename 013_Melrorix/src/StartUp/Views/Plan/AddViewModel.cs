/*
 * Drives the dialog that creates one new plan. OnViewLoaded loads the account's plans, checks the
 * plan-count limit and builds a blank PlanEntity and PlanModel with defaults. The LostFocus
 * handlers check the name, budget and mobile price rate, and report problems through ErrorMessage.
 * The button handlers open schedule, region, negative-word and store dialogs and write the results
 * into Model.Entity, while the AddView*Type methods switch the plan type and which controls are
 * visible. Add runs all checks again, fills the shared entity field through GetEntity, inserts it
 * through IPlanBusiness and then selects the new plan in the tree. OnViewLoaded must run first,
 * because it sets Model, list and _dbKey, which the other methods read.
 */
using Caliburn.Micro;
using ErrorCodeMessage = RENNOTIA.Bll.ModelService.ErrorCodeMessage;
using Melrorix.Framework;
using Melrorix.Language;
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.ModelTrans;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Models;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl.NegativeWords;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using RENNOTIA.Bll.ModelService;
using TraceFramework;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Views.Plan.Edit;
using Button = Melrorix.StartUp.Models.Button;

namespace Melrorix.StartUp.Views.Plan
{
    public class AddViewModel : BaseViewModel, ISingleInstance
    {
        /// <summary>
        /// Holds the text of the current validation error; the handlers set it to "" to clear it
        /// once a field passes.
        /// </summary>
        string errorMessage = string.Empty;
        /// <summary>
        /// Allows a whole number from 50 to 99, any number of 3 to 7 digits, or exactly 10000000.
        /// For example, "49" fails, "50" and "1234567" match, and "12345678" fails because it is
        /// neither 7 digits long nor 10000000.
        /// </summary>
        Regex reg = new Regex(@"^[5-9][0-9]$|^\d{3,7}$|^10{7}$");
        ListViewModel _listViewModel;
        /// <summary>
        /// Resolved from IoC the first time it is read and then cached in _listViewModel.
        /// </summary>
        public ListViewModel ListViewModel
        {
            get
            {
                if (_listViewModel == null)
                {
                    _listViewModel = IoC.Get<ListViewModel>();
                }
                return _listViewModel;
            }
        }
        #region 属性
        /// <summary>
        /// OnViewLoaded enables both submit buttons and then disables them again when the account
        /// has already reached its plan limit.
        /// </summary>
        public Button BtmContinue { get; set; } = new Button("BtmContinue");//继续提交
        public Button BtmAdd { get; set; } = new Button("BtmAdd");//提交
        /// <summary>
        /// Their Visibility is set first by RefreshChannelUI and then again by whichever
        /// AddView*Type method runs; the last call decides.
        /// </summary>
        public ControlModel CmMobilePriceRate { get; set; }=new ControlModel();
        public ControlModel CmJoinUnion { get; set; } = new ControlModel();

        /// <summary>
        /// Exactly one of these three name controls is made visible by each AddView*Type method, so
        /// only one name field matches the chosen plan type.
        /// </summary>
        public ControlModel WebSitePlanName { get; set; } = new ControlModel();
        public ControlModel MaterialPlanName { get; set; } = new ControlModel();
        public ControlModel StorePlanName { get; set; } = new ControlModel();
        public ControlModel PlanTypeCbo { get; set; } = new ControlModel();
        public ControlModel PlanTypeLbl { get; set; } = new ControlModel();

        /// <summary>
        /// The account's plans as loaded in OnViewLoaded. It stays null when no user or account is
        /// loaded, and TbName_LostFocus then skips its checks.
        /// </summary>
        private List<PlanEntity> list;
        private DBKey _dbKey;
        private ILogService _log;
        private IPlanBusiness _business;
        /// <summary>
        /// Created in OnViewLoaded to build Model, and filled again by GetEntity into the record
        /// that Add inserts.
        /// </summary>
        private RENNOTIA.Model.Entity.PlanEntity entity;

        /// <summary>
        /// Kept the opposite of tbBudget through the IsNoBudget setter, so the budget box is
        /// editable only when a budget limit is wanted.
        /// </summary>
        private bool isNoBudget;
        private bool tbBudget=false;
        private PlanModel planModel;
        /// <summary>
        /// Model and MaterialModel share the planModel field, so setting either one replaces both.
        /// Each setter raises the change notification only for its own property.
        /// </summary>
        public PlanModel Model
        {
            get
            {
                return planModel;
            }
            set
            {
                this.planModel = value;
                this.NotifyOfPropertyChange(() => Model);
            }
        }

        public PlanModel MaterialModel
        {
            get
            {
                return planModel;
            }
            set
            {
                this.planModel = value;
                this.NotifyOfPropertyChange(() => MaterialModel);
            }
        }
        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
            set
            {
                errorMessage = value;
                this.NotifyOfPropertyChange(() => ErrorMessage);
            }
        }
        public bool Continue { get; set; }//继续操作
        public Visibility ContinueVisible { get; set; }

        /// <summary>
        /// The setter also sets TbBudgetIsEnabled to the opposite value, so ticking "no budget"
        /// disables the budget text box in the same step.
        /// </summary>
        public bool IsNoBudget
        {
            get
            {
                return isNoBudget;
            }

            set
            {
                isNoBudget = value;
                this.NotifyOfPropertyChange(() => this.IsNoBudget);
                this.TbBudgetIsEnabled = !value;
            }
        }
        public bool TbBudgetIsEnabled
        {
            get
            {
                return tbBudget;
            }

            set
            {
                tbBudget = value;
                this.NotifyOfPropertyChange(() => TbBudgetIsEnabled);
            }
        }
        private string negativeWordsCount;
        /// <summary>
        /// Shown as "normal+exact" counts of negative words, for example "0+0" after load.
        /// </summary>
        public string NegativeWordsCount
        {
            get
            {
                return negativeWordsCount;
            }
            set
            {
                negativeWordsCount = value;
                this.NotifyOfPropertyChange(() => NegativeWordsCount);
            }
        }
        private bool isJoinUnionName;
        public bool IsJoinUnionName
        {
            get
            {
                return isJoinUnionName;
            }
            set
            {
                isJoinUnionName = value;
                this.NotifyOfPropertyChange(() => IsJoinUnionName);
            }
        }
        private string tbNameTip = "还可以输入36字节";
        public string TbNameTip
        {
            get
            {
                return tbNameTip;
            }
            set
            {
                tbNameTip = value;
                this.NotifyOfPropertyChange(() => TbNameTip);
            }
        }
        private string storeContent;
        /// <summary>
        /// Shows the store summary; it holds planStoreStates until stores are chosen.
        /// </summary>
        public String StoreContent
        {
            get
            {
                return storeContent;
            }
            set
            {
                storeContent = value;
                this.NotifyOfPropertyChange(() => StoreContent);
            }
        }

        Screen _contentViewModel;
        public Screen ContentViewModel
        {
            get
            {
                return _contentViewModel;
            }
            set
            {
                _contentViewModel = value;
                this.NotifyOfPropertyChange(() => ContentViewModel);
            }
        }

        Screen _styleBrowserViewModel;
        public Screen StyleBrowserViewModel
        {
            get { return _styleBrowserViewModel; }
            set
            {
                _styleBrowserViewModel = value;
                this.NotifyOfPropertyChange(() => StyleBrowserViewModel);
            }
        }

        #endregion

        #region 生命周期

        /// <summary>
        /// Gets the log service and the plan business service from IoC. Everything account-specific
        /// waits until OnViewLoaded.
        /// </summary>
        public AddViewModel() : base()
        {
            _log = IoC.Get<ILogService>();
            _business = IoC.Get<IPlanBusiness>();
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        /// <summary>
        /// Placeholder store summary. AddViewStoreType puts it into StoreContent, and Add treats
        /// StoreContent that still equals it as "no stores chosen".
        /// </summary>
        string planStoreStates="未设置";
        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            // Without a current user or account the method returns before Model is created, so
            // later handlers that read Model depend on this having passed.
            if (BUser.CurrentUser == null)
            {
                return;
            }
            var account = BAccount.CurrentAccount;
            if (account == null)
            {
                return;
            }
            _dbKey = BAccount.GetDBKey();
            list = _business.GetPlansByAccountuuid(_dbKey, account.Accountuuid).ToList();

            // For example, with a limit of 100 and 100 existing plans, both buttons end up
            // disabled and the message shows 100. The buttons are re-enabled first, so a fresh
            // load starts from an enabled state.
            int maxPlanCount = Melrorix.Windows.MyClass.UpdateConfig.GetLimitCount(_dbKey, BAccount.CurrentAccount.StarLevel, Melrorix.Windows.MyClass.LimitType.MaxPlanCount);
            BtmContinue.IsEnabled = true;
            BtmAdd.IsEnabled = true;
            if (list.Count >= maxPlanCount)
            {
                ErrorMessage = string.Format(AppErrors.MyPlanAdd_NotAddPlan_Ver, maxPlanCount);
                BtmContinue.IsEnabled = false;
                BtmAdd.IsEnabled = false;
            }

            entity = new PlanEntity();
            // The default plan targets all regions and uses the account's own region setting.
            entity.RegionsArray = new int[] { RegionService.ALL_REG };
            entity.IsAccountRegions = (int)IsAccountRegions.IS_ACCOUNT_REGIONS;
            
            Model = (PlanModel)ModelTransFactory.GetModelTrans(MaterialType.PLAN).TransEntityToModel(entity);
            Model.Name = string.Empty;
            // The budget box starts with the "no limit" text, which fits IsNoBudget being set to
            // true below.
            Model.BudgetName = AppErrors.MyPlanAdd_notlimitmoney_Ver;
            Model.ScheduleStates = "已设置";
            Model.SchedulePriceFactorsStates = "已设置";
            NegativeWordsCount = "0+0";
            Model.MobilePriceRate = "1.00";
            // Setting this also disables the budget box through the IsNoBudget setter.
            IsNoBudget = true;
            IsJoinUnionName = true;
            ErrorMessage = string.Empty;

            // Runs last, so it overrides the MobilePriceRate of "1.00" set above whenever the
            // channel is not SG_CHANNEL.
            RefreshChannelUI();

        }

        #endregion
        /// <summary>
        /// Checks, in order, that the name is not empty, its byte length and then uniqueness
        /// against the local list. It stops at the first failure and clears ErrorMessage only when
        /// all checks pass.
        /// </summary>
        public void TbName_LostFocus(object sender, RoutedEventArgs e)
        {
            if (list == null)
            {
                return;
            }

            bool nameIsUnique = true;
            if (string.IsNullOrEmpty(Model.Name))
            {
                ErrorMessage = AppErrors.MyPlanAdd_WritePlanName_Ver;
                return;
            }
            // Names for the "网站推广" type may be up to 36 bytes; every other type is limited to 30
            // bytes here.
            if (Model.PlanTypeStates.Equals("网站推广"))
            {
                if (MyTools.GetBytesLength(this.Model.Name) > 36)
                {
                    ErrorMessage = AppErrors.MyPlanAdd_WritePlanName_TooLong;
                    return;
                }
            }
            else
            {
                if (MyTools.GetBytesLength(this.Model.Name) > 30)
                {
                    ErrorMessage = AppErrors.MyPlanAdd_WritePlanName_TooLong;
                    return;
                }
            }
            // The duplicate check compares the trimmed, space-replaced name, with the type prefix,
            // with the local plan list. This is the same normalisation GetEntity applies before saving.
            var checkName = this.Model.Name.Trim().ReplaceSpace();
            if (Model.PlanTypeStates == "商品推广") checkName = "【商】" + checkName;
            else if (Model.PlanTypeStates == "门店推广") checkName = "【店】" + checkName;
            if (list.Exists(p => p.CpcPlanName == checkName))
            {
                ErrorMessage = string.Format(AppErrors.MyPlanAdd_PleaseChangePlanName_Ver, this.Model.Name.Trim());
                nameIsUnique = false;
            }

            // Reached only after the length checks pass, so a duplicate leaves its own message and
            // a unique name clears any earlier one.
            if (nameIsUnique) ErrorMessage = "";
        }
        /// <summary>
        /// Checks in this order: the text must parse as a double, then an empty or zero value
        /// switches to "no budget", then the range pattern is applied only while the box is
        /// enabled. For example, "abc" shows the range error, "0" sets IsNoBudget and returns
        /// without touching ErrorMessage, and "49" fails the pattern.
        /// </summary>
        public void TbBudget_LostFocus(object sender, TextChangedEventArgs e)
        {
            if (this.Model.BudgetName == null)
            {
                this.Model.BudgetName = "";
            }
            double t;
            if (!double.TryParse(Model.BudgetName, out t))
            {
                ErrorMessage = AppErrors.MyPlanAdd_MoneyRange_Ver;
                return;
            }
            if (this.Model.BudgetName.Trim().Equals(string.Empty) || Convert.ToDouble(this.Model.BudgetName.Trim()).Equals(0))
            {
                this.IsNoBudget = true;
                return;
            }
            if (TbBudgetIsEnabled)
            {
                if (!this.reg.IsMatch(this.Model.BudgetName))
                {
                    ErrorMessage = AppErrors.MyPlanAdd_MoneyRange_Ver;
                    return;
                }
            }
            ErrorMessage = "";
        }
        /// <summary>
        /// Reads IsNoBudget as it stands after the check box toggles. Ticking it restores the "no
        /// limit" text and clears only the budget range error; unticking it empties the box for
        /// input.
        /// </summary>
        public void CbIsNoBudget_Click()
        {
            if (IsNoBudget)
            {
                this.Model.BudgetName = AppErrors.MyPlanAdd_notlimitmoney_Ver;
                TbBudgetIsEnabled = false;
                if (ErrorMessage == AppErrors.MyPlanAdd_MoneyRange_Ver)
                {
                    ErrorMessage = "";
                }
            }
            else
            {
                this.Model.BudgetName = "";
                TbBudgetIsEnabled = true;
            }
        }

        /// <summary>
        /// Rates from about 0.099 up to 10 pass. For example, 0.05 or 10.5 show the range error and
        /// 1.3 clears it; Add applies the same rule again through CheckMobilePriceRateUnValid.
        /// </summary>
        public void TbMobilePriceRate_LostFocus(object sender)
        {
            double mobilePriceRate;
            if (!double.TryParse(this.Model.MobilePriceRate, out mobilePriceRate) || mobilePriceRate > 10 || mobilePriceRate < 0.099f)
            {
                ErrorMessage = AppErrors.MyPlanAdd_MobilePriceRateRange_Ver;
                return;
            }
            ErrorMessage = "";
        }
        public void button_schedule_Click(object sender, RoutedEventArgs e)
        {
            // Small or full accounts on SG_CHANNEL edit schedule price factors in a Caliburn
            // dialog; all other accounts edit a plain time schedule in a WinForms dialog.
            if (BAccount.IsSmallAccountOrFullAccount("plantime_sample") && (BAccount.CurrentAdType == MelrorixAdTypes.SG_CHANNEL))
            {

                var editScheduleViewModel = IoC.Get<EditScheduleViewModel>();
                var model = new MPlan();
                model.SchedulePriceFactors = Model.Entity.SchedulePriceFactorsArray;
                editScheduleViewModel.InitData(new List<MPlan>() { model });
                bool? result = IoC.Get<IWindowManager>().ShowDialog(editScheduleViewModel);
                // A cancelled or closed dialog returns false or null, and the existing price
                // factors are then kept.
                if (result.HasValue && result.Value)
                {
                    this.Model.Entity.SchedulePriceFactorsArray = editScheduleViewModel.MSchedulePriceFactors;
                    this.Model.ScheduleStates = PlanValue.SchedulePriceFactorsStates(this.Model.Entity.SchedulePriceFactors);
                }
            }
            else
            {
                ShowSetTime setForm;
                if (Model.Entity.ScheduleArray != null)
                {
                    setForm = new ShowSetTime(true, Model.Entity.ScheduleArray);
                }
                else
                {
                    setForm = new ShowSetTime(true);
                }
                // Only OK replaces ScheduleArray; cancelling keeps the earlier array.
                if (setForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Model.Entity.ScheduleArray = setForm.ListPlanScheduleType;
                }
                setForm.Dispose();
                // A null schedule after the dialog is shown with the AppSetting.SetAllTime label
                // instead of a computed summary.
                if (Model.Entity.ScheduleArray == null)
                {
                    Model.ScheduleStates = AppSetting.SetAllTime;
                    return;
                }
                Model.ScheduleStates = PlanValue.ScheduleStates(Model.Entity.ScheduleArray.ToArray());
            }
        }
        public void button_regions_Click(object sender, RoutedEventArgs e)
        {
            // The dialog receives the negation of IsAccountRegions (nonzero means true). On OK the
            // flag is stored back as a 16-bit integer together with the chosen regions, and the
            // summary is rebuilt from both.
            ShowRegions regionsForm = new ShowRegions(!Convert.ToBoolean(Model.Entity.IsAccountRegions));
            regionsForm.Values = Model.Entity.RegionsArray;
            if (regionsForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Model.Entity.IsAccountRegions = Convert.ToInt16(regionsForm.IsAccountRegions);
                Model.Entity.RegionsArray = regionsForm.Values;
                Model.RegionsStates = PlanValue.RegionsState(System.Convert.ToBoolean(Model.Entity.IsAccountRegions), Model.Entity.RegionsArray);
            }
            regionsForm.Dispose();
        }
        public void button_negativeWords_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new MyPlanNegativeWordsDlg();
            dlg.textBox_negativeWords.Lines = this.Model.Entity.NegativeWordsArray;
            dlg.textBox_exactNegativeWords.Lines = this.Model.Entity.ExactNegativeWordsArray;
            // After OK, the counts are rebuilt from the arrays the dialog returned, and a null
            // array counts as 0. For example, 3 normal and 2 exact words show "3+2".
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.Model.Entity.NegativeWordsArray = dlg.NegativeWords;
                this.Model.Entity.ExactNegativeWordsArray = dlg.ExactNegativeWords;
                int normalCount = 0, exactCount = 0;
                if (Model.Entity.NegativeWordsArray != null)
                {
                    normalCount = Model.Entity.NegativeWordsArray.Length;
                }
                if (Model.Entity.ExactNegativeWordsArray != null)
                {
                    exactCount = Model.Entity.ExactNegativeWordsArray.Length;
                }
                NegativeWordsCount = normalCount.ToString() + "+" + exactCount.ToString();
            }
            dlg.Dispose();
        }

        public void BtnStoreSetting_Click(object obj, RoutedEventArgs e)
        {

            var view = IoC.Get<Melrorix.StartUp.Views.Plan.Edit.EditStoreViewModel>();
            IEnumerable<PlanStore> list = null;
            if (Model.Entity.StoreArray != null)
            {
                list = Model.Entity.StoreArray.ToList();
            }

            // Without store data on the account, the user only gets a message and the store dialog
            // never opens.
            if (BAccount.CurrentAccount.Stores == null)
            {
                ShowMessageDialog("提示", "当前账户未获取到门店信息，请前往搜索推广平台→资产→门店管理，检查有无可投放门店。", MessageDialog.DialogType.QUESTION);
                return;
            }

            // The dialog starts from the current StoreArray, or from null when no stores are set
            // yet.
            view.Init(BAccount.CurrentAccount, list);
            bool? result = IoC.Get<IWindowManager>().ShowDialog(view);
            if (result.HasValue && result.Value)
            {
                // Confirming with nothing selected clears StoreArray and shows a
                // zero-store summary.
                if (view.SelectedStores != null)
                {
                    Model.Entity.StoreArray = view.GetStoreType(view.SelectedStores);
                    // The summary comes from the number of selected stores and is written to both
                    // StoreContent and Model.StoreStates.
                    var content = PlanValue.GetStore(Model.Entity.StoreArray.Count, PlanType.WEB_LOC);
                    StoreContent = content;
                    Model.StoreStates = content;
                    return;
                }
                Model.Entity.StoreArray = null;
                // Only StoreContent is reset here; Model.StoreStates keeps its earlier value.
                StoreContent = PlanValue.GetStore(0, PlanType.WEB_LOC);
            }
        }

        /// <summary>
        /// Closes with a true result only after Add succeeds. Continue = false records that the
        /// plain submit button was used.
        /// </summary>
        public void BtnAddClick()
        {
            if (Add())
            {
                Continue = false;
                TryClose(true);
            }
        }

        /// <summary>
        /// Same as BtnAddClick, but Continue = true marks that the user asked to keep adding plans.
        /// </summary>
        public void BtnContinueClick()
        {
            if (Add())
            {
                Continue = true;
                TryClose(true);
            }
        }
        public void BtnCloseClick()
        {
            // Closes without a dialog result and with Continue cleared, and nothing is saved.
            Continue = false;
            TryClose();
        }
        #region 业务方法
        /// <summary>
        /// 添加
        /// </summary>
        private bool Add()
        {
            // Checks run in a fixed order and the first failure sets ErrorMessage and returns
            // false. The order is user, name, name length, budget, mobile rate, plan limit,
            // stores, then the duplicate name in the database.
            bool inserted = false;
            if (BUser.CurrentUser == null)
            {
                ErrorMessage = "请先获取账户信息";
                return false;
            }
            if (string.IsNullOrEmpty(Model.Name))
            {
                ErrorMessage = AppErrors.MyPlanAdd_WritePlanName_Ver;
                return false;
            }
            // At submit time the limit is 30 bytes for product and store plans and 36 otherwise.
            if (MyTools.GetBytesLength(Model.Name) > ((Model.PlanTypeStates == "商品推广" || Model.PlanTypeStates == "门店推广") ? 30 : 36))
            {
                ErrorMessage = AppErrors.MyPlanAdd_WritePlanName_TooLong;
                return false;
            }

            // Called before GetEntity because GetEntity converts the budget and the rate without
            // checking them, and a value that cannot be parsed would throw there.
            if (CheckPlanAddMoneyRangeIsUnValid())
            {
                ErrorMessage = AppErrors.MyPlanAdd_MoneyRange_Ver;
                return false;
            }
            if (CheckMobilePriceRateUnValid())
            {
                ErrorMessage = AppErrors.MyPlanAdd_MobilePriceRateRange_Ver;
                return false;
            }
            int maxPlanCount;
            // The limit is checked again against the plan IDs from the server, not the list loaded
            // in OnViewLoaded, so plans added since loading also count.
            if (CheckMaxPlanIsUnValid(out maxPlanCount))
            {
                ErrorMessage = string.Format(AppErrors.MyPlanAdd_NotAddPlan_Ver, maxPlanCount);
                return false;
            }

            // A "门店推广" plan needs at least one store: StoreContent must differ from the
            // placeholder and StoreArray must hold one or more entries.
            if (Model.PlanTypeStates.Equals("门店推广") && (StoreContent.Equals(planStoreStates) || Model.Entity.StoreArray == null || Model.Entity.StoreArray.Count == 0))
            {
                ErrorMessage = AppErrors.MyStore_SelectStore_Ver;
                return false ;
            }
            PlanEntity entity = GetEntity();
            //验证计划名称不重复
            var sameNameList = _business.GetSameNamePlans(_dbKey, entity.UUID, entity.Name);//去除本身
            if (sameNameList.Count > 0)
            {
                entity.LocalState = ErrorCode.PLAN_NAME_ALREADY_EXISTS;
                ErrorMessage = ErrorCodeMessage.GetMessage(entity.LocalState);
                return false;
            }
            // Only WEB_LOC plans, which GetEntity sets for the store type, get a LocalState from
            // PlanValue.Validate; other plans keep the 0 that GetEntity sets.
            if (entity.PlanType == PlanType.WEB_LOC)
            {
                entity.LocalState = PlanValue.Validate(entity);
            }
            try
            {
                // The insert counts as done only when Insert returns a count above zero. An
                // exception is logged and reported as failure, leaving ErrorMessage unchanged.
                inserted = _business.Insert(_dbKey, entity) > 0;
            }
            catch (Exception e)
            {
                _log.ErrorFormat("添加计划错误：{0}", e.Message);
                return false;
            }
            if (inserted)
            {
                // After a successful insert, the new plan becomes the current plan, the current
                // group is cleared, and the plan is appended to the plan tree, which is then
                // expanded.
                BPlan.CurrentPlan = BPlan.GetPlanByUuid(_dbKey, entity.UUID);
                BGroup.CurrentGroup = null;
                MyApplication.C_PlanTree.NodesPlanAppend(_dbKey, entity.Accountuuid, new List<string> { entity.UUID });
                MyApplication.C_PlanTree.ExpendLeftPlan();
            }
            return inserted;
        }

        /// <summary>
        /// Returns true when the limit is reached. For example, a limit of 100 with 100 server plan
        /// IDs blocks adding, while a null ID list never blocks.
        /// </summary>
        private bool CheckMaxPlanIsUnValid(out int maxPlanCount)
        {
            bool checkmaxplanIsValid = false;
            var planIDList = BPlan.GetPlanIDsServer(_dbKey);
            maxPlanCount = Melrorix.Windows.MyClass.UpdateConfig.GetLimitCount(_dbKey, BAccount.CurrentAccount.StarLevel, Melrorix.Windows.MyClass.LimitType.MaxPlanCount);
            if (planIDList != null && planIDList.Count >= maxPlanCount)
            {
                checkmaxplanIsValid = true;
            }
            return checkmaxplanIsValid;
        }

        /// <summary>
        /// Returns true for a bad budget only when a budget is required. The parsed value is turned
        /// back into text before matching, so "100.0" becomes "100" and passes, while "100.5" and
        /// "20" fail.
        /// </summary>
        private bool CheckPlanAddMoneyRangeIsUnValid()
        {
            bool budgetIsValid = false;
            if (!IsNoBudget)
            {
                double budget;
                if (string.IsNullOrEmpty(this.Model.BudgetName) || !double.TryParse(this.Model.BudgetName.Trim(), out budget) || !this.reg.IsMatch(budget.ToString()))
                {
                    budgetIsValid = true;
                }
            }
            return budgetIsValid;
        }
        private bool CheckMobilePriceRateUnValid()
        {
            double mobilePriceRate;
            // Returns true when the text does not parse or the value lies outside about 0.099 to
            // 10, the same range that TbMobilePriceRate_LostFocus enforces.
            return !double.TryParse(this.Model.MobilePriceRate, out mobilePriceRate) || mobilePriceRate > 10 || mobilePriceRate < 0.099f;
        }
        /// <summary>
        /// 获取计划实体
        /// </summary>
        /// <returns></returns>
        private RENNOTIA.Model.Entity.PlanEntity GetEntity()
        {
            entity.AccountID = BUser.CurrentUser.AccountID;
            entity.Accountuuid = BAccount.CurrentAccount.Accountuuid;
            entity.CpcPlanId = 0;
            entity.CpcPlanName = Model.Name.Trim().ReplaceSpace();
            // Adds the type prefix to the trimmed name, the same way TbName_LostFocus builds its
            // check name. PlanType is set here only for the product and store types; the website
            // type keeps the entity's existing value.
            if (Model.PlanTypeStates == "商品推广")
            {
                // Product plans are never joined to the union, because JoinUnion is read from
                // IsJoinUnionName further down.
                IsJoinUnionName = false;
                entity.CpcPlanName = "【商】" + entity.CpcPlanName;
                entity.PlanType = PlanType.PRODUCT_LOC;
            }
            else if(Model.PlanTypeStates == "门店推广")
            {
                entity.CpcPlanName = "【店】" + entity.CpcPlanName;
                entity.PlanType = PlanType.WEB_LOC;
            }
            // A budget of 0 stands for "no limit"; otherwise the box text, already checked by Add,
            // is converted.
            if (isNoBudget)
            {
                entity.Budget = 0;
            }
            else
            {
                entity.Budget = Convert.ToDouble(Model.BudgetName.Trim());
            }

            entity.JoinUnion = IsJoinUnionName;
            entity.UntionPrice = 0;
            entity.Tag = OnlineType.ONLINE_FALSE;
            entity.Status = StatusAll.SOHU_ONLINE_NO_PAYMENT;
            entity.CreateTime = DateTime.Now;
            entity.UpdateTime = DateTime.Now;
            entity.UUID = BPlan.NewUUID(_dbKey);
            // Parse is safe here only because Add has already rejected rates that cannot be
            // parsed.
            entity.MobilePriceRate = double.Parse(Model.MobilePriceRate);
            entity.LocalState = 0;
            // Regions come from the dialog selection when one exists. If Regions is still null
            // after that, the account's stored regions from the local database are used instead.
            if (Model.Entity.RegionsArray != null)
            {
                entity.IsAccountRegions = Model.Entity.IsAccountRegions;
                entity.RegionsArray = Model.Entity.RegionsArray;
            }
            if (entity.Regions == null)
            {
                var accountLocal = BAccount.GetAccountByAccountId(_dbKey, BUser.CurrentUser.AccountID);
                if (accountLocal != null)
                {
                    entity.RegionsArray = accountLocal.Regions;
                }
            }

            if(Model.Entity.ScheduleArray!=null)
            {
                entity.ScheduleArray = Model.Entity.ScheduleArray;
            }
            else
            {
                // When nothing is set, the schedule becomes an empty list and the price factors
                // become the all-set defaults, so neither is stored as null.
                entity.ScheduleArray = new List<MPlan.MSchedule>();
            }

            if (Model.Entity.SchedulePriceFactorsArray != null)
            {
                entity.SchedulePriceFactorsArray = Model.Entity.SchedulePriceFactorsArray;
            }
            else
            {
                entity. SchedulePriceFactorsArray = MPlan.MSchedulePriceFactors.GetAllSetSchedulePriceFactors();
            }

            if (Model.Entity.NegativeWordsArray != null)
            {
                entity.NegativeWordsArray = Model.Entity.NegativeWordsArray;
            }
            if (Model.Entity.ExactNegativeWordsArray != null)
            {
                entity.ExactNegativeWordsArray = Model.Entity.ExactNegativeWordsArray;
            }
            // Each tracked column gets its current value copied into its Backup and is marked
            // STATE_OK, so the new plan starts with every tracked column in the OK state.
            entity.BudgetBackup = entity.Budget;
            entity.BudgetTag = ColumnState.STATE_OK;
            entity.CpcPlanNameBackup = entity.CpcPlanName;
            entity.CpcPlanNameTag = ColumnState.STATE_OK;
            entity.ExactNegativeWordsBackup = entity.ExactNegativeWords;
            entity.ExactNegativeWordsTag = ColumnState.STATE_OK;
            entity.ExcludeIpsBackup = entity.ExcludeIps;
            entity.ExcludeIpsTag = ColumnState.STATE_OK;
            entity.JoinUnionBackup = entity.JoinUnion;
            entity.JoinUnionTag = ColumnState.STATE_OK;
            entity.NegativeWordsBackup = entity.NegativeWords;
            entity.NegativeWordsTag = ColumnState.STATE_OK;
            entity.PauseBackup = entity.Pause;
            entity.PauseTag = ColumnState.STATE_OK;
            entity.RegionsBackup = entity.Regions;
            entity.RegionsTag = ColumnState.STATE_OK;
            entity.MobilePriceRateBackup = entity.MobilePriceRate;
            entity.MobilePriceRateTag = ColumnState.STATE_OK;
            entity.ScheduleBackup = entity.Schedule;
            entity.ScheduleTag = ColumnState.STATE_OK;
            entity.SchedulePriceFactorsBackup = entity.SchedulePriceFactors;
            entity.SchedulePriceFactorsTag = ColumnState.STATE_OK;
            entity.ShowProbBackup = entity.ShowProb;
            entity.ShowProbTag = ColumnState.STATE_OK;

            // Computed from the final prefixed name, so it has to stay after the prefix is added.
            entity.RepeatTag = PlanValue.GetPlanRepeatTag(entity.CpcPlanName);
            //门店投放
            if(Model.Entity.StoreArray!=null)
            {
                entity.StoreArray = Model.Entity.StoreArray;
                entity.StoreCount = Model.Entity.StoreArray.Count;
            }
            else
            {
                entity.StoreArray = new List<PlanStore>();
            }
            entity.StoreBackup = entity.Store;
            entity.StoreTag = ColumnState.STATE_OK;
            return entity;
        }
        #endregion

        /// <summary>
        /// Visible controls and the mobile rate depend on the ad channel: SG_CHANNEL shows both
        /// controls, allows editing of union joining and uses "1.00", and every other channel hides
        /// both controls and uses 1.3 formatted by the current culture.
        /// </summary>
        private void RefreshChannelUI()
        {
            var isGeneralChannel = BAccount.CurrentAdType == MelrorixAdTypes.SG_CHANNEL;
            var visibility = isGeneralChannel ? Visibility.Visible : Visibility.Collapsed;
            CmMobilePriceRate.Visibility = visibility;
            CmJoinUnion.Visibility = visibility;
            Model.IsEditingJoinUnion= isGeneralChannel;
            Model.MobilePriceRate = isGeneralChannel ? "1.00" : 1.3.ToString();
        }

        /// <summary>
        /// Shows the website name field, the union control and the mobile rate control. The Model
        /// check allows this to run before OnViewLoaded has created Model.
        /// </summary>
        public void AddViewWebSiteType()
        {
            WebSitePlanName.Visibility = Visibility.Visible;
            MaterialPlanName.Visibility = Visibility.Collapsed;
            StorePlanName.Visibility = Visibility.Collapsed;
            CmJoinUnion.Visibility = Visibility.Visible;
            CmMobilePriceRate.Visibility = Visibility.Visible;
            if (Model !=null)
            {
                Model.PlanTypeStates = "网站推广";
            }
        }
        
        /// <summary>
        /// Shows the product name field and hides the union and mobile rate controls; GetEntity
        /// later also forces union joining off for this type.
        /// </summary>
        public void AddViewMaterialType()
        {
            MaterialPlanName.Visibility = Visibility.Visible;
            WebSitePlanName.Visibility = Visibility.Collapsed;
            StorePlanName.Visibility = Visibility.Collapsed;
            CmJoinUnion.Visibility = Visibility.Collapsed;
            CmMobilePriceRate.Visibility = Visibility.Collapsed;
            if (Model != null)
            {
                Model.PlanTypeStates = "商品推广";
            }
        }

        /// <summary>
        /// Shows the store name field and the union control and hides the mobile rate. It also
        /// resets StoreContent to the placeholder, so Add asks for stores until some are chosen.
        /// </summary>
        public void AddViewStoreType()
        {
            StorePlanName.Visibility = Visibility.Visible;
            WebSitePlanName.Visibility = Visibility.Collapsed;
             MaterialPlanName.Visibility = Visibility.Collapsed;
            CmJoinUnion.Visibility = Visibility.Visible;
            CmMobilePriceRate.Visibility = Visibility.Collapsed;
            StoreContent = planStoreStates;
            if (Model != null)
            {
                Model.PlanTypeStates = "门店推广";
            }
        }
    }
}
