/*
 * Groups the SqlSelect entries that are packaged for a single query into one unit.
 */
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    public class FilterSelectUnit
    {
        //用于存储单条查询打包生产的所需的sql参数
        public List<SqlSelect> Selects { get; set; }
    }
}
