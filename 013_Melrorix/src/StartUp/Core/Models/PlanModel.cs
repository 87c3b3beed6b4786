/*
 * Backs one editable plan row in a grid. It wraps a PlanEntity and exposes display strings and
 * per-cell edit flags that raise change notifications. Each Update method parses or compares the
 * user's text and returns false when that text is invalid or unchanged. Otherwise it writes the
 * entity field, marks that column Modified or UnModified against its backup value, then calls
 * UpdateTag and UpdateLocalState so the row tag, local state and FailReason follow. Setting
 * IsEditing decides which cells may be edited, and ClearEditingTag and Clear reset the flags and
 * the display text.
 */
using System.Windows;
using Caliburn.Micro;
using Newtonsoft.Json;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core.Models.Base;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ModelService = RENNOTIA.Bll.ModelService;

namespace Melrorix.StartUp.Core.Models
{
    public class PlanModel : BaseMaterialModel
    {
        private string joinUnionName;
        private string name;
        private double budget;
        private string budgetName;
        private string schedule;
        private string storeStates;
        private string regions;
        private string planTypeStates;
        private string mobilePriceRate;
        private string negativeWords;
        private string budgetOfflineTimeStates;

        private string rCtr;
        private string rCpc;
        private string rCost;
        private string rImpression;
        private int rClick;
        private bool joinUnion;
        private bool isEditingName;
        private bool isEditingMobilePriceRate;
        private bool isEditingJoinUnion;
        private bool isEditingBudget;
        private bool isEditingPlanType;
        private bool canEditPlanType;
        private bool isEditingStore;
        private bool isComboBoxPlanType;
        private string storeErrorMessage;
        private bool isMerged;
        private int mergeStatus;
        private Visibility cmbPlanTypeIsEditing;
        private bool canEditStore;

        /// <summary>
        /// The entity that every Update method, IsEditing and MergeStatus read and write. It must
        /// be set before any of them is used, as none of them checks it for null.
        /// </summary>
        public PlanEntity Entity
        {
            get;
            set;
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
                this.NotifyOfPropertyChange(() => Name);
            }
        }

        /// <summary>
        /// UpdateBudget changes BudgetName and Entity.Budget but never this numeric value.
        /// </summary>
        public double Budget
        {
            get
            {
                return this.budget;
            }
            set
            {
                this.budget = value;
                this.NotifyOfPropertyChange(() => Budget);
            }
        }

        public string BudgetName
        {
            get
            {
                return this.budgetName;
            }
            set
            {
                this.budgetName = value;
                this.NotifyOfPropertyChange(() => BudgetName);
            }
        }

        public string ScheduleStates
        {
            get
            {
                return this.schedule;
            }
            set
            {
                this.schedule = value;
                this.NotifyOfPropertyChange(() => ScheduleStates);
            }
        }

        public string SchedulePriceFactorsStates
        {
            get
            {
                return this.schedule;
            }
            set
            {
                this.schedule = value;
                this.NotifyOfPropertyChange(() => SchedulePriceFactorsStates);
            }
        }

        public string RegionsStates
        {
            get
            {
                return this.regions;
            }
            set
            {
                this.regions = value;
                this.NotifyOfPropertyChange(() => RegionsStates);
            }
        }

        /// <summary>
        /// Display text of the plan type. TransCpcPlanNameStoreStates compares it with enum
        /// descriptions, so it must still hold the old type's text when that method runs.
        /// </summary>
        public string PlanTypeStates
        {
            get
            {
                return this.planTypeStates;
            }
            set
            {
                this.planTypeStates = value;
                this.NotifyOfPropertyChange(() => PlanTypeStates);
            }
        }

        /// <summary>
        /// Text form of the rate. UpdateMobilePriceRate restores it or rewrites it from
        /// Entity.MobilePriceRate.
        /// </summary>
        public string MobilePriceRate
        {
            get
            {
                return this.mobilePriceRate;
            }
            set
            {
                this.mobilePriceRate = value;
                this.NotifyOfPropertyChange(() => MobilePriceRate);
            }
        }

