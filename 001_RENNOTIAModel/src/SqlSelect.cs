/*
 * Describes one query piece: its table, columns and where condition, an optional nested
 * ChildSelect, and how it searches and joins with other pieces.
 */
namespace RENNOTIA.Model
{
    //查询所需模型
    public class SqlSelect
    {
        /// <summary>
        /// Search starts as Contain and Connect starts as And, so both hold a value before any
        /// setter runs.
        /// </summary>
        private SearchSign search = SearchSign.Contain;
        //该条查询（单个SQLSelect）所对应的条件，e.g price < 33
        public SqlWhere Where { get; set; }
        //该条查询的SQL column
        public string[] Columns { get; set; }
        //该条查询的SQL table
        public string TabName { get; set; }
        //该条查询的SQL 连接类型
        private ConnectionSign connect = ConnectionSign.And; //must have default
        public ConnectionSign Connect
        {
            get { return connect; }
            set { connect = value; }
        }
        public SqlSelect ChildSelect { get; set; }
        public SearchSign Search
        {
            get { return search; }
            set { search = value; }
        }


    }
}
