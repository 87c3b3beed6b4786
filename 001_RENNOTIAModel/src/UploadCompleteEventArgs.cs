using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 操作上传完成时发生
    /// </summary>
    public class UploadCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// 上传完成的内容
        /// </summary>
        public string CpcType { get; set; }
        /// <summary>
        /// 上传成功个数
        /// </summary>
        public int SuccessCount { get; set; }
        /// <summary>
        /// 上传失败个数
        /// </summary>
        public int FailedCount { get; set; }
        /// <summary>
        /// 上传总个数
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// 新增的个数
        /// </summary>
        public int AddCount { get; set; }
        /// <summary>
        /// 修改的个数
        /// </summary>
        public int UpdateCount { get; set; }
        /// <summary>
        /// 删除的个数
        /// </summary>
        public int DeleteCount { get; set; }
        /// <summary>
        /// 上传失败的列表
        /// </summary>
        private List<MUploadFailedResult> failedlist = new List<MUploadFailedResult>();
        /// <summary>
        /// MUploadFailedResult的集合
        /// </summary>
        public List<MUploadFailedResult> Failedlist
        {
            // Failedlist starts as an empty list, so handlers can enumerate it without a null
            // check unless a caller assigns null.
            get
            {
                return failedlist;
            }
            // A setter replaces the whole list; the counts above are separate properties and are
            // not recomputed from it.
            set
            {
                failedlist = value;
            }
        }
    }
}
