using RENNOTIA.Model;
using System.Collections.Generic;
using System.Linq;

namespace Melrorix.StartUp.Views.Plan
{
    /// <summary>
    /// Dialog of the schedule price factors of the plans being edited; MSchedulePriceFactors is what the dialog gives back.
    /// </summary>
    public class EditScheduleViewModel : BaseViewModel
    {
        public List<MPlan.MSchedulePriceFactors> MSchedulePriceFactors { get; set; }

        /// <summary>
        /// Starts from the factors of the first plan (several plans are edited to one shared setting).
        /// </summary>
        public void InitData(List<MPlan> plans)
        {
            var first = plans.FirstOrDefault();
            MSchedulePriceFactors = first != null && first.SchedulePriceFactors != null
                ? new List<MPlan.MSchedulePriceFactors>(first.SchedulePriceFactors)
                : new List<MPlan.MSchedulePriceFactors>();
        }
    }
}
