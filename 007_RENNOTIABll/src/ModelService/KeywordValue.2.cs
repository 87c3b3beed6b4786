using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Language;

using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll.Common;

namespace RENNOTIA.Bll.ModelService
{
    public class KeywordValue
    {
        /// <summary>
        /// The pattern matches both ASCII and full-width punctuation, lone surrogate code units
        /// (\p{Cs}) and control characters (\p{Cc}). Some alternatives are written as "\" |" and "|
        /// ~", with a space inside, so they match only the quote followed by a space, or the space
        /// followed by the tilde.
        /// </summary>
        static Regex KeywordSpecialChar = new Regex(@"\(|\)|（|）|\^|\$|\?|？|［|］|\[|\]|\{|｛|\}|｝|\\|＼|￥|,|，|；|;|@|＠|。|：|:|！|!|、|\?|'|‘|’|“|”|"" |=|【|】|<|>|＜|＞|《|》| ~|～|•|\p{Cs}|\p{Cc}");
        /// <summary>
        /// 查找特殊字符
        /// </summary>
        /// <param name="word"></param>
        public static List<string> GetSpecialCharMatches(string word)
        {
            List<string> ss = new List<string>();
            // Matches throws if word is null, so callers must pass a non-null string.
            MatchCollection mc = KeywordSpecialChar.Matches(word);
            if (mc.Count <= 0) return ss;

            foreach (Match mh in mc)
            {
                // Each distinct match is kept once, in the order it first appears. For example
                // "a(b)(" gives "(" and ")".
                if (!ss.Contains(mh.Value))
                    ss.Add(mh.Value);
            }
            return ss;
        }

        public static bool ValidateCpcHasSpecialChar(string cpc)
        {
            return KeywordSpecialChar.IsMatch(cpc);
        }
        public static bool ValidateCpcLengthError(string cpc)
        {
            // Length is measured by MyValidata.StrLength, which may differ from string.Length. The
            // allowed range is 1 to 40.
            return MyValidata.StrLength(cpc) <1 || MyValidata.StrLength(cpc) > 40;
        }

        public static bool ValidateCpcPriceError(double price)
        {
            // The allowed range is (0, 999.99]. Zero and negative prices fail, for example 0.00
            // fails and 0.01 passes.
            return price <=0 || price>999.99;
        }

        public static int GetKeywordRepeatTag(string groupuuid, string cpc)
        {
            string cpcstr = string.Empty;
            // The repeat tag is computed on the lower-cased text, so "ABC" and "abc" in the same
            // group get the same tag. Null becomes the empty string.
            if (!string.IsNullOrEmpty(cpc))
                cpcstr = cpc.ToLower();
            return MyTools.GetRepeatTag(groupuuid, cpcstr);
        }
        public static ErrorCode ValidateCpc(string cpc)
        {
            if (string.IsNullOrEmpty(cpc))
                return ErrorCode.KWCpcCanNotEmpty;
            if (ValidateCpcHasSpecialChar(cpc))
                return ErrorCode.KWCpcHasSpecialChar;
            if (ValidateCpcLengthError(cpc))
                return ErrorCode.KWCpcLengthError;

            return ErrorCode.NoError;

        }


        /// <summary>
        /// 关键词使用此方法进行验证
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="domainUrls">域名列表，域名匹配时使用此列表判断推广url对应的域名是否合法</param>
        /// <returns></returns>
        public static ErrorCode Validate(MKeyWord keyword, string[] domainUrls)
        {
            // The checks run in a fixed order and return the first error found: keyword text,
            // price, visit URL, mobile URL, app invoke URL, app package. Callers see only one
            // error at a time.
            ErrorCode code = ValidateCpc(keyword.Cpc);
            if (code != ErrorCode.NoError)
                return code;
            // When the keyword uses the group price, its own price is not checked, so 0 or an
            // out-of-range value is allowed.
            if (!keyword.IsGroupPrice && ValidateCpcPriceError(keyword.Price))
                return ErrorCode.KWPriceError;

            code = ValidateVisitUrl(keyword.VisitUrl, domainUrls);
            if (code != ErrorCode.NoError)
                return code;

            code = ValidateMobileVisitUrl(keyword.MobileVisitUrl, domainUrls);
            if (code != ErrorCode.NoError)
                return code;

            //appurl
            code = ValidateAppInvokeUrl(keyword.AppInvokeUrl, keyword.AppPackage);
            if (code != ErrorCode.NoError)
                return code;
            code = ValidateAppPackage(keyword.AppPackage, keyword.AppInvokeUrl);
            if (code != ErrorCode.NoError)
                return code;


            return ErrorCode.NoError; ;

        }

