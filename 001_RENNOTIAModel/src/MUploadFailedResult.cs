namespace RENNOTIA.Model
{
    /// <summary>
    /// 数据上传失败结果
    /// </summary>
    public class MUploadFailedResult
    {
        /// <summary>
        /// cpc类型
        /// </summary>
        public string cpcType { get; set; }
        /// <summary>
        /// 推广ID
        /// </summary>
        public string itemUUID { get; set; }
        /// <summary>
        /// 推广计划名称
        /// </summary>
        public string PlanName { get; set; }
        /// <summary>
        /// 推广组名称
        /// </summary>
        public string GroupName { get; set; }
        /// <summary>
        /// 上传项的名称
        /// </summary>
        public string itemName { get; set; }
        /// <summary>
        /// 上传项的结果
        /// </summary>
        public string itemResult { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string itemReason { get; set; }
        /// <summary>
        /// 我们定位错误原因的标记
        /// </summary>
        public int itemCode { get; set; }
        /// <summary>
        /// 上传项的附加信息
        /// </summary>
        public string addition { get; set; }
    }
}
