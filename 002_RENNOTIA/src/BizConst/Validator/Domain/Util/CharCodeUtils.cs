using System.Text;

namespace RENNOTIA.BizConst.Validator.Domain.Util
{
    ///<summary>
    /// 字符编码工具。
    ///</summary>
    public class CharCodeUtils
    {
        /// <summary>
        /// 全角转半角：全角空格转为空格，其余全角ASCII字符（！到～）转为对应的半角字符。
        /// </summary>
        public static string w2h(string input)
        {
            if (input == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder(input);
            for (int i = 0; i < sb.Length; i++)
            {
                if (sb[i] == '\u3000')
                {
                    sb[i] = ' ';
                }
                else if (sb[i] >= '\uFF01' && sb[i] <= '\uFF5E')
                {
                    sb[i] = (char)(sb[i] - 0xFEE0);
                }
            }
            return sb.ToString();
        }
    }
}
