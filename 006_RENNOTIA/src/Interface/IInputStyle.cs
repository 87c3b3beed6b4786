/*
 * Data-access contract for MInputStyle records and their MInputStylePic images, scoped by a DBKey.
 * Reads use SqlWhere lists with optional sort, group and limit objects and column selections. Pic
 * rows can be read or deleted separately from styles.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelrorixModel = RENNOTIA.Model;
using RENNOTIA.Model;
using ColumnName = RENNOTIA.Model.ColumnName;

namespace RENNOTIA.DalSqlite.Interface
{
    public interface IInputStyle
    {
        int GetInputStyleCount(DBKey key);
        /// <summary>
        /// A call that passes no style columns binds to this overload rather than the params one
        /// below, because C# prefers a normal-form match over an empty expanded params array.
        /// </summary>
        List<MInputStyle> GetList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null); 
        List<MInputStyle> GetList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params ColumnName.EInputStyle[] styleColumns);
        /// <summary>
        /// Pic columns come before the params style columns, so all other arguments must be
        /// supplied.
        /// </summary>
        List<MInputStyle> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, ColumnName.EInputStylePic[] picColumns, params ColumnName.EInputStyle[] styleColumns);
        /// <summary>
        /// Returns the pic rows themselves, filtered and shaped by EInputStylePic columns.
        /// </summary>
        List<MInputStylePic> GetListPic(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params ColumnName.EInputStylePic[] columns);
        
        DataTable GetTableALL(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);
                
        List<MInputStyle> Insert(DBKey key, List<MInputStyle> list, AsyncCallback InsertAsyncCallbackEvent = null);
        void Update(DBKey key, List<MInputStyle> list, AsyncCallback UpdateAsyncCallbackEvent = null);
        /// <summary>
        /// Deletes pic rows only. Delete below takes the same conditions for styles.
        /// </summary>
        void DeletePic(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet = null);
        void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet = null);
        List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null);
        /// <summary>
        /// Unlike GetCustomQuery, it names the result column to read.
        /// </summary>
        List<string> GetCustomQueryByColumnName(DBKey key, string sqlstring, string columnName, System.Data.SQLite.SQLiteParameter[] parameters = null);
        HashSet<int> GetCustomQueryLocalState(DBKey dBKey, string sql);
    }
}
