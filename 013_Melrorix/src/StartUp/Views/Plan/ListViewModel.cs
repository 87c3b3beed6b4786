/*
 * Backs the promotion-plan grid: column captions are paired with column names for the filter
 * popups, and in-cell edits from text boxes and combo boxes are written through the plan business
 * interface to the database keyed by DbKey, then the plan tree and selected rows are reloaded.
 * Dialog-based edits of schedule, regions, negative words, store and join union each build a
 * PlanUpdateValue and pass it to UpdateSetting. UpdateSetting creates and wires a PlanPresenter
 * and runs it, behind a progress dialog when more than one plan is selected. Copy and cut write
 * tab-separated rows and stage the plans in MyApplication.EditModel, which paste consumes.
 */
using Caliburn.Micro;
using Newtonsoft.Json;
using Melrorix.Framework.Database;
using Melrorix.MyControl;
using Melrorix.Present;
using Melrorix.Present.ViewInterface;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Messages;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Group;
using Melrorix.StartUp.Views.IncrementStatus;
using Melrorix.StartUp.Views.Idea;
using Melrorix.StartUp.Views.Plan.Edit;
using Melrorix.StartUp.Views.Keyword;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyClass.ExportLogic;
using Melrorix.Windows.MyControl.Filter;
using Melrorix.Windows.MyControl.NegativeWords;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.SaveSetting;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using TraceFramework;
using TextBox = System.Windows.Controls.TextBox;
using ComboBox = System.Windows.Controls.ComboBox;

namespace Melrorix.StartUp.Views.Plan
{
    /// <summary>
    /// 推广计划列表视图模型类
    /// </summary>
    public class ListViewModel : BaseListViewModel, ISingleInstance, IPlanListViewModel, IPlanUpdateView,
        IHandle<AdTypeChangedMessage>,
        IHandle<AccountChangedMessage>
    {
        /// <summary>
        /// 操作推广计划的业务接口
        /// </summary>
        private IPlanBusiness _business;

        /// <summary>
        /// Resolved from IoC only when the increment bar is hidden or shown, so the group and
        /// keyword lists can follow the plan list's bar state.
        /// </summary>
        private GroupViewModel groupViewModel;
        private KeywordViewModel keyWordViewModel;

        /// <summary>
        /// 用于获取粘贴增量状态栏是否显示
        /// </summary>
        IDbSettingBusiness dbSettingBusiness;

        /// <summary>
        /// incrementStatusViewModel is resolved once in the constructor, and the three increment
        /// buttons at the end of the class forward their clicks to it. ideaViewModel is resolved on
        /// demand, like the group and keyword view models.
        /// </summary>
        private IdeaViewModel ideaViewModel;
        private IncrementStatusViewModel incrementStatusViewModel;


        /// <summary>
        /// 修改推广计划的Presenter
        /// </summary>
        private PlanPresenter _planPresenter;

        /// <summary>
        /// Each dialog-based edit (schedule, regions, join union, store, and LoadNegatives for
        /// negative words) reloads this list from the database using SelectedUUIDs.
        /// UpdateNegativeWord reads it after LoadNegatives has filled it.
        /// </summary>
        public List<MPlan> PlansToUpdate
        {
            get;
            set;
        }

        public bool ReportVisible
        {
            set
            {
            }
        }

        /// <summary>
        /// 列标题
        /// </summary>
        private string[] textColumns = new string[] { "推广计划名称", "计划状态", "启用/暂停", "每日预算", "推广目标", "门店", "投放时段", "投放时段 ", "投放地区", "移动出价比例", "否定关键词", "内容关联", "到达预算下线时间", "消耗", "点击均价", "点击数", "展示数", "点击率" };

        /// <summary>
        /// 列名
        /// </summary>
        private string[] nameColumns = new string[] { "C_CpcPlanName", "C_Status", "C_Pause", "C_Budget", "C_PlanType", "C_Store", "C_ScheduleStates", "C_SchedulePriceFactorsStates", "C_RegionsStates", "C_MobilePriceRate", "C_NegativeWordsStates", "C_JoinUnion", "C_BudgetOfflineTimeStates", "C_RCost", "C_RCpc", "C_RClick", "C_RImpression", "C_RCtr" };

        /// <summary>
        /// Chooses between the 15-column format with report figures and the 10-column format.
        /// AddPlanTabHeader and SetClipboardText both read it, so the header row and the data rows
        /// always use the same layout.
        /// </summary>
        private bool isShowReport = true;

        /// <summary>
        /// RefreshChannelUI sets these column models, together with ColumnPlanType, to Visible only
        /// when the current ad type is PC.
        /// </summary>
        public DataGridColumnModel ColumnMobilePriceRate { get; set; } = new DataGridColumnModel();

        public DataGridColumnModel ColumnJoinUnion { get; set; } = new DataGridColumnModel();

        public DataGridColumnModel ColumnRImpression { get; set; } = new DataGridColumnModel();

        public DataGridColumnModel ColumnRCtr { get; set; } = new DataGridColumnModel();

        /// <summary>
        /// Visible only when CheckIsSmallAccountStore holds, meaning the store_plan_sample account
        /// check passes and the ad type is PC. RefreshChannelUI applies this.
        /// </summary>
        public DataGridColumnModel ColumnStore { get; set; } = new DataGridColumnModel();

        public DataGridColumnModel ColumnPlanType { get; set; } = new DataGridColumnModel();

        public ControlModel BtnDownIncrement { get; set; } = new ControlModel();

        /// <summary>
        /// SetIncrementBarShow shows this bar when the database's merged setting is true.
        /// BtnDownIncrementClick and CollapsedIncrement hide it, and VisibilityIncrement shows it
        /// again.
        /// </summary>
        public ControlModel IncrementStatusBar { get; set; } = new ControlModel();

        /// <summary>
        /// The constructor points the proxy's Data at this view model.
        /// </summary>
        public BindingProxy BindingProxy { get; set; } = new BindingProxy();

        /// <summary>
        /// 初始化推广计划列表视图模型
        /// </summary>
        public ListViewModel(IPlanBusiness planBusiness)
        {
            // The base list view model works through MaterialBusiness, so the same plan business
            // object serves both the base class and this class's own saves.
            _business = planBusiness;
            MaterialBusiness = _business;
            MaterialType = MaterialType.TabPlan;
            MaterialName = Language.AppErrors.System_Plan_Content;
            EditTabItem = EditTabItem.EditPlan;

            EMAdvanceSearchType= EMAdvanceSearchType.EMPLAN;

            //初始化列数组
            for (int i = 0; i < textColumns.Length; i++)
            {
                // textColumns and nameColumns are parallel arrays, so they must keep the same
                // length and order. Each pair goes into both lookup directions: caption to name
                // for GenerateFilterForm, and name to caption. The two schedule captions differ by
                // a trailing space, which keeps them distinct as keys.
                string key = textColumns[i];
                string value = nameColumns[i];
                ColumnTextNameDic.Add(key, value);
                ColumnNameTextDic.Add(value, key);
            }

            // The edit panel gets a back-reference to this list, and MyApplication.C_PlanList
            // exposes this instance to other parts of the application.
            EditViewModel = IoC.Get<EditViewModel>();
            MyApplication.C_PlanList = this;//作为插件列表调用实体
            ((EditViewModel)EditViewModel).ListViewModel = this;


            // DbKey is taken from the current account at construction. The combo-box save path
            // reads it again before writing, while the other methods use this stored value.
            DbKey = BAccount.GetDBKey();
            BindingProxy.Data = this;

            // The subscription lets the two Handle methods receive ad-type and account messages.
            EventAggregator.Subscribe(this);
            dbSettingBusiness = IoC.Get<IDbSettingBusiness>();//获取粘贴增量状态栏是否显示接口实例
            incrementStatusViewModel = IoC.Get<IncrementStatusViewModel>();//获取粘贴增量状态栏实例
            // This must run after dbSettingBusiness and DbKey are assigned, because it queries the
            // merged setting for that database key.
            SetIncrementBarShow();
        }

        /// <summary>
        /// Once the view exists, the ad-type handler is invoked directly with an empty message,
        /// because it reads only BAccount.CurrentAdType. The increment bar is then recomputed for
        /// the attached view.
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            Handle(new AdTypeChangedMessage());

            SetIncrementBarShow();
        }

        #region UI 交互
        public void BtnReplaceClick()
        {
            SeniorEditorReplace();

            TraceUtil.TraceEvent(2004);//高级编辑点击替换
        }

        public void BtnPreSufClick()
        {
            SeniorEditorPreSuffix();

            TraceUtil.TraceEvent(2005);//高级编辑点击增加修饰词
        }

