/*
 * Validates and normalizes the crown keyword list's chain name and sub-chain visit URL. The
 * validate methods refuse a null or non-empty errorCodeSet, collect BusinessValidator messages,
 * convert them with ChangeError under category 93 or 94, and report whether the set stayed empty.
 * The change methods leave null or empty strings as they are and otherwise delegate to crown-list
 * conversions.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.BizConst.Validator.Businessvalidator;

namespace RENNOTIA.BizConstants.validator.businessvalidator
{
    ///<summary>
    /// “关键词列表的校验转换器、
    ///</summary>
    public class CrownListValidator
    {
        /// <summary>
        /// 关键词列表名称检验
        /// </summary>
        /// <param name="chainName"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCrownListSubchainName(string chainName, HashSet<int> errorCodeSet)
        {
           // Rejecting a non-empty set keeps the result tied to the codes from this call only.
           if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
               throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
           List<string> errorList = new List<string>();
           List<string> warnList = new List<string>();
           BusinessValidator.validatorCrownListChainName(chainName, errorList, warnList);           
           // Warnings alone are enough to trigger the conversion.
           if (errorList.Count != 0 || warnList.Count != 0)
           { 
               ChangeError.changeErrorList2ErrorCode(errorList, warnList, errorCodeSet, 93);
           }
           return errorCodeSet.Count == 0;
        }

        /// <summary>
        ///转换方法
        /// </summary>
        /// <param name="chainName"></param>
        /// <returns></returns>
        public static string changeCrownListChainName(string chainName)
        {
            // Null and empty names bypass BusinessValidator and are returned as given.
            if (chainName == null || chainName.Equals(""))
            {
                return chainName;
            }
            return BusinessValidator.changeCrownListSubChainName(chainName);
        }

        /// <summary>
        /// 访问URL转换方法
        /// </summary>
        /// <param name="chainUrl"></param>
        /// <returns></returns>
        public static string changeCrownListChainUrl(string chainUrl)
        {
            if (chainUrl == null || chainUrl.Equals(""))
            {
                return chainUrl;
            }
            // Non-empty URLs go to changeCrownListSubChainUrl; no validation happens here.
            return BusinessValidator.changeCrownListSubChainUrl(chainUrl);
        }

        /// <summary>
        /// 访问URL检验
        /// </summary>
        /// <param name="visitUrl"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCrownListSubChainVisitUrl(string visitUrl, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            // The visit URL uses the shared validatorVisitUrl check, and category 94 marks it as a
            // crown list URL.
            BusinessValidator.validatorVisitUrl(visitUrl, errorList);
            if (errorList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 94);
            }
            return errorCodeSet.Count == 0;
        }

    }
}
