/*
 * Builds named report periods from DateTime.Today. Each property makes a new DateTimePair on every
 * read, so the ranges follow the clock at the moment they are read.
 */
using System;
using System.Web;

namespace RENNOTIA.Model
{
    //报告时间段
    public class ReportDateRange
    {
        //昨日
        public static DateTimePair Yesterday
        {
            get { return new DateTimePair { BeginDate = DateTime.Today.AddDays(-1), EndDate = DateTime.Today.AddSeconds(-1) }; }
        }

        //今日
        public static DateTimePair Today
        {
            get { return new DateTimePair { BeginDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1).AddSeconds(-1) }; }
        }

        //最近7天
        public static DateTimePair RecentSevenDays
        {
            // Covers seven whole days ending yesterday; today is left out.
            get { return new DateTimePair { BeginDate = DateTime.Today.AddDays(-7), EndDate = DateTime.Today.AddSeconds(-1) }; }
        }

        //上周
        public static DateTimePair LastWeek
        {
            get
            {
                // (DayOfWeek + 6) % 7 counts days since Monday. On a Wednesday it is 2, so Begin
                // is nine days back (last week's Monday) and End is three days back (that week's
                // Sunday).
                return new DateTimePair
                {
                    BeginDate = DateTime.Today.AddDays(-((Convert.ToInt32(DateTime.Today.DayOfWeek) + 6) % 7) - 7),
                    EndDate = DateTime.Today.AddDays(-((Convert.ToInt32(DateTime.Today.DayOfWeek) + 6) % 7) - 1),
                };
            }
        }

        //本月
        public static DateTimePair ThisMonth
        {
            get { return new DateTimePair { BeginDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1), EndDate = DateTime.Today.AddSeconds(-1) }; }
        }

        //上月
        public static DateTimePair LastMonth
        {
            get
            {
                // Begin is one month before the first of this month, and End is one second before
                // that first, e.g. mid-March gives 1 February 00:00 to February's last second.
                return new DateTimePair
                {
                    BeginDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1),
                    EndDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddSeconds(-1),
                };
            }
        }
    }
}
