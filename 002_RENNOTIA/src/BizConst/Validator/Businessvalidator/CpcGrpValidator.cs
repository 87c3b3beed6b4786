/*
 * Validates and normalizes a CPC group's name and maximum price. Each validate method demands a
 * non-null, empty errorCodeSet and collects BusinessValidator messages in a local list. It
 * converts them with ChangeError under category 10 for the name or 11 for the price, then returns
 * whether the set is still empty. The price check has double and string overloads that reach
 * matching BusinessValidator overloads and share category 11.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.BizConst.Validator.Businessvalidator;

namespace RENNOTIA.BizConst.Validator.Businessvalidator
{
    ///<summary>
    /// “Cpc组”的校验转换器、
    ///</summary>
    public class CpcGrpValidator
    {

        /// <summary>
        /// 检验推广组名称。
        /// </summary>
        /// <param name="cpcGrpName"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns>
        /// true： 如果没有错误值
        /// false：如果有错误值
        /// </returns>
        public static bool validateCpcGrpName(string cpcGrpName, HashSet<int> errorCodeSet)
        {
            // Throws ArgumentException on a null or non-empty set, so each call needs a fresh set.
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            BusinessValidator.validatorCpcGrpName(cpcGrpName, errorList);
            // The conversion runs only when a message was produced. With none, the set stays empty
            // and the method returns true.
            if (errorList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 10);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        ///检验某个推广组的最高限价。
        /// </summary>
        /// <param name="price"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns>
        /// true： 如果没有错误值
        /// false：如果有错误值
        /// </returns>
        public static bool validateCpcGrpMaxPrice(double price, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            BusinessValidator.validatorCpcGrpPrice(price, errorList);
            if (errorList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 11);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        ///检验某个推广组的最高限价。
        /// </summary>
        /// <param name="price"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns>
        /// true： 如果没有错误值
        /// false：如果有错误值
        /// </returns>
        public static bool validateCpcGrpMaxPrice(string price, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            // Same path as the double overload, but the string is handed to BusinessValidator as
            // is. This method does no parsing of its own.
            BusinessValidator.validatorCpcGrpPrice(price, errorList);
            if (errorList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 11);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        ///转换推广组名称。
        /// </summary>
        /// <param name="cpcGrpName"></param>
        /// <returns>
        ///转换后的推广组名称
        /// </returns>
        public static string changeCpcGrpName(string cpcGrpName)
        {
            // string.IsNullOrEmpty matches the null-or-empty check used by the other change
            // methods, and such input is returned as is.
            if (string.IsNullOrEmpty(cpcGrpName))
            {
                return cpcGrpName;
            }
            return BusinessValidator.changeCpcGrpName(cpcGrpName);
        }
    }
}
