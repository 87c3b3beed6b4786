using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    public class ModelImpIdeaDTO
    {
        public string DisplayUrl { get; set; }
        public string[] DomainUrls { get; set; }
        public string FailedReason { get; set; }
        public string GroupName { get; set; }
        public string IdeaDescp1 { get; set; }
        public string IdeaDescp2 { get; set; }
        public string IdeaId { get; set; }
        public string IdeaTitle { get; set; }
        public bool ImportResult { get; set; }
        public string MobileDisplayUrl { get; set; }
        public string MobileNavigateUrl { get; set; }
        public string NavigateUrl { get; set; }
        public bool Pause { get; set; }
        public string PlanName { get; set; }
        public string Preference { get; set; }

    }
}
