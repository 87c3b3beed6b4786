namespace Melrorix.StartUp
{
    /// <summary>
    /// String helpers that the view models call on their message texts.
    /// </summary>
    public static class StringExtensions
    {
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
