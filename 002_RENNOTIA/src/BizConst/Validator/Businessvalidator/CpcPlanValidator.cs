/*
 * Validates and normalizes the fields of a CPC plan: name, daily budget, mobile price rate, device
 * type, region and deny keys. Each validate method builds a local message list and rejects a null
 * or non-empty errorCodeSet with ArgumentException. It then runs the matching BusinessValidator
 * check, converts the messages to codes through ChangeError with a per-field category, and returns
 * true when the set stayed empty. Budget has double and string overloads that share category 21.
 * changeCpcPlanName is the only conversion here and returns null or empty names unchanged.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.BizConst.Validator.Businessvalidator
{
    /// <summary>
    ///  推广计划校验转换CpcPlan
    /// </summary>
    public class CpcPlanValidator
    {
        /// <summary>
        /// 校验推广计划名称。
        /// </summary>
        /// <param name="cpcPlanName"></param>
        ///<param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCpcPlanName(string cpcPlanName, HashSet<int> errorCodeSet)
        {
            // The list is created before the guard, but nothing is added to it until the guard
            // passes, so a thrown exception leaves no partial result.
            List<string> errorList = new List<string>();
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorDTOList argument is null or is not empty.");
            }
            BusinessValidator.validatorCpcPlanName(cpcPlanName, errorList);
            if (errorList.Count != 0)
            {
                // Category 20 is for the name. Budget uses 21, region 22, mobile price rate 27 and
                // device type 28.
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 20);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        /// 校验推广计划每日预算。
        /// </summary>
        /// <param name="budget"></param>
        ///<param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCpcPlanBudget(double budget, HashSet<int> errorCodeSet)
        {
            List<string> errorList = new List<string>();

            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorDTOList argument is null or is not empty.");
            }
            BusinessValidator.validatorCpcPlanBudget(budget, errorList);
            if (errorList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 21);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        /// 校验推广计划每日预算。
        /// </summary>
        /// <param name="budget"></param>
        ///<param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCpcPlanBudget(string budget, HashSet<int> errorCodeSet)
        {
            List<string> errorList = new List<string>();

            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorDTOList argument is null or is not empty.");
            }
            // The string budget goes to BusinessValidator's string overload as is; this method
            // does no parsing.
            BusinessValidator.validatorCpcPlanBudget(budget, errorList);
            if (errorList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 21);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        /// 验证无线出价比例
        /// </summary>
        /// <param name="mobilePriceRate"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCpcPlanMobilePriceRate(double mobilePriceRate, HashSet<int> errorCodeSet)
        {
            List<string> errorList = new List<string>();

            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorDTOList argument is null or is not empty.");
            }
            BusinessValidator.validatorCpcPlanMobilePriceRate(mobilePriceRate, errorList);
            if (errorList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 27);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        /// 验证投放设备
        /// </summary>
        /// <param name="deviceType"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCpcPlanDeviceType(long deviceType, HashSet<int> matchTypes, HashSet<int> errorCodeSet)
        {
            List<string> errorList = new List<string>();

            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorDTOList argument is null or is not empty.");
            }
            // matchTypes is passed through unchanged, so the allowed device values come from the
            // caller, not from this class.
            BusinessValidator.validatorCpcPlanDeviceType(deviceType, matchTypes, errorList);
            if (errorList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 28);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        /// 标准推广计划生效时间区间校验
        /// </summary>
        /// <param name="region"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCpcPlanRegion(string region, HashSet<int> errorCodeSet)
        {
            List<string> errorList = new List<string>();

            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorDTOList argument is null or is not empty.");
            }
            // Region is checked only as a string; whatever format it must follow is decided inside
            // validatorCpcPlanRegion.
            BusinessValidator.validatorCpcPlanRegion(region, errorList);
            if (errorList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 22);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        /// 推广计划转换Name
        /// </summary>
        /// <param name="cpcPlanName"></param>
        /// <returns></returns>
        public static string changeCpcPlanName(string cpcPlanName)
        {
            if (cpcPlanName == null || cpcPlanName.Equals(""))
            {
                return cpcPlanName;
            }
            // Non-empty names go to BusinessValidator.changeCpcPlanName. The result is not
            // validated here, so a caller who wants both must also call validateCpcPlanName.
            return BusinessValidator.changeCpcPlanName(cpcPlanName);
        }

        /// <summary>
        /// Checks a plan deny key with the same validateCpc rule as CpcValidator.validateCpcKey.
        /// The caller picks the category through denyKeyType instead of the fixed 30, so one check
        /// can feed several categories.
        /// </summary>
        public static bool validatePlanDenyKey(string key, HashSet<int> errorCodeSet, int denyKeyType)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            BusinessValidator.validateCpc(key, errorList);
            // Unlike the field checks above, the conversion runs even when errorList is empty. The
            // result still depends only on whether the set gained codes.
            ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, denyKeyType);
            return errorCodeSet.Count == 0;
        }
    }
}