        public string NegativeWordsStates
        {
            get
            {
                return this.negativeWords;
            }
            set
            {
                this.negativeWords = value;
                this.NotifyOfPropertyChange(() => NegativeWordsStates);
            }
        }

        /// <summary>
        /// UpdateJoinUnion changes JoinUnionName and the entity but not this flag.
        /// </summary>
        public bool JoinUnion
        {
            get
            {
                return this.joinUnion;
            }
            set
            {
                this.joinUnion = value;
                this.NotifyOfPropertyChange(() => JoinUnion);
            }
        }

        public string JoinUnionName
        {
            get
            {
                return this.joinUnionName;
            }
            set
            {
                this.joinUnionName = value;
                this.NotifyOfPropertyChange(() => JoinUnionName);
            }
        }
        public string StoreStates
        {
            get
            {
                return this.storeStates;
            }
            set
            {
                this.storeStates = value;
                this.NotifyOfPropertyChange(() => StoreStates);
            }
        }
        public string BudgetOfflineTimeStates
        {
            get
            {
                return this.budgetOfflineTimeStates;
            }
            set
            {
                this.budgetOfflineTimeStates = value;
                this.NotifyOfPropertyChange(() => BudgetOfflineTimeStates);
            }
        }

        public string RCtr
        {
            get
            {
                return this.rCtr;
            }
            set
            {
                this.rCtr = value;
                this.NotifyOfPropertyChange(() => RCtr);
            }
        }
        public string RCpc
        {
            get
            {
                return this.rCpc;
            }
            set
            {
                this.rCpc = value;
                this.NotifyOfPropertyChange(() => RCpc);
            }
        }
        public string RCost
        {
            get
            {
                return this.rCost;
            }
            set
            {
                this.rCost = value;
                this.NotifyOfPropertyChange(() => RCost);
            }
        }
        public string RImpression
        {
            get
            {
                return this.rImpression;
            }
            set
            {
                this.rImpression = value;
                this.NotifyOfPropertyChange(() => RImpression);
            }
        }
        public int RClick
        {
            get
            {
                return this.rClick;
            }
            set
            {
                this.rClick = value;
                this.NotifyOfPropertyChange(() => RClick);
            }
        }

        /// <summary>
        /// Row editing starts collapsed. Each assignment recomputes CanEditPlanType and
        /// CanEditStore.
        /// </summary>
        private Visibility isEditing = Visibility.Collapsed;
        public override Visibility IsEditing
        {
            get
            {
                return this.isEditing;
            }
            set
            {
                this.isEditing = value;
                // Plan type may be switched only in a visible row. The entity must be tagged
                // Updated, or it must be an NSCPCPlan whose account passes
                // BAccount.IsSmallAccountOrFullAccount for "switch_plan_storetype_sample" while
                // the current ad type is Big. Collapsing the row therefore always turns this off.
                bool showEditPlanType = (Entity.Tag == OnlineType.Updated);
                bool editPlanTypeBySmallAccount = BAccount.IsSmallAccountOrFullAccount("switch_plan_storetype_sample")
                && BAccount.CurrentAdType == MelrorixAdTypes.Big
                && Entity.PlanType == PlanType.NSCPCPlan;

                this.CanEditPlanType = value == Visibility.Visible && (showEditPlanType || editPlanTypeBySmallAccount);

                // Store editing is offered only for store promotion plans in a visible row.
                this.CanEditStore = value == Visibility.Visible  && Entity.PlanType == PlanType.StorePromotionPlan;

                // Raised last, so by the time bindings react to IsEditing, both derived flags have
                // already raised their own notifications.
                this.NotifyOfPropertyChange(() => IsEditing);
            }
        }

