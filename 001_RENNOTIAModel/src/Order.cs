namespace RENNOTIA.Model
{
    /// <summary>
    /// 排序规则
    /// </summary>
    public enum Order
    {
        /// <summary>
        /// 升序
        /// </summary>
        Asc=0,
        /// <summary>
        /// 降序
        /// </summary>
        Desc=1,
        Ascending = 2,
        ASC = 3,
        DESC = 4,
        Descending = 5,
        ACS = 6,
        desc = 7,
        asc = 8,
        ByDESC = 9,
        None = 10
    }
}
