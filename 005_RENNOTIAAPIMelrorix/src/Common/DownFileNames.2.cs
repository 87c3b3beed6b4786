/*
 * Holds a set of download file locations as independent string properties: a folder path plus one
 * path per data level (account, plan, group, keyword, idea), with PC and mobile variants for
 * several idea and keyword kinds. Nothing in the class fills, checks or links these values to each
 * other. Callers set them directly, and ToString renders them as a labeled text listing, for
 * example for logging.
 */
using System.Linq;
using System.Text;

namespace RENNOTIA.API.Melrorix.Common
{
    /// <summary>
    /// 各级文件的名称类
    /// </summary>
    public class DownFileNames
    {

        /// <summary>
        /// 文件夹路径  eg: C:\SGFileDATA\2014131305
        /// </summary>
        public string FileFolderPath { get; set; }
        /// <summary>
        /// 账户文件的路径
        /// </summary>
        public string AccountFilePath { get; set; }
        /// <summary>
        /// 计划文件的路径
        /// </summary>
        public string PlanFilePath { get; set; }
        /// <summary>
        /// 组文件的路径
        /// </summary>
        public string GroupFilePath { get; set; }
        /// <summary>
        /// 关键词文件的路径
        /// </summary>
        public string KeywordFilePath { get; set; }
        /// <summary>
        /// 创意文件的路径
        /// </summary>
        public string IdeaFilePath { get; set; }
        /// <summary>
        /// 额外创意的PC路径
        /// </summary>
        public string PCExtraIdeaFilePath { get; set; }
        /// <summary>
        /// 额外创意的移动路径
        /// </summary>
        public string MobileExtraIdeaFilePath { get; set; }
        /// <summary>
        /// 皇冠创意的PC路径
        /// </summary>
        public string PCSuperCrownideaFilePath { get; set; }
        /// <summary>
        /// 皇冠创意的移动路径
        /// </summary>
        public string MobileSuperCrownideaFilePath { get; set; }
        /// <summary>
        /// 皇冠关键字的PC路径
        /// </summary>
        public string PCSuperCrownkeywordFilePath { get; set; }
        /// <summary>
        /// 皇冠关键词的移动路径
        /// </summary>
        public string MobileSuperCrownkeywordFilePath { get; set; }
        /// <summary>
        /// 通投关键词的PC路径
        /// </summary>
        public string CrownCommonkeyFilePath { get; set; }
        /// <summary>
        /// 通投关键词的移动路径
        /// </summary>
        public string MobileCrownCommonkeyFilePath { get; set; }
        /// <summary>
        /// 皇冠关键词下样式列表文件的PC路径
        /// </summary>
        public string PcCrownListFilePath { get; set; }
        /// <summary>
        /// 皇冠关键词下样式列表的移动路径
        /// </summary>
        public string MobileCrownListFilePath { get; set; }
            

        /// <summary>
        /// 输出文件名
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The builder collects sixteen labeled lines, one for each property, and the whole
            // listing is joined before a single string is returned.
            StringBuilder result = new StringBuilder();
            // Each line has the form "label:value" followed by CRLF. A null property is
            // concatenated as an empty string, so an unset FileFolderPath gives
            // "FileFolderPath:\r\n" instead of throwing.
            result.Append("FileFolderPath:" + this.FileFolderPath + "\r\n");
            result.Append("AccountFilePaht:" + this.AccountFilePath + "\r\n");
            result.Append("PlanFilePath:" + this.PlanFilePath + "\r\n");
            result.Append("GroupFilePath:" + this.GroupFilePath + "\r\n");
            result.Append("KeywordFilePath:" + this.KeywordFilePath + "\r\n");
            result.Append("IdeaFilePath:" + this.IdeaFilePath + "\r\n");
            result.Append("PCExtraIdeaFilePath:" + this.PCExtraIdeaFilePath + "\r\n");
            result.Append("MobileExtraIdeaFilePath:" + this.MobileExtraIdeaFilePath + "\r\n");
            result.Append("PCSuperCrownideaFilePath:" + this.PCSuperCrownideaFilePath + "\r\n");
            result.Append("MobileSuperCrownideaFilePath:" + this.MobileSuperCrownideaFilePath + "\r\n");
            result.Append("PCSuperCrownkeywordFilePath:" + this.PCSuperCrownkeywordFilePath + "\r\n");
            result.Append("MobileSuperCrownkeywordFilePath:" + this.MobileSuperCrownkeywordFilePath + "\r\n");
            // For the common keyword pair the mobile path is written before the PC path, while the
            // pairs above list PC first; keep this order in mind if the text is parsed.
            result.Append("MobileCrownCommonkeyFilePath:" + this.MobileCrownCommonkeyFilePath + "\r\n");
            result.Append("CrownCommonkeyFilePath:" + this.CrownCommonkeyFilePath + "\r\n");
            result.Append("CrownListFilePath:" + this.MobileCrownListFilePath + "\r\n");
            result.Append("PcCrownListFilePath:" + this.PcCrownListFilePath + "\r\n");
            // Because every line ends with CRLF, the returned text also ends with a line break, so
            // listings written one after another each start on a new line.
            return result.ToString();
        }


    }
}
