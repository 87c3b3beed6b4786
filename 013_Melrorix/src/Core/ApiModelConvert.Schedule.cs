using System.Collections.Generic;
using System.Linq;
using RENNOTIA.API.Melrorix.Request.CpcPlan;
using static RENNOTIA.Model.MPlan;

namespace Melrorix.Core
{
    /// <summary>
    /// 分时段出价系数与接口类型的转换: TimeId is the hour of the week, (weekday - 1) * 24 + hour, with weekday 1 for Monday.
    /// </summary>
    public static partial class ApiModelConvert
    {
        /// <summary>
        /// Downloaded factors cover only the hours that have one; the other hours of the week get 0.
        /// </summary>
        public static List<MSchedulePriceFactors> ConvertDownloadSchedule(List<MSchedulePriceFactors> factors)
        {
            var result = MSchedulePriceFactors.GetAllPriceFactorsIsZero();
            foreach (var factor in factors)
            {
                if (factor.TimeId >= 0 && factor.TimeId < MSchedulePriceFactors.HourCount)
                    result[factor.TimeId].PriceFactor = factor.PriceFactor;
            }
            return result;
        }

        public static SchedulePriceFactorsType[] ConvertUploadSchedule(List<MSchedulePriceFactors> factors)
        {
            if (factors == null) return null;
            return factors.Select(m => new SchedulePriceFactorsType { timeId = m.TimeId, priceFactor = m.PriceFactor }).ToArray();
        }

        /// <summary>
        /// The hours with a factor above 0, as the old schedule: one range per run of hours in a day.
        /// </summary>
        public static ScheduleType[] PriceFactorConvertSchedule(SchedulePriceFactorsType[] factors)
        {
            if (factors == null) return null;
            var hours = new HashSet<int>(factors.Where(m => m.priceFactor > 0).Select(m => m.timeId));
            var result = new List<ScheduleType>();
            for (int day = 0; day < 7; day++)
            {
                for (int hour = 0; hour < 24; hour++)
                {
                    if (!hours.Contains(day * 24 + hour)) continue;
                    int start = hour;
                    while (hour < 24 && hours.Contains(day * 24 + hour)) hour++;
                    result.Add(new ScheduleType { weekDay = day + 1, startHour = start, endHour = hour });
                }
            }
            return result.ToArray();
        }
    }
}
