namespace Melrorix.Windows.Trace
{
    /// <summary>
    /// Records which bulk addition the user ran and which input options were chosen.
    /// </summary>
    public class AddBatchContent
    {
        /// <summary>
        /// 添加批量类型 如ExcelKeyword
        /// </summary>
        public string AddType { get; set; }
        /// <summary>
        /// 是否选择生成推广计划
        /// </summary>
        public bool SelectPlan { get; set; }
        /// <summary>
        /// 是否使用CSV进行添加
        /// </summary>
        public bool SelectCsv { get; set; }
        /// <summary>
        /// 是否使用Excel粘贴相关关键词
        /// </summary>
        public bool Paste { get; set; }

    }
}