        /// <summary>
        /// 关键词使用此方法进行验证
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="domainUrls">域名列表，域名匹配时使用此列表判断推广url对应的域名是否合法</param>
        /// <returns></returns>
        public static ErrorCode Validate(KeyWord keyword, string[] domainUrls)
        {
            ErrorCode code = ValidateCpc(keyword.Name);
            if (code != ErrorCode.NoError)
                return code;
            if (!keyword.IsGroupPrice && ValidateCpcPriceError(keyword.Price))
                return ErrorCode.KWPriceError;

            code = ValidateVisitUrl(keyword.VisitUrl, domainUrls);
            if (code != ErrorCode.NoError)
                return code;

            code = ValidateMobileVisitUrl(keyword.MobileVisitUrl, domainUrls);
            if (code != ErrorCode.NoError)
                return code;

            //appurl
            code = ValidateAppInvokeUrl(keyword.AppInvokeUrl, keyword.AppPackage);
            if (code != ErrorCode.NoError)
                return code;
            code = ValidateAppPackage(keyword.AppPackage, keyword.AppInvokeUrl);
            if (code != ErrorCode.NoError)
                return code;

            return ErrorCode.NoError; ;

        }


        /// <summary>
        /// 验证创意url
        /// </summary>
        /// <param name="visiturl"></param>
        /// <param name="domainUrls">域名列表</param>
        /// <returns></returns>
        public static ErrorCode ValidateVisitUrl(string visiturl,string[] domainUrls)
        {

                if (MyTools.ValidateUrlLengthError(visiturl))
                    return ErrorCode.KWVisitUrlLengthError;

                List<string> urls = new List<string>();
                // The two fixed domains are added only when domainUrls is not null. With a null
                // list urls stays empty and both domain checks are skipped. An empty array still
                // gets the two fixed domains, so the checks do run.
                if (domainUrls != null)
                {
                    urls.AddRange(domainUrls);
                    urls.Add("xiangrikuijianzhan.com");
                    urls.Add("consulter-visitor.p4p.melrorix.com");
                }
                bool accountMatch = false;
                bool visitUrlMatch = false;
                // An empty visit URL passes the domain checks, but it must already have passed the
                // length check above.
                if (urls.Any() && !string.IsNullOrEmpty(visiturl))
                {
                    // The loop does not stop at the first match. Only whether any allowed domain
                    // matched matters, so the result does not depend on list order.
                    foreach (string url in urls)
                    {
                        if (MyTools.ValidateShowUrlDomain(visiturl, url))
                        {
                            accountMatch = true;
                        }
                    }
                    // The show-domain check comes before the stricter visit-URL check, so a wrong
                    // domain reports DomainNotMatch and not FirstRm.
                    if (!accountMatch)
                        return ErrorCode.KWVisitUrlDomainNotMatch;

                    foreach (string url in urls)
                    {
                        if (MyTools.ValidateVisitUrl(visiturl, url))
                        {
                            visitUrlMatch = true;
                        }
                    }
                    if (!visitUrlMatch)
                        return ErrorCode.KWVisitUrlDomainFirstRm;                    
                }

            return ErrorCode.NoError;
        }


        /// <summary>
        /// 验证移动域名
        /// </summary>
        /// <param name="mobileVisitUrl"></param>
        /// <param name="domainUrls">域名列表</param>
        /// <returns></returns>
        public static ErrorCode ValidateMobileVisitUrl(string mobileVisitUrl, string[] domainUrls)
        {
            if (MyTools.ValidateUrlLengthError(mobileVisitUrl))
                return ErrorCode.KWMobileVisitUrlLengthError;

            List<string> urls = new List<string>();
            if (domainUrls != null)
            {
                urls.AddRange(domainUrls);
                urls.Add("xiangrikuijianzhan.com");
                urls.Add("consulter-visitor.p4p.melrorix.com");
            }
            bool accountMatch = false;
            bool visitUrlMatch = false;
            // Same rules as ValidateVisitUrl, but it returns the mobile error codes.
            if (urls.Any() && !string.IsNullOrEmpty(mobileVisitUrl))
            {
                foreach (string url in urls)
                {
                    if (MyTools.ValidateShowUrlDomain(mobileVisitUrl, url))
                    {
                        accountMatch = true;
                    }
                }
                if (!accountMatch)
                    return ErrorCode.KWMobileVisitUrlDomainNotMatch;

                foreach (string url in urls)
                {
                    if (MyTools.ValidateVisitUrl(mobileVisitUrl, url))
                    {
                        visitUrlMatch = true;
                    }
                }
                if (!visitUrlMatch)
                    return ErrorCode.KWMobileVisitUrlDomainFirstRm;
            }

            return ErrorCode.NoError;
        }


