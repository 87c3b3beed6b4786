/*
 * Drives the edit panel for the plans currently selected in the list view. It loads those plans,
 * shows each field's shared value or the "<各异>" placeholder where the plans differ, and writes
 * user edits back to every selected plan. RefreshUI calls GetModels, which reads
 * ListViewModel.SelectedUUIDs, fetches the entities and converts them into PlanModel objects
 * cached in _models; the edit handlers then go through Update, which needs that cache filled. Text
 * boxes save on focus loss or Enter, comparing against the text captured on focus. Name edits take
 * a separate path that also marks duplicate plan names.
 */
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using Melrorix.StartUp.Core.Interfaces;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.ModelTrans;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Models;
using Melrorix.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TraceFramework;

namespace Melrorix.StartUp.Views.Plan
{
    public class EditViewModel : BaseEditViewModel, IEditViewModel
    {
        private ILogService _log;
        private IPlanBusiness _business;
        /// <summary>
        /// Must be set before RefreshUI or a button click: GetModels reads its selection, and
        /// BtModifyClicked casts it to the concrete ListViewModel class.
        /// </summary>
        public IListViewModel ListViewModel
        {
            get;
            set;
        }
        /// <summary>
        /// The selected plans as models, rebuilt by each RefreshUI and set to null by ShowNullInfo;
        /// Update and UpdateName apply edits to every item.
        /// </summary>
        private List<PlanModel> _models;
        private List<PlanEntity> _entities;
        /// <summary>
        /// Placeholder shown in a field when the selected plans hold different values; LostFocus
        /// refuses to save a box whose text still equals it (spaces ignored), so the placeholder is
        /// not written into the plans.
        /// </summary>
        private const string IDifferent = "<各异>";

        public EditViewModel(ILogService log, IPlanBusiness business)
        {
            _log = log;
            _business = business;
            // Model is only the display copy bound to the panel; real edits go to the PlanModel
            // objects in _models.
            Model = new PlanModel();
        }
        public ControlModel CmMobilePriceRate { get; set; } = new ControlModel();
        public ControlModel CmJoinUnion { get; set; } = new ControlModel();
        public ControlModel CmPlanTypeStore { get; set; } = new ControlModel(); 
        /// <summary>
        /// Options for the pause combo box; the selected string is passed unchanged to
        /// PlanModel.UpdatePause.
        /// </summary>
        public string[] PauseItems { get; set; } = new string[] { "启用", "暂停" };

        private TextBox curEditingTextbox;
        public void TextBox_TextChanged(object sender)
        {
            TextBox tbox = (TextBox)sender;
            // When the box holds more lines than MaxLines, empty lines are dropped by splitting on
            // CRLF with RemoveEmptyEntries and joining again, e.g. "a\r\n\r\nb" becomes "a\r\nb".
            if ((tbox.Name == "") && (tbox.LineCount > tbox.MaxLines))
            {
                string[] arrText = tbox.Text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                tbox.Text = String.Join("\r\n", arrText);
            }
        }
        
        private PlanModel model;
        public PlanModel Model
        {
            get { return model; }
            set
            {
                model = value; NotifyOfPropertyChange(() => Model);
            }
        }
        private bool isNoBudget;
        public bool IsNoBudget
        {
            get { return isNoBudget; }
            set
            {
                isNoBudget = value;
                NotifyOfPropertyChange(() => this.IsNoBudget);
                // Checking "no budget" disables the budget box and unchecking re-enables it, so
                // the two values always stay opposite.
                TbBudgetIsEnabled = !value;
            }
        }
        private bool tbBudget;
        public bool TbBudgetIsEnabled
        {
            get { return tbBudget; }
            set
            {
                tbBudget = value;
                NotifyOfPropertyChange(() => this.TbBudgetIsEnabled);
            }
        }

        /// <summary>
        /// False while a text box is being edited; LostFocus sets it to true when the text is
        /// unchanged and then skips the save.
        /// </summary>
        private bool iEditOver = true;
        /// <summary>
        /// Trimmed text captured on focus, which is the baseline LostFocus compares against.
        /// </summary>
        private string _tempTxt = String.Empty;
        public void TextBox_GotFocus(object sender)
        {
            iEditOver = false;
            TextBox txtb = sender as TextBox;
            if (txtb == null)
            {
                return;
            }
            _tempTxt = txtb.Text.Trim();
            curEditingTextbox = txtb;
        }

