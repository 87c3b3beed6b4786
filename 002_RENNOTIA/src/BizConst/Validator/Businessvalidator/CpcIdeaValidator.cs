/*
 * Validates and normalizes the fields of a CPC idea: title, two description lines, and display and
 * visit URLs in desktop and mobile form. Every validate method throws on a null or non-empty
 * errorCodeSet and lets BusinessValidator fill fresh message lists. It converts any messages
 * through ChangeError with a category specific to the field and returns true only if the set is
 * still empty. Text fields pass both errors and warnings, while URL fields pass errors only. One
 * change method serves title and description text, and one serves any show or visit URL; both
 * return null or empty input unchanged.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.BizConst.Validator.Businessvalidator;

namespace RENNOTIA.BizConst.Validator.Businessvalidator
{
    ///<summary>
    /// “推广创意的校验转换器、
    ///</summary>
    public class CpcIdeaValidator
    {
        /// <summary>
        /// 检验推广创意标题
        /// </summary>
        /// <param name="title"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns>
        /// true： 如果没有错误值
        /// false：如果有错误值
        /// </returns>
        public static bool validateCpcIdeaTitle(string title, HashSet<int> errorCodeSet)
        {
            // A set that already holds codes would make the empty-set result meaningless, so both
            // null and non-empty sets are rejected before any check.
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            List<string> warnList = new List<string>();
            BusinessValidator.validatorTitle(title, errorList, warnList);
            // The conversion runs if either list has content, so a title with warnings only still
            // reaches ChangeError.
            if (errorList.Count != 0 || warnList.Count != 0)
            {
                // Category 2 marks the title. The descriptions pass 3 and 4, and the URLs pass 5
                // to 8.
                ChangeError.changeErrorList2ErrorCode(errorList, warnList, errorCodeSet, 2);    
            }
            // Returns false whenever ChangeError added at least one code, whether it came from an
            // error or a warning.
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        /// 做修改后的推广创意主题
        /// </summary>
        /// <param name="titleOrDesc"></param>
        /// <returns></returns>
        public static string changeCpcIdeaTitleOrDesc(string titleOrDesc)
        {
            // One conversion serves the title and both description lines. Null and empty strings
            // skip BusinessValidator and come back as passed.
            if (titleOrDesc == null || titleOrDesc.Equals(""))
            {
                return titleOrDesc;
            }
            return BusinessValidator.changeTitleOrDesc(titleOrDesc);
        }
        
        /// <summary>
        /// 检验推广创意的描述语第一条
        /// </summary>
        /// <param name="descOne"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns>
        /// true： 如果没有错误值
        /// false：如果有错误值
        /// </returns>
        public static bool validateCpcIdeaDescOne(string descOne, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            List<string> warnList = new List<string>();
            // Description one and description two call separate BusinessValidator checks,
            // validatorDescOne and validatorDescSecond, while the wrapper code is otherwise
            // identical.
            BusinessValidator.validatorDescOne(descOne, errorList, warnList);
            if (errorList.Count != 0 || warnList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, warnList, errorCodeSet, 3);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        /// 检验推广创意的描述语第二条
        /// </summary>
        /// <param name="descTwo"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns>
        /// true： 如果没有错误值
        /// false：如果有错误值
        /// </returns>
        public static bool validateCpcIdeaDescTwo(string descTwo, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            List<string> warnList = new List<string>();
            BusinessValidator.validatorDescSecond(descTwo, errorList, warnList);
            if (errorList.Count != 0 || warnList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, warnList, errorCodeSet, 4);      
            }
           return errorCodeSet.Count == 0;
        }

        /// <summary>
        /// 检测显示URL
        /// </summary>
        /// <param name="showUrl"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns>
        /// true： 如果没有错误值
        /// false：如果有错误值
        /// </returns>
        public static bool validateCpcIdeaShowUrl(string showUrl, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            // Display URLs use validatorShowUrl with an error list only, and null is given to
            // ChangeError as the warning list.
            BusinessValidator.validatorShowUrl(showUrl, errorList);
            if (errorList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 5);   
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        /// 检测访问URL
        /// </summary>
        /// <param name="visitUrl"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns>
        /// true： 如果没有错误值
        /// false：如果有错误值
        /// </returns>
        public static bool validateCpcIdeaVisitUrl(string visitUrl, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            // Visit URLs use validatorVisitUrl, the same check the extra-idea and crown validators
            // apply to their URLs, here under category 6.
            BusinessValidator.validatorVisitUrl(visitUrl, errorList);
            if (errorList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 6);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        ///  检测推广创意无线显示URL
        /// </summary>
        /// <param name="mobileShowUrl"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCpcIdeaMobileShowUrl(string mobileShowUrl, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            // The mobile display URL reuses the desktop validatorShowUrl check. Only the category
            // changes, 7 instead of 5, so both URLs are judged by one rule.
            BusinessValidator.validatorShowUrl(mobileShowUrl, errorList);
            if (errorList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 7);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        /// 检测推广创意无线访问URL
        /// </summary>
        /// <param name="mobileVisitUrl"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCpcIdeaMobileVisitUrl(string mobileVisitUrl, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            // Likewise, the mobile visit URL reuses validatorVisitUrl with category 8 instead of
            // 6.
            BusinessValidator.validatorVisitUrl(mobileVisitUrl, errorList);
            if (errorList.Count != 0)
            {
                ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 8);
            }
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        /// 修改URL
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string changeShowUrlOrVisitUrl(string url)
        {
            if (url == null || url.Equals(""))
            {
                return url;
            }
            // A single conversion, changeIdeaUrl, serves display and visit URLs alike, desktop or
            // mobile.
            return BusinessValidator.changeIdeaUrl(url);
        }
    }
}
