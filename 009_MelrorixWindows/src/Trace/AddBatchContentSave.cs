namespace Melrorix.Windows.Trace
{
    /// <summary>
    /// Records the bulk addition type and how many items it saved.
    /// </summary>
    public class AddBatchContentSave
    {
        /// <summary>
        /// 添加批量类型 如ExcelKeyword
        /// </summary>
        public string AddType { get; set; }
        /// <summary>
        /// 总数
        /// </summary>
        public int Total { get; set; }
      
    }
}
