/*
 * Holds the service addresses the client uses and, on first use of the class, tunes process-wide
 * HTTP settings. The static constructor raises the connection limit, turns off Expect:
 * 100-continue and hooks certificate validation. It then sets default base addresses, which an
 * optional XML file beside the application can override. The const fields are compile-time values;
 * only DAPHNE_URL and BIZ_MOBILE_URL change at runtime.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace RENNOTIA.API.Melrorix.Common
{
    public class URLConsts
    {
        //***************Daphne***************//       
        public const string TRACE_CONFIG_URL = "https://service.example/guanjia/TraceConfig.json";
        public const string TRACE_DESIGN_URL = "http://localhost:5566/api/builder/UIMetadata";
        public const string DAPHNE_TRACE_Path_URL = "/clientInfo.do";
        public static string DAPHNE_URL { get; set; }
        public static string BIZ_MOBILE_URL { get; set; }


        static URLConsts()
        {
            // These ServicePointManager settings apply to every request in the process, not only
            // to this client's requests.
            ServicePointManager.DefaultConnectionLimit = 1000;
            ServicePointManager.Expect100Continue = false;
            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(RemoteCertificateValidate);

            DAPHNE_URL = "https://api.p4p.example";  //默认
            BIZ_MOBILE_URL = "https://bizmobile.p4p.example/sdk";//默认

            var configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "20180209.XMl");
            // Without the file, the default addresses set above stay in effect.
            if (File.Exists(configPath))
            {
                XmlDocument doc = new XmlDocument();
                // XmlResolver is null so that no external DTD or entity is fetched while the file
                // loads.
                doc.XmlResolver = null;
                doc.Load(configPath);
                var xmlList = doc.DocumentElement.ChildNodes;
                // Only the root's direct children are scanned, and a repeated element overwrites
                // the value taken from an earlier one.
                for (int i = 0; i < xmlList.Count; i++)
                {
                    if (xmlList[i].Name == "P4PUri")
                    {
                        DAPHNE_URL = xmlList[i].InnerText;
                    }
                    else if (xmlList[i].Name == "MobileUri")
                    {
                        BIZ_MOBILE_URL = xmlList[i].InnerText;
                    }
                }
            }
        }

        private static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            // A server certificate passes only when the SSL policy check reported no errors.
            return error == SslPolicyErrors.None;
        }
    }
}
