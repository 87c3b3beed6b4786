using RENNOTIA.Model.MelrorixEnum;
using System;

namespace Melrorix.Windows.MyClass.TransferLogic.Models
{
    /// <summary>
    /// Describes one word-list upload or download task. Process counts progress against Total.
    /// UpdateTime stays null until the task is updated, while CreateTime is always set.
    /// </summary>
    public class TransferData
    {
        /// <summary>
        /// 上传/下载词表总数
        /// </summary>
        public int Total { get; set; }
        /// <summary>
        /// 上传/下载词表进度值
        /// </summary>
        public int Process { get; set; }
        /// <summary>
        /// 任务类型
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 任务状态
        /// </summary>
        public TransferState State { get; set; }

        /// <summary>
        /// 任务执行结果
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// 任务创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 任务更新时间
        /// </summary>
        public DateTime? UpdateTime { get; set; }
    }
}
