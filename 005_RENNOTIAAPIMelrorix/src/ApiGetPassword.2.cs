/*
 * Turns a plain password into a salted MD5 digest. It fetches a key string with an HTTP GET to
 * MyConfig.UrlGetKey plus the user name, then returns the MD5 hex of (the MD5 hex of the password
 * followed by that key). The fetch is tried up to three times, with a fresh request for each
 * retry. Any exception stops the attempts and goes to OnHttpRequestException if a handler is
 * attached. The digest is still computed with whatever key was read, possibly empty.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace RENNOTIA.API.Melrorix
{
    /// <summary>
    /// ApiGetPassword类，生成token对用户密码进行MD5加密
    /// </summary>
    public class ApiGetPassword
    {
        /// <summary>
        /// 生成token对用户密码进行MD5加密
        /// </summary>
        /// <param name="aUserName">用户名</param>
        /// <param name="aPassword">密码</param>
        /// <returns></returns>
        public string GeneratePwd(string aUserName, string aPassword)
        {
            // A null or empty password returns an empty string before any network call.
            if(string.IsNullOrEmpty(aPassword))
            {
                return string.Empty;
            }
            string strToken = string.Empty;

            HttpWebRequest tempRequest = CreateKeyRequest(aUserName);
            // Any exception ends every remaining attempt, including the WebException that
            // GetResponse throws for an error HTTP status.
            try
            {
                int i = 0;
                for (i = 0; i < 3; i++)
                {
                    if (i > 0)
                    {
                        tempRequest = CreateKeyRequest(aUserName);
                    }
                    using (StreamReader tempStreamReader = new System.IO.StreamReader((tempRequest.GetResponse() as HttpWebResponse).GetResponseStream(), Encoding.Default))
                    {
                        int j = 0;
                        // All passes read the same reader, so once ReadToEnd has consumed the
                        // body, a further pass can only return an empty string.
                        for (j = 0; j < 3; j++)
                        {
                            strToken = tempStreamReader.ReadToEnd();
                            if (!string.IsNullOrEmpty(strToken))
                            {
                                break;
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(strToken))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.OnHttpRequestException != null)
                {
                    this.OnHttpRequestException(ex);
                }
            }
            finally
            {
                tempRequest = null;
            }
            // Worked example: for password p and key k the result is MD5hex(MD5hex(p) + k), and
            // each hex string is 32 lowercase characters; if the fetch failed, k is empty.
            return MD5Encrypt(MD5Encrypt(aPassword) + strToken);
        }

        /// <summary>
        /// Receives the caught exception when the key fetch fails; with no subscriber the failure
        /// is silent and the hash is built without a key.
        /// </summary>
        public event HttpRequestCatchHandler OnHttpRequestException;

        public delegate void HttpRequestCatchHandler(Exception ex);

        private HttpWebRequest CreateKeyRequest(string aUserName)
        {
            // The user name is appended to the URL as is, without URL encoding.
            HttpWebRequest tempRequest = WebRequest.Create(MyConfig.UrlGetKey + aUserName) as HttpWebRequest;
            tempRequest.Proxy = null;
            tempRequest.ServicePoint.Expect100Continue = false;
            tempRequest.ServicePoint.ConnectionLimit = int.MaxValue;
            tempRequest.ProtocolVersion = HttpVersion.Version11;
            // No proxy, no Expect: 100-continue and no keep-alive, so each key fetch is a
            // standalone HTTP/1.1 GET.
            tempRequest.KeepAlive = false;
            tempRequest.Method = "GET";
            return tempRequest;
        }

        private string MD5Encrypt(string strSource)
        {
            MD5 tmpMd5 = MD5.Create();
            string strReturn = string.Empty;
            // ASCIIEncoding.Default is the inherited Encoding.Default, not ASCII, so non-ASCII
            // text is hashed in the platform default encoding.
            byte[] arrReturn = tmpMd5.ComputeHash(ASCIIEncoding.Default.GetBytes(strSource));
            int i = 0;
            for (i = 0; i < arrReturn.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, so the 16-byte hash gives 32
                // characters.
                strReturn += arrReturn[i].ToString("x2");
            }
            return strReturn;
        }
    }
}