        public void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter saves at once, through the same path as leaving the box.
                iEditOver = false; //回车改变状态
                TextBox_LostFocus(sender);
            }
        }

        public void TextBox_LostFocus(object sender)
        {
            TextBox txtb = sender as TextBox;
            // Compares trimmed texts, so changing only leading or trailing spaces does not count
            // as an edit.
            if (_tempTxt.Equals(txtb.Text.Trim()))
            {
                iEditOver = true; //文本没变，直接退出
            }
            if (iEditOver)
            {
                return;
            }
            if (IDifferent.Equals(txtb.Text.Trim().ReplaceSpace()))
            {
                return;
            }
            string value = txtb.Text.Trim();
            // The box's Tag names the field, e.g. "Budget" or "Name", and picks the branch taken
            // in Update.
            this.Update(txtb.Tag.ToString(), value);
        }
        public void BtModifyClicked(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Button sender_Button = sender as System.Windows.Controls.Button;
            // The button's Tag selects which list-view editor opens; an unknown tag opens nothing
            // but still reloads the selection below.
            string click = sender_Button.Tag.ToString();
            ListViewModel lvm = (ListViewModel)this.ListViewModel;
            switch (click)
            {
                case "ScheduleStates":
                    // Passes whether the selected plans' schedules differ, as computed by the last
                    // RefreshUI.
                    lvm.UpdateSchedule(true, isScheduleDifferent);
                    break;
                case "RegionsStates":
                    lvm.UpdateRegions(true);
                    break;
                case "JoinUnionName":
                    lvm.UpdateJoinUnion();
                    break;
                case "NegativeWordsStates":
                    lvm.UpdateNegativeWord(true);
                    break;
                case "StoreStates":
                    lvm.UpdateStore(true, sender_Button.Content.ToString());
                    break;
            }
            this.ListViewModel.LoadingSelected();
        }
        /// <summary>
        /// Kept as fields rather than locals because RefreshUI sets them and BtModifyClicked reads
        /// the schedule flag later.
        /// </summary>
        private bool isScheduleDifferent = false;
        private bool isStoreDifferent = false;

        public void Pause_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox combobox = sender as ComboBox;
            // Only a pick made while the drop-down is open is saved; selection changes made while
            // it is closed are ignored.
            if (combobox == null || combobox.SelectedItem == null || !combobox.IsDropDownOpen)
            {
                return;
            }
            string pause = combobox.SelectedItem.ToString();
            this.Update("Pause", pause);
        }
        private List<PlanEntity> updates = new List<PlanEntity>();
        public void CbIsNoBudget_Click(object sender, RoutedEventArgs e)
        {
            // Reads IsNoBudget: true sends a budget of "0", false sends "50".
            string budget = IsNoBudget ? "0" : "50";
            this.Update("Budget", budget);
        }
        //修改后及时反映到UI
        private void Update(string type, string text)
        {
            // Names go through UpdateName, which also tracks duplicate names; every other field
            // shares the loop below.
            if (type.Equals("Name"))
            {
                UpdateName(text);
                return;
            }
            DBKey key = BAccount.GetDBKey();
            // A fresh local list that collects only the plans whose value actually changed; it
            // hides the field of the same name.
            List<PlanEntity> updates = new List<PlanEntity>();
            foreach (var m in _models)
            {
                CheckPlanModel(type, text, updates, m);
            }
            if (updates.Any())
            {
                // Saves all changed plans in one call, then refreshes their tree nodes by UUID,
                // reloads the list selection and records a trace event with the number of plans.
                _business.UpdateList(key, updates, null);
                
                //更新UI
                MyApplication.C_PlanTree.NodesPlanUpdate(key, BAccount.CurrentAccount.Accountuuid, updates.Select(m => m.UUID).ToList());

                this.ListViewModel.LoadingSelected();
                TraceFramework.TraceUtil.TraceEvent(this.GetTraceType(type), updates.Count);
            }
        }

        private void CheckPlanModel(string type, string text, List<PlanEntity> updates, PlanModel m)
        {
            // Because && binds tighter than ||, only the Update call matching type runs, and it
            // returns true when the plan changed. For example, type "Pause" with text "暂停" calls
            // only UpdatePause. A type matching none of the four adds nothing.
            if (type.Equals("Budget") && m.UpdateBudget(text)
                    || type.Equals("MobilePriceRate") && m.UpdateMobilePriceRate(text)
                    || type.Equals("Pause") && m.UpdatePause(text)
                    || type.Equals("JoinUnion") && m.UpdateJoinUnion(text))
            {
                updates.Add(m.Entity);
            }
        }

        /// <summary>
        /// Maps a field name to its trace event code; any other name yields 0.
        /// </summary>
        private int GetTraceType(string type)
        {
            switch (type)
            {
                case "Budget":
                    return 2202;
                case "MobilePriceRate":
                    return 2208;
                case "Pause":
                    return 2211;
                case "JoinUnion":
                    return 2210;
            }
            return 0;
        }

        //修改计划名称
        private void UpdateName(string text)
        {
            // Every selected plan gets the same new name, so at most one of them can keep it
            // without a clash.
            var key = BAccount.GetDBKey();
            List<PlanEntity> updates = new List<PlanEntity>();
            foreach (var m in _models)
            {
                string old = m.Name;
                if (m.UpdateName(text))
                {
                    // Only the first renamed plan is checked against the database for other plans
                    // with that name, and only while its LocalState is OK. Each later plan shares
                    // the name with the first, so it is marked PlanNameRepeat directly. For
                    // example, renaming three plans to "X" leaves the first OK only if no other
                    // plan is named "X", and marks the other two as repeated.
                    if (updates.Count == 0)
                    {
                        if (m.LocalState == ErrorCode.OK && _business.GetSameNamePlans(key, m.UUID, m.Name).Count > 0)
                        {
                            m.Entity.LocalState = ErrorCode.PlanNameRepeat;
                            m.LocalState = ErrorCode.PlanNameRepeat;
                        }
                    }
                    else
                    {
                        m.Entity.LocalState = ErrorCode.PlanNameRepeat;
                        m.LocalState = ErrorCode.PlanNameRepeat;
                    }

                    updates.Add(m.Entity);
                    // Once this plan leaves its old name, the other plans still carrying that name
                    // are re-checked.
                    this.SetOldNamePlanNameRepeat(key, m.UUID, old);
                }
            }
            if (updates.Any())
            {
                _business.UpdateList(key, updates, null);
                this.ListViewModel.LoadingSelected();
                TraceFramework.TraceUtil.TraceEvent(2201, updates.Count);
            }
        }
        /// <summary>
        /// Walks the other plans that carry name. The first one keeps the name legitimately, so a
        /// PlanNameRepeat mark on it is cleared to OK and re-validated through PlanValue.Validate.
        /// Each later one is marked PlanNameRepeat if it is not already. For example, if plans A
        /// and B kept the old name "Y", A becomes OK and B is marked as repeated.
        /// </summary>
        private void SetOldNamePlanNameRepeat(DBKey dbKey, string uuid, string name)
        {
            var sameNames = _business.GetSameNamePlans(dbKey, uuid, name);
            if (sameNames.Count > 0)
            {
                for (int i = 0; i < sameNames.Count; i++)
                {
                    PlanEntity model = sameNames[i];
                    if (i == 0)
                    {
                        if (model.LocalState == ErrorCode.PlanNameRepeat)
                        {
                            model.LocalState = ErrorCode.OK;
                            PlanValue.Validate(model);
                            updates.Add(model);
                        }
                    }
                    else
                    {
                        if (model.LocalState != ErrorCode.PlanNameRepeat)
                        {
                            model.LocalState = ErrorCode.PlanNameRepeat;
                            updates.Add(model);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Used when nothing is selected: clears the cached plans, blanks every display field and
        /// disables editing.
        /// </summary>
        public override void ShowNullInfo()
        {
            _models = null;
            _entities = null;
            Model.StatusName = "";
            Model.Name = "";
            Model.BudgetName = "";
            Model.MobilePriceRate = "";
            Model.ScheduleStates = "";
            Model.RegionsStates = "";
            Model.JoinUnionName = "";
            Model.NegativeWordsStates = "";
            Model.PauseName = "";
            Model.StoreStates = "";
            Model.StoreErrorMessage = "";
            EditIsEnabled = false;
        }
        
        public override void RefreshUI()
        {
            GetModels();
            // An empty selection falls back to the blank panel.
            if (_models == null || !_models.Any())
            {
                ShowNullInfo();
                return;
            }
            _entities = _models.Select(m => m.Entity).ToList();
            PlanModel theFirst = _models.First();
            PlanEntity info = _entities[0];
            // Each flag needs more than one plan and at least one plan differing from the first,
            // so a single selection never shows the placeholder. For example, budgets 30 and 50
            // make isBudgetDifferent true, and BudgetName shows "<各异>".
            bool isNameDifferent = _entities.Count > 1 && _entities.Exists(p => !p.Name.Equals(info.Name));
            bool isBudgetDifferent = _entities.Count > 1 && _entities.Exists(p => !p.Budget.Equals(info.Budget));
            bool isStatusDifferent = _entities.Count > 1 && _entities.Exists(p => !p.Status.Equals(info.Status));
            bool isMobilePriceRateDifferent = _entities.Count > 1 && _entities.Exists(p => !p.MobilePriceRate.Equals(info.MobilePriceRate));
            // For a shop ad account where IsSmallAccountOrFullAccount("plantime_sample") holds,
            // schedules are compared by SchedulePriceFactorsArray; otherwise they are compared by
            // ScheduleArray.
            if (BAccount.IsSmallAccountOrFullAccount("plantime_sample") && BAccount.CurrentAdType == MelrorixAdTypes.ShopAd)
            {
                isScheduleDifferent = _entities.Count > 1 && _entities.Exists(p =>
                    p.SchedulePriceFactorsArray == null || //有空值就是不同的
                    !MyTools.ArrayCompare(p.SchedulePriceFactorsArray.ToArray(), info.SchedulePriceFactorsArray.ToArray()));
            }
            else
            {
                isScheduleDifferent = _entities.Count > 1 && _entities.Exists(p =>
                    p.ScheduleArray == null || //有空值就是不同的
                    !MyTools.ArrayCompare(p.ScheduleArray.ToArray(), info.ScheduleArray.ToArray()));
            }
            // The store flag is recomputed only under this condition; otherwise it keeps the value
            // from the previous refresh.
            if (BAccount.IsSmallAccountOrFullAccount("store_plan_sample") && BAccount.CurrentAdType == MelrorixAdTypes.ShopAd)
            {
                isStoreDifferent = _entities.Count > 1 && _entities.Exists(p =>
                  p.StoreArray == null || //有空值就是不同的
                  !MyTools.ArrayCompare(p.StoreArray.ToArray(), info.StoreArray.ToArray()));
            }
            bool isNegativeWordsArrayDifferent = _entities.Count > 1 && _entities.Exists(p =>
                !MyTools.ArrayCompare(p.NegativeWordsArray, info.NegativeWordsArray)
                || !MyTools.ArrayCompare(p.ExactNegativeWordsArray, info.ExactNegativeWordsArray));
            bool isRegionsArrayDifferent = _entities.Count > 1 && _entities.Exists(p =>
                    !MyTools.ArrayCompare(p.RegionsArray, info.RegionsArray));
            bool isJoinUnionDifferent = _entities.Count > 1 && _entities.Exists(p => !p.JoinUnion.Equals(info.JoinUnion));
            bool isPauseDifferent = _entities.Count > 1 && _entities.Exists(p => !p.Pause.Equals(info.Pause));

            Model.StatusName = isStatusDifferent ? IDifferent : theFirst.StatusName;
            Model.Name = isNameDifferent ? IDifferent : theFirst.Name;
            
            // The budget is shown from the entity's numeric Budget rather than from a model name
            // property.
            Model.BudgetName = isBudgetDifferent ? IDifferent : theFirst.Entity.Budget.ToString();
            Model.MobilePriceRate = isMobilePriceRateDifferent ? IDifferent : theFirst.MobilePriceRate;
            Model.ScheduleStates = isScheduleDifferent ? IDifferent : theFirst.ScheduleStates;
            Model.RegionsStates = isRegionsArrayDifferent ? IDifferent : theFirst.RegionsStates;
            Model.JoinUnionName = isJoinUnionDifferent ? IDifferent : theFirst.JoinUnionName;
            Model.NegativeWordsStates = isNegativeWordsArrayDifferent ? IDifferent : theFirst.NegativeWordsStates;
            Model.PauseName = isPauseDifferent ? IDifferent : theFirst.PauseName;
            Model.StoreStates = isStoreDifferent ? IDifferent : theFirst.StoreStates;
            // IsComboBoxPlanType is only set to true here; this method never sets it back to
            // false.
            if (!Model.StatusName.Equals("本地新增"))
            {
                Model.IsComboBoxPlanType = true;
            }
            // The no-budget checkbox follows the first plan's budget, and through its setter so
            // does the budget box's enabled state.
            IsNoBudget = info.Budget.Equals(0);
            EditIsEnabled = true;
        }
        private void GetModels()
        {
            // Fetches the selected plans from storage by UUID on every refresh, then converts them
            // with the plan model transformer, so the panel reflects the latest saved values.
            var uuids = this.ListViewModel.SelectedUUIDs;
            DBKey key = BAccount.GetDBKey();
            var entities = _business.GetListByUUIDs(key, uuids);
            _models = ModelTransFactory.GetModelTrans(MaterialType.Plan).TransEntitiesToModels(entities).Cast<PlanModel>().ToList();
        }
    }
}
