using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    public class ModelImpPlanDTO
    {
        public List<MPlan.MOfflineTime> BudgetOfflineTime { get; set; }
        public string[] ExactNegativeWords { get; set; }
        public string FailedReason { get; set; }
        public bool ImportResult { get; set; }
        public bool IsAccountRegions { get; set; }
        public bool IsSmallAccount { get; set; }
        public string JoinUnion { get; set; }
        public double MobilePriceRate { get; set; }
        public string[] NegativeWords { get; set; }
        public bool Pause { get; set; }
        public string PlanBudget { get; set; }
        public string PlanName { get; set; }
        public string PlanRegions { get; set; }
        public long RegionID { get; set; }
        public List<MPlan.MSchedule> Schedule { get; set; }
        public List<MPlan.MSchedulePriceFactors> SchedulePriceFactors { get; set; }
        public MelrorixEnum.StatusAll Status { get; set; }

    }
}
