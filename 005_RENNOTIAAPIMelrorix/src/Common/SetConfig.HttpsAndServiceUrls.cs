/*
 * Sets process-wide HTTP defaults once in the static constructor and resolves two service base
 * URLs. Each getter starts from a built-in default and, if the XML file in the application base
 * directory exists, uses the text of the first matching child element of its root instead.
 */
using System;
using System.IO;
using System.Xml;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace RENNOTIA.API.Melrorix.Common
{
  public partial class SetConfig
  {
    static SetConfig()
    {

      // Raises the per-host concurrent connection limit for the whole process.
      System.Net.ServicePointManager.DefaultConnectionLimit = 1000;
      System.Net.ServicePointManager.Expect100Continue = false;

      System.Net.ServicePointManager.ServerCertificateValidationCallback += new
           RemoteCertificateValidationCallback(RemoteCertificateValidate);
    }


    private static bool RemoteCertificateValidate(
     object sender, X509Certificate cert,
     X509Chain chain, SslPolicyErrors error)
    {
      // Accepts a server certificate only when no SSL policy errors were reported.
      return error == SslPolicyErrors.None;
    }

    /// <summary>
    /// 获取Daphne地址
    /// </summary>
    public static string GetDaphneUrl()
    {
      string url = @"https://xuriapi.p4p.melrorix.com";

      // The file is read again on every call, so edits take effect without a restart.
      string filePath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "20180209.XMl");
      if (System.IO.File.Exists(filePath))
      {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(filePath);
        XmlNodeList Nodes = xmlDoc.DocumentElement.ChildNodes;
        for (int i = 0; i < Nodes.Count; i++)
        {
          // Only direct children of the root are checked, by exact case-sensitive name.
          if (Nodes[i].Name == "P4PUri")
          {
            url = Nodes[i].InnerText;
            break;
          }
        }
      }
      return url;
    }

    /// <summary>
    /// 获取MobileSdk地址
    /// </summary>
    public static string GetBizMobileSdkUrl()
    {
      string url = @"https://bizmobile.p4p.melrorix.com/sdk";
      string filePath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "20180209.XMl");
      if (System.IO.File.Exists(filePath))
      {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(filePath);
        XmlNodeList Nodes = xmlDoc.DocumentElement.ChildNodes;
        for (int i = 0; i < Nodes.Count; i++)
        {
          // Same lookup as GetDaphneUrl, keyed on a different element name.
          if (Nodes[i].Name == "MobileUri")
          {
            url = Nodes[i].InnerText;
            break;
          }
        }
      }
      return url;
    }
  }
}
