namespace Melrorix.Windows.Trace
{
    /// <summary>
    /// Success and failure counts for one kind of operation.
    /// </summary>
    public class PerformanceInfo
    {
        public PerformanceInfo(string operateType, int successCount, int failCount)
        {
            OperateType = operateType;
            SuccessCount = successCount;
            FailCount = failCount;
        }

        public string OperateType { get; set; }
        public int SuccessCount { get; set; }
        public int FailCount { get; set; }
        /// <summary>
        /// Computed on each read and never stored, for example 8 successes plus 2 failures gives
        /// 10.
        /// </summary>
        public int TotalCount
        {
            get
            {
                return SuccessCount + FailCount;
            }
        }
    }

    /// <summary>
    /// Unlike PerformanceInfo, TotalCount here is stored on its own and is not computed from the
    /// other counts.
    /// </summary>
    public class UploadItem
    {
        public string MaterialType { get; set; }
        public int SuccessCount { get; set; }   //成功数量
        public int FailedCount { get; set; }    //失败数量
        public int TotalCount { get; set; }     //总数量
        public int AddCount { get; set; }       //添加数量
        public int UpdateCount { get; set; }    //更新数量
        public int DeleteCount { get; set; }    //删除数量
    }
}
