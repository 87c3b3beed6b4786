using System;
using System.Collections.Generic;
using System.Text;

namespace RENNOTIA.Model
{
    /// <summary>
    /// One imported plan row. FailedReason and ImportResult tell how its import went.
    /// </summary>
    public class ModelImpPlanDTO : IFormatValidate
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
        public List<int> RegionID { get; set; } = new List<int>();
        public List<MPlan.MSchedule> Schedule { get; set; }
        public List<MPlan.MSchedulePriceFactors> SchedulePriceFactors { get; set; }
        public int Status { get; set; }

        /// <summary>
        /// Plan name must be given, the plan's at most 36 bytes.
        /// </summary>
        private bool ValidateNames(List<string> errMsg)
        {
            if (string.IsNullOrEmpty(PlanName))
            {
                errMsg.Add("推广计划未填写");
                return false;
            }
            if (Encoding.Default.GetByteCount(PlanName) > 36)
            {
                errMsg.Add("推广计划名称超过36字节");
                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty budget means no limit; any other must be a number.
        /// </summary>
        private bool ValidateBudget(List<string> errMsg)
        {
            double budget;
            if (!string.IsNullOrEmpty(PlanBudget) && !double.TryParse(PlanBudget, out budget))
            {
                errMsg.Add("推广计划预算填写了数字和小数点以外的字节");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The regions are read into RegionID as the account row's are (ModelImpAccountDTO).
        /// </summary>
        private bool ValidateRegions(List<string> errMsg)
        {
            ModelImpAccountDTO regions = new ModelImpAccountDTO { Regions = PlanRegions, IsSmallAccount = IsSmallAccount };
            if (!regions.InsertValidate(ref errMsg))
                return false;
            RegionID.AddRange(regions.RegionID);
            return true;
        }

        public bool InsertValidate(ref List<string> errMsg)
        {
            return ValidateNames(errMsg) && ValidateBudget(errMsg) && ValidateRegions(errMsg);
        }

        public bool UpdateValidate(ref List<string> errMsg)
        {
            return ValidateNames(errMsg);
        }

    }
}
