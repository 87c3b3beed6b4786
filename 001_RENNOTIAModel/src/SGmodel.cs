using System.Web;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Record of one download task: where the file comes from, where the zip and csv land, and how
    /// often it was retried.
    /// </summary>
    public class SGmodel
    {
        /// <summary>
        /// 数据类型
        /// </summary>
        public int filetype { get; set; }
        /// <summary>
        /// URL
        /// </summary>
        public string url { get; set; }
        /// <summary>
        /// zip文件地址
        /// </summary>
        public string zipPath { get; set; }
        /// <summary>
        /// csv文件地址
        /// </summary>
        public string csvPath { get; set; }
        /// <summary>
        /// 记录状态
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// 重试个数
        /// </summary>
        public int retrycount { get; set; }
    }
}
