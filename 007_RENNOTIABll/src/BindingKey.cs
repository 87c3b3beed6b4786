namespace RENNOTIA.Bll
{
    /// <summary>
    /// 绑定数据行的位置与状态
    /// </summary>
    public class BindingKey
    {
        public int RowIndex { get; set; }
        public int State { get; set; }
    }
}
