/*
 * Asks a remote release service whether a newer build exists. CheckUpdate takes the last part of a
 * four-part dotted version and posts it through RequestForm as a form body, together with an app
 * key and a platform number. The JSON reply is read into VersionResult, and the VersionInfo
 * payload in that reply becomes the answer. The service base address comes from GetBizMobileSdkUrl
 * once, at type initialization, and an XML file beside the executable can override it. The answer
 * is also kept in RemoteVersion, and its forceUpdate code separates optional, forced and silent
 * updates.
 */
namespace Melrorix.Update
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using System.Text;
    using System.Threading;
    using System.Web;
    using System.Web.Services.Protocols;
    using System.Windows.Forms;

    public class RemoteSetting
    {
        private const string APPKEY = "YOUR_APP_KEY";
        /// <summary>
        /// Built once during type initialization, so if Load throws on a malformed override file,
        /// the first use of the class fails with a TypeInitializationException.
        /// </summary>
        private static string URL = (GetBizMobileSdkUrl() + "/deploy/release/checkUpdate.do");
        private const int PLATFORM = 3;
        /// <summary>
        /// Holds the last value CheckUpdate returned, including null.
        /// </summary>
        public static VersionInfo RemoteVersion;

        public static VersionInfo CheckUpdate(string versionCode)
        {
            VersionInfo versionInfo = null;
            string[] strArray = versionCode.Split(new char[] { '.' });
            if (strArray.Length != 4)
                return CreateFaultVersion(versionCode);
            int num = int.Parse(strArray[3]);
            Dictionary<string, string> args = new Dictionary<string, string>();
            args["appKey"] = APPKEY;
            args["platform"] = 3.ToString();
            args["code"] = num.ToString();
            int num2 = 0;
            string uRL = URL;
            // Allows up to five attempts: num2 is 0 to 4 when tested, so the body runs with num2
            // from 1 to 5.
            while (num2++ < 5)
            {
                try
                {
                    VersionResult result = RequestForm<VersionResult>(uRL, args);
                    // A successful reply with a payload means an update is offered. Any other
                    // parsed reply, including success false, counts as already current.
                    if (result.success && (result.data != null))
                    {
                        versionInfo = result.data;
                        versionInfo.NeedUpdate = true;
                    }
                    else
                    {
                        versionInfo = CreateFaultVersion(versionCode);
                    }
                }
                catch (WebException exception)
                {
                    // Name-resolution failures are matched by their Chinese or English message
                    // text, then wait three seconds and retry. This is the only path that pauses.
                    if (exception.Message.Contains("未能解析此远程名称") || exception.Message.Contains("The remote name could not be resolved"))
                    {
                        if ((num2 == 3) && uRL.StartsWith("https://"))
                        {
                            uRL = URL;
                        }
                        Thread.Sleep(0xbb8);
                        continue;
                    }
                    // Other web errors retry at once and leave null if they persist. Exceptions
                    // that are not WebException, such as the non-OK status thrown by RequestForm,
                    // leave the method.
                    versionInfo = null;
                    continue;
                }
                break;
            }
            RemoteVersion = versionInfo;
            return versionInfo;
        }

        /// <summary>
        /// Returns the built-in base address unless the XML file exists. If it does, the first
        /// direct child of the root named MobileUri supplies the text, and later matches are
        /// ignored.
        /// </summary>
        private static string GetBizMobileSdkUrl()
        {
            string str = "https://mobile-api.example/sdk";
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "20180209.XMl");
            if (File.Exists(path))
            {
                System.Xml.XmlNodeList childNodes;
                int num;
                System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                document.XmlResolver = null;
                document.Load(path);
                childNodes = document.DocumentElement.ChildNodes;
                for (num = 0; num < childNodes.Count; num++)
                {
                    if (childNodes[num].Name == "MobileUri")
                    {
                        str = childNodes[num].InnerText;
                        break;
                    }
                }
            }
            return str;
        }

        private static VersionInfo CreateFaultVersion(string versionCode)
        {
            // Echoes the caller's version with NeedUpdate false. The note text states that the
            // installed version is already the latest.
            return new VersionInfo { appVersion = versionCode, releaseNote = "当前已经是最新版本", NeedUpdate = false };
        }

        /// <summary>
        /// Posts args as a URL-form body and deserializes the UTF-8 JSON reply into TResult. With
        /// no args it returns a new TResult without making a request.
        /// </summary>
        private static TResult RequestForm<TResult>(string url, Dictionary<string, string> args) where TResult: new()
        {
            HttpWebRequest request;
            TResult local = Activator.CreateInstance<TResult>();
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in args)
            {
                // Keys and values are joined without encoding: platform 3 and code 45 give
                // "platform=3&code=45" once the trailing '&' is trimmed.
                builder.AppendFormat("{0}={1}&", pair.Key, pair.Value);
            }
            string s = builder.ToString().TrimEnd(new char[] { '&' });
            if (string.IsNullOrEmpty(s))
            {
                return local;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            request = (HttpWebRequest) WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = bytes.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse) request.GetResponse())
            {
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(string.Format("StatusCode：{0} 描述：{1}", (int) response.StatusCode, response.StatusDescription));
                }
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), new UTF8Encoding()))
                {
                    local = DataContractJsonUtils.Deserialize<TResult>(reader.ReadToEnd());
                }
            }
            return local;
        }
    }

    [DataContract]
    public class VersionInfo
    {
        [DataMember]
        public string appVersion { get; set; }

        [DataMember]
        public int versionCode { get; set; }

        [DataMember]
        public string releaseNote { get; set; }

        [DataMember]
        public int forceUpdate { get; set; }

        [DataMember]
        public string downloadUrl { get; set; }

        /// <summary>
        /// A forceUpdate of 2 means silent. Because 2 is also at least 1, a silent update also
        /// counts as forced.
        /// </summary>
        public bool IfSilentUpdate()
        {
            return (this.forceUpdate == 2);
        }

        public bool IfForceUpdate()
        {
            return (this.forceUpdate >= 1);
        }

        /// <summary>
        /// Not a DataMember, so JSON never fills it; CheckUpdate sets it.
        /// </summary>
        public bool NeedUpdate { get; set; }
    }

    [DataContract]
    public class VersionResult
    {
        [DataMember]
        public string errorMsg { get; set; }

        [DataMember]
        public int errorCode { get; set; }

        [DataMember]
        public bool success { get; set; }

        [DataMember]
        public VersionInfo data { get; set; }
    }
}
