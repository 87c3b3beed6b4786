/*
 * Contract for MInputStyleBind records that link input styles to other records, scoped by a DBKey.
 * It covers insert, update, delete, list and table reads, a raw query, and a lookup of styles by
 * uuid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;

namespace RENNOTIA.DalSqlite.Interface
{
    public interface IInputStyleBind
    {
        void Insert(DBKey aDbkey, List<MInputStyleBind> inputStyleBindList, AsyncCallback insertAsyncCallbackEvent = null);
        void Delete(DBKey aDbkey, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet = null);
        List<MInputStyleBind> GetList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);

        /// <summary>
        /// Returns the same filtered rows as GetList, but as a DataTable.
        /// </summary>
        DataTable GetTabllAll(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);
        /// <summary>
		/// 更新样式和扩展创意的绑定表
		/// </summary>
		void Update(DBKey key, List<MInputStyleBind> bindList, AsyncCallback UpdateAsyncCallbackEvent = null);
        /// <summary>
        /// Takes the SQL and optional SQLite parameters, and returns strings.
        /// </summary>
        List<string> GetCustomQuery(DBKey key, string sql, System.Data.SQLite.SQLiteParameter[] parameters = null);
        /// <summary>
        /// 根据样式uuid获取所有inputList 更改样式时需要
        /// </summary>
        List<MInputStyle> GetNeedUpdateInputListByStyleuuids(DBKey aDbkey, List<string> styleUuids);

    }
}