        /// <summary>
        /// 验证appurl
        /// </summary>
        /// <param name="appInvokeUrl"></param>
        /// <param name="appPackage"></param>
        /// <returns></returns>
        public static ErrorCode ValidateAppInvokeUrl(string appInvokeUrl, string appPackage)
        {
            // The invoke URL and the package are all-or-nothing. If both are empty the keyword
            // passes. If only one is given, the missing one is reported.
            if (string.IsNullOrEmpty(appInvokeUrl) && string.IsNullOrEmpty(appPackage) )
                return ErrorCode.NoError;
            if(string.IsNullOrEmpty(appInvokeUrl))
                return ErrorCode.KWAppInvokeUrlNull;
            if(string.IsNullOrEmpty(appPackage))
                return ErrorCode.KWAppPackageNull;
            if (MyValidata.StrLength(appInvokeUrl) > 1024)
                return ErrorCode.KWAppInvokeUrlLengthError;
            if (!appInvokeUrl.Contains("://"))
                return ErrorCode.KWAppInvokeUrlNullError;

            return ErrorCode.NoError;
        }
        public static ErrorCode ValidateAppPackage(string appPackage, string appInvokeUrl)
        {
            if (string.IsNullOrEmpty(appPackage) && string.IsNullOrEmpty(appInvokeUrl))
                return ErrorCode.NoError;
            if (string.IsNullOrEmpty(appPackage))
                return ErrorCode.KWAppPackageNull;
            if(string.IsNullOrEmpty(appInvokeUrl))
                return ErrorCode.KWAppInvokeUrlNull;
            if (MyValidata.StrLength(appPackage) > 60)
                return ErrorCode.KWAppPackageLengthError;
            // The null check repeats the one above, so here only the MyTools.ValidateAppPackage
            // format check can fail.
            if (!string.IsNullOrEmpty(appPackage) && !MyTools.ValidateAppPackage(appPackage))
                return ErrorCode.KWAppPackageError;

            return ErrorCode.NoError;

        }
        public static OnlineType ValidateTag(MKeyWord key)
        {
            // A deleted or new keyword keeps its tag. For the rest, only price, match type, both
            // URLs and the group price flag are compared with their backups. Pause and colour
            // changes are not seen here, unlike GetTag.
            if (key.Tag == OnlineType.OnlineDelete || key.Tag == OnlineType.LocalNew)
                return key.Tag;


            // Price is compared with exact double equality, so any change in the stored value,
            // however small, counts as Modify.
            if (key.Price != key.PriceBackup) return OnlineType.Modify;
            if (key.MatchType != key.MatchTypeBackup) return OnlineType.Modify;
            if (key.VisitUrl != key.VisitUrlBackup) return OnlineType.Modify;
            if (key.MobileVisitUrl != key.MobileVisitUrlBackup) return OnlineType.Modify;
            if (key.IsGroupPrice != key.IsGroupPriceBackup) return OnlineType.Modify;

            return OnlineType.Normal;
        }
        public static OnlineType ValidateTag(KeyWord key)
        {
            if (key.Tag == OnlineType.OnlineDelete || key.Tag == OnlineType.LocalNew)
                return key.Tag;


            if (key.Price != key.PriceBackup) return OnlineType.Modify;
            if (key.MatchType != key.MatchTypeBackup) return OnlineType.Modify;
            if (key.VisitUrl != key.VisitUrlBackup) return OnlineType.Modify;
            if (key.MobileVisitUrl != key.MobileVisitUrlBackup) return OnlineType.Modify;
            if (key.IsGroupPrice != key.IsGroupPriceBackup) return OnlineType.Modify;

            return OnlineType.Normal;
        }
        public static string PriceValue(object isgroupprice, object value)
        {
            var b = MyConvert.ToBool(isgroupprice);
            var price = MyConvert.ToDouble(value);
            // A group price is shown in angle brackets, so 1.5 becomes "<1.50>"; otherwise it is
            // shown as "1.50".
            return b ? string.Format("<{0:0.00}>", price) : price.ToString("0.00");
        }
        public static string PauseValue(object value)
        {
            return MyConvert.ToBool(value) ? AppSetting.KeywordPauseTrueString : AppSetting.KeywordPauseFalseString;
        }
        /// <summary>
        /// The empty string, "无标记" and any unknown text all map to NONE, so a bad input cannot be
        /// told apart from no mark.
        /// </summary>
        public static int GetColorValue(string colorStr)
        {
            int i = 0;
            switch (colorStr)
            {
                case "":
                    i= (int)KeywordColor.NONE;
                    break;
                case "无标记":
                    i= (int)KeywordColor.NONE;
                    break;
                case "红色标记":
                    i= (int)KeywordColor.RED;
                    break;
                
                case "蓝色标记":
                    i= (int)KeywordColor.BLUE;
                    break;

                case "黄色标记":
                    i= (int)KeywordColor.YELLOW;
                    break;
                
                case "绿色标记":
                    i= (int)KeywordColor.GREEN;
                    break;

                case "灰色标记":
                    i= (int)KeywordColor.GRAY;
                    break;
                default:
                    i = (int)KeywordColor.NONE;
                    break;

              
            }
            return i;
        }

