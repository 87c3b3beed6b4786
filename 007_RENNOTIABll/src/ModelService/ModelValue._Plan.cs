using System;
using System.Collections.Generic;
using System.Linq;

using RENNOTIA.Model;

using RENNOTIA.Common;
using RENNOTIA.Model.MelrorixEnum;

using sg = RENNOTIA.Model.AccountService;
using System.Text.RegularExpressions;
using System.Reflection;

namespace RENNOTIA.Bll.ModelService
{
    public class PlanValue
    {
        /// <summary>
        /// 获取重复计划开关
        /// </summary>
        public static int GetPlanRepeatTag(string cpcplanname)
        {
            return MyTools.GetRepeatTag(new string[] { cpcplanname });
        }

        /// <summary>
        /// 预算值
        /// </summary>
        public static string BudgetValue(long budget)
        {
            // A budget of 0 means no limit; otherwise one decimal is shown, so 150 becomes
            // "150.0".
            if (0L == budget)
            {
                return Melrorix.Language.AppSetting.DonotLimitAmount;
            }
            return budget.ToString("0.0");
        }

        /// <summary>
        /// 地域状态
        /// </summary>
        public static String RegionsState(bool isAccountRegions, int[] regCodes)
        {
            // The account setting wins even when regCodes is null.
            if (isAccountRegions) { return Melrorix.Language.AppSetting.UseAccountRegions; }
            if (regCodes == null) return Melrorix.Language.AppSetting.SetFalse;
            switch (regCodes.Length)
            {
                case 0:
                    return Melrorix.Language.AppSetting.SetFalse;
                // A single code 1 or 35000 gets its own text; any other single code shows "(1)",
                // and three codes show "(3)".
                case 1:
                    switch (regCodes[0])
                    {
                        case 1:
                            return Melrorix.Language.AppSetting.RegionsAll;
                        case 35000:
                            return Melrorix.Language.AppSetting.RegionsNot;
                        default:
                            return Melrorix.Language.AppSetting.SetTrue + "(1)";
                    }
                default:
                    return String.Format("{0}({1})", Melrorix.Language.AppSetting.SetTrue, regCodes.Length);
            }
        }

        /// <summary>
        /// 排除IP状态
        /// </summary>
        public static String ExcludeIpsStates(String[] excludeIps)
        {
            if (excludeIps == null || excludeIps.Length <= 0)
            {
                return Melrorix.Language.AppSetting.SetFalse;
            }

            return Melrorix.Language.AppSetting.SetTrue;
        }

        /// <summary>
        /// 否定关键词状态
        /// </summary>
        public static String NegativeWordsStates(String[] negativeWords, String[] exactNegativeWords)
        {       
            
            // Only when both arrays hold exactly one empty string does this count as no words.
            if (negativeWords != null && negativeWords.Length == 1 && 
                exactNegativeWords != null && exactNegativeWords.Length == 1 &&
                String.IsNullOrEmpty(negativeWords[0]) && String.IsNullOrEmpty(exactNegativeWords[0]))
            {
                return Melrorix.Language.AppSetting.SetFalse;
            }
            if ((negativeWords == null || negativeWords.Length <= 0) &&
                (exactNegativeWords == null || exactNegativeWords.Length <= 0))
            {
                return Melrorix.Language.AppSetting.SetFalse;
            }
            return Melrorix.Language.AppSetting.SetTrue;
        }

        /// <summary>
        /// 精确匹配否定关键词状态
        /// </summary>
        public static String ExactNegativeWordsStates(String[] exactNegativeWords)
        {
            if (exactNegativeWords == null || exactNegativeWords.Length <= 0)
            {
                return Melrorix.Language.AppSetting.SetFalse;
            }
            return Melrorix.Language.AppSetting.SetTrue;
        }

        /// <summary>
        /// 投放时间状态
        /// </summary>
        public static String ScheduleStates(MPlan.MSchedule[] schedule)
        {
            if (schedule == null || schedule.Length <= 0)
            {
                return Melrorix.Language.AppSetting.SetAllTime;
            }
            return Melrorix.Language.AppSetting.SetTrue;
        }

