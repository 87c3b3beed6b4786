using System.Web;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Upload totals for one targeting direction; HasFailed derives from FailedCount only.
    /// </summary>
    public class UploadInfoModel
    {
        /// <summary>
        /// 定向方向
        /// </summary>
        public string CpcType { get; set; }

        /// <summary>
        /// 成功个数
        /// </summary>
        public int PassedCount { get; set; }

        /// <summary>
        /// 失败个数
        /// </summary>
        public int FailedCount { get; set; }

        /// <summary>
        /// 是否有失败内容
        /// </summary>
        public bool HasFailed { get { return this.FailedCount > 0; } }
    }
}
