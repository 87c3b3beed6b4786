/*
 * Lets the user edit an account's budget in a dialog, either as a whole number typed into the text
 * box or as "unlimited" through the check box, and writes the result back to the account store.
 * OnViewAttached loads the stored budget into the Budget text. Edits pass through tb_Budget_Leave,
 * which filters the text, and then Check, which flags budgets under 50 and turns ModifyEnable off.
 * Every error goes through ListErrorMessage and RefreshErrorMessage, which set ErrorMessage and
 * IsVisibility for the view. BtnModifyClick converts the text to a number and validates the
 * changed account; only if validation passes does it save one copy per ad type and close with a
 * true result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Melrorix.Framework;
using Melrorix.Language;
using Melrorix.Present;
using RENNOTIA.Bll;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Windows;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.AccountInfo
{
    public class SetBudgetViewModel : BaseViewModel
    {
        private IEventAggregator _eventAggregator;
        private ILogService _log;

        public SetBudgetViewModel(IEventAggregator eventAggregator, ILogService log)
        {
            _eventAggregator = eventAggregator;
            _log = log;
        }

        #region ---属性----

        /// <summary>
        /// The account being edited. BtnModifyClick changes this object in place rather than
        /// working on a copy.
        /// </summary>
        public MAccount CurrentAccount { get; set; }

        string budget = string.Empty;
        public string Budget
        {
            get { return budget; }
            set {
                budget = value;
                NotifyOfPropertyChange(() => Budget);
            }
        }

        /// <summary>
        /// Goes false whenever the unlimited budget is selected, and true again when a numeric
        /// budget is in use.
        /// </summary>
        bool setBudgetEnabled = true;
        public bool SetBudgetEnabled
        {
            get { return setBudgetEnabled; }
            set
            {
                setBudgetEnabled = value;
                NotifyOfPropertyChange(() => SetBudgetEnabled);
            }
        }

        /// <summary>
        /// Visible only while ListErrorMessage holds at least one error; RefreshErrorMessage is the
        /// only method that sets it.
        /// </summary>
        Visibility isVisibility = Visibility.Collapsed;
        public Visibility IsVisibility
        {
            get { return isVisibility; }
            set
            {
                isVisibility = value;
                NotifyOfPropertyChange(() => IsVisibility);
            }
        }

        string errorMessage = string.Empty;
        public string ErrorMessage
        {
            get { return errorMessage; }
            set
            {
                errorMessage = value;
                NotifyOfPropertyChange(() => ErrorMessage);
            }
        }

        bool cbUnlimitedIsChecked = false;
        public bool CbUnlimitedIsChecked
        {
            get { return cbUnlimitedIsChecked; }
            set
            {
                cbUnlimitedIsChecked = value;
                NotifyOfPropertyChange(() => CbUnlimitedIsChecked);
            }
        }

        /// <summary>
        /// Check clears this when the budget is below 50 and sets it again once the budget is 50 or
        /// more, or unlimited.
        /// </summary>
        bool modifyEnable = true;
        public bool ModifyEnable
        {
            get { return modifyEnable; }
            set
            {
                modifyEnable = value;
                NotifyOfPropertyChange(() => ModifyEnable);
            }
        }

        /// <summary>
        /// Error codes waiting to be rendered into ErrorMessage. ErrorMessageAdd empties the list
        /// before each add, so it never holds more than one code.
        /// </summary>
        List<MelrorixEnum.ErrorCode> ListErrorMessage = new List<MelrorixEnum.ErrorCode>();

        #endregion

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            // With no account there is nothing to load, so every field keeps its default.
            if (CurrentAccount == null) return;
            Budget = RENNOTIA.Model.ModelService.AccountValue.BudgetValue(CurrentAccount.Budget);
            // When the stored budget renders as the unlimited marker text, the text box is locked
            // and the check box is ticked; any other value leaves both open for editing.
            if (Budget ==AppSetting.DonotLimitAmount)
            {
                SetBudgetEnabled = false;
                CbUnlimitedIsChecked = true;
            }
            else
            {
                SetBudgetEnabled = true;
                CbUnlimitedIsChecked = false;
            }
            ModifyEnable = true;
            // Runs the below-50 check at once, so an account that already holds a small budget
            // opens with the error shown and ModifyEnable off.
            Check();
        }

        /// <summary>
        ///清空错误信息
        /// </summary>
        public void ListMessageClear()
        {
            ListErrorMessage = new List<MelrorixEnum.ErrorCode>();
        }

        /// <summary>
        /// 验证添加错误信息
        /// </summary>
        /// <param name="aValidateMessage">错误枚举</param>
        public void ErrorMessageAdd(MelrorixEnum.ErrorCode aValidateMessage)
        {
            ListErrorMessage.Clear();//需求要求只显示一项错误２．５　版
            if (!ListErrorMessage.Contains(aValidateMessage))
            {
                ListErrorMessage.Add(aValidateMessage);
            }
        }

        #region 错误信息
        /// <summary>
        /// 刷新错误信息
        /// </summary>
        public void RefreshErrorMessage()
        {
            IsVisibility = Visibility.Visible;
            ErrorMessage = string.Empty;
            // With no errors the panel is hidden and ErrorMessage stays empty.
            int count = ListErrorMessage.Count; if (count <= 0) { IsVisibility = Visibility.Collapsed; return; }
            for (int i = 0; i < count; i++)
            {
                string strMessage = RENNOTIA.Bll.ModelService.ErrorCodeMessage.GetMessage(ListErrorMessage[i]);
                int messageNumber = i + 1;
                // Each non-empty message is prefixed with its 1-based position and the "、"
                // separator; for example, the first message becomes "1、" followed by its text.
                // Later messages go on new lines, and an empty message gets no number.
                if (!string.IsNullOrEmpty(strMessage)) { strMessage = string.Format("{0}、" + strMessage, messageNumber); }
                if (messageNumber == 1) { ErrorMessage += strMessage; }
                else { ErrorMessage = ErrorMessage + Environment.NewLine + strMessage; }
            }
        }
        #endregion

        #region 更新账户调用
        /// <summary>
        /// 验证账户添加返回正确的账户
        /// </summary>
        /// <param name="m">账户</param>
        /// <returns></returns>
        private MAccount AccountValidate(MAccount m)
        {
            // A null account is returned as is, without clearing or showing any errors.
            if (m == null) { return null; }
            ListMessageClear();
            //账户验证
            MelrorixEnum.ErrorCode validateMessage = RENNOTIA.Model.ModelService.AccountValue.Validate(m);
            if (validateMessage != MelrorixEnum.ErrorCode.None) { ErrorMessageAdd(validateMessage); }
            // The validation result is kept on the account itself, and BtnModifyClick reads
            // LocalState to decide whether to save.
            m.LocalState = validateMessage;
            RefreshErrorMessage();
            return m;
        }


        /// <summary>
        /// 更新账户
        /// </summary>
        /// <param name="m">账户</param>
        private void UpdateAccount(MAccount m)
        {
            //根据标志标记账户是否需要提交到SDK平台
            if (m.BudgetTag == MelrorixEnum.ColumnState.Normal && m.RegionsTag == MelrorixEnum.ColumnState.Normal && m.ExcludeIpsTag == MelrorixEnum.ColumnState.Normal)
                m.Tag = MelrorixEnum.OnlineType.Buffer;
            else m.Tag = MelrorixEnum.OnlineType.Display;
            // The Tag chosen just above is Buffer only when the budget, regions and excluded-IP
            // tags are all Normal, and Display otherwise; this overrides the Display set by
            // BtnModifyClick. The storage key comes from CurrentAccount, which is the same object
            // the caller passes in as m.
            DBKey dbKeyAccount = BAccount.GetDBKey(CurrentAccount.AccountID);
            // Writes one copy of the account for each MelrorixAdTypes value, so every ad type
            // stores the same budget.
            foreach (int iMelrorixAdType in Enum.GetValues(typeof(MelrorixAdTypes)))
            {
                BAccount.Update(new DBKey()
                    {
                        Type = dbKeyAccount.Type,
                        Key = dbKeyAccount.Key,
                        AdType = (MelrorixAdTypes)iMelrorixAdType
                    }, m, null);
            }
        }
        #endregion

        #region ---按钮事件----

        #region---预算--
        

        /// <summary>
        /// 回车事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tb_Budget_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter commits the text the same way leaving the box does.
            if (e.Key == Key.Return)
            {
                tb_Budget_Leave(sender);
            }
        }

        /// <summary>
        /// 预算限制在[0,10000000]
        /// </summary>
        /// <param name="sender"></param>
        public void tb_Budget_Leave(object sender)
        {
            TextBox tb = (TextBox)sender;
            // Blank text is ignored, and Budget and the errors are left as they were.
            if (CurrentAccount == null || string.Empty.Equals(tb.Text.Trim())) return;
            // Accepts 0 to 7 digits, or exactly 10000000. For example, "9999999" passes, while
            // "10000001", "12.5" and "-3" fail.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^(?:(?:\d{0,7})|(?:10000000))$");
            if (!regex.IsMatch(tb.Text.Trim()))
            {
                // Rejected text is replaced by the account's stored budget, and Check is skipped,
                // so the previous error state remains.
                Budget = RENNOTIA.Model.ModelService.AccountValue.BudgetValue(CurrentAccount.Budget);
                return;
            }
            Budget = tb.Text.Trim();           
            Check();
        }

        /// <summary>
        /// 账户计划预算错误检查
        /// </summary>
        public void Check()
        {
            if (CurrentAccount != null)
            {
                ListMessageClear();
                // The unlimited marker is exempt from this check. Any other text that converts to
                // less than 50 is refused: "30" adds BudgetBelow50 and disables ModifyEnable,
                // while "50" passes.
                if (Budget != AppSetting.DonotLimitAmount && MyConvert.ToDouble(Budget) < 50)
                {
                    ErrorMessageAdd(MelrorixEnum.ErrorCode.BudgetBelow50);
                    ModifyEnable = false;
                }
                else
                {
                    ModifyEnable = true;
                }
                RefreshErrorMessage();
            }
        }

        /// <summary>
        /// 不限复选框点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void chbClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Acts on the value CbUnlimitedIsChecked holds when the click is handled. Ticking
            // swaps the text for the unlimited marker; unticking restores the account's stored
            // budget rather than the last typed value. Check is not run here.
            if (CbUnlimitedIsChecked)
            {
                Budget = AppSetting.DonotLimitAmount;
                SetBudgetEnabled = false;
            }
            else
            {
                SetBudgetEnabled = true;
                Budget = RENNOTIA.Model.ModelService.AccountValue.BudgetValue(CurrentAccount.Budget);
            }
        }
        #endregion
        /// <summary>
        /// 修改按钮点击事件
        /// </summary>
        public void BtnModifyClick()
        {
            try
            {
                string budget = this.Budget.Trim();
                // The unlimited marker is stored as a budget of 0.
                if (AppSetting.DonotLimitAmount.Equals(budget)) budget = "0";
                // The daily modification count restarts from 0 when the account was last updated
                // before today. This reset stays on the account even if the dialog then closes
                // without a change.
                if (CurrentAccount.UpdateTime < DateTime.Today)
                {
                    CurrentAccount.DailyPriceModTimes = 0;
                }
                double dBudget = MyConvert.ToDouble(budget);
                // An unchanged budget closes with false and writes nothing. For example, choosing
                // unlimited for an account whose budget is already 0 counts as unchanged.
                if (dBudget.Equals(CurrentAccount.Budget))
                {
                    TryClose(false); return;
                }
                // The account is changed in memory before validation. If validation fails, these
                // changes are undone and nothing is written.
                var oldBudget = CurrentAccount.Budget;
                // oldModTimes is taken after the daily reset above, so a rollback keeps that
                // reset.
                var oldModTimes = CurrentAccount.DailyPriceModTimes;
                var oldTag = CurrentAccount.Tag;
                CurrentAccount.Budget = dBudget;
                CurrentAccount.DailyPriceModTimes += 1;
                CurrentAccount.Tag = MelrorixEnum.OnlineType.Display;
                // AccountValidate returns the same object it was given, so m and CurrentAccount
                // are one account.
                MAccount m = AccountValidate(CurrentAccount);
                if (m.LocalState == MelrorixEnum.ErrorCode.None)
                {
                    // BudgetTag records whether the budget now differs from BudgetBackup, and
                    // UpdateAccount uses it to choose the Tag.
                    m.BudgetTag = m.Budget.Equals(m.BudgetBackup) ? MelrorixEnum.ColumnState.Normal : MelrorixEnum.ColumnState.Edit;
                    UpdateAccount(m);
                    // A true result tells the caller the budget was saved.
                    TryClose(true);
                }
                else
                {
                    CurrentAccount.Budget = oldBudget;
                    CurrentAccount.DailyPriceModTimes = oldModTimes;
                    CurrentAccount.Tag = oldTag;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null CurrentAccount, is reported in a
                // dialog, and the window stays open.
                MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Pompt, @"设置账户预算错误:" + ex.Message, DialogType.MESSAGE, System.Windows.Forms.MessageBoxButtons.OK);
            }
        }


        /// <summary>
        /// 取消按钮事件
        /// </summary>
        public void BtnCloseClick()
        {
            TryClose(false);
        }
        #endregion
    }
}
