namespace Melrorix.Windows
{
    /// <summary>
    /// The days of a plan schedule (MPlan.MSchedule.WeekDay), Monday 1 to Sunday 7.
    /// </summary>
    public enum WeekDay
    {
        Monday = 1,
        Tuesday = 2,
        Wednesday = 3,
        Thursday = 4,
        Friday = 5,
        Saturday = 6,
        Sunday = 7,
    }
}
