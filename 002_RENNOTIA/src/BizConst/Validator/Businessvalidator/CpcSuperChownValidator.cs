/*
 * Validates and normalizes the super crown chain name, picture visit URL and sub-chain visit URL.
 * A validate method requires a non-null, empty errorCodeSet, collects BusinessValidator messages,
 * converts them with ChangeError under a category, and returns true if no code was added. A change
 * method returns null or empty text unchanged and otherwise calls a super-crown conversion in
 * BusinessValidator.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.BizConstants.validator.businessvalidator;

namespace RENNOTIA.BizConst.Validator.Businessvalidator
{
    ///<summary>
    /// “超级皇冠关键词列表的校验转换器、
    ///</summary>
    public class CpcSuperChownValidator
    {
        /// <summary>
        /// 推广创意图名称检验
        /// </summary>
        /// <param name="chainName"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateSuperCrownIdeaName(string chainName, HashSet<int> errorCodeSet)
        {
            // Null or non-empty sets are rejected before any check, because the result is read
            // from the set alone.
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            List<string> warnList = new List<string>();
            // The name check is the same validatorExtraIdeaChainName used for extra ideas, with
            // the same category 60, so both name validations put codes in one shared category.
            BusinessValidator.validatorExtraIdeaChainName(chainName, errorList, warnList);
            if (errorList.Count != 0 || warnList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, warnList, errorCodeSet, 60);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        ///转换方法
        /// </summary>
        /// <param name="chainName"></param>
        /// <returns></returns>
        public static string changeSuperCrownChainName(string chainName)
        {
            if (chainName == null || chainName.Equals(""))
            {
                return chainName;
            }
            // Conversion uses a super-crown method, changedSuperCrownSubchainName, while
            // validation above uses the extra-idea check.
            return BusinessValidator.changedSuperCrownSubchainName(chainName);
        }

        /// <summary>
        /// 推广创意图访问URL转换方法
        /// </summary>
        /// <param name="chainUrl"></param>
        /// <returns></returns>
        public static string changeSuperCrownChainUrl(string chainUrl)
        {
            if (chainUrl == null || chainUrl.Equals(""))
            {
                return chainUrl;
            }
            return BusinessValidator.changeSuperCrownSubChainUrl(chainUrl);
        }

        /// <summary>
        /// 超级皇冠图访问URL检验
        /// </summary>
        /// <param name="visitUrl"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCpcSuperCrownPicVisitUrl(string visitUrl, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            BusinessValidator.validatorVisitUrl(visitUrl, errorList);
            if (errorList.Count != 0)
            {
                // Category 82 separates the super crown picture URL from the extra-idea picture
                // URL, which runs the same check under 62.
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 82);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        ///  超级皇冠访问URL检验
        /// </summary>
        /// <param name="visitUrl"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCpcExIdeaSubChainVisitUrl(string visitUrl, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            BusinessValidator.validatorVisitUrl(visitUrl, errorList);
            if (errorList.Count != 0)
            {
                // Category 61 here is the one CpcExtraIdeaValidator uses for its sub-chain URL, so
                // codes from the two methods cannot be told apart by category.
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 61);
            }
            return errorCodeSet.Count == 0;
        }

    }
}
