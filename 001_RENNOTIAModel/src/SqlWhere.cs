using System.Collections.Generic;
using System.Linq;
using RENNOTIA.BizConstants;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 条件包说明
    /// 
    /// SELECT * from table WHERE name like 'abc' and id >2
    ///                                                             |___________________|
    ///                                                                 ColumnName  Search  Value 
    ///                                      |___________________________________________|   
    ///                                             Connection 
    ///                                                         |______________________________________|
    ///                                                                   CaseSensitive = true
    /// </summary>
    public class SqlWhere
    {
        /// <summary>
        /// 字段名称
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// 查询方式
        /// </summary>
        public SearchSign Search { get; set; }

        /// <summary>
        /// 表名称
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        ///  连接方式
        /// </summary>
        public ConnectionSign Connection { get; set; }

        /// <summary>
        /// 是否区分大小写
        /// </summary>
        private bool caseSensitive = true;

        /// <summary>
        /// 是否区分大小写
        /// </summary>
        public bool CaseSensitive
        {
            // Defaults to true unless set to false.
            get { return caseSensitive; }
            set { caseSensitive = value; }
        }

        /// <summary>
        /// 第二嵌套
        /// </summary>
        public List<SqlWhere> Wheres { get; set; }
    }
}
