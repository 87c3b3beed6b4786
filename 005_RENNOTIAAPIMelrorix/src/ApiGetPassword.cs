/*
 * Derives the hashed password for a user. GeneratePwd fetches a key string by HTTP GET from the
 * configured get-key address for that user name, then returns the MD5 hex of the password's MD5
 * hex followed by that key. HTTP failures are not thrown to callers; they go to
 * OnHttpRequestException subscribers, if any, and hashing continues with an empty key.
 * MyAuthHeader calls it from its password getters.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace RENNOTIA.API.Melrorix
{
    public class ApiGetPassword
    {
        public delegate void HttpRequestCatchHandler(Exception ex);

        public event HttpRequestCatchHandler OnHttpRequestException;

        /// <summary>
        /// 生成密码
        /// </summary>
        /// <param name="aUserName"></param>
        /// <param name="aPassword"></param>
        /// <returns></returns>
        public string GeneratePwd(string aUserName, string aPassword)
        {
            // An empty or null password returns an empty result at once, with no network request.
            if (string.IsNullOrEmpty(aPassword))
            {
                return string.Empty;
            }

            string key = string.Empty;
            string urlGetKey = MyConfig.UrlGetKey + aUserName;
            HttpWebRequest mHttpWebRequest = WebRequest.Create(urlGetKey) as HttpWebRequest;
            // The request bypasses any proxy, skips the Expect: 100-continue handshake and closes
            // the connection after the response.
            mHttpWebRequest.Proxy = null;
            mHttpWebRequest.ServicePoint.Expect100Continue = false;
            mHttpWebRequest.ServicePoint.ConnectionLimit = int.MaxValue;
            mHttpWebRequest.ProtocolVersion = HttpVersion.Version11;
            mHttpWebRequest.KeepAlive = false;
            mHttpWebRequest.Method = "GET";
            try
            {
                var mHttpWebResponse = mHttpWebRequest.GetResponse() as HttpWebResponse;
                using (var stream = new StreamReader(mHttpWebResponse.GetResponseStream(), Encoding.Default))
                {
                    for (int i = 0; i < 3; i++)
                    {
                        key = stream.ReadToEnd();
                        if (!string.IsNullOrEmpty(key))
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // With no subscriber the exception is dropped silently; key then stays empty, so
                // the result is MD5 of the password's MD5 hex alone.
                if (OnHttpRequestException != null)
                {
                    OnHttpRequestException(ex);
                }
            }
            finally
            {
                mHttpWebRequest = null;
            }

            // Both hashes yield 16 bytes rendered as 32 lowercase hex characters, so the
            // 32-character inner hash plus the key is hashed again into another 32-character
            // string.
            string md5Pwd = MD5Encrypt(MD5Encrypt(aPassword) + key);
            return md5Pwd;
        }

        /// <summary>
        /// MD5
        /// </summary>
        /// <param name="strSource"></param>
        /// <returns></returns>
        private string MD5Encrypt(string strSource)
        {
            MD5 md5Serv = MD5.Create();
            var PwdEncrypt = string.Empty;
            // Encoding.Default makes the hashed bytes depend on the runtime's default encoding,
            // which matters for non-ASCII passwords or keys.
            byte[] HashValue = md5Serv.ComputeHash(Encoding.Default.GetBytes(strSource));
            for (int i = 0; i < HashValue.Length; i++)
            {
                PwdEncrypt += HashValue[i].ToString("x2");
            }

            return PwdEncrypt;
        }
    }
}
