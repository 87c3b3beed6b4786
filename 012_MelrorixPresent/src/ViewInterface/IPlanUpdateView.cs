/*
 * Plan update view contract: the MPlan items to update, plus a way to attach a PlanPresenter.
 */
using System.Collections.Generic;
using RENNOTIA.Model;


namespace Melrorix.Present.ViewInterface
{
    public interface IPlanUpdateView
    {
        /// <summary>
        /// 要更新的计划项
        /// </summary>
        List<MPlan> PlansToUpdate { get; set; }

        void AttachPresenter(PlanPresenter planPresenter);
    }
}
