/*
 * Static helpers that turn account settings into display strings taken from AppSetting, and check
 * an account's budget and price-change count. The three formatting methods map an empty or zero
 * input to a fixed AppSetting text, and otherwise return a number or a count in parentheses.
 * Validate returns the code of the first check that fails, or Succeed.
 */
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Language; 

namespace RENNOTIA.Model.ModelService
{
    public class AccountValue
    {
        public static string BudgetValue(double budget)
        {
            if (0 == budget)
            {
                return AppSetting.DonotLimitAmount;
            }
            else
            {
                // "f0" rounds to no decimal places, so 123.6 becomes "124".
                return budget.ToString("f0");
            }
        }

        public static string RegionsStates(int[] regions)
        {
            if (regions == null)
            {
                return AppSetting.SetFalse;
            }

            int count = regions.Length;

            // Null and empty arrays both give SetFalse. A single code 1 gives RegionsAll, and a
            // single 35000 gives RegionsNot. Any other single code gives SetTrue + "(1)", and
            // three codes give SetTrue + "(3)".
            switch (count)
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
                    return string.Concat(AppSetting.SetTrue, "(", regions.Length, ")");
            }
        }

        public static string ExcludeIpsStates(string[] excludeips)
        {
            if (excludeips == null || excludeips.Length < 1)
            {
                return AppSetting.SetFalse;
            }

            // Catches an array whose only element is an empty string, which serializes to [""], so
            // it counts as not set rather than as one IP.
            if (MyJson.SerializeObject(excludeips) == "[\"\"]")
            {
                return AppSetting.SetFalse;
            }

            return string.Concat(AppSetting.SetTrue, "(", excludeips.Length, ")");
        }

        //验证
        public static ErrorCode Validate(MAccount acc)
        { 
            //验证预算   ====       0或不小于50
            if (acc.Budget != 0 && acc.Budget < 50)
            {
                // A budget of 0 passes, and 30 fails here. Because budget is checked first, an
                // account failing both checks gets this code.
                return ErrorCode.AccountBudgetRangeError; 
            }

            //验证自动调价次数
            if (acc.DailyPriceModTimes > 10)
            {
                // Up to 10 daily price changes are accepted; 11 fails.
                return ErrorCode.AccountBudgetChangeTimesError;  
            }

            return ErrorCode.Succeed;
        }
    }
}
