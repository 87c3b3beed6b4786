/*
 * Static helpers that normalize a URL or domain by passing it through URL4ZHUtils.GetLookupUrl,
 * then optionally strip scheme prefixes, reduce it to the host, or first apply CharCodeUtils.w2h.
 * A separate path percent-encodes a URL with the GBK encoding.
 */
using System.IO;
using System.Text;
using System.Web;


namespace RENNOTIA.BizConst.utils.charprocess
{
	using CharCodeUtils = RENNOTIA.BizConst.Validator.Domain.Util.CharCodeUtils;
	using StringUtils = RENNOTIA.BizConst.Validator.Domain.Util.StringUtils;
	public class BizUrlUtils
	{

		public static string validateDomain(string domain)
		{
			return URL4ZHUtils.GetLookupUrl(domain);
		}

		/// <summary>
		/// 输入SAFE编码,输出Unicode编码 最后删除域名左端的http://和https://。
		/// </summary>
		/// <param name="domain"> 原始url </param>
		/// <returns> 返回标准化域名 </returns>
		public static string validateDomainLeftTrim(string domain)
		{
			string result = URL4ZHUtils.GetLookupUrl(domain);

			while (!string.ReferenceEquals(result, null) && result.StartsWith("http://"))
			{
				result = result.Substring(URL4ZHUtils.HTTP_PROTOCOL_HEAD_LENGTH);
			}
			while (!string.ReferenceEquals(result, null) && result.StartsWith("https://"))
			{
				result = result.Substring(URL4ZHUtils.HTTPS_PROTOCOL_HEAD_LENGTH);
			}
			return result;

		}

		/// <summary>
		/// 输入SAFE编码,输出Unicode编码 只返回主机名,不包含协议,端口等。
		/// </summary>
		/// <param name="url"> 原始url </param>
		/// <returns> 返回主机名 </returns>
		public static string getMainDomain(string url)
		{
			url = URL4ZHUtils.GetLookupUrl(url);
			return URL4ZHUtils.getMainDomain(url);
		}

		public static string validateUrlWithFT(string orgdomain, StringBuilder sb)
		{
			// The input goes through w2h before the lookup.
			orgdomain = CharCodeUtils.w2h(orgdomain);
			return URL4ZHUtils.GetLookupUrl(orgdomain);
		}

		/// <summary>
		/// 输入Unicode编码url，输出GBK编码url
		/// </summary>
		/// <param name="url"> Unicode的URL </param>
		/// <returns> <b> GBK </b> 编码的URL </returns>
		private static string encodeUrlPri(string url)
		{
			// A null input is encoded as an empty string.
			if (url == null)
			{
				url = "";
			}
			string myurl = null;
			try
			{
				// UrlEncode escapes every reserved character.
				myurl = HttpUtility.UrlEncode(url, Encoding.GetEncoding("GBK"));
			}
			catch (IOException)
			{
				return null;
			}

			// Turns the escapes %3A, %2F, %3F, %3D and %26 back into literal characters, so the
			// separators of the URL stay readable.
			myurl = StringUtils.replace(myurl, "%3A", ":", -1);
			myurl = StringUtils.replace(myurl, "%2F", "/", -1);
			myurl = StringUtils.replace(myurl, "%3F", "?", -1);
			myurl = StringUtils.replace(myurl, "%3D", "=", -1);
			myurl = StringUtils.replace(myurl, "%26", "&", -1);
			return myurl;

		}

		public static string encodeUrl(string url)
		{
			return encodeUrlPri(url);
		}
	}
}