        /// <summary>
        /// Entry point for the edit icons in grid cells. The clicked image's DataContext must be a
        /// PlanModel, and propertyName selects which field enters edit mode or which dialog opens.
        /// </summary>
        public void EditImg_MouseUp(object sender, string propertyName)
        {
            Image image = sender as Image;
            if (image == null)
            {
                return;
            }
            var model = image.DataContext as PlanModel;
            if (model == null)
            {
                return;
            }

            // A plan type can be edited only for a plan whose status is "本地新增" or whose current
            // type description equals PlanType.Web. Such plans must also confirm the warning that
            // unsuitable content will be removed. Any other plan returns here without entering
            // edit mode.
            if (propertyName.Equals("PlanTypeStates"))
            {
                if (model.StatusName.Equals("本地新增") ||
                    model.PlanTypeStates.Equals(ReflectionHelper.GetEnumDescription(PlanType.Web)))
                {
                    if (!ShowConfirmDialog("切换推广目标", "切换推广目标后，管家将删除原推广目标与现推广目标不适配的内容，确定切换推广目标吗？"))
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            // Existing editing flags are cleared before SetPlanModelOrUpdateOthers sets the flag
            // for the clicked property.
            model.ClearEditingTag(false);
            SetPlanModelOrUpdateOthers(propertyName, model);
        }

        /// <summary>
        /// The text and combo fields (name, budget, mobile price rate, pause, join union, plan
        /// type) only raise IsEditing flags for their inline editors. Schedule, regions, negative
        /// words and store open dialogs that act on SelectedUUIDs rather than on this model.
        /// BudgetOfflineTimeStates and any unknown name do nothing.
        /// </summary>
        private void SetPlanModelOrUpdateOthers(string propertyName, PlanModel model)
        {
            switch (propertyName)
            {
                case "Name":
                    model.IsEditingName = true;
                    break;

                case "BudgetName":
                    model.IsEditingBudget = true;
                    break;

                case "MobilePriceRate":
                    model.IsEditingMobilePriceRate = true;
                    break;

                case "PauseName":
                    model.IsEditingPause = true;
                    break;

                case "JoinUnionName":
                    model.IsEditingJoinUnion = true;
                    break;

                case "ScheduleStates":
                    UpdateSchedule();
                    break;

                case "RegionsStates":
                    UpdateRegions();
                    break;

                case "NegativeWordsStates":
                    UpdateNegativeWord();
                    break;

                // The combo box is shown only for a plan whose status is "本地新增". A Web-type plan
                // with another status still gets IsEditingPlanType set, but its combo box stays
                // collapsed.
                case "PlanTypeStates":
                    if (!model.StatusName.Equals("本地新增"))
                    {
                        model.CmbPlanTypeIsEditing = Visibility.Collapsed;
                    }
                    else
                    {
                        model.CmbPlanTypeIsEditing = Visibility.Visible;
                    }
                    model.IsEditingPlanType = true;
                    model.IsComboBoxPlanType = true;
                    break;

                case "StoreStates":
                    UpdateStore();
                    break;
                case "BudgetOfflineTimeStates":
                    break;
            }
        }

        /// <summary>
        /// Commits an inline text edit when the text box loses focus. The text is trimmed and
        /// passed through MyTools.ReplaceSpace before the model update for the matching property.
        /// The tag, local-state, database and reload steps below run for every propertyName,
        /// including ones the switch does not match.
        /// </summary>
        public void DGList_Cell_LostFocus(object sender, string propertyName)
        {
            var textBox = sender as TextBox;

            if (textBox == null)
            {
                return;
            }
            var model = textBox.DataContext as PlanModel;
            if (model == null)
            {
                return;
            }
            // The cleaned value is handed to the model's Update methods, so the model receives the
            // normalized string, never the raw text.
            string value = MyTools.ReplaceSpace(textBox.Text.Trim());
            switch (propertyName)
            {
                case "Name":
                    model.UpdateName(value);

                    TraceUtil.TraceEvent(2101);//修改计划的名称
                    break;

                case "BudgetName":
                    model.UpdateBudget(value);
                    TraceUtil.TraceEvent(2102);//修改计划的每日预算
                    break;

                case "MobilePriceRate":
                    model.UpdateMobilePriceRate(value);

                    TraceUtil.TraceEvent(2108);//修改计划的移动出价比例
                    break;
            }

            //更新本地状态和变成更新
            model.UpdateTag();
            model.UpdateLocalState();

            //保存到数据库
            _business.Update(DbKey, model.Entity);
            // After the save, the editing flags are cleared so the cell leaves edit mode. Then
            // only this plan's tree node is refreshed, and the selected rows are reloaded.
            model.ClearEditingTag(false);
            PlanTree.NodesPlanUpdate(DbKey, CurrentAccountUUID, new List<string>() { model.UUID });
            LoadingSelected();
        }

        /// <summary>
        /// Commits a combo-box choice for pause, join union or plan type, then saves it the same
        /// way a text edit is saved.
        /// </summary>
        public void DGList_Cell_SelectionChanged(object sender, SelectionChangedEventArgs e, string propertyName)
        {
            var comboBox = sender as ComboBox;
            // Selection changes that happen while the drop-down is closed are ignored. This
            // includes a change with no selected item, so only a choice made from the open list is
            // saved.
            if (comboBox == null || comboBox.SelectedItem == null || !comboBox.IsDropDownOpen)
            {
                return;
            }
            var model = comboBox.DataContext as PlanModel;
            if (model == null)
            {
                return;
            }

            // The items are expected to be ComboBoxItem instances. Their Content text is the value
            // passed to the model's Update method.
            string value = (comboBox.SelectedItem as ComboBoxItem).Content.ToString();

            // The plan type is captured before the switch, so UpdatePlanType receives the type the
            // plan had before this edit.
            PlanType oldPlanType = model.Entity.PlanType;
            switch (propertyName)
            {
                case "PauseName":
                    model.IsEditingPause = true;
                    model.UpdatePause(value);
                    TraceUtil.TraceEvent(2111);//修改计划的启用暂停
                    break;

                case "JoinUnionName":
                    model.IsEditingJoinUnion = true;
                    model.UpdateJoinUnion(value);
                    TraceUtil.TraceEvent(2110);//修改计划的是否联盟
                    break;

                case "PlanTypeStates":
                    model.IsEditingPlanType = true;
                    model.IsComboBoxPlanType = true;

                    // When UpdatePlanTypeStore returns false, the method leaves before the tag,
                    // local-state and database steps, so nothing is saved.
                    if (!model.UpdatePlanTypeStore(value))
                    {
                        return;
                    } 
                    TraceUtil.TraceEvent(2103);//修改计划的推广目标
                    break;

            }

            //更新本地状态和变成更新
            model.UpdateTag();
            model.UpdateLocalState();

            //保存到数据库
            DbKey = BAccount.GetDBKey();
            // A plan-type change goes through UpdatePlanType with the old type. The pause and
            // join-union changes use the plain Update.
            if (propertyName == "PlanTypeStates")
            {
                _business.UpdatePlanType(DbKey, model.Entity, oldPlanType);
            }
            else
            {
                _business.Update(DbKey, model.Entity);
            }
            model.ClearEditingTag(false);
            LoadingSelected();
        }
        #endregion
        #region 系列事件

        /// <summary>
        /// 账户改变事件
        /// </summary>
        public void Handle(AccountChangedMessage message)
        {
        }
        /// <summary>
        /// ADtype改变事件
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AdTypeChangedMessage message)
        {
            // The advanced filter button is shown only for the PC ad type and collapsed for every
            // other ad type.
            Visibility isVisiable = BAccount.CurrentAdType == MelrorixAdTypes.PC ? Visibility.Visible : Visibility.Collapsed; 
            BtmAdvancedFilter.Visibility = isVisiable;
        }

        #endregion

        /// <summary>
        /// Builds the query for loading the list. Planuuid comes from BPlan.CurrentPlan and is null
        /// when there is none. The search text, search type, exact flag, sort columns and filters
        /// are copied from the list's current state.
        /// </summary>
        public override SearchCondition GetSearchCondition()
        {
            return new SearchCondition()
            {
                Planuuid = BPlan.CurrentPlan == null ? null : BPlan.CurrentPlan.Planuuid,
                IsExactSearch = IsExactSearch,
                SearchText = this.MelrorixContext.SearchText,
                SearchConType = this.MelrorixContext.SearchConType,
                OrderColumnList = OrderColumns,
                SearchFilters = this.SearchFilters,
            };
        }

        /// <summary>
        /// Turns a clicked grid column name into database sort columns. Replace removes every "C_"
        /// in the name, and the result is appended to OrderColumns, which this method does not
        /// clear itself. For example, "C_ScheduleStates" becomes "ScheduleStates" and adds
        /// OrderColumn("Schedule", isAsc). Names not listed, such as the store, plan type and
        /// schedule price factor columns, fall to the default: IsNew, then CpcPlanId.
        /// </summary>
        public override void SetOrderColumnsAfterHeaderClick(string name, bool isAsc)
        {
            switch (name.Replace("C_", ""))
            {
                case "Tag":
                    OrderColumns.Add(new OrderColumn("Tag", isAsc));
                    break;
                case "LocalState":
                    OrderColumns.Add(new OrderColumn("LocalState", isAsc));
                    break;
                case "Status":
                    OrderColumns.Add(new OrderColumn("Status", isAsc));
                    break;
                case "Pause":
                    OrderColumns.Add(new OrderColumn("Pause", isAsc));
                    break;
                case "CpcPlanName":
                    OrderColumns.Add(new OrderColumn("CpcPlanName", isAsc));
                    break;
                case "Budget":
                    OrderColumns.Add(new OrderColumn("Budget", isAsc));
                    break;
                case "ScheduleStates":
                    OrderColumns.Add(new OrderColumn("Schedule", isAsc));
                    break;
                case "RegionsStates":
                    OrderColumns.Add(new OrderColumn("Regions", isAsc));
                    break;
                case "MobilePriceRate":
                    OrderColumns.Add(new OrderColumn("MobilePriceRate", isAsc));
                    break;
                case "NegativeWordsStates":
                    OrderColumns.Add(new OrderColumn("NegativeWords", isAsc));
                    break;
                case "JoinUnion":
                    OrderColumns.Add(new OrderColumn("JoinUnion", isAsc));
                    break;
                case "BudgetOfflineTimeStates":
                    OrderColumns.Add(new OrderColumn("OfflineTime", isAsc));
                    break;

                case "RCost":
                    OrderColumns.Add(new OrderColumn("RCost", isAsc));
                    break;
                case "RClick":
                    OrderColumns.Add(new OrderColumn("RClick", isAsc));
                    break;
                case "RImpression":
                    OrderColumns.Add(new OrderColumn("RImpression", isAsc));
                    break;
                case "RCpc":
                    OrderColumns.Add(new OrderColumn("RCpc", isAsc));
                    break;
                case "RCtr":
                    OrderColumns.Add(new OrderColumn("RCtr", isAsc));
                    break;
                case "RAvgRank":
                    OrderColumns.Add(new OrderColumn("RAvgRank", isAsc));
                    break;
                case "RTs":
                    OrderColumns.Add(new OrderColumn("RTs", isAsc));
                    break;
                case "RKeyCount":
                    OrderColumns.Add(new OrderColumn("RKeyCount", isAsc));
                    break;

                default:
                    OrderColumns.Add(new OrderColumn("IsNew", isAsc));
                    OrderColumns.Add(new OrderColumn("CpcPlanId", isAsc));
                    break;
            }

            TraceUtil.TraceEvent(2011);//推广计划点击排序
        }

        /// <summary>
        /// Reapplies visibility after the ad type changes. The plan-type combo box on the add
        /// dialog follows isShow, while its label does the opposite. The three edit-panel controls
        /// follow isShow as well.
        /// </summary>
        public override void RefreshChannelUI()
        {
             AddViewModel addViewModel = IoC.Get<AddViewModel>();

            bool isBaiduAdtype = BAccount.CurrentAdType == MelrorixAdTypes.PC;
             Visibility isShow = isBaiduAdtype ? Visibility.Visible : Visibility.Collapsed;
            ColumnMobilePriceRate.Visibility = isShow;
            ColumnJoinUnion.Visibility = isShow;
            ColumnRImpression.Visibility = isShow;
            ColumnRCtr.Visibility = isShow;
            ColumnPlanType.Visibility= isShow;
            ((EditViewModel)EditViewModel).CmMobilePriceRate.Visibility = isShow;
            ((EditViewModel)EditViewModel).CmJoinUnion.Visibility = isShow;
            ((EditViewModel)EditViewModel).CmPlanTypeStore.Visibility = isShow;
            
            addViewModel.PlanTypeCbo.Visibility = isShow;
            addViewModel.PlanTypeLbl.Visibility = isBaiduAdtype? Visibility.Collapsed : Visibility.Visible;

            // The paste menu item is shown only when the shared edit model holds data, unless the
            // current ad type is PC and the data came from a Mobile source. For example, PC with a
            // Mobile source hides it, and Mobile with a PC source shows it.
            bool isShowSticky = !MyApplication.EditModel.IsEmpty && (BAccount.CurrentAdType != MelrorixAdTypes.PC || MyApplication.EditModel.FromDBKey.AdType != MelrorixAdTypes.Mobile);
            MIPaste.Visibility = isShowSticky ? Visibility.Visible : Visibility.Collapsed;
            // The store column and the edit-panel store control need both the store_plan_sample
            // account flag and the PC ad type. The isShow line above may show the store control, and this
            // branch hides it again when the flag is off.
            if (CheckIsSmallAccountStore())
            {
                ColumnStore.Visibility = Visibility.Visible;
            }
            else
            {
                ColumnStore.Visibility = Visibility.Collapsed;
                ((EditViewModel)EditViewModel).CmPlanTypeStore.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 添加推广计划
        /// </summary>
        /// <returns></returns>
        public bool PlanAdd(bool continueVisible = true)
        {
            // ContinueVisible decides whether the add dialog offers continued creation.
            // PlanAdd(false) hides that option.
            var addViewModel = IoC.Get<AddViewModel>();
            addViewModel.ContinueVisible = continueVisible?Visibility.Visible:Visibility.Collapsed;
            // The list reloads only when the dialog returns true. A false or null result leaves
            // the list as it is.
            bool? b = IoC.Get<IWindowManager>().ShowDialog(addViewModel);
            //新增加计划以后，刷新该计划
            if (b != null && b.Value == true)
            {
                Loading();

                TraceUtil.TraceEvent(2001);//新增加计划以后，刷新该计划
            }

            //连续建立-启动推广组的新增
            if (addViewModel.Continue)
            {
                MyApplication.C_Group.GroupAdd(false);
            }

            return true;
        }

        /// <summary>
        /// The context-menu version of PlanAdd. It uses the base ShowWindow helper and leaves
        /// ContinueVisible unchanged.
        /// </summary>
        public override void DoAdd()
        {
            AddViewModel addViewModel = IoC.Get<AddViewModel>();

            //新增加计划以后，刷新该计划
            if (ShowWindow(addViewModel))
            {
                Loading();

                TraceUtil.TraceEvent(2001);//点击右击菜单栏中新建
            }

            //连续建立-启动推广组的新增
            if (addViewModel.Continue)
            {
                MyApplication.C_Group.GroupAdd(false);
            }
        }


        /// <summary>
        /// Copy marks the shared edit model as a plan copy, then writes a header row and one
        /// tab-separated row per selected plan to clipboardText.
        /// </summary>
        public override void DoCopy(StringBuilder clipboardText)
        {
            MyApplication.EditModel.OperateType = OperateType.Copy;
            MyApplication.EditModel.EditType = Melrorix.MyControl.MyControl.TabItem.plan;
            //加入全局编辑对象
            List<MPlan> clips = new List<MPlan>();

            AddPlanTabHeader(clipboardText);

            // Plans are loaded from the database by SelectedUUIDs, not taken from the grid rows.
            // This gives the clipboard and the staged plans the saved field values.
            List<MPlan> Plans = BPlan.GetPlanByUuids(DbKey, SelectedUUIDs);
            foreach (MPlan item in Plans)
            {
                // The staged plans get the current time as both their creation and update time
                // before they are stored in the edit model.
                item.CreateTime = DateTime.Now;
                item.UpdateTime = DateTime.Now;
                clips.Add(item);

                SetClipboardText(clipboardText, item);
            }
            MyApplication.EditModel.SetDataValue(clips);
        }

        /// <summary>
        /// Appends one tab-separated, CRLF-terminated row for a plan. The column order must match
        /// AddPlanTabHeader for the same isShowReport value.
        /// </summary>
        private void SetClipboardText(StringBuilder clipboardText, MPlan item)
        {
            // Null word arrays join to empty strings. Exact negatives are appended after a '|'
            // only when there are any. For example, ["a","b"] with ["c"] gives "a|c" joined as
            // "a,b|c", and ["a","b"] with null gives "a,b".
            var Negative = String.Join(",", item.NegativeWords == null ? new string[] { } : item.NegativeWords);
            var ExactNegative = String.Join(",", item.ExactNegativeWords == null ? new string[] { } : item.ExactNegativeWords);

            // When this holds, the schedule column is written from SchedulePriceFactors. Otherwise
            // it is written from Schedule.
            bool isSmallAccount = CheckIsSmallAccountOrFullAccount();

            if (isShowReport)//是否显示报告
            {
                // RCtr is divided by 10000 and shown with a percent sign. For example, 1234 gives
                // 0.1234, written as "0.12%". RCpc is divided by 1000000, so 2500000 becomes
                // "2.50". RCost is only formatted to two decimals.
                double value = Convert.ToDouble(item.RCtr) / 10000;//点击率（放大了10000倍）
                var ctr = value.ToString("0.00") + "%";
                value = item.RCpc.MyToDouble() / 1000000;
                var avgPrice = value.ToString("0.00");
                value = MyConvert.ToDouble(item.RCost);
                var cost = value.ToString("0.00");

                if (isSmallAccount)
                {
                    // Column {9} stays empty, matching the "到达预算下限时间" header. It is followed by
                    // cost, average click price, clicks, impressions and click rate.
                    clipboardText.AppendFormat(
                    "{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}\t{12}\t{13}\t{14}\r\n",
                    item.CpcPlanName,
                    PlanValue.StatusStr(item.Status, item.Tag),
                    PlanValue.PauseStr(item.Pause),
                    PlanValue.BudgetValue(MyTools.MyToInt64(item.Budget)),
                    PlanValue.SchedulePriceFactorsToString(item.SchedulePriceFactors.ToArray()),
                    RegionService.GetAreaToString(item.Regions),
                    item.MobilePriceRate.ToString(),
                    Negative + (!string.IsNullOrEmpty(ExactNegative) ? '|' + ExactNegative : string.Empty),
                    PlanValue.JoinUnionStr(item.JoinUnion),
                    string.Empty,
                      cost,
                  avgPrice,
                    item.RClick,
                    item.RImpression,
                    ctr
                    );
                }
                else
                {
                    clipboardText.AppendFormat(
                   "{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}\t{12}\t{13}\t{14}\r\n",
                   item.CpcPlanName,
                   PlanValue.StatusStr(item.Status, item.Tag),
                   PlanValue.PauseStr(item.Pause),
                   PlanValue.BudgetValue(MyTools.MyToInt64(item.Budget)),
                   PlanValue.ScheduleToString(item.Schedule.ToArray()),
                   RegionService.GetAreaToString(item.Regions),
                   item.MobilePriceRate.ToString(),
                   Negative + (!string.IsNullOrEmpty(ExactNegative) ? '|' + ExactNegative : string.Empty),
                   PlanValue.JoinUnionStr(item.JoinUnion),
                   string.Empty,
                     cost,
                 avgPrice,
                   item.RClick,
                   item.RImpression,
                   ctr
                   );
                }
            }
            else
            {
                // Without report figures, ten columns are written, and the last one is empty to
                // match the empty final header cell.
                if (isSmallAccount)
                {
                    clipboardText.AppendFormat(
                        "{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\r\n",
                        item.CpcPlanName, //字段排序，要与Sogou7.0.3.0一致，方便粘贴
                        PlanValue.StatusStr(item.Status, item.Tag),
                        PlanValue.PauseStr(item.Pause),
                        PlanValue.BudgetValue(MyTools.MyToInt64(item.Budget)),
                        PlanValue.SchedulePriceFactorsToString(item.SchedulePriceFactors.ToArray()),
                        RegionService.GetAreaToString(item.Regions),
                        item.MobilePriceRate.ToString(),
                         Negative + (!string.IsNullOrEmpty(ExactNegative) ? '|' + ExactNegative : string.Empty),
                         PlanValue.JoinUnionStr(item.JoinUnion),
                        string.Empty);
                }
                else
                {
                    clipboardText.AppendFormat(
                     "{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\r\n",
                     item.CpcPlanName, //字段排序，要与Sogou7.0.3.0一致，方便粘贴
                     PlanValue.StatusStr(item.Status, item.Tag),
                     PlanValue.PauseStr(item.Pause),
                     PlanValue.BudgetValue(MyTools.MyToInt64(item.Budget)),
                     PlanValue.ScheduleToString(item.Schedule.ToArray()),
                     RegionService.GetAreaToString(item.Regions),
                       item.MobilePriceRate.ToString(),
                       Negative + (!string.IsNullOrEmpty(ExactNegative) ? '|' + ExactNegative : string.Empty),
                         PlanValue.JoinUnionStr(item.JoinUnion),
                         string.Empty);
                }
            }
        }
        /// <summary>
        /// True only when the account passes the "plantime_sample" check and the ad type is PC. It
        /// decides the schedule editor, the schedule column copied to the clipboard, and the
        /// schedule filter field.
        /// </summary>
        private static bool CheckIsSmallAccountOrFullAccount()
        {
            return BAccount.IsSmallAccountOrFullAccount("plantime_sample") && BAccount.CurrentAdType == MelrorixAdTypes.PC;
        }

        /// <summary>
        /// True only when the account passes the "store_plan_sample" check and the ad type is PC.
        /// It controls the store column, the edit-panel store control and the store option in the
        /// plan-type filter.
        /// </summary>
        private static bool CheckIsSmallAccountStore()
        {
            return BAccount.IsSmallAccountOrFullAccount("store_plan_sample") && BAccount.CurrentAdType == MelrorixAdTypes.PC;
        }

        /// <summary>
        /// Writes the header row for the clipboard. Its column count and order must match what
        /// SetClipboardText writes for the same isShowReport value.
        /// </summary>
        private void AddPlanTabHeader(StringBuilder sb)
        {
            if (isShowReport)
            {
                sb.AppendFormat("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}\t{12}\t{13}\t{14}\r\n",
                   "推广计划名称", "计划状态", @"启用\暂停", "每日预算", "投放时段", "投放地区", "移动出价比例", "否定关键词", "内容关联", "到达预算下限时间", "消耗", "点击均价", "点击数", "展示数", "点击率");
            }
            else
            {
                sb.AppendFormat("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\r\n",
                  "推广计划名称", "计划状态", @"启用\暂停", "每日预算", "投放时段", "投放地区", "移动出价比例", "否定关键词", "内容关联", string.Empty);
            }
        }

        /// <summary>
        /// Cut builds the same clipboard text and staged plans as copy. The only difference is that
        /// the shared edit model's OperateType is set to Cut.
        /// </summary>
        public override void DoCut(StringBuilder clipboardText)
        {
            MyApplication.EditModel.OperateType = OperateType.Cut;
            MyApplication.EditModel.EditType = Melrorix.MyControl.MyControl.TabItem.plan;
            //加入全局编辑对象
            List<MPlan> clips = new List<MPlan>();
            AddPlanTabHeader(clipboardText);

            List<MPlan> Plans = BPlan.GetPlanByUuids(DbKey,SelectedUUIDs);
            foreach (MPlan item in Plans)
            {
                item.CreateTime = DateTime.Now;
                item.UpdateTime = DateTime.Now;
                clips.Add(item);
                SetClipboardText(clipboardText, item);
            }

            MyApplication.EditModel.SetDataValue(clips);
        }
        /// <summary>
        /// 设置增量状态栏显示
        /// </summary>
        private void SetIncrementBarShow()
        {
            // The bar is shown only when SelectIsMerged returns a non-empty sequence whose first
            // element is true. An empty result or a false first element collapses it.
            if (!dbSettingBusiness.SelectIsMerged(DbKey).Any())
            {
                IncrementStatusBar.Visibility = Visibility.Collapsed;
                return;
            }

            if (!dbSettingBusiness.SelectIsMerged(DbKey).First())
            {
                IncrementStatusBar.Visibility = Visibility.Collapsed;
                return;
            }
            IncrementStatusBar.Visibility = Visibility.Visible;
        }

        public override void DoPaste()
        {
            // The longer confirmation text is used when pasting into a Mobile account from
            // PC-sourced data. It adds that keyword bids are multiplied by the mobile price rate.
            // Every other combination gets the shorter text.
            string hint = BAccount.CurrentAdType == MelrorixAdTypes.Mobile && MyApplication.EditModel.FromDBKey.AdType == MelrorixAdTypes.PC
                ? "粘贴操作会同时将推广计划下的推广组、关键词、创意、否词、推广目标、推广门店、创意组件绑定关系进行粘贴；由于生态推广为移动流量，为确保竞价正常，关键词出价需要乘以移动出价比例。确定要进行粘贴吗？"
                : "粘贴操作会同时将推广计划下的推广组、关键词、创意、否词、推广目标、推广门店进行粘贴。确定要进行粘贴吗？";
            if (!ShowConfirmDialog(Language.AppErrors.MyPlan_PastePlan_Title, hint))
            {
                return;
            }
            // Paste runs only after confirmation. When the shared search model holds SQL
            // conditions, they are cleared afterwards.
            MyApplication.EditModel.myStateMessage = "粘贴" + MaterialName;
            MyApplication.EditModel.Paste(null);
            if (MyApplication.SearchModel.Sqlwhere != null)
            {
                MyApplication.SearchModel.Sqlwhere.Clear();
            }
        }

        public override void DoExport(string expFilePath)
        {
            // Only the selected plans are written to the export file, read from the database under
            // DbKey.
            GridExport.ExportPlan(DbKey,expFilePath, SelectedUUIDs);
        }

        /// <summary>
        /// Builds the filter popup for a clicked header caption. The caption is mapped through
        /// ColumnTextNameDic to a column name, and DBField is that name with "C_" removed. For
        /// example, "推广计划名称" becomes "C_CpcPlanName" and DBField "CpcPlanName". A column with no
        /// case below, such as the budget offline time column, yields null.
        /// </summary>
        public override Melrorix.MyControl.FilterPopupForm GenerateFilterForm(string header)
        {
            FilterPopupForm FilterPopupForm = null;
            string TitleName = header + ":";
            var ColName = ColumnTextNameDic[header];
            var filterSelectType= new FilterMultiSelectType();
            filterSelectType.ColName = ColName;
            filterSelectType.DBField =filterSelectType.ColName.Replace("C_", "");

            string RateTotalMax = "1000000";//率的最大值
            var smallAcccountPlanFalg = CheckIsSmallAccountOrFullAccount();
            switch (ColName)
            {
                case "C_CpcPlanName":
                    FilterPopupForm = new FilterNameTextPopupForm(EMAdvanceSearchType.EMPLAN, TitleName, filterSelectType);
                    break;
                case "C_Status":
                    // Each status caption is mapped to the stored status code, 11 to 15, and more
                    // than one can be selected.
                    Dictionary<string, string> statusDic = new Dictionary<string, string>();
                    statusDic.Add(Language.AppSetting.Status11String, "11");
                    statusDic.Add(Language.AppSetting.Status12String, "12");
                    statusDic.Add(Language.AppSetting.Status13String, "13");
                    statusDic.Add(Language.AppSetting.Status14String, "14");
                    statusDic.Add(Language.AppSetting.Status15String, "15");
                    filterSelectType.FieldMappings = statusDic;
                    FilterPopupForm = new FilterMultiSelectPopupForm(EMAdvanceSearchType.EMPLAN, TitleName, filterSelectType);
                    break;
                case "C_Pause":
                    Dictionary<string, string> PauseDic = new Dictionary<string, string>();
                    PauseDic.Add(Language.AppSetting.PlanPauseFalseString, "0");
                    PauseDic.Add(Language.AppSetting.PlanPauseTrueString, "1");
                    filterSelectType.FieldMappings = PauseDic;
                    FilterPopupForm = new FilterSingleSelectPopupForm(EMAdvanceSearchType.EMPLAN, TitleName, filterSelectType);
                    break;
                case "C_Budget":
                    Dictionary<string, string> BudgetDic = new Dictionary<string, string>();
                    BudgetDic.Add("不限定额度", "0");
                    BudgetDic.Add("限定额度", "1");
                    filterSelectType.FieldMappings = BudgetDic;
                    FilterPopupForm = new FilterSingleSelectPopupForm(EMAdvanceSearchType.EMPLAN, TitleName, filterSelectType);
                    break;
                // Website and product plan types are always offered. The store type, value 3, is
                // added only when CheckIsSmallAccountStore holds.
                case "C_PlanType":
                    Dictionary<string, string> PlanTypeDic = new Dictionary<string, string>();
                    PlanTypeDic.Add("网站推广", "0");
                    PlanTypeDic.Add("商品推广", "2");
                    if (CheckIsSmallAccountStore())
                    {
                        PlanTypeDic.Add("门店推广", "3");
                    }
                    filterSelectType.FieldMappings = PlanTypeDic;
                    FilterPopupForm = new FilterMultiSelectPopupForm(EMAdvanceSearchType.EMPLAN, TitleName, filterSelectType);
                    break;
                // The store filter compares store counts. Its title keeps the first two characters
                // of the caption: "门店:" becomes "门店", then "数量：" is appended, giving "门店数量：".
                case "C_Store":
                    filterSelectType.DBField = "StoreCount";
                    FilterPopupForm = new FilterReportRangePopupForm1(EMAdvanceSearchType.EMPLAN, TitleName.Substring(0, 2) + "数量：", filterSelectType);
                    break;
                // With the plantime flag, the filter targets SchedulePriceFactors, and all-day
                // means the stored value "[1]". Without the flag, it targets Schedule, and all-day
                // means "[]". Either way, "specified" is the negation of the all-day value.
                case "C_ScheduleStates":
                    Dictionary<string, string> ScheduleStatesDic = new Dictionary<string, string>();
                    if (smallAcccountPlanFalg)
                    {
                        filterSelectType.DBField = "SchedulePriceFactors";
                        filterSelectType.ColName = "C_SchedulePriceFactorsStates";
                        ScheduleStatesDic.Add("全部时段", "[1]");
                        ScheduleStatesDic.Add("指定时段", "!=[1]");
                        filterSelectType.FieldMappings = ScheduleStatesDic;
                    }
                    else
                    {
                        filterSelectType.DBField = "Schedule";
                        ScheduleStatesDic.Add("全部时段", "[]");
                        ScheduleStatesDic.Add("指定时段", "!=[]");
                        filterSelectType.FieldMappings = ScheduleStatesDic;
                    }
                    FilterPopupForm = new FilterSingleSelectPopupForm(EMAdvanceSearchType.EMPLAN, TitleName, filterSelectType);
                    break;
                case "C_RegionsStates":
                    Dictionary<string, string> RegionsStatesDic = new Dictionary<string, string>();
                    // An empty Regions value means the plan uses the account's regions, and
                    // anything else means the plan has its own regions.
                    RegionsStatesDic.Add("使用账户投放地区", "[]");
                    RegionsStatesDic.Add("使用计划投放地区", "!=[]");
                    filterSelectType.FieldMappings = RegionsStatesDic;
                    filterSelectType.DBField = "Regions";
                    FilterPopupForm = new FilterSingleSelectPopupForm(EMAdvanceSearchType.EMPLAN, TitleName, filterSelectType);
                    break;
                case "C_MobilePriceRate":
                    FilterPopupForm = new FilterReportRangePopupForm2(EMAdvanceSearchType.EMPLAN, TitleName, filterSelectType, "");
                    break;
                case "C_NegativeWordsStates":
                    Dictionary<string, string> NegativeDic = new Dictionary<string, string>();
                    NegativeDic.Add("未设置", "0");
                    NegativeDic.Add("已设置否词和精确否词", "1");
                    NegativeDic.Add("仅设置否词", "2");
                    NegativeDic.Add("仅设置精确否词", "3");
                    filterSelectType.FieldMappings = NegativeDic;
                    FilterPopupForm = new FilterMultiSelectPopupForm(EMAdvanceSearchType.EMPLAN, TitleName, filterSelectType);
                    break;
                case "C_JoinUnion":
                    Dictionary<string, string> unionDic = new Dictionary<string, string>();
                    unionDic.Add(Language.AppSetting.Yes, "1");
                    unionDic.Add(Language.AppSetting.No, "0");
                    filterSelectType.FieldMappings = unionDic;
                    FilterPopupForm = new FilterSingleSelectPopupForm(EMAdvanceSearchType.EMPLAN, TitleName, filterSelectType);
                    break;
                case "C_RImpression":
                case "C_RClick":
                case "C_RCost":
                case "C_RAvgRank":
                case "C_RKeyCount":
                case "C_RTs":
                    FilterPopupForm = new FilterReportRangePopupForm1(EMAdvanceSearchType.EMPLAN, TitleName, filterSelectType);
                    break;
                // RateTotalMax is passed as the upper limit only for the average click price and
                // click-rate range filters.
                case "C_RCpc":
                    FilterPopupForm = new FilterReportRangePopupForm1(EMAdvanceSearchType.EMPLAN, TitleName, filterSelectType, RateTotalMax);
                    break;
                case "C_RCtr":
                    FilterPopupForm = new FilterReportRangePopupForm2(EMAdvanceSearchType.EMPLAN, TitleName, filterSelectType, RateTotalMax);
                    break;
            }
            return FilterPopupForm;
        }

        /// <summary>
        /// 推广计划 修改统一调用接口
        /// </summary>
        /// <param name="aUpdateValue">更新参数</param>
        public void UpdateSetting(PlanUpdateValue aUpdateValue)
        {
            _planPresenter = null;
            // The presenter must be attached before the handler subscriptions below, because they
            // are made on _planPresenter.
            AttachPresenter(new PlanPresenter(this, DbKey));

            _planPresenter.OnValidateCompleted += PlanPresenter_OnValidateCompleted;
            _planPresenter.OnUpdateProgressChanged += PlanPresenter_OnUpdateProgressChanged;
            _planPresenter.OnSinglePlanUpdated += PlanPresenter_OnSinglePlanUpdated;
            if (aUpdateValue.SelectedPlans.Count > 1)
            {
                ShowStateProgress = new ShowStateProgress("数据更新中...", () => { MyUpdateEvent(aUpdateValue); });
                ShowStateProgress.ShowDialog();
            }
            else { MyUpdateEvent(aUpdateValue); }
            // The tree refresh covers SelectedUUIDs under the current account, which can differ
            // from the plans in aUpdateValue.
            PlanTree.NodesPlanUpdate(DbKey, BAccount.CurrentAccount.Accountuuid, SelectedUUIDs);
            LoadingSelected();
        }

        /// <summary>
        /// 修改推广计划前的验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">验证参数</param>
        private void PlanPresenter_OnValidateCompleted(object sender, MyValidateArgs e)
        {
            // Only failed validations are recorded, by adding the error code to
            // ErrorMessageViewModel. Successful results are ignored here.
            if (e.Errorcode != ErrorCode.SUCCESSFUL)
            {
                ErrorMessageViewModel.ErrorMessageAdd(e.Errorcode);
                
            }
        }

        /// <summary>
        /// 更新进度变化时调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">更新进度参数</param>
        private void PlanPresenter_OnUpdateProgressChanged(object sender, MyPlanEditProgressArgs e)
        {
            // Each progress step refreshes that plan's tree node. When a progress dialog exists,
            // its text is updated too. For example, plan 3 of 10 shows "编辑推广计划 3/10".
            PlanTree.NodesPlanUpdate(DbKey, e.AccountUuid, new List<string>() { e.PlanUuid });

            if (ShowStateProgress != null)
            {
                string hint = "编辑推广计划 {0}/{1}";
                ShowStateProgress.ReportProgress(0, string.Format(hint, e.CurrentProgress, e.TotalProgress));
            }
        }

        //某个推广计划更新成功之后
        private void PlanPresenter_OnSinglePlanUpdated(object sender, MySinglePlanUpdateArgs e)
        {
            SinglePlanUpdated(e);
        }

        /// <summary>
        /// Refreshes the tree node of the plan that was just updated, using the plan's own account
        /// and plan ids.
        /// </summary>
        private void SinglePlanUpdated(MySinglePlanUpdateArgs e)
        {
            PlanTree.NodesPlanUpdate(DbKey, e.UpdatedPlan.Accountuuid, new List<string>() { e.UpdatedPlan.Planuuid });
        }

        /// <summary>
        /// Runs the field update on the presenter wired in UpdateSetting, then replaces it with a
        /// fresh presenter that has none of the three handlers attached. The next UpdateSetting
        /// wires its own. The edit panel refreshes only when at least one row is selected.
        /// </summary>
        public void MyUpdateEvent(PlanUpdateValue v)
        {
            //调用presenter的相关方法，实现相关更新功能。
            _planPresenter.UpdateByField(v);

            //更新结束后，从数据库重新获取
            AttachPresenter(new PlanPresenter(this, DbKey));

            if (SelectedUUIDs == null || SelectedUUIDs.Count < 1)
            {
                return;
            }
            EditViewModel.RefreshUI();
        }

        /// <summary>
        /// 编辑投放时段
        /// </summary>
        /// <param name="isBatch">批量修改</param>
        /// <param name="isScheduleDifferent">不同的投放时段</param>
        public void UpdateSchedule(bool isBatch = false,bool isScheduleDifferent = false)
        {
            bool smallAcccountPlanFalg = CheckIsSmallAccountOrFullAccount();
            PlansToUpdate = BPlan.GetPlanByUuids(DbKey, SelectedUUIDs);

            if (PlansToUpdate == null || PlansToUpdate.Count < 1)
            {
                return;
            }
           
            if (smallAcccountPlanFalg)
            {
                var model = IoC.Get<EditScheduleViewModel>();
                model.InitData(PlansToUpdate);
                EditSchedulePrice(isBatch, model);
            }
            else
            {
                ShowSetTime t = new ShowSetTime();
                t.PlansToUpdateList = PlansToUpdate;
                //批量修改投放时段时，led新需求需要把每个计划的投放时段清空
                AddPlansToUpdateListSchedule(isScheduleDifferent, t);
                
                if (t.ShowDialog(MainWindowOwner) == DialogResult.OK)
                {
                    // Replace-all applies one schedule list to every plan in a single update.
                    // Otherwise each plan gets its own update, with its own schedule from
                    // PlanScheduleTypeDic.
                    if (t.ck_ReplaceAll.Checked)
                    {
                        PlanUpdateValue v = new PlanUpdateValue();
                        v.Type = PlanUpdateValue.EType.Schedule;
                        v.Schedules = t.ListPlanScheduleType;
                        v.SelectedPlans = PlansToUpdate;
                        this.UpdateSetting(v);
                    }
                    else
                    {
                        foreach (var kvp in t.PlanScheduleTypeDic)
                        {
                            var updateList = new List<MPlan> { kvp.Key };
                            PlanUpdateValue v = new PlanUpdateValue();
                            v.Type = PlanUpdateValue.EType.Schedule;
                            v.Schedules = kvp.Value;
                            v.SelectedPlans = updateList;
                            this.UpdateSetting(v);
                        }
                    }
                    // isBatch only selects which trace event is recorded. The update steps are the
                    // same either way.
                    TraceUtil.TraceEvent(isBatch ? 2205 : 2105, PlansToUpdate.Count);//编辑推广计划时间
                }
            }
        }

        /// <summary>
        /// For a multi-plan edit whose plans have differing schedules, each plan's Schedule is
        /// reset to a single default MSchedule before the dialog opens. A single plan, or
        /// isScheduleDifferent false, leaves the schedules unchanged.
        /// </summary>
        private void AddPlansToUpdateListSchedule(bool isScheduleDifferent, ShowSetTime t)
        {
            if (isScheduleDifferent && PlansToUpdate.Count > 1)
            {
                for (int i = 0; i < PlansToUpdate.Count; i++)
                {
                    t.PlansToUpdateList[i].Schedule.Clear();
                    t.PlansToUpdateList[i].Schedule.Add(new MPlan.MSchedule());
                }
            }
        }

        /// <summary>
        /// Shows the schedule price dialog. Only a true result saves, and the factors are read only
        /// when the model is an EditScheduleViewModel.
        /// </summary>
        private void EditSchedulePrice(bool isBatch, IScreen model)
        {
            var b=IoC.Get<IWindowManager>().ShowDialog(model);

            if (b != null && b.Value == true)
            {
                PlanUpdateValue v = new PlanUpdateValue();
                // Schedule price factors are saved under the SchedulePriceFactors update type.
                v.Type = PlanUpdateValue.EType.SchedulePriceFactors;
                if (model is EditScheduleViewModel)
                {
                    v.SchedulePriceFactors = (model as EditScheduleViewModel).MSchedulePriceFactors;
                }
                v.SelectedPlans = PlansToUpdate;
                this.UpdateSetting(v);
                TraceUtil.TraceEvent(isBatch ? 2206 : 2106, PlansToUpdate.Count);
            }

        }



        /// <summary>
        /// 修改投放地区
        /// </summary>
        public void UpdateRegions(bool isBatch = false)
        {
            PlansToUpdate = BPlan.GetPlanByUuids(DbKey, SelectedUUIDs);
            List<MPlan> selectedPlans = new List<MPlan>();
            List<MPlan> AccountRegionFlagPlans = new List<MPlan>();//标识需要修改的投放地区是否是账户投放区域的内容
            foreach (var item in PlansToUpdate)
            {
                selectedPlans.Add(item);
            }

            if (selectedPlans == null || selectedPlans.Count < 1)
            {
                return;
            }
            bool isAccountRegions = true;
            foreach (MPlan plan in selectedPlans)//判断是否全为账户投放地区
            {
                if (plan.IsAccountRegions != 1)
                {
                    isAccountRegions = false;//只要有一个为否，则设置全部修改，并且将信息保存到AccountRegionFlagPlans
                    AccountRegionFlagPlans.Add(plan);
                }
            }
            ShowRegions showRegions = new ShowRegions(selectedPlans.Count(), isAccountRegions, true);//区域修改
            if (isAccountRegions)
            {
                showRegions.PlansToUpdateList = selectedPlans;//修改全部投放区域
            }
            else
            {
                showRegions.PlansToUpdateList = AccountRegionFlagPlans;//只修改修改非账户投放区域部分
            }
            if (showRegions.ShowDialog(MainWindowOwner) == DialogResult.OK)
            {
                // When the result does not use account regions, replace-all is unchecked and the
                // dialog reports a change, each plan is saved separately with its own Regions. Any
                // other outcome saves showRegions.Values to all selected plans in one update.
                if (!showRegions.IsAccountRegions && !showRegions.ck_ReplaceAll.Checked && showRegions.isModify)
                {
                    foreach (MPlan plan in showRegions.PlansToUpdateList)
                    {
                        List<MPlan> PlanList = new List<MPlan>();
                        PlanList.Add(plan);
                        this.UpdateSetting(new PlanUpdateValue
                        {
                            Type = PlanUpdateValue.EType.Regions,
                            Regions = PlanList[0].Regions,
                            SelectedPlans = PlanList,
                            IsAccountRegions = showRegions.IsAccountRegions,
                        });
                    }
                }
                else
                {

                    this.UpdateSetting(new PlanUpdateValue
                    {
                        Type = PlanUpdateValue.EType.Regions,
                        Regions = showRegions.Values,
                        SelectedPlans = selectedPlans,
                        IsAccountRegions = showRegions.IsAccountRegions,
                    });
                }
                TraceUtil.TraceEvent(isBatch ? 2207 : 2107, PlansToUpdate.Count);//编辑推广计划投放地区
            }
        }

        /// <summary>
        /// 修改内容关联
        /// </summary>
        public void UpdateJoinUnion()
        {
            PlansToUpdate = BPlan.GetPlanByUuids(DbKey, SelectedUUIDs);
            if (PlansToUpdate == null || PlansToUpdate.Count < 1)
            {
                return;
            }
            MyUnionForm f = new MyUnionForm(PlansToUpdate[0].JoinUnion);
            if (DialogResult.OK == f.ShowDialog(MainWindowOwner))
            {
                this.UpdateSetting(new PlanUpdateValue
                {
                    Type = PlanUpdateValue.EType.JoinUnion,
                    Value = f.IsUnion,
                    SelectedPlans = PlansToUpdate
                });
            }
            TraceUtil.TraceEvent(2210, PlansToUpdate.Count);//编辑推广计划是否联盟
        }

        /// <summary>
        /// 修改否定关键词
        /// </summary>
        public void UpdateNegativeWord(bool isBatch = false)
        {
            MyPlanNegativeWordsDlg c = new MyPlanNegativeWordsDlg();
            LoadNegatives(c);
            if (c.ShowDialog(MainWindowOwner) == DialogResult.OK)
            {
                // If any entered negative or exact negative word equals a keyword of the selected
                // plans, a warning is shown and nothing is saved.
                if (NegativeWordsCheck(PlansToUpdate, c.NegativeWords, c.ExactNegativeWords))
                {
                    MyMessageDialog msg = new MyMessageDialog(Language.AppErrors.System_Title_Warning, "否定关键词与精确否定关键词不能设置账户中已经购买的关键词，请重新设置！", DialogType.WARNING, MessageBoxButtons.OK);
                    msg.Show(MainWindowOwner);
                    return;
                }
                this.UpdateSetting(new PlanUpdateValue
                {
                    Type = PlanUpdateValue.EType.NegativeWords,
                    SelectedPlans = PlansToUpdate,
                    NegativeWords = c.NegativeWords,
                    ExactNegativeWords = c.ExactNegativeWords
                });
                TraceUtil.TraceEvent(isBatch ? 2209 : 2109, PlansToUpdate.Count);//编辑推广计划否定\精确否定词
            }
        }
        /// <summary>
        /// 修改门店操作
        /// </summary>
        public void UpdateStore(bool isBatch = false, string btnContent = "")
        {
            PlansToUpdate = BPlan.GetPlanByUuids(DbKey, SelectedUUIDs); //更新的计划
            if (PlansToUpdate == null || !PlansToUpdate.Any()) //如果为空或个数小于1
            {
                return;
            }
            foreach (var item in PlansToUpdate)
            {
                if (item.PlanType != (int)PlanType.Store) //如果不是门店类型的计划
                {
                    return; //不编辑门店
                }
            }
            var model = IoC.Get<EditStoreViewModel>(); //获取EditStoreViewModel的实例
            // When the button shows "<各异>", the selected plans' stores differ, so the dialog
            // starts with an empty store list. Otherwise it starts from the first plan's stores.
            if (btnContent == "<各异>") //门店为<各异>
            {
                model.Init(BAccount.CurrentAccount, new List<PlanStore>()); //初始化model
            }
            else
            {
                model.Init(BAccount.CurrentAccount, PlansToUpdate.First().Store); //使用首条记录初始化
            }
            var b = IoC.Get<IWindowManager>().ShowDialog(model); //显示门店编辑窗口
            if (b != null && b.Value)   //如果确认
            {
                var planStore = model.GetStoreType(model.SelectedStores); //获取当前选择的门店；只包含Type和StoreId属性
                List<MPlan> updatePlanList = new List<MPlan>(); //创建修改计划列表
                List<MPlan> PlansToUpdateCopy = new List<MPlan>();
                foreach (var item in PlansToUpdate)
                {
                    PlansToUpdateCopy.Add(item);
                }

                // Each plan's Store is replaced with a new list holding the chosen stores. An
                // update is then sent through UpdateSetting with those stores.
                foreach (var plan in PlansToUpdateCopy) //对原始数据进行修改
                {
                    plan.Store = new List<PlanStore>(); //先清空门店
                    foreach (var store in planStore)
                    {
                        plan.Store.Add(store);
                    }

                    updatePlanList.Add(plan);
                    var planValue = new PlanUpdateValue //更新Store
                    {
                        Type = PlanUpdateValue.EType.Store,
                        SelectedPlans = updatePlanList,
                        Stores = planStore
                    };

                    UpdateSetting(planValue); //更新设置
                }

                TraceUtil.TraceEvent(isBatch ? 2204 : 2104, PlansToUpdate.Count);//修改门店
            }
        }


        /// <summary>
        /// 初始化/刷新否词列表
        /// </summary>
        public void LoadNegatives(MyPlanNegativeWordsDlg negtiveWords)
        {
            PlansToUpdate = BPlan.GetPlanByUuids(DbKey, SelectedUUIDs);
            if (PlansToUpdate == null || PlansToUpdate.Count < 1) return;
            MPlan plan = PlansToUpdate[0];
            if (PlansToUpdate.Count == 1)
            {

                negtiveWords.textBox_negativeWords.Lines = plan.NegativeWords;
                negtiveWords.textBox_exactNegativeWords.Lines = plan.ExactNegativeWords;
                if (plan.ExactNegativeWords != null)
                {
                    // SharedExcatNegative and SharedNegative get new lists, so later edits to them
                    // leave the plan's own arrays unchanged.
                    negtiveWords.SharedExcatNegative = new List<string>(plan.ExactNegativeWords);
                }
                else
                {
                    negtiveWords.SharedExcatNegative = new List<string>();
                }
                if (plan.NegativeWords != null)
                {
                    negtiveWords.SharedNegative = new List<string>(plan.NegativeWords);
                }
                else
                {
                    negtiveWords.SharedNegative = new List<string>();
                }
                //4：后面的activeForm的plan设置为当前计划
                negtiveWords.CurrentPlans.Add(plan);
            }
            else
            {
                //2:否定关键词和精确否定词
                HashSet<string> lstNew = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                HashSet<string> lstNewExact = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                //创建前面的HashSet，此时取列表的第一个元素，因为此计划列表中，至少有两条元素
                HashSet<string> SharedNegative = new HashSet<string>(StringComparer.OrdinalIgnoreCase); ;
                HashSet<string> SharedExcatNegative = new HashSet<string>(StringComparer.OrdinalIgnoreCase); ;
                // firstPlan is cleared after the first plan, whether or not that plan had words. A
                // first plan with null NegativeWords therefore leaves the shared set empty, and
                // once the set is empty, later plans do not refill it.
                bool firstPlan = true;
                foreach (MPlan item in PlansToUpdate)
                {

                    // A plan with a null word array is skipped and does not narrow the
                    // intersection.
                    if (item.NegativeWords != null)
                    {
                        if (firstPlan)
                            foreach (string currentKeyword in item.NegativeWords)
                            {
                                if (!SharedNegative.Contains(currentKeyword))
                                    SharedNegative.Add(currentKeyword);
                            }
                        else if (SharedNegative.Count != 0)
                        {
                            foreach (string currentKeyword in item.NegativeWords)
                            {
                                // 如果有重复的关键词，则使用
                                if (SharedNegative.Contains(currentKeyword) && !lstNew.Contains((currentKeyword)))
                                    lstNew.Add(currentKeyword);
                            }
                            // The empty string is dropped from each narrowed set. The first plan's
                            // words are taken as they are.
                            lstNew.Remove("");
                            SharedNegative = lstNew;
                            lstNew = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        }
                    }
                    //处理精确否词
                    if (item.ExactNegativeWords != null)
                    {
                        if (firstPlan)
                            foreach (string currentKeyword in item.ExactNegativeWords)
                            {
                                if (!SharedExcatNegative.Contains(currentKeyword))
                                    SharedExcatNegative.Add(currentKeyword);
                            }
                        else if (SharedExcatNegative.Count != 0)
                        {
                            foreach (string currentKeyword in item.ExactNegativeWords)
                            {
                                // 若有重复的关键词，将其添加到lstNewExact
                                if (SharedExcatNegative.Contains(currentKeyword) && !lstNewExact.Contains((currentKeyword)))
                                    lstNewExact.Add(currentKeyword);
                            }
                            //将lstNewExact重新赋值给SharedExcatNegative
                            lstNewExact.Remove("");
                            SharedExcatNegative = lstNewExact;
                            lstNewExact = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        }
                    }
                    firstPlan = false;
                }
                List<string> lstNegativeName = new List<string>();
                List<string> lstExcatNegativeName = new List<string>();
                foreach (var name in SharedNegative)
                {

                    lstNegativeName.Add(name);
                }
                foreach (var name in SharedExcatNegative)
                {
                    lstExcatNegativeName.Add(name);
                }
                negtiveWords.textBox_negativeWords.Lines = lstNegativeName.ToArray();
                negtiveWords.textBox_exactNegativeWords.Lines = lstExcatNegativeName.ToArray();

                negtiveWords.SharedExcatNegative = lstExcatNegativeName;
                negtiveWords.SharedNegative = lstNegativeName;
                // The dialog receives every selected plan, while only the words shared by all of
                // them are shown.
                negtiveWords.CurrentPlans.AddRange(PlansToUpdate);
            }
        }

        //验证否定关键词与精确否定关键词，之否设置账户中已经购买的关键词
        private bool NegativeWordsCheck(List<MPlan> PlansToUpdate, string[] NegativeWords, string[] ExactNegativeWords)
        {
            List<string> planUuids = new List<string>();

            PlansToUpdate.ForEach(x => planUuids.Add(x.Planuuid));

            SqlWhere opSW2 = new SqlWhere();
            opSW2.Connection = ConnectionSign.and;
            opSW2.ColumnName = EKeyWord.Planuuid.ToString();
            opSW2.Search = SearchSign.ANYIN;
            opSW2.Value = planUuids.ToArray();

            // Only the Cpc and KeyWorduuid fields are requested for keywords whose Planuuid is in
            // planUuids.
            var kws = BKeyWord.GetList(DbKey,new List<SqlWhere>() { opSW2 }, null, null, null, new EKeyWord[] { EKeyWord.Cpc, EKeyWord.KeyWorduuid });


            HashSet<string> negativeWord = new HashSet<string>();
            HashSet<string> ExactNegativeWord = new HashSet<string>();
            if (NegativeWords != null)
            {
                negativeWord = new HashSet<string>(NegativeWords);
            }
            if (ExactNegativeWords != null)
            {
                ExactNegativeWord = new HashSet<string>(ExactNegativeWords);
            }
            if (kws != null && kws.Count > 0)
            {
                foreach (MKeyWord kw in kws)
                {
                    if (NegativeWords != null)
                    {
                        if (negativeWord.Contains(kw.Cpc))
                        {
                            return true;
                        }
                    }
                    if (ExactNegativeWords != null)
                    {
                        if (ExactNegativeWord.Contains(kw.Cpc))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// These static settings are shared by every instance of this class and passed to the
        /// replace and prefix/suffix dialogs for plan material.
        /// </summary>
        private static MTextReplace planTextReplace = new MTextReplace(AdvancedEditMaterialType.Plan);
        private static MAddFix planAddFix = new MAddFix(AdvancedEditMaterialType.Plan);
        /// <summary>
        /// 高级编辑操作 - 替换
        /// </summary>
        public void SeniorEditorReplace()
        {
            if (SelectedUUIDs == null || SelectedUUIDs.Count == 0)
            {
                ShowWarningMessage("对不起,没有可替换的内容");
                return;
            }
            MyTextReplace f = new MyTextReplace(SelectedUUIDs.ToList(), planTextReplace);
            if (f.ShowDialog(MyApplication.C_MainFormOwner) == DialogResult.OK)
            {
                //更新
                if (f.IsCopy)
                {
                    Loading();
                }
                else
                {
                    LoadingSelected();
                }
            }
        }

        /// <summary>
        /// 高级编辑操作 - 前缀&后缀
        /// </summary>
        public void SeniorEditorPreSuffix()
        {
            if (SelectedUUIDs == null || SelectedUUIDs.Count == 0)
            {
                return;
            }

            MyPreSuffix f = new MyPreSuffix(SelectedUUIDs, planAddFix);
            if (f.ShowDialog(MyApplication.C_MainFormOwner) == DialogResult.OK)
            {
                if (f.IsCopy)
                {
                    Loading();
                }
                else
                {
                    LoadingSelected();
                }

                //刷新页面
                Loading();
            }
        }

        /// <summary>
        /// Replaces the presenter reference. Handlers on the previous presenter are not removed
        /// here.
        /// </summary>
        public void AttachPresenter(PlanPresenter planPresenter)
        {
            _planPresenter = planPresenter;
        }

        #region 增量推广

        /// <summary>
        /// 下载增量数据按钮单击事件
        /// </summary>
        public void BtnDownIncrementClick()
        {
            ideaViewModel = IoC.Get<IdeaViewModel>();
            groupViewModel = IoC.Get<GroupViewModel>();
            keyWordViewModel = IoC.Get<KeywordViewModel>();
            IncrementStatusBar.Visibility = Visibility.Collapsed;
            dbSettingBusiness.UpdateIsMerged(DbKey);
            groupViewModel.CollapsedIncrement();
            keyWordViewModel.CollapsedIncrement();
            ideaViewModel.CollapsedIncrement();
            Loading();
        }

        /// <summary>
        /// 隐藏增量状态栏
        /// </summary>
        public void CollapsedIncrement()
        {
            IncrementStatusBar.Visibility = Visibility.Collapsed;
        }


        /// <summary>
        /// 显示增量状态栏
        /// </summary>
        public void VisibilityIncrement()
        {
            ideaViewModel = IoC.Get<IdeaViewModel>();
            groupViewModel = IoC.Get<GroupViewModel>();
            keyWordViewModel = IoC.Get<KeywordViewModel>();
            IncrementStatusBar.Visibility = Visibility.Visible;
            groupViewModel.VisibilityIncrement();
            keyWordViewModel.VisibilityIncrement();
            ideaViewModel.VisibilityIncrement();
        }

        /// <summary>
        /// 直接上线(&条属冲突按钮)单击事件
        /// </summary>
        public void BtOnlineModifyClicked()
        {
            // The three conflict buttons forward to the increment status view model resolved in
            // the constructor.
            incrementStatusViewModel.BtOnlineModifyClicked();
        }
        /// <summary>
        /// 条属无冲突按钮单击事件
        /// </summary>
        public void BtNoConflictModifyClicked()
        {
            incrementStatusViewModel.BtNoConflictModifyClicked();
        }
        /// <summary>
        /// 条属冲突按钮单击事件
        /// </summary>
        public void BtConflictModifyClicked()
        {
            incrementStatusViewModel.BtConflictModifyClicked();
        }
        #endregion
    }
}
