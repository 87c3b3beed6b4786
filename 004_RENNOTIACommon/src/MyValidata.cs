namespace RENNOTIA.Common
{
    /// <summary>
    /// 字符校验
    /// </summary>
    public static class MyValidata
    {
        /// <summary>
        /// 字符串长度：中文等非ASCII字符计2，其他计1
        /// </summary>
        public static int StrLength(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }
            int length = 0;
            foreach (char c in str)
            {
                length += c > 0x7F ? 2 : 1;
            }
            return length;
        }
    }
}
