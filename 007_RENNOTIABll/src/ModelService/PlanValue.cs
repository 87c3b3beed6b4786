/*
 * Formats plan fields into display strings, validates plans and decides whether a plan differs
 * from its saved backup values. Two model shapes are handled, MPlan and PlanEntity, each with its
 * own Validate and ValidateTag; the tag logic reads either the per-column states or the paired
 * Backup fields. Clone, Cut, Paste and Delete work through the OnlineType tag, so cutting leaves a
 * Deleted original plus a copy. Several display methods read AppSetting strings, and
 * ScheduleStates also reads the current account through BAccount.
 */
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model;
using System.Linq;
namespace RENNOTIA.Bll.ModelService
{
    public partial class PlanValue
    {
        public static int GetPlanRepeatTag(string cpcplanname)
        {
            int idx = MyTools.GetRepeatTag(new String[] { cpcplanname });
            return idx;
        }
        /// <summary>
        /// Zero means no limit and shows AppSetting.DonotLimitAmount. Any other value gets one
        /// decimal place, so 150 becomes "150.0".
        /// </summary>
        public static string BudgetValue(long budget)
        {
            if (budget == 0)
                return AppSetting.DonotLimitAmount;
            return budget.ToString("0.0");
        }
        public static string GetPlanType(PlanType planType)
        {
            var strPlanType = string.Empty;
            // Plan types other than web, brand and shop fall through and yield an empty string.
            switch (planType)
            {
                case PlanType.web:
                    strPlanType = "网站推广";
                    break;
                case PlanType.brand:
                    strPlanType = "商品推广";
                    break;
                case PlanType.shop:
                    strPlanType = "门店推广";
                    break;
            }
            return strPlanType;
        }
        public static string GetStore(int storeCount, PlanType planType)
        {
            // Only shop plans show a count, so 3 gives "3个门店"; every other type shows "--".
            if (planType == PlanType.shop)
                return storeCount + "个门店";
            else
                return "--";
        }
        public static string RegionsState(bool isAccountRegions, int[] regCodes)
        {
			// Account-level regions take priority over the plan's own codes, and a null array
			// counts as not set.
			if (isAccountRegions) return AppSetting.UseAccountRegions;
			if (regCodes == null) return AppSetting.SetFalse;
            // An empty array means not set. A single code is special-cased: [1] and [35000] map to
            // their own labels, and any other single code gives SetTrue + "(1)". Two or more codes
            // give their count, so three codes give SetTrue + "(3)".
            switch (regCodes.Length)
            {
                case 0: return AppSetting.SetFalse;
                case 1:
                    if (1 == regCodes[0])//全国
                        return AppSetting.RegionsAll;
                    if (35000 == regCodes[0])//未知
                        return AppSetting.RegionsNot;
                    return AppSetting.SetTrue + "(1)";
                default:
                    return string.Format("{0}({1})", AppSetting.SetTrue, regCodes.Length);
            }
        }
        public static string ExcludeIpsStates(string[] excludeIps)
        {
            if (excludeIps == null || excludeIps.Length == 0)
                return AppSetting.SetFalse;
            return AppSetting.SetTrue;
        }
        public static string NegativeWordsStates(string[] negativeWords, string[] exactNegativeWords)
        {
            // When both lists hold exactly one empty entry, as [""] and [""], there are no
            // negative words. Otherwise the words count as unset only when both arrays are null or
            // empty, so [""] with a null exact list reports SetTrue.
            if (CheckNegativeWordsStates(negativeWords, exactNegativeWords) && string.IsNullOrEmpty(negativeWords[0]) && string.IsNullOrEmpty(exactNegativeWords[0]))
                return AppSetting.SetFalse;

            if ((negativeWords == null || negativeWords.Length == 0) && (exactNegativeWords == null || exactNegativeWords.Length == 0))
                return AppSetting.SetFalse;

            return AppSetting.SetTrue;
        }
        static bool CheckNegativeWordsStates(string[] negativeWords, string[] exactNegativeWords)
        {
            // Guards the index access in NegativeWordsStates: both arrays must be non-null and
            // hold exactly one element before element 0 is read.
            return negativeWords != null && negativeWords.Length == 1 && exactNegativeWords != null && exactNegativeWords.Length == 1;
        }
        public static string ExactNegativeWordsStates(string[] exactNegativeWords)
        {
            if (exactNegativeWords == null || exactNegativeWords.Length == 0)
                return AppSetting.SetFalse;
            return AppSetting.SetTrue;
        }

