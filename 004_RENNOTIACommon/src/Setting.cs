using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace RENNOTIA.Common
{
    /// <summary>
    /// 程序目录下Setting.xml的读写
    /// </summary>
    public class Setting
    {
        /// <summary>
        /// 关闭主窗口时的处理，存的是设置界面单选按钮的名称
        /// </summary>
        public const string radio_Min = "radio_Min";
        public const string radio_Close = "radio_Close";
        public const string radio_Show = "radio_Show";

        private static Config _configInfo;

        /// <summary>
        /// 读过的配置，未读过时读文件
        /// </summary>
        public static Config ConfigInfo
        {
            get { return _configInfo ?? ReadConfig(); }
        }

        private static string ConfigPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setting.xml"); }
        }

        /// <summary>
        /// 文件不存在或读取失败时返回null
        /// </summary>
        public static Config ReadConfig()
        {
            Config config = null;
            try
            {
                if (File.Exists(ConfigPath))
                {
                    using (StreamReader sr = new StreamReader(ConfigPath, Encoding.Default))
                    using (XmlReader xr = XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                    {
                        config = new XmlSerializer(typeof(Config)).Deserialize(xr) as Config;
                    }
                    if (config != null && config.SystemSetting == null)
                    {
                        config.SystemSetting = new SystemSetting();
                    }
                }
            }
            catch (Exception)
            {
                config = null;
            }
            _configInfo = config;
            return config;
        }

        public static bool WriteConfig(Config config)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new XmlSerializer(typeof(Config)).Serialize(ms, config);
                File.WriteAllText(ConfigPath, Encoding.UTF8.GetString(ms.ToArray()), Encoding.Default);
            }
            _configInfo = config;
            return true;
        }
    }

    /// <summary>
    /// Setting.xml的内容，根结点Config
    /// </summary>
    [XmlRoot("Config")]
    public class Config
    {
        [XmlElement("VersionCode")]
        public string VersionCode { get; set; }

        [XmlElement("SystemSetting")]
        public SystemSetting SystemSetting { get; set; }

        [XmlElement("TabSetting")]
        public TabSetting TabSetting { get; set; }

        [XmlElement("OtherPlatfromSetting")]
        public OtherPlatformSetting OtherPlatformSetting { get; set; }
    }

    [Serializable]
    public class SystemSetting
    {
        [XmlElement("ReportType")]
        public string ReportType { get; set; }

        [XmlElement("ReportDays")]
        public int ReportDays { get; set; }

        [XmlElement("Language")]
        public string Language { get; set; }

        [XmlElement("CloseType")]
        public string CloseType { get; set; }

        [XmlElement("AutoRun")]
        public bool AutoRun { get; set; }

        [XmlElement("AutoUpdate")]
        public bool AutoUpdate { get; set; }

        [XmlElement("ConfigShow")]
        public bool ConfigShow { get; set; }

        /// <summary>
        /// 启动时是否显示弹窗公告
        /// </summary>
        [XmlElement("ShowPopup")]
        public bool ShowPopup { get; set; }
    }

    [Serializable]
    public class TabSetting
    {
        [XmlElement("Tab")]
        public List<TabColumnsSetting> Tab { get; set; }
    }

    [Serializable]
    public class TabColumnsSetting
    {
        [XmlAttribute("Name")]
        public string TabName { get; set; }

        [XmlElement("Column")]
        public List<TabColumnSetting> Columns { get; set; }
    }

    [Serializable]
    public class TabColumnSetting
    {
        [XmlAttribute("Name")]
        public string ColumnName { get; set; }

        [XmlAttribute("Visible")]
        public bool ColumnVisible { get; set; }
    }

    [Serializable]
    public class OtherPlatformSetting
    {
        [XmlElement("Type")]
        public List<OtherPlatformSettingType> Types { get; set; }
    }

    [Serializable]
    public class OtherPlatformSettingType
    {
        [XmlAttribute("Name")]
        public string TypeName { get; set; }

        [XmlElement("Convert")]
        public List<OtherPlatformSettingConvert> Converts { get; set; }
    }

    [Serializable]
    public class OtherPlatformSettingConvert
    {
        [XmlAttribute("SrcName")]
        public string SrcName { get; set; }

        [XmlAttribute("DstName")]
        public string DstName { get; set; }
    }
}