        /// <summary>
        /// 计划搜索下操作状态返回具体内容
        /// </summary>
        public static String StatusStr(StatusAll status, OnlineType tag)
        {
            // A local new plan shows as new whatever its status value.
            if (tag == OnlineType.LocalNew){ return Melrorix.Language.AppSetting.LocalNew; }
            int m_status = MyTools.MyToInt32(status);
              string statusStr = string.Empty;
            switch (m_status)
            {
                case 11:
                    statusStr = Melrorix.Language.AppSetting.Status11String;
                    break;
                case 12:
                    statusStr = Melrorix.Language.AppSetting.Status12String;
                    break;
                case 13:
                    statusStr = Melrorix.Language.AppSetting.Status13String;
                    break;
                case 14:
                    statusStr = Melrorix.Language.AppSetting.Status14String;
                    break;
                case 15:
                    statusStr = Melrorix.Language.AppSetting.Status15String;
                    break;
                // Status values outside 11 to 15 give an empty string.
                default:
                    statusStr = string.Empty;
                    break;
            }
            return statusStr;
        }

        /// <summary>
        /// 校验计划名称长度
        /// </summary>
        public static Boolean ValidatePlanNameLengthError(String planName)
        {
            // True means the name is invalid: its length by MyValidata.StrLength must be 1 to 36.
            return MyValidata.StrLength(planName) < 1 ||
                   MyValidata.StrLength(planName) > 36;
        }

        /// <summary>
        /// 校验计划数据合法性
        /// </summary>
        public static ErrorCode Validate(MPlan plan)
        {
            //计划名称
            if (string.IsNullOrEmpty(plan.CpcPlanName))
            {
                return ErrorCode.CpcPlanNameEmpty;
            }
            if (ValidatePlanNameLengthError(plan.CpcPlanName))
            {
                return ErrorCode.CpcPlanNameError;
            }
            //日预算
            if (plan.Budget != 0)
            {
                if (plan.Budget < RENNOTIA.BizConst.Constants.CpcConstants.MIN_BUDGET_VALUE || plan.Budget> RENNOTIA.BizConst.Constants.CpcConstants.MAX_BUDGET_VALUE)
                {
                    return ErrorCode.BudgetError;
                }
            }
            //计划折扣
            Regex rex = new Regex(@"^[0-9]+(.[0-9]{1,2})?$");
            // A value whose text has more than two decimals, a sign or an exponent fails here, so
            // negative rates get the format error before the range check.
            if (!rex.IsMatch(plan.MobilePriceRate.ToString()))
            {
                return ErrorCode.MobilePriceRateFormatError;
            }
            // Accepted range is 0.099 to 10, both ends included.
            if (plan.MobilePriceRate > 10d || plan.MobilePriceRate < 0.099f)
            {
                return ErrorCode.MobilePriceRateError;
            }

            return ErrorCode.OK;
        }



        /// <summary>
        /// 获取计划的标签
        /// </summary>
        public static void GetTag(MPlan plan)
        {
            // New and deleted plans keep their Tag. For any other plan, no modified column resets
            // the Tag to NotModify, even from LocalModify.
            if (plan.Tag == OnlineType.LocalNew) return;
            if (plan.Tag == OnlineType.Deleted) return;

            if (plan.BudgetTag == ColumnState.Modify ||
                plan.CpcPlanNameTag == ColumnState.Modify ||
                plan.ExactNegativeWordsTag == ColumnState.Modify ||
                plan.ExcludeIpsTag == ColumnState.Modify ||
                plan.JoinUnionTag == ColumnState.Modify ||
                plan.NegativeWordsTag == ColumnState.Modify ||
                plan.PauseTag == ColumnState.Modify ||
                plan.RegionsTag == ColumnState.Modify ||
                plan.ScheduleTag == ColumnState.Modify ||
                plan.ShowProbTag == ColumnState.Modify ||
                plan.MobilePriceRateTag == ColumnState.Modify)
            {
                plan.Tag = OnlineType.LocalModify;
            }
            else
            {
                plan.Tag = OnlineType.NotModify;
            }
        }

