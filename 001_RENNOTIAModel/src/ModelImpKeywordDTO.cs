using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    public class ModelImpKeywordDTO
    {
        public string[] DomainUrls { get; set; }
        public string FailedReason { get; set; }
        public string GroupName { get; set; }
        public bool ImportResult { get; set; }
        public bool IsGroupPriceEmpty { get; set; }
        public bool IsUseGroupPrice { get; set; }
        public string Keyword { get; set; }
        public string KeywordPrice { get; set; }
        public string MatchType { get; set; }
        public string MobileNavigateUrl { get; set; }
        public string NavigateUrl { get; set; }
        public bool Pause { get; set; }
        public string PlanName { get; set; }
        public MelrorixEnum.ColumnState ReaptTag { get; set; }
        public MelrorixEnum.StatusAll Status { get; set; }

    }
}