        public static string ColorStr(int value)
        {
            var colorDb = value;
            var color=string.Empty;
            // A value outside the enum gives an empty string, not the NONE text.
            switch (colorDb)
            {
                case (int)KeywordColor.NONE:
                    color = AppSetting.KeywordColorNoneString;
                    break;
                case (int)KeywordColor.RED:
                    color = AppSetting.KeywordColorRedString;
                    break;

                case (int)KeywordColor.BLUE:
                    color = AppSetting.KeywordColorBlueString;
                    break;

                case (int)KeywordColor.YELLOW:
                    color = AppSetting.KeywordColorYellowString;
                    break;

                case (int)KeywordColor.GREEN:
                    color = AppSetting.KeywordColorGreenString;
                    break;
                case (int)KeywordColor.GRAY:
                    color = AppSetting.KeywordColorGrayString;
                    break;

            }
            return color;
        }

        public static long GetKeyWordQuality(double quality)
        {
            long quality1 = 0;
            // Values above 10 are capped at 10. Convert.ToInt64 rounds to the nearest even
            // integer, so 2.5 becomes 2 and 3.5 becomes 4. Negative values are not clamped.
            if (quality > 10)
            {
                quality1 = 10;
            }
            else
            {
                quality1 = Convert.ToInt64(quality);

            }
            return quality1;
        }
        public static string MatchTypeValue(MatchType matchType)
        {
            switch (matchType)
            {
                case MatchType.EXACT:
                    return AppSetting.KeywordMatchTypeString0;
                case MatchType.WIDELY:
                    return AppSetting.KeywordMatchTypeString1;
                case MatchType.PHRASE_CORE:
                    return AppSetting.KeywordMatchTypeString2;
                case MatchType.PHRASE_EXACT:
                    return AppSetting.KeywordMatchTypeString4;
                case MatchType.PHRASE_SYNONYM:
                    return AppSetting.KeywordMatchTypeString5;
                default:
                    return string.Empty;
                
            }
        }
        /// <summary>
        /// 根据字符串转换匹配方式
        /// </summary>
        /// <param name="matchTypeString"></param>
        /// <param name="matchType"></param>
        public static bool StringToMatchType(string matchTypeString, out MatchType matchType)
        {
            bool isValid = true;
            // Null or empty text counts as a broad match and is valid. Other checks call Equals on
            // the string, so this check must run first to avoid a null dereference.
            if (CheckWidelyMatch(matchTypeString))
                matchType = MatchType.WIDELY;
            else if (CheckExacetMatch(matchTypeString))
                matchType = MatchType.EXACT;
            else if (CheckPhraseCoreMatch(matchTypeString))
                matchType = MatchType.PHRASE_CORE;
            else if (CheckPhraseExacetMatch(matchTypeString))
                matchType = MatchType.PHRASE_EXACT;
            else if (CheckPhraseSynonymMatch(matchTypeString))
                matchType = MatchType.PHRASE_SYNONYM;
            else
            {
                isValid = false;
                // Unknown text returns false, and matchType is still set to WIDELY because an out
                // parameter must be assigned.
                matchType = MatchType.WIDELY;
            }
            return isValid;
        }

        private static bool CheckExacetMatch(string matchTypeString)
        {
            // Matching is exact and case-sensitive. Full-width and half-width brackets are listed
            // separately in the phrase checks.
            return matchTypeString.Equals("精确") || matchTypeString.Equals("精确匹配");
        }

        private static bool CheckPhraseCoreMatch(string matchTypeString)
        {
            return matchTypeString.Equals("短语（核心包含）") || matchTypeString.Equals("短语(核心包含)") || matchTypeString.Equals("核心包含");
        }

