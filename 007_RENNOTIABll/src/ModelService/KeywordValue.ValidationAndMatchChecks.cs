/*
 * Checks a keyword's text, price, visit URLs and app fields in turn, returning the first error
 * code found. It also decides whether a keyword differs from its backup values, and maps
 * match-type labels to boolean tests. Validate runs the checks in a fixed order and stops at the
 * first result other than NoError. The app invoke URL and app package are checked as a pair: both
 * empty passes, and only one empty fails.
 */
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

namespace RENNOTIA.Bll.ModelService
{
    public partial class KeywordValue
    {

        /// <summary>
        /// 关键词使用此方法进行验证
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="domainUrls">域名列表，域名匹配时使用此列表判断推广url对应的域名是否合法</param>
        /// <returns></returns>
        public static ErrorCode Validate(KeyWord keyword, string[] domainUrls)
        {
            // ValidateCpc is given the keyword's Name, not its price, so a bad keyword text is
            // reported before any price or URL error.
            ErrorCode code = ValidateCpc(keyword.Name);
            if (code != ErrorCode.NoError)
                return code;
            // The keyword's own price is checked only when it does not use the group price, so a
            // bad Price on a group-priced keyword passes.
            if (!keyword.IsGroupPrice && ValidateCpcPriceError(keyword.Price))
                return ErrorCode.KWPriceError;

            code = ValidateVisitUrl(keyword.VisitUrl, domainUrls);
            if (code != ErrorCode.NoError)
                return code;

            // The mobile URL is checked against the same domain list as the PC visit URL.
            code = ValidateMobileVisitUrl(keyword.MobileVisitUrl, domainUrls);
            if (code != ErrorCode.NoError)
                return code;

            //appurl
            code = ValidateAppInvokeUrl(keyword.AppInvokeUrl, keyword.AppPackage);
            if (code != ErrorCode.NoError)
                return code;
            // When only the invoke URL is missing, the call above already returns
            // KWAppInvokeUrlNull, so this mirrored check adds only the package length and format
            // tests.
            code = ValidateAppPackage(keyword.AppPackage, keyword.AppInvokeUrl);
            if (code != ErrorCode.NoError)
                return code;

            // Reached only when every check returned NoError.
            return ErrorCode.NoError; ;

        }


        /// <summary>
        /// 验证移动域名
        /// </summary>
        /// <param name="mobileVisitUrl"></param>
        /// <param name="domainUrls">域名列表</param>
        /// <returns></returns>
        public static ErrorCode ValidateMobileVisitUrl(string mobileVisitUrl, string[] domainUrls)
        {
            // The length check runs before the domain list is built.
            if (MyTools.ValidateUrlLengthError(mobileVisitUrl))
                return ErrorCode.KWMobileVisitUrlLengthError;

            List<string> urls = new List<string>();
            // The two fixed domains are added only when a list was passed in; with null, urls
            // stays empty and the domain checks below are skipped.
            if (domainUrls != null)
            {
                urls.AddRange(domainUrls);
                urls.Add("xiangrikuijianzhan.com");
                urls.Add("consulter-visitor.p4p.melrorix.com");
            }
            bool accountMatch = false;
            bool visitUrlMatch = false;
            // An empty mobile URL, or an empty domain list, skips both domain stages and passes.
            if (urls.Any() && !string.IsNullOrEmpty(mobileVisitUrl))
            {
                // The loop does not break, so any one matching domain is enough to set the flag.
                foreach (string url in urls)
                {
                    if (MyTools.ValidateShowUrlDomain(mobileVisitUrl, url))
                    {
                        accountMatch = true;
                    }
                }
                if (!accountMatch)
                    return ErrorCode.KWMobileVisitUrlDomainNotMatch;

                // Second stage: the URL must also pass ValidateVisitUrl against some domain, and a
                // failure here returns a different code from the first stage.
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
            // Both empty means the keyword has no app link, which is allowed.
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
        /// <summary>
        /// Tests the same pair with the empty checks in reverse order, so when only the invoke URL
        /// is set it returns KWAppPackageNull.
        /// </summary>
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
            if (!string.IsNullOrEmpty(appPackage) && !MyTools.ValidateAppPackage(appPackage))
                return ErrorCode.KWAppPackageError;

            return ErrorCode.NoError;

        }
        /// <summary>
        /// Delete and local-new tags are returned unchanged. Otherwise any difference in price,
        /// match type, visit URLs or group-price flag from its backup yields Modify, and changes to
        /// other fields leave the tag Normal.
        /// </summary>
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

        /// <summary>
        /// Calling Equals on a null label throws NullReferenceException; only CheckWidelyMatch
        /// tests for null first.
        /// </summary>
        private static bool CheckExacetMatch(string matchTypeString)
        {
            return matchTypeString.Equals("精确") || matchTypeString.Equals("精确匹配");
        }

        private static bool CheckPhraseCoreMatch(string matchTypeString)
        {
            // Full-width and half-width parenthesis forms are both listed, because the comparison
            // is exact.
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
            // A null or empty label counts as broad match, and it is tested first so Equals is
            // never called on null.
            return string.IsNullOrEmpty(matchTypeString) || matchTypeString.Equals("广泛") || matchTypeString.Equals("广泛匹配");
        }
    }
}
