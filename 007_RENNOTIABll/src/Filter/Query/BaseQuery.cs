/*
 * Base of all advanced-search queries. A subclass supplies Column and TableName, and Sql assembles
 * a SELECT from them plus an optional condition; subclasses may extend that SQL. A caller runs
 * Exceute with either a list of SqlWhere or a raw where string. The overload stores that condition
 * in a field, calls the subclass's Exceute, which reads Sql, and then clears both fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.BizConstants;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{
    /// <summary>
    /// 执行查询
    /// </summary>
    public abstract class BaseQuery
    {
        /// <summary>
        /// 子类重载,执行查询
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <returns></returns>
        public abstract HashSet<string> Exceute(DBKey aDbkey);

        /// <summary>
        /// 执行查询动作
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="wheres">SQLite格式条件</param>
        /// <returns></returns>
        public HashSet<string> Exceute(DBKey aDbkey,List<SqlWhere> wheres)
        {
            // The condition lives only for the inner call. Clearing both fields afterwards means a
            // later parameterless Exceute on the same instance builds SQL with no condition.
            sqlWheres = wheres;
            HashSet<string> result = Exceute(aDbkey);
            sqlWheres = null;
            strWhere = string.Empty;
            return result;
        }
        /// <summary>
        /// 执行查询动作
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="where">where条件查询</param>
        /// <returns></returns>
        public HashSet<string> Exceute(DBKey aDbkey,string where)
        {
            strWhere = where;
            HashSet<string> result = Exceute(aDbkey);
            sqlWheres = null;
            strWhere = string.Empty;
            return result;
        }
 
        public abstract string Column { get; }

        public abstract string TableName { get; }

        /// <summary>
        /// Sql语句
        /// </summary>
        public virtual string Sql
        {
            get
            {
                // strWhere wins over sqlWheres when both are set. For PlanQuery with no condition
                // this gives "Select Planuuid From Plan ". With strWhere "where X=1" it gives
                // "Select Planuuid From Plan where X=1 ".
                if(sqlWheres==null||sqlWheres.Count<=0)
                {
                    if(string.IsNullOrEmpty(strWhere))
                    {
                        return string.Format("Select {0} From {1} ",Column,TableName);
                    }
                }
                if (!string.IsNullOrEmpty(strWhere))
                {
                    return string.Format("Select {0} From {1} {2} ",Column,TableName,strWhere);
                }
                return string.Format("Select {0} From {1} {2}",Column,TableName,MyTools.GetWheres(sqlWheres));
            }
        }       

        private List<SqlWhere> sqlWheres = new List<SqlWhere>();
        private string strWhere = string.Empty;

        public string Where
        {
            get
            {
                // Finds the first "where" case-insensitively in the full Sql, including any
                // conditions a subclass appended. It returns the text from that point on, or an
                // empty string when there is none. The shadow queries pass this text to GetList.
                int r = Sql.ToLower().IndexOf("where");
                if (r == -1)
                {
                    return string.Empty;
                }
                return Sql.Substring(r);
            }
        }
    }
}
