/*
 * Plan list view contract: the plan grid's DataTable, the MPlan items shown in it, and the plan
 * uuids picked for deletion, all settable.
 */
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;


namespace Melrorix.Present.ViewInterface
{
    public interface IPlanListView
    {

        /// <summary>
        /// 用于显示在计划网格的数据源
        /// </summary>
        DataTable PlanListTable { get; set; }

        /// <summary>
        /// 需要在计划网格中显示的计划项
        /// </summary>
        List<MPlan> PlanModels { get; set; }

        /// <summary>
        /// 列表页中选择需要删除的计划
        /// </summary>
        List<string> Planuuids { get; set; }

        /// <summary>
        /// Gives the view its PlanPresenter.
        /// </summary>
        void AttachPresenter(PlanPresenter planPresenter);
    }
}
