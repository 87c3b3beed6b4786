/*
 * Six limit kinds, from daily consumption to per-group negative word caps.
 */
namespace Melrorix.Windows.MyClass
{
    public enum LimitType
    {
        DailyConsume,
        MaxPlanCount,
        MaxCpcCount,
        MaxIdeaOfGroup,
        MaxNegativewordsOfPlan,
        MaxNegativewordsOfGroup
    }
}
