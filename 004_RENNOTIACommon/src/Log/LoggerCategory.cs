namespace RENNOTIA.Log
{
    /// <summary>
    /// Categories for MyLogMonitor.PerformanceCounter.
    /// </summary>
    public static class LoggerCategory
    {
        public const string PERFORMANCE_COUNTER_UI_ACTION = "PERFORMANCE_COUNTER_UI_ACTION";
    }
}
