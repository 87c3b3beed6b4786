namespace RENNOTIA.Model
{
    public enum ConnectionSign
    {
        /// <summary>
        /// OR is zero, so it is the default value.
        /// </summary>
        OR = 0,
        And = 1,
    }
}
