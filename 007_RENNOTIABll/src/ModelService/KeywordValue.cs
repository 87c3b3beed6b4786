/*
 * Validates, compares and formats MKeyWord keyword records for display, as stateless static
 * helpers. Validate runs the checks in a fixed order: keyword text first, then unit price, then
 * the normal and the mobile visit URL, and returns the first ErrorCode that is not None.
 * ValidateTag and GetTag work out an OnlineType change marker, either by comparing live fields
 * with their backup copies or by reading per-column sync tags. Other helpers turn raw values into
 * display strings and back, and Clone, Cut and Copy build new keyword objects for cut-and-paste.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using Melrorix.Language;

using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;

namespace RENNOTIA.Bll.ModelService
{
    public partial class KeywordValue
    {
        /// <summary>
        /// One shared pattern serves both GetSpecialCharMatches and ValidateCpcHasSpecialChar. It
        /// covers ASCII and full-width brackets, quotes and punctuation, plus control characters
        /// (\p{Cc}) and surrogate code units (\p{Cs}). Because .NET regex works on UTF-16 chars, a
        /// character outside the BMP gives two separate one-char surrogate matches rather than one.
        /// </summary>
        private static Regex KeywordSpecialChar = new Regex(@"\(|\)|（|）|\^|\$|\?|？|［|］|\[|\]|\{|｛|\}|｝|\\|＼|￥|,|，|；|;|@|＠|。|：|:|！|!|、|\?|'|‘|’|“|”|""|=|【|】|<|>|＜|＞|《|》|~|～|•|\p{Cs}|\p{Cc}");
        /// <summary>
        /// 检查关键词正则表达式  返回存在的特殊字符
        /// </summary>
        public static List<string> GetSpecialCharMatches(string word)
        {
            // Matches are collected in first-seen order, and repeats are dropped by the Contains
            // check. For example, "a(b)(c" yields ["(", ")"].
            List<string> returnList = new List<string>();

            MatchCollection NonICPWordMatches = KeywordSpecialChar.Matches(word);
            if (NonICPWordMatches.Count > 0)
            {
                foreach (Match match in NonICPWordMatches)
                {
                    if (!returnList.Contains(match.Value))
                    {
                        returnList.Add(match.Value);
                    }
                }
            }

            return returnList;
        }
        /// <summary>
        /// 是否存在特殊字符
        /// </summary>
        public static bool ValidateCpcHasSpecialChar(string cpc)
        {
            // True as soon as any single character from the KeywordSpecialChar set appears
            // anywhere in the text.
            return KeywordSpecialChar.IsMatch(cpc);
        }
        /// <summary>
        /// 关键词长度不符合要求 :小于1或者大于40
        /// </summary>
        public static bool ValidateCpcLengthError(string cpc)
        {
            // Length is measured by MyValidata.StrLength, not by string.Length, so the 1 to 40
            // range is in that helper's units. Exactly 40 passes and 41 fails.
            return (MyValidata.StrLength(cpc) < 1 || MyValidata.StrLength(cpc) > 40);
        }
        /// <summary>
        /// 关键词价格不符合要求:小于等于0或者大于999.99
        /// </summary>
        public static bool ValidateCpcPriceError(double price)
        {
            // The bounds are exclusive at zero and inclusive at the top. For example, 0.01 and
            // 999.99 pass, while 0 and 1000 fail.
            return price <= 0 || price > 999.99;
        }
        /// <summary>
        /// 获取是否重复信息
        /// </summary>
        public static int GetKeywordRepeatTag(string groupuuid, string cpc)
        {
            // The text is lower-cased so that keywords differing only in case within one group
            // produce the same repeat tag. A null or empty cpc is hashed as an empty string.
            string _cpc = string.Empty;
            if (!string.IsNullOrEmpty(cpc))
            {
                _cpc = cpc.ToLower();
            }
            return MyTools.GetRepeatTag(new string[] { groupuuid, _cpc });
        }

        /// <summary>
        /// 检查Cpc
        /// </summary>
        public static ErrorCode ValidateCpc(string cpc)
        {
            // The empty check must come first, because Regex.IsMatch throws on a null input.
            if (string.IsNullOrEmpty(cpc))
            {
                return ErrorCode.Cpc为空;
            }
            // Special characters are reported before length. A 50-character keyword that contains
            // "@" therefore returns the special-character error, not the length error.
            if (ValidateCpcHasSpecialChar(cpc))
            {
                return ErrorCode.关键词存在特殊字符;
            }
            if (ValidateCpcLengthError(cpc))
            {
                return ErrorCode.关键词长度不符合要求;
            }

            return ErrorCode.None;
        }


        /// <summary>
        /// 验证cpc
        /// </summary>
        public static ErrorCode Validate(MKeyWord keyword, string[] domainUrls)
        {
            ErrorCode error = ValidateCpc(keyword.Cpc);
            if (error != ErrorCode.None)
            {
                return error;
            }
            //非组价
            if (!keyword.IsGroupPrice && ValidateCpcPriceError(keyword.Price))
            {
                return ErrorCode.关键词单价不符合要求;
            }
            //推广链接（临时处理）
            error = ValidateVisitUrl(keyword.VisitUrl, domainUrls);
            if (error != ErrorCode.None)
            {
                return error;
            }
            //无线推广链接（临时处理）
            error = validateMobileVisitUrl(keyword.MobileVisitUrl, domainUrls);
            if (error != ErrorCode.None)
            {
                return error;
            }

            return ErrorCode.None;
        }
        /// <summary>
        /// 验证推广链接
        /// </summary>
        public static ErrorCode ValidateVisitUrl(string visiturl, string[] domainUrls)
        {
            // The length check runs even when the URL is empty, so whatever
            // MyTools.ValidateUrlLengthError decides about an empty value applies here.
            if (MyTools.ValidateUrlLengthError(visiturl))
            {
                return ErrorCode.推广链接长度不符合要求;
            }

            // A null domainUrls list, or an empty URL, skips both domain checks. A non-null but
            // empty array is different: it leaves check_show at 0 and returns 推广链接有误.
            if (domainUrls != null && !string.IsNullOrEmpty(visiturl))
            {
                int check = 0;
                int check_show = 0;
                // First pass: at least one allowed domain must accept the URL through
                // ValidateShowUrlDomain. The stricter ValidateVisitUrl pass runs only after this
                // succeeds, so each failure maps to its own error code.
                foreach (string url in domainUrls)
                {
                    if (MyTools.ValidateShowUrlDomain(visiturl, url))
                    {
                        check_show++;
                    }
                }
                if (check_show == 0)
                {
                    return ErrorCode.推广链接有误;
                }
                foreach (string url in domainUrls)
                {
                    if (MyTools.ValidateVisitUrl(visiturl, url))
                    {
                        check++;
                    }
                }
                if (check == 0)
                {
                    return ErrorCode.访问URL域名不一致;
                }


            }
            return ErrorCode.None;
        }
        /// <summary>
        /// 验证无线推广链接
        /// </summary>
        public static ErrorCode validateMobileVisitUrl(string mobileVisitUrl, string[] domainUrls)
        {
            // Same two-pass procedure as ValidateVisitUrl, but it returns the mobile-specific
            // error codes.
            if (MyTools.ValidateUrlLengthError(mobileVisitUrl))
            {
                return ErrorCode.无线推广链接长度不符合要求;
            }

            if (domainUrls != null && !string.IsNullOrEmpty(mobileVisitUrl))
            {
                int check = 0;
                int check_show = 0;
                foreach (string url in domainUrls)
                {
                    if (MyTools.ValidateShowUrlDomain(mobileVisitUrl, url))
                    {
                        check_show++;
                    }
                }
                if (check_show == 0)
                {
                    return ErrorCode.无线推广链接域名有误;
                }
                foreach (string url in domainUrls)
                {
                    if (MyTools.ValidateVisitUrl(mobileVisitUrl, url))
                    {
                        check++;
                    }
                }
                if (check == 0)
                {
                    return ErrorCode.无线访问URL域名不一致;
                }


            }
            return ErrorCode.None;
        }

        /// <summary>
        /// 根据参数吐出标识
        /// </summary>
        public static OnlineType ValidateTag(MKeyWord key)
        {
            // Delete and new markers are returned unchanged, so field edits never downgrade them
            // to 修改.
            if (key.Tag == OnlineType.删除 || key.Tag == OnlineType.新建)
            {
                return key.Tag;
            }
            // Only Price, MatchType, VisitUrl, MobileVisitUrl and IsGroupPrice are compared with
            // their backups. If all five match, the result is None.
            if (key.Price != key.PriceBackup)
            {
                return OnlineType.修改;
            }
            if (key.MatchType != key.MatchTypeBackup)
            {
                return OnlineType.修改;
            }

            if (key.VisitUrl != key.VisitUrlBackup)
            {
                return OnlineType.修改;
            }
            if (key.MobileVisitUrl != key.MobileVisitUrlBackup)
            {
                return OnlineType.修改;
            }
            if (key.IsGroupPrice != key.IsGroupPriceBackup)
            {
                return OnlineType.修改;
            }
            return OnlineType.None;
        }


        /// <summary>
        /// 吐出价格<2.5>
        /// </summary>
        public static string PriceValue(object isgroupprice, object value)
        {
            // Group-priced values are wrapped in angle brackets. For example, (true, 2.5) gives
            // "<2.50>", and (false, 2.5) gives "2.50".
            bool isGroupPrice = MyConvert.ToBool(isgroupprice);
            double price = MyConvert.ToDouble(value);
            if (isGroupPrice)
            {
                return string.Format("<{0:0.00}>", price);
            }
            else
            {
                return price.ToString("0.00");
            }
        }
        #region 暂停
        public static string PauseValue(object value)
        {
            // Maps the converted flag to one of the two configured pause strings from AppSetting.
            bool paused = MyConvert.ToBool(value);
            if (!paused)
            {
                return AppSetting.KeywordPauseFalseString;
            }
            return AppSetting.KeywordPauseTrueString;

        }


        /// <summary>
        /// 获得颜色符号表中对应的
        /// </summary>
        public static int GetColorValue(string colorStr)
        {
            int value = 0;

            // Turns a colour label back into its numeric code from 0 to 5, the same codes ColorStr
            // accepts. An empty string, 无标记 and any unknown label all become 0.
            switch (colorStr)
            {
                case "":
                    value = 0;
                    break;
                case ("无标记"):
                    value = 0;
                    break;
                case ("红色标记"):
                    value = 1;
                    break;
                case ("蓝色标记"):
                    value = 2;
                    break;
                case ("黄色标记"):
                    value = 3;
                    break;
                case ("绿色标记"):
                    value = 4;
                    break;
                case ("灰色标记"):
                    value = 5;
                    break;
                default: 
                    value = 0;
                    break;
            }
            return value;
        }
        #endregion 暂停

        #region 颜色
        /// <summary>
        /// 颜色
        /// </summary>
        public static string ColorStr(int value)
        {
            string returnStr = string.Empty;
            // Codes outside 0 to 5 fall through and return an empty string.
            switch (value)
            {
                case 0:
                    returnStr = AppSetting.KeywordColorNoneString;
                    break;
                case 1:
                    returnStr = AppSetting.KeywordColorRedString;
                    break;
                case 2:
                    returnStr = AppSetting.KeywordColorBlueString;
                    break;
                case 3:
                    returnStr = AppSetting.KeywordColorYellowString;
                    break;
                case 4:
                    returnStr = AppSetting.KeywordColorGreenString;
                    break;
                case 5:
                    returnStr = AppSetting.KeywordColorGrayString;
                    break;
            }
            return returnStr;
        }
        #endregion 颜色

        /// <summary>
        /// 吐出质量度（最大10）
        /// </summary>
        public static long GetKeyWordQuality(double quality)
        {
            long value = 0;
            // Values above 10 are capped at 10. Smaller values are rounded by Convert.ToInt64,
            // which rounds halves to even: 7.5 becomes 8 and 6.5 becomes 6.
            if (quality > 10)
            {
                value = 10;
            }
            else
            {
                value = Convert.ToInt64(quality);
            }

            return value;
        }

        #region 匹配方式

        public static string MatchTypeValue(MatchType matchType)
        {
            // Any MatchType value not listed here yields an empty string.
            switch (matchType)
            {
                case MatchType.广泛:
                    return AppSetting.KeywordMatchTypeString1;
                case MatchType.精确:
                    return AppSetting.KeywordMatchTypeString0;
                case MatchType.短语核心包含:
                    return AppSetting.KeywordMatchTypeString2;
                case MatchType.短语精确包含:
                    return AppSetting.KeywordMatchTypeString4;
                case MatchType.短语同义包含:
                    return AppSetting.KeywordMatchTypeString5;
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// string转匹配方式
        /// </summary>
        public static bool StringToMatchType(string matchTypeString, out MatchType matchType)
        {
            bool matched = true;
            // A null or empty input counts as a successful parse to 广泛, while unrecognised text
            // fails. Both full-width "（）" and ASCII "()" brackets are accepted for the phrase
            // types. Comparison is exact and ordinal, so stray spaces make a label unrecognised.
            if (string.IsNullOrEmpty(matchTypeString) || matchTypeString.Equals("广泛") || matchTypeString.Equals("广泛匹配"))
            {
                matchType = MatchType.广泛;
            }
            else if (matchTypeString.Equals("精确") || matchTypeString.Equals("精确匹配"))
            {
                matchType = MatchType.精确;
            }
            else if (matchTypeString.Equals("短语（核心包含）") || matchTypeString.Equals("短语(核心包含)") || matchTypeString.Equals("核心包含"))
            {
                matchType = MatchType.短语核心包含;
            }
            else if (matchTypeString.Equals("短语（精确包含）") || matchTypeString.Equals("短语(精确包含)") || matchTypeString.Equals("精确包含"))
            {
                matchType = MatchType.短语精确包含;
            }
            else if (matchTypeString.Equals("短语（同义包含）") || matchTypeString.Equals("短语(同义包含)") || matchTypeString.Equals("同义包含"))
            {
                matchType = MatchType.短语同义包含;
            }
            else
            {
                matched = false;
                // matchType is still assigned on failure, because an out parameter must be set.
                // Callers must check the returned flag rather than trust this default.
                matchType = MatchType.广泛;
            }
            return matched;
        }
        /// <summary>
        /// string转匹配方式
        /// </summary>
        public static MatchType StringToMatchType(string matchTypeString)
        {
            MatchType matchType;
            // This overload turns a failed parse into an exception. Null or empty input still
            // returns 广泛, since the Try form accepts it.
            if (!StringToMatchType(matchTypeString, out matchType))
            {
                throw new Exception("匹配方式无法识别");
            }
            return matchType;
        }

        #endregion

        #region 推广状态

        /// <summary>
        /// 吐出排名
        /// </summary>
        public static string RcpcValue(object value)
        {
            return MyConvert.ToDouble(value).ToString("0.00");
        }
        /// <summary>
        /// 吐出日限额
        /// </summary>
        public static string RCostValue(object value)
        {
            return MyConvert.ToDouble(value).ToString("0.00");

        }
        /// <summary>
        /// 吐出是否上线
        /// </summary>
        public static string IsShowValue(object value)
        {
            // Only the states 0, 1 and 2 have display strings. Any other integer shows as empty.
            int showState = MyConvert.ToInt(value);
            switch (showState)
            {
                case 0:
                    return AppSetting.No;
                case 1:
                    return AppSetting.Can;
                case 2:
                    return AppSetting.PartShow;
                default:
                    return string.Empty;
            }

        }
        /// <summary>
        /// 吐出假删除（非假删除，显示）
        /// </summary>
        public static bool IsNotInsert(object value)
        {
            // True only when the converted value is exactly 1.
            return MyConvert.ToInt(value) == 1;
        }

        /// <summary>
        /// 本地
        /// </summary>
        public static string StatusStr(OnlineType tag, int status)
        {
            // A locally created keyword shows the local-new label whatever its status code is,
            // because it has no server status yet.
            if (OnlineType.新建 == tag)
            {
                return AppSetting.LocalNew;
            }
            int value = status;
            switch (value)
            {
                case 31://暂停
                    return AppSetting.Status31String;
                case 32://审核失败
                    return AppSetting.Status32String;
                case 33://余额不足
                    return AppSetting.Status33String;
                case 34://待审核
                    return AppSetting.Status34String;
                case 35://有效
                    return AppSetting.Status35String;
                case 36://审核待修改
                    return AppSetting.Status36String;
                case 37://审核中
                    return AppSetting.Status37String;
                default:
                    return string.Empty;
            }

        }

        /// <summary>
        /// 吐出标识
        /// </summary>
        public static void GetTag(MKeyWord k)
        {
            //新增不能改变状态
            if (k.Tag == OnlineType.新建)
            {
                return;
            }

            //假删除不能改变状态
            if (k.Tag == OnlineType.删除)
            {
                return;
            }
            //设置表示
            if (k.MatchTypeTag == ColumnState.是未同步的 || k.PauseTag == ColumnState.是未同步的
             || k.ColorTag == ColumnState.是未同步的
             || k.PriceTag == ColumnState.是未同步的 || k.VisitUrlTag == ColumnState.是未同步的 || k.MobileVisitUrlTag == ColumnState.是未同步的
                )
            {
                k.Tag = OnlineType.修改;
            }
            else
            {
                k.Tag = OnlineType.None; 
            }


        }
        #endregion


        /// <summary>
        /// 按备份值标记修改后关键词各列的状态
        /// </summary>
        public static void FormartKeywProperty(List<MKeyWord> keywords)
        {
            // Recomputes the Changed or Unchanged state of five columns from their backup values.
            // PauseTag and ColorTag are not touched here.
            foreach (MKeyWord k in keywords)
            {
                k.PriceTag = k.Price != k.PriceBackup ? ColumnState.Changed : ColumnState.Unchanged;
                k.MatchTypeTag = k.MatchType != k.MatchTypeBackup ? ColumnState.Changed : ColumnState.Unchanged;
                k.VisitUrlTag = k.VisitUrl != k.VisitUrlBackup ? ColumnState.Changed : ColumnState.Unchanged;
                k.MobileVisitUrlTag = k.MobileVisitUrl != k.MobileVisitUrlBackup ? ColumnState.Changed : ColumnState.Unchanged;
                k.IsGroupPriceTag = k.IsGroupPrice != k.IsGroupPriceBackup ? ColumnState.Changed : ColumnState.Unchanged;
            }
        }

        #region 剪切,拷贝
        /// <summary>
        /// 克隆（克隆list中单元属性值）
        /// </summary>
        public static MKeyWord Clone(MKeyWord originKeyword)
        {
            //复制对象
            MKeyWord k = new MKeyWord();
            Type type = typeof(MKeyWord);
            // Only public properties that have a public setter are copied. Anything else keeps the
            // value set by the MKeyWord constructor.
            System.Reflection.PropertyInfo[] pps = type.GetProperties();

            foreach (System.Reflection.PropertyInfo pp in pps)
            {
                if (null != pp.GetSetMethod(false))
                {
                    // Values are assigned directly, so reference-type properties end up shared
                    // between the original and the clone rather than duplicated.
                    pp.SetValue(k, pp.GetValue(originKeyword, null), null);
                }
            }

            return k;
        }

        /// <summary>
        /// 剪切对象
        /// </summary>
        public static void Cut(MKeyWord originKeyword, ref MKeyWord keyword)
        {
            // The caller's variable is replaced with a fresh clone, and the original object is
            // left unmodified. Tagging the clone 删除 makes GetTag and ValidateTag keep it marked as
            // deleted.
            keyword = Clone(originKeyword);

            keyword.Tag = OnlineType.删除;
        }

        /// <summary>
        /// 拷贝对象KeyworduuId重新修改
        /// </summary>
        public static void Copy(MKeyWord originKeyword, ref MKeyWord keyword)
        {
            keyword = Clone(originKeyword);

            // CpcId is reset to 0 so the copy is not tied to the source's remote id. It also
            // receives a new local id from BKeyWord.NewUuid for the current database key,
            // converted to int.
            keyword.CpcId = 0;
            keyword.KeyWorduuid = MyConvert.ToInt(BKeyWord.NewUuid(BUser.CurrentDBKey));

        }

        #endregion
    }
}
