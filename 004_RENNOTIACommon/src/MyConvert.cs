using System;
using System.Globalization;
using System.Text;

namespace RENNOTIA.Common
{
    /// <summary>
    /// 数据类型转换：空值或无法转换的值得到类型的默认值
    /// </summary>
    public static class MyConvert
    {
        public static string ToString(object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }

        public static long ToLong(this object value)
        {
            string text = ToString(value).Trim();
            long result;
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            if (value is bool)
            {
                return (bool)value ? 1 : 0;
            }
            if (value is Enum)
            {
                return Convert.ToInt64(value);
            }
            double number;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                && number >= long.MinValue && number <= long.MaxValue)
            {
                return (long)number;
            }
            return 0;
        }

        public static int ToInt(this object value)
        {
            long result = ToLong(value);
            return result < int.MinValue || result > int.MaxValue ? 0 : (int)result;
        }

        public static short ToShort(object value)
        {
            long result = ToLong(value);
            return result < short.MinValue || result > short.MaxValue ? (short)0 : (short)result;
        }

        public static double ToDouble(this object value)
        {
            double result;
            return double.TryParse(ToString(value).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0d;
        }

        /// <summary>
        /// true、True、非0数字为真，其他为假
        /// </summary>
        public static bool ToBool(this object value)
        {
            if (value is bool)
            {
                return (bool)value;
            }
            string text = ToString(value).Trim();
            bool result;
            if (bool.TryParse(text, out result))
            {
                return result;
            }
            return ToDouble(text) != 0d;
        }

        public static DateTime ToDateTime(object value)
        {
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            DateTime result;
            return DateTime.TryParse(ToString(value).Trim(), out result) ? result : DateTime.MinValue;
        }

        /// <summary>
        /// 到达预算下线时间："标识**时间"，取**后的时间；无法转换返回null
        /// </summary>
        public static DateTime? ToDateTimeFlag(this string value)
        {
            string text = ToString(value);
            int index = text.LastIndexOf("**", StringComparison.Ordinal);
            if (index > -1)
            {
                text = text.Substring(index + 2);
            }
            DateTime result;
            if (DateTime.TryParse(text.Trim(), out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// 按枚举值或枚举名转换，无法转换返回默认值
        /// </summary>
        public static T ToEnum<T>(object value) where T : struct
        {
            string text = ToString(value).Trim();
            T result;
            if (Enum.TryParse(text, true, out result))
            {
                return result;
            }
            return (T)Enum.ToObject(typeof(T), ToLong(value));
        }

        /// <summary>
        /// 全角转半角
        /// </summary>
        public static string ConvertFullToHalf(this string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }
            char[] chars = input.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] == '\u3000')
                {
                    chars[i] = ' ';
                }
                else if (chars[i] >= '\uFF01' && chars[i] <= '\uFF5E')
                {
                    chars[i] = (char)(chars[i] - 0xFEE0);
                }
            }
            return new string(chars);
        }

        /// <summary>
        /// 繁体转简体
        /// </summary>
        public static string ConvertCHTToCHS(this string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }
            try
            {
                return Microsoft.VisualBasic.Strings.StrConv(input, Microsoft.VisualBasic.VbStrConv.SimplifiedChinese, 0x0804);
            }
            catch (Exception)
            {
                // 运行环境不支持简繁转换时保留原文
                return input;
            }
        }

        /// <summary>
        /// 中文符号转英文符号：全角转半角，再将中文标点换为英文标点
        /// </summary>
        public static string ConvertToEn(this string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }
            StringBuilder sb = new StringBuilder(ConvertFullToHalf(input));
            sb.Replace('。', '.').Replace('、', ',').Replace('“', '"').Replace('”', '"').Replace('‘', '\'').Replace('’', '\'')
              .Replace('【', '[').Replace('】', ']').Replace('《', '<').Replace('》', '>').Replace('—', '-');
            return sb.ToString();
        }

        /// <summary>
        /// 去掉导入数据中的控制字符（制表、换行等）
        /// </summary>
        public static string ReplaceChar(this string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }
            StringBuilder sb = new StringBuilder(input.Length);
            foreach (char c in input)
            {
                if (!char.IsControl(c) && c != '\uFEFF' && c != '\u200B')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 截去超出长度的字符，长度按MyValidata.StrLength计
        /// </summary>
        public static string TruncateExtraChars(string input, int maxLength)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }
            int length = 0;
            for (int i = 0; i < input.Length; i++)
            {
                length += MyValidata.StrLength(input[i].ToString());
                if (length > maxLength)
                {
                    return input.Substring(0, i);
                }
            }
            return input;
        }
    }
}
