/*
 * Holds a saved account-trend setting: a date range plus a trend type, with the range preset
 * relative to today.
 */
using RENNOTIA.BizConstants;
using System;

namespace RENNOTIA.Model.SaveSetting
{
    public class MAccountTrend
    {
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public AccountTrendType Type { get; set; }

        public MAccountTrend()
        {
            // Today is midnight, so on the 10th the range runs from the 2nd to the 9th.
            StartDate = DateTime.Today.AddDays(-8);
            EndDate = DateTime.Today.AddDays(-1);
        }

    }
}
