using System;

namespace Melrorix.Windows
{
    /// <summary>
    /// Progress value carried in Persentage.
    /// </summary>
    public class EditProgressArgs : EventArgs
    {
        public int Persentage { get; set; }
    }

    /// <summary>
    /// 导出数据
    /// </summary>
    public class ExportExcelArgs : EventArgs
    {
        /// <summary>
        /// Path of the exported file.
        /// </summary>
        public string FileName { get; set; }
    }

    /// <summary>
    /// 上传失败事件
    /// </summary>
    public class UploadFailedArgs : EventArgs
    {
        /// <summary>
        /// 项目类型: 如: 推广计划
        /// </summary>
        /// <remarks>
        /// 取值: SG.Model.MelrorixEnum.ItemType+汉字
        /// </remarks>
        public string ItemType { get; set; }

        /// <summary>
        /// 项目名称: 如: 夏季大促
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 项目编号: 如: 34531324566
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// 失败原因: 如: 添加推广计划失败
        /// </summary>
        public string ErrMessage { get; set; }

        /// <summary>
        /// 失败的项目数
        /// </summary>
        public int FailCount { get; set; }

        /// <summary>
        /// 本次上传失败之后依旧存在多少个上传失败的项目数
        /// </summary>
        public int ExtendCount { get; set; }
    }

    /// <summary>
    /// 上传成功事件
    /// </summary>
    public class UploadSucceedArgs : EventArgs
    {
        /// <summary>
        /// 项目类型: 如: 推广计划
        /// </summary>
        public string ItemType { get; set; }

        /// <summary>
        /// 成功数: 如: 2
        /// </summary>
        public int SucceedCount { get; set; }
    }

    /// <summary>
    /// 选择改变
    /// </summary>
    public class SelectItemArgs : EventArgs
    {
        /// <summary>
        /// 在线同步文件类型
        /// </summary>
        public RENNOTIA.Model.MelrorixEnum.OnlineType SelectType { get; set; }
    }

    /// <summary>
    /// 账户数据发生变化
    /// </summary>
    public class AccountChangeArgs : EventArgs
    {
        /// <summary>
        /// Carries the restoreEnabled flag with the account change.
        /// </summary>
        public bool restoreEnabled { get; set; }
    }
}