        public static string ScheduleStates(MPlan.MSchedule[] schedule)
        {
            // The label for an empty schedule depends on global account state. For a Search ad
            // type account that passes the "plantime_sample" check it is SetAllTimePrice, and
            // otherwise it is SetAllTime; a non-empty schedule is SetTrue either way.
            if (BAccount.IsSmallAccountOrFullAccount("plantime_sample") && BAccount.CurrentAdType == MelrorixAdTypes.Search)
            {
                if (schedule == null || schedule.Length == 0)
                    return AppSetting.SetAllTimePrice;
                return AppSetting.SetTrue;
            }
            else
            {
                if (schedule == null || schedule.Length == 0)
                    return AppSetting.SetAllTime;
                return AppSetting.SetTrue;
            }
        }

        public static string SchedulePriceFactorsStates(string schedulePriceFactors)
        {
            // These are exact string comparisons: only null, "[1]" and "[]" count as unset, so any
            // other text, even with different spacing, reports SetTrue.
            if (schedulePriceFactors == null || schedulePriceFactors == "[1]" || schedulePriceFactors == "[]")
                return AppSetting.SetAllTimePrice;
            return AppSetting.SetTrue;
        }
        public static string StatusStr(StatusAll status, OnlineType tag)
        {
            // A Local plan shows AppSetting.LocalNew before the status is read. The status is
            // turned into its integer value, and only 11 through 15 have labels; any other value
            // gives an empty string.
            if (OnlineType.Local == tag)
                return AppSetting.LocalNew;
            var intStatus = MyTools.MyToInt32(status);
            var statusStr = string.Empty;
            switch (intStatus)
            {
                case 11:
                    statusStr = AppSetting.Status11String;
                    break;
                case 12:
                    statusStr = AppSetting.Status12String;
                    break;
                case 13:
                    statusStr = AppSetting.Status13String;
                    break;
                case 14:
                    statusStr = AppSetting.Status14String;
                    break;
                case 15:
                    statusStr = AppSetting.Status15String;
                    break;
                default:
                    statusStr = string.Empty;
                    break;
            }
            return statusStr;
        }
        public static bool ValidatePlanNameLengthError(string planName)
        {
            // Returns true on error: a StrLength below 1 or above 36 fails, so 36 passes and 37
            // does not.
            return MyValidata.StrLength(planName) < 1 || MyValidata.StrLength(planName) > 36;
        }
        public static ErrorCode Validate(MPlan plan)
        {
            // The checks run in this order and the first failure is returned: name present, name
            // length, budget, then mobile price rate.
            if (string.IsNullOrEmpty(plan.CpcPlanName))
                return ErrorCode.Plan_Name_IsNull;

            if (PlanValue.ValidatePlanNameLengthError(plan.CpcPlanName))
                return ErrorCode.Plan_Name_LengthError;

            // A budget of zero skips the range check, matching BudgetValue, where zero means no
            // limit. Any other value must lie between CpcConstants.MIN_BUDGET_VALUE and
            // MAX_BUDGET_VALUE.
            if (plan.Budget != 0)
            {
                if (plan.Budget < CpcConstants.MIN_BUDGET_VALUE || plan.Budget > CpcConstants.MAX_BUDGET_VALUE)
                    return ErrorCode.Plan_BudgetError;
            }

            // 计划移动端溢价法验证
            Regex regex = new Regex(@"^[0-9]+(.[0-9]{1,2})?$");
            // The rate is first formatted to a string and matched against the pattern, then
            // range-checked. For example, 1.5 passes both, 12 passes the pattern but exceeds 10,
            // and 0.05 falls below 0.099.
            if (!regex.IsMatch(plan.MobilePriceRate.ToString()))
                return ErrorCode.Plan_MobilePriceRateFormatError;
            else if (plan.MobilePriceRate > 10 || plan.MobilePriceRate < 0.099f)
                return ErrorCode.Plan_MobilePriceRateError;

            return ErrorCode.OK;
        }

