using System.Windows;
using Caliburn.Micro;

namespace Melrorix.StartUp.Core.Models
{
    /// <summary>
    /// Upload summary for one CPC type. AddCount, UpdateCount and DeleteCount do not raise change
    /// notices.
    /// </summary>
    public class UploadCompleteModel : PropertyChangedBase
    {
        private string cpcType;

        /// <summary>
        /// cpc类型
        /// </summary>
        public string CpcType
        {
            get { return cpcType; }
            set
            {
                cpcType = value;
                NotifyOfPropertyChange(() => CpcType);
            }
        }

        private int successCount;

        /// <summary>
        /// 成功上传的条数
        /// </summary>
        public int SuccessCount
        {
            get { return successCount; }
            set
            {
                successCount = value;
                NotifyOfPropertyChange(() => SuccessCount);
            }
        }

        /// <summary>
        /// 新增上传的条数
        /// </summary>
        public int AddCount { get; set; }

        /// <summary>
        /// 修改上传的条数
        /// </summary>
        public int UpdateCount { get; set; }

        /// <summary>
        /// 删除上传的条数
        /// </summary>
        public int DeleteCount { get; set; }

        private int failedCount;

        /// <summary>
        /// 上传失败的条数
        /// </summary>
        public int FailedCount
        {
            get { return failedCount; }
            set
            {
                failedCount = value;
                // Shows failure details only when something failed. Zero collapses them.
                NotifyOfPropertyChange("Visibility");
                NotifyOfPropertyChange(() => FailedCount);
            }
        }

        /// <summary>
        /// 操作总条数
        /// </summary>
        private int totalCount;
        public int TotalCount
        {
            get { return totalCount; }
            set
            {
                totalCount = value;
                NotifyOfPropertyChange(() => TotalCount);
            }
        }

        // Read from FailedCount, so that the model holds no WPF value: the Windows Forms upload fills it
        // where WPF is not there (Mono).
        public Visibility Visibility
        {
            get
            {
                return FailedCount > 0 ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