        /// <summary>
        /// Normally set through IsEditing; ClearEditingTag also resets it.
        /// </summary>
        public bool CanEditPlanType
        {
            get
            {
                return this.canEditPlanType;
            }
            set
            {
                this.canEditPlanType = value;
                this.NotifyOfPropertyChange(() => CanEditPlanType);
            }
        }

        public bool CanEditStore
        {
            get
            {
                return this.canEditStore;
            }
            set
            {
                this.canEditStore = value;
                this.NotifyOfPropertyChange(() => CanEditStore);
            }
        }

        public bool IsEditingName
        {
            get
            {
                return this.isEditingName;
            }
            set
            {
                this.isEditingName = value;
                this.NotifyOfPropertyChange(() => IsEditingName);
            }
        }

        public bool IsEditingMobilePriceRate
        {
            get
            {
                return this.isEditingMobilePriceRate;
            }
            set
            {
                this.isEditingMobilePriceRate = value;
                this.NotifyOfPropertyChange(() => IsEditingMobilePriceRate);
            }
        }
        public bool IsEditingJoinUnion
        {
            get
            {
                return this.isEditingJoinUnion;
            }
            set
            {
                this.isEditingJoinUnion = value;
                this.NotifyOfPropertyChange(() => IsEditingJoinUnion);
            }
        }

        public bool IsEditingBudget
        {
            get
            {
                return this.isEditingBudget;
            }
            set
            {
                this.isEditingBudget = value;
                this.NotifyOfPropertyChange(() => IsEditingBudget);
            }
        }
        public bool IsEditingPlanType
        {
            get
            {
                return this.isEditingPlanType;
            }
            set
            {
                this.isEditingPlanType = value;
                this.NotifyOfPropertyChange(() => IsEditingPlanType);
            }
        }
        public bool IsEditingStore
        {
            get
            {
                return this.isEditingStore;
            }
            set
            {
                this.isEditingStore = value;
                this.NotifyOfPropertyChange(() => IsEditingStore);
            }
        }

        public bool IsComboBoxPlanType
        {
            get
            {
                return this.isComboBoxPlanType;
            }
            set
            {
                this.isComboBoxPlanType = value;
                this.NotifyOfPropertyChange(() => IsComboBoxPlanType);
            }
        }
        public string StoreErrorMessage
        {
            get
            {
                return this.storeErrorMessage;
            }
            set
            {
                this.storeErrorMessage = value;
                this.NotifyOfPropertyChange(() => StoreErrorMessage);
            }
        }
        public bool IsMerged
        {
            get
            {
                return this.isMerged;
            }
            set
            {
                this.isMerged = value;
                this.NotifyOfPropertyChange(() => IsMerged);
            }
        }

        public int MergeStatus
        {
            get
            {
                return mergeStatus;
            }
            set
            {
                // The assigned value is ignored and the status is derived instead. Tag counts as
                // online when it is Delete, Downloaded or Updated. A merged entity with an online
                // tag gives 3, and neither condition gives 0. Set it only after Tag and
                // Entity.IsMerged are current.
                bool isOnlineTag = this.Tag == OnlineType.Delete || this.Tag == OnlineType.Downloaded || this.Tag == OnlineType.Updated;
                if (Entity.IsMerged && !isOnlineTag)
                    mergeStatus = 1;   //如果这个计划是合并后计划,而且改为本地计划
                else if (!Entity.IsMerged && isOnlineTag)
                    mergeStatus = 2;   //如果这个计划不是合并后的计划,而且改为合并后计划
                else if (Entity.IsMerged && isOnlineTag)
                    mergeStatus = 3;
                else
                    mergeStatus = 0;
                this.NotifyOfPropertyChange(() => MergeStatus);
            }
        }

        public Visibility CmbPlanTypeIsEditing
        {
            get
            {
                return this.cmbPlanTypeIsEditing;
            }
            set
            {
                this.cmbPlanTypeIsEditing = value;
                this.NotifyOfPropertyChange(() => CmbPlanTypeIsEditing);
            }
        }
        public bool ValidateBudget()
        {
            return false;
        }

