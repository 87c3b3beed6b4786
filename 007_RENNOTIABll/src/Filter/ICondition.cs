using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter
{
    /// <summary>
    /// 查询条件
    /// </summary>
    public interface ICondition
    {
        /// <summary>
        /// 搜索标志
        /// </summary>
        SearchSign ScCondition { get; }
    }
}
