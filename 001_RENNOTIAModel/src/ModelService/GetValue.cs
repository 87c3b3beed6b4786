using System;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model.ModelService
{
    /// <summary>
    /// Display texts of stored values, for grid cells and filter lists.
    /// </summary>
    public static class GetValue
    {
        public static string StatusValue(StatusAll status)
        {
            return status.ToString();
        }

        /// <summary>
        /// A raw cell value (the stored number, or its text) shown as its status text.
        /// </summary>
        public static string StatusValue(object value)
        {
            int number;
            if (value == null || !int.TryParse(value.ToString(), out number))
                return value == null ? string.Empty : value.ToString();
            return StatusValue((StatusAll)number);
        }

        public static string DeviceTypeValue(ReportDevice device)
        {
            return device.ToString();
        }

        public static string PreferenceTypeValue(IdeaPreferenceType preference)
        {
            return preference.ToString();
        }

        public static string SearchTermReportSelectionRange(SearchTermReportKeywordsSelectionRange range)
        {
            return range.ToString();
        }
    }
}