        /// <summary>
        /// Returns false without touching any tag when the name is unchanged, so callers can tell
        /// whether an edit happened.
        /// </summary>
        public bool UpdateName(string name)
        {
            if (name == Entity.Name)
            {
                return false;
            }
            Entity.Name = name;
            // Compares the new name with CpcPlanNameBackup, so typing the original name back
            // clears the column's Modified mark.
            Entity.CpcPlanNameTag = Entity.Name == Entity.CpcPlanNameBackup ? ColumnState.UnModified : ColumnState.Modified;
            this.Name = Entity.Name;
            // Every Update method here calls UpdateTag before UpdateLocalState, once the column
            // tag is set.
            this.UpdateTag();
            this.UpdateLocalState();
            return true;
        }

        public bool UpdateBudget(string name)
        {
            // Accepts zero to seven digits, or exactly 10000000. For example, "2500" and
            // "10000000" pass, while "10000001", "12.5" and "-1" fail. The empty string also
            // matches \d{0,7}, hence the extra check.
            var r = new Regex(@"^(?:(?:\d{0,7})|(?:10000000))$");
            var isMatch = r.IsMatch(name) && (!name.Equals(""));
            if (!isMatch)
            {
                // On bad input only the shown text is restored from the entity: 0 shows as
                // "不限定额度", any other value as its number.
                this.BudgetName = Entity.Budget == 0 ? "不限定额度" : MyConvert.ToDouble(Entity.Budget).ToString();
                return false;
            }
            // Only digit strings reach here. For example, "0" becomes 0 and later displays as
            // "不限定额度".
            double newBudget = double.Parse(name);
            // The comparison is numeric, so "0500" against a budget of 500 is no change and
            // returns false.
            if (Entity.Budget.Equals(newBudget))
            {
                return false;
            }
            Entity.Budget = newBudget;
            // A budget equal to BudgetBackup marks the column UnModified again.
            Entity.BudgetTag = Entity.Budget.Equals(Entity.BudgetBackup) ? ColumnState.UnModified : ColumnState.Modified;
            this.BudgetName = Entity.Budget == 0 ? "不限定额度" : MyConvert.ToDouble(Entity.Budget).ToString();
            this.UpdateTag();
            this.UpdateLocalState();
            return true;
        }

