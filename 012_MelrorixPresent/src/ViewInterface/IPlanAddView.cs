/*
 * Plan add view contract: the MPlan items to add, plus a way to attach a PlanPresenter.
 */
using System.Collections.Generic;
using RENNOTIA.Model;

namespace Melrorix.Present.ViewInterface
{
    public interface IPlanAddView
    {
        /// <summary>
        /// 要添加的计划项
        /// </summary>
        List<MPlan> PlansToAdd { get; set; }

        void AttachPresenter(PlanPresenter planPresenter);
    }
}
