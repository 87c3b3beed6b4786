/*
 * Holds the date range and trend type used to show an account's trend.
 */
using System;

namespace RENNOTIA.Model.SaveSetting
{
    public class MAccountTrend
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public AccountTrendType Type { get; set; }
        /// <summary>
        /// The default range is the eight days that end yesterday, both ends included, so today is
        /// never part of it.
        /// </summary>
        public MAccountTrend()
        { 
            StartDate = DateTime.Today.AddDays(-8);
            EndDate = DateTime.Today.AddDays(-1);
        }
    }
}
