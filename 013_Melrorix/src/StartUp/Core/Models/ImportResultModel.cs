/*
 * Holds the import counts for one material type so a view can display them. SuccessCount and
 * FailCount raise change notifications, so a bound view updates as they change. MaterialTypeName
 * and TotalCount are plain properties and raise none.
 */
using Caliburn.Micro;

namespace Melrorix.StartUp.Core.Models
{
    public class ImportResultModel : PropertyChangedBase
    {
        /// <summary>
        /// 物料类型名称
        /// </summary>
        public string MaterialTypeName { get; set; }

        /// <summary>
        /// 总条数
        /// </summary>
        public int TotalCount { get; set; }

        private int successCount;

        /// <summary>
        /// 成功条数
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

        private int failCount;
        
        /// <summary>
        /// 失败条数
        /// </summary>
        public int FailCount 
        {
            get { return failCount; }
            set
            {
                failCount = value;
                NotifyOfPropertyChange(() => FailCount);
            }
        }

        /// <summary>
        /// The type name is fixed at construction, and every count starts at zero.
        /// </summary>
        public ImportResultModel(string materialTypeName)
        {
            MaterialTypeName = materialTypeName;
        }
    }
}
