/*
 * Turns account settings into display strings and checks budget fields. Every method is static and
 * stateless, and the string helpers return AppSetting values, some with a count in parentheses
 * added.
 */
using Melrorix.Language;
using RENNOTIA.Common;

namespace RENNOTIA.Model.ModelService
{
    /// <summary>
    /// 账户各个属性值获取公用类
    /// </summary>
    public class AccountValue
    {
        /// <summary>
        /// 转换预算为字符串
        /// </summary>
        public static string BudgetValue(double budget)
        {
            // Zero means no limit, so it maps to a label; any other value is rounded by f0, e.g.
            // 123.6 gives "124".
            if (budget == 0)
                return AppSetting.DonotLimitAmount;
            return budget.ToString("f0");
        }

        /// <summary>
        /// 地域设置是否开启
        /// </summary>
        public static string RegionsStates(int[] regions)
        {
            if (regions == null)
                return AppSetting.SetFalse;
            // Two or more entries report on with their count, e.g. three entries give SetTrue +
            // "(3)".
            switch (regions.Length)
            {
                case 0:
                    return AppSetting.SetFalse;
                case 1:
                    switch (regions[0])
                    {
                        case 1:
                            return AppSetting.RegionsAll;
                        case 35000:
                            return AppSetting.RegionsNot;
                        default:
                            return AppSetting.SetTrue + "(1)";
                    }
                default:
                    return AppSetting.SetTrue + "(" + regions.Length + ")";
            }
        }

        public static MelrorixEnum.ErrorCode Validate(MAccount acc)
        {
            // Zero passes as no limit. The budget check runs first, so a budget of 30 with 12
            // changes returns the range error.
            if (acc.Budget != 0 && acc.Budget < 50)
                return MelrorixEnum.ErrorCode.AccountBudgetRangeError;
            if (acc.DailyPriceModTimes > 10)
                return MelrorixEnum.ErrorCode.AccountBudgetChangeTimesError;
            
            return MelrorixEnum.ErrorCode.Succeed;
        }

        /// <summary>
        /// 排除IP设置是否开启
        /// </summary>
        public static string ExcludeIpsStates(string[] excludeips)
        {
            if (excludeips == null || excludeips.Length < 1)
                return AppSetting.SetFalse;
            // An array holding only an empty string serializes to this literal and counts as off.
            if (MyJson.SerializeObject(excludeips) == "[\"\"]")
                return AppSetting.SetFalse;
            return AppSetting.SetTrue + "(" + excludeips.Length + ")";
        }
    }
}
