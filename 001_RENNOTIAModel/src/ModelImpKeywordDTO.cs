using System;
using System.Collections.Generic;
using System.Text;

namespace RENNOTIA.Model
{
    /// <summary>
    /// One imported keyword row.
    /// </summary>
    public class ModelImpKeywordDTO : IFormatValidate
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
        public int ReaptTag { get; set; }
        public MelrorixEnum.StatusAll Status { get; set; }

        /// <summary>
        /// Plan name, group name and keyword must be given, the plan's at most 36 bytes, the group's
        /// at most 30.
        /// </summary>
        private bool ValidateNames(List<string> errMsg)
        {
            if (string.IsNullOrEmpty(PlanName))
            {
                errMsg.Add("推广计划未填写");
                return false;
            }
            if (string.IsNullOrEmpty(GroupName))
            {
                errMsg.Add("推广组未填写");
                return false;
            }
            if (string.IsNullOrEmpty(Keyword))
            {
                errMsg.Add(Melrorix.Language.AppErrors.MyKeywordAdd_KeywordIsEmpty_Ver);
                return false;
            }
            if (Encoding.Default.GetByteCount(PlanName) > 36)
            {
                errMsg.Add("推广计划名称超过36字节");
                return false;
            }
            if (Encoding.Default.GetByteCount(GroupName) > 30)
            {
                errMsg.Add("推广组名称超过30字节");
                return false;
            }
            return true;
        }

        public bool InsertValidate(ref List<string> errMsg)
        {
            return ValidateNames(errMsg);
        }

        public bool UpdateValidate(ref List<string> errMsg)
        {
            return ValidateNames(errMsg);
        }

    }
}
