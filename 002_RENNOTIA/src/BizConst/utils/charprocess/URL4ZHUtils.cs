using System;
using System.Globalization;

namespace RENNOTIA.BizConst.utils.charprocess
{
    ///<summary>
    /// 中文URL工具：把URL的主机名从SAFE（Punycode）编码转为Unicode编码，得到查找用的标准URL。
    ///</summary>
    public class URL4ZHUtils
    {
        public const string HTTP_PROTOCOL_HEAD = "http://";
        public const string HTTPS_PROTOCOL_HEAD = "https://";
        public static readonly int HTTP_PROTOCOL_HEAD_LENGTH = HTTP_PROTOCOL_HEAD.Length;
        public static readonly int HTTPS_PROTOCOL_HEAD_LENGTH = HTTPS_PROTOCOL_HEAD.Length;

        /// <summary>
        /// 返回标准化URL：协议头与主机名小写，主机名转为Unicode；不是合法URL时返回null。
        /// </summary>
        public static string GetLookupUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }
            url = url.Trim();
            string head = "";
            if (url.StartsWith(HTTPS_PROTOCOL_HEAD, StringComparison.OrdinalIgnoreCase))
            {
                head = HTTPS_PROTOCOL_HEAD;
            }
            else if (url.StartsWith(HTTP_PROTOCOL_HEAD, StringComparison.OrdinalIgnoreCase))
            {
                head = HTTP_PROTOCOL_HEAD;
            }
            string rest = url.Substring(head.Length);
            int end = rest.IndexOfAny(new[] { '/', '?', '#' });
            string hostPort = end < 0 ? rest : rest.Substring(0, end);
            string tail = end < 0 ? "" : rest.Substring(end);
            string port = "";
            int colon = hostPort.IndexOf(':');
            if (colon >= 0)
            {
                port = hostPort.Substring(colon);
                hostPort = hostPort.Substring(0, colon);
                if (port.Length < 2 || !uint.TryParse(port.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture, out _))
                {
                    return null;
                }
            }
            string host;
            try
            {
                host = new IdnMapping().GetUnicode(hostPort.ToLowerInvariant());
            }
            catch (ArgumentException)
            {
                return null;
            }
            if (host.IndexOf('.') <= 0 || host.EndsWith(".") || host.IndexOfAny(new[] { ' ', '\t', '\\', '@' }) >= 0 || tail.IndexOfAny(new[] { ' ', '\t' }) >= 0)
            {
                return null;
            }
            return head + host + port + tail;
        }

        /// <summary>
        /// 只返回主机名，不包含协议、端口等。
        /// </summary>
        public static string getMainDomain(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            int start = url.IndexOf("://", StringComparison.Ordinal);
            string rest = start < 0 ? url : url.Substring(start + 3);
            int end = rest.IndexOfAny(new[] { '/', '?', '#', ':' });
            return end < 0 ? rest : rest.Substring(0, end);
        }
    }
}
