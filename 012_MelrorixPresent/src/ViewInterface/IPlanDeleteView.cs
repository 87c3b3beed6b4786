/*
 * Plan delete view contract: the MPlan items to delete, plus a way to attach a PlanPresenter.
 */
using System.Collections.Generic;

using RENNOTIA.Model;



namespace Melrorix.Present.ViewInterface
{
    public interface IPlanDeleteView
    {


        /// <summary>
        /// 要删除的计划项
        /// </summary>
        List<MPlan> PlansToDelete { get; set; }

        void AttachPresenter(PlanPresenter planPresenter);
    }
}
