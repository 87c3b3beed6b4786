using System.Text;

namespace RENNOTIA.BizConst.Validator.Domain.Util
{
    ///<summary>
    /// 字符串工具：替换与按字节宽度截取。
    ///</summary>
    public class StringUtils
    {
        /// <summary>
        /// 将text中的search替换为replacement，最多替换max次，max为-1时全部替换。
        /// </summary>
        public static string replace(string text, string search, string replacement, int max)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(search) || replacement == null || max == 0)
            {
                return text;
            }
            StringBuilder sb = new StringBuilder(text.Length);
            int start = 0;
            int end = text.IndexOf(search, start, System.StringComparison.Ordinal);
            while (end >= 0)
            {
                sb.Append(text, start, end - start).Append(replacement);
                start = end + search.Length;
                if (--max == 0)
                {
                    break;
                }
                end = text.IndexOf(search, start, System.StringComparison.Ordinal);
            }
            return sb.Append(text, start, text.Length - start).ToString();
        }

        /// <summary>
        /// 按字节宽度截取（汉字等非ASCII字符计2），返回不超过maxLength的前缀。
        /// </summary>
        public static string Substring(string text, int maxLength)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            int width = 0;
            for (int i = 0; i < text.Length; i++)
            {
                width += text[i] > 0x7F ? 2 : 1;
                if (width > maxLength)
                {
                    return text.Substring(0, i);
                }
            }
            return text;
        }
    }
}
