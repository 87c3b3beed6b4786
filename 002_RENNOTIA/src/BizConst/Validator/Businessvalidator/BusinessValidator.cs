using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using RENNOTIA.BizConst.utils.charprocess;
using RENNOTIA.BizConst.Validator.Domain.Util;

namespace RENNOTIA.BizConst.Validator.Businessvalidator
{
    ///<summary>
    /// 物料的业务校验与转换规则。长度按字节宽度计（汉字等非ASCII字符计2）。
    /// 校验方法把不合法的原因加入errorList，由ChangeError转换为错误代码；转换方法去掉不能输入的字符。
    ///</summary>
    public class BusinessValidator
    {
        public const string EMPTY = "EMPTY";
        public const string TOO_LONG = "TOO_LONG";
        public const string TOO_SHORT = "TOO_SHORT";
        public const string ILLEGAL_CHAR = "ILLEGAL_CHAR";
        public const string NOT_NUMBER = "NOT_NUMBER";
        public const string OUT_OF_RANGE = "OUT_OF_RANGE";
        public const string ILLEGAL_URL = "ILLEGAL_URL";
        public const string NOT_ALLOWED = "NOT_ALLOWED";

        public const int PLAN_NAME_MAX = 36;
        public const int GRP_NAME_MAX = 30;
        public const int CPC_MAX = 80;
        public const int TITLE_MAX = 50;
        public const int DESC_MAX = 80;
        public const int SHOW_URL_MAX = 36;
        public const int VISIT_URL_MAX = 1024;
        public const int SUBCHAIN_NAME_MAX = 16;
        public const double PRICE_MIN = 0.01;
        public const double PRICE_MAX = 999.99;
        public const double BUDGET_MIN = 50;
        public const double MOBILE_PRICE_RATE_MIN = 0.1;
        public const double MOBILE_PRICE_RATE_MAX = 10;
        /// <summary>
        /// 匹配方式的合法值（调用方未给出合法集合时使用）。
        /// </summary>
        public static readonly HashSet<int> CPC_MATCH_TYPES = new HashSet<int> { 1, 2, 3 };

        #region 转换
        /// <summary>
        /// 去掉控制字符（换行、制表符等）。
        /// </summary>
        private static string removeControl(string text)
        {
            return new string(text.Where(c => !char.IsControl(c)).ToArray());
        }

        /// <summary>
        /// URL：全角转半角，去掉空白与控制字符。
        /// </summary>
        private static string changeUrl(string url)
        {
            return new string(CharCodeUtils.w2h(url).Where(c => !char.IsControl(c) && !char.IsWhiteSpace(c)).ToArray());
        }

        public static string changeCpcKey(string key)
        {
            return removeControl(CharCodeUtils.w2h(key));
        }

        public static string changeCpcPlanName(string name) { return removeControl(name); }
        public static string changeCpcGrpName(string name) { return removeControl(name); }
        public static string changeTitleOrDesc(string text) { return removeControl(text); }
        public static string changeExtraIdeaSubChainName(string name) { return removeControl(name); }
        public static string changedSuperCrownSubchainName(string name) { return removeControl(name); }
        public static string changeCrownListSubChainName(string name) { return removeControl(name); }
        public static string changeCrownCommonKeywordSubChainName(string name) { return removeControl(name); }
        public static string changeCpcUrl(string url) { return changeUrl(url); }
        public static string changeIdeaUrl(string url) { return changeUrl(url); }
        public static string changeExtraIdeaSubChainUrl(string url) { return changeUrl(url); }
        public static string changeSuperCrownSubChainUrl(string url) { return changeUrl(url); }
        public static string changeCrownListSubChainUrl(string url) { return changeUrl(url); }
        public static string changeCrownCommonKeywordSubChainUrl(string url) { return changeUrl(url); }
        #endregion

        #region 校验
        /// <summary>
        /// 字节宽度：非ASCII字符计2。
        /// </summary>
        public static int width(string text)
        {
            return text.Sum(c => c > 0x7F ? 2 : 1);
        }