        /// <summary>
        /// 修改手机出价比
        /// </summary>
        /// <param name="rate"></param>
        /// <returns></returns>
        public bool UpdateMobilePriceRate(string rate)
        {
            // Accepts digits with an optional point and at most two decimals: "1.5" and "0.25"
            // pass, while "1.234", "-1" and "abc" fail.
            var r = new Regex(@"^[1-9]*[0-9](\.)?(\d{1,2})?$");
            var isMatch = r.IsMatch(rate);
            if (!isMatch)
            {
                // Invalid text is replaced with the entity's current rate, and the entity stays
                // untouched.
                MobilePriceRate = Entity.MobilePriceRate.ToString();
                return false;
            }
            double m_mobilePriceRate = double.Parse(rate);
            // Compared as numbers, so "1.50" against 1.5 counts as no change.
            if (m_mobilePriceRate.Equals(Entity.MobilePriceRate))
            {
                return false;
            }
            Entity.MobilePriceRate = m_mobilePriceRate;
            Entity.MobilePriceRateTag = Entity.MobilePriceRate.Equals(Entity.MobilePriceRateBackup) ? ColumnState.UnModified : ColumnState.Modified;
            // Display text is rewritten from the parsed double, so "1.50" shows as 1.5.
            MobilePriceRate = Entity.MobilePriceRate.ToString();
            this.UpdateTag();
            this.UpdateLocalState();
            return true;

        }
        public bool UpdatePause(string pauseName)
        {
            // GetPause maps the display name to the pause flag. An equal flag returns false before
            // any tag changes.
            bool pause = GetPause(pauseName);
            if (Entity.Pause.Equals(pause))
            {
                return false;
            }
            Entity.Pause = pause;
            // The pause column is Modified only while it differs from PauseBackup.
            Entity.PauseTag = Entity.Pause.Equals(Entity.PauseBackup) ? ColumnState.UnModified : ColumnState.Modified;
            this.PauseName = pauseName;
            this.UpdateTag();
            this.UpdateLocalState();
            return true;
        }
        public bool UpdateJoinUnion(string joinUnionName)
        {
            // Only the exact text "是" means true; any other string, null included, sets JoinUnion
            // false.
            bool result = (joinUnionName == "是");
            if (Entity.JoinUnion.Equals(result))
            {
                return false;
            }
            Entity.JoinUnion = result;
            Entity.JoinUnionTag = Entity.JoinUnion.Equals(Entity.JoinUnionBackup) ? ColumnState.UnModified : ColumnState.Modified;
            this.JoinUnionName = joinUnionName;
            this.UpdateTag();
            this.UpdateLocalState();
            return true;
        }
        public bool UpdatePlanTypeStore(string planTypeStates)
        {
            // Compares display strings, so picking the type already shown changes nothing.
            if (this.PlanTypeStates == planTypeStates)
            {
                return false;
            }

            // Must run before PlanTypeStates is overwritten: the renaming reads the old type text
            // from this.PlanTypeStates to decide which prefix to swap or add.
            TransCpcPlanNameStoreStates(planTypeStates);
            // The row's name follows the re-prefixed CpcPlanName.
            Name = Entity.CpcPlanName;
            this.PlanTypeStates = planTypeStates;
            // Store text is rebuilt from the new PlanType and StoreCount; the store branch has
            // just reset StoreCount to 0.
            this.StoreStates = ModelService.PlanValue.GetStore(Entity.StoreCount, Entity.PlanType);
            // 计划类型 
            Entity.PlanTypeTag = (Entity.PlanType == Entity.PlanTypeBackup) ? ColumnState.UnModified : ColumnState.Modified;
            this.UpdateTag();
            this.UpdateLocalState();
            return true;
        }
        /// <summary>
        /// Sets Entity.PlanType from the chosen text and keeps the 【店】/【商】 name prefix in step with
        /// it. Moving to store promotion swaps 【商】 for 【店】 when leaving a search plan, or prepends
        /// 【店】 when leaving an NSCPCPlan. Moving to search does the mirror image. Any other choice
        /// strips either prefix.
        /// </summary>
        private void TransCpcPlanNameStoreStates(string planTypeStates)
        {
            // The store target is matched by literal text, while the search target is matched by
            // the enum description.
            if (planTypeStates == "门店推广")  //新增门店推广
            {
                Entity.PlanType = PlanType.StorePromotionPlan;
                // A name under three characters cannot hold a prefix, so it always gets one
                // prepended; for example, "AB" becomes "【店】AB".
                if (Entity.CpcPlanName.Length >= 3)
                {
                    // For example, leaving a search plan turns "【商】Shoes" into "【店】Shoes". A
                    // search plan name of three or more characters without 【商】 is left as it is.
                    if (Entity.CpcPlanName.Substring(0, 3).ToString().Equals("【商】")
                        && this.PlanTypeStates.Equals(MyTools.GetEnumDescription(PlanType.SearchPlan))) //新加门店前缀
                    {
                        Entity.CpcPlanName = "【店】" + Entity.CpcPlanName.Substring(3);
                    }
                    else if (this.PlanTypeStates.Equals(MyTools.GetEnumDescription(PlanType.NSCPCPlan))) //新加门店前缀
                    {
                        Entity.CpcPlanName = "【店】" + Entity.CpcPlanName;
                    }
                }
                else
                {
                    Entity.CpcPlanName = "【店】" + Entity.CpcPlanName;
                }
                // A new store plan starts with an empty store list and a count of 0.
                Entity.StoreArray = new List<PlanStore>();
                Entity.StoreCount = 0;
            }
            else if (planTypeStates == MyTools.GetEnumDescription(PlanType.SearchPlan))
            {

                Entity.PlanType = PlanType.SearchPlan;
                if (Entity.CpcPlanName.Length >= 3)
                {
                    // For example, leaving a store plan turns "【店】Shoes" into "【商】Shoes".
                    if (Entity.CpcPlanName.Substring(0, 3).ToString().Equals("【店】")
                        && this.PlanTypeStates.Equals(MyTools.GetEnumDescription(PlanType.StorePromotionPlan)))  //转成搜索推广
                    {
                        Entity.CpcPlanName = "【商】" + Entity.CpcPlanName.Substring(3);
                    }
                    else if (this.PlanTypeStates.Equals(MyTools.GetEnumDescription(PlanType.NSCPCPlan))) //新加搜索推广前缀
                    {
                        Entity.CpcPlanName = "【商】" + Entity.CpcPlanName;
                    }
                }
                else
                {
                    Entity.CpcPlanName = "【商】" + Entity.CpcPlanName;
                }
                // Search plans carry no store list.
                Entity.StoreArray = null;
            }
            else
            {
                // Any other text selects NSCPCPlan. For example, "【店】Shoes" or "【商】Shoes" becomes
                // "Shoes", and a name without either prefix stays unchanged.
                Entity.PlanType = PlanType.NSCPCPlan;
                Entity.StoreArray = null;
                if (Entity.CpcPlanName.Length >= 3)
                {
                    if (Entity.CpcPlanName.Substring(0, 3).ToString().Equals("【店】")
                        || Entity.CpcPlanName.Substring(0, 3).ToString().Equals("【商】")) //去掉门店前缀
                    {
                        Entity.CpcPlanName = Entity.CpcPlanName.Substring(3);
                    }
                }
            }
        }

