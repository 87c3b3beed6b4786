/*
 * Defines the search and account-switching surface of the promotion view. Account-switch methods
 * sit beside search state held in settable properties such as SearchText, SearchCondition,
 * IsExactSearch and SearchMergeState. Sqlwhere returns a string built for a given
 * EMAdvanceSearchType and DBKey.
 */
using RENNOTIA.Model;
using Melrorix.MyControl;
using Melrorix.StartUp.Models;
using System;

namespace Melrorix.StartUp.Interfaces
{
    public interface ISearchPromotion
    {
        void MenuButtonEnable();
        #region 切换账户时直接调用的方法
        void SetAccountInfo(MAccount account);
        void SwitchAccount(MUser user);
        /// <param name="force">是否强制刷新：强制表示非TabToolBar调用，直接刷新数据</param>
        void AfterSwitchAccount(bool force);
        /// <summary>
        /// 刷新表格中的错误。
        /// </summary>
        void UpdateTabErrorInfo();
        #endregion
        string SearchCondition { get; set; }
        string SearchText { get; set; }
        bool IsOnlyResetText { get; set; }
        bool IfRepeatKeyword();
        /// <summary>
        /// Both reset methods match the EventHandler signature, so they can be subscribed directly
        /// to control events.
        /// </summary>
        void ResetSearchText(object sender, EventArgs e);
        void ResetSearchIncrementState(object sender, EventArgs e);
        bool IsExactSearch { get; set; }
        string SearchMergeState { get; set; }
        string GetMergeState();
        void SetCommboBoxSelected(RENNOTIA.Model.MelrorixEnum.SearchConType aSearchConType);
        string Sqlwhere(EMAdvanceSearchType type, DBKey key);

        void ShowFormIfHasTransfers();
        void BtnTransferFloat_Click();
    }
}