        private static void validateText(string text, int max, List<string> errorList)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                errorList.Add(EMPTY);
                return;
            }
            if (text.Any(char.IsControl))
            {
                errorList.Add(ILLEGAL_CHAR);
            }
            if (width(text) > max)
            {
                errorList.Add(TOO_LONG);
            }
        }

        private static void validateNumber(string text, double min, double max, List<string> errorList)
        {
            double value;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                errorList.Add(NOT_NUMBER);
                return;
            }
            validateRange(value, min, max, errorList);
        }

        private static void validateRange(double value, double min, double max, List<string> errorList)
        {
            if (value < min || value > max || System.Math.Round(value, 2) != value)
            {
                errorList.Add(OUT_OF_RANGE);
            }
        }

        public static void validatorCpcPlanName(string name, List<string> errorList) { validateText(name, PLAN_NAME_MAX, errorList); }
        public static void validatorCpcGrpName(string name, List<string> errorList) { validateText(name, GRP_NAME_MAX, errorList); }
        public static void validateCpc(string key, List<string> errorList) { validateText(key, CPC_MAX, errorList); }

        public static string validatorAndChangeCpc(string key, List<string> errorList)
        {
            string result = key == null ? null : changeCpcKey(key);
            validateCpc(result, errorList);
            return result;
        }

        public static void validatorTitle(string title, List<string> errorList, List<string> warnList) { validateText(title, TITLE_MAX, errorList); }
        public static void validatorDescOne(string desc, List<string> errorList, List<string> warnList) { validateText(desc, DESC_MAX, errorList); }
        public static void validatorDescSecond(string desc, List<string> errorList, List<string> warnList) { validateText(desc, DESC_MAX, errorList); }
        public static void validatorExtraIdeaChainName(string name, List<string> errorList, List<string> warnList) { validateText(name, SUBCHAIN_NAME_MAX, errorList); }
        public static void validatorCrownListChainName(string name, List<string> errorList, List<string> warnList) { validateText(name, SUBCHAIN_NAME_MAX, errorList); }
        public static void validatorCrownCommonKeywordChainName(string name, List<string> errorList, List<string> warnList) { validateText(name, SUBCHAIN_NAME_MAX, errorList); }

        private static void validateUrl(string url, int max, List<string> errorList)
        {
            validateText(url, max, errorList);
            if (errorList.Count == 0 && string.IsNullOrEmpty(BizUrlUtils.validateDomain(url)))
            {
                errorList.Add(ILLEGAL_URL);
            }
        }

        public static void validatorShowUrl(string url, List<string> errorList) { validateUrl(url, SHOW_URL_MAX, errorList); }
        public static void validatorVisitUrl(string url, List<string> errorList) { validateUrl(url, VISIT_URL_MAX, errorList); }
        public static void validatorCpcVisitUrl(string url, List<string> errorList) { validateUrl(url, VISIT_URL_MAX, errorList); }

        public static void validatorCpcGrpPrice(double price, List<string> errorList) { validateRange(price, PRICE_MIN, PRICE_MAX, errorList); }
        public static void validatorCpcGrpPrice(string price, List<string> errorList) { validateNumber(price, PRICE_MIN, PRICE_MAX, errorList); }

        /// <summary>
        /// 每日预算：0为不限，否则不低于50。
        /// </summary>
        public static void validatorCpcPlanBudget(double budget, List<string> errorList)
        {
            if (budget != 0)
            {
                validateRange(budget, BUDGET_MIN, double.MaxValue, errorList);
            }
        }

        public static void validatorCpcPlanBudget(string budget, List<string> errorList)
        {
            double value;
            if (!double.TryParse(budget, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                errorList.Add(NOT_NUMBER);
                return;
            }
            validatorCpcPlanBudget(value, errorList);
        }

        public static void validatorCpcPlanMobilePriceRate(double rate, List<string> errorList) { validateRange(rate, MOBILE_PRICE_RATE_MIN, MOBILE_PRICE_RATE_MAX, errorList); }

        public static void validatorCpcPlanDeviceType(long deviceType, HashSet<int> deviceTypes, List<string> errorList)
        {
            if (deviceTypes == null || !deviceTypes.Contains((int)deviceType))
            {
                errorList.Add(NOT_ALLOWED);
            }
        }

        public static void validatorCpcMatchMethod(int matchType, HashSet<int> matchTypes, List<string> errorList)
        {
            if (matchTypes == null || !matchTypes.Contains(matchType))
            {
                errorList.Add(NOT_ALLOWED);
            }
        }

        public static void validatorCpcMatchMethod(int matchType, List<string> errorList)
        {
            validatorCpcMatchMethod(matchType, CPC_MATCH_TYPES, errorList);
        }

        /// <summary>
        /// 推广地域：以逗号分隔的地域编号。
        /// </summary>
        public static void validatorCpcPlanRegion(string region, List<string> errorList)
        {
            if (string.IsNullOrWhiteSpace(region))
            {
                errorList.Add(EMPTY);
                return;
            }
            int code;
            if (region.Split(',').Any(r => !int.TryParse(r.Trim(), out code)))
            {
                errorList.Add(ILLEGAL_CHAR);
            }
        }
        #endregion
    }
}
