/*
 * Validates and normalizes the crown common keyword list: its chain name, preview picture URL and
 * sub-chain visit URL. Each validate method rejects a null or non-empty errorCodeSet and lets
 * BusinessValidator fill fresh message lists. It converts them through ChangeError under category
 * 90, 91 or 92 and returns true if the set gained no codes. The two change methods return null or
 * empty strings unchanged and otherwise call crown-common-keyword conversions in
 * BusinessValidator.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.BizConst.Validator.Businessvalidator;

namespace RENNOTIA.BizConstants.validator.businessvalidator
{
    ///<summary>
    /// “通用词列表的校验转换器、
    ///</summary>
    public class CrownCommonKeywordValidator
    {
        /// <summary>
        /// 通用词列表名称检验
        /// </summary>
        /// <param name="chainName"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCrownCommonKeywordName(string chainName, HashSet<int> errorCodeSet)
        {
            // Any leftover code would make the empty-set result below wrong, so a reused set is
            // refused with ArgumentException.
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            List<string> warnList = new List<string>();
            BusinessValidator.validatorCrownCommonKeywordChainName(chainName, errorList, warnList);
            // The name check yields errors and warnings, and both reach ChangeError, which
            // determines whether warnings add codes.
            if (errorList.Count != 0 || warnList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, warnList, errorCodeSet, 90);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        ///转换方法
        /// </summary>
        /// <param name="chainName"></param>
        /// <returns></returns>
        public static string changeCrownCommonKeywordChainName(string chainName)
        {
            if (chainName == null || chainName.Equals(""))
            {
                return chainName;
            }
            // Name and URL conversions use separate BusinessValidator methods for this list type,
            // not the extra-idea ones.
            return BusinessValidator.changeCrownCommonKeywordSubChainName(chainName);
        }

        /// <summary>
        /// 访问URL转换方法
        /// </summary>
        /// <param name="chainUrl"></param>
        /// <returns></returns>
        public static string changeCrownCommonKeywordChainUrl(string chainUrl)
        {
            if (chainUrl == null || chainUrl.Equals(""))
            {
                return chainUrl;
            }
            return BusinessValidator.changeCrownCommonKeywordSubChainUrl(chainUrl);
        }

        /// <summary>
        /// 预览URL检验
        /// </summary>
        /// <param name="visitUrl"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCrownCommonKeywordPicVisitUrl(string visitUrl, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            // The preview and sub-chain URLs share validatorVisitUrl and differ only in category:
            // 92 here and 91 below.
            BusinessValidator.validatorVisitUrl(visitUrl, errorList);
            if (errorList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 92);
            }
            // True only if ChangeError added nothing. When errorList is empty, the conversion is
            // skipped and the set stays empty.
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        /// 访问URL检验
        /// </summary>
        /// <param name="visitUrl"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCrownCommonKeywordSubChainVisitUrl(string visitUrl, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            BusinessValidator.validatorVisitUrl(visitUrl, errorList);
            if (errorList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 91);
            }
            return errorCodeSet.Count == 0;
        }

    }
}
