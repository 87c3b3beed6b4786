/*
 * Holds the merge-status filter for incremental sync results and turns button clicks into filter
 * changes. Each filter button toggles MergeStatus and then reruns the search through the
 * SearchPromotionViewModel taken from the IoC container, so that the search uses the new status.
 * The download button resets the filter to NoSync and marks the current account database as
 * merged.
 */
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.IncrementStatus
{
    public class IncrementStatusViewModel : BaseViewModel, Melrorix.StartUp.Interfaces.ISingleInstance
    {

        #region 公共属性

        #region Property: MergeStatus (IncrementMergeStatus)
        /// <summary>
        /// Gets or setts the MergeStatus Property Value.
        /// </summary>
        public IncrementMergeStatus MergeStatus { get; set; }
        #endregion //MergeStatus

        #region Property: MergeStatusDesc (string)
        private const string onlineState = "搜狗下载的更改";
        private const string noConflictState = "无冲突的本地更改";
        private const string conflictState = "有冲突的更改";

        /// <summary>
        /// Gets the MergeStatusDesc Property Value.
        /// </summary>
        public string MergeStatusDesc
        {
            // NoSync, and any value not matched here, gives an empty description.
            get
            {
                if (MergeStatus == IncrementMergeStatus.Online)
                    return onlineState;
                if (MergeStatus == IncrementMergeStatus.NoConflict)
                    return noConflictState;
                if (MergeStatus == IncrementMergeStatus.Conflict)
                    return conflictState;
                return "";
            }
        }
        #endregion //MergeStatusDesc

        #endregion

        public void BtnDownIncrementClick()
        {
            // Unlike the filter buttons, this does not rerun the search.
            MergeStatus = IncrementMergeStatus.NoSync;

            Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IDbSettingBusiness>().
                UpdateIsMerged(RENNOTIA.Bll.BAccount.GetDBKey());
        }

        public void BtOnlineModifyClicked()
        {
            ChangeMergeState(IncrementMergeStatus.Online);
        }

        public void BtNoConflictModifyClicked()
        {
            ChangeMergeState(IncrementMergeStatus.NoConflict);
        }

        public void BtConflictModifyClicked()
        {
            ChangeMergeState(IncrementMergeStatus.Conflict);            
        }

        /// <summary>
        /// 改变状态并查询，再次选择同一状态则取消
        /// </summary>
        /// <param name="newStatus"></param>
        private void ChangeMergeState(IncrementMergeStatus newStatus)
        {
            // Clicking the active filter again clears it: when MergeStatus is Conflict,
            // BtConflictModifyClicked sets NoSync, while BtOnlineModifyClicked would set Online.
            if (MergeStatus == newStatus) MergeStatus = IncrementMergeStatus.NoSync;
            else
            {
                MergeStatus = newStatus;
            }         

            // The search runs in both branches, including after a filter has been cleared.
            var viewModel = Caliburn.Micro.IoC.Get<Melrorix.StartUp.Views.Search.SearchPromotionViewModel>();
            viewModel.Search_Click();
        }
    }
}
