/*
 * Holds sixteen path strings, one folder path and fifteen file paths, and renders them as labeled
 * text. The class does no file access itself; it only stores whatever paths callers assign, and
 * ToString reports them.
 */
using System.Linq;
using System.Text;

namespace RENNOTIA.API.Melrorix.Common
{
    /// <summary>
    /// All properties are independent auto-properties with no defaults, so any path not assigned
    /// stays null.
    /// </summary>
    public class DownFileNames
    {
        #region  不同账户文件地址
        /// <summary>
        /// 文件夹
        /// </summary>
        public string FileFolderPath { get; set; }

        /// <summary>
        /// 账户文件地址
        /// </summary>
        public string AccountFilePath { get; set; }

        /// <summary>
        /// 推广计划文件地址
        /// </summary>
        public string PlanFilePath { get; set; }

        /// <summary>
        /// 关键词组地址
        /// </summary>
        public string GroupFilePath { get; set; }

        /// <summary>
        /// 关键词文件地址
        /// </summary>
        public string KeywordFilePath { get; set; }

        /// <summary>
        /// 创意文件地址
        /// </summary>
        public string IdeaFilePath { get; set; }

        /// <summary>
        /// PC扩展创意文件地址
        /// </summary>
        public string PCExtraIdeaFilePath { get; set; }

        /// <summary>
        /// 移动扩展创意文件地址
        /// </summary>
        public string MobileExtraIdeaFilePath { get; set; }

        /// <summary>
        /// PC视频创意文件地址
        /// </summary>
        public string PCSuperCrownideaFilePath { get; set; }

        /// <summary>
        /// 移动视频创意文件地址
        /// </summary>
        public string MobileSuperCrownideaFilePath { get; set; }

        /// <summary>
        /// PC视频关键词文件地址
        /// </summary>
        public string PCSuperCrownkeywordFilePath { get; set; }

        /// <summary>
        /// 移动视频关键词文件地址
        /// </summary>
        public string MobileSuperCrownkeywordFilePath { get; set; }

        /// <summary>
        /// 皇冠通用词
        /// </summary>
        public string CrownCommonkeyFilePath { get; set; }

        /// <summary>
        /// 皇冠通用词
        /// </summary>
        public string MobileCrownCommonkeyFilePath { get; set; }

        /// <summary>
        /// 皇冠展位
        /// </summary>
        public string PcCrownListFilePath { get; set; }

        /// <summary>
        /// 皇冠展位
        /// </summary>
        public string MobileCrownListFilePath { get; set; }
        #endregion

        /// <summary>
        /// Builds one line per property through a StringBuilder, sixteen lines in all, each ending
        /// in CR LF. A null path is concatenated as an empty string, so an unset KeywordFilePath
        /// prints as "KeywordFilePath:" followed by CR LF rather than failing.
        /// </summary>
        public override string ToString()
        {
            StringBuilder descSb = new StringBuilder();
            // Each label is written by hand before its value, so renaming a property does not
            // change its printed label.
            descSb.Append("FileFolderPath:" + this.FileFolderPath + "\r\n");
            descSb.Append("AccountFilePaht:" + this.AccountFilePath + "\r\n");
            descSb.Append("PlanFilePath:" + this.PlanFilePath + "\r\n");
            descSb.Append("GroupFilePath:" + this.GroupFilePath + "\r\n");
            descSb.Append("KeywordFilePath:" + this.KeywordFilePath + "\r\n");
            descSb.Append("IdeaFilePath:" + this.IdeaFilePath + "\r\n");
            descSb.Append("PCExtraIdeaFilePath:" + this.PCExtraIdeaFilePath + "\r\n");
            descSb.Append("MobileExtraIdeaFilePath:" + this.MobileExtraIdeaFilePath + "\r\n");
            descSb.Append("PCSuperCrownideaFilePath:" + this.PCSuperCrownideaFilePath + "\r\n");
            descSb.Append("MobileSuperCrownideaFilePath:" + this.MobileSuperCrownideaFilePath + "\r\n");
            descSb.Append("PCSuperCrownkeywordFilePath:" + this.PCSuperCrownkeywordFilePath + "\r\n");
            descSb.Append("MobileSuperCrownkeywordFilePath:" + this.MobileSuperCrownkeywordFilePath + "\r\n");
            descSb.Append("MobileCrownCommonkeyFilePath:" + this.MobileCrownCommonkeyFilePath + "\r\n");
            descSb.Append("CrownCommonkeyFilePath:" + this.CrownCommonkeyFilePath + "\r\n");
            descSb.Append("CrownListFilePath:" + this.MobileCrownListFilePath + "\r\n");
            descSb.Append("PcCrownListFilePath:" + this.PcCrownListFilePath + "\r\n");
            // The result always ends in CR LF, so text appended after it starts on a new line.
            return descSb.ToString();
        }
    }
}
