/*
 * Checks and normalizes the fields of a CPC extra idea: the chain name, the picture visit URL and
 * the sub-chain visit URL. Each validate method needs a non-null, empty errorCodeSet. It lets
 * BusinessValidator write messages into fresh local lists, passes any messages to
 * ChangeError.changeErrorList2ErrorCode with a fixed category number, and reports success only if
 * the set is still empty afterwards. The change methods return null or empty strings untouched and
 * otherwise return BusinessValidator's converted text. They never touch an error set.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.BizConstants.validator.businessvalidator;

namespace RENNOTIA.BizConst.Validator.Businessvalidator
{
    ///<summary>
    /// “cpc推广创意样式的校验转换器、
    ///</summary>
    public class CpcExtraIdeaValidator
    {
         /// <summary>
        /// 推广创意图名称检验
        /// </summary>
        /// <param name="chainName"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCpcExtraIdeaName(string chainName, HashSet<int> errorCodeSet)
        {
            // The set is the only output, so leftover codes from an earlier call would make the
            // result meaningless. A null or non-empty set therefore throws ArgumentException
            // before any check runs.
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            List<string> warnList = new List<string>();
            BusinessValidator.validatorExtraIdeaChainName(chainName, errorList, warnList);
            // Warnings are handed to the conversion too, so whether a warning alone makes this
            // method return false depends on ChangeError.
            if (errorList.Count != 0 || warnList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, warnList, errorCodeSet, 60);
            }
            // The result is read from the set, not from the lists: true means ChangeError added no
            // code.
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        ///转换方法
        /// </summary>
        /// <param name="chainName"></param>
        /// <returns></returns>
        public static string changeExtraIdeaChainName(string chainName)
        {
            // Null and empty input short-circuits here, so BusinessValidator never sees it.
            if (chainName == null || chainName.Equals(""))
            {
                return chainName;
            }
            return BusinessValidator.changeExtraIdeaSubChainName(chainName);
        }

        /// <summary>
        /// 推广创意图访问URL转换方法
        /// </summary>
        /// <param name="chainUrl"></param>
        /// <returns></returns>
        public static string changeExtraIdeaChainUrl(string chainUrl)
        {
            if (chainUrl == null || chainUrl.Equals(""))
            {
                return chainUrl;
            }
            return BusinessValidator.changeExtraIdeaSubChainUrl(chainUrl);
        }

        /// <summary>
        /// 推广创意图访问URL检验
        /// </summary>
        /// <param name="visitUrl"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCpcExIdeaPicVisitUrl(string visitUrl, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            BusinessValidator.validatorVisitUrl(visitUrl, errorList);
            if (errorList.Count != 0)
            {
                // The picture URL and the sub-chain URL run the same validatorVisitUrl check and
                // differ only in the category passed: 62 here and 61 below.
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 62);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        ///  推广创意子链访问URL检验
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
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 61);
            }
            return errorCodeSet.Count == 0;
        }

    }
}