        public static ErrorCode Validate(PlanEntity plan)
        {
            //计划类型为门店投放时，若未设置投放门店， 提醒用户新建推广计划的门店投放有错误，
            if (plan.PlanType == PlanType.shop)
            {
                // The store check comes before the name checks, so a shop plan with no stores and
                // no name reports Plan_Store_IsNull. A null StoreArray is treated like an empty
                // one.
                if (plan.StoreArray == null || plan.StoreArray.Count == 0)
                {
                    return ErrorCode.Plan_Store_IsNull;
                }
            }

            if (string.IsNullOrEmpty(plan.CpcPlanName))
                return ErrorCode.Plan_Name_IsNull;

            if (PlanValue.ValidatePlanNameLengthError(plan.CpcPlanName))
                return ErrorCode.Plan_Name_LengthError;

            // Apart from the shop-store check, the rules match the MPlan overload: a zero budget
            // means unlimited, and the rate must pass the same pattern and the same 0.099 to 10
            // range.
            if (plan.Budget != 0)
            {
                if (plan.Budget < CpcConstants.MIN_BUDGET_VALUE ||
                    plan.Budget > CpcConstants.MAX_BUDGET_VALUE)
                    return ErrorCode.Plan_BudgetError;
            }

            // 计划移动端溢价法验证
            Regex regex = new Regex(@"^[0-9]+(.[0-9]{1,2})?$");
            if (!regex.IsMatch(plan.MobilePriceRate.ToString()))
                return ErrorCode.Plan_MobilePriceRateFormatError;
            else if (plan.MobilePriceRate > 10 || plan.MobilePriceRate < 0.099f)
                return ErrorCode.Plan_MobilePriceRateError;

            return ErrorCode.OK;
        }

        /// <summary>
        /// 获得投放状态
        /// 已修改/未修改
        /// </summary>
        public static void GetTag(MPlan plan)
        {
            // Local and Deleted tags are left as they are; only other tags are reclassified as
            // Modified or NoModified.
            if (plan.Tag == OnlineType.Local)
                return;
            if (plan.Tag == OnlineType.Deleted)
                return;

            if (CheckPlanTag(plan))
                plan.Tag = OnlineType.Modified;
            else
                plan.Tag = OnlineType.NoModified;
        }
        private static bool CheckPlanTag(MPlan plan)
        {
            // A single column marked ColumnState.Modified makes the whole plan Modified, and an
            // empty tag list yields false.
            var states = plan.GetAllTags();
            foreach (var state in states)
            {
                if (state == ColumnState.Modified)
                    return true;
            }
            return false;
        }
        public static OnlineType ValidateTag(MPlan plan)
        {
            // Deleted and Local pass through unchanged. Otherwise only budget, JoinUnion, regions
            // and mobile price rate are compared with their backups, in that order, and the first
            // difference returns Modified.
            if (plan.Tag == OnlineType.Deleted || plan.Tag == OnlineType.Local)
                return plan.Tag;

            if (plan.Budget != plan.BudgetBackup)
                return OnlineType.Modified;
            if (plan.JoinUnion != plan.JoinUnionBackup)
                return OnlineType.Modified;
            if (!MyTools.ArrayCompare(plan.Regions, plan.RegionsBackup))
                return OnlineType.Modified;
            if (plan.MobilePriceRate != plan.MobilePriceRateBackUp)
                return OnlineType.Modified;

            return OnlineType.NoModified;
        }

