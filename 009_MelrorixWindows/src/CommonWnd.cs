/*
 * Reads and writes on/off switches in pluginsList.xml under the current directory, each a
 * /plugins/plugin element with name and isload children. getConfig returns the isload value of the
 * first plugin whose name matches, and SaveChanges overwrites that value and saves the file. The
 * phone-style flag is cached in a static field that SaveChanges refreshes. Failures are logged,
 * and getConfig then returns false.
 */
using System;
using System.IO;
using System.Xml;
using RENNOTIA.Log;
namespace Melrorix.Windows
{
    public class CommonWnd
    {
        /// <summary>
        /// Evaluated once, when the class is first touched, so the file must exist by then; a
        /// missing file or node yields false.
        /// </summary>
        private static bool phonestyle_isload = CommonWnd.getConfig("phoneStyle");
        public const string XURI_URL = "/cpcadindex/init2.action#/index";
        public static bool Phonestyle_isLoad
        {
            get { return phonestyle_isload; }
            set { phonestyle_isload = value; }
        }
        public const string POPUALIZE_URL = "/cpcadindex/init2.action#/adlive";

        public const int BatchIdeaEditorCount = 50000;

        public const int BatchKeyWordEditorCount = 50000;

        public const int BatchInUuidCount = 200000;
        public const int BatchSmallAccountCount = 200;


        #region 方法
        /// <summary>
        /// 根据节点的值判断是开启还是关闭功能
        /// </summary>
        /// <param name="name">节点值</param>
        /// <returns>true开启，false关闭</returns>
        public static bool getConfig(string name)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                string path = Path.Combine(Environment.CurrentDirectory, "pluginsList.xml");
                doc.Load(path);
                XmlNodeList nodelist = doc.SelectNodes("/plugins/plugin");

                foreach (XmlNode node in nodelist)
                {
                    // First match wins; a plugin lacking a name or isload child throws, lands in
                    // the catch and gives false.
                    if (node["name"].InnerText.ToString() == name)
                    {
                        // Convert.ToBoolean accepts "True" or "false" in any case; other text
                        // throws FormatException and also yields false.
                        return Convert.ToBoolean(node["isload"].InnerText.ToString());
                    }
                }
                MyLog.Windows.Print.Error("读取配置文件失败:没有匹配的节点");
                return false;
            }
            catch (Exception ex)
            {
                MyLog.Windows.Print.Error("读取配置文件失败" + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// 保存设置的值到配置文件
        /// </summary>
        /// <param name="name">修改的项,此处只是手机版</param>
        /// <param name="value">true开启，false关闭</param>
        public static void SaveChanges(string name, bool value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                string path = Path.Combine(Environment.CurrentDirectory, "pluginsList.xml");
                doc.Load(path);//读取配置文件
                XmlNodeList nodelist = doc.SelectNodes("/plugins/plugin");

                foreach (XmlNode node in nodelist)
                {
                    if (node["name"].InnerText.ToString() == name)
                    {
                        node["isload"].InnerText = value.ToString();
                        // The cached flag is set only after Save succeeds, so a failed write
                        // leaves it unchanged.
                        doc.Save(path);
                        Phonestyle_isLoad = value;
                        return;
                    }
                }
                MyLog.Windows.Print.Error("写配置文件失败:没有匹配的节点");
            }
            catch (Exception ex)
            {
                // Errors are only logged, so callers get no signal that nothing was saved.
                MyLog.Windows.Print.Error("写配置文件失败" + ex.ToString());
            }
        }
        #endregion
    }
}
