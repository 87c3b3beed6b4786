namespace Melrorix.Framework.Database
{
    /// <summary>
    /// One "column direction" item of an ORDER BY list.
    /// </summary>
    public class OrderColumn
    {
        public OrderColumn(string columnName, bool isAsc)
        {
            ColumnName = columnName;
            Order = isAsc ? "asc" : "desc";
        }

        public string ColumnName { get; set; }

        public string Order { get; set; }
    }
}
