using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Xml;

namespace Melrorix.Update
{
    /// <summary>
    /// Static access to Setting.xml, which sits in the application base directory.
    /// </summary>
    public class LocalSetting
    {
        private static LocalConfig _configinfo;

        /// <summary>
        /// The cache is used only when it is non-null. After a failed or missing read, every access
        /// reads the file again.
        /// </summary>
        public static LocalConfig ConfigInfo
        {
            get
            {
                if (_configinfo != null)
                {
                    return _configinfo;
                }
                return ReadConfig();
            }
        }

        /// <summary>
        /// Returns null when the file does not exist or when any exception occurs while reading.
        /// The result, including null, replaces the cached value.
        /// </summary>
        public static LocalConfig ReadConfig()
        {
            LocalConfig config = null;

            try
            {
                string curPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setting.xml");

                if (File.Exists(curPath))
                {
                    config = new LocalConfig();
                    using (FileStream fs = File.Open(curPath, FileMode.Open, FileAccess.Read))
                    {
                        // Decoding is done by this StreamReader with Encoding.Default, which
                        // matches WriteConfig.
                        using (StreamReader sr = new StreamReader(fs, Encoding.Default))
                        {
                            XmlSerializer xs = new XmlSerializer(typeof(LocalConfig));
                            // A file that contains a DOCTYPE throws here and ends up as a null
                            // config. External resources are not resolved.
                            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                            using (XmlReader xr = XmlReader.Create(sr, settings))
                            {
                                config = xs.Deserialize(xr) as LocalConfig;
                            }
                            sr.Close();
                        }
                    }
                }
            }
            catch (Exception)
            {
                config = null;
            }
            _configinfo = config;
            return config;
        }

        /// <summary>
        /// Exceptions are not caught and propagate to the caller. The method returns true whenever
        /// it completes. The cached ConfigInfo is not replaced here, so call ReadConfig to pick up
        /// the written values.
        /// </summary>
        public static bool WriteConfig(LocalConfig model)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                string curPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setting.xml");
                XmlSerializer serializer = new XmlSerializer(typeof(LocalConfig));
                serializer.Serialize(ms, model);
                string xml = Encoding.UTF8.GetString(ms.ToArray());
                // Written with Encoding.Default so that ReadConfig decodes the file with the same
                // encoding.
                File.WriteAllText(curPath, xml, Encoding.Default);
            }
            return true;
        }
    }

    /// <summary>
    /// The root element is &lt;Config&gt;. The XmlElement and XmlAttribute names define the file
    /// format, so changing them stops existing files from being read.
    /// </summary>
    [XmlRoot("Config")]
    public class LocalConfig
    {
        [XmlElement("VersionCode")]
        public string VersionCode { get; set; }

        /// <summary>
        /// 系统设置结点
        /// </summary>
        [XmlElement("SystemSetting")]
        public SystemSetting SystemSetting { get; set; }

        /// <summary>
        /// 账户级界面设置结点
        /// </summary>
        [XmlElement("TabSetting")]
        public TabSetting TabSetting { get; set; }

        /// <summary>
        /// 其它推广平台导入转换规则结点
        /// </summary>
        [XmlElement("OtherPlatfromSetting")]
        public OtherPlatformSetting OtherPlatformSetting { get; set; }
    }

    [Serializable]
    public class SystemSetting
    {
        [XmlElement("ReportType")]
        public string ReportType { get; set; }

        /// <summary>
        /// A missing element deserializes as 0.
        /// </summary>
        [XmlElement("ReportDays")]
        public int ReportDays { get; set; }

        /// <summary>
        /// An element value that does not match a LanguageType name makes deserialization throw,
        /// and ReadConfig then returns null.
        /// </summary>
        [XmlElement("Language")]
        public LanguageType Language { get; set; }

        [XmlElement("CloseType")]
        public string CloseType { get; set; }

        [XmlElement("AutoRun")]
        public bool AutoRun { get; set; }

        [XmlElement("AutoUpdate")]
        public bool AutoUpdate { get; set; }

        [XmlElement("ConfigShow")]
        public bool ConfigShow { get; set; }
    }

    /// <summary>
    /// 界面设置结点
    /// </summary>
    [Serializable]
    public class TabSetting
    {
        /// <summary>
        /// Each list item is written as a repeated &lt;Tab&gt; element directly under TabSetting,
        /// with no wrapper element.
        /// </summary>
        [XmlElement("Tab")]
        public List<TabColumnsSetting> Tab { get; set; }
    }

    /// <summary>
    /// Tab中定制列表的类
    /// </summary>
    [Serializable]
    public class TabColumnsSetting
    {
        [XmlAttribute("Name")]
        public string TabName { get; set; }

        [XmlElement("Column")]
        public List<TabColumnSetting> Columns { get; set; }
    }

    /// <summary>
    /// 列表中定制的类
    /// </summary>
    [Serializable]
    public class TabColumnSetting
    {
        [XmlAttribute("Name")]
        public string ColumnName { get; set; }

        /// <summary>
        /// A missing attribute reads as false.
        /// </summary>
        [XmlAttribute("Visible")]
        public bool ColumnVisible { get; set; }
    }

    /// <summary>
    /// 其它推广平台导入配置
    /// </summary>
    [Serializable]
    public class OtherPlatformSetting
    {
        [XmlElement("Type")]
        public List<OtherPlatformSettingType> Types { set; get; }
    }

    /// <summary>
    /// 其它推广平台导入配置类型
    /// </summary>
    [Serializable]
    public class OtherPlatformSettingType
    {
        [XmlAttribute("Name")]
        public string TypeName { set; get; }

        /// <summary>
        /// Each &lt;Convert&gt; maps a source column name to a destination column name.
        /// </summary>
        [XmlElement("Convert")]
        public List<OtherPlatformSettingConvert> Converts { set; get; }
    }

    /// <summary>
    /// 其它推广平台导入配置列转换规则
    /// </summary>
    [Serializable]
    public class OtherPlatformSettingConvert
    {
        [XmlAttribute("SrcName")]
        public string SrcName { set; get; }

        [XmlAttribute("DstName")]
        public string DstName { set; get; }
    }
}
