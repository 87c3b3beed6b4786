using System;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model.ModelService
{
    /// <summary>
    /// Display texts of stored values, for grid cells and filter lists.
    /// </summary>
    public static class GetValue
    {
        /// <summary>
        /// The text of the name's code (KS_Normal, 35: 有效); a name whose code has no text shows its name.
        /// </summary>
        public static string StatusValue(StatusAll status)
        {
            string text = StatusValue((object)(int)status);
            return text.Length > 0 ? text : status.ToString();
        }

        /// <summary>
        /// A raw cell value (the stored number, or its text) shown as its status text.
        /// </summary>
        public static string StatusValue(object value)
        {
            int number;
            if (value == null || !int.TryParse(value.ToString(), out number))
                return value == null ? string.Empty : value.ToString();
            // The code names its text, AppSetting's Status{code}String (11-15 plans, 21-23 groups,
            // 31-37 keywords and ideas, ...); a code without one shows nothing.
            return Melrorix.Language.AppConfig.GetValue(Melrorix.Language.AppSetting.Language, "Status" + number + "String") ?? string.Empty;
        }

        /// <summary>
        /// The Chinese member names: 计算机, 移动设备, and 全部 (DeviceType's name of 0) for the rest.
        /// </summary>
        public static string DeviceTypeValue(ReportDevice device)
        {
            if (device == ReportDevice.计算机) return nameof(ReportDevice.计算机);
            return device == ReportDevice.移动设备 ? nameof(ReportDevice.移动设备) : nameof(DeviceType.全部);
        }

        /// <summary>
        /// IdeaValue.PreferenceStr's texts: 八准创意 for EightCriterion, 普通创意 for the rest.
        /// </summary>
        public static string PreferenceTypeValue(IdeaPreferenceType preference)
        {
            return preference == IdeaPreferenceType.EightCriterion ? Melrorix.Language.AppSetting.IdeaEightCriterionString : Melrorix.Language.AppSetting.IdeaNormalString;
        }

        public static string SearchTermReportSelectionRange(SearchTermReportKeywordsSelectionRange range)
        {
            return range == SearchTermReportKeywordsSelectionRange.All ? Melrorix.Language.AppSetting.SearchTermReportKeywordsRangeAll : Melrorix.Language.AppSetting.SearchTermReportKeywordsRangeSelfDefined;
        }
    }
}