		public static OnlineType ValidateTag(PlanEntity plan)
		{
			// This overload also compares name, pause and plan type with their backups, so
			// renaming or pausing a PlanEntity marks it Modified.
			if (plan.Tag == OnlineType.Deleted || plan.Tag == OnlineType.Local)
				return plan.Tag;

			if (plan.CpcPlanName != plan.CpcPlanNameBackup)
				return OnlineType.Modified;
			if (plan.Pause != plan.PauseBackup)
				return OnlineType.Modified;
			if (plan.Budget != plan.BudgetBackup)
				return OnlineType.Modified;
			if (plan.JoinUnion != plan.JoinUnionBackup)
				return OnlineType.Modified;
			if (!MyTools.ArrayCompare(plan.RegionsArray, plan.RegionsBackupArray))
				return OnlineType.Modified;
			if (plan.MobilePriceRate != plan.MobilePriceRateBackup)
				return OnlineType.Modified;
			if (plan.PlanType != plan.PlanTypeBackup)
				return OnlineType.Modified;

			return OnlineType.NoModified;
		}
		public static string JoinUnionStr(bool joinUnion)
        {
            if (joinUnion == false)
                return AppSetting.No;
            return AppSetting.Yes;
        }
        public static string PauseStr(bool pause)
        {
            if (pause == false)
                return AppSetting.PlanPauseFalseString;
            return AppSetting.PlanPauseTrueString;
        }
        public static string ScheduleToString(MPlan.MSchedule[] schedule)
        {
            // A null schedule shows a fixed "全部投放" label, while an empty array yields an empty
            // string because nothing is joined.
            if (schedule == null) return "全部投放";
            List<string> items = new List<string>();
            foreach (MPlan.MSchedule msp in schedule)
            {
                // Each entry becomes weekday text, start hour, a dash and end hour, and the
                // entries are joined by ";|".
                items.Add(string.Format("{0}{1}-{2}", MyTools.GetWeekString(msp.WeekDay), msp.StartHour, msp.EndHour));
            }
            return string.Join(";|", items.ToArray());
        }
        public static string SchedulePriceFactorsToString(MPlan.MSchedulePriceFactors[] schedule)
        {
            if (schedule == null) return "全部投放";
            List<string> items = new List<string>();
            foreach (MPlan.MSchedulePriceFactors msp in schedule)
            {
                // TimeId and PriceFactor are concatenated with no separator, so TimeId 3 with
                // factor 1.5 gives "31.5".
                items.Add(string.Format("{0}{1}", msp.TimeId, msp.PriceFactor));
            }
            return string.Join(";|", items.ToArray());
        }
        public static string RegionsToString(int[] regions)
        {
            return MyTools.IntsToString(regions);
        }
        public static RENNOTIA.Model.MPlan Clone(RENNOTIA.Model.MPlan  originPlan)
        {
            RENNOTIA.Model.MPlan newPlan = new RENNOTIA.Model.MPlan();
            // Copies every public property that has a public setter from the original to the new
            // plan. The copy is shallow: arrays and other reference-type values are shared between
            // both plans, and properties without a public setter keep the new instance's defaults.
            foreach (PropertyInfo pi in typeof(RENNOTIA.Model.MPlan).GetProperties())
            {
                if (null != pi.GetSetMethod(false))
                {
                    pi.SetValue(newPlan, pi.GetValue(originPlan, null), null);
                }
            }
            return newPlan;
        }
        /// <summary>
        /// Clone runs before the original is tagged Deleted, so the copy keeps the tag the original
        /// had. Swapping the two steps would give the copy Deleted as well.
        /// </summary>
        public static void Cut(RENNOTIA.Model.MPlan originPlan, ref RENNOTIA.Model.MPlan newModel)
        {
            //新对象
            newModel = Clone(originPlan);

            //原对象
            originPlan.Tag = OnlineType.Deleted;
        }
        public static void Paste(ref MPlan newPlan)
        {
            newPlan.Tag = OnlineType.Local;
        }
        public static void Delete(ref MPlan newPlan)
        {
            newPlan.Tag = OnlineType.Deleted;
        }
    }
}
