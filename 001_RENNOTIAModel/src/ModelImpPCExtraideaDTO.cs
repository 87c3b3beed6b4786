using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    public class ModelImpPCExtraideaDTO
    {
        public string[] DomainUrls { get; set; }
        public string ExtraIdeaId { get; set; }
        public string FailedReason { get; set; }
        public string GroupName { get; set; }
        public bool ImportResult { get; set; }
        public bool Pause { get; set; }
        public string Pic { get; set; }
        public string PicUrl { get; set; }
        public string PlanName { get; set; }
        public string PreviewPicUrl { get; set; }
        public string SubchainName1 { get; set; }
        public string SubchainName2 { get; set; }
        public string SubchainName3 { get; set; }
        public string SubchainName4 { get; set; }
        public string SubchainName5 { get; set; }
        public string SubchainUrl1 { get; set; }
        public string SubchainUrl2 { get; set; }
        public string SubchainUrl3 { get; set; }
        public string SubchainUrl4 { get; set; }
        public string SubchainUrl5 { get; set; }

    }
}
