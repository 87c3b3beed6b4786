/*
 * GetUrls returns a built-in base address unless a fixed-name XML file exists in the application
 * base directory; then the first direct child of its root element named exactly P4PUri supplies
 * the address. XmlResolver is null, so loading resolves no external resources.
 */
using System.IO;
using System.Xml;

namespace RENNOTIA.API.Melrorix.Common
{
    public partial class SetConfig
    {
        public static string GetUrls()
        {
            string address = "https://xuriapi.p4p.melrorix.com";
            var path = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "20180209.XMl");
            if (File.Exists(path))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(path);
                XmlNodeList xnl = doc.DocumentElement.ChildNodes;
                for (int i = 0; i < xnl.Count; i++)
                {
                    if (xnl[i].Name == "P4PUri")
                    {
                        address = xnl[i].InnerText;
                        break;
                    }
                }
            }
            return address;
        }
    }
}