        /// <summary>
        /// 判断保存后的状态
        /// </summary>
        public static OnlineType ValidateTag(MPlan plan)
        {
            // New and deleted plans keep their Tag; for other plans only budget, join union,
            // regions and mobile rate are compared with their backups.
            if (plan.Tag == OnlineType.Deleted || plan.Tag == OnlineType.LocalNew)
            {
                return plan.Tag;
            }
            if (plan.Budget != plan.BudgetBackup)
            {
                return OnlineType.LocalModify;
            }
            if (plan.JoinUnion != plan.JoinUnionBackup)
            {
                return OnlineType.LocalModify;
            }
            if (!MyTools.ArrayCompare(plan.Regions, plan.RegionsBackup))
            {
                return OnlineType.LocalModify;
            }
            if (plan.MobilePriceRate != plan.MobilePriceRateBackUp)
            {
                return OnlineType.LocalModify;
            }
            return OnlineType.NotModify;
        }

        /// <summary>
        /// 使用搜索网络结构
        /// </summary>
        public static string JoinUnionStr(bool joinUnion)
        {
            if (!joinUnion)
                return Melrorix.Language.AppSetting.No;
            else
                return Melrorix.Language.AppSetting.Yes;
        }

        /// <summary>
        /// 暂停计划
        /// </summary>
        public static string PauseStr(bool pause)
        {
            if (!pause)
                return Melrorix.Language.AppSetting.PlanPauseFalseString;
            else
                return Melrorix.Language.AppSetting.PlanPauseTrueString;
        }

        public static string ScheduleToString(MPlan.MSchedule[] schedule)
        {
            // Null means the whole time; an empty array gives an empty string.
            if (schedule == null) return "全部投放";
            List<string> weekDays = new List<string>();
            foreach (MPlan.MSchedule week in schedule)
            {
                weekDays.Add(String.Format("{0}{1}-{2}", MyTools.GetWeekString((Int64)week.WeekDay),
                                                    week.StartHour, week.EndHour));
            }
            // Each entry is the weekday text followed by "StartHour-EndHour", such as "8-20", and
            // entries are joined with ";|".
            return String.Join(";|", weekDays.ToArray());
        }

        public static string RegionsToString(int[] regions)
        {
            return MyTools.IntsToString(regions);
        }

        /// <summary>
        /// Shallow copy through public setters: array and object values end up shared with the
        /// original, and properties without a public setter keep their defaults.
        /// </summary>
        public static MPlan Clone(MPlan originPlan)
        {

            MPlan model = new MPlan();

            PropertyInfo[] propertys = typeof(MPlan).GetProperties();

            foreach (PropertyInfo property in propertys)
            {
                if (null != property.GetSetMethod(false))
                {
                    property.SetValue(model, property.GetValue(originPlan, null), null);
                }
            }

            return model;
        }

        public static void Cut(MPlan originPlan, ref MPlan newModel)
        {
            // The clone is taken before the original is marked Deleted, so the clone keeps the
            // original Tag.
            newModel = Clone(originPlan);
            originPlan.Tag = OnlineType.Deleted;
        }

        /// <summary>
        /// Replaces the negative-word arrays instead of changing them, because after Clone they are
        /// the same instances the original plan holds.
        /// </summary>
        public static void CopyWithNoNegativeWords(MPlan originPlan, ref MPlan newModel)
        {
            newModel = Clone(originPlan);
            //修正属性为新建
            newModel.CpcPlanId = 0;
            // Id 0 and a fresh uuid keep the copy from pointing at the original plan; the Tag is
            // left as cloned until Paste sets it.
            newModel.Planuuid = BPlan.NewUUID(BUser.CurrentDBKey);

            // A single empty string is the form NegativeWordsStates treats as having no words.
            newModel.NegativeWords = new string[] { "" };
            // Backup points at the same array so the cleared words do not show up as a local
            // change.
            newModel.NegativeWordsBackup = newModel.NegativeWords;
            newModel.ExactNegativeWords = new string[] { "" };
            newModel.ExactNegativeWordsBackup = newModel.ExactNegativeWords;
        }

        public static void Paste(ref MPlan newPlan)
        {
            //修正新增标志
            newPlan.Tag = OnlineType.LocalNew;
        }

        public static void Delete(ref MPlan newPlan)
        {
            //修正删除标志
            newPlan.Tag = OnlineType.Deleted;
        }

    }
}
