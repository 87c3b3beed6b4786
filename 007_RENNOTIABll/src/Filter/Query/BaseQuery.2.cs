/*
 * Base for the filter queries: it builds "Select Column From TableName" text with an optional
 * condition. Subclasses supply the column, the table and an Exceute that runs the text and returns
 * the ids as a set. The two public Exceute overloads store the condition in instance fields, run
 * the abstract Exceute (which reads Sql), then clear the fields. Because of this, one instance
 * should not serve two calls at once.
 */
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace RENNOTIA.Bll.Filter.Query
{
    public abstract class BaseQuery
    {
        private List<SqlWhere> sqlWheres = new List<SqlWhere>();
        private string strWhere = string.Empty;

        /// <summary>
        /// If the inner Exceute throws, the fields are not cleared, and the next read of Sql still
        /// carries this condition.
        /// </summary>
        public HashSet<string> Exceute(DBKey aDbkey, List<SqlWhere> wheres)
        {
            sqlWheres = wheres;
            HashSet<string> uuids = Exceute(aDbkey);
            sqlWheres = null;
            strWhere = string.Empty;
            return uuids;
        }

        public HashSet<string> Exceute(DBKey aDbkey, string where)
        {
            strWhere = where;
            HashSet<string> uuids = Exceute(aDbkey);
            sqlWheres = null;
            strWhere = string.Empty;
            return uuids;
        }

        /// <summary>
        /// 根据条件检出符合的idea的Uuid
        /// </summary>
        /// <returns></returns>
        public abstract HashSet<string> Exceute(DBKey aDbkey);

        public virtual string Sql
        {
            get
            {
                // A string condition wins over the list and is appended as given. It must start
                // with its own where keyword so that subclasses add And rather than a second
                // where.
                if ((sqlWheres == null || sqlWheres.Count <= 0) && string.IsNullOrEmpty(strWhere))
                {
                    return string.Format("Select {0} From {1} ", Column, TableName);
                }
                else if (!string.IsNullOrEmpty(strWhere))
                {
                    return string.Format("Select {0} From {1} {2} ", Column, TableName, strWhere);
                }
                else
                {
                    return string.Format("Select {0} From {1} {2}", Column, TableName, DbTools.GetWheres(sqlWheres));
                }
            }
        }

        public string Where
        {
            get
            {
                // Reads the virtual Sql, so subclass filters are included. It returns everything
                // from the first "where", matched without regard to case, to the end, for example
                // "where DeviceType=1 and IsShadow=1 ".
                int whereIndex = Sql.ToLower().IndexOf("where");
                if (whereIndex == -1)
                {
                    return string.Empty;
                }
                else
                {
                    return Sql.Substring(whereIndex);
                }
            }
        }

        public abstract string Column { get; }
        public abstract string TableName { get; }
    }
}
