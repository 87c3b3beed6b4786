/*
 * Validates and normalizes CPC keywords and their fields, and finds duplicates in keyword lists.
 * The checks for key, match type, price and visit URL share one path. Each rejects a null or
 * non-empty errorCodeSet, lets BusinessValidator fill a local list, converts it through
 * ChangeError under a fixed category, and returns whether the set is still empty. Duplicate
 * detection compares entries after changeCpcKey and lower-casing, so entries that become equal
 * after that normalization count as duplicates. The change methods return null or empty input
 * unchanged and otherwise delegate to BusinessValidator.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.BizConst.Validator.Businessvalidator
{
    ///<summary>
    /// “Cpc”的校验转换器。
    ///</summary>
    public class CpcValidator
    {
        /// <summary>
        /// 检查连续数组中是否有重复数据
        /// </summary>
        /// <param name="contents"></param>
        /// <param name="result">对于contents数组中，连续中后面重复的数据，返回数组下标。</param>
        /// <returns></returns>
        public static List<int> isDuplicate(string[] contents)
        {
            // Null or empty input returns null, not an empty list, so callers must check for null
            // before iterating.
            if (contents == null || contents.Length == 0)
            {
                return null;
            }
            List<int> result = new List<int>();
            string[] copyContents = (string[])contents.Clone();
            // Walks from the last entry down and, for each, scans only the earlier entries; an
            // entry is reported if any earlier one normalizes to the same key. With normalized
            // keys x, y, x, x the result is [3, 2]: indices 3 and 2 match index 0, index 1 has no
            // earlier match, and index 0 has nothing before it. Indices therefore come out in
            // descending order, and the first occurrence is never reported.
            for (int i = copyContents.Length - 1; i >= 0; i--)
            {
                // Null entries stay null instead of being normalized, because changeCpcKey passes
                // null back and calling ToLower on it would throw.
                string key = copyContents[i] != null ? changeCpcKey(copyContents[i]).ToLower() : copyContents[i];
                for (int j = 0; j < contents.Length; j++)
                {
                    string earlierKey = contents[j] != null ? changeCpcKey(contents[j]).ToLower() : contents[j];
                    // Reaching the current index ends the scan, which limits the comparison to
                    // earlier entries.
                    if (i == j)
                    {
                        break;
                    }
                    if (key != null && earlierKey != null)
                    {
                        if (key.Equals(earlierKey))
                        {
                            result.Add(i);
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (key == null && earlierKey == null)
                    {
                        result.Add(i);
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 检查
        /// </summary>
        /// <param name="contents"></param>
        /// <param name="result">对于contents数组中，连续中后面重复的数据，返回数组下标。</param>
        public static List<int> isDuplicate(List<string> contents)
        {
            // Copies the list to an array and reuses the array version. A null list throws
            // NullReferenceException at ToArray instead of returning null.
            return isDuplicate(contents.ToArray());
        }

        /// <summary>
        /// 合并和转换。
        /// </summary>
        /// <param name="cpcKey"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        private static string validateAndChangeCpcKey(string cpcKey, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            string result = BusinessValidator.validatorAndChangeCpc(cpcKey, errorList);
            // The conversion runs even with an empty list; the branch below reads the set, not the
            // list.
            ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 30);
            if (errorCodeSet.Count != 0)
            {
                return cpcKey;
            }
            return result;
        }

        /// <summary>
        /// 校验推广Key.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="errorCodeSet"></param>
        /// <returns></returns>
        public static bool validateCpcKey(string key, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            // Validation only: validateCpc returns no converted key, unlike the private combined
            // method, though both use category 30.
            BusinessValidator.validateCpc(key, errorList);
            ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 30);
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        ///转换Cpc Key
        /// </summary>
        /// <param name="key">目标Cpc Key</param>
        /// <returns>修改后的Cpc</returns>
        public static string changeCpcKey(string key)
        {
            if (key == null || key.Equals(""))
            {
                return key;
            }
            return BusinessValidator.changeCpcKey(key);
        }

        /// <summary>
        /// 校验推广关键词匹配方式是否在‘推广关键词matchType所有合法值集合’中。
        /// </summary>
        /// <param name="matchType">匹配方式</param>
        /// <param name="matchTypes">合法的匹配方式集合</param>
        /// <param name="errorCodeSet">校验不合法'错误代码': CPC_KEY_BIZ_2_1</param>
        /// <returns>
        /// true： 如果没有错误值
        /// false：如果有错误值
        /// </returns>
        public static bool validateCpcMatchType(int matchType, HashSet<int> matchTypes, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            // This overload checks against the caller's matchTypes set. The two-argument overload
            // calls a BusinessValidator variant without that set, and both use category 33.
            BusinessValidator.validatorCpcMatchMethod(matchType, matchTypes, errorList);
            ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 33);
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        /// 校验推广关键词匹配方式。
        /// </summary>
        /// <param name="matchType">匹配方式</param>
        /// <param name="errorCodeSet">校验不合法'错误代码': CPC_KEY_BIZ_2_1</param>
        /// <returns></returns>
        public static bool validateCpcMatchType(int matchType, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            BusinessValidator.validatorCpcMatchMethod(matchType, errorList);
            ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 33);
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        /// 校验关键词价格。
        /// </summary>
        /// <param name="price"></param>
        /// <param name="errorCodeSet">校验不合法'错误代码': CPC_KEY_BIZ_1_1</param>
        /// <returns></returns>
        public static bool validateCpcPrice(double price, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            // Keyword price reuses the group price rule, validatorCpcGrpPrice, under category 31
            // instead of the group's 11, so the same rule yields a keyword-specific code.
            BusinessValidator.validatorCpcGrpPrice(price, errorList);
            ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 31);
            return errorCodeSet.Count == 0;
        }

        /// <summary>
        /// 校验关键词价格。
        /// </summary>
        /// <param name="price"></param>
        /// <param name="errorCodeSet">校验不合法'错误代码': CPC_KEY_BIZ_1_1</param>
        /// <returns></returns>
        public static bool validateCpcPrice(string price, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorCodeList = new List<string>();
            BusinessValidator.validatorCpcGrpPrice(price, errorCodeList);
            ChangeError.changeErrorList2ErrorCode(errorCodeList, null, errorCodeSet, 31);
            return errorCodeSet.Count == 0;
        }

        public static bool validateCpcVisitUrl(string url, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            BusinessValidator.validatorCpcVisitUrl(url, errorList);
            ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 32);
            return errorCodeSet.Count == 0;
        }

        public static bool validateCpcMobileVisitUrl(string url, HashSet<int> errorCodeSet)
        {
            if (errorCodeSet == null || errorCodeSet.Count != 0)
            {
                throw new ArgumentException("errorCodeSet argument is null or is not empty.");
            }
            List<string> errorList = new List<string>();
            // The mobile visit URL shares validatorCpcVisitUrl with the desktop URL; only the
            // category differs, 35 instead of 32.
            BusinessValidator.validatorCpcVisitUrl(url, errorList);
            ChangeError.changeErrorList2ErrorCode(errorList, null, errorCodeSet, 35);
            return errorCodeSet.Count == 0;
        }

        public static string changeCpcVisitUrl(string url)
        {
            if (url == null || url.Equals(""))
            {
                return url;
            }
            return BusinessValidator.changeCpcUrl(url);
        }

        public static string changeCpcMobileVisitUrl(string url)
        {
            if (url == null || url.Equals(""))
            {
                return url;
            }
            // Same conversion as changeCpcVisitUrl, so desktop and mobile URLs are normalized
            // identically.
            return BusinessValidator.changeCpcUrl(url);
        }

        /// <summary>
        /// 通过url(小写)检查是否重复。
        /// </summary>
        /// <param name="values">Cpc对象列表</param>
        /// <param name="errorIndex">返回重复的下标</param>
        public static void isDuplicate(Dictionary<int, string> values, List<int> errorIndex)
        {
            if (errorIndex == null || values == null)
            {
                throw new ArgumentException("errorIndex is null or values is null");
            }
            HashSet<string> keys = new HashSet<string>();
            // Iterates a copy of the keys held in a HashSet, whose enumeration order is not
            // defined. When two entries match, that order, not the key value, decides which index
            // is reported and which is kept as the first.
            HashSet<int> indexs = new HashSet<int>(values.Keys);
            foreach (int index in indexs)
            {
                if (values.ContainsKey(index))
                {
                    string url = values[index];
                    // URLs are compared after changeCpcKey and lower-casing, which is the keyword
                    // normalization rather than changeCpcUrl.
                    url = changeCpcKey(url).ToLower();
                    if (keys.Contains(url))
                    {
                        // errorIndex is only appended to and never cleared, so indices from
                        // earlier calls remain.
                        errorIndex.Add(index);
                    }
                    else
                    {
                        keys.Add(url);
                    }
                }
            }
        }

    }
}
