using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace RENNOTIA.Common
{
    /// <summary>
    /// 常用工具方法
    /// </summary>
    public static class MyTools
    {
        /// <summary>
        /// 复制dt的列和非空行到newDt：所有单元格都为空的行不复制
        /// </summary>
        public static void DataTableRemoveEmpty(DataTable dt, ref DataTable newDt)
        {
            newDt = dt.Clone();
            foreach (DataRow row in dt.Rows)
            {
                foreach (object item in row.ItemArray)
                {
                    if (item != null && item != DBNull.Value && !string.IsNullOrWhiteSpace(item.ToString()))
                    {
                        newDt.ImportRow(row);
                        break;
                    }
                }
            }
        }

        #region 排序
        /// <summary>
        /// 排序方向：升序的几个名称同值
        /// </summary>
        public enum SortAscending
        {
            升序 = 0,
            Ascending = 0,
            ASC = 0,
            Yes = 0,
            降序 = 1,
            Descending = 1,
            DESC = 1,
            No = 1
        }

        /// <summary>
        /// 树和列表的排序方式
        /// </summary>
        public enum SortMode
        {
            ByName = 0,
            ByDate = 1,
            AddTime = 2,
            ByCpcPlanName = 3,
            ByUserDefined = 4,
            Name = 5,
            OwnName = 6,
            StateName = 7
        }
        #endregion

        #region 转换
        public static int MyToInt32(this object value)
        {
            return MyConvert.ToInt(value);
        }

        public static long MyToInt64(this object value)
        {
            return MyConvert.ToLong(value);
        }

        public static double MyToDouble(this object value)
        {
            return MyConvert.ToDouble(value);
        }

        public static string MyToString(object value)
        {
            return MyConvert.ToString(value);
        }

        public static string NewGuid()
        {
            return Guid.NewGuid().ToString().Replace("-", "");
        }

        public static string IntsToString<T>(IEnumerable<T> values)
        {
            return values == null ? string.Empty : string.Join(",", values);
        }

        public static string StrsToString(IEnumerable<string> values, string separator)
        {
            return values == null ? string.Empty : string.Join(separator, values);
        }

        public static string StringJoin<T>(string separator, IEnumerable<T> values)
        {
            return values == null ? string.Empty : string.Join(separator, values);
        }

        /// <summary>
        /// 按size条拆分成多批
        /// </summary>
        public static List<List<T>> SplitList<T>(List<T> list, int size)
        {
            List<List<T>> result = new List<List<T>>();
            for (int i = 0; list != null && i < list.Count; i += size)
            {
                result.Add(list.GetRange(i, Math.Min(size, list.Count - i)));
            }
            return result;
        }

        public static List<List<string>> splitStringList(List<string> list, int size)
        {
            return SplitList(list, size);
        }

        public static string GetEnumDescription(Enum value)
        {
            string name = value.ToString();
            var field = value.GetType().GetField(name);
            var attr = field == null ? null : Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
            return attr == null ? name : attr.Description;
        }

        /// <summary>
        /// 文件大小显示为B、KB、MB、GB
        /// </summary>
        public static string GetFileSizeStr(long size)
        {
            string[] units = { "B", "KB", "MB", "GB" };
            double value = size;
            int unit = 0;
            while (value >= 1024 && unit < units.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            return unit == 0 ? size + units[0] : value.ToString("0.##") + units[unit];
        }
        #endregion

        #region 字符串
        /// <summary>
        /// 去掉首尾空白，连续空白（含全角空格、制表符）合为一个半角空格
        /// </summary>
        public static string ReplaceSpace(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            return Regex.Replace(str.Replace('\u3000', ' '), @"[ \t]+", " ").Trim();
        }

        /// <summary>
        /// 字节长度：中文等非ASCII字符计2
        /// </summary>
        public static int GetBytesLength(string str)
        {
            return MyValidata.StrLength(str);
        }

        /// <summary>
        /// 单引号转义后用于like查询
        /// </summary>
        public static string SqlFilter(string str)
        {
            return string.IsNullOrEmpty(str) ? string.Empty : str.Replace("'", "''");
        }

        /// <summary>
        /// 同名物料的重复标记：名称（不区分大小写）相同的得到相同的值
        /// </summary>
        public static int GetRepeatTag(params string[] names)
        {
            string text = string.Join("\u0001", names ?? new string[0]).ToLowerInvariant();
            unchecked
            {
                int hash = (int)2166136261;
                foreach (char c in text)
                {
                    hash = (hash ^ c) * 16777619;
                }
                return hash;
            }
        }

        /// <summary>
        /// 关键词包含任一否定关键词时为真
        /// </summary>
        public static bool ContainNegativeWords(string[] negativeWords, string keyword)
        {
            if (negativeWords == null || string.IsNullOrEmpty(keyword))
            {
                return false;
            }
            return negativeWords.Any(n => !string.IsNullOrWhiteSpace(n) && keyword.IndexOf(n.Trim(), StringComparison.OrdinalIgnoreCase) > -1);
        }

        /// <summary>
        /// 两个数组元素相同（不计顺序）时为真，null按空数组
        /// </summary>
        public static bool ArrayCompare<T>(T[] a, T[] b)
        {
            a = a ?? new T[0];
            b = b ?? new T[0];
            return a.Length == b.Length && !a.Except(b).Any() && !b.Except(a).Any();
        }

        /// <summary>
        /// 否定关键词相同（去空白、空项和重复，不计顺序）时为真
        /// </summary>
        public static bool NegsArrayCompare(string[] a, string[] b)
        {
            Func<string[], string[]> normalize = arr => (arr ?? new string[0]).Select(r => (r ?? string.Empty).Trim()).Where(r => r.Length > 0).Distinct().ToArray();
            return ArrayCompare(normalize(a), normalize(b));
        }

        public static string[] GetArrayIntersect(string[] a, string[] b, bool ignoreCase)
        {
            if (a == null || b == null)
            {
                return new string[0];
            }
            return a.Intersect(b, ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// 收集关键词中不允许的符号
        /// </summary>
        public static void GetKeyWordSymbol(List<string> symbols, string keyword)
        {
            foreach (char c in keyword ?? string.Empty)
            {
                if (!char.IsLetterOrDigit(c) && !char.IsWhiteSpace(c) && "-_.+&#'\"[]".IndexOf(c) < 0 && !symbols.Contains(c.ToString()))
                {
                    symbols.Add(c.ToString());
                }
            }
        }

        /// <summary>
        /// 省名去掉“省、市、自治区”等后缀
        /// </summary>
        public static string UnifyProvinceName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            name = name.Trim();
            foreach (string suffix in new[] { "壮族自治区", "回族自治区", "维吾尔自治区", "特别行政区", "自治区", "省", "市" })
            {
                if (name.Length > suffix.Length && name.EndsWith(suffix))
                {
                    return name.Substring(0, name.Length - suffix.Length);
                }
            }
            return name;
        }

        /// <summary>
        /// 城市名去掉“市”后缀
        /// </summary>
        public static string UnifyCityName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            name = name.Trim();
            return name.Length > 1 && name.EndsWith("市") ? name.Substring(0, name.Length - 1) : name;
        }
        #endregion

        #region Url
        /// <summary>
        /// 没有http://或https://的地址加上http://
        /// </summary>
        public static string AddHttpHeader(this string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                return url;
            }
            return "http://" + url;
        }

        /// <summary>
        /// 地址超过maxLength字节时截断，返回“已用字节/maxLength”，字节数按加上http://后计
        /// </summary>
        public static string AddHttpHeaderByByteLength(ref string text, int maxLength)
        {
            text = text ?? string.Empty;
            int header = AddHttpHeader(text).Length - text.Length;
            if (text.Length > 0 && GetBytesLength(text) + header > maxLength)
            {
                text = MyConvert.TruncateExtraChars(text, maxLength - header);
            }
            int length = text.Length == 0 ? 0 : GetBytesLength(text) + header;
            return string.Format("{0}/{1}", length, maxLength);
        }

        /// <summary>
        /// 地址规范化：全角转半角，中文句号换为点，去掉空白
        /// </summary>
        public static string GetFormatUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            return Regex.Replace(MyConvert.ConvertFullToHalf(url).Replace('。', '.'), @"\s", "");
        }

        /// <summary>
        /// 地址的协议和域名部分转小写
        /// </summary>
        public static string convertUrlToLower(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            Match match = Regex.Match(url, @"^([a-zA-Z]+://)?[^/?#]*");
            return match.Value.ToLowerInvariant() + url.Substring(match.Length);
        }

        /// <summary>
        /// 忽略协议头、大小写和末尾的/比较两个地址
        /// </summary>
        public static bool UrlEqual(string a, string b)
        {
            Func<string, string> normalize = u => string.IsNullOrEmpty(u) ? string.Empty : AddHttpHeader(u.Trim()).TrimEnd('/').ToLowerInvariant();
            return normalize(a) == normalize(b);
        }

        private static string GetHost(string url)
        {
            Uri uri;
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(AddHttpHeader(url.Trim()), UriKind.Absolute, out uri))
            {
                return null;
            }
            return uri.Host.ToLowerInvariant();
        }

        /// <summary>
        /// 地址的主机是domain或其子域名时为真
        /// </summary>
        public static bool ValidateShowUrlDomain(string url, string domain)
        {
            string host = GetHost(url);
            if (host == null || string.IsNullOrEmpty(domain))
            {
                return false;
            }
            domain = domain.Trim().ToLowerInvariant();
            return host == domain || host.EndsWith("." + domain);
        }

        public static bool ValidateDomain(string domain, string url)
        {
            return ValidateShowUrlDomain(url, domain);
        }

        /// <summary>
        /// 地址属于domains中任一域名时为真；emptyIsValid为真时空地址也通过
        /// </summary>
        public static bool ValidateDomains(IEnumerable<string> domains, string url, bool emptyIsValid = false)
        {
            if (string.IsNullOrEmpty(url))
            {
                return emptyIsValid;
            }
            return domains != null && domains.Any(d => ValidateShowUrlDomain(url, d));
        }

        /// <summary>
        /// 访问地址格式：http(s)地址，主机属于domain
        /// </summary>
        public static bool ValidateVisitUrl(string url, string domain)
        {
            return ValidateShowUrlDomain(url, domain) && Regex.IsMatch(AddHttpHeader(url.Trim()), @"^https?://[^\s/?#]+(:\d+)?([/?#]\S*)?$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 显示地址格式：不带协议头，主机属于domain
        /// </summary>
        public static bool ValidateShowUrl(string showUrl, string domain)
        {
            return ValidateShowUrlDomain(showUrl, domain) && !Regex.IsMatch(showUrl.Trim(), @"\s");
        }

        /// <summary>
        /// 访问地址超过1024字节时为真
        /// </summary>
        public static bool ValidateUrlLengthError(string url)
        {
            return GetBytesLength(url) > 1024;
        }

        /// <summary>
        /// 显示地址超过36字节时为真
        /// </summary>
        public static bool ValidateShowUrlLengthError(string url)
        {
            return GetBytesLength(url) > 36;
        }

        /// <summary>
        /// 应用包名：字母开头，以点分隔的标识符
        /// </summary>
        public static bool ValidateAppPackage(string package)
        {
            return !string.IsNullOrEmpty(package) && Regex.IsMatch(package, @"^[a-zA-Z][a-zA-Z0-9_]*(\.[a-zA-Z0-9_]+)+$");
        }
        #endregion

        #region 物料文字校验
        private const string IdeaSymbols = @"[<>\\^~`|@$]";

        /// <summary>
        /// 创意标题含不允许的符号时为真
        /// </summary>
        public static bool ValidationIdeaSymbols(string text)
        {
            return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, IdeaSymbols);
        }

        /// <summary>
        /// 创意描述含不允许的符号时为真
        /// </summary>
        public static bool ValidationIdeaSymbolsDescription(string text)
        {
            return ValidationIdeaSymbols(text);
        }

        /// <summary>
        /// 通配符{}成对且不嵌套时为真
        /// </summary>
        public static bool WildcardStr(string text)
        {
            int depth = 0;
            foreach (char c in text ?? string.Empty)
            {
                if (c == '{')
                {
                    if (++depth > 1) return false;
                }
                else if (c == '}')
                {
                    if (--depth < 0) return false;
                }
            }
            return depth == 0;
        }

        /// <summary>
        /// 含有空通配符{}时为真
        /// </summary>
        public static bool WildcardStrHasNoWord(string text)
        {
            return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"\{\s*\}");
        }

        /// <summary>
        /// 通配符内的默认关键词长度为1到40字节时为真
        /// </summary>
        public static bool WildcardStrLength(string text)
        {
            foreach (Match match in Regex.Matches(text ?? string.Empty, @"\{([^{}]*)\}"))
            {
                int length = GetBytesLength(match.Groups[1].Value);
                if (length < 1 || length > 40)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 只含中文、英文、数字和空格时为真
        /// </summary>
        public static bool ValidateWords(string text)
        {
            return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"^[\u4e00-\u9fa5a-zA-Z0-9 ]+$");
        }

        /// <summary>
        /// 只含数字、英文、中文时为真
        /// </summary>
        public static bool ValidateNumEnChCharacter(string text)
        {
            return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"^[\u4e00-\u9fa5a-zA-Z0-9]+$");
        }

        /// <summary>
        /// 子链名含不允许的符号时为真
        /// </summary>
        public static bool ValidateSubchainSymbols(string text)
        {
            return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"[^\u4e00-\u9fa5a-zA-Z0-9 ]");
        }

        /// <summary>
        /// 长子链名只含中文、英文、数字时为真
        /// </summary>
        public static bool ValidateLongSubchainName(string text)
        {
            return ValidateNumEnChCharacter(text);
        }
        #endregion

        #region SQL文本
        /// <summary>
        /// 数值写入SQL语句的文本
        /// </summary>
        public static string SqlIntGetValue(long value)
        {
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string SqlDoubleGetValue(double value)
        {
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 字符串写入SQL语句的文本：单引号括起，内部单引号成对
        /// </summary>
        public static string SqlStringGetValue(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>
        /// 星期几的显示文本：1为周一，7为周日
        /// </summary>
        public static string GetWeekString(long weekDay)
        {
            string[] names = { "周一", "周二", "周三", "周四", "周五", "周六", "周日" };
            return weekDay >= 1 && weekDay <= 7 ? names[weekDay - 1] : string.Empty;
        }
        #endregion

        #region 文件和界面
        public static bool CopyFile(string source, string dest, bool overwrite)
        {
            string dir = Path.GetDirectoryName(dest);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.Copy(source, dest, overwrite);
            return true;
        }

        /// <summary>
        /// 删除文件，失败返回false
        /// </summary>
        public static bool DeleteFile(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool RemoveFile(string path)
        {
            return DeleteFile(path);
        }

        public static void FormClose(Form form)
        {
            if (form != null && !form.IsDisposed)
            {
                form.Close();
            }
        }

        /// <summary>
        /// 标签按容器宽度自动换行显示全部文字
        /// </summary>
        public static void AutoSetLabelByText(Label label, Control container)
        {
            label.MaximumSize = new Size(container.Width - label.Left, 0);
            label.AutoSize = true;
        }

        /// <summary>
        /// 在后台线程执行
        /// </summary>
        public static void RunSub(SubDelegate sub)
        {
            Thread thread = new Thread(() => sub());
            thread.IsBackground = true;
            thread.Start();
        }
        #endregion
    }
}