        /// <summary>
        /// 更改计划修改标志
        /// </summary>
        public void UpdateTag()
        {
            // The row tag is recomputed from the whole entity and kept the same on the model and
            // the entity.
            this.Tag = ModelService.PlanValue.ValidateTag(Entity);
            Entity.Tag = this.Tag;
        }

        /// <summary>
        /// 更改本地推广状态
        /// </summary>
        public void UpdateLocalState()
        {
            // The validation result goes to both the entity and the model, and FailReason becomes
            // the message for that code.
            var localState = ModelService.PlanValue.Validate(Entity);
            Entity.LocalState = localState;
            this.LocalState = localState;
            //更改计划状态失败信息
            FailReason = ModelService.ErrorCodeMessage.GetMessage(Entity.LocalState);
        }

        public PlanEntity GetEntity()
        {
            return new PlanEntity();
        }

        /// <summary>
        /// 清除数据信息
        /// </summary>
        public override void Clear()
        {
            // Blanks only the display strings; Entity and the edit flags keep their values.
            this.StatusName = "";
            this.Name = "";
            this.BudgetName = "";
            this.MobilePriceRate = "";
            this.ScheduleStates = "";
            this.SchedulePriceFactorsStates = "";
            this.RegionsStates = "";
            this.JoinUnionName = "";
            this.NegativeWordsStates = "";
            this.PauseName = "";
        }

        /// <summary>
        /// 清除所有编辑标记,clearRowEditing值时,是否有些行编辑状态
        /// </summary>
        public override void ClearEditingTag(bool clearRowEditing = true)
        {
            // When false, the row stays in edit mode and only the per-cell editors close.
            if (clearRowEditing)
            {
                this.IsEditing = Visibility.Collapsed;
                this.CanEditPlanType = false;
            }

            // These per-cell flags are reset in either case.
            this.IsEditingName = false;
            this.IsEditingPause = false;
            this.IsEditingBudget = false;
            this.IsEditingPlanType = false;
            this.IsEditingMobilePriceRate = false;
            this.IsComboBoxPlanType = false;
            this.IsEditingJoinUnion = false;
        }
    }
}