        private static bool CheckPhraseExacetMatch(string matchTypeString)
        {
            return matchTypeString.Equals("短语（精确包含）") || matchTypeString.Equals("短语(精确包含)") || matchTypeString.Equals("精确包含"); 
        }

        private static bool CheckPhraseSynonymMatch(string matchTypeString)
        {
            return matchTypeString.Equals("短语（同义包含）") || matchTypeString.Equals("短语(同义包含)") || matchTypeString.Equals("同义包含");
        }

        private static bool CheckWidelyMatch(string matchTypeString)
        {
            return string.IsNullOrEmpty(matchTypeString) || matchTypeString.Equals("广泛") || matchTypeString.Equals("广泛匹配");
        }

        public static MatchType StringToMatchType(string matchTypeString)
        {
            MatchType matchType;
            if (!StringToMatchType(matchTypeString, out matchType))
                throw new Exception("匹配方式无法识别");
            return matchType;
        }

        public static string RcpcValue(object value)
        {
            return MyConvert.ToDouble(value).ToString("0.00");
        }
        public static string RCostValue(object value)
        {
            return MyConvert.ToDouble(value).ToString("0.00");
        }
        public static string IsShowValue(object value)
        {
            // Only 0, 1 and 2 have text. Any other value gives an empty string.
            switch(MyConvert.ToInt(value))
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
        /// UR价格不正常
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsNotInsert(object value)
        {
            return MyConvert.ToInt(value) == 1;
        }
        public static string StatusStr(OnlineType tag,int status)
        {
            // A LocalNew keyword shows as new no matter what review status it has. Status codes
            // other than 31 to 37 give an empty string.
            if (OnlineType.LocalNew == tag) {
                return AppSetting.LocalNew;
            }


            switch (status)
            {
                case 31:
                    return AppSetting.Status31String;
                case 32:
                    return AppSetting.Status32String;
                case 33:
                    return AppSetting.Status33String;
                case 34:
                    return AppSetting.Status34String;
                case 35:
                    return AppSetting.Status35String;
                case 36:
                    return AppSetting.Status36String;
                case 37:
                    return AppSetting.Status37String;
            }
            return string.Empty;
        }
        public static void GetTag(MKeyWord k)
        {
            // OnlineDelete and LocalNew are kept as they are, because column edits must not hide a
            // pending delete or a new local row.
            if(k.Tag == OnlineType.OnlineDelete)
                return;
            if (k.Tag != OnlineType.LocalNew)
            {
                // Any single column flagged Modify marks the whole keyword Modify. If none is
                // flagged, a keyword that was earlier Modify goes back to Normal.
                if (k.MatchTypeTag == ColumnState.Modify || k.PauseTag == ColumnState.Modify || k.ColorTag == ColumnState.Modify ||k.PriceTag == ColumnState.Modify ||k.VisitUrlTag == ColumnState.Modify || k.MobileVisitUrlTag == ColumnState.Modify)
                {
                    k.Tag = OnlineType.Modify;
                }
                else
                {
                    k.Tag = OnlineType.Normal;
                }
            }
        }

        public static MKeyWord Clone(MKeyWord originKeyword)
        {
            MKeyWord keyword = new MKeyWord();
            foreach (PropertyInfo propertyInfo in typeof(MKeyWord).GetProperties())
            {
                if (null != propertyInfo.GetSetMethod(false))
                {
                    // Copies every property that has a public setter, so the clone has the same
                    // values and the same references. Read-only or privately settable properties
                    // keep the defaults of a new MKeyWord.
                    propertyInfo.SetValue(keyword, propertyInfo.GetValue(originKeyword, null), null);
                }
            }
            return keyword;
        }
        public static void Cut(MKeyWord originKeyword,ref MKeyWord keyword)
        {
            keyword = Clone(originKeyword);
            // A cut is a clone marked OnlineDelete. The caller gets the copy through ref, and
            // originKeyword itself is not changed.
            keyword.Tag = OnlineType.OnlineDelete;
        }
        public static void Copy(MKeyWord originKeyword,ref MKeyWord keyword)
        {
            keyword = Clone(originKeyword);
            keyword.CpcId = 0;
            // The copy gets a new local uuid and a CpcId of 0, so it is stored as a separate
            // keyword and is not tied to the original's online id.
            keyword.KeyWorduuid = MyConvert.ToInt(BKeyWord.NewUuid(BUser.CurrentDBKey));
        }
    }
}
